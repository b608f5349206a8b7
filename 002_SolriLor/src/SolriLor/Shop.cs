/*
 * Wraps the shop endpoints: each static method packs its string arguments into a form-field
 * dictionary and hands it to PublicElement.submit with a relative endpoint path. The caller's
 * cbMethod, and where accepted its moreData, are passed along. No method returns a value, so any
 * result must come through the callback. Some methods leave out empty optional arguments while
 * others always send every field. The nested classes give the reply shapes; most only extend
 * Json_Errmsg, whose errno and errmsg default to -3 and "".
 */
using Pellerio;
using System;
using System.Collections.Generic;

namespace SolriLor
{
    /// <summary>
    /// 商铺接口类
    /// </summary>
    public class Shop
    {
        #region 子类
        /// <summary>
        /// 爆单的时候，置顶的商品
        /// </summary>
        public class TopsChild_json
        {
            /// <summary>
            /// itemid is required; the other fields are nullable, so an entry that leaves them out
            /// keeps null rather than 0.
            /// </summary>
            public int itemid { get; set; }
            public int? live_status { get; set; }
            public int? live_num { get; set; }
            public int? sort_live { get; set; }
            public int? is_view { get; set; }
        }
        /// <summary>
        /// Adds no members; it gives the ClassMembers.ItemLive shape a name under Shop.
        /// </summary>
        public class ItemLive : ClassMembers.ItemLive
        {
        }
        public class StopItem : Json_Errmsg
        {
        }
        public class RemindPay : Json_Errmsg
        {
        }
        /// <summary>
        /// Pairs one page of orders with its Pager; Pager supplies the CurrentPage and total
        /// strings that FYPager.makePage parses to build page navigation.
        /// </summary>
        public class SoldItemList
        {
            public class List : ClassData.OrderList
            {
            }
            public List[] list { get; set; }
            public Pager pager { get; set; }
        }
        public class Ship : Json_Errmsg
        {
        }
        public class ShipEdit : Json_Errmsg
        {
        }
        public class Refund : Json_Errmsg
        {
        }
        public class Cancel : Json_Errmsg
        {
        }
        public class DelSoldItem : Json_Errmsg
        {
        }
        public class ItemList
        {
            public ClassData.Item[] list { get; set; }
        }
        public class AddItem : Json_Errmsg
        {
            public string itemid { get; set; }
        }
        public class EditItem : Json_Errmsg
        {
        }
        public class DelItem : Json_Errmsg
        {
        }
        public class ShopInfo : ClassData.Shop
        {
        }
        public class EditShop : Json_Errmsg
        {
        }
        /// <summary>
        /// This base is not Json_Errmsg, so errno and errmsg are declared again here with the same
        /// -3 and "" defaults.
        /// </summary>
        public class ItemDetail : ClassMembers.Item.List
        {
            public int errno { get; set; } = -3;
            public string errmsg { get; set; } = "";
        }
        /// <summary>
        /// Every amount and time here is a string; nothing in this class converts them to numbers
        /// or dates.
        /// </summary>
        public class BillsList : Json_Errmsg
        {
            public class List
            {
                public string id { get; set; }
                public string type { get; set; }
                public string money { get; set; }
                public string content { get; set; }
                public string shopid { get; set; }
                public string solditemid { get; set; }
                public string serial { get; set; }
                public string pubtime { get; set; }
            }
            public List[] list { get; set; }
            public string title { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
            public string total_income { get; set; }
            public string total_expenditure { get; set; }
            public string income_complete { get; set; }
            public string expenditure_complete { get; set; }
            public string income { get; set; }
            public string expenditure { get; set; }
            public string totalcost { get; set; }
            public string totalbills { get; set; }
        }
        public class AddTransfer : Json_Errmsg
        {
        }
        public class TransferList : Json_Errmsg
        {
            public class List
            {
                public string id { get; set; }
                public string title { get; set; }
                public string out_biz_no { get; set; }
                public string start_time { get; set; }
                public string end_time { get; set; }
                public string shopid { get; set; }
                public string income { get; set; }
                public string expenditure { get; set; }
                public string totalcost { get; set; }
                public string totalbills { get; set; }
                /// <summary>
                /// status is the only int field in a transfer entry; the rest are strings.
                /// </summary>
                public int status { get; set; }
                public string pay_type { get; set; }
                public string pay_identity { get; set; }
                public string pay_name { get; set; }
                public string create_time { get; set; }
                public string update_time { get; set; }
            }
            public List[] list { get; set; }
        }
        /// <summary>
        /// Like ItemDetail, this derives from an order shape and so repeats the errno and errmsg
        /// defaults.
        /// </summary>
        public class SoldDetail : ClassData.OrderList
        {
            public int errno { get; set; } = -3;
            public string errmsg { get; set; } = "";
        }
        /// <summary>
        /// 返回Json的错误错误码，错误码信息
        /// </summary>
        public class Json_Errmsg
        {
            /// <summary>
            /// 返回结果的错误码。0是成功。
            /// </summary>
            public int errno { get; set; }
            /// <summary>
            /// 返回正常的时候是success。失败时返回具体的失败原因。
            /// </summary>
            public string errmsg { get; set; }
            public Json_Errmsg()
            {
                errno = -3;
                errmsg = "";
            }
        }
        #endregion

