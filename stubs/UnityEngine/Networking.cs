// Stand-in for the Unity engine (UnityEngine.Networking): UnityWebRequest over real HTTP (System.Net.Http).
// The request runs in the background; its operation is done on the first frame after the response (or failure).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest webRequest) { this.webRequest = webRequest; }
        public UnityWebRequest webRequest { get; }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool networkError;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }

        public string url { get; }
        public string method { get; }
        public long responseCode { get; private set; }
        public bool isNetworkError { get { return networkError; } }
        public bool isHttpError { get { return responseCode >= 400; } }

        public string GetResponseHeader(string name)
        {
            lock (headers) return headers.TryGetValue(name, out string value) ? value : null;
        }

        /// <summary>
        /// A second call starts another request on the same object; Unity throws
        /// InvalidOperationException when a request is sent twice.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation(this);
            Task task = Run();
            void Poll()
            {
                if (task.IsCompleted) op.Complete();
                else Engine.Schedule(Time.time, Poll);
            }
            Engine.Schedule(Time.time, Poll);
            return op;
        }

        async Task Run()
        {
            try
            {
                using var request = new HttpRequestMessage(new HttpMethod(method), url);
                using HttpResponseMessage response = await client.SendAsync(request, cancel.Token).ConfigureAwait(false);
                // The body is read and then dropped, while Unity's Get keeps it in a buffer
                // download handler.
                await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                lock (headers)
                {
                    foreach (var h in response.Headers) headers[h.Key] = string.Join(", ", h.Value);
                    foreach (var h in response.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
                }
                responseCode = (long)response.StatusCode;
            }
            catch (Exception) { networkError = true; }
        }

        public void Dispose() { cancel.Cancel(); }
    }
}
