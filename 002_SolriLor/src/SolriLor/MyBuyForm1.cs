/*
 * Lists the user's orders one page at a time and runs actions on the focused order, each allowed
 * only for certain state codes from "1" to "6". Each tab holds a state code in its Tag. Reloading
 * clears the list and calls MainForm.myUser.getOrderItemList for that code, and cbItemList moves
 * the JSON reply onto the UI thread, builds one row per order with the order in its Tag, and
 * passes those rows and the FYPager.makePage result to msListView1.setRange. A CurrentData object
 * travels with each request and is read back from msListView1.moreData; it holds the row to
 * refocus and the last page's URL and parameters. After an action succeeds, that page is requested
 * again with the saved CurrentData, or, when no page data is stored, the selected tab is reloaded
 * from its first page. One instance is kept in the static form property and shown modally through
 * show.
 */
using Newtonsoft.Json;
using Pellerio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class MyBuyForm1 : Form
    {
        /// <summary>
        /// Holds the one open instance. show sets it before the modal loop starts, so a call made
        /// while the dialog is open finds it and raises it instead of opening a second window.
        /// </summary>
        public static MyBuyForm1 form
        {
            get;private set;
        }

        /// <summary>
        /// Tab index recorded when the tab strip gains focus. orderTabControl_Leave compares
        /// against it to decide whether the list must be reloaded. The starting value -1 matches no
        /// real tab.
        /// </summary>
        int orderTabIndex = -1;

        /// <summary>
        /// Private, so instances come only through show. Each tab's Tag is the state code sent with
        /// the request, and the empty string on allTabPage is passed through as the state. The
        /// codes follow getItemStateName, so the fifth tab carries "6" and the two after it carry
        /// "4" and "5".
        /// </summary>
        private MyBuyForm1()
        {
            InitializeComponent();


            allTabPage.Tag = "";
            pendingPaymentTabPage.Tag = "1";
            PendingShipmentTabPage.Tag = "2";
            shippedTabPage.Tag = "3";
            pendingRefundTabPage.Tag = "6";
            transactionCompletedTabPage.Tag = "4";
            closingTransactionTabPage.Tag = "5";
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, and then the form is disposed, so the next call
        /// sees IsDisposed and builds a new one. If an instance is already open, its window is
        /// raised, and with isFlush true, flush moves it to the first tab and reloads.
        /// </summary>
        public static void show(bool isFlush = false)
        {
            if (form == null || form.IsDisposed)
            {
                form = new MyBuyForm1();
                form.ShowDialog();
                form.Dispose();
            }
            else
            {
                Win32API.SetTopWindow(form.Handle);
                if (isFlush)
                {
                    form.flush();
                }
            }
        }

        /// <summary>
        /// Sends the focused order's detail text through MsgControl.contactShop. Pager rows, whose
        /// Tag is not an order, and orders without a shopid are ignored.
        /// msListView1_SelectedIndexChanged keeps the button visible only while an order row is
        /// selected.
        /// </summary>
        private void 联系客服button_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.shopid))
            {
                return;
            }

            string title = "一键发送订单信息";

            string orderDetail = getOrderDetail(item);

            MsgControl.contactShop(title, orderDetail);
        }

        /// <summary>
        /// The page argument defaults to empty. curData is sent as moreData and comes back on the
        /// callback data, which is how cbItemList learns which row to refocus.
        /// </summary>
        private void getItemList(string state = "", string page = "", CurrentData curData = null)
        {
            MainForm.myUser.getOrderItemList(state, page, cbItemList,moreData:curData);
        }

        /// <summary>
        /// Can run on whichever thread completes the request, so all list work goes to the UI
        /// thread through BeginInvoke. Any failure, including JSON that cannot be parsed, ends in a
        /// message box with the exception text.
        /// </summary>
        private void cbItemList(AsyncRequest.CallBackData cbData)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    User.OrderItemList ol = JsonConvert.DeserializeObject<User.OrderItemList>(cbData.content);

                    // A page with zero orders clears the list at once, runs the selection handler
                    // so the contact button hides, and speaks a short notice. Errors from speech
                    // are swallowed so they cannot interrupt the load.
                    if (ol != null && ol.list?.Length < 1)
                    {
                        msListView1.Items.Clear();
                        msListView1_SelectedIndexChanged(null, EventArgs.Empty);

                        try
                        {
                            PublicElement.tts.speak("无");
                        }
                        catch
                        {

                        }
                    }


                    // Each row shows the state name, then the item name, unit price, quantity,
                    // total and purchase time as subitems, in the same order as the six columns
                    // defined in the designer. The order object goes into Tag so the menu handlers
                    // can read it back.
                    List<ListViewItem> itemList = new List<ListViewItem>();

                    for (int i = 0; i < ol.list.Length; i++)
                    {
                        ListViewItem lvi = new ListViewItem();

                        string itemState = "";
                        itemState = getItemStateName(ol.list[i].state);

                        lvi.Text = itemState;
                        lvi.SubItems.Add(ol.list[i].itemname);
                        lvi.SubItems.Add(ol.list[i].price.ToString());
                        lvi.SubItems.Add(ol.list[i].itemnum.ToString());
                        lvi.SubItems.Add(ol.list[i].totalprice.ToString());
                        lvi.SubItems.Add(CommonFunctions.timestampToDateTime(ol.list[i].pubtime).ToString());

                        lvi.Tag = ol.list[i];

                        itemList.Add(lvi);
                    }

                    // Requests sent without a CurrentData, such as pager navigation from enter,
                    // get a new one here.
                    CurrentData curData = cbData.moreData as CurrentData;

                    if (curData == null)
                    {
                        curData = new CurrentData();
                    }

                    // The pager result keeps this page's URL and parameters, which the refresh
                    // paths send again later.
                    curData.currentPager = FYPager.makePage(itemList, ol.pager, cbData);

                    // Clamps the saved row to the new page length. For example, index 7 on a page
                    // of 5 orders becomes 4, and an empty page with a non-negative index gives -1.
                    int index = curData.index > itemList.Count - 1 ? itemList.Count - 1 : curData.index;

                    bool isActive = curData.active;

                    // The rows, the row to focus, the active flag and curData are all passed here.
                    // The handlers below read msListView1.moreData back as a CurrentData when they
                    // refresh.
                    msListView1.setRange(itemList.ToArray(), index, false, isActive, null, "", true, curData);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
        }

        /// <summary>
        /// Maps the server state code to its display text. Any other code, null included, gives an
        /// empty string. The same codes control which menu actions are allowed.
        /// </summary>
        private string getItemStateName(string state)
        {
            string itemState = "";
            switch (state)
            {
                case "1":
                    itemState = "待付款";
                    break;
                case "2":
                    itemState = "待发货";
                    break;
                case "3":
                    itemState = "已发货";
                    break;
                case "4":
                    itemState = "交易完成";
                    break;
                case "5":
                    itemState = "关闭交易";
                    break;
                case "6":
                    itemState = "待退款";
                    break;
                default:
                    itemState = "";
                    break;
            }

            return itemState;
        }

        /// <summary>
        /// Builds the multi-line detail text used by the detail window, the contact message, and
        /// the payment, refund and receipt dialogs. Returns an empty string for null.
        /// </summary>
        private string getOrderDetail(User.OrderItemList.List item)
        {
            if (item == null)
            {
                return "";
            }

            string itemName = string.Format("商品名称： {0}", item.itemname);
            string buyDate = string.Format("购买日期： {0}", CommonFunctions.timestampToDateTime(item.pubtime));
            string orderState = string.Format("订单状态： {0}", getItemStateName(item.state));
            // Refund amount and reason are added only when present. Each then gets its own line
            // directly after the state line through the {3} and {4} slots.
            string refund_amount = item?.refund?.refund_amount;
            if (!string.IsNullOrEmpty(refund_amount))
            {
                refund_amount = "退款金额： " + refund_amount;
            }

            string refund_reason = item?.refund?.refund_reason;
            if (!string.IsNullOrEmpty(refund_reason))
            {
                refund_reason = "退款原因： " + refund_reason;
            }
            string orderNumber = string.Format("订单号： {0}", item.serial);
            string price = string.Format("商品单价： ￥{0:F}", item.price);
            string num = string.Format("购买数量： {0}", item.itemnum);
            string totlePrice = string.Format("商品总价： ￥{0:F}", item.totalprice);
            // alipay and wxpay get display names, any other non-empty value shows blank, and a
            // null or empty pay_type shows "(无)".
            string paytype = string.Format("{0}", item.pay_type == "alipay" ? "支付宝" : item.pay_type == "wxpay" ? "微信支付" : "");
            paytype = string.IsNullOrEmpty(item.pay_type) ? "(无)" : paytype;
            paytype = string.Format("支付方式： {0}", paytype);
            string trade_no = string.Format("付款交易号： {0}", string.IsNullOrEmpty(item?.trade_no) ? "(无)" : item.trade_no);
            string express = string.Format("快递单号：{0}", string.IsNullOrEmpty(item?.express) ? "(无)" : item.express);
            string address = string.Format("收货地址： {0}", item.address);
            string additional = string.Format("附加内容： {0}", string.IsNullOrEmpty(item?.additional) ? "(无)" : item.additional);

            // The automatic receipt time is added only for state "3", with line breaks before and
            // after it at the end of the text.
            string shiptime_end = "";
            if (item.state == "3")
            {
                shiptime_end = string.Format("系统默认收货时间： {0}", CommonFunctions.timestampToDateTime(item.shiptime_end));
            }

            return string.Format("\r\n{0}\r\n{1}\r\n{2}{3}{4}\r\n{5}\r\n{6}\r\n{7}\r\n{8}\r\n{9}\r\n{10}\r\n{11}\r\n{12}\r\n{13}\r\n{14}",
                itemName,buyDate,orderState,!string.IsNullOrEmpty(refund_amount)?"\r\n"+refund_amount:"", !string.IsNullOrEmpty(refund_reason) ? "\r\n" + refund_reason : "",
                orderNumber,price,num,totlePrice,paytype,trade_no,express,address,additional, !string.IsNullOrEmpty(shiptime_end)?string.Format("\r\n{0}\r\n",shiptime_end):"");
        }

        /// <summary>
        /// Works only on an order in state "1" that has an id. After the payment dialog closes,
        /// whatever its result, the current page is loaded again with the focused row kept.
        /// </summary>
        private void 立即付款toolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }


            if (item.state != "1")
            {
                return;
            }

            // Even when the server still lists the order as awaiting payment, no payment dialog
            // opens once the deadline has passed.
            if (!checkPaymentTimeoutIsValidity(item))
            {
                MessageBox.Show("订单支付时间已过期", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Buy_SelectPaymentModeForm selectPaymentModeForm = new Buy_SelectPaymentModeForm(item, getOrderDetail(item));
            selectPaymentModeForm.ShowDialog();

            // Without a stored pager, URL and parameters there is nothing to send again, so the
            // selected tab is reloaded from its first page. Otherwise the same page is requested
            // again with the focused index saved and active set. The other action handlers repeat
            // this pattern.
            CurrentData curData = msListView1.moreData as CurrentData;

            if (curData == null || curData?.currentPager == null || curData?.currentPager?.pm == null || string.IsNullOrEmpty(curData?.currentPager?.callbackData?.currentUrl))
            {
                orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                return;
            }
            curData.index = msListView1.FocusedItem.Index;
            curData.active = true;
            PublicElement.submit(curData.currentPager.callbackData.currentUrl, curData.currentPager.pm, true, cbItemList, true, curData);
        }

        /// <summary>
        /// Returns false for null. The comparison is strict, so a timeout equal to the current
        /// stamp still counts as valid.
        /// </summary>
        private bool checkPaymentTimeoutIsValidity(User.OrderItemList.List item)
        {
            if (item == null)
            {
                return false;
            }

            // The order stays payable until its pay_timeout. For example, with pay_timeout 1000000
            // and a current stamp of 999990, the order is still valid. Once the stamp passes
            // 1000000, the check fails.
            if (item.pay_timeout < CommonFunctions.GetTimeStamp())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Orders solditemid through MainForm.myUser.buyItem with the other arguments empty. On
        /// errno 0 a BuyPayForm opens at buy.redirect, and the list is refreshed only if that form
        /// returns OK. On an error the message is shown and the list is still refreshed.
        /// </summary>
        private void setBuy(string solditemid)
        {
            MainForm.myUser.buyItem(solditemid, "", "", "", "", "", new Action<AsyncRequest.CallBackData>(delegate (AsyncRequest.CallBackData cbData)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        User.Buy2 buy = JsonConvert.DeserializeObject<User.Buy2>(cbData.content);

                        if (buy.errno == 0)
                        {
                            BuyPayForm buyPayForm = new BuyPayForm(buy.redirect, "");
                            if (buyPayForm.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(buy.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }


                        CurrentData curData = msListView1.moreData as CurrentData;

                        if (curData == null || curData?.currentPager == null || curData?.currentPager?.pm == null || string.IsNullOrEmpty(curData?.currentPager?.callbackData?.currentUrl))
                        {
                            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                            return;
                        }
                        curData.index = msListView1.FocusedItem.Index;
                        curData.active = true;
                        PublicElement.submit(curData.currentPager.callbackData.currentUrl, curData.currentPager.pm, true, cbItemList, true, curData);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }));
            }));
        }

        /// <summary>
        /// Acts only on state "1" orders, and only after a Yes confirmation. The focused index is
        /// stored in the list's CurrentData before the request, so cbError can refocus the same row
        /// when the reply arrives.
        /// </summary>
        private void 关闭交易toolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }
            if (item.state != "1")
            {
                return;
            }

            if (MessageBox.Show("您确定要关闭该交易吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            setCurrentData(msListView1.FocusedItem.Index);

            getCancel(item.id);
        }

        /// <summary>
        /// Sends a query only when the order is in state "3" and has an express number. The item
        /// name and address are passed as moreData so cbExpress can show them above the tracking
        /// text.
        /// </summary>
        private void 物流查询toolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }

            if (!string.IsNullOrEmpty(item.express) && item.state == "3")
            {
                getExpress(item.id, string.Format("{0}\r\n收货地址： {1}\r\n", item.itemname, item.address));
            }
        }

        private void getExpress(string solditemid, string moreExpressInfo)
        {
            MainForm.myUser.getExpressInfo(solditemid, cbExpress,moreData:moreExpressInfo);
        }

        /// <summary>
        /// Server errors and empty tracking text are shown as warnings. Otherwise, the text built
        /// in 物流查询toolStripMenuItem_Click and the tracking text are shown together in a
        /// ContentForm.
        /// </summary>
        private void cbExpress(AsyncRequest.CallBackData cbData)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    User.Express express = JsonConvert.DeserializeObject<User.Express>(cbData.content);

                    if (express.errno != 0)
                    {
                        MessageBox.Show(express.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (string.IsNullOrEmpty(express.text))
                    {
                        MessageBox.Show("暂无快递信息！", "提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        return;
                    }
                    
                    ContentForm contentForm = new ContentForm("快递信息", string.Format("\r\n{0}{1}\r\n", cbData.moreData.ToString(), express?.text));
                    contentForm.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
        }

        /// <summary>
        /// Allowed for states "2" and "3". The list is refreshed only when SubmitRefundForm returns
        /// OK.
        /// </summary>
        private void 退款toolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;
            if (item == null)
            {
                return;
            }

            if (item.state == "2" || item.state == "3")
            {
                SubmitRefundForm submitRefundForm = new SubmitRefundForm(item, getOrderDetail(item));

                if (submitRefundForm.ShowDialog() == DialogResult.OK)
                {
                    CurrentData curData = msListView1.moreData as CurrentData;

                    if (curData == null || curData?.currentPager == null || curData?.currentPager?.pm == null || string.IsNullOrEmpty(curData?.currentPager?.callbackData?.currentUrl))
                    {
                        orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                        return;
                    }
                    curData.index = msListView1.FocusedItem.Index;
                    curData.active = true;
                    PublicElement.submit(curData.currentPager.callbackData.currentUrl, curData.currentPager.pm, true, cbItemList, true, curData);
                }
            }
        }

        /// <summary>
        /// Only for state "6". Like closing an order, it saves the focused row first and lets
        /// cbError handle the reply and the refresh.
        /// </summary>
        private void 取消退款toolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }
            if (item.state != "6")
            {
                return;
            }

            if (MessageBox.Show("确定要取消退款吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            setCurrentData(msListView1.FocusedItem.Index);

            getCancelRefund(item.id);
        }

        private void getCancelRefund(string id)
        {
            MainForm.myUser.cancelRefund(id,cbError);
        }

        /// <summary>
        /// Only for state "3" orders. RogerForm collects the confirmation, and an OK result
        /// triggers the usual same-page refresh.
        /// </summary>
        private void 确认收货toolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }

            if (item.state != "3")
            {
                return;
            }

            RogerForm rogerForm = new RogerForm(item, getOrderDetail(item));

            if (rogerForm.ShowDialog() == DialogResult.OK)
            {
                CurrentData curData = msListView1.moreData as CurrentData;

                if (curData == null || curData?.currentPager == null || curData?.currentPager?.pm == null || string.IsNullOrEmpty(curData?.currentPager?.callbackData?.currentUrl))
                {
                    orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                    return;
                }
                curData.index = msListView1.FocusedItem.Index;
                curData.active = true;
                PublicElement.submit(curData.currentPager.callbackData.currentUrl, curData.currentPager.pm, true, cbItemList, true, curData);

            }
        }

        /// <summary>
        /// The reply goes to cbError, the same handler used for closing an order and cancelling a
        /// refund.
        /// </summary>
        private void getDelSoldItem(string id)
        {
            MainForm.myUser.delSoldItem(id, cbError);
        }

        /// <summary>
        /// Rebuilds the menu each time it opens. Every item is hidden first, and the menu is
        /// cancelled when the focused row holds no order, such as a pager row. Then items are shown
        /// according to the state. 再次购买ToolStripMenuItem is shown for every order.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = false;

            立即付款toolStripMenuItem.Visible = false;
            关闭交易toolStripMenuItem.Visible = false;
            物流查询toolStripMenuItem.Visible = false;
            退款toolStripMenuItem.Visible = false;
            取消退款toolStripMenuItem.Visible = false;
            删除记录toolStripMenuItem.Visible = false;
            确认收货toolStripMenuItem.Visible = false;
            延长收货ToolStripMenuItem.Visible = false;
            再次购买ToolStripMenuItem.Visible = false;
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null)
            {
                e.Cancel = true;
                return;
            }
            再次购买ToolStripMenuItem.Visible = true;

            switch (item.state)
            {
                case "1":
                    立即付款toolStripMenuItem.Visible = true;
                    关闭交易toolStripMenuItem.Visible = true;
                    break;
                // In state "3" the tracking item appears only when an express number exists, the
                // same check 物流查询toolStripMenuItem_Click makes.
                case "3":
                    if (!string.IsNullOrEmpty(item.express))
                    {
                        物流查询toolStripMenuItem.Visible = true;
                    }
                    确认收货toolStripMenuItem.Visible = true;
                    退款toolStripMenuItem.Visible = true;
                    延长收货ToolStripMenuItem.Visible = true;
                    break;
                case "2":
                    退款toolStripMenuItem.Visible = true;
                    break;
                case "4":
                    删除记录toolStripMenuItem.Visible = true;
                    break;
                case "5":
                    删除记录toolStripMenuItem.Visible = true;
                    break;
                case "6":
                    取消退款toolStripMenuItem.Visible = true;
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Enter opens the focused row through enter. When the list has exactly one row, Up and
        /// Down are suppressed, and focus moves to the form and back to the list.
        /// </summary>
        private void msListView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (msListView1.SelectedItems.Count < 1)
            {
                return;
            }

            if (e.KeyData == Keys.Enter)
            {
                e.SuppressKeyPress = true;

                enter();
            }
            else if (e.KeyData == Keys.Up)
            {
                if (msListView1.Items.Count == 1)
                {
                    e.SuppressKeyPress = true;
                    this.Focus();
                    msListView1.Focus();
                    return;
                }
            }
            else if (e.KeyData == Keys.Down)
            {
                if (msListView1.Items.Count == 1)
                {
                    e.SuppressKeyPress = true;
                    this.Focus();
                    msListView1.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by Enter and double-click. An order row opens its detail. A SkipPager row asks
        /// for a page number through inputPage and sends the request only when that returns true.
        /// Any other FYPager row sends its stored URL. These requests pass no CurrentData, so
        /// cbItemList starts a new one.
        /// </summary>
        private void enter()
        {
            if (msListView1.SelectedItems.Count < 1)
            {
                return;
            }

            object obj = msListView1.FocusedItem.Tag;
            if (obj is User.OrderItemList.List)
            {
                showOrderDetail();
                return;
            }

            if (obj is FYPager)
            {
                if (obj is SkipPager)
                {
                    MSSound.start();
                    SkipPager skipPager = obj as SkipPager;
                    if (skipPager.inputPage())
                    {
                        PublicElement.submit(skipPager.callbackData.currentUrl, skipPager.pm, true, cbItemList);
                        return;
                    }
                }
                else
                {
                    MSSound.navigation();
                    FYPager pager = obj as FYPager;
                    PublicElement.submit(pager.callbackData.currentUrl, pager.pm, true, cbItemList);
                    return;
                }
            }
        }

        /// <summary>
        /// Shows getOrderDetail for the focused order in a ContentForm titled with the item name,
        /// and disposes the window after it closes.
        /// </summary>
        private void showOrderDetail()
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null)
            {
                return;
            }

            string title = item.itemname + " - 订单详情";

            string orderDetail = getOrderDetail(item);
            ContentForm contentForm = new ContentForm(title, orderDetail);
            contentForm.ShowDialog();
            contentForm.Dispose();
        }

        private void getCancel(string id)
        {
            MainForm.myUser.cancel(id, cbError);
        }

        /// <summary>
        /// Shared reply handler for closing an order, cancelling a refund and deleting a record. On
        /// success errmsg is also shown, as an information box. Unlike the other refresh paths, it
        /// does not set curData.index, because setCurrentData already stored the row before the
        /// request was sent.
        /// </summary>
        private void cbError(AsyncRequest.CallBackData cbData)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);

                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    CurrentData curData = msListView1.moreData as CurrentData;

                    if (curData == null || curData?.currentPager == null || curData?.currentPager?.pm == null || string.IsNullOrEmpty(curData?.currentPager?.callbackData?.currentUrl))
                    {
                        orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                        return;
                    }

                    curData.active = true;
                    PublicElement.submit(curData.currentPager.callbackData.currentUrl, curData.currentPager.pm, true, cbItemList, true, curData);


                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
        }

        /// <summary>
        /// Deletion is allowed only for states "4" and "5", after a Yes confirmation that names the
        /// item.
        /// </summary>
        private void 删除记录toolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }


            if(item.state == "4" || item.state == "5") {

                if (MessageBox.Show(string.Format("确定要删除{0}的订单记录吗？", item.itemname), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }

                setCurrentData(msListView1.FocusedItem.Index);

                getDelSoldItem(item.id);


            }
        }

        /// <summary>
        /// Opens the product through MainForm.form.getItemDetail using itemid, not the order id,
        /// then saves the focused row with active set for the next reload.
        /// </summary>
        private void 再次购买ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.itemid))
            {
                return;
            }
            MainForm.form.getItemDetail(item.itemid);
            setCurrentData(msListView1.FocusedItem.Index);

        }


        /// <summary>
        /// Writes the row to refocus and the active flag into the list's current CurrentData.
        /// Returns false and changes nothing when the list has none, for example before the first
        /// reply arrives.
        /// </summary>
        private bool setCurrentData(int index = -1, bool active = true)
        {
            CurrentData curData = msListView1.moreData as CurrentData;

            if (curData == null)
            {
                return false;

            }

            curData.index = index;
            curData.active = active;

            return true;
        }

        /// <summary>
        /// Double-click in the list does the same as Enter.
        /// </summary>
        private void msListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            enter();
        }

        /// <summary>
        /// The designer sets KeyPreview, so these keys reach the form before the focused control.
        /// Escape closes the form, and Alt+Z and Alt+X move focus to the tabs or the list. Enter on
        /// the tabs moves focus to the list, and orderTabControl_Leave then reloads if the tab
        /// changed. Backspace in the list returns focus to the tabs.
        /// </summary>
        private void MyBuyForm1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }

            else if (e.KeyData == (Keys.Z | Keys.Alt))
            {
                e.SuppressKeyPress = true;
                this.Focus();
                orderTabControl.Focus();
                return;
            }


            else if (e.KeyData == (Keys.X | Keys.Alt))
            {
                e.SuppressKeyPress = true;
                this.Focus();
                msListView1.Focus();
                return;
            }
            else if (e.KeyData == Keys.Enter)
            {
                if (orderTabControl.Focused)
                {
                    e.SuppressKeyPress = true;
                    msListView1.Focus();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                // Refresh sends the current page again with focus on the first row, or reloads the
                // tab when no page is stored.
                e.SuppressKeyPress = true;
                PublicElement.tts.speak("刷新");

                CurrentData curData = msListView1.moreData as CurrentData;

                if (curData == null || curData?.currentPager == null || curData?.currentPager?.pm == null || string.IsNullOrEmpty(curData?.currentPager?.callbackData?.currentUrl))
                {
                    orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                    return;
                }
                curData.index = 0;
                curData.active = true;
                PublicElement.submit(curData.currentPager.callbackData.currentUrl, curData.currentPager.pm, true, cbItemList, true, curData);
                return;
            }
            else if (e.KeyCode == Keys.Back)
            {
                if (msListView1.Focused)
                {
                    e.SuppressKeyPress = true;
                    orderTabControl.Focus();
                    return;
                }
            }

        }

        /// <summary>
        /// Keeps the contact button visible only while the first selected row holds an order. Pager
        /// rows and an empty selection hide it.
        /// </summary>
        private void msListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            联系客服button.Visible = false;

            if (msListView1.SelectedItems.Count<1)
            {
                return;
            }

            if(!(msListView1.SelectedItems[0].Tag is User.OrderItemList.List))
            {
                return;
            }

            联系客服button.Visible = true;
        }

        private void msListView1_ItemActivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These button handlers call the menu handlers directly, so each menu handler's own focus
        /// and state checks still apply.
        /// </summary>
        private void immediatePaymentButton_Click(object sender, EventArgs e)
        {
            立即付款toolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void closingTransactionButton_Click(object sender, EventArgs e)
        {
            关闭交易toolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void logisticsQueryButton_Click(object sender, EventArgs e)
        {
            物流查询toolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void refundButton_Click(object sender, EventArgs e)
        {
            退款toolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void cancelRefundButton_Click(object sender, EventArgs e)
        {
            取消退款toolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void delRecordButton_Click(object sender, EventArgs e)
        {
            删除记录toolStripMenuItem_Click(null,EventArgs.Empty);
        }

        private void confirmReceiptButton_Click(object sender, EventArgs e)
        {
            确认收货toolStripMenuItem_Click(null,EventArgs.Empty);
        }

        /// <summary>
        /// Only plays a sound, so changing tabs does not reload by itself. The list reloads on a
        /// click, on leaving the tabs after a change, on load and in flush.
        /// </summary>
        private void orderTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            MSSound.navigation();
        }

        /// <summary>
        /// Clears the list and requests the first page for the selected tab's state code, with row
        /// 0 and active false. A null tab or Tag gives a null state, which is passed on as is.
        /// </summary>
        private void orderTabControl_SelectedIndexChanged2(object sender, EventArgs e)
        {
            msListView1.Items.Clear();

            string state = orderTabControl?.SelectedTab?.Tag?.ToString();


            CurrentData curData = new CurrentData();

            curData.index = 0;
            curData.active = false;
            getItemList(state,"",curData);
        }

        /// <summary>
        /// Hides the contact button before any rows exist, then loads the first tab, which is
        /// selected by default.
        /// </summary>
        private void MyBuyForm1_Load(object sender, EventArgs e)
        {
            
            msListView1_SelectedIndexChanged(null, EventArgs.Empty);
            orderTabControl_SelectedIndexChanged2(null,EventArgs.Empty);
        }

        /// <summary>
        /// Only for state "3". The confirmation shows shiptime_end as a formatted date and time
        /// before the request is sent.
        /// </summary>
        private void 延长收货ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.OrderItemList.List item = msListView1.FocusedItem?.Tag as User.OrderItemList.List;

            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }

            if (item.state != "3")
            {
                return;
            }

            if (MessageBox.Show(string.Format("确定要为{0}延长收货吗？ 系统默认将在{1}自动确认收货。", item.itemname, CommonFunctions.timestampToDateTime(item.shiptime_end).ToString("yyyy年MM月dd日HH时mm分ss秒")), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            soldItemShipTime(item.id);
        }

        /// <summary>
        /// A failure, including a reply that cannot be parsed, is shown with a prefixed message
        /// instead of the bare exception text. On success, focus returns to the list.
        /// </summary>
        private void soldItemShipTime(string soldItemID)
        {
            // The reply is handled on the form's thread. The list is not reloaded, so the shown
            // deadline only updates on the next refresh.
            MainForm.myUser.soldItemShipTime(soldItemID, new Action<AsyncRequest.CallBackData>((AsyncRequest.CallBackData cbData) => this.BeginInvoke(new Action(() => {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);

                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    msListView1.Focus();
                   

                } catch(Exception ex)
                {
                    MessageBox.Show(string.Format("延长收货失败\r\n{0}", ex.Message), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }


            }))));
        }

        private void extendedShipTimeButton_Click(object sender, EventArgs e)
        {
            延长收货ToolStripMenuItem_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Records which tab was selected when focus arrived, so orderTabControl_Leave can tell
        /// whether the user moved to a different tab.
        /// </summary>
        private void orderTabControl_Enter(object sender, EventArgs e)
        {
            if (orderTabControl.TabCount == 0)
            {
                return;
            }

            orderTabIndex = orderTabControl.SelectedIndex;

        }

        /// <summary>
        /// Reloads only when the selected tab differs from the one recorded on entry, so moving
        /// focus through the tabs without changing them sends no request.
        /// </summary>
        private void orderTabControl_Leave(object sender, EventArgs e)
        {
            if (orderTabControl.TabCount == 0)
            {
                return;
            }

            if (orderTabIndex == orderTabControl.SelectedIndex)
            {
                return;
            }

            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);

        }

        /// <summary>
        /// Records the current tab again before reloading, so the Leave that follows when focus
        /// moves on sees no change and does not load a second time.
        /// </summary>
        private void orderTabControl_Click(object sender, EventArgs e)
        {
            orderTabControl_Enter(null, EventArgs.Empty);
            orderTabControl_SelectedIndexChanged2(null,EventArgs.Empty);
        }

        /// <summary>
        /// Selects the first tab and reloads. Focusing the tabs before the list normally lets
        /// orderTabControl_Enter record tab 0, so the Leave caused by focusing the list does not
        /// reload again.
        /// </summary>
        private void flush()
        {
            if (orderTabControl.TabCount == 0)
            {
                return;
            }
            orderTabControl.SelectedIndex = 0;
            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
            orderTabControl.Focus();
            msListView1.Focus();

        }
    }
}
