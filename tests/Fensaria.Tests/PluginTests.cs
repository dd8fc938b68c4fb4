using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Fensaria.APIClients.PresentationApi;
using Fensaria.Entitlements;
using Fensaria.Exceptions;
using KnowmiaCommon;
using Knowmia.Verification;
using Newtonsoft.Json.Linq;
using OutputUtils;
using StandInServer;
using TechSmith.CloudServices.Api.Clients.Upload;
using TechSmith.ExtensibilityFramework.Plugins;
using TechSmith.ExtensibilityFramework.Plugins.Output;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fensaria.Tests
{
    public sealed class PluginTests : IOutputListener
    {
        private const string Token = "test-token";
        /// <summary>
        /// This must stay above SharedServer: static initializers run in textual order, and
        /// StartServer reads BaseUrl, so swapping the two would build the server from a null URL.
        /// </summary>
        private static readonly string BaseUrl = Endpoints.GetEntitlementBaseUrl("local");
        private static readonly Server SharedServer = StartServer();
        private readonly List<int> _progress = new List<int>();

        // One server for the whole run, so no client reuses a connection to a closed one.
        public PluginTests() => SharedServer.Entitlements.Clear();

        private static Server StartServer()
        {
            var server = new Server(BaseUrl, Token);
            server.Start();
            return server;
        }

        /// <summary>
        /// Percents are appended in arrival order, so a test can check the last one reported.
        /// </summary>
        void IOutputListener.ReportOutputProgress(int percent, int secondsRemaining) => _progress.Add(percent);

        /// <summary>
        /// The expires flag is true only when a date is given, so passing null sends expires false
        /// with a null expirationDate.
        /// </summary>
        private void Grant(string product, DateTime? expiration) =>
            SharedServer.Entitlements.Add(new JObject { ["product"] = product, ["expires"] = expiration != null, ["expirationDate"] = expiration });

        /// <summary>
        /// The default token matches the server's, and tests pass another token to see it refused.
        /// </summary>
        private FensariaPlugin StartPlugin(string token = Token) =>
            new FensariaPlugin("local", "camtasiastudio", "1.0", new OAuthAuthenticationInfo { AccessToken = token }, this);

        /// <summary>
        /// Rows: no grant expects null, a date one day ahead expects true, and one day past expects
        /// false.
        /// </summary>
        [Theory]
        [InlineData(null, null)]
        [InlineData(1, true)]
        [InlineData(-1, false)]
        public async Task EntitlementIsNullUnpaidTrueWhenLiveAndFalseWhenExpired(int? daysLeft, bool? expected)
        {
            if (daysLeft != null)
            {
                Grant("KnowmiaPro", DateTime.UtcNow.AddDays(daysLeft.Value));
            }

            using (var api = new EntitlementApi(new RequestHelper(), new OAuthAuthenticationInfo { AccessToken = Token }))
            {
                Assert.Equal(expected, await api.KnowmiaProductExistsAsync("local"));
            }
        }

        [Fact]
        public async Task WrongTokenIsRefusedAsUnauthorized()
        {
            using (var plugin = StartPlugin("wrong"))
            {
                // The server answers 401 for any other bearer token, and the plug-in is expected
                // to surface that as UnauthorizedAccessException.
                await Assert.ThrowsAsync<UnauthorizedAccessException>(() => plugin.GetDestinationsAsync());
            }
        }

        [Fact]
        public async Task DestinationsListEnterpriseBeforePro()
        {
            Grant("KnowmiaPro", null);
            Grant("KnowmiaEnterprise", null);

            using (var plugin = StartPlugin())
            {
                var destinations = await plugin.GetDestinationsAsync();

                // Pro is granted first, yet Enterprise must come first, so the order comes from
                // the entitlement client, not from the server's list.
                Assert.Equal(new[] { "KnowmiaEnterprise", "KnowmiaPro" }, destinations.Select(d => d.ProductName));
            }
        }

        [Fact]
        public async Task ShareUploadsWithProgressAndReturnsTheLink()
        {
            Grant("KnowmiaPro", null);
            var path = Path.GetTempFileName();
            // 200 KiB is 204800 bytes, which the storage client sends as 64 KiB parts: three full
            // parts of 65536 and one of 8192, each followed by a progress event.
            File.WriteAllBytes(path, new byte[200 * 1024]);

            using (var plugin = StartPlugin())
            {
                plugin.Preferences.EntitlementLocation = (await plugin.GetDestinationsAsync()).Single();
                var link = await plugin.ShareAsync(new FileMetadata { FilePath = path, FileSize = 200 * 1024 }, CancellationToken.None);

                Assert.Equal(100, _progress.Last());
                // The link is the base URL plus the 12 hex characters the server takes from the
                // start of the stored file's id.
                Assert.Matches("^" + BaseUrl + "/[0-9a-f]{12}$", link);
            }
        }

        [Fact]
        public async Task UploadOfWrongSizeIsRejectedAsIncomplete()
        {
            var path = Path.GetTempFileName();
            // The file holds 10 bytes but the metadata claims 11, so the files API reports size 10
            // and the upload is expected to fail with KnowmiaUploaderException.
            File.WriteAllBytes(path, new byte[10]);
            var requestHelper = new RequestHelper();
            // The verifier's GET goes through this helper, so the helper needs the token on its
            // client or the server answers 401.
            requestHelper.AuthenticateRequests(Token);

            using (var plugin = StartPlugin())
            using (var uploader = new Uploader.Uploader(requestHelper, new StorageClient(BaseUrl, plugin), new PresentationApiV0Adapter(new PresentationApiConfiguration(plugin)), this, new FilesApiFileVerifier(requestHelper, BaseUrl)))
            {
                await Assert.ThrowsAsync<KnowmiaUploaderException>(() =>
                    uploader.UploadFileToKnowmia(BaseUrl, "camtasiastudio", "1.0", new FileMetadata { FilePath = path, FileSize = 11 }, CancellationToken.None, "clip", ""));
            }
        }

        [Fact]
        public async Task NetworkFailureIsRetried()
        {
            var calls = 0;
            // The first call throws and the second returns an empty response, so two calls show
            // one retry that stops on success.
            var response = await WebRequestRetryer.DoRequestAsync(() =>
                ++calls == 1 ? throw new HttpRequestException() : Task.FromResult(new HttpResponseMessage()), CancellationToken.None);

            Assert.NotNull(response);
            Assert.Equal(2, calls);
        }
    }
}
