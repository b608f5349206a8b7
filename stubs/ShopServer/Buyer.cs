// Stand-in of the shop servers: buyer endpoints (catalog, contacts, addresses, orders and their state machine, payment pages, test/paid).
namespace ShopServer
{
    public partial class Api
    {
        static readonly int[] CsUids = { 1, 2 };

        static bool ShopOpen(ShopRec s) => s != null && (s.Status == 1 || s.Status == 3 || s.Status == 4 || s.Status == 7);
        /// <summary>What buyers see: not deleted, listed, approved (an edit under review keeps the approved version listed), in an open shop.</summary>
        static bool Listed(Item i) => i.Del == 0 && i.Stop == 0 && i.Status != 0 && i.Status != 2 && ShopOpen(ShopById(i.ShopId));

        static void RegisterBuyer()
        {
            On("index/catelist", r => Ok("获取分类成功。", "type", "cate",
                "list", Cates.Select(c => new { id = c.Id.ToString(), name = c.Name, desc = c.Name + "类商品", sort = c.Id.ToString(), photo = "", pubtime = "0", img = "" }).ToArray()));
            On("index/hotsearchkey", r => Ok("获取热门搜索成功。",
                "list", SearchKeys.OrderByDescending(k => k.Value.Count).ThenByDescending(k => k.Value.Time).Take(10).Select(k => new { searchkey = k.Key, update_time = k.Value.Time.ToString() }).ToArray()));
            On("index/itemlist", r =>
            {
                IEnumerable<Item> q = Items.Where(Listed);
                string key = r["searchkey"];
                if (r["cateid"] != "") q = q.Where(i => i.CateId.ToString() == r["cateid"]);
                if (r["shopid"] != "") q = q.Where(i => i.ShopId.ToString() == r["shopid"]);
                if (key != "")
                {
                    SearchKeys[key] = (SearchKeys.TryGetValue(key, out var k) ? k.Count + 1 : 1, Now);
                    q = r["searchtype"] == "shop" ? q.Where(i => ShopById(i.ShopId).Name.Contains(key, StringComparison.OrdinalIgnoreCase))
                        : q.Where(i => i.Name.Contains(key, StringComparison.OrdinalIgnoreCase) || i.Detail.Contains(key, StringComparison.OrdinalIgnoreCase) || Cates.Any(c => c.Id == i.CateId && c.Name.Contains(key)));
                }
                q = r["sort"] switch
                {
                    "price" or "price_asc" => q.OrderBy(i => i.Price),
                    "price_desc" => q.OrderByDescending(i => i.Price),
                    "sales" or "soldnum" => q.OrderByDescending(i => i.Soldnum),
                    "click" => q.OrderByDescending(i => i.Click),
                    "recommend" => q.OrderByDescending(i => i.Recommend).ThenByDescending(i => i.Pubtime),
                    _ => q.OrderByDescending(i => i.Pubtime).ThenByDescending(i => i.Id),
                };
                var (page, pager) = Paged(q, r);
                return Ok(page.Count == 0 ? "没有找到相关商品。" : "获取商品列表成功。", "type", "item", "list", page.Select(i => ItemJson(i)).ToArray(), "pager", pager);
            });
            On("index/shoplist", r =>
            {
                string key = r["searchkey"];
                var q = Shops.Where(ShopOpen).Where(s => key == "" || s.Name.Contains(key, StringComparison.OrdinalIgnoreCase) || s.Desc.Contains(key, StringComparison.OrdinalIgnoreCase)).OrderBy(s => s.Id);
                var (page, pager) = Paged(q, r);
                return Ok(page.Count == 0 ? "没有找到相关店铺。" : "获取店铺列表成功。", "type", "shop", "list", page.Select(s => ShopJson(s)).ToArray(), "pager", pager);
            });
            On("index/itemdetail", r =>
            {
                var i = ItemById(Int(r["itemid"]));
                if (i == null || !Listed(i)) throw new Fail("商品不存在或已下架。");
                i.Click++;
                return Flat("获取商品详情成功。", ItemJson(i));
            });
            On("index/contact", r => Ok("获取客服列表成功。",
                "list", CsUids.Select(UserById).Select(u => new { uid = u.Uid.ToString(), username = u.Username, mobile = u.Mobile, qqnum = u.QQ, wxnum = "kefu" + u.Uid }).ToArray()));
            On("index/expresslist", r => Ok("获取快递公司成功。", "list", Express.Select(e => new { name = e }).ToArray()));

            // ---- addresses
            On("my/getaddress", r => Ok("获取收货地址成功。", "list", Addresses.Where(a => a.Uid == r.U.Uid).OrderByDescending(a => a.Usetime).Select(AddressJson).ToArray()));
            On("my/addaddress", r =>
            {
                if (Addresses.Count(a => a.Uid == r.U.Uid) >= 20) throw new Fail("收货地址最多保存20个。");
                var a = new Address { Id = NewId(), Uid = r.U.Uid, Usetime = Now };
                FillAddress(a, r);
                Addresses.Add(a);
                return Ok("收货地址添加成功。", "id", a.Id.ToString());
            });
            On("my/editaddress", r =>
            {
                var a = Addresses.FirstOrDefault(x => x.Id == Int(r["id"]) && x.Uid == r.U.Uid) ?? throw new Fail("收货地址不存在。");
                var copy = new Address();
                FillAddress(copy, r);
                a.Fullname = copy.Fullname; a.Tel = copy.Tel; a.Province = copy.Province; a.City = copy.City; a.County = copy.County; a.Detail = copy.Detail; a.Usetime = Now;
                return Ok("收货地址修改成功。");
            });
            On("my/deladdress", r =>
            {
                var a = Addresses.FirstOrDefault(x => x.Id == Int(r["id"]) && x.Uid == r.U.Uid) ?? throw new Fail("收货地址不存在。");
                Addresses.Remove(a);
                return Ok("收货地址已删除。");
            });
            On("my/region", r =>
            {
                int group = Int(r["group"], 1);
                if (group < 1 || group > 3) throw new Fail("地区级别不正确。");
                string parent = group == 1 ? "0" : r["id"];
                if (group > 1 && !(Regions.TryGetValue(parent, out var p) && p.Level == group - 1)) throw new Fail(group == 2 ? "请先选择省份。" : "请先选择城市。");
                return Ok("获取地区成功。", "list", Regions.Where(x => x.Value.Parent == parent).Select(x => new { id = x.Key, name = x.Value.Name }).ToArray());
            });

            // ---- orders (buyer side)
            On("my/buy", r =>
            {
                ExpireOrders();
                string pay = r["pay_type"];
                if (pay != "" && pay != "alipay" && pay != "wxpay") throw new Fail("不支持的支付方式。");
                if (r["solditemid"] != "")
                {
                    var o = BuyerOrder(r, "solditemid");
                    if (o.State != 1) throw new Fail(o.State == 5 ? "订单已关闭，不能付款。" : "订单已付款，无需重复付款。");
                    if (pay == "") throw new Fail("请选择支付方式。");
                    o.PayType = pay;
                    return Ok("请在打开的页面完成付款。", "redirect", PayUrl(o), "price", o.Price);
                }
                var i = ItemById(Int(r["itemid"]));
                if (i == null || !Listed(i)) throw new Fail("商品不存在或已下架。");
                var shop = ShopById(i.ShopId);
                if (shop.Uid == r.U.Uid) throw new Fail("不能购买自己店铺的商品。");
                int num = Int(r["itemnum"], 0);
                if (num < 1) throw new Fail("购买数量至少为1件。");
                if (num > i.Inventory) throw new Fail(i.Inventory == 0 ? "商品已售罄。" : $"库存不足，最多还能购买{i.Inventory}件。");
                var addr = Addresses.FirstOrDefault(a => a.Id == Int(r["addressid"]) && a.Uid == r.U.Uid) ?? throw new Fail("请选择收货地址。");
                if (r["additional"].Length > 200) throw new Fail("买家留言不能超过200个字。");
                addr.Usetime = Now;
                i.Inventory -= num;
                var ord = new Order
                {
                    Id = NewId(), Uid = r.U.Uid, ShopId = shop.Id, ItemId = i.Id, Itemname = i.Name, Itemnum = num, Price = i.Price, Totalprice = Math.Round(i.Price * num, 2),
                    Address = $"{addr.Fullname}，{addr.Tel}，{FullAddress(addr)}", Additional = r["additional"], PayType = pay, Pubtime = Now, PayTimeout = Now + PayTimeoutSeconds,
                };
                ord.Serial = DateTime.Now.ToString("yyyyMMddHHmmss") + ord.Id.ToString("D6");
                Orders.Add(ord);
                return Ok(pay == "" ? $"已拍下商品，请在{PayTimeoutSeconds / 60}分钟内付款。" : "订单已创建，请完成付款。",
                    "redirect", pay == "" ? "" : PayUrl(ord), "price", i.Price, "solditemid", ord.Id.ToString());
            });
            On("my/itemlist", r =>
            {
                ExpireOrders();
                var q = Orders.Where(o => o.Uid == r.U.Uid && !o.BuyerDel && (r["state"] == "" || o.State.ToString() == r["state"])).OrderByDescending(o => o.Pubtime).ThenByDescending(o => o.Id);
                var (page, pager) = Paged(q, r);
                return Ok("获取订单成功。", "list", page.Select(OrderJson).ToArray(), "pager", pager);
            });
            On("my/cancel", r =>
            {
                var o = BuyerOrder(r, "solditemid");
                if (o.State != 1) throw new Fail("只有待付款的订单可以关闭。");
                CloseOrder(o);
                return Ok("交易已关闭。");
            });
            On("my/express", r =>
            {
                ExpireOrders();
                var o = Orders.FirstOrDefault(x => x.Id == Int(r["solditemid"]) && (x.Uid == r.U.Uid || ShopById(x.ShopId)?.Uid == r.U.Uid)) ?? throw new Fail("订单不存在。");
                if (o.Express == "") return Ok("该订单暂无物流信息。", "text", "");
                var t = $"快递信息：{o.Express}\r\n{Dateline(o.ShipStart)} 卖家已发货\r\n";
                if (o.State == 4 || o.RefundBefore == 4) t += $"{Dateline(o.ShipEnd)} 买家已确认收货\r\n";
                else if (o.State == 3) t += $"预计 {Dateline(o.ShipEnd)} 前自动确认收货\r\n";
                return Ok("获取物流信息成功。", "text", t);
            });
            On("my/delsolditem", r =>
            {
                var o = BuyerOrder(r, "solditemid");
                if (o.State != 4 && o.State != 5) throw new Fail("只有已完成或已关闭的订单可以删除。");
                o.BuyerDel = true;
                return Ok("订单记录已删除。");
            });
            On("my/roger", r =>
            {
                var o = BuyerOrder(r, "id");
                if (o.State != 3) throw new Fail("只有已发货的订单可以确认收货。");
                int[] g = { Int(r["service"]), Int(r["speed"]), Int(r["describe"]) };
                if (g.Any(x => x < 1 || x > 5)) throw new Fail("请为服务、速度和描述各打1到5分。");
                if (r["text"].Length > 500) throw new Fail("评价内容不能超过500个字。");
                o.State = 4;
                o.ShipEnd = Now;
                ItemById(o.ItemId)?.Ratings.Add(g);
                var shop = ShopById(o.ShopId);
                var all = Items.Where(i => i.ShopId == shop.Id).SelectMany(i => i.Ratings).ToList();
                shop.Scores = all.Average(x => x.Average()).ToString("0.0");
                foreach (var b in Bills.Where(b => b.OrderId == o.Id)) b.Complete = true;
                return Ok("已确认收货，感谢您的评价。");
            });
            On("my/refund", r =>
            {
                var o = BuyerOrder(r, "solditemid");
                if (o.State != 2 && o.State != 3) throw new Fail("该订单当前不能申请退款。");
                string reason = r["refund_reason"], amount = r["refund_amount"];
                if (reason == "") throw new Fail("请填写退款原因。");
                if (reason.Length > 500) throw new Fail("退款原因不能超过500个字。");
                double money = amount == "" ? o.Totalprice : Dbl(amount, -1);
                if (money <= 0 || money > o.Totalprice) throw new Fail("退款金额不正确。");
                o.RefundBefore = o.State; o.State = 6;
                o.RefundSerial = "TK" + o.Serial; o.RefundType = Int(r["refund_type"], 1); o.RefundAmount = money.ToString("0.00"); o.RefundReason = reason;
                return Ok("退款申请已提交，请等待卖家处理。");
            });
            On("my/cancelrefund", r =>
            {
                var o = BuyerOrder(r, "solditemid");
                if (o.State != 6) throw new Fail("该订单没有待处理的退款申请。");
                o.State = o.RefundBefore; o.RefundBefore = 0;
                o.RefundSerial = o.RefundAmount = o.RefundReason = ""; o.RefundType = 0;
                return Ok("已撤销退款申请。");
            });
            On("my/solditemshiptime", r =>
            {
                ExpireOrders();
                var o = Orders.FirstOrDefault(x => x.Id == Int(r["solditemid"]) && (x.Uid == r.U.Uid && !x.BuyerDel || ShopById(x.ShopId)?.Uid == r.U.Uid && !x.SellerDel)) ?? throw new Fail("订单不存在。");
                if (o.State != 3) throw new Fail("只有已发货的订单可以延长收货时间。");
                if (o.Extended) throw new Fail("该订单已经延长过收货时间。");
                o.Extended = true;
                o.ShipEnd += 3 * 86400;
                return Ok("收货时间已延长3天，新的自动确认时间：" + Dateline(o.ShipEnd) + "。");
            });

            // ---- test-only: the billing service's confirmation
            On("test/paid", r =>
            {
                ExpireOrders();
                var o = Orders.FirstOrDefault(x => x.Id == Int(r["solditemid"])) ?? throw new Fail("订单不存在。");
                if (o.State != 1) throw new Fail("订单不是待付款状态。");
                string pay = r["pay_type"] != "" ? r["pay_type"] : o.PayType != "" ? o.PayType : "wxpay";
                o.State = 2; o.PayType = pay;
                o.TradeNo = (pay == "alipay" ? "ALI" : "WX") + o.Serial;
                var item = Items.FirstOrDefault(i => i.Id == o.ItemId);
                if (item != null) item.Soldnum += o.Itemnum;
                Bills.Add(new Bill { Id = NewId(), ShopId = o.ShopId, OrderId = o.Id, Serial = o.Serial, Type = "+", Money = o.Totalprice, Pubtime = Now,
                    Content = $"{Dateline(Now)} 收入 ￥{o.Totalprice:0.00}：订单{o.Serial} 买家{UserById(o.Uid).Username}付款（{o.Itemname}×{o.Itemnum}，{(pay == "alipay" ? "支付宝" : "微信支付")}）" });
                return Ok("订单已付款。", "trade_no", o.TradeNo);
            });
        }

