// Stand-in for Unity's WWW: a real HTTP GET, started when it is made. A coroutine that yields it
// resumes once the request has finished. HttpClient honours the http_proxy variable, which points
// the game at a server on this machine. It fails within seconds when nothing answers.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        readonly Task<string> request;
        string result, failure;

        public WWW(string url)
        {
            var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
            request = client.GetStringAsync(url);
        }

        internal void Wait()
        {
            try { result = request.GetAwaiter().GetResult(); }
            catch (Exception e) { failure = e.Message; }
        }

        public string text { get { Wait(); return result; } }
        public string error { get { Wait(); return failure; } }
    }
}
