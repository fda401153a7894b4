// Stand-in for Unity's WWW and WWWForm: http(s) URLs are fetched for real (blocking, with a timeout) when the WWW is
// made; a path or file:// URL is read from disk. error is null on success; header keys are upper case.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); }
        }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(10) };

        public string url { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        /// <summary>
        /// Always true, since the constructor has already finished the request; in Unity isDone
        /// stays false until the download ends, so code that waits on it never waits here.
        /// </summary>
        public bool isDone { get { return true; } }
        public Dictionary<string, string> responseHeaders { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            bytes = new byte[0];
            responseHeaders = new Dictionary<string, string>();
            if (url.StartsWith("http://") || url.StartsWith("https://")) Fetch(postData, headers);
            else ReadFile();
        }

        void ReadFile()
        {
            string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = "Couldn't open file " + path;
        }

        void Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (var h in headers)
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                HttpResponseMessage resp = client.SendAsync(req).GetAwaiter().GetResult();
                bytes = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult() ?? new byte[0];
                foreach (var h in resp.Headers.Concat(resp.Content.Headers))
                    responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                responseHeaders["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e is System.Threading.Tasks.TaskCanceledException ? "Request timeout" : "Cannot connect to destination host (" + e.GetBaseException().Message + ")";
                bytes = new byte[0];
            }
        }

        /// <summary>
        /// Does nothing here; Unity's Dispose frees the request and aborts it if it is still
        /// running.
        /// </summary>
        public void Dispose() { }
    }
}
