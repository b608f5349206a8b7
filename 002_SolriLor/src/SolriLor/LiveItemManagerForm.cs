/*
 * A Windows Forms window that manages the product list for a live broadcast, and it works in two
 * modes chosen by the online flag. Offline, add, delete, sort, show/hide and clear only change the
 * local list view. Online, the same actions call Shop.top, topClear, tops or gateway and then
 * reload the list from the server through getItemLive. One instance is kept in a static field, so
 * showForm reuses it and closeForm tears it down without prompts. LiveEvent is attached to
 * PublicElement.liveDelegate on construction and removed on close, so live-state changes from
 * elsewhere switch the buttons and the mode through setComponentStatus.
 */
using Newtonsoft.Json;
using static Pellerio.AsyncRequest;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolriLor
{
    public class LiveItemManagerForm : Form
    {
        /// <summary>
        /// The single shared instance used by showForm and closeForm; a null or disposed value
        /// means a new form must be built.
        /// </summary>
        private static LiveItemManagerForm lmForm;
        /// <summary>
        /// When true, FormClosing returns at once, so a close started by closeForm, including the
        /// one made from inside FormClosing itself, does not ask the live-status question again.
        /// </summary>
        public bool isSilence = false;//是否静默关闭
        /// <summary>
        /// True only while is_live is 1; set solely by setComponentStatus, and every menu action
        /// branches on it between server requests and local-only edits.
        /// </summary>
        private bool online;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each row's Tag holds the ClassData.Item it was built from, and every handler reads the
        /// product back through Tag rather than from the row text.
        /// </summary>
        private Pellerio.MSListView msListView1;
        private System.Windows.Forms.Button 开播Button;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 添加商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 隐显商品ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示全部ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 隐藏全部ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 排序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 讲解中ToolStripMenuItem;
        private System.Windows.Forms.Button 推送开播通知button;
        private System.Windows.Forms.Button 结束直播Button;

        public LiveItemManagerForm()
        {
            InitializeComponent();
            // is_live == 1 maps to 1 and any other value, including null, maps to 0, so a form
            // opened outside a broadcast starts offline with only the start button shown.
            this.setComponentStatus(PublicElement.liveInfo.is_live == 1 ? 1 : 0);//初始化组件显示状态
            //初始化商品列表视图
            this.msListView1.setColumns(this.msListView1.arrayToColumns(new string[,] {
                { "商品名称","200"},
                { "商品价格","80"},
                { "浏览量","80"},
                { "上架时间","100"}
            }));

            // LiveEvent is added only when PublicElement.hasLiveDelegate reports it absent,
            // pairing with the removal in FormClosed so the shared delegate holds it at most once
            // from this form.
            if(!PublicElement.hasLiveDelegate(LiveEvent))
            {
                PublicElement.liveDelegate += LiveEvent;
            }

            this.getItemLive();//获取商品
            this.getItemLive();
        }

        /// <summary>
        /// Detaches LiveEvent so the shared delegate no longer calls into a closed form.
        /// </summary>
        private void LiveItemManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (PublicElement.hasLiveDelegate(LiveEvent))
            {
                PublicElement.liveDelegate -= LiveEvent;
            }
        }

        /// <summary>
        /// 公用静态容器显示表单
        /// </summary>
        public static void showForm()
        {
            // IsDisposed covers a form closed by the user, where the static field still points at
            // the old disposed instance.
            if (LiveItemManagerForm.lmForm == null || lmForm.IsDisposed)
            {
                LiveItemManagerForm.lmForm = new LiveItemManagerForm();
                lmForm.Show();
            }
            else
            {
                // An open window is brought forward instead of being duplicated.
                LiveItemManagerForm.lmForm.Focus();
            }
        }

        public static void closeForm()
        {
            if (LiveItemManagerForm.lmForm != null)
            {
                // Set before Close so FormClosing skips its prompt.
                LiveItemManagerForm.lmForm.isSilence = true;
                LiveItemManagerForm.lmForm.Close();
                LiveItemManagerForm.lmForm.Dispose();
                // Cleared so the next showForm builds a fresh form.
                LiveItemManagerForm.lmForm = null;
            }
        }

        /// <summary>
        /// 直播事件回调
        /// </summary>
        /// <param name="item"></param>
        private void LiveEvent(ClassMembers.NewLiveItem item)
        {
            // Forwards the event's is_live value, so a null value leaves the form unchanged.
            this.setComponentStatus(item.is_live);
        }

        /// <summary>
        /// 设置组件显示状态
        /// </summary>
        /// <param name="isLive"></param>
        private void setComponentStatus(int? isLive)
        {
            // A null value changes nothing. Otherwise all three buttons are hidden first, and then
            // only the ones for the state are shown. A value other than 0 or 1 leaves online false
            // and all buttons hidden.
            if (isLive != null)
            {
                this.online = isLive == 1 ? true : false;
                this.开播Button.Visible = false;//开播按钮
                this.推送开播通知button.Visible = false;//推送开播通知按钮
                this.结束直播Button.Visible = false;//结束直播按钮
                if (isLive == 0)
                {
                    this.开播Button.Visible = true;//开播按钮显示
                    msListView1.AccessibleName = "编辑商品";//列表视图无障碍名称设置
                }
                else if (isLive == 1)
                {
                    this.推送开播通知button.Visible = true;
                    this.结束直播Button.Visible = true;
                    msListView1.AccessibleName = "直播商品";//列表视图无障碍名称设置
                }
            }
        }

        /// <summary>
        /// 获取直播商品
        /// </summary>
        private void getItemLive()
        {
            // Requests the server list, and then runs all handling through BeginInvoke so the list
            // view is only touched on the form's thread.
            Shop.getItemLive((CallBackData cbData) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // Parse errors, and a null reply object, land in the catch below and show
                        // the exception message.
                        Shop.ItemLive rItemLive = JsonConvert.DeserializeObject<Shop.ItemLive>(cbData.content);
                        if (rItemLive.errno != 0)
                        {//获取直播商品返回错误
                            MessageBox.Show(rItemLive.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        //获取当前焦点的项目
                        string focusItemId = (this.msListView1.FocusedItem != null && this.msListView1.FocusedItem.Tag is ClassData.Item) ?
                            (this.msListView1.FocusedItem.Tag as ClassData.Item).id : "";
                        // The focused product's id and index are captured before Clear, so focus
                        // can follow the same product after the reload. For example, if the
                        // focused id "17" was at row 3 and now sits at index 1, selectIndex
                        // becomes 1. If id 17 is gone, the old index 3 is kept and clamped below.
                        int selectIndex = string.IsNullOrEmpty(focusItemId) ? 0 : this.msListView1.FocusedItem.Index;

                        // The view is cleared before the empty check, so an empty server list
                        // leaves an empty view.
                        this.msListView1.Items.Clear();
                        if (rItemLive.list == null || rItemLive.list.Length == 0)
                        {//数据空
                            if (this.msListView1.Focused)
                            { this.msListView1.Focus(); }//重新获取焦点以描述
                            this.Focus();
                            return;
                        }

                        List<ListViewItem> all = new List<ListViewItem>();
                        for (int i = 0; i < rItemLive.list.Length; i++)
                        {//循环添加直播商品列表信息
                            ListViewItem li = this.setListViewItem(rItemLive.list[i]);
                            all.Add(li);

                            // Matching is by id only, so the last list entry with that id wins if
                            // ids repeat.
                            if (!string.IsNullOrEmpty(focusItemId) && focusItemId == rItemLive.list[i].id)
                            {//选中位置
                                selectIndex = i;
                            }
                        }

                        if (all.Count > 0)
                        {//更新列表控件
                            // Keeps the restored index inside the new list; for example, an old
                            // index of 5 with 3 new rows becomes 2.
                            if (selectIndex < 0)
                            {
                                selectIndex = 0;
                            }
                            else if (selectIndex >= all.Count)
                            {
                                selectIndex = all.Count - 1;
                            }

                            // All rows are handed to MSListView.setRange in one call, together
                            // with the clamped focus index.
                            this.msListView1.setRange(all.ToArray(), selectIndex, false, true);

                            if (this.msListView1.Focused)
                            { this.msListView1.Focus(); }//重新获取焦点以描述
                            this.Focus();
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, "获取商品失败");
                    }
                }));
            });
        }

        /// <summary>
        /// 公用置顶商品接口
        /// </summary>
        /// <param name="cb"></param>
        private void top(string itemId, string liveStatus = "", string liveNum = "", string sortLive = "", string liveStatusClear = "", string isView = "", Action<bool> cb = null)
        {
            // Wraps Shop.top and turns the reply into cb(true) on errno 0 or cb(false) after
            // showing errmsg. If the reply cannot be parsed, only the message box appears and cb
            // is never called, so callers' refresh and speech steps do not run.
            Shop.top(itemId, liveStatus, liveNum, sortLive, liveStatusClear, isView, (CallBackData cbData) =>
            {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        if (cb != null)
                        { cb(false); }
                        return;
                    }

                    if (cb != null)
                    { cb(true); }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "提示");
                }
            });
        }

        /// <summary>
        /// 一键清空讲解
        /// </summary>
        /// <param name="cb"></param>
        private void topClear(Action<bool> cb = null)
        {
            // Same reply handling as top: errno decides cb(true) or cb(false), and a parse failure
            // calls no callback.
            Shop.topClear((CallBackData cbData) =>
            {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        if (cb != null)
                        { cb(false); }
                        return;
                    }

                    if (cb != null)
                    { cb(true); }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "提示");
                }
            });
        }

        /// <summary>
        /// 开播
        /// </summary>
        private void 开播Button_Click(object sender, EventArgs e)
        {
            // Starts the broadcast with the default isNotify true, so a successful start is
            // followed by a push notification.
            this.startLive();
        }

        /// <summary>
        /// 获取将要提交置顶的json字符串
        /// </summary>
        /// <param name="pm">附加属性（会添加或覆盖当前的对象属性）</param>
        /// <param name="selectMode">0 不筛选  1 仅处理选中项 2 非处理选中项(仅建议显隐使用)</param>
        /// <returns></returns>
        private string getTopSJsonData(Shop.TopsChild_json pm = null, int selectMode = 0)
        {
            // A null pm means no overrides: every field comes from the row's own item.
            if (pm == null)
            { pm = new Shop.TopsChild_json(); }

            int iLen = this.msListView1.Items.Count;
            // An empty list yields an empty string rather than a JSON array.
            if (iLen < 1)
            { return ""; }

            List<Shop.TopsChild_json> resultList = new List<Shop.TopsChild_json>();
            for (int i = 0; i < iLen; i++)
            {
                // Rows whose Tag is not an Item are skipped and do not take a sort number.
                if (!(this.msListView1.Items[i].Tag is ClassData.Item item))
                { continue; }

                if (selectMode == 1 && !this.msListView1.Items[i].Selected)
                { continue; }//排除非选中项

                if (selectMode == 2 && this.msListView1.Items[i].Selected)
                { continue; }//排除选中的项

                Shop.TopsChild_json topItem = new Shop.TopsChild_json();
                {//必填
                    // int.Parse throws on a non-numeric id, and nothing in this method catches it.
                    topItem.itemid = int.Parse(item.id);
                    // Each pm field overrides the item's value only when it is non-null, so
                    // liveSetAllItemView can change is_view alone.
                    topItem.is_view = pm.is_view == null ? item.is_view : pm.is_view;
                    topItem.live_num = pm.live_num == null ? item.live_num : pm.live_num;
                    topItem.live_status = pm.live_status == null ? item.live_status : pm.live_status;
                    // Without an override, sort_live is the 1-based position among the included
                    // rows. For rows A, B (selected) and C with selectMode 2, A gets 1 and C gets
                    // 2.
                    topItem.sort_live = pm.sort_live == null ? (resultList.Count + 1) : pm.sort_live;
                }

                resultList.Add(topItem);
            }

            string data = "";
            // A serialization failure yields an empty string.
            try { data = Newtonsoft.Json.JsonConvert.SerializeObject(resultList.ToArray()); } catch { }
            return data;
        }

        /// <summary>
        /// 开播
        /// </summary>
        /// <param name="isNotify">是否需要推送通知</param>
        private void startLive(bool isNotify = true)
        {
            // Starting requires at least one product row.
            if (this.msListView1.Items.Count < 1)
            {
                MessageBox.Show("请先添加商品再试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Sends every row, numbered in its current on-screen order. On errno 0 the view is
            // cleared and reloaded, and the notification is pushed when isNotify is true.
            Shop.tops(getTopSJsonData(), (CallBackData cbData) =>
            {
                Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                if (json.errno != 0)
                {
                    MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                this.msListView1.Items.Clear();
                this.getItemLive();//重新获取直播商品

                if (isNotify)
                {
                    // Reuses the notify button handler, which calls gateway("1").
                    this.推送开播通知button_Click(null, EventArgs.Empty);
                }
            });
        }

        private void 添加商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manager is hidden while the modal AddLiveItemForm is open. resultList is read
            // after Dispose, so only that list's contents are used.
            this.Hide();
            AddLiveItemForm aForm = new AddLiveItemForm();
            aForm.ShowDialog();
            aForm.Dispose();
            this.Show();

            if (aForm.resultList == null || aForm.resultList.Count < 1)
            { return; }


            // Comparing counts shows whether anything was actually added after addLiveItem dropped
            // duplicates.
            int oldCount = this.msListView1.Items.Count;
            //添加直播商品
            this.addLiveItem(aForm.resultList);
            if (oldCount < this.msListView1.Items.Count)
            {//添加项存在
                try { PublicElement.tts.speak("添加完成"); } catch { }
                // While live, the whole list, new rows included, is pushed to the server through
                // startLive without a second notification.
                if (this.online)
                { this.startLive(false); }
            }

            this.msListView1.Focus();
        }

        /// <summary>
        /// 添加商品到商品列表
        /// </summary>
        /// <param name="list"></param>
        private void addLiveItem(List<ClassData.Item> list)
        {
            // A null or empty list adds nothing.
            if (list == null || list.Count < 1)
            { return; }

            // Removes from the caller's list each product already shown, matching by id. For
            // example, with ids 1 and 2 on screen and 2 and 3 incoming, only 3 is appended. Each
            // shown row removes at most one incoming copy.
            for (int i = 0; i < this.msListView1.Items.Count; i++)
            {//排除可能已添加商品
                if (!(this.msListView1.Items[i]?.Tag is ClassData.Item item))
                { continue; }

                int existIndex = this.compareItem(item, list);
                if (existIndex > -1)
                {
                    //删除已存商品
                    list.RemoveAt(existIndex);
                }
            }

            //添加商品项
            ListViewItem li = null;
            for (int i = 0; i < list.Count; i++)
            {
                li = this.setListViewItem(list[i]);
                this.msListView1.Items.Add(li);
            }
        }

        /// <summary>
        /// 设置商品项
        /// </summary>
        /// <param name="item">商品对象</param>
        /// <returns></returns>
        private ListViewItem setListViewItem(ClassData.Item item)
        {
            // The row text prefixes status markers onto the name. A hidden item with live_status
            // 1, live_num 5 and name Tea reads "隐藏 [讲解中] 5 Tea". The sub-items fill the price,
            // views and listed-time columns.
            ListViewItem li = new ListViewItem()
            {
                Text = (item.is_view == 0 ? "隐藏 " : "") + (item.live_status == 1 ? "[讲解中] " : "") + (item.live_num > 0 ? $"{item.live_num} " : "") + item.name,
                SubItems ={
                    //必须和声明的列顺序一致
                    item.price.ToString(),//商品现价
                    item.click,//浏览量
                    PublicElement.timestampToDateTimeString( item.pubtime)//上架时间
                },
                Tag = item
            };
            return li;
        }

        /// <summary>
        /// 比较对商品项是否存在某个列表中
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemList"></param>
        /// <returns></returns>
        private int compareItem(ClassData.Item item, List<ClassData.Item> itemList)
        {
            // Linear search by id that returns the first match, or -1 when none matches.
            int foundIndex = -1;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (item.id == itemList[i].id)
                {
                    foundIndex = i;
                    break;
                }
            }
            return foundIndex;
        }

        private void 排序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sorting needs a focused row that carries an Item.
            if (!(this.msListView1.FocusedItem?.Tag is ClassData.Item))
            { return; }

            int oldIndex = this.msListView1.FocusedItem.Index;
            int newIndex = 0;

            InputBox ipb;
            // Repeats the prompt until a 1-based position from 1 to the row count is entered.
            // Empty input cancels, and non-numeric input parses to 0, which is rejected with the
            // message.
            while (true)
            {
                ipb = new InputBox("商品排序", "请输入需要插入的位置");
                ipb.ShowDialog();
                if (string.IsNullOrEmpty(ipb.value))
                { return; }

                int.TryParse(ipb.value, out newIndex);//非数字按0处理

                int len = this.msListView1.Items.Count;
                if (newIndex > 0 && newIndex <= len)
                {
                    break;//合法位置输入
                }

                MessageBox.Show($"插入的位置不能大于商品总数{len}或小于1");
            }

            if (this.online)
            {//直播中排序
                // While live, the target row's sort_live becomes the new sort value, with the
                // typed position as a fallback. When moving down (oldIndex < newIndex - 1), 1 is
                // added. For example, focus at index 0 and input 3, where row 2 has sort_live 3,
                // sends 4.
                int liveSortIndex = this.msListView1.Items[newIndex - 1]?.Tag is ClassData.Item wItem ? wItem.sort_live : newIndex;
                if (oldIndex < newIndex - 1)
                { liveSortIndex += 1; }//顺序移动了，补差值

                liveSort(this.msListView1.FocusedItem, liveSortIndex);
            }
            else
            {//本地排序
                // Offline, the 1-based input is converted to a 0-based index.
                LocalSort(oldIndex, newIndex - 1);
            }

        }

        /// <summary>
        /// 本地商品排序
        /// </summary>
        /// <param name="oldIndex"></param>
        /// <param name="newIndex"></param>
        /// <returns>排序成功的项</returns>
        private int LocalSort(int oldIndex, int newIndex)
        {
            int iLen = this.msListView1.Items.Count;
            // Returns -1 for an empty list or an out-of-range target.
            if (iLen < 1 || newIndex < 0 || newIndex >= iLen)
            { return -1; }

            if (oldIndex == newIndex)
            { return newIndex; }//原位置

            // The row is removed first and then inserted at newIndex in the shortened list. For
            // rows A B C D, moving A from 0 to 2 gives B C A D.
            ListViewItem li = this.msListView1.Items[oldIndex];
            this.msListView1.Items[oldIndex].Remove();//移除旧位置

            //添加到新的位置
            if (oldIndex < newIndex)
            {//顺序往后移动
                this.msListView1.Items.Insert(newIndex, li);
            }
            else
            {
                this.msListView1.Items.Insert(newIndex, li);
            }

            // Focus follows the moved row.
            this.msListView1.Items[newIndex].Focused = true;

            return newIndex;
        }

        /// <summary>
        /// 直播中商品排序
        /// </summary>
        /// <param name="li"></param>
        /// <param name="newIndex"></param>
        private void liveSort(ListViewItem li, int newIndex)
        {
            // A row without an Item, or a sort value below 1, is ignored.
            if (!(li?.Tag is ClassData.Item item) || newIndex < 1)
            { return; }

            //置顶商品
            Action<bool> cb = new Action<bool>((bool b) =>
            {
                if (b)
                {
                    this.getItemLive();
                    try { PublicElement.tts.speak("设置成功"); } catch { }
                }
            });

            // Resends the item's current live_status, live_num and is_view with the new sort
            // value, leaving the clear flag blank.
            this.top(item.id, item.live_status.ToString(), item.live_num.ToString(), newIndex.ToString(), "", item.is_view.ToString(), cb);
        }
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassData.Item selectedItem = this.msListView1.FocusedItem?.Tag as ClassData.Item;
            if (selectedItem == null)
            { return; }

            DialogResult result = MessageBox.Show("是否确实要删除" + selectedItem.name, "确认删除",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result != DialogResult.Yes)
            { return; }

            // The focused row is removed on the server while live, or only locally otherwise.
            if (this.online)
            { this.liveDelItem(this.msListView1.FocusedItem); }
            else
            { this.localDelItem(this.msListView1.FocusedItem); }
        }

        /// <summary>
        /// 本地删除选中项（不区分选中项）
        /// </summary>
        private void localDelItem(ListViewItem li)
        {
            // The index is taken before removal. Focus then moves to the row that slid into that
            // spot, or to the new last row if the removed row was last.
            int selectIndex = li.Index;
            this.msListView1.Items.Remove(li);

            int len = this.msListView1.Items.Count;
            if (len < 1)
            { return; }

            if (selectIndex >= len)
            { selectIndex = len - 1; }
            else if (selectIndex < 0)
            { selectIndex = 0; }

            this.msListView1.Items[selectIndex].Focused = true;
        }

        /// <summary>
        /// Sends only the id and the sort value, leaving status, number and visibility blank, and
        /// reloads the list on success.
        /// </summary>
        private void liveDelItem(ListViewItem li)
        {
            ClassData.Item item = li?.Tag as ClassData.Item;
            if (item == null)
            { return; }

            Action<bool> cb = new Action<bool>((bool b) =>
            {
                if (b)
                {
                    this.getItemLive();
                    try { PublicElement.tts.speak("设置成功"); } catch { }
                }
            });

            string sortLive = "0";//删除该商品
            this.top(item.id, "", "", sortLive, "", "", cb);
        }

        private void 清空ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.msListView1.Items.Count < 1)
            { return; }

            DialogResult result = MessageBox.Show("是否确实要清空商品列表", "确认清空",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result != DialogResult.Yes)
            { return; }

            if (this.online)
            { this.liveClearItem(); }
            else
            { this.localClearItem(); }
        }

        private void localClearItem()
        {
            this.msListView1.Items.Clear();
        }

        /// <summary>
        /// Clears on the server through topClear; on success it speaks and then reloads from the
        /// server.
        /// </summary>
        private void liveClearItem()
        {
            Action<bool> cb = new Action<bool>((bool b) =>
              {
                  if (b)
                  {
                      try { PublicElement.tts.speak("清空"); } catch { }
                      this.getItemLive();
                  }
              });

            this.topClear(cb);
        }

        private void 隐显商品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassData.Item selectedItem = this.msListView1.FocusedItem?.Tag as ClassData.Item;
            if (selectedItem == null)
            { return; }

            // An is_view of 1 toggles to hidden; any other value toggles to shown.
            bool willIsView = selectedItem.is_view == 1 ? false : true;
            if (this.online)
            { this.liveSetItemView(this.msListView1.FocusedItem, willIsView); }
            else
            { this.localSetItemView(this.msListView1.FocusedItem, willIsView); }
        }

        /// <summary>
        /// 本地隐显某项
        /// </summary>
        /// <param name="li"></param>
        /// <param name="isView"></param>
        private void localSetItemView(ListViewItem li, bool isView)
        {
            if (!(li?.Tag is ClassData.Item item))
            { return; }

            // Changes the shared Item in place. The rebuilt row takes the same object as its Tag,
            // so the data and the row text stay in step.
            item.is_view = isView ? 1 : 0;
            int index = li.Index;
            this.msListView1.Items[index] = this.setListViewItem(item);//覆盖原有位置
            this.msListView1.Items[index].Focused = true;//选中该项
        }

        /// <summary>
        /// 设置某项的显隐
        /// </summary>
        /// <param name="li"></param>
        /// <param name="isView">true 显示 false隐藏</param>
        private void liveSetItemView(ListViewItem li, bool isView)
        {
            ClassData.Item item = li?.Tag as ClassData.Item;
            if (item == null)
            { return; }

            Action<bool> cb = new Action<bool>((bool b) =>
              {
                  if (b)
                  {
                      this.getItemLive();
                      try { PublicElement.tts.speak(isView ? "显示" : "隐藏"); } catch { }
                  }
              });

            // Keeps the item's status, number and sort position, changing only visibility.
            this.top(item.id, item.live_status.ToString(), item.live_num.ToString(), item.sort_live.ToString(), "",
                   isView ? "1" : "0", cb);
        }

        /// <summary>
        /// 本地隐显全部
        /// </summary>
        /// <param name="isView"></param>
        private void localSetAllItemView(bool isView)
        {
            int iLen = this.msListView1.Items.Count;
            if (iLen < 1)
            { return; }

            // Saved because localSetItemView moves focus to each row in turn; restored after the
            // loop.
            int focusedIndex = this.msListView1.FocusedItem != null ? this.msListView1.FocusedItem.Index : 0;
            for (int i = 0; i < iLen; i++)
            {//设置为隐藏
                this.localSetItemView(this.msListView1.Items[i], isView);
            }

            this.msListView1.Items[focusedIndex].Focused = true;//焦点返回
        }

        /// <summary>
        /// 直播中隐藏全部
        /// </summary>
        /// <param name="isView"></param>
        private void liveSetAllItemView(bool isView)
        {
            // Overrides only is_view, so every row is sent through tops with its own status and
            // number and its on-screen position as sort_live.
            Shop.TopsChild_json pm = new Shop.TopsChild_json() { is_view = isView ? 1 : 0 };
            Shop.tops(this.getTopSJsonData(pm), (CallBackData cbData) =>
              {
                  Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                  if (json.errno != 0)
                  {
                      MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      return;
                  }
                  this.getItemLive();//刷新列表
              });
        }

        private void 显示全部ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.msListView1.Items.Count < 1)
            { return; }

            if (this.online)
            { this.liveSetAllItemView(true); }
            else
            { this.localSetAllItemView(true); }

        }

        private void 隐藏全部ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.msListView1.Items.Count < 1)
            { return; }

            if (this.online)
            { this.liveSetAllItemView(false); }
            else
            { this.localSetAllItemView(false); }

        }

        private void 讲解中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Marking a product as being presented applies only while live.
            if (!this.online)
            { return; }

            ClassData.Item selectedItem = this.msListView1.FocusedItem?.Tag as ClassData.Item;
            if (selectedItem == null)
            { return; }

            // Toggles: a status of 1 is cleared to "0", and any other status becomes "1".
            string liveStatus = selectedItem.live_status == 1 ? "0" : "1";

            Action<bool> cb = new Action<bool>((bool b) =>
              {
                  if (b)
                  {
                      this.getItemLive();
                      try { PublicElement.tts.speak(liveStatus == "1" ? "讲解中" : "取消讲解中"); } catch { }
                  }
              });

            // Sends "1" both for liveStatusClear and for isView, so the item is sent as visible
            // whatever its current is_view.
            this.top(selectedItem.id, liveStatus, selectedItem.live_num.ToString(), selectedItem.sort_live.ToString(), "1", "1", cb);
        }

        private void 推送开播通知button_Click(object sender, EventArgs e)
        {
            //成功回调
            Action<bool> cb = new Action<bool>((bool b) =>
            {
                if (b)
                 {
                     try { PublicElement.tts.speak("直播通知推送成功"); } catch { }
                 }
            });

            // Passes "1" to gateway, the start value in its own doc comment.
            this.gateway("1", cb);
        }

        /// <summary>
        /// 直播开关通知
        /// </summary>
        /// <param name="isLive">1 开始直播 0 结束直播 其他值 获取直播基础内容</param>
        /// <param name="cb"></param>
        private void gateway(string isLive = "", Action<bool> cb = null)
        {
            // Same reply handling as top: errno decides cb(true) or cb(false), and a parse failure
            // shows the message with no callback.
            Shop.gateway(isLive, (CallBackData cbData) =>
            {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (cb != null)
                        { cb(false); }
                        return;
                    }

                    if (cb != null)
                    { cb(true); }

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "提示");
                }
            });
        }

        private void 结束直播Button_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("确定结束直播吗？", "提示",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result != DialogResult.Yes)
            { return; }

            this.LeaveLive();
        }

        /// <summary>
        /// 离开直播
        /// </summary>
        private void LeaveLive(Action successCb = null)
        {
            // The delete question is asked only when the shared PublicElement.liveInfo.list has
            // entries; it does not look at the rows in this view.
            bool isDelLiveItem = false;
            if (PublicElement.liveInfo.list != null && PublicElement.liveInfo.list.Length > 0)
            { isDelLiveItem = true; }

            if (isDelLiveItem)
            {
                DialogResult result = MessageBox.Show("结束后是否同时删除所有直播商品？", "提示",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result != DialogResult.Yes)
                { isDelLiveItem = false; }
            }

            // Steps chain on success only: gateway end, speech, then topClear if chosen, reload,
            // and finally successCb. Any failing step stops the chain, so successCb never runs
            // after a failure.
            Action<bool> cb = new Action<bool>((bool b) =>
              {
                  if (b)
                  {
                      try { PublicElement.tts.speak("直播结束"); } catch { }

                      if (isDelLiveItem)
                      {
                          Action<bool> cb0 = new Action<bool>((bool b1) =>
                          {
                              if (b1)
                              {
                                  this.getItemLive();
                                  if (successCb != null) { successCb(); }
                              }
                          });

                          this.topClear(cb0);
                      }
                      else
                      {
                          if (successCb != null) { successCb(); }
                      }
                  }
              });

            // "0" tells the gateway that the live has ended.
            this.gateway("0", cb);
        }

        /// <summary>
        /// Hides every conditional item and then shows them by state. Add-product is never hidden.
        /// Whole-list items need at least one row, per-item items need a focused Item, and the
        /// presenting toggle also needs online.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            this.删除ToolStripMenuItem.Visible = false;
            this.清空ToolStripMenuItem.Visible = false;
            this.隐显商品ToolStripMenuItem.Visible = false;
            this.显示全部ToolStripMenuItem.Visible = false;
            this.隐藏全部ToolStripMenuItem.Visible = false;
            this.排序ToolStripMenuItem.Visible = false;
            this.讲解中ToolStripMenuItem.Visible = false;
            if (this.msListView1.Items.Count > 0)
            {
                this.清空ToolStripMenuItem.Visible = true;
                this.显示全部ToolStripMenuItem.Visible = true;
                this.隐藏全部ToolStripMenuItem.Visible = true;
            }

            ClassData.Item selectedItem = this.msListView1.FocusedItem?.Tag as ClassData.Item;
            if (selectedItem != null)
            {
                this.删除ToolStripMenuItem.Visible = true;
                this.排序ToolStripMenuItem.Visible = true;
                this.隐显商品ToolStripMenuItem.Visible = true;

                // The label names the action the click will take, the opposite of the current
                // visibility.
                if (selectedItem.is_view == 1)
                {
                    this.隐显商品ToolStripMenuItem.Text = "隐藏该商品(Ctrl+回车)";//显示中
                }
                else
                {
                    this.隐显商品ToolStripMenuItem.Text = "显示该商品(Ctrl+回车)";//已隐藏
                }

                if (this.online)
                {
                    this.讲解中ToolStripMenuItem.Visible = true;
                    if (selectedItem.live_status == 1)
                    {
                        this.讲解中ToolStripMenuItem.Text = "取消讲解中状态";
                    }
                    else
                    {
                        this.讲解中ToolStripMenuItem.Text = "标记讲解中状态";
                    }
                }
            }
        }

        /// <summary>
        /// KeyData includes modifiers, so Enter alone and Ctrl+Enter are separate matches.
        /// SuppressKeyPress keeps the list view from also handling each handled key.
        /// </summary>
        private void msListView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {//查看商品详情
                this.showItemDetail();
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyData == (Keys.Enter | Keys.Control))
            {
                this.隐显商品ToolStripMenuItem_Click(null, EventArgs.Empty);
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyData == (Keys.X | Keys.Control))
            {
                this.讲解中ToolStripMenuItem_Click(null, EventArgs.Empty);
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyData == (Keys.S | Keys.Control))
            {
                this.排序ToolStripMenuItem_Click(null, EventArgs.Empty);
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyData == (Keys.Home | Keys.Control))
            {
                this.显示全部ToolStripMenuItem_Click(null, EventArgs.Empty);
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyData == (Keys.End | Keys.Control))
            {
                this.隐藏全部ToolStripMenuItem_Click(null, EventArgs.Empty);
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyData == Keys.Delete)
            {//删除商品
                this.删除ToolStripMenuItem_Click(null, EventArgs.Empty);
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyData == (Keys.Delete | Keys.Alt))
            {
                this.清空ToolStripMenuItem_Click(null, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }

        }

        private void LiveItemManagerForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+X moves focus to the list and back to the form, and the key press is suppressed.
            if (e.KeyData == (Keys.X | Keys.Alt))
            { this.msListView1.Focus(); this.Focus(); e.SuppressKeyPress = true; return; }

            // Alt+Esc closes through the normal path, so FormClosing still asks when live.
            if (e.KeyData == (Keys.Escape | Keys.Alt))
            {
                this.Close();
            }
        }

        private void LiveItemManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes started by closeForm skip the question.
            if (this.isSilence) { return; }

            // The question appears only when the shared liveInfo reports is_live 1; otherwise the
            // close simply proceeds.
            if (PublicElement.liveInfo.is_live == 1)
            {
                //询问是否确实离开
                DialogResult result = MessageBox.Show("正在直播中，是否退出？点击是可退出直播，点击否关闭页面而不退出直播，点击取消回到商品直播管理页面。", "确认退出",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {//彻底关闭
                    // Yes lets this close proceed now. closeForm runs again only after LeaveLive's
                    // whole chain succeeds.
                    Action sfun = new Action(() => { LiveItemManagerForm.closeForm(); });
                    this.LeaveLive(sfun);
                    e.Cancel = false;
                    return;
                }
                else if (result == DialogResult.No)
                {//关闭不退出直播
                    // No closes and disposes through closeForm and clears the static field without
                    // ending the broadcast.
                    LiveItemManagerForm.closeForm();
                    return;
                }

                // Cancel, or any other answer, keeps the form open.
                e.Cancel = true;
            }
        }

        private void msListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click opens the details.
            if (e.Button == MouseButtons.Left)
            { this.showItemDetail(); }
        }

        private void showItemDetail()
        {
            ClassData.Item selectedItem = this.msListView1.FocusedItem?.Tag as ClassData.Item;
            if (selectedItem == null)
            { return; }

            // Builds a plain-text detail sheet from the item's fields, converting pubtime through
            // timestampToDateTimeString.
            string viewContent = $"\r\n【基本信息】\r\n商品名称： {selectedItem?.name}\r\n" +
                $"销售价格： ￥{selectedItem?.price}\t\t商品原价： ￥{selectedItem?.costprice}\r\n" +
                $"浏览次数： {selectedItem?.click}次\t\t已售出： {selectedItem?.soldnum}件\t\t库存剩余： {selectedItem?.inventory}件\r\n" +
                $"商品分类： {selectedItem?.catename}\t\t上架时间： {PublicElement.timestampToDateTimeString(selectedItem?.pubtime)}\r\n" +
                $"\r\n【商品介绍】\r\n{selectedItem?.detail}\r\n";
            // Shown modally, so the list keeps its focus state until the sheet closes.
            ContentForm cf = new ContentForm("商品详情", viewContent, 300, 300);
            cf.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, so disposing it frees the menu with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The start and notify buttons share the point (15, 483) because
        /// setComponentStatus shows only one of them at a time. KeyPreview lets the form's KeyDown
        /// see keys before the list does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.开播Button = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.添加商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐显商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.讲解中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示全部ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐藏全部ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.排序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.推送开播通知button = new System.Windows.Forms.Button();
            this.结束直播Button = new System.Windows.Forms.Button();
            this.msListView1 = new Pellerio.MSListView();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // 开播Button
            // 
            this.开播Button.Location = new System.Drawing.Point(15, 483);
            this.开播Button.Name = "开播Button";
            this.开播Button.Size = new System.Drawing.Size(75, 23);
            this.开播Button.TabIndex = 2;
            this.开播Button.Text = "开播(&S)";
            this.开播Button.UseVisualStyleBackColor = true;
            this.开播Button.Click += new System.EventHandler(this.开播Button_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "上下文";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加商品ToolStripMenuItem,
            this.隐显商品ToolStripMenuItem,
            this.讲解中ToolStripMenuItem,
            this.显示全部ToolStripMenuItem,
            this.隐藏全部ToolStripMenuItem,
            this.排序ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.清空ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(190, 180);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 添加商品ToolStripMenuItem
            // 
            this.添加商品ToolStripMenuItem.AccessibleDescription = "Ctrl + O";
            this.添加商品ToolStripMenuItem.Name = "添加商品ToolStripMenuItem";
            this.添加商品ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            this.添加商品ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.添加商品ToolStripMenuItem.Text = "添加商品(&O)";
            this.添加商品ToolStripMenuItem.Click += new System.EventHandler(this.添加商品ToolStripMenuItem_Click);
            // 
            // 隐显商品ToolStripMenuItem
            // 
            this.隐显商品ToolStripMenuItem.AccessibleDescription = "Ctrl +回车";
            this.隐显商品ToolStripMenuItem.Name = "隐显商品ToolStripMenuItem";
            this.隐显商品ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.隐显商品ToolStripMenuItem.Text = "显示该商品 ";
            this.隐显商品ToolStripMenuItem.Click += new System.EventHandler(this.隐显商品ToolStripMenuItem_Click);
            // 
            // 讲解中ToolStripMenuItem
            // 
            this.讲解中ToolStripMenuItem.AccessibleDescription = "Ctrl + X";
            this.讲解中ToolStripMenuItem.Name = "讲解中ToolStripMenuItem";
            this.讲解中ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.讲解中ToolStripMenuItem.Text = "标记讲解中";
            this.讲解中ToolStripMenuItem.Click += new System.EventHandler(this.讲解中ToolStripMenuItem_Click);
            // 
            // 显示全部ToolStripMenuItem
            // 
            this.显示全部ToolStripMenuItem.AccessibleDescription = "Ctrl + 行首";
            this.显示全部ToolStripMenuItem.Name = "显示全部ToolStripMenuItem";
            this.显示全部ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.显示全部ToolStripMenuItem.Text = "全部显示";
            this.显示全部ToolStripMenuItem.Click += new System.EventHandler(this.显示全部ToolStripMenuItem_Click);
            // 
            // 隐藏全部ToolStripMenuItem
            // 
            this.隐藏全部ToolStripMenuItem.AccessibleDescription = "Ctrl + 行尾";
            this.隐藏全部ToolStripMenuItem.Name = "隐藏全部ToolStripMenuItem";
            this.隐藏全部ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.隐藏全部ToolStripMenuItem.Text = "全部隐藏";
            this.隐藏全部ToolStripMenuItem.Click += new System.EventHandler(this.隐藏全部ToolStripMenuItem_Click);
            // 
            // 排序ToolStripMenuItem
            // 
            this.排序ToolStripMenuItem.AccessibleDescription = "Ctrl + S";
            this.排序ToolStripMenuItem.Name = "排序ToolStripMenuItem";
            this.排序ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.排序ToolStripMenuItem.Text = "排序";
            this.排序ToolStripMenuItem.Click += new System.EventHandler(this.排序ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.删除ToolStripMenuItem.Text = "移除商品 （delete）";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 清空ToolStripMenuItem
            // 
            this.清空ToolStripMenuItem.AccessibleDescription = "alt + delete";
            this.清空ToolStripMenuItem.Name = "清空ToolStripMenuItem";
            this.清空ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.清空ToolStripMenuItem.Text = "清空";
            this.清空ToolStripMenuItem.Click += new System.EventHandler(this.清空ToolStripMenuItem_Click);
            // 
            // 推送开播通知button
            // 
            this.推送开播通知button.Location = new System.Drawing.Point(15, 483);
            this.推送开播通知button.Name = "推送开播通知button";
            this.推送开播通知button.Size = new System.Drawing.Size(101, 23);
            this.推送开播通知button.TabIndex = 3;
            this.推送开播通知button.Text = "推送开播通知(&K)";
            this.推送开播通知button.UseVisualStyleBackColor = true;
            this.推送开播通知button.Click += new System.EventHandler(this.推送开播通知button_Click);
            // 
            // 结束直播Button
            // 
            this.结束直播Button.Location = new System.Drawing.Point(138, 483);
            this.结束直播Button.Name = "结束直播Button";
            this.结束直播Button.Size = new System.Drawing.Size(75, 23);
            this.结束直播Button.TabIndex = 4;
            this.结束直播Button.Text = "结束直播(&J)";
            this.结束直播Button.UseVisualStyleBackColor = true;
            this.结束直播Button.Click += new System.EventHandler(this.结束直播Button_Click);
            // 
            // msListView1
            // 
            this.msListView1.AccessibleName = "商品";
            this.msListView1.BackColor = System.Drawing.Color.Wheat;
            this.msListView1.ContextMenuStrip = this.contextMenuStrip1;
            this.msListView1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.msListView1.ForeColor = System.Drawing.Color.Black;
            this.msListView1.FullRowSelect = true;
            this.msListView1.Location = new System.Drawing.Point(15, 12);
            this.msListView1.Name = "msListView1";
            this.msListView1.Size = new System.Drawing.Size(760, 450);
            this.msListView1.TabIndex = 1;
            this.msListView1.UseCompatibleStateImageBehavior = false;
            this.msListView1.View = System.Windows.Forms.View.Details;
            this.msListView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.msListView1_KeyDown);
            this.msListView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.msListView1_MouseDoubleClick);
            // 
            // LiveItemManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 536);
            this.Controls.Add(this.结束直播Button);
            this.Controls.Add(this.推送开播通知button);
            this.Controls.Add(this.开播Button);
            this.Controls.Add(this.msListView1);
            this.KeyPreview = true;
            this.Name = "LiveItemManagerForm";
            this.Text = "商品直播管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LiveItemManagerForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LiveItemManagerForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LiveItemManagerForm_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
