using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Pellerio;
using Xunit;

namespace Pellerio.Tests
{
    /// <summary>
    /// AsyncRequest and Request against a local listener that stands where http_proxy points,
    /// the way SolriLor reaches its servers by host name.
    /// </summary>
    public class RequestTests : IDisposable
    {
        /// <summary>
        /// What the listener recorded of one request.
        /// </summary>
        class Seen
        {
            public string Method, Url, Host, ContentType, Body, Header, Cookie;
        }

        readonly HttpListener listener = new HttpListener();
        readonly BlockingCollection<Seen> seen = new BlockingCollection<Seen>();
        /// <summary>
        /// Tests replace the answer before they send anything.
        /// </summary>
        Func<HttpListenerContext, string> answer = c => "好的";

        public RequestTests()
        {
            // Binding to port 0 yields a free port. The probe is stopped so the listener can take
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "*" host matches any Host header, since requests arrive through the proxy under
            // their own host names.
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            // Every WebRequest goes through this proxy, so requests to named hosts land on this
            // listener without any name lookup.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    // GetContext throws once the listener is closed, which ends the loop.
                    try { c = listener.GetContext(); } catch { return; }
                    // Each request is served on a pool thread, so an answer that waits does not
                    // block later requests.
                    ThreadPool.QueueUserWorkItem(o => serve(c));
                }
            }) { IsBackground = true }.Start();
        }

        void serve(HttpListenerContext c)
        {
            var s = new Seen
            {
                Method = c.Request.HttpMethod,
                Url = c.Request.Url.PathAndQuery,
                Host = c.Request.Headers["Host"],
                ContentType = c.Request.ContentType,
                Header = c.Request.Headers["X-Client"],
                Cookie = c.Request.Headers["Cookie"],
                Body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd()
            };
            // The request is recorded before answering, so a test can see that it arrived while
            // its answer is still held.
            seen.Add(s);
            try
            {
                byte[] body = Encoding.UTF8.GetBytes(answer(c));
                c.Response.ContentType = "text/plain; charset=utf-8";
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            // Closing the listener also ends the accept thread.
            listener.Close();
        }

        [Fact]
        public void AsyncGetAndPostAnswerOnTheCallersUiThread()
        {
            answer = c => c.Request.HttpMethod == "GET" ? "{\"msg\":\"商品列表\"}" : "{\"code\":1}";
            var results = new BlockingCollection<Tuple<AsyncRequest.CallBackData, int>>();
            Action<AsyncRequest.CallBackData> cb = d => results.Add(Tuple.Create(d, Thread.CurrentThread.ManagedThreadId));
            UiThread.Run(() =>
            {
                new AsyncRequest(false).asyncGet("http://quamelin.cn/api/myshop/itemlist?page=1", cb, "第一页", "utf-8", null, "sid=abc");
                new AsyncRequest(false).asyncPost("http://quamelin.cn/api/My/msgcheck", "uid=7&username=" + Uri.EscapeDataString("小明"), cb, 42, "utf-8",
                    new Dictionary<string, string> { { "X-Client", "pc" } });
            });
            // Both callbacks must run on the thread that made the calls.
            int uiThread = UiThread.Id;
            var answers = new Dictionary<string, Tuple<AsyncRequest.CallBackData, int>>();
            for (int i = 0; i < 2; i++)
            {
                Assert.True(results.TryTake(out var r, 10000), "no callback");
                // Answers are keyed by URL because they may finish in either order.
                answers[r.Item1.currentUrl] = r;
            }
            var g = answers["http://quamelin.cn/api/myshop/itemlist?page=1"];
            Assert.Equal("{\"msg\":\"商品列表\"}", g.Item1.content);
            Assert.Equal("第一页", g.Item1.moreData);
            Assert.Equal(uiThread, g.Item2);
            var p = answers["http://quamelin.cn/api/My/msgcheck"];
            Assert.Equal("{\"code\":1}", p.Item1.content);
            Assert.Equal(42, p.Item1.moreData);
            Assert.Equal("uid=7&username=" + Uri.EscapeDataString("小明"), p.Item1.currentData);
            Assert.Equal(HttpStatusCode.OK, p.Item1.httpResult.StatusCode);
            Assert.Equal(uiThread, p.Item2);

            var posted = seen.ToArray();
            // The Host header keeps the original name even though the connection goes to loopback.
            Assert.All(posted, s => Assert.Equal("quamelin.cn", s.Host));
            var ps = Array.Find(posted, s => s.Method == "POST");
            Assert.Equal("application/x-www-form-urlencoded; charset=utf-8", ps.ContentType);
            Assert.Equal("uid=7&username=" + Uri.EscapeDataString("小明"), ps.Body);
            Assert.Equal("pc", ps.Header);
            Assert.Equal("sid=abc", Array.Find(posted, s => s.Method == "GET").Cookie);
        }

        [Fact]
        public void RequestGetAndPostReturnTheBody()
        {
            answer = c => c.Request.HttpMethod + " 你好";
            Assert.Equal("GET 你好", Request.get("http://quamelin.cn/api/index/version?client=pc"));
            Assert.Equal("POST 你好", Request.post("http://shop-api.example/api/My/gettoken", "token=a%2Bb", null, null, "sid=abc"));
            Assert.True(seen.TryTake(out var g));
            Assert.Equal("/api/index/version?client=pc", g.Url);
            Assert.True(seen.TryTake(out var p));
            Assert.Equal("shop-api.example", p.Host);
            // The body is sent as given: %2B is neither decoded nor escaped again.
            Assert.Equal("token=a%2Bb", p.Body);
            Assert.Equal("sid=abc", p.Cookie);
            Assert.StartsWith("application/x-www-form-urlencoded", p.ContentType);
        }

        [Fact]
        public void NonOkAnswerGivesEmptyContent()
        {
            // With no SynchronizationContext, the callback runs off this thread, so waiting here
            // for it cannot block it.
            SynchronizationContext.SetSynchronizationContext(null);
            answer = c =>
            {
                c.Response.StatusCode = 500;
                return "服务器错误";
            };
            // A non-200 answer gives empty content rather than the error body. The async path
            // still keeps the status code.
            Assert.Equal("", Request.get("http://quamelin.cn/api/myshop/shopinfo"));
            Assert.Equal("", Request.post("http://quamelin.cn/api/myshop/shopinfo", "a=1"));

            var done = new BlockingCollection<AsyncRequest.CallBackData>();
            new AsyncRequest(false).asyncPost("http://quamelin.cn/api/myshop/shopinfo", "a=1", d => done.Add(d));
            Assert.True(done.TryTake(out var data, 10000));
            Assert.Equal("", data.content);
            Assert.Equal(HttpStatusCode.InternalServerError, data.httpResult.StatusCode);
        }

        [Fact]
        public void AbortCancelsTheRequestInFlight()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            var release = new ManualResetEventSlim();
            answer = c =>
            {
                if (c.Request.Url.AbsolutePath.EndsWith("slow"))
                    release.Wait(10000);
                return "done";
            };
            var ar = new AsyncRequest(false);
            var done = new BlockingCollection<AsyncRequest.CallBackData>();
            ar.asyncGet("http://quamelin.cn/api/slow", d => done.Add(d));
            // Waiting until the server holds the request makes Abort hit a request in flight.
            Assert.True(seen.TryTake(out _, 10000));
            ar.Abort();
            // The server answers after the abort, but the callback must not run.
            release.Set();
            Assert.False(done.TryTake(out _, 1500), "a cancelled request called back");

            // The same AsyncRequest still works after Abort.
            ar.asyncGet("http://quamelin.cn/api/fast", d => done.Add(d));
            Assert.True(done.TryTake(out var data, 10000));
            Assert.Equal("done", data.content);
            Assert.Equal("http://quamelin.cn/api/fast", data.currentUrl);
        }
    }
}