        static string PayUrl(Order o) => $"http://www.payshop.example/pay/index?solditemid={o.Id}&pay_type={o.PayType}";

        static Order BuyerOrder(Req r, string key)
        {
            ExpireOrders();
            return Orders.FirstOrDefault(o => o.Id == Int(r[key]) && o.Uid == r.U.Uid && !o.BuyerDel) ?? throw new Fail("订单不存在。");
        }

        /// <summary>Closes an unpaid order and gives its quantity back to the item.</summary>
        static void CloseOrder(Order o)
        {
            o.State = 5;
            var i = Items.FirstOrDefault(x => x.Id == o.ItemId);
            if (i != null) i.Inventory += o.Itemnum;
        }

        /// <summary>Unpaid orders past pay_timeout close (D.1 expire).</summary>
        static void ExpireOrders()
        {
            foreach (var o in Orders.Where(o => o.State == 1 && o.PayTimeout < Now)) CloseOrder(o);
        }

        static void FillAddress(Address a, Req r)
        {
            string Region(string v, int level)
            {
                if (Regions.TryGetValue(v, out var x) && x.Level == level) return v;
                var byName = Regions.FirstOrDefault(k => k.Value.Name == v && k.Value.Level == level);
                return byName.Key ?? throw new Fail(level == 1 ? "请选择省份。" : level == 2 ? "请选择城市。" : "请选择区县。");
            }
            string fullname = r["fullname"], tel = r["telphone"], detail = r["detail"];
            if (fullname == "" || fullname.Length > 20) throw new Fail("请填写收件人姓名（不超过20个字）。");
            if (tel.Length < 7 || tel.Length > 20 || !tel.All(c => char.IsDigit(c) || c == '-')) throw new Fail("请填写正确的联系电话。");
            string p = Region(r["province"], 1), c = Region(r["city"], 2), k = Region(r["county"], 3);
            if (Regions[c].Parent != p || Regions[k].Parent != c) throw new Fail("所选的省、市、区县不匹配。");
            if (detail == "" || detail.Length > 100) throw new Fail("请填写详细地址（不超过100个字）。");
            a.Fullname = fullname; a.Tel = tel; a.Province = p; a.City = c; a.County = k; a.Detail = detail;
        }

