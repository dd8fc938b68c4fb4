/*
 * Each instance owns one HttpClient. AuthenticateRequests sets a bearer header on it that applies
 * to every later request, so it must run before any GET that needs the token.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace OutputUtils
{
    /// <summary>
    /// Sends requests through one HttpClient; GET requests go through WebRequestRetryer, so network
    /// failures are retried and then prompt the user.
    /// </summary>
    public sealed class RequestHelper : IRequestHelper
    {
        private readonly HttpClient _httpClient = new HttpClient();

        public void AuthenticateRequests(string accessToken)
        {
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        }

        public async Task<string> SendGetRequestAsync(string endpoint)
        {
            var response = await SendGetRequestResponseMessageAsync(endpoint).ConfigureAwait(false);
            // A null response from the retryer becomes a null string instead of an exception, and
            // FilesApiFileVerifier treats that as an incomplete file.
            return response == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Callers share this client and its header, and Dispose disposes it for them as well.
        /// </summary>
        public HttpClient GetHttpClient() => _httpClient;

        public Task<HttpResponseMessage> SendGetRequestResponseMessageAsync(string endpoint)
        {
            return WebRequestRetryer.DoRequestAsync(() => _httpClient.GetAsync(endpoint), CancellationToken.None);
        }

        public void Dispose()
        {
            _httpClient.Dispose();
        }
    }
}
