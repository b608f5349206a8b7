/*
 * Pairs request helpers with the JSON shapes their replies are read into. Each static method
 * builds optional POST parameters and passes an endpoint path, plus the caller's callback, to
 * PublicElement.submit. The caller later deserializes AsyncRequest.CallBackData.content into the
 * matching nested class, as ContactListForm1 does with Contact. Most response classes derive from
 * Json_Errmsg and carry errno, errmsg and an array of entries whose nested List types extend
 * ClassData entities. The final three classes implement ClassData.ILType, and each has a type
 * string.
 */
using Pellerio;
using System;
using System.Collections.Generic;

namespace SolriLor
{
    public class ClassMembers
    {
        /// <summary>
        /// Common error envelope for replies. The constructor sets errno to -3, so a reply with no
        /// errno field keeps a nonzero value, and a check for errno != 0 treats it as a failure.
        /// </summary>
        public class Json_Errmsg
        {
            public int errno { get; set; }
            public string errmsg { get; set; }
            public Json_Errmsg()
            {
                errno = -3;
                errmsg = "";
            }
        }
        /// <summary>
        /// 获取客服信息
        /// </summary>
        /// <param name="cbMethod"></param>
        /// <param name="newThread"></param>
        public static void getContactList(Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {
            // No parameters are sent, and no AsyncRequest is created here, so newThread reaches
            // submit exactly as the caller gave it, possibly null.
            PublicElement.submit("index/contact", null, post: true, cbMethod, isAsync: true, null, newThread);
        }
        /// <summary>
        /// 获取客服信息
        /// </summary>
        public class Contact : Json_Errmsg
        {
            public List[] list { get; set; }
            /// <summary>
            /// Each entry is a ClassData.Contact; ContactListForm1 reads its username, qqnum and
            /// uid.
            /// </summary>
            public class List : ClassData.Contact { }
        }
        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="cbMethod"></param>
        /// <param name="newThread"></param>
        /// <param name="moreData"></param>
        public static void getItemDetail(string itemId, Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            // The item id is always sent, even when it is null or empty.
            Dictionary<string, string> parameter = new Dictionary<string, string>
            {
                { "itemid", itemId }
            };
            // Unlike the other requests here, EmptyResultIsCallback is passed explicitly as false.
            PublicElement.submit("index/itemdetail", parameter, post: true, cbMethod, isAsync: true, moreData, newThread, EmptyResultIsCallback: false);
        }
        /// <summary>
        /// 获取商品详情
        /// </summary>
        public class ItemDetail : Item.List
        {
            /// <summary>
            /// ItemDetail takes the item fields from Item.List, so it cannot also derive from
            /// Json_Errmsg. For that reason errno and errmsg are repeated here, with the same
            /// defaults set by initializers.
            /// </summary>
            public int errno { get; set; } = -3;
            public string errmsg { get; set; } = "";
        }
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="cateId">分类id</param>
        /// <param name="searchKey">搜索关键词</param>
        /// <param name="searchType">搜索类型</param>
        /// <param name="shopid">店铺Id</param>
        /// <param name="sort">排序</param>
        /// <param name="newThread"></param>
        /// <param name="cbMethod"></param>
        public static void getItemList(string cateId = "", string searchKey = "", string searchType = "", string shopid = "", string sort = "", AsyncRequest newThread = null, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            // A missing request object is replaced by one built with isPlaySong: false.
            if (newThread == null)
            {
                newThread = new AsyncRequest(isPlaySong: false);
            }
            // Only non-empty filters are added, so an empty or null argument leaves its key out
            // instead of sending an empty value. For example, cateId "5" with sort "" sends only
            // cateid. With no filters at all, the dictionary is empty, not null.
            Dictionary<string, string> parameter = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(cateId))
            {
                parameter.Add("cateid", cateId);
            }
            if (!string.IsNullOrEmpty(searchKey))
            {
                parameter.Add("searchkey", searchKey);
            }
            if (!string.IsNullOrEmpty(shopid))
            {
                parameter.Add("shopid", shopid);
            }
            if (!string.IsNullOrEmpty(sort))
            {
                parameter.Add("sort", sort);
            }
            if (!string.IsNullOrEmpty(searchType))
            {
                parameter.Add("searchtype", searchType);
            }
            PublicElement.submit("index/itemlist", parameter, post: true, cbMethod, isAsync: true, null, newThread);
        }
        /// <summary>
        /// 获取商品列表
        /// </summary>
        public class Item : Json_Errmsg
        {
            /// <summary>
            /// List reply for items: its List entries are ClassData.Item (the type BuyConfirmForm
            /// takes), and pager holds the paging data.
            /// </summary>
            public string type { get; set; }
            public List[] list { get; set; }
            public Pager pager { get; set; }
            public class List : ClassData.Item { }
        }