        /// <summary>www.payshop.example: the pay page and the two return pages; they only report, never pay.</summary>
        static (string, string, byte[]) PayPage(Req r)
        {
            ExpireOrders();
            var o = Orders.FirstOrDefault(x => x.Id == Int(r["solditemid"]));
            string path = r.Path.ToLowerInvariant(), body;
            bool paid = o != null && o.TradeNo != "" && o.State != 1;
            if (path.StartsWith("/index.php/pay/ali/return_softward") || path.StartsWith("/api/index/wxpaytradequery"))
                body = ToJson(o == null ? R(1, "订单不存在。") : paid ? Ok("支付成功，订单号" + o.Serial + "。") : R(1, o.State == 5 ? "订单已关闭。" : "订单尚未支付，请完成付款后再试。"));
            else
            {
                string ret = r["pay_type"] == "alipay" ? $"http://www.payshop.example/index.php/pay/ali/return_softward/?solditemid={o?.Id}" : $"http://www.payshop.example/api/index/wxpaytradequery?solditemid={o?.Id}";
                body = o == null ? "<html><body>订单不存在。</body></html>"
                    : $"<html><head><meta charset=\"utf-8\"><title>收银台</title></head><body><p>订单{o.Serial}（{System.Net.WebUtility.HtmlEncode(o.Itemname)}×{o.Itemnum}）应付 ￥{o.Totalprice:0.00}，{(paid ? "已支付" : "尚未支付")}。</p><a href=\"{ret}\">我已完成付款</a></body></html>";
            }
            return ("200 OK", "text/html; charset=utf-8", System.Text.Encoding.UTF8.GetBytes(body));
        }
    }
}
