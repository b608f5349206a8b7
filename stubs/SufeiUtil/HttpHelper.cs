// Stand-in for SufeiUtil's HttpHelper/HttpItem/HttpResult (not on any registry): only the members Pellerio calls, doing real HTTP over HttpWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace SufeiUtil
{
    /// <summary>
    /// One request: URL, method, form body, charset, extra headers and cookies.
    /// </summary>
    public class HttpItem
    {
        public string URL { get; set; }
        public string Method { get; set; } = "GET";
        public string Postdata { get; set; }
        public string Charset { get; set; }
        public Dictionary<string, string> Header { get; set; }
        public string Cookie { get; set; }

        public static HttpItem getItem(string url, string charset, Dictionary<string, string> headers, string cookie = null)
        {
            return new HttpItem { URL = url, Charset = charset, Header = headers, Cookie = cookie };
        }

        public static HttpItem getPostItem(string url, string postData, string charset, Dictionary<string, string> headers, string cookie = null)
        {
            return new HttpItem { URL = url, Method = "POST", Postdata = postData, Charset = charset, Header = headers, Cookie = cookie };
        }
    }

    /// <summary>
    /// Status and body of the answer. A request that got no answer has StatusCode 0 and the error text as Html.
    /// </summary>
    public class HttpResult
    {
        public string Html { get; set; } = "";
        public HttpStatusCode StatusCode { get; set; }
    }

    public class HttpHelper
    {
        private class Pending
        {
            public HttpWebRequest request;
            public bool cancelled;
        }

        private readonly List<Pending> pending = new List<Pending>();

        public HttpResult GetHtml(HttpItem item)
        {
            try
            {
                return send(item, create(item));
            }
            catch (Exception ex)
            {
                return new HttpResult { Html = ex.Message };
            }
        }

        /// <summary>
        /// Sends on a thread of its own and hands the result to callback once; a request cancelled by CancelAsync gives no callback.
        /// </summary>
        public void GetHtmlAsync(HttpItem item, Action<HttpResult> callback)
        {
            var p = new Pending();
            HttpResult failed = null;
            try
            {
                p.request = create(item);
            }
            catch (Exception ex)
            {
                failed = new HttpResult { Html = ex.Message };
            }
            lock (pending)
            {
                pending.Add(p);
            }
            // A thread of its own: a send blocks while it waits, and Mono's HttpWebRequest needs pool threads to finish it.
            new Thread(() =>
            {
                HttpResult result = failed ?? (p.cancelled ? null : send(item, p.request));
                bool cancelled;
                lock (pending)
                {
                    pending.Remove(p);
                    cancelled = p.cancelled;
                }
                if (!cancelled && callback != null)
                    callback(result);
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Aborts every request of this helper still in flight.
        /// </summary>
        public void CancelAsync()
        {
            lock (pending)
            {
                foreach (var p in pending)
                {
                    p.cancelled = true;
                    p.request?.Abort();
                }
            }
        }

        private static Encoding getEncoding(string charset)
        {
            try
            {
                return string.IsNullOrEmpty(charset) ? null : Encoding.GetEncoding(charset.Trim('"', ' '));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static HttpWebRequest create(HttpItem item)
        {
            // WebRequest.Create takes WebRequest.DefaultWebProxy, which follows http_proxy under Mono.
            var request = (HttpWebRequest)WebRequest.Create(item.URL);
            request.Method = item.Method;
            request.AllowAutoRedirect = true;
            request.Timeout = 100000;
            if (item.Header != null)
            {
                foreach (var kv in item.Header)
                {
                    switch (kv.Key.ToLowerInvariant())
                    {
                        case "user-agent": request.UserAgent = kv.Value; break;
                        case "referer": request.Referer = kv.Value; break;
                        case "accept": request.Accept = kv.Value; break;
                        case "content-type": request.ContentType = kv.Value; break;
                        default: request.Headers[kv.Key] = kv.Value; break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(item.Cookie))
            {
                request.Headers[HttpRequestHeader.Cookie] = item.Cookie;
            }
            if (item.Method == "POST" && request.ContentType == null)
            {
                request.ContentType = "application/x-www-form-urlencoded" + (string.IsNullOrEmpty(item.Charset) ? "" : "; charset=" + item.Charset);
            }
            return request;
        }

        private static HttpResult send(HttpItem item, HttpWebRequest request)
        {
            var result = new HttpResult();
            try
            {
                if (item.Method == "POST")
                {
                    byte[] body = (getEncoding(item.Charset) ?? Encoding.UTF8).GetBytes(item.Postdata ?? "");
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(body, 0, body.Length);
                    }
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    read(response, item, result);
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse response)
            {
                using (response)
                {
                    read(response, item, result);
                }
            }
            catch (Exception ex)
            {
                result.Html = ex.Message;
            }
            return result;
        }

        private static void read(HttpWebResponse response, HttpItem item, HttpResult result)
        {
            result.StatusCode = response.StatusCode;
            // The caller's charset, else the charset the answer names in its Content-Type, else UTF-8.
            string type = response.ContentType ?? "";
            int at = type.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
            Encoding enc = getEncoding(item.Charset) ?? (at < 0 ? null : getEncoding(type.Substring(at + 8).Split(';')[0])) ?? Encoding.UTF8;
            using (var reader = new StreamReader(response.GetResponseStream(), enc))
            {
                result.Html = reader.ReadToEnd();
            }
        }
    }
}
