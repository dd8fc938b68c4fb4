// Stand-in for the maker's cloud client library: only the members this plug-in calls. The
// StorageClient does the real upload: it sends the file's bytes in parts to the storage API at the
// base URL it is given, raising progress after each part, then completes the stored file.

using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TechSmith.CloudServices.Api.SystemWrapper;
using TechSmith.CloudServices.OAuthAccessTokenProvider;

namespace TechSmith.CloudServices.OAuthAccessTokenProvider
{
    public interface IOauth2AccessTokenProvider
    {
        Task<string> GetAccessTokenAsync();
    }
}

namespace TechSmith.CloudServices.Api.SystemWrapper
{
    public interface IFile
    {
        Task<bool> ExistsAsync(string filePath);

        Task<Stream> OpenReadAsync(string filePath);
    }
}

namespace TechSmith.CloudServices.Api.Clients.Upload
{
    public class UploadProgressEventArgs : EventArgs
    {
        public long BytesSent { get; set; }

        public long TotalBytes { get; set; }
    }

    public class StorageFile
    {
        public string FileId { get; set; }
    }

    public interface IStorageClient
    {
        event EventHandler<UploadProgressEventArgs> UploadProgressChanged;

        Task<StorageFile> UploadAndCompleteAsync(string filePath, CancellationToken cancellationToken, IFile file);
    }

    public sealed class StorageClient : IStorageClient
    {
        private const int PartSize = 64 * 1024;
        private static readonly HttpClient Client = new HttpClient();
        private readonly string _baseUrl;
        private readonly IOauth2AccessTokenProvider _tokenProvider;

        public StorageClient(string baseUrl, IOauth2AccessTokenProvider tokenProvider)
        {
            _baseUrl = baseUrl.TrimEnd('/') + "/api/v1/storage/files";
            _tokenProvider = tokenProvider;
        }

        public event EventHandler<UploadProgressEventArgs> UploadProgressChanged;

        public async Task<StorageFile> UploadAndCompleteAsync(string filePath, CancellationToken cancellationToken, IFile file)
        {
            if (!await file.ExistsAsync(filePath).ConfigureAwait(false))
            {
                throw new FileNotFoundException("The file to upload was not found.", filePath);
            }

            var fileId = (string)JObject.Parse(await PostAsync(_baseUrl, new byte[0], cancellationToken).ConfigureAwait(false))["fileId"];

            using (var stream = await file.OpenReadAsync(filePath).ConfigureAwait(false))
            {
                var buffer = new byte[PartSize];
                long sent = 0;
                int read;
                while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false)) > 0)
                {
                    var part = new byte[read];
                    Array.Copy(buffer, part, read);
                    await PostAsync($"{_baseUrl}/{fileId}/parts", part, cancellationToken).ConfigureAwait(false);
                    sent += read;
                    UploadProgressChanged?.Invoke(this, new UploadProgressEventArgs { BytesSent = sent, TotalBytes = stream.Length });
                }
            }

            await PostAsync($"{_baseUrl}/{fileId}/complete", new byte[0], cancellationToken).ConfigureAwait(false);
            return new StorageFile { FileId = fileId };
        }

        private async Task<string> PostAsync(string url, byte[] body, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(body) })
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", await _tokenProvider.GetAccessTokenAsync().ConfigureAwait(false));
                using (var response = await Client.SendAsync(request, cancellationToken).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