        public static void getItemLive(Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            // Only the path, parameters, post flag and callback are passed; everything after them
            // takes submit's defaults, whereas the other helpers pass isAsync and a request object
            // explicitly.
            PublicElement.submit("index/itemlive", null, post: true, cbMethod);
        }

        public class ItemLive : Json_Errmsg
        {
            public List[] list { get; set; }
            /// <summary>
            /// 直播地址（如果is_live等于0时，可能是一些存储视频的地址）
            /// </summary>
            public string url { get; set; }
            /// <summary>
            /// 等同页面地址
            /// </summary>
            public string page_url { get; set; }
            /// <summary>
            /// 返回1时表示为直播状态
            /// </summary>
            public int? is_live { get; set; }
            public class List : ClassData.Item { }
        }

        /// <summary>
        /// An ItemLive that also implements ClassData.ILType. Its item property reads and writes
        /// the inherited list, so a payload carrying the entries under the key item fills the same
        /// array as one that uses list.
        /// </summary>
        public class NewLiveItem : ItemLive, ClassData.ILType
        {
            public string type { get; set; }
            public List[] item
            {
                get { return list; }
                set { this.list = value; }
            }
        }


        /// <summary>
        /// 微信支付成功通知
        /// </summary>
        /// <param name="cbMethod"></param>
        public static void wxCallback(Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            // Always builds its own AsyncRequest with isPlaySong: false, and callers cannot supply
            // one.
            PublicElement.submit("index/wxcallback", null, post: true, cbMethod, isAsync: true, null, new AsyncRequest(isPlaySong: false));
        }
        /// <summary>
        /// 获取分类列表
        /// </summary>
        /// <param name="cbMethod"></param>
        /// <param name="newThread"></param>
        public static void getCategoryList(Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {
            // As in getItemList and getHotSearchKey, a null request object is replaced here.
            if (newThread == null)
            {
                newThread = new AsyncRequest(isPlaySong: false);
            }
            PublicElement.submit("index/catelist", null, post: true, cbMethod, isAsync: true, null, newThread);
        }
        /// <summary>
        /// 获取分类列表
        /// </summary>
        public class Category : Json_Errmsg
        {
            public string type { get; set; }
            public List[] list { get; set; }
            /// <summary>
            /// Every field, including sort and pubtime, is kept as a string, so ordering by sort as
            /// a number needs a conversion first.
            /// </summary>
            public class List
            {
                /// <summary>
                /// 类目Id
                /// </summary>
                public string id { get; set; }
                /// <summary>
                /// 类目名称
                /// </summary>
                public string name { get; set; }
                /// <summary>
                /// 类目描述
                /// </summary>
                public string desc { get; set; }
                /// <summary>
                /// 类目排序，值越大越靠前
                /// </summary>
                public string sort { get; set; }
                /// <summary>
                /// 发布时间，时间戳
                /// </summary>
                public string pubtime { get; set; }
            }
        }

        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <param name="searchkey">搜索关键词</param>
        /// <param name="page"></param>
        /// <param name="newThread"></param>
        /// <param name="cbMethod"></param>
        /// <param name="moreData"></param>
        public static void getShopList(string searchkey = "", string page = "", AsyncRequest newThread = null, Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            // Only a non-empty searchkey and page are sent; moreData is passed to submit as given.
            Dictionary<string, string> parameter = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(searchkey))
            {
                parameter.Add("searchkey", searchkey);
            }
            if (!string.IsNullOrEmpty(page))
            {
                parameter.Add("page", page);
            }
            PublicElement.submit("index/shoplist", parameter, post: true, cbMethod, isAsync: true, moreData, newThread);
        }
        /// <summary>
        /// 获取店铺列表
        /// </summary>
        public class ShopList : Json_Errmsg
        {
            public string type { get; set; }
            public List[] list { get; set; }
            public Pager pager { get; set; }
            /// <summary>
            /// Shop entries extend ClassData.Shop with regtime.
            /// </summary>
            public class List : ClassData.Shop
            {
                /// <summary>
                /// 关注时间
                /// </summary>
                public string regtime { get; set; }
            }
        }
        /// <summary>
        /// 全部本地搜索
        /// </summary>
        public class SearchItem : Json_Errmsg
        {
            public string type { get; set; }
            public List[] list { get; set; }
            public Pager pager { get; set; }
            /// <summary>
            /// Search results carry each item's shop alongside the item fields.
            /// </summary>
            public class List : ClassData.Item
            {
                /// <summary>
                /// 店铺信息
                /// </summary>
                public ClassData.Shop shop { get; set; }
            }
        }
        /// <summary>
        /// 获取最热搜索关键词
        /// </summary>
        /// <param name="cbMethod"></param>
        /// <param name="newThread"></param>
        /// <param name="moreData"></param>
        public static void getHotSearchKey(Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            if (newThread == null)
            {
                newThread = new AsyncRequest(isPlaySong: false);
            }
            PublicElement.submit("index/hotsearchkey", null, post: true, cbMethod, isAsync: true, moreData, newThread);
        }
        /// <summary>
        /// 获取最热搜索关键词
        /// </summary>
        public class HotSearchKey : Json_Errmsg
        {
            public List[] list { get; set; }
            public class List
            {
                /// <summary>
                /// 搜索关键词
                /// </summary>
                public string searchkey { get; set; }
                /// <summary>
                /// 最新搜索时间
                /// </summary>
                public string update_time { get; set; }
                /// <summary>
                /// Returning searchkey makes a list or combo box that holds these entries display
                /// the keyword itself.
                /// </summary>
                public override string ToString()
                {
                    return searchkey;
                }
            }
        }
        /// <summary>
        /// 获取手机验证码
        /// </summary>
        /// <param name="mobile">手机号</param>
        /// <param name="type">类型，login登录验证, change更换手机验证，默认login</param>
        /// <param name="uID">用户id，默认为空(true为需要)</param>
        /// <param name="shopID">店铺id，默认为空(true为需要)</param>
        /// <param name="cbMethod"></param>
        /// <param name="newThread"></param>
        /// <param name="moreData"></param>
        public static void phoneVerification(string mobile, string type, string uID = "", string shopID = "", Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            // All four keys are always sent, so an unused uid or shopid goes out as an empty
            // string. The filtered requests above leave such keys out instead.
            Dictionary<string, string> parameter = new Dictionary<string, string>
            {
                { "mobile", mobile },
                { "type", type },
                { "uid", uID },
                { "shopid", shopID }
            };
            PublicElement.submit("index/phone", parameter, post: true, cbMethod, isAsync: true, moreData, newThread);
        }
        /// <summary>
        /// 获取快递队列表
        /// </summary>
        /// <param name="cbMethod"></param>
        /// <param name="newThread"></param>
        /// <param name="moreData"></param>
        public static void getExpressList(Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            // An empty dictionary is passed here, whereas getContactList and getCategoryList pass
            // null.
            Dictionary<string, string> parameter = new Dictionary<string, string>();
            PublicElement.submit("index/expresslist", parameter, post: true, cbMethod, isAsync: true, moreData, newThread);
        }
        /// <summary>
        /// 获取快递队列表
        /// </summary>
        public class ExpressList : Json_Errmsg
        {
            public List[] list { get; set; }
            public class List
            {
                /// <summary>
                /// 快递名称
                /// </summary>
                public string name { get; set; }
            }
        }

        public class ClientID:ClassData.ILType
        {
            public string client_id { get; set; }
            public string type { get; set; }
        }
        
        public class NewMsg : ClassData.ILType
        {
            /// <summary>
            /// type starts as an empty string and the constructor never sets it, so it keeps that
            /// value until a caller assigns it.
            /// </summary>
            public string type { get; set; } = "";
            public string touid { get; set; } = "";
            public string tousername { get; set; } = "";
            public string message { get; set; } = "";
            /// <summary>
            /// Omitted arguments become empty strings, but an explicit null argument overwrites the
            /// empty initializer with null.
            /// </summary>
            public NewMsg(string touid="",string tousername="", string message="")
            {
                this.touid = touid;
                this.tousername = tousername;
                this.message = message;
            }
        }

        public class LType : ClassData.ILType
        {
            /// <summary>
            /// LType carries only the type string.
            /// </summary>
            public string type { get; set; }
        }
    }
}
