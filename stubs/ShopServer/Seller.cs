// Stand-in of the shop servers: seller endpoints (shop, photos and upload, items, sold orders, bills and transfers, test/audit).
using System.Globalization;

namespace ShopServer
{
    public partial class Api
    {
        const string RegShopPtc = "开店协议\r\n一、卖家须保证所售商品来源合法、描述真实。\r\n二、卖家须在买家付款后及时发货，并如实填写物流信息。\r\n三、买家申请退款时，卖家应在三日内处理。\r\n四、平台按每笔收入的0.6%收取支付手续费。\r\n五、店铺资料修改后需重新审核。";
        const string CancelShopPtc = "关店须知\r\n一、关闭店铺前须处理完全部未完成订单（待发货、已发货、待退款）。\r\n二、关店后店铺及商品不再对买家展示。\r\n三、关店后可在店铺信息中申请重新开启店铺。";
        static readonly string[] ShopFields = { "name", "desc", "mobile", "qqnum", "location", "idcard", "contact", "domain", "wxnum", "account" };
        static readonly string[] ItemFields = { "name", "cateid", "detail", "price", "costprice", "inventory", "recommend", "media" };

        static void RegisterSeller()
        {
            On("my/regshopptc", r => Ok("获取开店协议成功。", "regshopptc", RegShopPtc));
            On("my/cancelshopptc", r => Ok("获取关店须知成功。", "cancelshopptc", CancelShopPtc));
            On("my/createshop", r =>
            {
                var old = ShopOf(r.U);
                if (old != null) throw new Fail(old.Status == 6 ? "您的店铺已关闭，请在店铺信息中重新开启店铺。" : "您已经开通了店铺。");
                CheckShopFields(r, null);
                CheckCode(r["mobile"], "shop", r["phonecode"]);
                var s = new ShopRec { Id = Shops.Max(x => x.Id) + 1, Uid = r.U.Uid, Createtime = Now, Updatetime = Now, Email = r.U.Email };
                ApplyShop(s, ShopFields.ToDictionary(k => k, k => r[k]));
                Shops.Add(s);
                r.U.Isseller = 1;
                return Ok("恭喜您，店铺开通成功！");
            });
            On("myshop/shopinfo", r => Flat("获取店铺信息成功。", ShopJson(MyShop(r))));
            On("myshop/shopinfoback", r =>
            {
                var s = MyShop(r);
                if (s.Pending == null) throw new Fail("没有已提交的店铺资料。");
                return Flat(s.Status == 4 ? "提交的店铺资料审核未通过。" : "提交的店铺资料正在审核中。", ShopJson(s, s.Pending));
            });
            On("myshop/editshop", r =>
            {
                var s = MyShop(r);
                if (r["id"] != "" && r["id"] != s.Id.ToString()) throw new Fail("这不是您的店铺。");
                if (s.Status == 3) throw new Fail("店铺资料正在审核中，请等待审核结果。");
                if (s.Status == 0 || s.Status == 5) throw new Fail("店铺当前状态不能编辑。");
                CheckShopFields(r, s);
                if (r["mobile"] != s.Mobile) CheckCode(r["mobile"], "shop", r["phonecode"]);
                s.Pending = ShopFields.ToDictionary(k => k, k => r[k]);
                s.Pending["_from"] = s.Status.ToString();
                s.Status = 3;
                s.Updatetime = Now;
                return Ok("店铺资料已提交，请等待审核。");
            });
            On("myshop/cancelshop", r =>
            {
                var s = MyShop(r);
                if (s.Status == 6) throw new Fail("店铺已经关闭。");
                if (r["reason"].Length < 10) throw new Fail("关店原因不能少于10个字。");
                if (Orders.Any(o => o.ShopId == s.Id && (o.State == 2 || o.State == 3 || o.State == 6))) throw new Fail("您还有未完成的订单（待发货、已发货或待退款），请处理后再关闭店铺。");
                s.Status = 6; s.CancelReason = r["reason"]; s.Updatetime = Now; s.Pending = null;
                r.U.Isseller = 0;
                if (s.IsLive == 1) { s.IsLive = 0; PushLive(s); }
                return Ok("店铺已关闭。");
            });

            // ---- photos
            On("my/photo", r =>
            {
                string type = r["type"];
                if (type != "shop" && type != "item") throw new Fail("图片类型不正确。");
                switch (r["func"])
                {
                    case "list":
                        {
                            var q = type == "shop" ? Photos.Where(p => p.Type == "shop" && p.ShopId == PhotoShop(r).Id) : Photos.Where(p => p.Type == "item" && p.ItemId == PhotoItem(r).Id);
                            return Ok("获取图片成功。", "list", q.Select(p => new { id = p.Id.ToString(), desc = p.Desc, url = p.Url }).ToArray());
                        }
                    case "delete":
                        {
                            var p = Photos.FirstOrDefault(x => x.Id == Int(r["id"]) && x.Type == type && OwnsPhoto(r.U, x)) ?? throw new Fail("图片不存在。");
                            Photos.Remove(p);
                            Files.Remove(new Uri(p.Url).AbsolutePath.ToLowerInvariant());
                            return Ok("图片已删除。");
                        }
                    case "upload":
                        {
                            if (!r.Files.TryGetValue("photo", out var f) || f.Data.Length == 0) throw new Fail("请选择要上传的图片。");
                            if (f.Data.Length > 2 * 1024 * 1024) throw new Fail("图片不能超过2M。");
                            string ext = ImageExt(f.Data) ?? throw new Fail("只能上传 png、jpg、gif 或 bmp 图片。");
                            string desc = r["desc"] != "" ? r["desc"] : f.FileName;
                            if (desc.Length > 50) throw new Fail("图片标题不能超过50个字。");
                            Photo p;
                            if (type == "shop")
                            {
                                var s = PhotoShop(r);
                                if (Photos.Any(x => x.Type == "shop" && x.ShopId == s.Id)) throw new Fail("店铺已有logo，请先删除原logo。");
                                p = AddPhoto(r.U.Uid, "shop", s.Id, 0, desc, f.Data, ext);
                            }
                            else
                            {
                                var i = PhotoItem(r);
                                if (Photos.Count(x => x.Type == "item" && x.ItemId == i.Id) >= 6) throw new Fail("每个商品最多上传6张图片。");
                                p = AddPhoto(r.U.Uid, "item", 0, i.Id, desc, f.Data, ext);
                            }
                            return Ok("上传文件成功。", "id", p.Id.ToString(), "url", p.Url);
                        }
                }
                throw new Fail("不支持的操作。");
            });

            // ---- items
            On("myshop/itemlist", r =>
            {
                var s = MyShop(r);
                string key = r["searchkey"];
                var list = Items.Where(i => i.ShopId == s.Id && i.Del == 0 && (key == "" || i.Name.Contains(key, StringComparison.OrdinalIgnoreCase))).OrderByDescending(i => i.Id);
                return Ok("获取商品成功。", "list", list.Select(i => ItemJson(i)).ToArray());
            });
            On("myshop/additem", r =>
            {
                var s = MyShop(r);
                if (!ShopOpen(s)) throw new Fail("店铺当前状态不能发布商品。");
                CheckItemFields(r);
                var i = new Item { Id = Items.Max(x => x.Id) + 1, ShopId = s.Id, Pubtime = Now };
                ApplyItem(i, ItemFields.ToDictionary(k => k, k => r[k]));
                Items.Add(i);
                return Ok("商品发布成功，请上传商品图片。", "itemid", i.Id.ToString());
            });
            On("myshop/edititem", r =>
            {
                var i = MyItem(r, "id");
                if (i.Status == 3) throw new Fail("商品修改正在审核中，请等待审核结果。");
                CheckItemFields(r);
                i.Pending = ItemFields.ToDictionary(k => k, k => r[k]);
                i.Pending["_from"] = i.Status.ToString();
                i.Status = 3;
                return Ok("商品修改已提交，请等待审核。");
            });
            On("myshop/delitem", r =>
            {
                var i = MyItem(r, "itemid");
                i.Del = 1;
                if (i.SortLive > 0) { i.SortLive = 0; Renumber(ShopById(i.ShopId)); PushLive(ShopById(i.ShopId)); }
                return Ok("商品已删除。");
            });
            On("myshop/stopitem", r =>
            {
                var i = MyItem(r, "itemid");
                if (r["stop"] != "0" && r["stop"] != "1") throw new Fail("上下架参数不正确。");
                i.Stop = Int(r["stop"]);
                return Ok(i.Stop == 1 ? "商品已下架。" : "商品已上架。");
            });
            On("myshop/itemdetail", r => Flat("获取商品详情成功。", ItemJson(MyItem(r, "itemid"))));
            On("myshop/itemdetailback", r =>
            {
                var i = MyItem(r, "itemid");
                if (i.Pending == null) throw new Fail("该商品没有已提交的修改。");
                return Flat(i.Status == 4 ? "提交的商品修改审核未通过。" : "提交的商品修改正在审核中。", ItemJson(i, i.Pending));
            });

            // ---- sold orders
            On("myshop/solditemlist", r =>
            {
                ExpireOrders();
                // Shop.SoldItemList has no errno: a user without a shop gets an empty list, as a shop with no orders.
                var s = ShopOf(r.U);
                var q = Orders.Where(o => s != null && o.ShopId == s.Id && !o.SellerDel && (r["state"] == "" || o.State.ToString() == r["state"])).OrderByDescending(o => o.Pubtime).ThenByDescending(o => o.Id);
                var (page, pager) = Paged(q, r);
                return Ok("获取订单成功。", "list", page.Select(OrderJson).ToArray(), "pager", pager);
            });
            On("myshop/solddetail", r => Flat("获取订单详情成功。", OrderJson(SellerOrder(r, "solditemid"))));
            On("myshop/remindpay", r =>
            {
                var o = SellerOrder(r, "solditemid");
                if (o.State != 1) throw new Fail("只有待付款的订单可以提醒付款。");
                SendMsg(0, o.Uid, "付款提醒", $"您在“{ShopById(o.ShopId).Name}”拍下的“{o.Itemname}”（订单号{o.Serial}）还未付款，请在{Dateline(o.PayTimeout)}前完成付款。");
                return Ok("已提醒买家付款。");
            });
            On("myshop/solditemedit", r =>
            {
                var o = SellerOrder(r, "solditemid");
                if (o.State != 1) throw new Fail("只有待付款的订单可以修改价格。");
                double t = Dbl(r["totalprice"], -1);
                if (t <= 0 || t > 1000000) throw new Fail("请输入正确的订单总价。");
                o.Totalprice = Math.Round(t, 2);
                return Ok($"订单总价已改为￥{o.Totalprice:0.00}。");
            });
            On("myshop/ship", r =>
            {
                var o = SellerOrder(r, "id");
                if (o.State != 2) throw new Fail("只有待发货的订单可以发货。");
                string ex = r["express"];
                if (ex == "" || ex.Length > 100) throw new Fail("请填写快递公司和运单号。");
                o.State = 3; o.Express = ex; o.ShipStart = Now; o.ShipEnd = Now + 10 * 86400;
                return Ok("发货成功。");
            });
            On("myshop/shipedit", r =>
            {
                var o = SellerOrder(r, "id");
                if (o.State != 3) throw new Fail("只有已发货的订单可以修改物流信息。");
                string ex = r["express"];
                if (ex == "" || ex.Length > 100) throw new Fail("请填写快递公司和运单号。");
                o.Express = ex;
                return Ok("物流信息已修改。");
            });
            On("myshop/refund", r =>
            {
                var o = SellerOrder(r, "solditemid");
                if (o.State != 6) throw new Fail("该订单没有待处理的退款申请。");
                double money = Dbl(o.RefundAmount, o.Totalprice);
                CloseOrder(o);
                foreach (var b in Bills.Where(b => b.OrderId == o.Id)) b.Complete = true;
                Bills.Add(new Bill { Id = NewId(), ShopId = o.ShopId, OrderId = o.Id, Serial = o.Serial, Type = "-", Money = money, Pubtime = Now, Complete = true,
                    Content = $"{Dateline(Now)} 支出 ￥{money:0.00}：订单{o.Serial} 退款给买家{UserById(o.Uid).Username}（{o.Itemname}×{o.Itemnum}，原因：{o.RefundReason}）" });
                return Ok($"已同意退款，￥{money:0.00}将退回买家。");
            });
            On("myshop/cancel", r =>
            {
                var o = SellerOrder(r, "solditemid");
                if (o.State != 1) throw new Fail("只有待付款的订单可以关闭。");
                CloseOrder(o);
                return Ok("交易已关闭。");
            });
            On("myshop/delsolditem", r =>
            {
                var o = SellerOrder(r, "solditemid");
                if (o.State != 4 && o.State != 5) throw new Fail("只有已完成或已关闭的订单可以删除。");
                o.SellerDel = true;
                return Ok("订单记录已删除。");
            });

            // ---- bills
            On("myshop/billslist", r =>
            {
                var s = MyShop(r);
                var (from, to) = Range(r["start"], r["end"], s.Createtime);
                var inRange = Bills.Where(b => b.ShopId == s.Id && b.Pubtime >= from && b.Pubtime < to).ToList();
                var list = inRange.Where(b => (r["type"] == "" || b.Type == r["type"]) && (r["complete"] == "" || (b.Complete ? "1" : "0") == r["complete"])).OrderByDescending(b => b.Pubtime).ThenByDescending(b => b.Id);
                double Sum(Func<Bill, bool> f) => Math.Round(inRange.Where(f).Sum(b => b.Money), 2);
                double feeAll = Math.Round(Sum(b => b.Type == "+" && b.Complete) * 0.006, 2);
                double open = Sum(b => b.Type == "+" && b.Complete && b.TransferId == 0), openOut = Sum(b => b.Type == "-" && b.Complete && b.TransferId == 0);
                string M(double v) => v.ToString("0.00", CultureInfo.InvariantCulture);
                return Ok(inRange.Count == 0 ? "该时间段内没有资金记录。" : "获取资金记录成功。",
                    "list", list.Select(b => new { id = b.Id.ToString(), type = b.Type, money = M(b.Money), content = b.Content + (b.Complete ? "【已结算】" : "【未结算】") + (b.TransferId != 0 ? "【已提现】" : ""), shopid = b.ShopId.ToString(), solditemid = b.OrderId.ToString(), serial = b.Serial, pubtime = b.Pubtime.ToString() }).ToArray(),
                    "title", $"{Dateline(from)[..10]}至{Dateline(to - 1)[..10]}资金记录", "start_time", from.ToString(), "end_time", (to - 1).ToString(),
                    "total_income", M(Sum(b => b.Type == "+")), "total_expenditure", M(Sum(b => b.Type == "-")),
                    "income_complete", M(Sum(b => b.Type == "+" && b.Complete)), "expenditure_complete", M(Sum(b => b.Type == "-" && b.Complete)),
                    "income", M(Sum(b => b.Type == "+" && !b.Complete)), "expenditure", M(Sum(b => b.Type == "-" && !b.Complete)),
                    "totalcost", M(feeAll), "totalbills", M(Math.Round(open - openOut - open * 0.006, 2)));
            });
            On("myshop/addtransfer", r =>
            {
                var s = MyShop(r);
                if (r["start"] == "" || r["end"] == "") throw new Fail("请先选择结算的时间范围。");
                var (from, to) = Range(r["start"], r["end"]);
                var bills = Bills.Where(b => b.ShopId == s.Id && b.Pubtime >= from && b.Pubtime < to && b.Complete && b.TransferId == 0).ToList();
                if (bills.Count == 0) throw new Fail("该时间段内没有可结算的账单。");
                double inc = bills.Where(b => b.Type == "+").Sum(b => b.Money), exp = bills.Where(b => b.Type == "-").Sum(b => b.Money), cost = Math.Round(inc * 0.006, 2), total = Math.Round(inc - exp - cost, 2);
                if (total <= 0) throw new Fail("该时间段内可结算金额为0，不能提现。");
                var t = new Transfer { Id = NewId(), ShopId = s.Id, Start = from, End = to - 1, Create = Now, Update = Now, Income = inc, Expenditure = exp, Cost = cost, Total = total,
                    Title = $"{Dateline(from)[..10]}至{Dateline(to - 1)[..10]}结算", OutBizNo = "TX" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + s.Id.ToString("D4") };
                Transfers.Add(t);
                foreach (var b in bills) b.TransferId = t.Id;
                return Ok($"提现申请已提交，金额￥{total:0.00}，请等待结算。");
            });
            On("myshop/transferlist", r =>
            {
                var s = MyShop(r);
                return Ok("获取转账记录成功。", "list", Transfers.Where(t => t.ShopId == s.Id).OrderByDescending(t => t.Id).Select(t => new
                {
                    id = t.Id.ToString(), title = t.Title, out_biz_no = t.OutBizNo, start_time = t.Start.ToString(), end_time = t.End.ToString(), shopid = t.ShopId.ToString(),
                    income = t.Income.ToString("0.00"), expenditure = t.Expenditure.ToString("0.00"), totalcost = t.Cost.ToString("0.00"), totalbills = t.Total.ToString("0.00"),
                    status = t.Status, pay_type = "alipay", pay_identity = s.Account, pay_name = s.Contact, create_time = t.Create.ToString(), update_time = t.Update.ToString(),
                }).ToArray());
            });

            // ---- test-only: the platform's review of shop/item edits and its payout of transfers
            On("test/audit", r =>
            {
                bool pass = r["pass"] != "0";
                if (r["shopid"] != "")
                {
                    var s = ShopById(Int(r["shopid"])) ?? throw new Fail("店铺不存在。");
                    if (s.Status != 3 || s.Pending == null) throw new Fail("该店铺没有待审核的资料。");
                    if (pass) { ApplyShop(s, s.Pending); s.Pending = null; s.Status = 1; UserById(s.Uid).Isseller = 1; }
                    else s.Status = s.Pending["_from"] == "6" ? 6 : 4;
                    s.Updatetime = Now;
                    return Ok(pass ? "店铺资料审核通过。" : "店铺资料审核未通过。");
                }
                if (r["itemid"] != "")
                {
                    var i = ItemById(Int(r["itemid"])) ?? throw new Fail("商品不存在。");
                    if (i.Status != 3 || i.Pending == null) throw new Fail("该商品没有待审核的修改。");
                    if (pass) { ApplyItem(i, i.Pending); i.Pending = null; i.Status = 1; }
                    else i.Status = 4;
                    return Ok(pass ? "商品修改审核通过。" : "商品修改审核未通过。");
                }
                var t = Transfers.FirstOrDefault(x => x.Id == Int(r["transferid"])) ?? throw new Fail("请指定shopid、itemid或transferid。");
                t.Status = pass ? 1 : 0; t.Update = Now;
                return Ok(pass ? "转账已结算。" : "转账未结算。");
            });
        }