        #region 接口
        /// <summary>
        /// 置顶卖货机或者卖货机的状态
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="liveStatus">是否上架 取值（0，1）</param>
        /// <param name="liveNum">爆单的数量</param>
        /// <param name="sortLive">爆单排序的数字</param>
        /// <param name="liveStatusClear">是否撤掉爆单 取值（0，1）</param>
        /// <param name="isView">是否隐藏此商品</param>
        public static void top(string itemId,string liveStatus="",string liveNum="",string sortLive="" ,string liveStatusClear="",string isView="",Action<AsyncRequest.CallBackData> cbMethod = null,object moreData=null)
        {
            // itemid is always sent, and each optional field is added only when non-empty. For
            // example, top("12", liveStatus: "1") sends itemid=12, live_status=1 and type=live.
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            pm.Add("itemid", itemId);
            if (!string.IsNullOrEmpty(liveStatus))
            {
                pm.Add("live_status", liveStatus);
            }
            if (!string.IsNullOrEmpty(liveNum))
            {
                pm.Add("live_num", liveNum);
            }
            if (!string.IsNullOrEmpty(liveStatusClear))
            {
                pm.Add("live_status_clear", liveStatusClear);
            }
            if (!string.IsNullOrEmpty(sortLive))
            {
                pm.Add("sort_live", sortLive);
            }

            if (!string.IsNullOrEmpty(isView))
            {
                pm.Add("is_view", isView);
            }

            // type is always "live", whatever the other arguments are.
            pm.Add("type", "live");

            // Unlike most calls in this class, this one passes false as the third argument to
            // submit, and its path ends with "?".
            PublicElement.submit("myshop/top?", pm, false, cbMethod, isAsync: true, moreData, new AsyncRequest(false));
        }
        /// <summary>
        /// 批量设置置顶的商品
        /// </summary>
        /// <param name="jsonData"></param>
        /// <param name="cbMethod"></param>
        public static void tops(string jsonData,Action<AsyncRequest.CallBackData> cbMethod=null)
        {
            // The whole body is built as a single string, "json_data=" followed by the caller's
            // text, and sent through the jsonData parameter. No moreData or AsyncRequest is
            // passed.
            jsonData = "json_data=" + jsonData;
            // The pm dictionary is null because the body comes from jsonData.
            PublicElement.submit("myshop/tops",null,true, cbMethod,isAsync: true, jsonData: jsonData);
        }
        /// <summary>
        /// 取消置顶
        /// </summary>
        /// <param name="cbMethod"></param>
        public static void topClear(Action<AsyncRequest.CallBackData> cbMethod = null,object moreData=null)
        {
            // No form fields are sent; the request is identified by its path alone.
            PublicElement.submit("myshop/topclear", null, true, cbMethod, true, moreData, new AsyncRequest(false));
        }
        /// <summary>
        /// 发送挂号
        /// </summary>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void itemGatewaySend(Action<AsyncRequest.CallBackData> cbMethod = null,object moreData=null)
        {
            // Same call pattern as topClear: no fields, with a fresh AsyncRequest(false).
            PublicElement.submit("myshop/itemgatewaysend", null, true, cbMethod, isAsync: true, moreData, new AsyncRequest(false));
        }
        /// <summary>
        /// 获取爆单商品的挂号信息
        /// </summary>
        /// <param name="isLive">是否已在直播间 (必填)【传1 或0    1：已在直播间  0：未在直播间】</param>
        /// <param name="cbMethod"></param>
        public static void gateway(string isLive="",Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
           
            // is_live is sent only when given, so the default "" sends an empty field set.
            if (!string.IsNullOrEmpty(isLive))
            {
                pm.Add("is_live", isLive);
            }

            // This is the only method here that passes a full address rather than a path under
            // myshop/.
            PublicElement.submit("https://shop-api.example/live/index/gateway", pm, true, cbMethod,isAsync: true, moreData, new AsyncRequest(false));
        }
        /// <summary>
        /// 获取要爆单的商品
        /// </summary>
        /// <param name="cbMethod"></param>
        public static void getItemLive(Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            // No fields and no moreData, so the callback gets nothing extra from the caller.
            PublicElement.submit("myshop/itemlive", null, true, cbMethod,isAsync: true);
        }

