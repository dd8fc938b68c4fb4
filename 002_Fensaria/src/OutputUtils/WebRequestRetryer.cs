/*
 * Runs an HTTP request delegate with repeated attempts, waiting with exponential backoff plus
 * random jitter after network errors and timeouts. When the attempts run out, or an unexpected
 * exception occurs, a Yes/No message box built from the text given to SetErrorText asks whether to
 * keep trying. Concurrent calls share one prompt through static state: an id records which call
 * owns it, and the others reuse its answer. The result is the response, or null after a decline or
 * once cancellation is seen after a failure.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace OutputUtils
{
    static class WebRequestRetryer
    {
        /// <summary>
        /// Attempts in the first round before the user is prompted.
        /// </summary>
        const int MaxRetries = 5;

#region errorhandling
        static bool _shouldRetry;
        static string _errorTitle;
        static string _errorBody;
        /// <summary>
        /// -1 means no request owns the prompt; otherwise this is the id of the request that showed
        /// it.
        /// </summary>
        static int _masterRequestId = -1;
        static int _lastRequestId;
        static readonly object ThreadLock = new object();

        public static void SetErrorText(string title, string body)
        {
            _errorTitle = title;
            _errorBody = body;
        }

        public static async Task<HttpResponseMessage> DoRequestAsync(
            Func<Task<HttpResponseMessage>> request,
            CancellationToken cancelToken)
        {
            // Unique per call even across threads, so the prompt owner can be recognised.
            var requestId = Interlocked.Increment(ref _lastRequestId);
            for (int i = 0; i < MaxRetries; ++i)
            {
                var isLastTry = i == MaxRetries - 1;

                try
                {
                    var response = await request().ConfigureAwait(false);

                    // The request that owned the prompt releases ownership once it succeeds, so a
                    // later failure can show the box again.
                    if (_masterRequestId == requestId)
                    {
                        _masterRequestId = -1;
                    }

                    return response;
                }
                catch (HttpRequestException)
                {
                    if (!isLastTry)
                    {
                        // Waits 2^i seconds plus 0 to 1000 ms of jitter: i=0 waits 1–2 s and i=3
                        // waits 8–9 s; there is no wait after the last attempt.
                        await Task.Delay(
                            (1 << i) * 1000 + new Random().Next(1000 + 1),
                            cancelToken
                            );
                    }
                }
                catch (TaskCanceledException)
                {
                    // A cancellation not caused by cancelToken, such as an HttpClient timeout, is
                    // retried like a network error.
                    if (!cancelToken.IsCancellationRequested && !isLastTry)
                    {
                        await Task.Delay(
                            (1 << i) * 1000 + new Random().Next(1000 + 1),
                            cancelToken
                            );
                    }
                }
                catch
                {
                    // Any other exception skips the remaining attempts and goes straight to the
                    // prompt.
                    isLastTry = true;
                }

                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                if (isLastTry)
                {
                    // Blocks until the prompt is answered; _shouldRetry then holds the shared
                    // answer.
                    ShowOrWaitForErrorMessageBox(requestId);

                    if (_shouldRetry)
                    {
                        // The loop's ++i makes this 1, so each later round makes four attempts
                        // (i=1 to 4), with waits of about 2, 4 and 8 seconds between them.
                        i = 0;
                    }
                    else
                    {
                        // A decline releases ownership too, so the next failure asks again.
                        if (_masterRequestId == requestId)
                        {
                            _masterRequestId = -1;
                        }
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only the owning request, or the first to arrive when none owns it, shows the box; other
        /// requests block on the lock and then reuse the shared answer.
        /// </summary>
        static void ShowOrWaitForErrorMessageBox(int requestId)
        {
            lock (ThreadLock)
            {
                // A request that arrives while another owns the prompt shows nothing and only
                // reads the answer.
                if (_masterRequestId == -1 || _masterRequestId == requestId)
                {
                    _masterRequestId = requestId;

                    _shouldRetry = MessageBox.Show(
                        _errorBody,
                        _errorTitle,
                        MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                }
            }
        }
#endregion errorhandling
    }
}