        static void CheckShopFields(Req r, ShopRec self)
        {
            string name = r["name"];
            if (name.Length < 2 || name.Length > 20) throw new Fail("店铺名必须在2至20个字符之间。");
            if (Shops.Any(s => s != self && s.Name == name)) throw new Fail("店铺名“" + name + "”已被使用，请换一个。");
            if (r["desc"].Length < 10 || r["desc"].Length > 3000) throw new Fail("店铺介绍必须在10至3000个字符之间。");
            if (!System.Text.RegularExpressions.Regex.IsMatch(r["idcard"], @"^\d{17}[\dXx]$")) throw new Fail("请输入正确的18位身份证号码。");
            if (r["location"].Length < 4) throw new Fail("所在地不能少于四个字。");
            string qq = r["qqnum"];
            if (qq.Length < 5 || qq.Length > 11 || qq[0] == '0' || !qq.All(char.IsDigit)) throw new Fail("请输入正确的5—11位QQ号码。");
            if (r["wxnum"].Length < 6 || r["wxnum"].Length > 20) throw new Fail("请输入正确的微信号。");
            if (r["account"].Length <= 7) throw new Fail("请输入正确的支付宝账号。");
            if (!IsMobile(r["mobile"])) throw new Fail("请输入正确的11位手机号码。");
        }

