// Stand-in of the shop servers: transport (proxy-form HTTP, CONNECT + TLS, websocket, routing, static files).
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace ShopServer
{
    /// <summary>A parsed request: host, path, parameters (query + url-encoded/multipart body), uploaded files.</summary>
    public class Req
    {
        public string Method, Host, Path, Query;
        public Dictionary<string, string> P = new(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, (string FileName, byte[] Data)> Files = new(StringComparer.OrdinalIgnoreCase);
        public User U;
        public string this[string k] => P.TryGetValue(k, out var v) && v != null ? v.Trim() : "";
        public bool Has(string k) => P.ContainsKey(k);
    }

    /// <summary>Thrown by a handler to answer {errno, errmsg}.</summary>
    public class Fail : Exception
    {
        public int Errno;
        public Fail(string msg, int errno = 1) : base(msg) { Errno = errno; }
    }

    /// <summary>Buffered reader/writer over a client stream (plain, tunnelled or TLS).</summary>
    class Conn
    {
        public Stream S;
        readonly byte[] buf = new byte[16384];
        int pos, len;
        public Conn(Stream s) { S = s; }
        int Fill() { pos = 0; len = S.Read(buf, 0, buf.Length); return len; }
        public int ReadByte() { if (pos >= len && Fill() <= 0) return -1; return buf[pos++]; }
        public string ReadLine()
        {
            var sb = new List<byte>();
            while (true)
            {
                int b = ReadByte();
                if (b < 0) return sb.Count == 0 ? null : Encoding.UTF8.GetString(sb.ToArray());
                if (b == '\n') break;
                if (b != '\r') sb.Add((byte)b);
                if (sb.Count > 65536) throw new IOException("line too long");
            }
            return Encoding.UTF8.GetString(sb.ToArray());
        }
        public byte[] ReadExact(int n)
        {
            var r = new byte[n];
            int o = 0;
            while (o < n)
            {
                if (pos >= len && Fill() <= 0) throw new IOException("eof");
                int c = Math.Min(n - o, len - pos);
                Buffer.BlockCopy(buf, pos, r, o, c);
                pos += c; o += c;
            }
            return r;
        }
    }

    public partial class Api
    {
        static readonly JsonSerializerOptions JsonOpt = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        public static string ToJson(object o) => JsonSerializer.Serialize(o, JsonOpt);

        /// <summary>Routes "controller/action" (lower case) to handlers; each area file adds its own.</summary>
        static readonly Dictionary<string, Func<Req, object>> Routes = new();
        static void On(string route, Func<Req, object> h) => Routes[route.ToLowerInvariant()] = h;
        /// <summary>Everything that reads or changes state runs under this lock.</summary>
        public static readonly object Gate = new();
        static X509Certificate2 Cert;
        public static int Port;

        public static void Start(int port)
        {
            Port = port;
            Seed();
            RegisterAccounts(); RegisterBuyer(); RegisterSeller(); RegisterLive(); RegisterMessages();
            Cert = LoadOrMakeCert();
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            Console.WriteLine($"ShopServer listening on 127.0.0.1:{port} (use it as http_proxy)");
            while (true)
            {
                var c = l.AcceptTcpClient();
                c.NoDelay = true;
                // A thread per connection: kept-alive connections and sockets block in reads, which would starve the pool.
                new System.Threading.Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient c)
        {
            try
            {
                using (c)
                {
                    var ns = c.GetStream();
                    HttpLoop(new Conn(ns), null, "http");
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is System.Security.Authentication.AuthenticationException) { }
            catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        }

        /// <summary>Reads requests from one connection until it closes; CONNECT switches it to a tunnel.</summary>
        static void HttpLoop(Conn cn, string tunnelHost, string scheme)
        {
            while (true)
            {
                string line = cn.ReadLine();
                if (line == null) return;
                if (line.Length == 0) continue;
                var parts = line.Split(' ');
                if (parts.Length < 2) return;
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string h;
                while (!string.IsNullOrEmpty(h = cn.ReadLine()))
                {
                    int i = h.IndexOf(':');
                    if (i > 0) headers[h.Substring(0, i).Trim()] = h.Substring(i + 1).Trim();
                }
                string method = parts[0].ToUpperInvariant(), target = parts[1];
                if (method == "CONNECT")
                {
                    Write(cn.S, "HTTP/1.1 200 Connection established\r\n\r\n");
                    string host = target.Split(':')[0];
                    if (target.EndsWith(":443"))
                    {
                        var ssl = new SslStream(cn.S, false);
                        ssl.AuthenticateAsServer(Cert, false, false);
                        HttpLoop(new Conn(ssl), host, "https");
                    }
                    else HttpLoop(cn, host, "http");
                    return;
                }
                if (headers.TryGetValue("Upgrade", out var up) && up.Equals("websocket", StringComparison.OrdinalIgnoreCase))
                {
                    WebSocketSession(cn, headers);
                    return;
                }
                if (headers.TryGetValue("Expect", out var ex) && ex.StartsWith("100", StringComparison.Ordinal))
                    Write(cn.S, "HTTP/1.1 100 Continue\r\n\r\n");
                byte[] body = Array.Empty<byte>();
                if (headers.TryGetValue("Content-Length", out var cl) && int.TryParse(cl, out int n) && n > 0) body = cn.ReadExact(n);
                else if (headers.TryGetValue("Transfer-Encoding", out var te) && te.Contains("chunked", StringComparison.OrdinalIgnoreCase))
                {
                    var ms = new MemoryStream();
                    while (true)
                    {
                        int size = Convert.ToInt32(cn.ReadLine().Split(';')[0].Trim(), 16);
                        if (size == 0) { while (!string.IsNullOrEmpty(cn.ReadLine())) { } break; }
                        ms.Write(cn.ReadExact(size));
                        cn.ReadLine();
                    }
                    body = ms.ToArray();
                }
                // Absolute URI (proxy form) or origin form with the Host header / tunnel host.
                string hostName = tunnelHost ?? (headers.TryGetValue("Host", out var hh) ? hh : "quamelin.cn"), path = target;
                if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("ws://", StringComparison.OrdinalIgnoreCase))
                {
                    int s = target.IndexOf("//") + 2, p = target.IndexOf('/', s);
                    hostName = p < 0 ? target.Substring(s) : target.Substring(s, p - s);
                    path = p < 0 ? "/" : target.Substring(p);
                }
                hostName = hostName.Split(':')[0].ToLowerInvariant();
                var req = new Req { Method = method, Host = hostName };
                int q = path.IndexOf('?');
                req.Path = q < 0 ? path : path.Substring(0, q);
                Console.WriteLine($"{method} {scheme}://{hostName}{req.Path}");
                req.Query = q < 0 ? "" : path.Substring(q + 1);
                ParseForm(req.Query, req.P);
                headers.TryGetValue("Content-Type", out var ct);
                ParseBody(body, ct ?? "", req);
                var (status, type, data) = Dispatch(req);
                bool close = headers.TryGetValue("Connection", out var conn) && conn.Equals("close", StringComparison.OrdinalIgnoreCase)
                    || headers.TryGetValue("Proxy-Connection", out var pc) && pc.Equals("close", StringComparison.OrdinalIgnoreCase)
                    || parts.Length > 2 && parts[2] == "HTTP/1.0";
                var head = $"HTTP/1.1 {status}\r\nContent-Type: {type}\r\nContent-Length: {data.Length}\r\nCache-Control: no-cache\r\nConnection: {(close ? "close" : "keep-alive")}\r\n\r\n";
                var hb = Encoding.ASCII.GetBytes(head);
                cn.S.Write(hb, 0, hb.Length);
                if (method != "HEAD") cn.S.Write(data, 0, data.Length);
                cn.S.Flush();
                if (close) return;
            }
        }

        static void Write(Stream s, string t) { var b = Encoding.ASCII.GetBytes(t); s.Write(b, 0, b.Length); s.Flush(); }

        public static void ParseForm(string s, Dictionary<string, string> into)
        {
            if (string.IsNullOrEmpty(s)) return;
            foreach (var kv in s.Split('&'))
            {
                if (kv.Length == 0) continue;
                int i = kv.IndexOf('=');
                string k = WebUtility.UrlDecode(i < 0 ? kv : kv.Substring(0, i)), v = i < 0 ? "" : kv.Substring(i + 1);
                // json_data of myshop/tops arrives raw (not url-encoded): keep it as sent.
                into[k] = (v.StartsWith("[") || v.StartsWith("{")) && !v.Contains('%') && !v.Contains('+') ? v : WebUtility.UrlDecode(v);
            }
        }

        static void ParseBody(byte[] body, string ct, Req req)
        {
            if (body.Length == 0) return;
            int bi = ct.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (!ct.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) || bi < 0)
            {
                ParseForm(Encoding.UTF8.GetString(body), req.P);
                return;
            }
            var boundary = Encoding.ASCII.GetBytes("--" + ct.Substring(bi + 9).Split(';')[0].Trim().Trim('"'));
            int at = IndexOf(body, boundary, 0);
            while (at >= 0)
            {
                int start = at + boundary.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
                start += 2; // CRLF
                int next = IndexOf(body, boundary, start);
                if (next < 0) break;
                int end = next - 2; // CRLF before the delimiter
                int he = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (he < 0 || he > end) { at = next; continue; }
                string hdr = Encoding.UTF8.GetString(body, start, he - start);
                string name = HeaderAttr(hdr, "name"), file = HeaderAttr(hdr, "filename");
                var data = body.AsSpan(he + 4, Math.Max(0, end - he - 4)).ToArray();
                if (name != null)
                {
                    if (file != null) req.Files[name] = (file, data);
                    else req.P[name] = Encoding.UTF8.GetString(data);
                }
                at = next;
            }
        }

        static string HeaderAttr(string hdr, string attr)
        {
            var m = System.Text.RegularExpressions.Regex.Match(hdr, "[; ]" + attr + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            int r = hay.AsSpan(Math.Min(from, hay.Length)).IndexOf(needle);
            return r < 0 ? -1 : r + from;
        }

        /// <summary>Picks the handler: API routes, the live gateway, payment pages, QQ pages, test calls, static files.</summary>
        static (string, string, byte[]) Dispatch(Req req)
        {
            const string J = "application/json; charset=utf-8";
            string path = req.Path;
            try
            {
                if (path.StartsWith("/files/", StringComparison.OrdinalIgnoreCase))
                {
                    lock (Gate)
                        if (Files.TryGetValue(path.ToLowerInvariant(), out var f)) return ("200 OK", MimeOf(path), f);
                    return ("404 Not Found", "text/plain", Encoding.UTF8.GetBytes("not found"));
                }
                if (req.Host == "www.payshop.example") { lock (Gate) return PayPage(req); }
                if (req.Host == "api.shop.example") { lock (Gate) return QQPage(req); }
                string route = null;
                // "/api/my/photo&client=pc": the part after '&' is a parameter, not the path.
                int amp = path.IndexOf('&');
                if (amp >= 0) { ParseForm(path.Substring(amp + 1), req.P); path = path.Substring(0, amp); }
                var segs = path.Trim('/').Split('/');
                if (segs.Length >= 3 && segs[0].Equals("api", StringComparison.OrdinalIgnoreCase)) route = segs[1] + "/" + segs[2];
                else if (segs.Length >= 3 && segs[0].Equals("live", StringComparison.OrdinalIgnoreCase)) route = "live/" + segs[2];
                else if (segs.Length == 2 && segs[0].Equals("test", StringComparison.OrdinalIgnoreCase)) route = "test/" + segs[1];
                route = route?.ToLowerInvariant();
                object result;
                if (route == null || !Routes.TryGetValue(route, out var handler)) result = R(404, "接口不存在：" + path);
                else
                {
                    lock (Gate)
                    {
                        string ctl = route.Split('/')[0];
                        if (ctl == "my" || ctl == "myshop" || ctl == "live") req.U = Auth(req, true);
                        try { result = handler(req); }
                        catch (Fail f) { result = R(f.Errno, f.Message); }
                    }
                }
                return ("200 OK", J, Encoding.UTF8.GetBytes(ToJson(result)));
            }
            catch (Fail f) { return ("200 OK", J, Encoding.UTF8.GetBytes(ToJson(R(f.Errno, f.Message)))); }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return ("200 OK", J, Encoding.UTF8.GetBytes(ToJson(R(500, "服务器内部错误：" + e.Message))));
            }
        }

        static string MimeOf(string p) => p.EndsWith(".png") ? "image/png" : p.EndsWith(".jpg") || p.EndsWith(".jpeg") ? "image/jpeg" : p.EndsWith(".gif") ? "image/gif" : p.EndsWith(".bmp") ? "image/bmp" : p.EndsWith(".mp4") ? "video/mp4" : "application/octet-stream";

        /// <summary>{errno, errmsg, k1, v1, k2, v2 …} as an ordered dictionary.</summary>
        public static Dictionary<string, object> R(int errno, string msg, params object[] kv)
        {
            var d = new Dictionary<string, object> { ["errno"] = errno, ["errmsg"] = msg };
            for (int i = 0; i + 1 < kv.Length; i += 2) d[(string)kv[i]] = kv[i + 1];
            return d;
        }
        public static Dictionary<string, object> Ok(string msg, params object[] kv) => R(0, msg, kv);
        /// <summary>A flat record with errno/errmsg added in front.</summary>
        public static Dictionary<string, object> Flat(string msg, Dictionary<string, object> rec)
        {
            var d = Ok(msg);
            foreach (var kv in rec) d[kv.Key] = kv.Value;
            return d;
        }

        // ---------------------------------------------------------------- certificate

        /// <summary>Self-signed certificate for the HTTPS hosts; kept as cert.pem/cert.key so one cert-sync trusts it for good.</summary>
        static X509Certificate2 LoadOrMakeCert()
        {
            string certPath = Environment.GetEnvironmentVariable("SHOPSERVER_CERT") ?? Path.Combine(AppContext.BaseDirectory, "cert.pem");
            string keyPath = Path.ChangeExtension(certPath, ".key");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(certPath)));
            // Servers started side by side by tests must end up with the same certificate.
            FileStream lk = null;
            for (int i = 0; lk == null; i++)
            {
                try { lk = new FileStream(certPath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
                catch (IOException) when (i < 100) { Thread.Sleep(100); }
            }
            using var _ = lk;
            X509Certificate2 cert = null;
            try
            {
                if (File.Exists(certPath) && File.Exists(keyPath))
                {
                    cert = X509Certificate2.CreateFromPemFile(certPath, keyPath);
                    if (cert.NotAfter < DateTime.Now.AddDays(1)) cert = null;
                }
            }
            catch { cert = null; }
            if (cert == null)
            {
                using var rsa = RSA.Create(2048);
                var creq = new CertificateRequest("CN=shop-api.example", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var san = new SubjectAlternativeNameBuilder();
                foreach (var h in new[] { "shop-api.example", "quamelin.cn", "www.payshop.example", "api.shop.example", "ws.shop-api.example" }) san.AddDnsName(h);
                creq.CertificateExtensions.Add(san.Build());
                creq.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                creq.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.KeyCertSign, false));
                creq.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                var made = creq.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5));
                File.WriteAllText(certPath, made.ExportCertificatePem() + "\n");
                File.WriteAllText(keyPath, rsa.ExportPkcs8PrivateKeyPem() + "\n");
                cert = X509Certificate2.CreateFromPemFile(certPath, keyPath);
            }
            // SslStream on Linux wants the key in an exportable PKCS#12 form.
            cert = X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pkcs12), null);
            Console.WriteLine("ShopServer certificate: " + Path.GetFullPath(certPath) + "  (trust it with: cert-sync --user " + Path.GetFullPath(certPath) + ")");
            return cert;
        }

        // ---------------------------------------------------------------- websocket

        /// <summary>One websocket connection: its client_id, the uid bound by index/gatewayregist, and a send lock.</summary>
        public class WsClient
        {
            public string Id;
            public int Uid = -1;
            public Stream S;
            public bool Open = true;
            public void Send(string text, int opcode = 1)
            {
                var p = Encoding.UTF8.GetBytes(text);
                var f = new MemoryStream();
                f.WriteByte((byte)(0x80 | opcode));
                if (p.Length < 126) f.WriteByte((byte)p.Length);
                else if (p.Length < 65536) { f.WriteByte(126); f.WriteByte((byte)(p.Length >> 8)); f.WriteByte((byte)p.Length); }
                else { f.WriteByte(127); for (int i = 7; i >= 0; i--) f.WriteByte((byte)((long)p.Length >> (8 * i))); }
                f.Write(p);
                try { lock (this) { S.Write(f.ToArray()); S.Flush(); } }
                catch { Open = false; }
            }
        }
        public static readonly Dictionary<string, WsClient> Sockets = new();

        static void WebSocketSession(Conn cn, Dictionary<string, string> headers)
        {
            headers.TryGetValue("Sec-WebSocket-Key", out var key);
            string accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes((key ?? "") + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            string proto = headers.TryGetValue("Sec-WebSocket-Protocol", out var pr) ? "Sec-WebSocket-Protocol: " + pr.Split(',')[0].Trim() + "\r\n" : "";
            Write(cn.S, "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n" + proto + "\r\n");
            var ws = new WsClient { Id = Convert.ToHexString(RandomNumberGenerator.GetBytes(10)).ToLowerInvariant(), S = cn.S };
            lock (Gate) Sockets[ws.Id] = ws;
            ws.Send(ToJson(new { type = "init", client_id = ws.Id }));
            try
            {
                var msg = new MemoryStream();
                while (ws.Open)
                {
                    int b0 = cn.ReadByte(), b1 = cn.ReadByte();
                    if (b0 < 0 || b1 < 0) break;
                    long len = b1 & 0x7f;
                    if (len == 126) { var e = cn.ReadExact(2); len = e[0] << 8 | e[1]; }
                    else if (len == 127) { var e = cn.ReadExact(8); len = 0; foreach (var x in e) len = len << 8 | x; }
                    var mask = (b1 & 0x80) != 0 ? cn.ReadExact(4) : null;
                    var data = cn.ReadExact((int)len);
                    if (mask != null) for (int i = 0; i < data.Length; i++) data[i] ^= mask[i % 4];
                    int op = b0 & 0x0f;
                    if (op == 8) { ws.Send("", 8); break; }
                    if (op == 9) { ws.Send(Encoding.UTF8.GetString(data), 10); continue; }
                    if (op == 10) continue;
                    msg.Write(data);
                    if ((b0 & 0x80) != 0)
                    {
                        // Text from clients is only answered when it asks for a ping.
                        string t = Encoding.UTF8.GetString(msg.ToArray());
                        msg.SetLength(0);
                        if (t.Contains("\"ping\"")) ws.Send(ToJson(new { type = "pong" }));
                    }
                }
            }
            finally
            {
                ws.Open = false;
                lock (Gate) Sockets.Remove(ws.Id);
            }
        }

        /// <summary>Sends a frame to every open socket bound to uid (or to all sockets when uid is null).</summary>
        public static void Push(int? uid, object frame)
        {
            string t = ToJson(frame);
            List<WsClient> targets;
            lock (Gate) targets = Sockets.Values.Where(s => s.Open && (uid == null || s.Uid == uid)).ToList();
            foreach (var s in targets) s.Send(t);
        }
    }
}
