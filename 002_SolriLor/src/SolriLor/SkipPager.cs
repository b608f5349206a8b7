/*
 * Builds list-view paging entries from a reply's page info. makePage splits the request's form
 * data out of CallBackData.currentData. It then adds "previous" and "next" FYPager items, each
 * with its own copy of that data and a changed page value. It returns a SkipPager holding the
 * remaining dictionary set to the current page. SkipPager.inputPage later asks the user for a page
 * number and writes it into that same dictionary. All entries share the one CallBackData
 * reference.
 */
using Pellerio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;

namespace SolriLor
{
	public class FYPager
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 回调
        /// </summary>
        public AsyncRequest.CallBackData callbackData { get; set; }
        /// <summary>
        /// 表单数据
        /// </summary>
        public Dictionary<string, string> pm { get; set; }
        /// <summary>
        /// 转换方式 
        /// FoodTable[].class
        /// FoodList.class
        /// </summary>
        public Type type { get; set; }
        /// <summary>
        /// 翻页
        /// </summary>
        public FYPager()
        {
            this.name = "";
            this.callbackData = new AsyncRequest.CallBackData();
            this.pm = new Dictionary<string, string>();
            this.type = typeof(object);
        }
        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="callbackData">回调</param>
        /// <param name="pm">表单数据</param>
        public FYPager(string name, AsyncRequest.CallBackData callbackData, Dictionary<string, string> pm,Type type=null)
        {
            // These references are kept, not copied; pm may stay null, but a null type becomes
            // typeof(object).
            this.name = name;
            this.callbackData = callbackData;
            this.pm = pm;
            this.type = type;
            if (this.type == null)
            {
                this.type = typeof(object);
            }
        }
        /// <summary>
        /// 创建翻页
        /// </summary>
        /// <param name="listItem">ListViewItem</param>
        /// <param name="pager">页码信息</param>
        /// <param name="callBackData">回传数据</param>
        /// <param name="type">处理类型</param>
        public static SkipPager makePage(List<ListViewItem> listItem, Pager pager,AsyncRequest.CallBackData callBackData,Type type=null)
        {
            string postData = callBackData.currentData;//当前网页的POST回传数据
            int currentPage = 0;//当前第几页
            int pageNumber = 0;//页码总数
            try
            {
                // int.Parse throws on a null, non-numeric or oversized value, and any such failure
                // returns null with no items added.
                currentPage = int.Parse(pager.CurrentPage);
                pageNumber = int.Parse(pager.total);
            }
            catch
            {
                return null;
            }
            if (currentPage < 1 || pageNumber < 1)
            {
                return null;//这里不处理
            }
            Dictionary<string, string> postDatas = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(postData) == false)
            {
                // Splits "key=value&key=value". A lone key maps to "", a value is URL-decoded
                // while the key is not, and text after a second "=" is dropped, so "a=b=c" gives a
                // = "b". With repeated keys, the last one wins.
                string[] pNames = postData.Split('&');
                foreach (var p in pNames)
                {
                    if (string.IsNullOrEmpty(p) == false)//不为空的话
                    {
                        String[] ps = p.Split('=');//基本上是两个
                        for (int i = 0; i < ps.Length; i++)
                        {
                            if (i == 0)
                            {
                                postDatas[ps[i]] = "";
                            }
                            if (i == 1)
                            {
                                postDatas[ps[0]] = HttpUtility.UrlDecode(ps[i]);
                            }
                        }
                    }
                }
            }
            List<FYPager> fyPagers = new List<FYPager>();
            //上一页
            int pPage = currentPage - 1;
            if (pPage > 0)
            {
                // A separate copy is made so that setting page here does not change the shared
                // postDatas or the other pager.
                Dictionary<string, string> tempPostData = new Dictionary<string, string>(postDatas);
                tempPostData["page"] = pPage.ToString();
                fyPagers.Add(new FYPager(string.Format("上一页({0})", pPage.ToString()), callBackData, tempPostData, type));
            }
            //下一页
            int nPage = currentPage + 1;
            // On page 1 of 3 only the next item, page 2, is added; on page 3 of 3 only the
            // previous item is added.
            if (nPage <= pageNumber)
            {
                Dictionary<string, string> tempPostData = new Dictionary<string, string>(postDatas);
                tempPostData["page"] = nPage.ToString();
                fyPagers.Add(new FYPager(string.Format("下一页({0})", nPage.ToString()), callBackData, tempPostData, type));
            }
            for (int i = 0; i < fyPagers.Count; i++)
            {
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = fyPagers[i].name;
                listViewItem.Tag = fyPagers[i];
                listItem.Add(listViewItem);
            }
            SkipPager skipPager = null;
            //在第三个位置的是跳转页码的区域
            ListViewItem jumpItem = new ListViewItem();
            // postDatas itself becomes the SkipPager's pm, so inputPage later changes this
            // dictionary directly.
            postDatas["page"] = currentPage.ToString();//当前第几页
            string jumpName = string.Format("页码跳转({0}/{1})", currentPage, pageNumber);
            skipPager = new SkipPager(jumpName, callBackData,postDatas,type, currentPage, pageNumber);
            jumpItem.Text = skipPager.name;
            jumpItem.Tag = skipPager;
            // With a single page there are no previous or next items, so the jump item is not
            // added. The SkipPager is still returned.
            if (fyPagers.Count > 0)
            {
                listItem.Add(jumpItem);
            }
            return skipPager;
        }
	}
    /// <summary>
    /// 翻页类
    /// </summary>
	public class SkipPager : FYPager
    {
        /// <summary>
        /// 当前第几页
        /// </summary>
        public int now { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        public int total { get; set; }
        /// <summary>
        /// 翻页
        /// </summary>
        public SkipPager()
        {
            this.now = 0;
            this.total = 0;
        }
        /// <summary>
        /// 翻页基类
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="callBackData">回调数据</param>
        /// <param name="pm">表单数据</param>
        /// <param name="type">处理类型</param>
        /// <param name="now">当前第几页</param>
        /// <param name="total">总页数</param>
        public SkipPager(string name, AsyncRequest.CallBackData callBackData, Dictionary<string,string> pm,Type type = null, int now = 0, int total = 0)
            :base(name, callBackData, pm, type)
        {
            this.now = now;
            this.total = total;
        }
        /// <summary>
        /// 自动跳转
        /// </summary>
        public bool inputPage()
        {
            // Without valid page counts the dialog is never shown.
            if (this.now < 1 || this.total < 1)
            {
                return false;//返回
            }
            string tempnow = this.now.ToString();//先把当前的
            int targetPage = 0;//要跳转的页数
            // Loops until a valid page is entered or the dialog is cancelled. The rejected text
            // becomes the default for the next prompt, and each validation failure is thrown,
            // shown as a message box, and retried.
            while (true)
            {
                InputBox inputBox = new InputBox("页码跳转", string.Format("请输入跳转的页码，当前第{0}页，共{1}页", this.now, this.total), -1, -1, tempnow);
                inputBox.ShowDialog();
                if (inputBox.dlgResult != DialogResult.OK)
                {
                    return false;
                }
                tempnow = inputBox.value;
                try
                {
                    if (tempnow == "")
                    {
                        throw new Exception("页码不能为空！");
                    }
                    if (int.TryParse(tempnow, out targetPage) == false)
                    {
                        throw new Exception("输入的页码不正确！");
                    }
                    // Only whole numbers from 1 to total are accepted; with total 5, "0" and "6"
                    // are rejected.
                    if ((targetPage < 1) || (targetPage > this.total))
                    {
                        throw new Exception("输入的页码不正确！");
                    }
                }
                catch (Exception exx)
                {
                    MessageBox.Show(exx.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    continue;
                }
                break;
            }
            if (this.pm == null)
            {
                return false;
            }
            // This overwrites page in the dictionary that makePage passed in, so later requests
            // built from pm ask for targetPage.
            this.pm["page"] = targetPage.ToString();//把当前发过去的数据改变了，要跳转的页码
            return true;//全部执行了
        }
	}
}