        static void ApplyShop(ShopRec s, Dictionary<string, string> f)
        {
            s.Name = f["name"]; s.Desc = f["desc"]; s.Mobile = f["mobile"]; s.QQ = f["qqnum"]; s.Location = f["location"];
            s.Idcard = f["idcard"].ToUpperInvariant(); s.Contact = f["contact"]; s.Domain = f["domain"]; s.Wx = f["wxnum"]; s.Account = f["account"];
        }

        static void CheckItemFields(Req r)
        {
            if (r["name"].Length < 2 || r["name"].Length > 60) throw new Fail("商品名称必须在2至60个字符之间。");
            if (!Cates.Any(c => c.Id.ToString() == r["cateid"])) throw new Fail("请选择商品分类。");
            if (r["detail"].Length > 5000) throw new Fail("商品详情不能超过5000个字。");
            if (!double.TryParse(r["price"], out var p) || p <= 0 || p > 1000000) throw new Fail("请输入正确的商品价格。");
            if (r["costprice"] != "" && (!double.TryParse(r["costprice"], out var c) || c < 0)) throw new Fail("请输入正确的原价。");
            if (!int.TryParse(r["inventory"], out var inv) || inv < 0) throw new Fail("请输入正确的库存数量。");
            if (r["recommend"] != "" && r["recommend"] != "0" && r["recommend"] != "1") throw new Fail("推荐参数不正确。");
            if (r["media"] != "" && !Uri.IsWellFormedUriString(r["media"], UriKind.Absolute)) throw new Fail("演示视频地址不正确。");
        }

