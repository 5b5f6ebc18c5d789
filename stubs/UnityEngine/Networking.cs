// Plain stand-in for the engine API that the game's scripts use (not the engine): a web request
// that does a real HTTP GET when it is sent.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly string url;

        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);

        // The request is done before this returns, so the coroutine goes on in the next frame.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                HttpResponseMessage response = client.GetAsync(url).Result;
                downloadHandler.text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode;
            }
            catch (Exception e)
            {
                error = "Cannot connect to destination host: " + (e.InnerException ?? e).Message;
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        public void Dispose() { }
    }
}
