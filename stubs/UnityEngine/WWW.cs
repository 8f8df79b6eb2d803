// Stand-in for the Unity engine's WWW and WWWForm: a real HTTP request, made at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }
    }

    // A GET without a form, a POST of the urlencoded fields with one; text is empty when nothing answers.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly string text = "";
        public readonly bool isDone;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
            request.Headers.ConnectionClose = true;
            if (form != null)
            {
                request.Content = new FormUrlEncodedContent(form.fields);
            }
            try
            {
                text = new StreamReader(client.Send(request).Content.ReadAsStream()).ReadToEnd();
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
            }
            isDone = true;
        }
    }
}