        static void ApplyItem(Item i, Dictionary<string, string> f)
        {
            i.Name = f["name"]; i.CateId = Int(f["cateid"]); i.Detail = f["detail"]; i.Price = Math.Round(Dbl(f["price"]), 2); i.Costprice = Dbl(f["costprice"]);
            i.Inventory = Int(f["inventory"]); i.Recommend = Int(f["recommend"]); i.Media = f["media"];
        }

        static Item MyItem(Req r, string key)
        {
            var s = MyShop(r);
            return Items.FirstOrDefault(i => i.Id == Int(r[key]) && i.ShopId == s.Id && i.Del == 0) ?? throw new Fail("商品不存在。");
        }

        static Order SellerOrder(Req r, string key)
        {
            ExpireOrders();
            var s = MyShop(r);
            return Orders.FirstOrDefault(o => o.Id == Int(r[key]) && o.ShopId == s.Id && !o.SellerDel) ?? throw new Fail("订单不存在。");
        }

        static ShopRec PhotoShop(Req r)
        {
            var s = ShopOf(r.U) ?? throw new Fail("您还没有开通店铺。");
            if (r["shopid"] != "" && r["shopid"] != s.Id.ToString()) throw new Fail("这不是您的店铺。");
            return s;
        }

        static Item PhotoItem(Req r)
        {
            var s = ShopOf(r.U) ?? throw new Fail("您还没有开通店铺。");
            return Items.FirstOrDefault(i => i.Id == Int(r["itemid"]) && i.ShopId == s.Id && i.Del == 0) ?? throw new Fail("商品不存在。");
        }

