using System.Threading.Tasks;
using Flurl;
using Newtonsoft.Json.Linq;
using OutputUtils;

namespace Knowmia.Verification
{
    internal interface IFilesApiFileVerifier
    {
        /// <summary>
        /// Whether the files API holds the file with the given size.
        /// </summary>
        Task<bool> IsFileCompleteAsync(string fileId, long size);
    }

    /// <summary>
    /// Asks the files API at the destination's base URL for the stored file's size.
    /// </summary>
    internal sealed class FilesApiFileVerifier : IFilesApiFileVerifier
    {
        private readonly IRequestHelper _requestHelper;
        private readonly string _baseUrl;

        public FilesApiFileVerifier(IRequestHelper requestHelper, string baseUrl)
        {
            _requestHelper = requestHelper;
            _baseUrl = baseUrl;
        }

        public async Task<bool> IsFileCompleteAsync(string fileId, long size)
        {
            var json = await _requestHelper.SendGetRequestAsync(Url.Combine(_baseUrl, "/api/v1/files", fileId)).ConfigureAwait(false);
            return !string.IsNullOrWhiteSpace(json) && (long?)JObject.Parse(json)["size"] == size;
        }
    }
}
