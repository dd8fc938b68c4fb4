/*
 * Declares one asynchronous call that creates a media item in a parent folder; callers may omit
 * mediaFileId, which then passes null.
 */
using System.Threading.Tasks;

namespace Fensaria.APIClients.PresentationApi
{
	public interface IPresentationApiAdapter
	{
		Task<BaseMediaResponse> CreateMediaAsync(
			string productName,
			string productVersion,
			string presentBaseUrl,
			string title,
			string description,
			string parentFolderHash,
			MediaPrivacy mediaPrivacy,
			string mediaFileId = null);
	}
}
