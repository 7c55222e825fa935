using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using AdbAppControl.Http.Models;
using AdbAppControl.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AdbAppControl.Http
{
    /// <summary>
    /// Calls the maker's HTTP API. Every answer is a JSON object {"data": ..., "message": "..."};
    /// the HTTP status goes to ServerResult.Status. Requests never throw: an unreachable server
    /// or a reply that is not such an object gives a result with null Data and Message (Status 0
    /// when nothing answered). Awaits do not return to the caller's context, so a UI-thread
    /// caller may also wait on the task.
    /// </summary>
    public static class ApiClient
    {
        static HttpClient _client = CreateClient();

        static HttpClient CreateClient()
        {
            // The session lives in the cookies the server sets, so a new handler starts a new
            // session.
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };
            return new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(15) };
        }

        public static string BuildUrl(string method) => ServerAddress.ApiBaseUrl + method;

        public static string BuildPublicUrl(string method) => ServerAddress.ApiBaseUrl + "public/" + method;

        /// <summary>
        /// The same method on the account's path; the server takes the account from the session.
        /// </summary>
        public static string BuildAuthorizedUrl(string method) => ServerAddress.ApiBaseUrl + "auth/" + method;

        /// <summary>
        /// Drops the cookies of the current session, so the next request opens a new one. The old
        /// client is left to finish requests still under way.
        /// </summary>
        public static void ResetSession()
        {
            _client = CreateClient();
        }

        /// <summary>
        /// GET with the query object's public properties (or an IDictionary's entries) as
        /// URL parameters; null sends none.
        /// </summary>
        public static Task<ServerResult<T>> Get<T>(string url, object query)
        {
            string parameters = BuildQuery(query);
            if (parameters.Length > 0)
                url += (url.Contains("?") ? "&" : "?") + parameters;
            return Send<T>(new HttpRequestMessage(HttpMethod.Get, url));
        }

        /// <summary>
        /// POST with the body serialized as JSON.
        /// </summary>
        public static Task<ServerResult<T>> Post<T>(string url, object body)
        {
            return Send<T>(new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            });
        }

        static async Task<ServerResult<T>> Send<T>(HttpRequestMessage request)
        {
            var result = new ServerResult<T>();
            try
            {
                using (HttpResponseMessage response = await _client.SendAsync(request).ConfigureAwait(false))
                {
                    result.Status = response.StatusCode;
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    JObject answer = JObject.Parse(text);
                    result.Message = (string)answer["message"];
                    JToken data = answer["data"];
                    if (data != null && data.Type != JTokenType.Null)
                        result.Data = data.ToObject<T>();
                }
            }
            catch (Exception ex)
            {
                // HttpRequestException (no server), TaskCanceledException (timeout) and
                // JsonException (not an API answer) all end here.
                Logger.LogException(ex, null);
                result.Data = default(T);
                result.Message = null;
            }
            return result;
        }

        static string BuildQuery(object query)
        {
            if (query == null)
                return "";
            if (query is IDictionary dictionary)
                return string.Join("&", dictionary.Keys.Cast<object>().Select(k => Pair(k.ToString(), dictionary[k])));
            return string.Join("&", query.GetType().GetProperties().Select(p => Pair(p.Name, p.GetValue(query))));
        }

        static string Pair(string name, object value) =>
            Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value?.ToString() ?? "");
    }
}
