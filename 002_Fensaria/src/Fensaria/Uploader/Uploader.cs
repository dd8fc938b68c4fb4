/*
 * Uploads a local file to storage, checks that the stored copy is complete, then registers it as
 * media with the presentation API and returns a link to it. UploadFileToKnowmia runs these steps
 * in a fixed order: storage upload, verification, cancellation check, the FinalizeUpload event,
 * then media creation. From construction until Dispose, the storage client's progress events are
 * passed to the output listener as percentages.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Flurl;
using Fensaria.APIClients.PresentationApi;
using Fensaria.Exceptions;
using Knowmia.Verification;
using OutputUtils;
using TechSmith.CloudServices.Api.Clients.Upload;
using TechSmith.ExtensibilityFramework.Plugins;
using TechSmith.ExtensibilityFramework.Plugins.Output;

namespace Fensaria.Uploader
{
    internal class Uploader : IDisposable
    {
        private readonly IRequestHelper _requestHelper;
        private readonly IOutputListener _listener;
        private readonly IFilesApiFileVerifier _filesApiFileVerifier;
        private readonly IStorageClient _storageClient;
        private readonly IPresentationApiAdapter _presentationApiAdapter;

        // this is used for the finalize upload event
        public event EventHandler FinalizeUpload;

        public object UIThreadDispatcher
        {
            get;
            private set;
        }

        public Uploader(IRequestHelper requestHelper, IStorageClient storageClient, IPresentationApiAdapter presentationApiAdapter, IOutputListener listener, IFilesApiFileVerifier filesApiFileVerifier)
        {
            _requestHelper = requestHelper;
            _listener = listener;
            _filesApiFileVerifier = filesApiFileVerifier;
            _storageClient = storageClient;
            _presentationApiAdapter = presentationApiAdapter;

            // The client holds a reference to this instance through this subscription until
            // Dispose removes it.
            _storageClient.UploadProgressChanged += UploadProgressChanged;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool dispose)
        {
            if (dispose)
            {
                _storageClient.UploadProgressChanged -= UploadProgressChanged;
            }
        }

        public async Task<string> UploadFileToKnowmia(string presentBaseUrl, string productName, string productVersion, FileMetadata file, CancellationToken cancellationToken, string fileName, string description)
        {
            var tscFile = await _storageClient.UploadAndCompleteAsync(file.FilePath, cancellationToken, new StaticFileWrapper()).ConfigureAwait(false);

            // The local size from the metadata is passed so the verifier can judge the stored
            // file, and a false result stops everything before any media is created.
            var fileComplete = await _filesApiFileVerifier.IsFileCompleteAsync(tscFile.FileId, file.FileSize).ConfigureAwait(false);
            if (!fileComplete)
            {
                throw new KnowmiaUploaderException("Uploaded file was incomplete.");
            }

            // Cancellation is checked only after the upload and verification, so cancelling here
            // skips both the event and media creation.
            cancellationToken.ThrowIfCancellationRequested();

            FinalizeUpload?.Invoke(this, EventArgs.Empty);

            var mediaHash = await UploadFileToPresent(productName, productVersion, tscFile.FileId, fileName, description, presentBaseUrl).ConfigureAwait(false);

            // Returns an empty string when no hash comes back; otherwise the base URL and the hash
            // are joined into a single path with one slash between them.
            return string.IsNullOrEmpty(mediaHash) ? string.Empty : Url.Combine(presentBaseUrl, mediaHash) ?? "";
        }

        private async Task<string> UploadFileToPresent(string productName, string productVersion, string storageFileId, string fileName, string description, string presentBaseUrl)
        {
            // Creates the media entry with privacy set to MediaPrivacy.Unknown, and passes the
            // storage file id to tie it to the uploaded file.
            var result = await _presentationApiAdapter
                .CreateMediaAsync(productName, productVersion, presentBaseUrl, fileName, description, string.Empty, MediaPrivacy.Unknown, storageFileId)
                .ConfigureAwait(false);

            return result?.Hash;
        }

        private void UploadProgressChanged(object sender, UploadProgressEventArgs args)
        {
            // The float cast avoids integer division, so 512 of 2048 bytes gives 25. The int cast
            // then truncates, so 99.9 is reported as 99.
            var percentFinished = (float)args.BytesSent / args.TotalBytes * 100;
            _listener?.ReportOutputProgress((int)percentFinished, -1);
        }
    }
}
