// Stand-in of the shop servers: in-memory state, its seed (api.md D.0), shared helpers and record → JSON shapes.
using System.IO.Compression;
using System.Security.Cryptography;

namespace ShopServer
{
    public class User
    {
        public int Uid;
        public string Username, Password, Email = "", Rank = "1", Point = "0", Sex = "", Birthday = "", Mobile = "", QQ = "", Vipdate = "0", Unionid = "";
        public long Regdate, Lastdate;
        public int Isseller = -1, IsPerfect = -1;
        public Dictionary<string, long> Tokens = new();
    }

    public class ShopRec
    {
        public int Id, Uid, Status = 1, Ensure = 1;
        public string Name, Desc = "", Level = "1", Location = "", Mobile = "", QQ = "", Email = "", Wx = "", Account = "", Contact = "", Idcard = "", Domain = "", Scores = "5.0", CancelReason = "";
        public double Deposit;
        public long Createtime, Updatetime;
        public Dictionary<string, string> Pending;   // submitted edit waiting for review
        public int IsLive;
        public long LiveChanged;
    }

    public class Item
    {
        public int Id, ShopId, CateId, Recommend, Inventory, Stop, Status = 1, Click, Soldnum, Del;
        public string Name, Detail = "", Media = "";
        public double Price, Costprice;
        public long Pubtime;
        public Dictionary<string, string> Pending;
        public int SortLive, LiveStatus, LiveNum, IsView = 1;
        public long SortLiveTime;
        public List<int[]> Ratings = new();   // service, speed, describe
    }

    public class Photo { public int Id, Uid, ShopId, ItemId; public string Type, Desc, Url; }
    public class Address { public int Id, Uid; public string Fullname, Tel, Province, City, County, Detail; public long Usetime; }

    public class Order
    {
        public int Id, Uid, ShopId, ItemId, Itemnum, State = 1, RefundBefore;
        public string Serial, Itemname, Address, Additional = "", Express = "", TradeNo = "", PayType = "", Payopts = "";
        public double Price, Totalprice;
        public long PayTimeout, Pubtime, ShipStart, ShipEnd;
        public bool BuyerDel, SellerDel, Extended;
        public string RefundSerial = "", RefundAmount = "", RefundReason = "";
        public int RefundType;
    }

    public class Bill { public int Id, ShopId, OrderId; public string Type, Content, Serial; public double Money; public long Pubtime; public bool Complete; public int TransferId; }
    public class Transfer { public int Id, ShopId, Status; public string Title, OutBizNo; public long Start, End, Create, Update; public double Income, Expenditure, Cost, Total; }
    public class Msg { public int Id, From, To; public string Subject, Message; public long Time; public bool Read, DelFrom, DelTo; }

    public partial class Api
    {
        public static readonly List<User> Users = new();
        public static readonly List<ShopRec> Shops = new();
        public static readonly List<Item> Items = new();
        public static readonly List<Photo> Photos = new();
        public static readonly List<Address> Addresses = new();
        public static readonly List<Order> Orders = new();
        public static readonly List<Bill> Bills = new();
        public static readonly List<Transfer> Transfers = new();
        public static readonly List<Msg> Msgs = new();
        public static readonly Dictionary<string, byte[]> Files = new();
        public static readonly Dictionary<string, (string Code, long Time)> Codes = new();
        public static readonly Dictionary<string, (int Count, long Time)> SearchKeys = new();
        static int nextId = 100;
        public static int NewId() => ++nextId;

        public static readonly (int Id, string Name)[] Cates = { (1, "数码电器"), (2, "服装鞋帽"), (3, "食品生鲜"), (4, "家居日用"), (5, "图书文具") };
        public static readonly string[] Express = { "顺丰速运", "中通快递", "圆通速递", "韵达快递", "申通快递", "EMS", "京东物流" };
        /// <summary>Region tree: id → (parent id, name, level 1 province / 2 city / 3 county).</summary>
        public static readonly Dictionary<string, (string Parent, string Name, int Level)> Regions = new();

