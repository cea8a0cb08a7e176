// Stand-in for the Unity engine (version 4 API): WWW and WWWForm over HTTP with the framework's
// HttpClient. Requests go through the proxy that http_proxy names, when it is set.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public sealed class WWW
    {
        internal static readonly List<WWW> pending = new List<WWW>();
        readonly Task task;
        public string text { get; private set; }
        public string error { get; private set; }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            text = "";
            task = Send(url, form);
            pending.Add(this);
        }

        public bool isDone { get { return task.IsCompleted; } }

        async Task Send(string url, WWWForm form)
        {
            try
            {
                string proxy = Environment.GetEnvironmentVariable("http_proxy");
                HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
                using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
                using (HttpResponseMessage answer = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                {
                    text = await answer.Content.ReadAsStringAsync();
                    if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

        /// <summary>The frame loop waits here for the requests under way, so that a run does not hang on the network's speed.</summary>
        internal static void WaitAll()
        {
            foreach (WWW w in pending) w.task.Wait();
            pending.Clear();
        }
    }
}
