// Stand-in for Unity's WWW (UnityEngine): http(s) through HttpClient, and file: URLs, where a
// relative path is taken from the program's folder. The request runs in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string[]> request;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            request = Send(url, postData, headers);
        }

        public bool isDone { get { return request.IsCompleted; } }

        // Null while running and on success.
        public string error { get { return isDone ? request.Result[1] : null; } }

        public string text { get { return isDone ? request.Result[0] : ""; } }

        static async Task<string[]> Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (url.StartsWith("file:"))
                {
                    string path = url.StartsWith("file://") ? url.Substring(7) : url.Substring(5);
                    return new[] { await File.ReadAllTextAsync(Path.Combine(AppContext.BaseDirectory, path)), null };
                }
                HttpRequestMessage message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) message.Content = new ByteArrayContent(postData);
                foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                using (HttpResponseMessage response = await client.SendAsync(message))
                {
                    string body = await response.Content.ReadAsStringAsync();
                    string failure = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                    return new[] { body, failure };
                }
            }
            catch (Exception e)
            {
                return new[] { "", e.Message };
            }
        }
    }
}
