using System;
using System.Net.Http;
using System.Threading.Tasks;


namespace OutputUtils
{
    /// <summary>
    /// Defines an interface for sending an http message, and receiving the response.
    /// </summary>
    public interface IRequestHelper: IDisposable
    {
        /// <summary>
        /// Sets the access token used on subsequent requests.
        /// </summary>
        void AuthenticateRequests(string accessToken);

        /// <summary>
        /// Sends an HTTP GET method against the given endpoint asynchronously and handles the error handling.
        /// </summary>
        /// <param name="endpoint">Where to send the GET request.</param>
        /// <returns>The response from the GET request.</returns>
        Task<string> SendGetRequestAsync(string endpoint);

        /// <summary>
        /// Exposes the underlying client, which the helper owns and disposes.
        /// </summary>
        HttpClient GetHttpClient();

        /// <summary>
        /// Like SendGetRequestAsync, but returns the full response message instead of its body
        /// text.
        /// </summary>
        Task<HttpResponseMessage> SendGetRequestResponseMessageAsync(string endpoint);
    }
}