        static bool OwnsPhoto(User u, Photo p)
        {
            var s = ShopOf(u);
            return s != null && (p.Type == "shop" ? p.ShopId == s.Id : Items.Any(i => i.Id == p.ItemId && i.ShopId == s.Id));
        }

        static string ImageExt(byte[] d) =>
            d.Length > 8 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G' ? ".png" :
            d.Length > 3 && d[0] == 0xFF && d[1] == 0xD8 ? ".jpg" :
            d.Length > 6 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F' ? ".gif" :
            d.Length > 2 && d[0] == 'B' && d[1] == 'M' ? ".bmp" : null;

        /// <summary>Date range of the bills forms ("yyyy/MM/dd" or any date text, local days, end inclusive) as [from, to) epoch seconds.</summary>
        static (long, long) Range(string start, string end, long since = 0)
        {
            static long Day(string s, long def)
            {
                if (s == "") return def;
                if (!DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var d)) throw new Fail("日期格式不正确：" + s);
                return new DateTimeOffset(d.Date, TimeZoneInfo.Local.GetUtcOffset(d.Date)).ToUnixTimeSeconds();
            }
            long from = Day(start, since == 0 ? 0 : Day(DateTimeOffset.FromUnixTimeSeconds(since).LocalDateTime.ToString("yyyy/MM/dd"), 0)), to = end == "" ? Now + 1 : Day(end, 0) + 86400;
            if (to <= from) throw new Fail("结束日期不能早于开始日期。");
            return (from, to);
        }
    }
}
