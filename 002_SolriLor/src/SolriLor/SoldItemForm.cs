/*
 * Shows a seller's sold orders in a list view filtered by order-state tabs, and lets the user act
 * on the focused order through a context menu, shortcut keys and a contact button. Loading goes
 * through getItemList to Shop.getSoldItemList, whose reply reaches cbItemList; it builds one row
 * per order, keeps the order object in the row's Tag and hands the rows plus a CurrentData
 * position record to msListView1.setRange. Each action that changes an order ends in a reload.
 * When the list view holds a CurrentData with a page URL and parameters, that same page is
 * resubmitted to cbItemList with the focused index kept; otherwise the selected tab is reloaded
 * from its first page. Server replies arrive through callbacks and are posted onto the UI thread
 * with BeginInvoke before any control or dialog is touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Pellerio;
using static SolriLor.ClassMembers;
using static SolriLor.Shop;
using static SolriLor.ShipConfirmForm;

namespace SolriLor
{
    public partial class SoldItemForm : Form
    {
        /// <summary>
        /// Tab index recorded when the tab strip gains focus; orderTabControl_Leave compares
        /// against it so a tab is only reloaded when the selection actually changed. -1 means the
        /// strip has not been entered yet.
        /// </summary>
        private int orderTabIndex = -1;
        public SoldItemForm()
        {
            // The tab pages must exist before their Tag values are set, so InitializeComponent
            // runs first.
            InitializeComponent();
            // Each tab's Tag holds the state code passed to the server as the filter; the
            // all-orders tab passes an empty state. The codes do not follow tab order: the refund
            // tab, fourth in the strip, uses "6", matching the mapping in getItemStateName.
            allTabPage.Tag = "";
            pendingPaymentTabPage.Tag = "1";
            PendingShipmentTabPage.Tag = "2";
            shippedTabPage.Tag = "3";
            pendingRefundTabPage.Tag = "6";
            transactionCompletedTabPage.Tag = "4";
            closingTransactionTabPage.Tag = "5";
        }
     
        private void 联系买家button_Click(object sender, EventArgs e)
        {
            // FocusedItem may be null or may be a pager row whose Tag is not an order; the as-cast
            // turns both cases into null and the method returns without a message.
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null || String.IsNullOrEmpty(selected?.uid))
            {
                return;
            }
            // A uid of "0" is refused with a warning instead of opening a chat, and so is the
            // logged-in user's own uid.
            if (selected?.uid == "0")
            {
                MessageBox.Show("不支持给该买家发送消息！", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (selected.uid == MainForm.myUser?.uid)
            {
                MessageBox.Show("不能给自己发送消息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The chat form is opened with the buyer's uid and name, a fixed label and the full
            // order text built by getOrderDetail.
            string sendContent = "一键发送订单信息";
            string orderInfo = getOrderDetail(selected);
            
            MsgControl.openChatForm(selected.uid, selected.username, sendContent, orderInfo);
        }
        /**
        <summary>
        获取店铺上架的商品列表
        </summary>
        <param name="page">查询页码</param>
        */
        private void getItemList(string state = "", string page = "", CurrentData curData = null)
        {
            // cbItemList is always the callback; curData is handed to the request alongside it,
            // and cbItemList looks for it in cbData.moreData to decide which row to focus.
            Shop.getSoldItemList(state, page, cbItemList, curData);
        }
        /**
        <summary>
        获取物品列表回调
        </summary>
        <param name="cbData">服务器响应数据</param>
        */
        private void cbItemList(AsyncRequest.CallBackData cbData)
        {
            // The reply may arrive off the UI thread, so parsing and all control updates are
            // posted with BeginInvoke; any exception inside, including a JSON parse failure, ends
            // in a message box rather than propagating.
            BeginInvoke(new Action(() => {
                try
                {

                    Shop.SoldItemList itemListJson = JsonConvert.DeserializeObject<Shop.SoldItemList>(cbData.content);

                    // An empty order list clears the view and announces it by speech; a failure of
                    // the speech call is swallowed so it cannot abort the update. Execution then
                    // continues, the loop adds no rows, and the code below still runs with an
                    // empty array.
                    if (itemListJson?.list?.Length < 1)
                    {
                        msListView1.Items.Clear();
                        msListView1_SelectedIndexChanged(null, EventArgs.Empty);
                        try
                        {
                            PublicElement.tts.speak("无", true);

                        }
                        catch
                        {

                        }
                    }
                    //创建列表对象
                    List<ListViewItem> listViewItems = new List<ListViewItem>();

                    // Subitems are added in the same order as the seven column headers: state
                    // text, item name, unit price, quantity, total, buyer name and purchase time
                    // converted from its timestamp. The order object goes into Tag, which every
                    // menu handler reads back through FocusedItem.
                    for (int i = 0; i < itemListJson.list.Length; i++)
                    {
                        ListViewItem item = new ListViewItem();
                        //状态
                        string state = "";
                        state = getItemStateName(itemListJson.list[i].state);

                        item.Text = state;

                        //商品
                        item.SubItems.Add(itemListJson.list[i].itemname);
                        item.SubItems.Add(itemListJson.list[i].price.ToString());
                        item.SubItems.Add(itemListJson.list[i].itemnum.ToString());
                        item.SubItems.Add(itemListJson.list[i].totalprice.ToString());
                        item.SubItems.Add(itemListJson.list[i].username);
                        item.SubItems.Add(CommonFunctions.timestampToDateTime(itemListJson.list[i].pubtime).ToString());
                        item.Tag = itemListJson.list[i];
                        listViewItems.Add(item);

                    }

                    // When the request carried no CurrentData, as with pager requests sent from
                    // enter(), a fresh one is made with its default index and active values.
                    CurrentData currentData = cbData.moreData as CurrentData;
                    if (currentData == null)
                    {
                        currentData = new CurrentData();
                    }

                    // FYPager.makePage receives the rows, the server's pager data and the raw
                    // callback; the pager it returns is stored so refresh paths can later resubmit
                    // the same page using its callbackData.currentUrl and pm.
                    currentData.currentPager = FYPager.makePage(listViewItems, itemListJson.pager, cbData);

                    // The saved index is clamped to the last row so a reload after rows disappear
                    // still targets an existing row. Example: index 4 with 4 rows returned gives
                    // 3; with no rows, index 0 gives -1; a saved -1 stays -1.
                    int index = currentData.index > listViewItems.Count - 1 ? listViewItems.Count - 1 : currentData.index;
                    bool active = currentData.active;
                    msListView1.setRange(listViewItems.ToArray(), index, false, active, null, "", true, currentData);
                    // The contact button's visibility is recomputed after the rows are replaced,
                    // since the selection may have changed.
                    msListView1_SelectedIndexChanged_1(null, EventArgs.Empty);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
            }));
        }

        /**
        <summary>
        获取订单状态
        </summary>
        */
        private string getItemStateName(string state)
        {
            // Maps a server state code to its display text; codes "1" to "6" are known and
            // anything else, including null, yields an empty string. The same codes are stored in
            // the tab Tags and tested by the menu handlers.
            string stateName = "";
            switch (state)
            {
                case "1":
                    stateName = "待付款";
                    break;
                case "2":
                    stateName = "待发货";
                    break;
                case "3":
                    stateName = "已发货";
                    break;
                case "4":
                    stateName = "交易完成";
                    break;
                case "5":
                    stateName = "关闭交易";
                    break;
                case "6":
                    stateName = "待退款";
                    break;
                default:
                    stateName = "";
                    break;
            }
            return stateName;
        }
        /**
        <summary>
        获取订单详情
        </summary>
        */
        private string getOrderDetail(Shop.SoldItemList.List item)
        {
            // A null order yields an empty string instead of a summary.
            if (item == null)
            {
                return "";
            }
            // Builds the multi-line order summary shared by the details dialog, the chat form and
            // the refund, edit and ship dialogs; lines are joined with CRLF and the text starts
            // with a line break.
            string itemName = $"商品名称： {item.itemname}";
            string date = $"购买日期： {CommonFunctions.timestampToDateTime(item.pubtime)}";
            string state = $"订单状态： {getItemStateName(item.state)}";
            // Refund amount and reason get a label only when present; a missing value leaves the
            // variable null or empty and its line is left out of the summary.
            string refundAmount = item?.refund?.refund_amount;
            if (!String.IsNullOrEmpty(refundAmount))
            {
                refundAmount = $"退款金额： " + refundAmount;
            }
            string refundReason = item?.refund?.refund_reason;
            if (!String.IsNullOrEmpty(refundReason))
            {
                refundReason = $"退款原因： " + refundReason;
            }
            string serial = $"订单号： {item.serial}";
            // The F format prints the price as fixed-point with the current culture's default
            // number of decimals.
            string itemPrice = $"商品单价： ￥{item.price:F}";
            string itemNumber = $"购买数量： {item.itemnum}";
            string totalPrice = $"商品总价： ￥{item.totalprice:F}";
            // Only "alipay" and "wxpay" have display names; any other pay_type, including null,
            // becomes the "(无)" placeholder. Trade number, tracking number and extra content use
            // the same placeholder when empty.
            string payType = $"{(item.pay_type == "alipay" ? "支付宝" : item.pay_type == "wxpay" ? "微信支付" : "")}";
            payType = String.IsNullOrEmpty(payType) ? "(无)" : payType;
            payType = $"支付方式： {payType}";

            string tradeNo = $"付款交易号： {(String.IsNullOrEmpty(item?.trade_no) ? "(无)" : item.trade_no)}";

            string express = $"快递单号：{(String.IsNullOrEmpty(item?.express) ? "(无)" : item.express)}";
            string address = $"收货地址： {item.address}";
            string additional = $"附加内容： {(String.IsNullOrEmpty(item?.additional) ? "(无)" : item.additional)}";
            string customer = $"买家： {item.username}";
            string shiptime_end = "";
            // The automatic-receipt time is only included for shipped orders, state "3".
            if (item.state == "3")
            {
                shiptime_end = $"系统默认收货时间： {CommonFunctions.timestampToDateTime(item.shiptime_end)}";
            }
            // Optional lines are spliced in with a leading CRLF only when non-empty, so absent
            // refund fields leave no blank lines; the receipt-time line is wrapped in CRLFs and
            // therefore follows a blank line after the buyer.
            string info = $"\r\n{itemName}\r\n{date}\r\n{state}{(!String.IsNullOrEmpty(refundAmount) ? "\r\n" + refundAmount : "")}{(!String.IsNullOrEmpty(refundReason) ? "\r\n" + refundReason : "")}\r\n{serial}\r\n{itemPrice}\r\n{itemNumber}\r\n{totalPrice}\r\n{payType}\r\n{tradeNo}\r\n{express}\r\n{address}\r\n{additional}\r\n{customer}\r\n{(!String.IsNullOrEmpty(shiptime_end) ? $"\r\n{shiptime_end}\r\n" : "")}";

            return info;
        }
        private void 订单详情toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null)
            {
                return;
            }
            string title = selected.itemname + " - 订单详情";
            string orderInfo = getOrderDetail(selected);

            ContentForm newForm = new ContentForm(title, orderInfo, 300, 300, true, false);
            newForm.ShowDialog();
        }

        private void 物流查询toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null || String.IsNullOrEmpty(selected?.id))
            {
                return;
            }

            // Tracking is only queried for shipped orders that have a tracking number; otherwise
            // the click does nothing. The second argument, item name and delivery address, is
            // passed to getExpressInfo, and cbExpress prints cbData.moreData above the tracking
            // text.
            if (selected.state == "3" && !string.IsNullOrEmpty(selected.express))
            {
                getExpress(selected.id, $"{selected.itemname}\r\n收货地址： {selected.address}\r\n");
            }
        }
        //查询快递信息
        void getExpress(string solditemid, string moreExpressInfo)
        {
            MainForm.myUser.getExpressInfo(solditemid, cbExpress, null, moreExpressInfo);
        }
        void cbExpress(AsyncRequest.CallBackData cbData)
        {
            BeginInvoke(new Action(() => {
                try
                {
                    User.Express json = JsonConvert.DeserializeObject<User.Express>(cbData.content);
                    // A non-zero errno shows the server's message; a successful reply with empty
                    // text gets its own notice instead of an empty dialog.
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (String.IsNullOrEmpty(json.text))
                    {
                        MessageBox.Show("暂无快递信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    ContentForm newForm = new ContentForm("快递信息", $"\r\n{cbData.moreData.ToString()}{json?.text}\r\n", 300, 300);
                    newForm.ShowDialog();
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
            }));
        }
        private void getDelSoldItem(string itemId)
        {
            // Deletion reuses cbError, which reports the server message and reloads the current
            // page on success.
            Shop.delSoldItem(itemId, cbError);
        }
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Every item is hidden first so nothing from the previous opening stays visible, then
            // only the actions that fit the focused order's state are shown. When nothing is
            // focused, or the focused row is a pager row, the menu is cancelled instead of opening
            // empty. The click handlers repeat their own state checks, so visibility is not the
            // only guard.
            e.Cancel = false;
            订单详情toolStripMenuItem.Visible = false;
            提醒付款toolStripMenuItem.Visible = false;
            编辑订单ToolStripMenuItem.Visible = false;
            物流查询toolStripMenuItem.Visible = false;
            编辑物流ToolStripMenuItem.Visible = false;
            立即发货toolStripMenuItem.Visible = false;
            确认退款toolStripMenuItem.Visible = false;
            删除记录toolStripMenuItem.Visible = false;
            延长收货ToolStripMenuItem.Visible = false;
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null)
            {
                e.Cancel = true;
                return;
            }
            订单详情toolStripMenuItem.Visible = true;
            // State "1" allows reminding and editing, "2" shipping, "3" logistics editing and
            // extending receipt plus tracking when a number exists, "6" refund confirmation, and
            // "4" or "5" deletion; case "4" falls through to "5".
            switch (selected.state)
            {
                case "1":
                    提醒付款toolStripMenuItem.Visible = true;
                    编辑订单ToolStripMenuItem.Visible = true;
                    break;
                case "2":
                    //未发货
                    立即发货toolStripMenuItem.Visible = true;
                    break;
                case "3":
                    //已发货
                    if (!String.IsNullOrEmpty(selected.express))
                    {
                        物流查询toolStripMenuItem.Visible = true;
                    }
                    编辑物流ToolStripMenuItem.Visible = true;
                    延长收货ToolStripMenuItem.Visible = true;
                    break;
                case "6":
                    //退款
                    确认退款toolStripMenuItem.Visible = true;
                    break;
                case "4":
                    //交易完成
                case "5":
                    //关闭交易
                    删除记录toolStripMenuItem.Visible = true;
                    break;
                default:
                    break;
            }
        }

        private void msListView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are ignored unless a row is selected.
            if (msListView1.SelectedItems.Count < 1)
            {
                return;
            }
            if (e.KeyData == Keys.Return)
            {
                // Enter is suppressed so the list does not handle it too, then acts like a
                // double-click through enter().
                e.SuppressKeyPress = true;
                enter();
            }
            else if (e.KeyData == Keys.Up)
            {
                // With a single row, Up and Down are swallowed and focus is moved to the form and
                // back to the list.
                if (msListView1.Items.Count == 1)
                {
                    e.SuppressKeyPress = true;//按键消息不再发送给其他控件，相当于屏蔽按键消息
                    Focus();
                    msListView1.Focus();
                }
            }
            else if (e.KeyData == Keys.Down)
            {
                if (msListView1.Items.Count == 1)
                {
                    e.SuppressKeyPress = true;//按键消息不再发送给其他控件，相当于屏蔽按键消息
                    Focus();
                    msListView1.Focus();
                }
            }
        }
        /// <summary>
        /// Opens the details dialog for an order row, or requests another page for a pager row.
        /// </summary>
        private void enter()
        {
            if (msListView1.SelectedItems.Count < 1)
            {
                return;
            }
            object tag = msListView1.FocusedItem.Tag;
            if (tag is Shop.SoldItemList.List)
            {
                订单详情toolStripMenuItem_Click(null, EventArgs.Empty);
            }
            else if (tag is FYPager)
            {
                // A SkipPager is only reached inside the FYPager branch and is tested first so it
                // is not handled as a plain pager; it asks for a page number, and nothing is sent
                // when inputPage returns false.
                if (tag is SkipPager)
                {
                    MSSound.start();
                    SkipPager pager = tag as SkipPager;
                    if (pager.inputPage())
                    {
                        // Pager submissions carry no CurrentData, so cbItemList creates a fresh
                        // one for the new page.
                        PublicElement.submit(pager.callbackData.currentUrl, pager.pm, true, cbItemList);
                    }
                }
                else
                {
                    MSSound.navigation();
                    FYPager pager = tag as FYPager;
                    PublicElement.submit(pager.callbackData.currentUrl, pager.pm, true, cbItemList);
                }
            }
        }
        private void getCancel(string id)
        {
            Shop.cancel(id, cbError);
        }
        /// <summary>
        /// Shared reply handler for deletion and cancellation requests. A non-zero errno shows the
        /// server message as a warning and leaves the list unchanged; success shows the message and
        /// reloads.
        /// </summary>
        private void cbError(AsyncRequest.CallBackData cbData)
        {
            BeginInvoke(new Action(() => {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Without a CurrentData holding a pager, its parameters and a URL, the page
                    // cannot be resubmitted, so the selected tab is reloaded from its start
                    // instead. Otherwise the same page is requested again with active set, keeping
                    // any index saved before the request, such as by setCurrentData in the delete
                    // handler.
                    CurrentData currentData = msListView1.moreData as CurrentData;
                    if (currentData == null || currentData?.currentPager == null || currentData?.currentPager?.pm == null || String.IsNullOrEmpty(currentData?.currentPager?.callbackData?.currentUrl))
                    {
                        orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                        return;
                    }
                    currentData.active = true;
                    PublicElement.submit(currentData.currentPager.callbackData.currentUrl, currentData.currentPager.pm, true, cbItemList, true, currentData);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
            }));
        }

        private void 删除记录toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null || String.IsNullOrEmpty(selected.id))
            {
                return;
            }
            //状态
            if (selected.state == "4" || selected.state == "5")
            {
                //交易完成
                //关闭交易
                if (MessageBox.Show($"确定要删除{selected.itemname}的订单记录吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                // The focused row index is saved into CurrentData before the request so the reload
                // in cbError returns near the deleted row. Example: deleting row 4 of rows 0 to 4
                // reloads 4 rows, and cbItemList clamps the focus to index 3. If no CurrentData
                // exists yet, cbError falls back to reloading the tab.
                setCurrentData(msListView1.FocusedItem.Index);
                getDelSoldItem(selected.id);
            }
        }

        private void 确认退款toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null || String.IsNullOrEmpty(selected?.id))
            {
                return;
            }
            //状态
            if (selected.state != "6")
            {
                return;
            }
            RefundConfirmForm newForm = new RefundConfirmForm(selected, getOrderDetail(selected));
            // Only when the refund dialog returns OK is the list reloaded, on the same page with
            // the focused row kept; any other result leaves the list as it is.
            if (newForm.ShowDialog() == DialogResult.OK)
            {
                CurrentData currentData = msListView1.moreData as CurrentData;
                if (currentData == null || currentData?.currentPager == null || currentData?.currentPager?.pm == null || String.IsNullOrEmpty(currentData?.currentPager?.callbackData?.currentUrl))
                {
                    orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                    return;
                }
                currentData.index = msListView1.FocusedItem.Index;
                currentData.active = true;
                PublicElement.submit(currentData.currentPager.callbackData.currentUrl, currentData.currentPager.pm, true, cbItemList, true, currentData);
            }
        }

        private void 编辑订单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null || String.IsNullOrEmpty(selected?.id))
            {
                return;
            }
            // Only pending-payment orders (state "1") can be edited; a dialog result other than OK
            // leaves the list untouched.
            if (selected.state != "1")
            {
                return;
            }
            OrderEditForm orderEditForm = new OrderEditForm(selected, getOrderDetail(selected));
            if (orderEditForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            CurrentData currentData = msListView1.moreData as CurrentData;
            if (currentData == null || currentData?.currentPager == null || currentData?.currentPager?.pm == null || String.IsNullOrEmpty(currentData?.currentPager?.callbackData?.currentUrl))
            {
                orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                return;
            }
            // The focused index is read after the modal dialog closes and stored so the reloaded
            // page refocuses the same row.
            currentData.index = msListView1.FocusedItem.Index;
            currentData.active = true;
            PublicElement.submit(currentData.currentPager.callbackData.currentUrl, currentData.currentPager.pm, true, cbItemList, true, currentData);
        }

        private void msListView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        private void msListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /**
        <summary>
        设置保存列表当前位置的类数据
        </summary>
        */
        private bool setCurrentData(int index = -1, bool active = true)
        {
            // Writes the row to refocus and whether focus should be active into the CurrentData
            // held by the list view. It returns false and changes nothing when the list has not
            // been loaded with one; the default index is -1.
            CurrentData currentData = msListView1.moreData as CurrentData;
            if (currentData == null)
            {
                return false;
            }
            currentData.index = index;
            currentData.active = active;
            return true;
        }

        private void msListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click behaves the same as Enter.
            enter();
        }

        private void 提醒付款toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (selected == null || String.IsNullOrEmpty(selected?.id))
            {
                return;
            }
            // Reminders are only sent for pending-payment orders.
            if (selected.state != "1")
            {
                return;
            }
            remindPay(selected.id);
        }

        private void 立即发货toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List item = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (item == null || String.IsNullOrEmpty(item?.id))
            {
                return;
            }
            // Only orders awaiting shipment (state "2") can be shipped. The carrier list is
            // fetched first; the local callback then opens ShipConfirmForm in SHIP mode with that
            // list and reloads the current page on OK.
            if (item.state != "2")
            {
                return;
            }
            // Runs on the UI thread because getExpresslist calls it from inside BeginInvoke, so it
            // may show dialogs directly; item is captured from the enclosing handler.
            void cbExpresslist(bool isOK, ExpressList elInfo)
            {
                if (isOK)
                {
                     //获取到快递列表
                    ShipConfirmForm shipConfirmForm = new ShipConfirmForm(item, TYPE.SHIP, getOrderDetail(item), elInfo.list);
                    if (shipConfirmForm.ShowDialog() == DialogResult.OK)
                    {
                        CurrentData currentData = msListView1.moreData as CurrentData;
                        if (currentData == null || currentData?.currentPager == null || currentData?.currentPager?.pm == null || String.IsNullOrEmpty(currentData?.currentPager?.callbackData?.currentUrl))
                        {
                            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                            return;
                        }
                        // FocusedItem is read again here, after the asynchronous fetch and the
                        // dialog, to decide which row to refocus.
                        currentData.index = msListView1.FocusedItem.Index;
                        currentData.active = true;
                        PublicElement.submit(currentData.currentPager.callbackData.currentUrl, currentData.currentPager.pm, true, cbItemList, true, currentData);
                    }
                }
                else
                {
                    MessageBox.Show(elInfo.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            getExpresslist(cbExpresslist);
        }
        /**
        <summary>
        获取快递公司列表
        </summary>
        */
        void getExpresslist(Action<bool, ClassMembers.ExpressList> callback)
        {
            // Fetches the carrier list and calls back on the UI thread: false with the parsed
            // reply when errno is non-zero, true when the list has entries. An empty or missing
            // list and any exception only show a message and skip the callback, so the caller's
            // dialog never opens.
            ClassMembers.getExpressList((AsyncRequest.CallBackData cbData) => this.BeginInvoke(new Action(() => {
                try
                {
                    ExpressList elInfo = JsonConvert.DeserializeObject<ExpressList>(cbData.content);
                    if (elInfo.errno != 0)
                    {
                        if (callback != null)
                        {
                            callback(false, elInfo);
                        }
                        return;
                    }
                    if (elInfo.list == null || elInfo.list.Length < 1)
                    {
                        MessageBox.Show("暂无快递公司数据！", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (callback != null)
                    {
                        callback(true, elInfo);
                    }
                }
                catch (Exception exp)
                {
                    
                    MessageBox.Show("获取快递公司列表数据失败！" + $"\r\n{exp.Message}");
                }
            })));
        }

        private void SoldItemForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys are seen before the focused control
            // handles them. Escape closes; Alt+Z and Alt+X move focus to the tab strip or the
            // list. Enter on the tab strip moves focus to the list, which raises
            // orderTabControl_Leave and so loads the chosen tab if it changed.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyData == (Keys.Z | Keys.Alt))
            {
                e.SuppressKeyPress = true;//按键消息不再发送给其他控件，相当于屏蔽按键消息
                Focus();
                orderTabControl.Focus();
            }
            else if (e.KeyData == (Keys.X | Keys.Alt))
            {
                e.SuppressKeyPress = true;//按键消息不再发送给其他控件，相当于屏蔽按键消息
                Focus();
                msListView1.Focus();
            }
            else if (e.KeyData == Keys.Return)
            {
                //回车
                if (orderTabControl.Focused)
                {
                    e.SuppressKeyPress = true;//按键消息不再发送给其他控件，相当于屏蔽按键消息
                    msListView1.Focus();
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 reloads the current page focusing the first row, or reloads the selected tab
                // when no page has been loaded yet.
                e.SuppressKeyPress = true;//按键消息不再发送给其他控件，相当于屏蔽按键消息
                PublicElement.tts.speak("刷新", true);
                CurrentData currentData = msListView1.moreData as CurrentData;
                if (currentData == null || currentData?.currentPager == null || currentData?.currentPager?.pm == null || String.IsNullOrEmpty(currentData?.currentPager?.callbackData?.currentUrl))
                {
                    orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                    return;
                }
                currentData.index = 0;
                currentData.active = true;
                PublicElement.submit(currentData.currentPager.callbackData.currentUrl, currentData.currentPager.pm, true, cbItemList, true, currentData);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Backspace in the list returns focus to the tab strip.
                if (msListView1.Focused)
                {
                    e.SuppressKeyPress = true;//按键消息不再发送给其他控件，相当于屏蔽按键消息
                    orderTabControl.Focus();
                }
            }
        }

        private void msListView1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // The contact button is hidden first and shown only when a row is both selected and
            // focused; whether that row is an order is checked later by 联系买家button_Click.
            联系买家button.Visible = false;
            if (msListView1.SelectedItems.Count < 1 || msListView1.FocusedItem == null)
            {
                //没有选择任何项
                return;
            }
            联系买家button.Visible = true;
        }

        private void 编辑物流ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List item = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            if (item == null || String.IsNullOrEmpty(item?.id))
            {
                return;
            }
            //已发货
            if (item.state != "3")
            {
                return;
            }

            void cbExpresslist(bool isOK, ExpressList elInfo)
            {
                if (isOK)
                {
                    //获取到快递列表
                    ShipConfirmForm shipConfirmForm = new ShipConfirmForm(item, TYPE.EDIT, getOrderDetail(item), elInfo.list);
                    if (shipConfirmForm.ShowDialog() == DialogResult.OK)
                    {
                        CurrentData currentData = msListView1.moreData as CurrentData;
                        if (currentData == null || currentData?.currentPager == null || currentData?.currentPager?.pm == null || String.IsNullOrEmpty(currentData?.currentPager?.callbackData?.currentUrl))
                        {
                            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
                            return;
                        }
                        currentData.index = msListView1.FocusedItem.Index;
                        currentData.active = true;
                        PublicElement.submit(currentData.currentPager.callbackData.currentUrl, currentData.currentPager.pm, true, cbItemList, true, currentData);
                    }
                }
                else
                {
                    MessageBox.Show(elInfo.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            getExpresslist(cbExpresslist);
        }

        //提醒付款
        void remindPay(string solditemid)
        {
            // The reply is parsed on the UI thread; success shows the server message and returns
            // focus to the list without reloading it.
            Shop.remindPay(solditemid, (AsyncRequest.CallBackData cbData) => {
                BeginInvoke(new Action(() => {
                    try
                    {
                        RemindPay json = JsonConvert.DeserializeObject<RemindPay>(cbData.content);
                        if (json.errno != 0)
                        {
                            MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        msListView1.Focus();
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message);
                    }
                }));
            }, null);
        }

        /**
        <summary>
        选中已售出物品选项卡改变
        </summary>
        */
        private void orderTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selected tab only plays a navigation sound; loading is done by
            // orderTabControl_Click or, for keyboard changes, by orderTabControl_Leave.
            MSSound.navigation();
        }

        /**
        <summary>
        选中已售出物品选项卡改变
        </summary>
        */
        private void orderTabControl_SelectedIndexChanged2(object sender, EventArgs e)
        {
            // Loads the selected tab from its first page: the list is cleared, the tab's Tag gives
            // the state code, and a fresh CurrentData with index 0 and active false is sent along.
            // With no selected tab the state is null.
            msListView1.Items.Clear();
            string state = orderTabControl?.SelectedTab?.Tag?.ToString();
            CurrentData currentData = new CurrentData();
            currentData.index = 0;
            currentData.active = false;
            getItemList(state, "", currentData);
        }

        private void SoldItemForm_Load(object sender, EventArgs e)
        {
            // The contact button is hidden before the first load, which then fetches the initially
            // selected all-orders tab.
            msListView1_SelectedIndexChanged_1(null, EventArgs.Empty);
            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
        }

        private void 延长收货ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Shop.SoldItemList.List selected = msListView1.FocusedItem?.Tag as Shop.SoldItemList.List;
            // Only shipped orders can have receipt extended; the confirmation shows the current
            // automatic-receipt time formatted from shiptime_end.
            if (selected == null || String.IsNullOrEmpty(selected?.uid))
            {
                return;
            }
            //已发货
            if (selected.state != "3")
            {
                return;
            }
            if (MessageBox.Show($"确定要为{selected.itemname}延长收货吗？ 系统默认将在{CommonFunctions.timestampToDateTime(selected.shiptime_end).ToString("yyyy年MM月dd日HH时mm分ss秒")}自动确认收货。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            soldItemShipTime(selected.id);

        }
        void soldItemShipTime(string soldItemID)
        {
            // On success the server message is shown and focus returns to the list; the row is not
            // reloaded, so its displayed deadline stays as loaded. Parse failures are reported
            // with a warning.
            MainForm.myUser.soldItemShipTime(soldItemID, (AsyncRequest.CallBackData cbData) => this.BeginInvoke(new Action(() => {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    msListView1.Focus();
                }
                catch (Exception exp)
                {
                    MessageBox.Show($"延长收货失败\r\n{exp.Message}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            })));
        }

        private void orderTabControl_Enter(object sender, EventArgs e)
        {
            // An empty tab strip is ignored; otherwise the selected index is remembered when the
            // strip gains focus.
            if (orderTabControl.TabCount == 0)
            {
                return;
            }
            orderTabIndex = orderTabControl.SelectedIndex;
        }

        private void orderTabControl_Leave(object sender, EventArgs e)
        {
            if (orderTabControl.TabCount == 0)
            {
                return;
            }
            // Reloads only when the selection changed while the strip had focus. Example: entering
            // on tab 0, arrowing to tab 2 and tabbing away compares 2 against 0 and loads state
            // "2"; leaving on the same tab loads nothing.
            if (orderTabIndex == orderTabControl.SelectedIndex)
            {
                return;
            }
            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
        }

        private void orderTabControl_Click(object sender, EventArgs e)
        {
            // A click records the current index before loading, so the Leave that follows finds it
            // unchanged and does not load the same tab a second time.
            orderTabControl_Enter(null, EventArgs.Empty);
            orderTabControl_SelectedIndexChanged2(null, EventArgs.Empty);
        }

   
    }
}