        /// <summary>
        /// 停售、在售
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="stop"></param>
        /// <param name="cbMethod"></param>
        public static void stopItem(string itemId,string stop, Action<AsyncRequest.CallBackData> cbMethod = null,object moreData=null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            // Both fields are sent as given, even when empty.
            pm.Add("itemid", itemId);
            pm.Add("stop", stop);            
            PublicElement.submit("myshop/stopitem", pm, true, cbMethod,isAsync: true,moreData);
        }
        /// <summary>
        /// 催付 targetuserid卖家在店铺卖出的SoldItemID
        /// </summary>
        /// <param name="solditemid"></param>
        /// <param name="cbMethod"></param>
        public static void remindPay(string solditemid,Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            pm.Add("solditemid", solditemid);
           
            PublicElement.submit("myshop/remindpay", pm, true, cbMethod,isAsync: true,moreData);
        }
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="state">状态（不传读取全部）
        /// 0：已下单
        /// 1：已支付
        /// 2：已退款
        /// 3：见面交易
        /// 4：交货完成（拍下大于3天未发货则交货完成）
        /// 5：交易关闭
        /// 6：交易完成</param>
        /// <returns></returns>
        public static void getSoldItemList(string state="", string page="", Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            // Empty state and page are left out, so a call with no arguments asks for every state,
            // as the summary describes, on the default page.
            if (!string.IsNullOrEmpty(state))
            {
                pm.Add("state", state);
            }
            if (!string.IsNullOrEmpty(page))
            {
                pm.Add("page", page);
            }

            PublicElement.submit("myshop/solditemlist", pm, true, cbMethod,isAsync: true,moreData);
        }
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="id">订单ID</param>
        /// <param name="express">快递单号</param>
        /// <param name="cbMethod"></param>
        public static void ship(string id,string express,Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
           
            // Sends the order id and tracking number; shipEdit sends the same two fields to a
            // different endpoint.
            pm.Add("id", id);
            pm.Add("express", express);
            PublicElement.submit("myshop/ship", pm, true, cbMethod,isAsync: true);
        }
        /// <summary>
        /// 修改快递单号
        /// </summary>
        /// <param name="id"></param>
        /// <param name="express"></param>
        /// <param name="cbMethod"></param>
        public static void shipEdit(string id, string express, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
           
            // Same fields as ship; only the endpoint differs.
            pm.Add("id", id);
            pm.Add("express", express);
            PublicElement.submit("myshop/shipedit", pm, true, cbMethod,isAsync: true);
        }
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="solditemid"></param>
        /// <param name="cbMethod"></param>
        public static void refund(string solditemid, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
           
            // Only solditemid is sent, and there is no moreData parameter to pass through.
            pm.Add("solditemid", solditemid);           
            PublicElement.submit("myshop/refund", pm, true, cbMethod,isAsync: true);
        }
        /// <summary>
        /// 交易取消
        /// </summary>
        /// <param name="solditemid"></param>
        /// <param name="cbMethod"></param>
        public static void cancel(string solditemid, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
           
            // Same pattern as refund, on the cancel endpoint.
            pm.Add("solditemid", solditemid);
            PublicElement.submit("myshop/cancel", pm, true, cbMethod,isAsync: true);
        }
        /// <summary>
        /// 删除交易
        /// </summary>
        /// <param name="solditemid"></param>
        /// <param name="cbMethod"></param>
        public static void delSoldItem(string solditemid, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
           
            // Same single-field pattern as refund and cancel.
            pm.Add("solditemid", solditemid);
            PublicElement.submit("myshop/delsolditem", pm, true, cbMethod,isAsync: true);
        }
        /// <summary>
        /// 获取商品的列表
        /// </summary>
        /// <param name="searchkey"></param>
        public static void getItemList(string searchkey="", Action<AsyncRequest.CallBackData> cbMethod = null,int index=0)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            // searchkey is always sent, even when empty, so no search text still includes the
            // field.
            pm.Add("searchkey", searchkey);
            // The caller's int index goes in the moreData slot, so it travels with the request
            // alongside the callback.
            PublicElement.submit("myshop/itemlist", pm, true, cbMethod, isAsync: true, moreData: index, new AsyncRequest(false));
        }
        /// <summary>
        /// 添加商品
        /// </summary>
        public static void addItem(string name,string cateid,string detail,string price,string costprice,string inventory,string recommend,string media,Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            // All eight fields are added unconditionally; empty or null values are stored as
            // given.
            pm.Add("name", name);
            pm.Add("cateid", cateid);
            pm.Add("detail", detail);
            pm.Add("price", price);
            pm.Add("costprice", costprice);
            pm.Add("inventory", inventory);
            pm.Add("recommend", recommend);
            pm.Add("media", media);
            PublicElement.submit("myshop/additem", pm, true, cbMethod, isAsync: true, null, new AsyncRequest(false));
        }
        /// <summary>
        /// 编辑商品
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="cateid"></param>
        /// <param name="detail"></param>
        /// <param name="price"></param>
        /// <param name="costprice"></param>
        /// <param name="inventory"></param>
        /// <param name="recommend"></param>
        /// <param name="media"></param>
        /// <param name="cbMethod"></param>
        public static void editItem(string id, string name, string cateid, string detail, string price, string costprice, string inventory, string recommend, string media, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            // Same fields as addItem, plus the item id, sent to the edit endpoint.
            pm.Add("id", id);
            pm.Add("name", name);
            pm.Add("cateid", cateid);
            pm.Add("detail", detail);
            pm.Add("price", price);
            pm.Add("costprice", costprice);
            pm.Add("inventory", inventory);
            pm.Add("recommend", recommend);
            pm.Add("media", media);
            PublicElement.submit("myshop/edititem", pm, true, cbMethod, isAsync: true, null, new AsyncRequest(false));
        }
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="itemid">商品ID</param>
        /// <param name="cbMethod"></param>
        public static void delItem(string itemid="",Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            // itemid defaults to "" and is still sent when left out.
            pm.Add("itemid", itemid);
            PublicElement.submit("myshop/delitem", pm, true, cbMethod, isAsync: true, null, new AsyncRequest(false));
        }
        /// <summary>
        /// 获取当前商铺的信息
        /// </summary>
        /// <returns></returns>
        public static void getShopInfo(Action<AsyncRequest.CallBackData> cbMethod = null,object moreData=null)
        {
            // No fields are sent; moreData is passed through with a fresh AsyncRequest(false).
            PublicElement.submit("myshop/shopinfo", null,  true, cbMethod,isAsync: true,moreData, new AsyncRequest(false));
        }
        /// <summary>
        /// 获取返回时的商铺信息
        /// </summary>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void getShopInfoBack(Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            // Same pattern as getShopInfo on the shopinfoback endpoint.
            PublicElement.submit("myshop/shopinfoback", null, true, cbMethod, isAsync: true, moreData, new AsyncRequest(false));
        }
        /// <summary>
        /// 编辑商铺信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="desc"></param>
        /// <param name="mobile"></param>
        /// <param name="qqnum"></param>
        /// <param name="location"></param>
        /// <param name="idcard"></param>
        /// <param name="contact"></param>
        /// <param name="domain"></param>
        /// <param name="wxnum"></param>
        /// <param name="account"></param>
        /// <param name="cbMethod"></param>
        public static void editShop(string id, string name, string desc, string mobile,string phoneCode, string qqnum, string location, string idcard, string contact, string domain,string wxnum, string account, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            // All twelve fields are always sent; the phoneCode argument goes out under the
            // lowercase key phonecode.
            pm.Add("id", id);
            pm.Add("name", name);
            pm.Add("desc", desc);
            pm.Add("mobile", mobile);
            pm.Add("phonecode", phoneCode);
            pm.Add("qqnum", qqnum);
            pm.Add("location", location);
            pm.Add("idcard", idcard);
            pm.Add("contact", contact);
            pm.Add("domain", domain);
            pm.Add("wxnum", wxnum);
            pm.Add("account", account);
            PublicElement.submit("myshop/editshop", pm, true, cbMethod, isAsync: true, null, new AsyncRequest(false));
        }
        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="cbMethod"></param>
        public static void getItemDetail(string itemId, Action<AsyncRequest.CallBackData> cbMethod = null,object moreData=null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            // Sends only itemid; getItemDetailBack sends the same field to a different endpoint.
            pm.Add("itemid", itemId);
            PublicElement.submit("myshop/itemdetail", pm, true, cbMethod, isAsync: true,moreData);
        }
        /// <summary>
        /// 获取返回时的商品详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void getItemDetailBack(string itemId, Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
           