        public static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        /// <summary>Dates shown as sent (message dateline, bill texts): local time of this machine, where the client runs too.</summary>
        public static string Dateline(long ts) => DateTimeOffset.FromUnixTimeSeconds(ts).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        public static string Host => "http://quamelin.cn";
        public static int PayTimeoutSeconds => int.TryParse(Environment.GetEnvironmentVariable("SHOPSERVER_PAY_TIMEOUT"), out var s) ? s : 1800;
        public const int PageSize = 10;

        static void Seed()
        {
            long t0 = Now - 86400 * 30;
            const string regions = "110000,0,北京市|110100,110000,北京市|110105,110100,朝阳区|110108,110100,海淀区|" +
                "310000,0,上海市|310100,310000,上海市|310104,310100,徐汇区|310115,310100,浦东新区|" +
                "440000,0,广东省|440100,440000,广州市|440104,440100,越秀区|440106,440100,天河区|440300,440000,深圳市|440304,440300,福田区|440305,440300,南山区|" +
                "330000,0,浙江省|330100,330000,杭州市|330106,330100,西湖区|330110,330100,余杭区|330200,330000,宁波市|330203,330200,海曙区";
            foreach (var r in regions.Split('|'))
            {
                var f = r.Split(',');
                int level = f[1] == "0" ? 1 : Regions[f[1]].Level + 1;
                Regions[f[0]] = (f[1], f[2], level);
            }
            void U(int uid, string name, string pwd, int perfect, string mobile, string sex = "", string birthday = "", string qq = "")
                => Users.Add(new User { Uid = uid, Username = name, Password = pwd, IsPerfect = perfect, Mobile = mobile, Sex = sex, Birthday = birthday, QQ = qq, Regdate = t0, Lastdate = t0, Email = pwd == null ? "" : name + "@example.cn" });
            U(0, "系统", null, 1, "");
            U(1, "客服小助手", "kefu123", 1, "13800000001", "女", "1995-1-1", "800000001");
            U(2, "客服小美", "kefu123", 1, "13800000002", "女", "1996-2-2", "800000002");
            U(3, "seller", "seller123", 1, "13800000003", "男", "1988-8-8", "10003");
            U(4, "seller2", "seller123", 1, "13800000004", "女", "1990-5-6", "10004");
            U(5, "buyer", "buyer123", 1, "13900000005", "男", "1992-3-7", "10005");
            U(6, "buyer2", "buyer123", 1, "13900000006", "女", "1993-4-8", "10006");
            U(7, "newbie", "newbie123", -1, "");
            nextId = 100;
            var s1 = new ShopRec { Id = 1, Uid = 3, Name = "小明数码专营店", Desc = "正品数码配件，七天无理由退换。", Location = "广东省深圳市南山区", Mobile = "13800000003", QQ = "10003", Email = "seller@example.cn", Wx = "xiaoming_shop", Account = "seller@alipay.example", Contact = "王小明", Idcard = "440305198808080012", Domain = "xiaoming", Deposit = 1000, Createtime = t0, Updatetime = t0 };
            var s2 = new ShopRec { Id = 2, Uid = 4, Name = "阿花服饰小铺", Desc = "原创设计女装，当季新款。", Location = "浙江省杭州市西湖区", Mobile = "13800000004", QQ = "10004", Email = "seller2@example.cn", Wx = "ahua_fz", Account = "seller2@alipay.example", Contact = "李阿花", Idcard = "330106199005060020", Domain = "ahua", Deposit = 500, Createtime = t0, Updatetime = t0 };
            Shops.Add(s1); Shops.Add(s2);
            UserById(3).Isseller = 1; UserById(4).Isseller = 1;
            AddPhoto(3, "shop", 1, 0, "店铺logo", MakePng(120, 120, 0x3070c0, 1));
            var seedItems = new (int Shop, int Cate, string Name, double Price, int Inv, string Detail)[]
            {
                (1, 1, "无线蓝牙耳机", 199, 50, "蓝牙5.3，续航30小时，支持快充。"),
                (1, 1, "快充数据线 1米", 29.9, 200, "Type-C 接口，支持66W快充。"),
                (1, 1, "20000毫安充电宝", 129, 80, "双向快充，可带上飞机。"),
                (1, 1, "机械键盘 青轴", 259, 30, "87键紧凑布局，白色背光。"),
                (1, 1, "无线鼠标", 69, 120, "静音按键，2.4G 接收器。"),
                (1, 4, "USB 台灯", 49, 60, "三档调光，护眼无频闪。"),
                (1, 5, "读屏软件入门手册", 39, 100, "视障用户电脑入门图书，大字版。"),
                (1, 1, "智能语音音箱", 299, 25, "语音点播，支持中文普通话与粤语。"),
                (2, 2, "纯棉短袖T恤", 59, 150, "100%精梳棉，多色可选。"),
                (2, 2, "休闲牛仔裤", 139, 70, "直筒版型，弹力面料。"),
                (2, 2, "针织开衫", 169, 40, "春秋薄款，柔软亲肤。"),
                (2, 3, "云南小粒咖啡豆 500克", 88, 90, "中度烘焙，当季新豆。"),
            };
            int n = 0;
            foreach (var s in seedItems)
            {
                var it = new Item { Id = ++n, ShopId = s.Shop, CateId = s.Cate, Name = s.Name, Price = s.Price, Costprice = Math.Round(s.Price * 1.3), Inventory = s.Inv, Detail = s.Detail, Pubtime = t0 + n * 3600, Recommend = n % 3 == 0 ? 1 : 0, Click = 10 * n, Soldnum = n };
                if (n == 1) { it.Media = Host + "/files/media/demo1.mp4"; Files["/files/media/demo1.mp4"] = new byte[] { 0, 0, 0, 0x18, (byte)'f', (byte)'t', (byte)'y', (byte)'p', (byte)'m', (byte)'p', (byte)'4', (byte)'2' }; }
                Items.Add(it);
                int uid = ShopById(s.Shop).Uid;
                AddPhoto(uid, "item", 0, it.Id, it.Name + " 主图", MakePng(160, 160, 0x203040 * n + 0x406080, n));
                AddPhoto(uid, "item", 0, it.Id, it.Name + " 细节", MakePng(160, 160, 0x80a040 + 0x101010 * n, n + 7));
            }
            Addresses.Add(new Address { Id = NewId(), Uid = 5, Fullname = "张三", Tel = "13900000005", Province = "440000", City = "440100", County = "440106", Detail = "天河路100号", Usetime = t0 });
            Addresses.Add(new Address { Id = NewId(), Uid = 6, Fullname = "李四", Tel = "13900000006", Province = "110000", City = "110100", County = "110108", Detail = "中关村大街1号", Usetime = t0 });
            foreach (var (k, c) in new[] { ("耳机", 9), ("充电宝", 7), ("T恤", 5), ("键盘", 4), ("咖啡", 3) }) SearchKeys[k] = (c, t0);
            Msgs.Add(new Msg { Id = NewId(), From = 1, To = 5, Subject = "欢迎", Message = "您好，我是客服小助手，有问题随时联系我。", Time = t0 });
        }

