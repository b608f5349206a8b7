// Stand-in of the shop servers: live selling (myshop/itemlive, tops, top, topclear, index/itemlive, live/index/gateway) and the live push.
using System.Text.Json;

namespace ShopServer
{
    public partial class Api
    {
        static List<Item> LiveList(ShopRec s) => Items.Where(i => i.ShopId == s.Id && i.Del == 0 && i.SortLive > 0).OrderBy(i => i.SortLive).ThenBy(i => i.SortLiveTime).ToList();
        static void Renumber(ShopRec s, List<Item> order = null)
        {
            int n = 0;
            foreach (var i in order ?? LiveList(s)) i.SortLive = ++n;
        }
        static void ClearLive(Item i) { i.SortLive = 0; i.LiveStatus = 0; i.LiveNum = 0; i.IsView = 1; }

        static Dictionary<string, object> LiveJson(ShopRec s, bool buyers) => new()
        {
            ["shopid"] = s.Id.ToString(), ["is_live"] = s.IsLive,
            ["url"] = $"http://shop-api.example/live/stream/{s.Id}.flv", ["page_url"] = $"http://shop-api.example/live/room/{s.Id}",
            ["list"] = LiveList(s).Where(i => !buyers || i.IsView == 1).Select(i => ItemJson(i)).ToArray(),
        };

        static readonly Dictionary<int, int> PushedIsLive = new();

        /// <summary>After each live change: {"type":"live", …NewLiveItem fields} to every socket (the seller's form and the buyers' players).
        /// is_live goes with the gateway's pushes and when the state changed since the last push; a list change alone leaves it out
        /// (the client then updates only the list: PublicElement.setLiveInfo, LiveItemManagerForm.setComponentStatus).</summary>
        static void PushLive(ShopRec s, bool state = false)
        {
            s.LiveChanged = Now;
            var d = new Dictionary<string, object> { ["type"] = "live" };
            foreach (var kv in LiveJson(s, false)) d[kv.Key] = kv.Value;
            if (!state && PushedIsLive.GetValueOrDefault(s.Id) == s.IsLive) d.Remove("is_live");
            PushedIsLive[s.Id] = s.IsLive;
            Push(null, d);
        }

        static void RegisterLive()
        {
            On("myshop/itemlive", r =>
            {
                var s = MyShop(r);
                var d = LiveJson(s, false);
                return Flat(((object[])d["list"]).Length == 0 ? "直播列表为空。" : "获取直播商品成功。", d);
            });
            On("index/itemlive", r =>
            {
                var s = Shops.Where(ShopOpen).OrderByDescending(x => x.IsLive).ThenByDescending(x => x.LiveChanged).ThenBy(x => x.Id).FirstOrDefault() ?? throw new Fail("暂无直播。");
                return Flat(s.IsLive == 1 ? "正在直播。" : "当前没有直播。", LiveJson(s, true));
            });
            On("myshop/tops", r =>
            {
                var s = MyShop(r);
                var entries = new List<(Item Item, int Sort, JsonElement E)>();
                string json = r["json_data"];
                if (json != "")
                {
                    JsonElement arr;
                    try { arr = JsonDocument.Parse(json).RootElement; } catch (JsonException) { throw new Fail("直播商品数据格式不正确。"); }
                    if (arr.ValueKind != JsonValueKind.Array) throw new Fail("直播商品数据格式不正确。");
                    int idx = 0;
                    foreach (var e in arr.EnumerateArray())
                    {
                        idx++;
                        int id = Num(e, "itemid") ?? throw new Fail("直播商品数据缺少itemid。");
                        var it = Items.FirstOrDefault(i => i.Id == id && i.ShopId == s.Id && i.Del == 0) ?? throw new Fail($"商品{id}不存在。");
                        entries.Add((it, Num(e, "sort_live") ?? idx, e));
                    }
                }
                foreach (var i in Items.Where(i => i.ShopId == s.Id)) ClearLive(i);
                foreach (var (it, sort, e) in entries.Where(x => x.Sort > 0).OrderBy(x => x.Sort))
                {
                    it.SortLive = sort; it.SortLiveTime = Now;
                    it.LiveStatus = Num(e, "live_status") ?? 0; it.LiveNum = Num(e, "live_num") ?? 0; it.IsView = Num(e, "is_view") ?? 1;
                }
                Renumber(s);
                PushLive(s);
                return Ok(entries.Count == 0 ? "直播列表已清空。" : "直播商品已更新。");
            });
            On("myshop/top", r =>
            {
                var s = MyShop(r);
                var it = Items.FirstOrDefault(i => i.Id == Int(r["itemid"]) && i.ShopId == s.Id && i.Del == 0) ?? throw new Fail("商品不存在。");
                string msg = "直播商品已更新。";
                if (r["sort_live"] != "")
                {
                    int pos = Int(r["sort_live"], -1);
                    if (pos < 0) throw new Fail("排序数字不正确。");
                    if (pos == 0) { ClearLive(it); Renumber(s); msg = "已从直播列表移除。"; }
                    else
                    {
                        // sort_live n puts the item before the one now numbered n (LiveItemManagerForm.排序: the number of the item at the
                        // typed row, plus one when moving down).
                        var order = LiveList(s).Where(i => i != it).ToList();
                        order.Insert(order.Count(i => i.SortLive < pos), it);
                        it.SortLiveTime = Now;
                        Renumber(s, order);
                        msg = $"已排到第{it.SortLive}位。";
                    }
                }
                else if (it.SortLive == 0) throw new Fail("该商品不在直播列表中。");
                if (it.SortLive > 0)
                {
                    if (r["live_status_clear"] == "1") foreach (var o in LiveList(s)) o.LiveStatus = 0;
                    if (r["live_status"] != "") { it.LiveStatus = Int(r["live_status"]); msg = it.LiveStatus == 1 ? "正在讲解该商品。" : "已取消讲解。"; }
                    if (r["live_num"] != "") it.LiveNum = Int(r["live_num"]);
                    if (r["is_view"] != "") { it.IsView = Int(r["is_view"]) == 0 ? 0 : 1; if (r["live_status"] == "") msg = it.IsView == 1 ? "商品已显示。" : "商品已隐藏。"; }
                }
                PushLive(s);
                return Ok(msg);
            });
            On("myshop/topclear", r =>
            {
                var s = MyShop(r);
                foreach (var i in Items.Where(i => i.ShopId == s.Id)) ClearLive(i);
                PushLive(s);
                return Ok("直播列表已清空。");
            });
            On("live/gateway", r =>
            {
                var s = MyShop(r);
                if (!ShopOpen(s)) throw new Fail("店铺当前状态不能直播。");
                // is_live 1 starts the live and 0 ends it; any other value only fetches the live info.
                if (r["is_live"] != "1" && r["is_live"] != "0") return Flat("获取直播信息成功。", LiveJson(s, false));
                s.IsLive = r["is_live"] == "1" ? 1 : 0;
                PushLive(s, true);
                return Ok(s.IsLive == 1 ? "开播通知已推送。" : "直播已结束。");
            });
        }

        static int? Num(JsonElement e, string k)
        {
            if (!e.TryGetProperty(k, out var v)) return null;
            if (v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int n)) return n;
            if (v.ValueKind == JsonValueKind.String && int.TryParse(v.GetString(), out n)) return n;
            return null;
        }
    }
}
