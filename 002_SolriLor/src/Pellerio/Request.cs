/*
 * Synchronous counterparts of AsyncRequest: get and post build an HttpItem, run it on a fresh
 * HttpHelper and return only the response body.
 */
using SufeiUtil;
using System.Collections.Generic;

namespace Pellerio
{
    public static class Request
    {
        public static string get(string url, string charset = null, Dictionary<string, string> headers = null,
                                 string cookies = null)
           => request(HttpItem.getItem(url, charset, headers, cookies)).Html;

        public static string post(string url, string postData, string charset = null,
            Dictionary<string, string> headers = null, string cookies = null)
           => request(HttpItem.getPostItem(url, postData, charset, headers, cookies)).Html;

        public static HttpResult request(HttpItem item)
        {
            var http = new HttpHelper();
            var result = http.GetHtml(item);
            // A non-OK status yields empty Html, so get and post return "" rather than an error
            // page.
            if (result.StatusCode != System.Net.HttpStatusCode.OK)
                result.Html = "";
            return result;
        }

    }
}