        // ---------------------------------------------------------------- lookups and checks

        public static User UserById(int uid) => Users.FirstOrDefault(u => u.Uid == uid);
        public static User UserByName(string name) => Users.FirstOrDefault(u => u.Password != null && string.Equals(u.Username, name, StringComparison.OrdinalIgnoreCase));
        public static ShopRec ShopById(int id) => Shops.FirstOrDefault(s => s.Id == id);
        public static ShopRec ShopOf(User u) => Shops.FirstOrDefault(s => s.Uid == u.Uid);
        public static Item ItemById(int id) => Items.FirstOrDefault(i => i.Id == id && i.Del == 0);
        public static int Int(string s, int def = 0) => int.TryParse(s, out var v) ? v : double.TryParse(s, out var d) ? (int)d : def;
        public static double Dbl(string s, double def = 0) => double.TryParse(s, out var v) ? v : def;
        public static int NeedInt(Req r, string k, string what) => int.TryParse(r[k], out var v) ? v : throw new Fail("缺少或错误的参数" + k + "（" + what + "）。");

        /// <summary>uid + access_token must match a live token of that user (my/, My/, myshop/ calls).</summary>
        public static User Auth(Req r, bool required)
        {
            var u = int.TryParse(r["uid"], out int uid) ? UserById(uid) : null;
            string tok = r["access_token"];
            if (u != null && tok != "" && u.Tokens.TryGetValue(tok, out long exp) && exp > Now) return u;
            if (required) throw new Fail(u == null || tok == "" ? "您还没有登录，请先登录。" : "登录已失效，请重新登录。", 2);
            return null;
        }

