/*
 * Requests the shop's sold-item list from the Myshop API and defines the shape its JSON reply is
 * read into. soldItemList always sends c and a, adds state and page only when they are non-empty,
 * and passes everything to PublicElement.submit together with cbMethod, moreData and newThread.
 */
using static Pellerio.AsyncRequest;
using System;
using System.Collections.Generic;

namespace SolriLor
{
    internal class AShop
    {
        #region 获取商品出售列表

        //已售商品
        public class SoldItemListMember : Json_Errmsg
        {
            /// <summary>
            /// Each entry has exactly the members of ClassData.OrderList, because the nested List
            /// class adds nothing of its own.
            /// </summary>
            public List[] list { get; set; }
            public Pager pager { get; set; }

            public class List : ClassData.OrderList { }
        }
        /// <summary>
        /// 获取已出售的商品列表
        /// </summary>
        /// <param name="state">0 为交易成功；1 为待付款；2 为待发货；3 为待收货；4 为拒收;8 为退货中，默认为 0</param>
        /// <param name="page">页码，每次返回 10 条</param>
        /// <param name="cbMethod">回调函数</param>
        public static void soldItemList(string state = "", string page = "", Action<CallBackData> cbMethod = null, Pellerio.AsyncRequest newThread = null, object moreData = null)
        {
            // These c and a values repeat the ones in the query string passed to submit below.
            Dictionary<string, string> par = new Dictionary<string, string>
            {
                { "c", "Myshop" },
                { "a", "solditemlist" },
            };
            // A null or empty state or page is left out of the request rather than sent as an
            // empty value.
            if (!string.IsNullOrEmpty(state))
                par.Add("state", state);
            if (!string.IsNullOrEmpty(page))
                par.Add("page", page);
            //提交
            PublicElement.submit("m=API&c=Myshop&a=solditemlist", par, true, cbMethod, true, moreData, newThread);
        }

        #endregion

    }
}
