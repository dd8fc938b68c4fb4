namespace Fensaria
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Fensaria.APIClients.PresentationApi;
    using Fensaria.Entitlements;
    using Fensaria.Properties;
    using Fensaria.Windows;
    using Knowmia.Verification;
    using OutputUtils;
    using TechSmith.CloudServices.Api.Clients.Upload;
    using TechSmith.CloudServices.OAuthAccessTokenProvider;
    using TechSmith.ExtensibilityFramework.Plugins;
    using TechSmith.ExtensibilityFramework.Plugins.Output;

    /// <summary>
    /// The output plug-in the host editor creates: it reads the user's destinations, shows the
    /// share settings (or the trial window), and shares a file to the chosen destination.
    /// </summary>
    public sealed class FensariaPlugin : IOauth2AccessTokenProvider, IDisposable
    {
        private readonly string _environment;
        private readonly string _productName;
        private readonly string _productVersion;
        private readonly OAuthAuthenticationInfo _authenticationInfo;
        private readonly IOutputListener _listener;
        private readonly IRequestHelper _requestHelper = new RequestHelper();
        private readonly EntitlementApi _entitlementApi;
        private List<Location> _destinations;
        private string _description;

        public FensariaPlugin(string environment, string productName, string productVersion, OAuthAuthenticationInfo authenticationInfo, IOutputListener listener)
        {
            _environment = environment;
            _productName = productName;
            _productVersion = productVersion;
            _authenticationInfo = authenticationInfo;
            _listener = listener;

            WebRequestRetryer.SetErrorText(Resources.ErrorConnectingToServerTitle, Resources.ErrorConnectingToServerBody);
            _entitlementApi = new EntitlementApi(_requestHelper, authenticationInfo);
        }

        public Preferences Preferences { get; } = new Preferences();

        /// <summary>
        /// The destinations the user may share to, or null when no entitlement is live.
        /// </summary>
        public async Task<IReadOnlyList<Location>> GetDestinationsAsync()
        {
            _destinations = await _entitlementApi.KnowmiaProductExistsAsync(_environment).ConfigureAwait(false) == true
                ? await _entitlementApi.GetEntitlementLocationsAsync(_environment).ConfigureAwait(false)
                : null;
            return _destinations;
        }

        /// <summary>
        /// Shows the trial window when the user is not entitled, otherwise the share settings;
        /// returns whether the user chose to share.
        /// </summary>
        public bool ShowSettings()
        {
            if (_destinations == null)
            {
                new TrialWindow(_environment, _productName).ShowDialog();
                return false;
            }

            var window = new ShareSettingsWindow(_destinations, Preferences.EntitlementLocation);
            if (window.ShowDialog() != true)
            {
                return false;
            }

            Preferences.EntitlementLocation = window.SelectedDestination;
            _description = window.Description;
            return true;
        }

        /// <summary>
        /// Uploads the file to the chosen destination and returns its share link.
        /// </summary>
        public async Task<string> ShareAsync(FileMetadata file, CancellationToken cancellationToken)
        {
            var baseUrl = Preferences.EntitlementLocation.BaseUrl;
            using (var uploader = new Uploader.Uploader(_requestHelper, new StorageClient(baseUrl, this), new PresentationApiV0Adapter(new PresentationApiConfiguration(this)), _listener, new FilesApiFileVerifier(_requestHelper, baseUrl)))
            {
                return await uploader.UploadFileToKnowmia(baseUrl, _productName, _productVersion, file, cancellationToken, Path.GetFileNameWithoutExtension(file.FilePath), _description).ConfigureAwait(false);
            }
        }

        public Task<string> GetAccessTokenAsync() => Task.FromResult(_authenticationInfo.AccessToken);

        public void Dispose() => _entitlementApi.Dispose();
    }
}
