// Stand-in of the shop servers (quamelin.cn API, shop-api.example upload/live/websocket, www.payshop.example, api.shop.example): entry point.
//
// Start:   dotnet run --project stubs/ShopServer -- 8800        (or: dotnet stubs/ShopServer/bin/Debug/net10.0/ShopServer.dll PORT)
// Reach:   http_proxy=http://127.0.0.1:8800  (tests: WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port))
// HTTPS:   the self-signed certificate for shop-api.example (and the other hosts) is written at start to
//          stubs/ShopServer/bin/Debug/net10.0/cert.pem (override the path with SHOPSERVER_CERT) and reused on later starts;
//          trust it once with: cert-sync --user <that cert.pem>
// Socket:  ws://ws.shop-api.example:8282/ (CONNECT ws.shop-api.example:8282 then the upgrade, or GET ws://… through the proxy).
//          Frames: {"type":"init","client_id":"…"} on connect; {"type":"msg","touid","tousername","message"} on My/msgadd;
//          {"type":"live","shopid","is_live","url","page_url","list":[Item…]} after every live change (to all sockets).
// Billing: the redirect of My/buy and the payshop return pages answer unpaid. Only a test marks an order paid:
//          POST http://quamelin.cn/test/paid  solditemid=N [&pay_type=wxpay|alipay]
// Review:  edits of shops and items wait for review (status 3); a test settles them:
//          POST http://quamelin.cn/test/audit  shopid=N or itemid=N, pass=1 (apply) | pass=0 (refuse, status 4)
// Timeout: unpaid orders close after SHOPSERVER_PAY_TIMEOUT seconds (default 1800).
//
// Seeded users (username / password):
//   uid 0  系统          (system sender, cannot log in or be messaged)
//   uid 1  客服小助手 / kefu123     customer service (target of every 联系客服)
//   uid 2  客服小美   / kefu123     customer service
//   uid 3  seller     / seller123   shop 1 "小明数码专营店" (status 1, logo, items 1-8 with photos; item 1 has demo media)
//   uid 4  seller2    / seller123   shop 2 "阿花服饰小铺" (status 1, items 9-12)
//   uid 5  buyer      / buyer123    plain buyer, profile complete, one address, one message from 客服小助手
//   uid 6  buyer2     / buyer123    plain buyer, profile complete, one address
//   uid 7  newbie     / newbie123   profile not complete (isPerfect -1), no mobile
// SMS codes: index/phone gives the six-digit code in its errmsg (valid ten minutes, used up once accepted).
namespace ShopServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 && int.TryParse(args[0], out var p) ? p : 8800;
            Api.Start(port);
        }
    }
}