        public static ShopRec MyShop(Req r)
        {
            var s = ShopOf(r.U);
            if (s == null) throw new Fail("您还没有开通店铺。");
            if (r["shopid"] != "" && r["shopid"] != s.Id.ToString()) throw new Fail("这不是您的店铺。");
            return s;
        }

        public static (string Code, string Msg) IssueCode(string mobile, string type)
        {
            string code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            Codes[mobile + "|" + type] = (code, Now);
            return (code, $"验证码已发送到手机{mobile.Substring(0, 3)}****{mobile.Substring(7)}，验证码为：{code}（10分钟内有效）");
        }

        /// <summary>The six-digit code sent to mobile for type: wrong, missing or older than ten minutes is refused; a right code is used up.</summary>
        public static void CheckCode(string mobile, string type, string code)
        {
            if (code == "") throw new Fail("请输入短信验证码。");
            if (!Codes.TryGetValue(mobile + "|" + type, out var c)) throw new Fail("请先获取该手机号的短信验证码。");
            if (Now - c.Time > 600) { Codes.Remove(mobile + "|" + type); throw new Fail("短信验证码已过期，请重新获取。"); }
            if (c.Code != code) throw new Fail("短信验证码不正确。");
            Codes.Remove(mobile + "|" + type);
        }

        public static bool IsMobile(string m) => m.Length == 11 && m[0] == '1' && m[1] >= '3' && m.All(char.IsDigit);

        public static (List<T> Page, object Pager) Paged<T>(IEnumerable<T> all, Req r, int size = PageSize)
        {
            var list = all.ToList();
            int total = Math.Max(1, (list.Count + size - 1) / size), page = Math.Clamp(Int(r["page"], 1), 1, total);
            return (list.Skip((page - 1) * size).Take(size).ToList(), new { now = page, total });
        }

        public static Photo AddPhoto(int uid, string type, int shopId, int itemId, string desc, byte[] data, string ext = ".png")
        {
            var p = new Photo { Id = NewId(), Uid = uid, Type = type, ShopId = shopId, ItemId = itemId, Desc = desc };
            string path = $"/files/{type}/{p.Id}{ext}";
            Files[path] = data;
            p.Url = Host + path;
            Photos.Add(p);
            return p;
        }

        // ---------------------------------------------------------------- JSON shapes (client DTOs)

        static readonly string[] ShopStatus = { "等待审核", "审核通过", "审核被拒绝", "编辑等待审核", "编辑被拒绝", "已过期", "已关闭", "编辑请求中" };

        public static Dictionary<string, object> UserJson(User u, string token = null)
        {
            var s = ShopOf(u);
            return new Dictionary<string, object>
            {
                ["uid"] = u.Uid.ToString(), ["username"] = u.Username, ["email"] = u.Email, ["rank"] = u.Rank, ["point"] = u.Point,
                ["sex"] = u.Sex, ["birthday"] = u.Birthday, ["mobile"] = u.Mobile, ["qqnum"] = u.QQ, ["vipdate"] = u.Vipdate,
                ["regdate"] = u.Regdate.ToString(), ["lastdate"] = u.Lastdate.ToString(),
                ["access_token"] = token ?? "", ["expires"] = token != null && u.Tokens.TryGetValue(token, out var e) ? e : 0L,
                ["isseller"] = u.Isseller, ["isPerfect"] = u.IsPerfect,
                ["shop"] = s == null ? null : ShopJson(s),
                ["address"] = Addresses.Where(a => a.Uid == u.Uid).OrderByDescending(a => a.Usetime).Select(AddressJson).ToArray(),
            };
        }

