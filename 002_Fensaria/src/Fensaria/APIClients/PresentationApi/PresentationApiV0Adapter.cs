/*
 * Creates a media item by posting JSON to /api/v0/media under the given base URL and parses the
 * reply into a BaseMediaResponse. Each call fetches a fresh bearer token from the configuration's
 * provider.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Flurl;
using Newtonsoft.Json;

namespace Fensaria.APIClients.PresentationApi
{
	/// <summary>
	/// Talks to version 0 of the presentation API, authenticated with the configuration's token.
	/// </summary>
	public class PresentationApiV0Adapter : IPresentationApiAdapter
	{
		/// <summary>
		/// All adapters share this client, so the token goes on each request rather than on the
		/// client's default headers.
		/// </summary>
		private static readonly HttpClient Client = new HttpClient();
		private readonly PresentationApiConfiguration _configuration;

		public PresentationApiV0Adapter(PresentationApiConfiguration configuration) => _configuration = configuration;

		public async Task<BaseMediaResponse> CreateMediaAsync(
			string productName,
			string productVersion,
			string presentBaseUrl,
			string title,
			string description,
			string parentFolderHash,
			MediaPrivacy mediaPrivacy,
			string mediaFileId = null)
		{
			// The privacy is sent as the enum member's name, and a missing file id is written as a
			// null fileId.
			var media = JsonConvert.SerializeObject(new { title, description, parentFolderHash, privacy = mediaPrivacy.ToString(), fileId = mediaFileId, productName, productVersion });
			using (var request = new HttpRequestMessage(HttpMethod.Post, Url.Combine(presentBaseUrl, "/api/v0/media")) { Content = new StringContent(media, Encoding.UTF8, "application/json") })
			{
				request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await _configuration.AccessTokenProvider.GetAccessTokenAsync().ConfigureAwait(false));
				using (var response = await Client.SendAsync(request).ConfigureAwait(false))
				{
					// A non-success status throws HttpRequestException here, so an error body is
					// never parsed as media.
					response.EnsureSuccessStatusCode();
					return JsonConvert.DeserializeObject<BaseMediaResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}
			}
		}
	}
}
