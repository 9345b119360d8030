using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ApiBase.Enums;

namespace ApiBase.Base
{
    /// <summary>
    /// Base of the generated service clients. Each call POSTs the request's JSON to Endpoint plus
    /// the operation name and parses the JSON answer into a new response; it comes in a blocking,
    /// a coroutine (IEnumerator) and a threaded form.
    /// The environment setting APIBASE_SERVICE_HOST (e.g. http://127.0.0.1:5080), when set,
    /// replaces the scheme and host of Endpoint; the path stays.
    /// </summary>
    public abstract class ServiceApiBase
    {
        public const string SERVICE_HOST_SETTING = "APIBASE_SERVICE_HOST";

        static readonly HttpClient client = new HttpClient();

        string apiKey;
        string appIdentifier;
        string deviceId;
        string language;
        PlatformType? platform;

        public abstract string Endpoint { get; set; }

        public virtual void Initialize(string apiKey, string appIdentifier, string deviceId, string language, PlatformType platform)
        {
            this.apiKey = apiKey;
            this.appIdentifier = appIdentifier;
            this.deviceId = deviceId;
            this.language = language;
            this.platform = platform;
        }

        /// <summary>
        /// The address of an operation: Endpoint plus its name, on the host of the setting.
        /// </summary>
        public string OperationUrl(string operation)
        {
            string url = Endpoint + operation;
            string host = Environment.GetEnvironmentVariable(SERVICE_HOST_SETTING);
            if (string.IsNullOrEmpty(host))
                return url;
            Uri original = new Uri(url);
            return host.TrimEnd('/') + original.PathAndQuery;
        }

        protected T HttpCall<T>(string operation, RequestBase req) where T : ResponseBase, new()
        {
            return Send<T>(operation, req).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sends while the enumerator is driven (a coroutine yields null until the answer is in);
        /// the callback gets the parsed response, or null when the call failed.
        /// </summary>
        protected IEnumerator HttpCallAsync<T>(string operation, RequestBase req, Action<T> callback) where T : ResponseBase, new()
        {
            Task<T> call = Send<T>(operation, req);
            while (!call.IsCompleted)
                yield return null;
            if (call.IsFaulted)
                UnityEngine.Debug.LogWarning(operation + " failed: " + call.Exception.GetBaseException().Message);
            if (callback != null)
                callback(call.IsCompletedSuccessfully ? call.Result : null);
        }

        protected ThreadedHttpCall<T> HttpCallThreaded<T>(string operation, RequestBase req) where T : ResponseBase, new()
        {
            return new ThreadedHttpCall<T>(() => HttpCall<T>(operation, req));
        }

        async Task<T> Send<T>(string operation, RequestBase req) where T : ResponseBase, new()
        {
            req.ApiKey = req.ApiKey ?? apiKey;
            req.AppIdentifier = req.AppIdentifier ?? appIdentifier;
            req.DeviceId = req.DeviceId ?? deviceId;
            req.Language = req.Language ?? language;
            req.Platform = req.Platform ?? platform;
            StringContent body = new StringContent(req.ToJson().Print(), Encoding.UTF8, "application/json");
            using (HttpResponseMessage answer = await client.PostAsync(OperationUrl(operation), body).ConfigureAwait(false))
            {
                answer.EnsureSuccessStatusCode();
                string text = await answer.Content.ReadAsStringAsync().ConfigureAwait(false);
                T response = new T();
                response.ParseJson(new JSONObject(text));
                return response;
            }
        }

        /// <summary>
        /// A call running on its own thread; the caller polls IsDone and then reads Response (null
        /// on failure) or Error.
        /// </summary>
        public class ThreadedHttpCall<T> where T : ResponseBase
        {
            volatile bool isDone;

            public T Response { get; private set; }
            public Exception Error { get; private set; }
            public bool IsDone { get { return isDone; } }

            public ThreadedHttpCall(Func<T> call)
            {
                Thread thread = new Thread(() =>
                {
                    try { Response = call(); }
                    catch (Exception e) { Error = e; }
                    isDone = true;
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