        public static Dictionary<string, object> ShopJson(ShopRec s, Dictionary<string, string> over = null)
        {
            string F(string k, string v) => over != null && over.TryGetValue(k, out var o) ? o : v;
            var logo = Photos.FirstOrDefault(p => p.Type == "shop" && p.ShopId == s.Id);
            return new Dictionary<string, object>
            {
                ["id"] = s.Id.ToString(), ["uid"] = s.Uid.ToString(), ["username"] = UserById(s.Uid)?.Username ?? "",
                ["name"] = F("name", s.Name), ["desc"] = F("desc", s.Desc), ["level"] = s.Level, ["location"] = F("location", s.Location),
                ["mobile"] = F("mobile", s.Mobile), ["qqnum"] = F("qqnum", s.QQ), ["email"] = s.Email, ["wxnum"] = F("wxnum", s.Wx),
                ["account"] = F("account", s.Account), ["contact"] = F("contact", s.Contact), ["idcard"] = F("idcard", s.Idcard), ["domain"] = F("domain", s.Domain),
                ["deposit"] = s.Deposit, ["status"] = s.Status, ["status_str"] = ShopStatus[s.Status],
                ["updatetime"] = s.Updatetime.ToString(), ["createtime"] = s.Createtime.ToString(), ["regtime"] = s.Createtime.ToString(), ["scores"] = s.Scores,
                ["itemCount"] = Items.Count(i => i.ShopId == s.Id && i.Del == 0).ToString(), ["photo"] = logo?.Url ?? "", ["ensure"] = s.Ensure,
                ["url"] = $"{Host}/shop/{s.Id}.html",
            };
        }

        static readonly string[] ItemStatus = { "等待审核", "审核通过", "审核拒绝", "已经编辑", "编辑驳回" };

        public static Dictionary<string, object> ItemJson(Item i, Dictionary<string, string> over = null)
        {
            string F(string k, string v) => over != null && over.TryGetValue(k, out var o) ? o : v;
            var s = ShopById(i.ShopId);
            int cate = Int(F("cateid", i.CateId.ToString()));
            string G(int k) => i.Ratings.Count == 0 ? "5.0" : i.Ratings.Average(x => x[k]).ToString("0.0");
            return new Dictionary<string, object>
            {
                ["id"] = i.Id.ToString(), ["name"] = F("name", i.Name), ["uid"] = s.Uid.ToString(), ["shopid"] = i.ShopId.ToString(),
                ["cateid"] = cate.ToString(), ["catename"] = Cates.FirstOrDefault(c => c.Id == cate).Name ?? "", ["detail"] = F("detail", i.Detail),
                ["price"] = Dbl(F("price", i.Price.ToString())), ["costprice"] = F("costprice", i.Costprice.ToString()), ["click"] = i.Click.ToString(),
                ["recommend"] = Int(F("recommend", i.Recommend.ToString())), ["soldnum"] = i.Soldnum.ToString(), ["inventory"] = Int(F("inventory", i.Inventory.ToString())),
                ["sort"] = "0", ["del"] = i.Del.ToString(), ["pubtime"] = i.Pubtime.ToString(), ["media"] = F("media", i.Media),
                ["stop"] = i.Stop, ["status"] = i.Status, ["status_str"] = ItemStatus[i.Status],
                ["good"] = new { service = G(0), speed = G(1), describe = G(2) },
                ["contacts"] = new { msaccount = UserById(s.Uid)?.Username ?? "", mobile = s.Mobile, qq = s.QQ, weixin = s.Wx },
                ["photo"] = Photos.Where(p => p.Type == "item" && p.ItemId == i.Id).Select(p => p.Url).ToArray(),
                ["cate"] = new { id = cate.ToString(), name = Cates.FirstOrDefault(c => c.Id == cate).Name ?? "", desc = "", sort = cate.ToString(), photo = "", pubtime = "0", img = "" },
                ["url"] = $"{Host}/item/{i.Id}.html", ["shop"] = ShopJson(s),
                ["is_spec"] = 0, ["more_spec"] = "", ["sort_type"] = "", ["sort_time"] = 0,
                ["sort_live"] = i.SortLive, ["sort_live_time"] = i.SortLiveTime, ["live_status"] = i.LiveStatus, ["live_num"] = i.LiveNum, ["is_view"] = i.IsView,
            };
        }

        public static string RegionName(string id) => Regions.TryGetValue(id ?? "", out var r) ? r.Name : id ?? "";