            // Same single field as getItemDetail.
            pm.Add("itemid", itemId);
            PublicElement.submit("myshop/itemdetailback", pm, true, cbMethod, isAsync: true, moreData);
        }
        /// <summary>
        /// 取消店铺
        /// </summary>
        /// <returns></returns>
        public static void cancelShop(string reason, Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            // The reason is sent as given, even when empty.
            pm.Add("reason", reason);
            PublicElement.submit("myshop/cancelshop", pm, true, cbMethod, isAsync: true, moreData);
        }
        /// <summary>
        /// 账单列表
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="type"></param>
        /// <param name="complete"></param>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void getBillsList(string start="", string end="", string type="", string complete="", Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            // Unlike getSoldItemList, all four filters are sent even when empty, so the fields are
            // always present.
            pm.Add("start", start);
            pm.Add("end", end);
            pm.Add("type", type);
            pm.Add("complete", complete);
            PublicElement.submit("myshop/billslist", pm, true, cbMethod, isAsync: true, moreData);
        }
        /// <summary>
        /// 申请划账
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void addTransfer(string start="", string end="", Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            // Both range fields are always sent, defaulting to "".
            pm.Add("start", start);
            pm.Add("end", end);
            PublicElement.submit("myshop/addtransfer", pm, true, cbMethod, isAsync: true, moreData);
        }
        /// <summary>
        /// 账单划账发起记录
        /// </summary>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void transferList(Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            // No fields are sent; only moreData is passed through.
            PublicElement.submit("myshop/transferlist", null, true, cbMethod, isAsync: true, moreData);
        }
        /// <summary>
        /// 线下交易录入金额修改
        /// </summary>
        /// <param name="solditemid"></param>
        /// <param name="totalprice"></param>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void soldItemEdit(string solditemid,string totalprice, Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            // Sends the order id and the new total price as given.
            pm.Add("solditemid", solditemid);
            pm.Add("totalprice", totalprice);
            PublicElement.submit("myshop/solditemedit", pm, true, cbMethod, isAsync: true, moreData);
        }
        /// <summary>
        /// 订单详情
        /// </summary>
        /// <param name="solditemid">订单ID</param>
        /// <param name="cbMethod"></param>
        public static void soldDetail(string solditemid, Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            Dictionary<string, string> pm = new Dictionary<string, string>();
            
            // Same single-field pattern; replies match the SoldDetail shape, with its -3 errno
            // default.
            pm.Add("solditemid", solditemid);
            PublicElement.submit("myshop/solddetail", pm, true, cbMethod,isAsync: true, moreData);
        }

        #endregion
    }
}
