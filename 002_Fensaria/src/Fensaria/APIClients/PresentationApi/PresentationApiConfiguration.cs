/*
 * Wraps an OAuth2 access token provider given to the constructor and exposes it through a get-only
 * property.
 */
using TechSmith.CloudServices.OAuthAccessTokenProvider;

namespace Fensaria.APIClients.PresentationApi
{
	public class PresentationApiConfiguration
	{
		public PresentationApiConfiguration(IOauth2AccessTokenProvider accessTokenProvider) => AccessTokenProvider = accessTokenProvider;

		public IOauth2AccessTokenProvider AccessTokenProvider { get; }
	}
}
