/*
 * Lets the user check one or more listed shop items and returns them to the caller through
 * resultList. The constructor starts an asynchronous item request, and the reply is handled on the
 * form's thread through BeginInvoke. Only items with stop 0 and status 1 are shown, and each row's
 * Tag holds its ClassData.Item. Confirming copies the Tags of the checked rows into resultList and
 * closes the form. Cancel and Escape close the form without assigning resultList. Enter and left
 * double-click open a detail window for the focused item.
 */
using Newtonsoft.Json;
using Pellerio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class AddLiveItemForm : Form
    {
        /// <summary>
        /// 已经选择的商品列表
        /// </summary>
        public List<ClassData.Item> resultList { get; set; }

        /// <summary>
        /// The checked-count prefix is built on top of this text and removed again, so it must
        /// match the text the designer gives the button.
        /// </summary>
        private const string confirmButtonTitle = "确认添加(&O)";//确认按钮上的标题

        public AddLiveItemForm()
        {
            InitializeComponent();
            getItemList();//获取商品列表
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        private void getItemList()
        {
            //获取商品列表
            Shop.getItemList("", new Action<AsyncRequest.CallBackData>(cbData =>
            {
                // Control updates are posted to the form's thread with BeginInvoke instead of
                // being made directly inside the request callback.
                this.BeginInvoke(new Action(() =>
                {
                    // Any exception while reading the reply, such as null content or a null list,
                    // is caught below and shown in a message box.
                    try
                    {
                        //反序列化
                        ClassMembers.ItemLive mem = JsonConvert.DeserializeObject<ClassMembers.ItemLive>(cbData.content);
                        // A non-zero errno shows the server's message and stops, so the list keeps
                        // whatever it showed before.
                        if (mem.errno != 0)
                        {//获取出错
                            MessageBox.Show(mem.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (mem.list.Length == 0)
                        {
                            MessageBox.Show("还未上架商品，请至少上架一个商品后重试。", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        List<ListViewItem> lvil = new List<ListViewItem>();
                        for (int i = 0; i < mem.list.Length; i++)
                        {
                            // Rows that fail this filter are skipped without notice, so a
                            // non-empty reply can still add no rows at all.
                            if (mem.list[i].stop != 0 || mem.list[i].status != 1)
                            {
                                //继续下一个
                                continue;
                            }
                            ListViewItem li = new ListViewItem
                            {
                                Text = (mem.list[i].live_status == 1 ? "[讲解中] " : "") + (mem.list[i].live_num > 0 ? $"{mem.list[i].live_num} " : "") + mem.list[i].name
                            };
                            li.SubItems.Add(mem.list[i].price.ToString());
                            li.SubItems.Add(mem.list[i].click);
                            li.SubItems.Add(PublicElement.timestampToDateTimeString(mem.list[i].pubtime));
                            // addItem, showItemDetail and the context-menu check all read this Tag
                            // back as a ClassData.Item.
                            li.Tag = mem.list[i];
                            lvil.Add(li);
                        }
                        // If every item was filtered out, setRange is not called and the rows from
                        // any earlier load stay in place.
                        if (lvil.Count > 0)
                        {
                            // The column order must match the order in which the subitems were
                            // added above: name, price, click count and publish time.
                            msListView1.setRange(lvil.ToArray(), 0, false, false, msListView1.arrayToColumns(new string[,]
                            {
                            {"商品名称","200"},
                            {"商品价格","80"},
                            {"浏览量","80"},
                            {"上架时间","100"},
                            }), accessibleName: "商品");
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "获取商品失败");
                    }
                }));
            }), 0);
        }

        /// <summary>
        /// For example, with 3 rows checked the button reads "已选3项 确认添加(&amp;O)", and with none
        /// checked it shows the plain title again.
        /// </summary>
        private void msListView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            int checkedCount = msListView1.CheckedItems.Count;
            if (checkedCount > 0)
            {
                confirmButton.Text = string.Format("已选{0}项 {1}", checkedCount, confirmButtonTitle);
            }
            else
            {
                confirmButton.Text = confirmButtonTitle;
            }
        }

        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //语音播报单条消息提示
            try
            {
                // A speech failure is ignored, so the list still reloads.
                PublicElement.tts.speak("刷新", true);
            }
            catch { }
            getItemList();
        }

        #region 选择或取消选择操作

        /// <summary>
        /// Mode 0 checks every row and mode 1 unchecks every row. Any other value breaks out on the
        /// first row and changes nothing. Each change raises ItemChecked, which updates the button
        /// text. The loop is posted with BeginInvoke, so it runs after the current handler returns.
        /// </summary>
        private void selectItem(int mode)
        {
            //0 全选 1 取消全选
            if (msListView1.Items.Count < 1)
            {
                return;
            }
            this.BeginInvoke(new Action(() =>
            {
                for (int i = 0; i < msListView1.Items.Count; i++)
                {
                    if (mode == 0)
                    {
                        msListView1.Items[i].Checked = true;
                    }
                    else if (mode == 1)
                    {
                        msListView1.Items[i].Checked = false;
                    }
                    else
                    {
                        break;
                    }
                }
            }));
        }

        #endregion

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //全选或全不选
            int itemCount = msListView1.Items.Count;
            int checkedCount = msListView1.CheckedItems.Count;
            if (itemCount == 0)
            {
                return;
            }
            // Rows are unchecked only when every row is already checked. Otherwise all rows are
            // checked, so with 5 rows and 3 checked the menu checks all 5.
            if (itemCount == checkedCount && checkedCount > 0)
            {
                //取消全选
                selectItem(1);
                //播报语音
                try
                {
                    PublicElement.tts.speak("取消全选", true);
                }
                catch
                {
                }
            }
            else
            {
                //全选
                selectItem(0);
                //播报语音
                try
                {
                    PublicElement.tts.speak("全选", true);
                }
                catch
                {
                }
            }
        }

        private void confirmButton_Click(object sender, EventArgs e)
        {
            addItem();
        }

        private void addItem()
        {
            // With nothing checked, the form stays open and focus returns to the list.
            if (msListView1.CheckedItems.Count < 1)
            {
                MessageBox.Show("请至少选择一个商品", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                msListView1.Focus();
                return;
            }
            List<ClassData.Item> list = new List<ClassData.Item>();
            for (int i = 0; i < msListView1.CheckedItems.Count; i++)
            {
                // A checked row whose Tag is not a ClassData.Item is left out of the result.
                ClassData.Item item = msListView1.CheckedItems[i]?.Tag as ClassData.Item;
                if (item != null)
                {
                    list.Add(item);
                }
            }
            // resultList is assigned only here, so a form closed any other way leaves it null
            // unless it was set elsewhere.
            this.resultList = list;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The menu always opens, but the select-all entry is shown only when the focused row
            // holds a ClassData.Item. Refresh stays visible in every case.
            e.Cancel = false;
            全选ToolStripMenuItem.Visible = false;
            if (!(msListView1.FocusedItem?.Tag is ClassData.Item))
            {
                return;
            }
            全选ToolStripMenuItem.Visible = true;
        }

        private void AddLiveItemForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape before the list does.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        private void msListView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                showItemDetail();
            }
        }

        private void showItemDetail()
        {
            // Nothing opens unless a row is focused and its Tag is a ClassData.Item.
            ClassData.Item item = msListView1.FocusedItem?.Tag as ClassData.Item;
            if (item == null)
            {
                return;
            }
            string text = $@"
【基本信息】
商品名称： {item?.name}
销售价格： ￥{item?.price}		商品原价： ￥{item?.costprice}
浏览次数： {item?.click}次		已售出： {item?.soldnum}件		库存剩余： {item?.inventory}件
商品分类： {item?.catename}		上架时间： {PublicElement.timestampToDateTimeString(item?.pubtime)}

【商品介绍】
{item?.detail}
";
            //显示详细信息
            ContentForm cf = new ContentForm("商品详情", text, 300, 300, true, false);
            // The detail window is modal, so the user returns to the list after closing it.
            cf.ShowDialog();
        }

        private void msListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left-button double-click opens the details.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            showItemDetail();
        }

        private void msListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