        public static Dictionary<string, object> AddressJson(Address a) => new()
        {
            ["id"] = a.Id.ToString(), ["uid"] = a.Uid.ToString(), ["fullname"] = a.Fullname, ["telphone"] = a.Tel,
            ["address"] = FullAddress(a), ["province"] = a.Province, ["city"] = a.City, ["county"] = a.County, ["detail"] = a.Detail, ["usetime"] = a.Usetime.ToString(),
        };
        public static string FullAddress(Address a) => RegionName(a.Province) + (a.City == a.Province || RegionName(a.City) == RegionName(a.Province) ? "" : RegionName(a.City)) + RegionName(a.County) + a.Detail;

        static readonly string[] StateStr = { "", "待付款", "待发货", "已发货", "交易完成", "关闭交易", "待退款" };

        public static Dictionary<string, object> OrderJson(Order o)
        {
            var s = ShopById(o.ShopId);
            return new Dictionary<string, object>
            {
                ["id"] = o.Id.ToString(), ["serial"] = o.Serial, ["uid"] = o.Uid.ToString(), ["username"] = UserById(o.Uid)?.Username ?? "",
                ["shopid"] = o.ShopId.ToString(), ["shopname"] = s?.Name ?? "", ["itemid"] = o.ItemId.ToString(), ["itemname"] = o.Itemname,
                ["itemnum"] = o.Itemnum, ["price"] = o.Price, ["totalprice"] = o.Totalprice, ["pay_timeout"] = o.PayTimeout,
                ["state"] = o.State.ToString(), ["state_str"] = StateStr[o.State], ["address"] = o.Address, ["payopts"] = o.Payopts,
                ["additional"] = o.Additional, ["express"] = o.Express, ["shiptime_start"] = o.ShipStart, ["shiptime_end"] = o.ShipEnd,
                ["sellerdel"] = o.SellerDel ? "1" : "0", ["buyerdel"] = o.BuyerDel ? "1" : "0", ["pubtime"] = o.Pubtime,
                ["trade_no"] = o.TradeNo, ["pay_type"] = o.PayType, ["refund_before_state"] = o.RefundBefore == 0 ? "" : o.RefundBefore.ToString(),
                ["shopuid"] = s?.Uid.ToString() ?? "",
                ["refund"] = o.RefundSerial == "" ? null : new { serial = o.RefundSerial, refund_type = o.RefundType, refund_amount = o.RefundAmount, refund_reason = o.RefundReason },
            };
        }

        // ---------------------------------------------------------------- generated images

        static readonly uint[] CrcTable = Enumerable.Range(0, 256).Select(n =>
        {
            uint c = (uint)n;
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            return c;
        }).ToArray();

        /// <summary>A small RGB PNG: a colour field with a stripe pattern picked by seed.</summary>
        public static byte[] MakePng(int w, int h, int rgb, int seed)
        {
            var raw = new MemoryStream();
            for (int y = 0; y < h; y++)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    bool stripe = ((x + y * (seed % 3 + 1)) / (8 + seed % 5)) % 2 == 0;
                    int c = stripe ? rgb : ~rgb;
                    raw.WriteByte((byte)(c >> 16)); raw.WriteByte((byte)(c >> 8)); raw.WriteByte((byte)c);
                }
            }
            var z = new MemoryStream();
            raw.Position = 0;
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.CopyTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            void Chunk(string type, byte[] data)
            {
                var tb = System.Text.Encoding.ASCII.GetBytes(type);
                png.Write(BE(data.Length));
                png.Write(tb); png.Write(data);
                uint crc = 0xFFFFFFFF;
                foreach (var b in tb.Concat(data)) crc = CrcTable[(crc ^ b) & 0xff] ^ (crc >> 8);
                png.Write(BE((int)~crc));
            }
            var ihdr = new MemoryStream();
            ihdr.Write(BE(w)); ihdr.Write(BE(h)); ihdr.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk("IHDR", ihdr.ToArray());
            Chunk("IDAT", z.ToArray());
            Chunk("IEND", Array.Empty<byte>());
            return png.ToArray();
        }
        static byte[] BE(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    }
}
