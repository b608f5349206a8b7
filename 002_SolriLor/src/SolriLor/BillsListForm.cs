/*
 * Lets a shop owner browse bill records over a chosen period, see their totals, request a
 * withdrawal for that period and list past transfer requests. The year, month and day combo boxes
 * cascade: choosing a year fills the months, and choosing a month fills the days. A trailing
 * custom entry turns the month and day boxes into typed start and end dates. The filter button
 * turns these choices into a date range and calls getBillsList. Its reply fills the list view and
 * the statistics text box, and stores the server's start and end dates in startDate and endDate,
 * which the withdrawal button then reuses. Enter or a left double-click on a row opens a detail
 * dialog chosen by the type held in the row's Tag.
 */
using Newtonsoft.Json;
using Pellerio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolriLor
{
    /// <summary>
    /// 账单记录
    /// </summary>
    public partial class BillsListForm : Form
    {
        /// <summary>
        /// Start and end of the range reported by the last bills query that returned rows, as
        /// formatted by PublicElement.timestampToDateTimeString. Both are emptied at the start of
        /// every query, so the withdrawal button only proceeds once a query has filled them.
        /// </summary>
        string startDate;
        string endDate;
        public BillsListForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent has wired the event handlers, so setting the default
            // selections in init raises the SelectedIndexChanged handlers that fill the dependent
            // boxes.
            init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // The statistics box keeps only its heading and stays disabled until a bills query
            // returns rows.
            linkLabel1.Text = "【资金统计信息】";
            linkLabel1.Enabled = false;

            // 收支类型
            comboBox4.Items.Clear();
            // Each entry's type string is passed to the server as the revenue/expenditure filter:
            // empty for all, "+" for income, "-" for expenditure.
            comboBox4.Items.Add(new RevenueExpenditureType("全部", ""));
            comboBox4.Items.Add(new RevenueExpenditureType("收入", "+"));
            comboBox4.Items.Add(new RevenueExpenditureType("支出", "-"));
            comboBox4.SelectedIndex = 0;

            // Settlement filter values: empty for all, "1" for settled, "0" for unsettled.
            comboBox5.Items.Clear();
            comboBox5.Items.Add(new CompleteType("全部", ""));
            comboBox5.Items.Add(new CompleteType("已结算", "1"));
            comboBox5.Items.Add(new CompleteType("未结算", "0"));
            comboBox5.SelectedIndex = 0;

            comboBox1.Items.Clear();
            // One entry per year from 2020 through the current year, followed by the custom entry,
            // so index Count - 2 is the current year. With five year entries plus the custom one,
            // Count is 6 and index 4 is selected, which fills the months through
            // comboBox1_SelectedIndexChanged.
            for (int i = 2020; i <= DateTime.Now.Year; i++)
                comboBox1.Items.Add(new YearClass(i));

            //自定义选择日期时间段
            comboBox1.Items.Add(new DescriptionClass("自定义"));

            // 默认的年份选中今年
            comboBox1.SelectedIndex = comboBox1.Items.Count - 2; //默认今年，倒数第2位

            // Gives comboBox1 its accessible name once at start-up; the Leave handler updates it
            // afterwards.
            comboBox1_Leave(null, EventArgs.Empty);
        }

        private void BillsListForm_Load(object sender, EventArgs e)
        {

        }

        private void BillsListForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape closes it whichever control has focus.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 获取账单列表
        /// </summary>
        /// <param name="start">起始时间</param>
        /// <param name="end">截止时间</param>
        /// <param name="type">收支类型，+收入，-支出，不填表示全部</param>
        /// <param name="complete">结算类型，1已结算，0未结算，不填表示全部</param>
        /// <param name="callback">回调</param>
        public void getBillsList(string start = "", string end = "", string type = "", string complete = "", Action callback = null)
        {
            // Resets the view before the request, so a failed or empty reply leaves no stale rows
            // or totals behind.
            this.linkLabel1.Text = "【资金统计信息】";
            this.linkLabel1.Enabled = false;

            this.listView1.Clear();
            this.listView1.AccessibleName = "";

            // Cleared here so a withdrawal cannot use the previous query's range while this one is
            // pending or if it fails.
            startDate = "";
            endDate = "";
            Shop.getBillsList(start, end, type, complete, (cbData) =>
            {
                // The reply handler is queued onto the form's UI thread with BeginInvoke because
                // it updates controls.
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // A null or malformed reply makes the deserialization or the errno check
                        // throw; the catch below shows the exception message instead.
                        Shop.BillsList billsList = JsonConvert.DeserializeObject<Shop.BillsList>(cbData.content);
                        if (billsList.errno != 0)
                        {
                            MessageBox.Show(billsList?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        List<ListViewItem> tmpList = new List<ListViewItem>();
                        // Rows with a null item or an empty id are skipped. Each kept row shows
                        // the bill's content and stores the whole item in Tag for enter().
                        foreach (var item in billsList.list)
                        {
                            ListViewItem listViewItem = new ListViewItem();
                            if (!string.IsNullOrEmpty(item?.id))
                            {
                                listViewItem.Text = item.content;
                                listViewItem.Tag = item;
                                tmpList.Add(listViewItem);
                            }
                        }
                        // With no usable rows the list stays cleared and only a notice is shown,
                        // and startDate and endDate stay empty.
                        if (tmpList.Count > 0)
                        {
                            // A single column 888 wide, the same width as the list view itself.
                            listView1.setRange(tmpList.ToArray(), 0, false, true, listView1.arrayToColumns(new string[,] { { "账单", "888" } }), "资金", true, null);

                            // Totals are taken directly from the reply. The time range shown is
                            // the server's start_time and end_time, which may differ from the
                            // dates the user picked.
                            this.linkLabel1.Text = string.Format("\r\n【资金统计信息】\r\n时间： {0}—{1}\r\n总收入： ￥{2}\t\t总支出： ￥{3}\r\n已结算收入： ￥{4}\t\t已结算支出： ￥{5}\r\n未结算收入： ￥{6}\t\t未结算支出： ￥{7}\r\n支付手续费： ￥{8}\r\n可结算： ￥{9}\r\n"
                                , PublicElement.timestampToDateTimeString(billsList.start_time), PublicElement.timestampToDateTimeString(billsList.end_time)
                                , billsList.total_income, billsList.total_expenditure
                                , billsList.income_complete, billsList.expenditure_complete
                                , billsList.income, billsList.expenditure
                                , billsList.totalcost
                                , billsList.totalbills
                                );
                            this.linkLabel1.Enabled = true;

                            // The withdrawal range is set only here, so it matches the range shown
                            // in the statistics box.
                            startDate = PublicElement.timestampToDateTimeString(billsList.start_time);
                            endDate = PublicElement.timestampToDateTimeString(billsList.end_time);
                            callback?.Invoke();
                            listView1.Focus();
                        }
                        else
                        {
                            MessageBox.Show("暂无资金记录！");
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }));
            }, callback);
        }

        /// <summary>
        /// 提交转账申请
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void addTransfer(string start, string end)
        {
            // Sends the request and shows the server's message either way: with a warning icon
            // when errno is non-zero, otherwise with an information icon.
            Shop.addTransfer(start, end, (cbData) =>
            {
                try
                {
                    Shop.AddTransfer addTransfer = JsonConvert.DeserializeObject<Shop.AddTransfer>(cbData.content);
                    if (addTransfer.errno != 0)
                    {
                        MessageBox.Show(addTransfer?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(addTransfer.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }, null);
        }

        /// <summary>
        /// 查询转账记录
        /// </summary>
        public void getTransferList()
        {
            // The reply is handled on the UI thread through BeginInvoke.
            Shop.transferList((cbData) => this.BeginInvoke(new Action(() =>
            {
                try
                {
                    Shop.TransferList transfer = JsonConvert.DeserializeObject<Shop.TransferList>(cbData.content);
                    if (transfer.errno != 0)
                    {
                        MessageBox.Show(transfer.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // A null or empty list leaves the current bills view untouched and only shows
                    // a notice.
                    if (transfer.list == null || transfer.list.Length < 1)
                    {
                        MessageBox.Show("您的店铺还没有转账信息。", "提示");
                        return;
                    }
                    // Replaces the bills view. startDate and endDate are not changed, so the
                    // withdrawal button still uses the range of the last bills query.
                    this.listView1.Clear();
                    listView1.AccessibleName = "";
                    this.linkLabel1.Text = "【资金统计信息】";
                    this.linkLabel1.Enabled = false;
                    List<ListViewItem> tmpList = new List<ListViewItem>();
                    foreach (var item in transfer.list)
                    {
                        ListViewItem listViewItem = new ListViewItem();
                        // A status of 1 reads as settled; any other value reads as unsettled.
                        listViewItem.Text = item.status == 1 ? "已结算" : "未结算";
                        listViewItem.SubItems.Add(item.title);
                        // The subitems follow the order of the five columns set below: status,
                        // name, range, amount and request time.
                        listViewItem.SubItems.Add(string.Format("{0}—{1}", PublicElement.timestampToDateTimeString(item.start_time), PublicElement.timestampToDateTimeString(item.end_time)));
                        listViewItem.SubItems.Add(item.totalbills);
                        listViewItem.SubItems.Add(PublicElement.timestampToDateTimeString(item.create_time));

                        // Tag holds the transfer item so that enter() can recognise a transfer row
                        // and build its detail.
                        listViewItem.Tag = item;
                        tmpList.Add(listViewItem);
                    }
                    if (tmpList.Count > 0)
                    {
                        listView1.setRange(tmpList.ToArray(), 0, false, true, listView1.arrayToColumns(new string[,] { { "状态", "80" }, { "名称", "400" }, { "结算时间范围", "200" }, { "结算金额", "100" }, { "申请时间", "100" } }), "转账", true, null);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            })), null);
        }

        #region 选择时间
        //选择年份
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            object selectItem = this.comboBox1.SelectedItem;
            // The custom entry switches the month and day boxes to editable text fields. They are
            // prefilled with the first day of the current month and with today, and
            // selectButton_Click parses them later.
            if (selectItem is DescriptionClass)//自定义日期
            {
                label1.Text = "日期";
                label2.Text = "起始日期";
                comboBox2.Items.Clear();
                comboBox2.DropDownStyle = ComboBoxStyle.Simple;
                comboBox2.Text = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString("yyyy-MM-dd");
                label3.Text = "截止日期";
                comboBox3.Enabled = true;
                comboBox3.Items.Clear();
                comboBox3.DropDownStyle = ComboBoxStyle.Simple;
                comboBox3.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
            else if (selectItem is YearClass)//具体年份
            {
                // A concrete year restores the labels and drop-down lists, then rebuilds the month
                // list.
                this.label1.Text = "（ 年 ）：";
                this.label2.Text = "（ 月 ）：";
                this.comboBox2.Text = "";
                this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
                this.label3.Text = "（ 日 ）：";
                this.comboBox3.Text = "";
                this.comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
                this.comboBox2.Items.Clear();
                this.comboBox3.Items.Clear();
                // For past years all twelve months are listed and "不限" at index 0 stays selected.
                // For the current year the months stop at the current one, and lastMonth is turned
                // from a month number into that month's index.
                int toMonth = 12;
                int lastMonth = 0;
                var selectedYear = this.comboBox1.SelectedItem as YearClass;
                if (selectedYear.year == DateTime.Now.Year)
                {
                    toMonth = DateTime.Now.Month;
                    lastMonth = DateTime.Now.Month;
                }
                this.comboBox2.Items.Add(new DescriptionClass("不限"));
                for (int i = 1; i <= toMonth; i++)
                {
                    this.comboBox2.Items.Add(new MonthClass(i));
                    // "不限" sits at index 0, so month i lands at index i. With the current month 3
                    // the list is 不限, 1, 2, 3, and index 3 is selected.
                    if (i == lastMonth)
                    {
                        lastMonth = this.comboBox2.Items.Count - 1;
                    }
                }

                // Changing the month selection raises comboBox2_SelectedIndexChanged, which fills
                // the day box.
                this.comboBox2.SelectedIndex = lastMonth;
            }
        }
        //选择月份
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The day box is emptied and re-enabled first, so each exit below leaves it in a
            // consistent state.
            this.comboBox3.Items.Clear();
            this.comboBox3.Enabled = true;

            object yearItem = this.comboBox1.SelectedItem;
            object monthItem = this.comboBox2.SelectedItem;
            // No day list is built in custom mode, where the day box holds a typed end date.
            if (!(yearItem is YearClass))//具体年份
            {
                return;
            }
            // "不限" as the month means the whole year, so the day box is disabled.
            if (monthItem is DescriptionClass)//全月
            {
                this.comboBox3.Enabled = false;
                return;
            }
            if (monthItem is MonthClass)
            {
                int toDay = 0;
                // Days run up to today for the current month of the current year, and otherwise to
                // the month's length, for example 29 for February in a leap year.
                if ((yearItem as YearClass).year == System.DateTime.Now.Year)
                {
                    if ((monthItem as MonthClass).month == System.DateTime.Now.Month)
                    {
                        //当前年月
                        toDay = System.DateTime.Now.Day;
                    }
                    else
                    {
                        toDay = DateTime.DaysInMonth((yearItem as YearClass).year, (monthItem as MonthClass).month);
                    }
                }
                else
                {
                    toDay = DateTime.DaysInMonth((yearItem as YearClass).year, (monthItem as MonthClass).month);
                }
                this.comboBox3.Items.Add(new DescriptionClass("不限"));
                for (int i = 1; i <= toDay; i++)
                    this.comboBox3.Items.Add(new DayClass(i));

                // Index 0 is "不限", which means the whole month.
                this.comboBox3.SelectedIndex = 0;
            }
        }
        #endregion

        private void enter()
        {
            // FocusedItem is null when no row has focus; selected is then null and neither branch
            // runs.
            var selected = this.listView1.FocusedItem?.Tag;
            // The Tag type shows which list is on screen: bills rows carry Shop.BillsList.List and
            // transfer rows carry Shop.TransferList.List.
            if (selected is Shop.BillsList.List)//交易明细
            {
                Shop.BillsList.List listItem = selected as Shop.BillsList.List;
                // An empty solditemid does nothing. "0" means there is no linked order and shows a
                // notice. Any other id fetches the order detail.
                if (string.IsNullOrEmpty(listItem.solditemid))
                    return;
                else if (listItem.solditemid == "0")
                {
                    MessageBox.Show("该账单暂无数据！", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    getSoldDetail(listItem.solditemid);
                }
            }
            else if (selected is Shop.TransferList.List)//转账记录
            {
                var transferListItem = selected as Shop.TransferList.List;
                // The transfer detail is built locally from the row's item, without a new request.
                var form = new ContentForm("转账详情", getTransferDetail(transferListItem), 300, 300, false, false);
                form.ShowDialog();
                form.Dispose();
            }
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="solditemid"></param>
        public void getSoldDetail(string solditemid, object moreData = null)
        {
            // Fetches the order and shows its detail in a modal dialog that is disposed when
            // closed. Parsing or display errors are shown as a message.
            Shop.soldDetail(solditemid, (cbData) =>
            {
                try
                {
                    Shop.SoldDetail item = JsonConvert.DeserializeObject<Shop.SoldDetail>(cbData.content);
                    var form = new ContentForm(string.Format("{0} - 订单详情", item.itemname), getOrderDetail(item), 300, 300, false, false);
                    form.ShowDialog();
                    form.Dispose();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }, null);
        }

        /// <summary>
        /// Builds the order detail as labelled fields, one per line; a null item gives an empty
        /// string.
        /// </summary>
        private string getOrderDetail(Shop.SoldDetail item)
        {
            if (item == null)
                return "";
            string itemname = string.Format("商品名称： {0}", item.itemname);
            string pubtime = string.Format("购买日期： {0}", CommonFunctions.timestampToDateTime(item.pubtime));
            string state_str = string.Format("订单状态： {0}", item.state_str);
            // Each refund line gets its label only when a value is present. The format string
            // below adds its line break only in that case, so orders without a refund get no blank
            // lines.
            string refund_amount = item?.refund?.refund_amount;
            if (!string.IsNullOrEmpty(refund_amount))
                refund_amount = "退款金额： " + refund_amount;
            string refund_reason = item?.refund?.refund_reason;
            if (!string.IsNullOrEmpty(refund_reason))
                refund_reason = "退款原因： " + refund_reason;
            string serial = string.Format("订单号： {0}", item.serial);
            // Unit and total prices use the fixed-point format.
            string price = string.Format("商品单价： ￥{0:F}", item.price);
            string itemnum = string.Format("购买数量： {0}", item.itemnum);
            string totalprice = string.Format("商品总价： ￥{0:F}", item.totalprice);
            // Only "alipay" and "wxpay" get a name; any other value, including an empty one, shows
            // "(无)".
            string pay_type = string.Format("{0}", item.pay_type == "alipay" ? "支付宝" : (item.pay_type == "wxpay" ? "微信支付" : ""));
            pay_type = string.IsNullOrEmpty(pay_type) ? "(无)" : pay_type;
            pay_type = string.Format("支付方式： {0}", pay_type);
            string trade_no = string.Format("付款交易号： {0}", string.IsNullOrEmpty(item?.trade_no) ? "(无)" : item.trade_no);
            string express = string.Format("快递单号：{0}", string.IsNullOrEmpty(item?.express) ? "(无)" : item.express);
            string address = string.Format("收货地址： {0}", item.address);
            string additional = string.Format("附加内容： {0}", string.IsNullOrEmpty(item?.additional) ? "(无)" : item.additional);
            string username = string.Format("买家： {0}", item.username);
            string shiptime = "";
            // State "3" adds the automatic receipt time, wrapped in line breaks; other states add
            // nothing.
            if (item.state == "3")
            {
                shiptime = string.Format("系统默认收货时间： {0}", CommonFunctions.timestampToDateTime(item.shiptime_end));
            }
            return string.Format("\r\n{0}\r\n{1}\r\n{2}{3}{4}\r\n{5}\r\n{6}\r\n{7}\r\n{8}\r\n{9}\r\n{10}\r\n{11}\r\n{12}\r\n{13}\r\n{14}\r\n{15}"
, itemname, pubtime, state_str, string.IsNullOrEmpty(refund_amount) ? "" : "\r\n" + refund_amount, string.IsNullOrEmpty(refund_reason) ? "" : "\r\n" + refund_reason, serial, price, itemnum, totalprice, pay_type, trade_no, express, address, additional, username, string.IsNullOrEmpty(shiptime) ? "" : string.Format("\r\n{0}\r\n", shiptime));
        }

        /// <summary>
        /// Builds the transfer detail text from the list item alone: settlement figures first, then
        /// payment details. A null item gives an empty string.
        /// </summary>
        public string getTransferDetail(Shop.TransferList.List item)
        {
            if (item == null)
                return "";

            string Status = string.Format("【转帐信息】\r\n转账名称： {0}\r\n结算时间范围： {1}—{2}\r\n状态： {3}\r\n总收入： {4}\r\n总支出： {5}\r\n手续费: {6}\r\n应结算金额： {7}\r\n"
                , item.title
                , PublicElement.timestampToDateTimeString(item.start_time), PublicElement.timestampToDateTimeString(item.end_time)
                , item.status == 1 ? "已结算" : "未结算"
                , item.income
                , item.expenditure
                , item.totalcost
                , item.totalbills
                );
            // Any pay_type other than "alipay" is shown as "其它".
            string Payment = string.Format("转帐方式： {0}\r\n收款账户： {1}\r\n收款人： {2}\r\n申请时间： {3}\r\n 结算时间： {4}\r\n"
                , item.pay_type == "alipay" ? "支付宝" : "其它"
                , item.pay_identity
                , item.pay_name
                , PublicElement.timestampToDateTimeString(item.create_time)
                , PublicElement.timestampToDateTimeString(item.update_time)
                );

            return "\r\n" + Status + Payment;
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // SuppressKeyPress stops the Enter key from reaching the list view once it has
                // opened the detail.
                e.SuppressKeyPress = true;
                enter();
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left-button double-click opens the detail.
            if (e.Button == MouseButtons.Left)
                enter();
        }

        //提现
        private void transferButton_Click(object sender, EventArgs e)
        {
            DateTime beginDate, endDate;
            // The range comes from the startDate and endDate fields set by the last bills query,
            // not from the combo boxes. While those fields are empty, parsing fails and no request
            // is made.
            if (!DateTime.TryParse(startDate, out beginDate) || !DateTime.TryParse(this.endDate, out endDate))
            {
                MessageBox.Show("选择的提现日期不正确！");
                return;
            }

            // The confirmation shows the shop name from MainForm.myUser and the range as
            // displayed; choosing Cancel returns without a request.
            if (MessageBox.Show(string.Format("您是否确定要对{0}，时间为({1}到{2})期间的店铺资金进行提现申请？", MainForm.myUser.shop.name, this.startDate, this.endDate), "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != System.Windows.Forms.DialogResult.OK)
                return;
            // The dates are reformatted with the same yyyy/MM/dd pattern that the bills query
            // uses.
            this.addTransfer(beginDate.ToString("yyyy/MM/dd"), endDate.ToString("yyyy/MM/dd"));
        }

        private void transferRecord_Click(object sender, EventArgs e)
        {
            this.getTransferList();
        }

        private void comboBox1_Leave(object sender, EventArgs e)
        {
            // label1 reads either the year label or "日期" in custom mode, so the accessible name
            // follows the current mode.
            comboBox1.AccessibleName = label1.Text;
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 筛选
        /// </summary>
        private void selectButton_Click(object sender, EventArgs e)
        {
            // Turns the selections into an inclusive begin and end date. Any unexpected
            // combination returns without querying.
            object selectItem = this.comboBox1.SelectedItem;

            DateTime beginDate, endDate;
            if (selectItem is YearClass)
            {
                if (this.comboBox2.SelectedItem is MonthClass)
                {
                    if (this.comboBox3.SelectedItem is DayClass)
                    {
                        // A specific day gives a range whose begin and end are the same day.
                        beginDate = new DateTime((selectItem as YearClass).year, (this.comboBox2.SelectedItem as MonthClass).month, (this.comboBox3.SelectedItem as DayClass).day);
                        endDate = new DateTime((selectItem as YearClass).year, (this.comboBox2.SelectedItem as MonthClass).month, (this.comboBox3.SelectedItem as DayClass).day);
                    }
                    else if (this.comboBox3.SelectedItem is DescriptionClass)
                    {
                        // "不限" as the day covers the whole month, from day 1 to DaysInMonth, for
                        // example to 30 for April.
                        beginDate = new DateTime((selectItem as YearClass).year, (this.comboBox2.SelectedItem as MonthClass).month, 1);
                        endDate = new DateTime((selectItem as YearClass).year, (this.comboBox2.SelectedItem as MonthClass).month, DateTime.DaysInMonth((selectItem as YearClass).year, (this.comboBox2.SelectedItem as MonthClass).month));
                    }
                    else
                    {
                        return;
                    }
                }
                else if (this.comboBox2.SelectedItem is DescriptionClass)
                {
                    // "不限" as the month covers the whole year, from 1 January to 31 December.
                    beginDate = new DateTime((selectItem as YearClass).year, 1, 1);
                    endDate = new DateTime((selectItem as YearClass).year, 12, 31);
                }
                else
                {
                    return;
                }
            }
            else if (selectItem is DescriptionClass)
            {
                // In custom mode the typed text is parsed with the current culture, and each
                // failure puts focus back on the box that was wrong.
                if (!DateTime.TryParse(this.comboBox2.Text?.Trim(), out beginDate))
                {
                    MessageBox.Show("输入的起始日期有误，请重新输入。", "提示");
                    this.comboBox2.Focus();
                    return;
                }
                if (!DateTime.TryParse(this.comboBox3.Text?.Trim(), out endDate))
                {
                    MessageBox.Show("输入的截止日期有误，请重新输入。", "提示");
                    this.comboBox3.Focus();
                    return;
                }
                // A begin date after the end date is rejected; equal dates are allowed.
                if (DateTime.Compare(beginDate, endDate) > 0)
                {
                    MessageBox.Show("起始日期不能大于截止日期", "提示");
                    this.comboBox2.Focus();
                    return;
                }
            }
            else
            {
                return;
            }
            // init selects index 0 in both filter boxes, so each has a selected item whose type
            // string is sent as a filter.
            this.getBillsList(beginDate.ToString("yyyy/MM/dd"), endDate.ToString("yyyy/MM/dd"), (this.comboBox4.SelectedItem as RevenueExpenditureType).type, (this.comboBox5.SelectedItem as CompleteType).type);
        }

        /// <summary>
        /// 年份
        /// </summary>
        public class YearClass
        {
            /// <summary>
            /// A year entry; ToString supplies the text the combo box displays.
            /// </summary>
            public int year { get; set; }
            public YearClass(int year)
            {
                this.year = year;
            }
            public override string ToString()
            {
                return this.year.ToString();
            }
        }

        /// <summary>
        /// 月份
        /// </summary>
        public class MonthClass
        {
            public int month { get; set; }
            public MonthClass(int month)
            {
                this.month = month;
            }
            public override string ToString()
            {
                return this.month.ToString();
            }
        }

        /// <summary>
        /// 日
        /// </summary>
        public class DayClass
        {
            public int day { get; set; }
            public DayClass(int day)
            {
                this.day = day;
            }
            public override string ToString()
            {
                return this.day.ToString();
            }
        }

        /// <summary>
        /// 选项
        /// </summary>
        public class DescriptionClass
        {
            /// <summary>
            /// A non-date entry such as "不限" or "自定义". The handlers check for this type to
            /// recognise those choices.
            /// </summary>
            public string Description { get; set; }
            public DescriptionClass(string Description)
            {
                this.Description = Description;
            }
            public override string ToString()
            {
                return this.Description;
            }
        }

        /// <summary>
        /// 账单结算状态
        /// </summary>
        public class CompleteType
        {
            public string name { get; set; }
            /// <summary>
            /// The value sent to the server as the filter; name is the text displayed in the combo
            /// box.
            /// </summary>
            public string type { get; set; }//类型，1已结算，0未结算，不填表示全部

            public CompleteType(string name = "", string type = "")
            {
                this.name = name;
                this.type = type;
            }

            public override string ToString()
            {
                return this.name;
            }
        }

        /// <summary>
        /// 账单收入或支出
        /// </summary>
        public class RevenueExpenditureType : CompleteType
        {
            /// <summary>
            /// Reuses the name, type and ToString of CompleteType. The base receives empty strings,
            /// and the real values are assigned in the body.
            /// </summary>
            public RevenueExpenditureType(string name = "", string type = "") : base("", "")
            {
                this.name = name;
                this.type = type;
            }
        }
    }
}
