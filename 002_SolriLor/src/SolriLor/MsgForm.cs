/*
 * Lists the user's conversations from the server, one row each, showing the title, unread count,
 * last subject and message, and update time. flushMsgList reloads through getMsgList, passing the
 * touid of the row that had focus. The Activated handler reloads only while
 * isActivateFormFlushMsgSessionList is true, a flag MsgControl writes from other threads. Enter,
 * double-click or the context menu opens a chat through MsgControl.openChatForm. Deleting a
 * conversation calls the server and reloads at the deleted row's index. One settings window is
 * kept and reused until it is disposed or loses its handle.
 */
using Newtonsoft.Json;
using Pellerio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;



namespace SolriLor
{
    public partial class MsgForm : Form
    {
        /// <summary>
        /// Kept so the settings button reuses one window and FormClosed can close it.
        /// </summary>
        private MsgSettingForm msgSetter;

        // 窗口获得焦点时是否刷新会话列表
        public bool isActivateFormFlushMsgSessionList { get; set; } = true;

        /// <summary>
        /// Passed to every getMsgList request this form makes.
        /// </summary>
        private Pellerio.AsyncRequest asyncRequest = new Pellerio.AsyncRequest(false);

        public MsgForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// KeyPreview is on, so Escape closes and F5 reloads even while the list has focus.
        /// </summary>
        private void MessageForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyData == Keys.F5)
            {
                e.SuppressKeyPress = true;
                flushMsgList();
            }
        }

        // 供MsgControl外部调用
        public void flushMsgList()
        {
            // With no focused row the touid is null, so getMsgList keeps its default index 0.
            User.MsgList.List oList = listView1.FocusedItem?.Tag as User.MsgList.List;
            getMsgList(oList?.touid);
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return) // 响应消息列表项回车执行操作
            {
                e.SuppressKeyPress = true;
                msgContentToolStripMenuItem_Click(null, EventArgs.Empty);
            }
            else if (e.KeyData == Keys.Up || e.KeyData == Keys.Down) // 如果只有一项向上向下不会触发
            {
                // Refocusing the form and then the list is done only when exactly one row exists.
                if (listView1.Items.Count == 1)
                {
                    e.SuppressKeyPress = true;
                    this.Focus();
                    listView1.Focus();
                }
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Cancelling here keeps both menu items from opening on a blank area or an untagged
            // row.
            if (listView1.SelectedItems.Count < 1
                || !(listView1.FocusedItem?.Tag is User.MsgList.List))
            {
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Opens the chat with no card (empty title and data), then clears only this row's unread
        /// cell locally without reloading the list.
        /// </summary>
        private void msgContentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem oItem = listView1.FocusedItem;
            if (oItem == null)
            {
                return;
            }
            User.MsgList.List info = oItem?.Tag as User.MsgList.List;
            if (info == null || string.IsNullOrEmpty(info?.touid))
            {
                return;
            }
            string otherTitle = "";
            string otherData = "";
            MsgControl.openChatForm(info.touid, info.tousername, otherTitle, otherData);

            // 将打开的会话标记为无未读消息
            oItem.SubItems[1].Text = "";
        }

        /// <summary>
        /// Asks for confirmation, naming the conversation, before the server call in delMsg.
        /// </summary>
        private void delMsgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            User.MsgList.List info = listView1.FocusedItem?.Tag as User.MsgList.List;
            if (info == null || string.IsNullOrEmpty(info?.touid))
            {
                return;
            }

            if (MessageBox.Show(string.Format("确定要删除与 {0} 的会话吗？",info?.tousername), "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            delMsg(this.listView1.FocusedItem);
        }

        #region 会话相关处理部分

        // 获取消息列表
        private void getMsgList(string touid = "", int index = 0)
        {
            // An errno other than zero shows the server's message and empties the view; an empty
            // list empties it silently.
            MainForm.myUser.getMsgList((AsyncRequest.CallBackData cbData) =>
            {
                try
                {
                    User.MsgList msgList = JsonConvert.DeserializeObject<User.MsgList>(cbData.content);
                    if (msgList.errno != 0)
                    {
                        MessageBox.Show(msgList.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        listView1.Items.Clear();
                        return;
                    }

                    if (msgList.list == null || msgList.list.Length < 1)
                    {
                        listView1.Items.Clear();
                        return;
                    }

                    List<ListViewItem> itemList = new List<ListViewItem>();

                    foreach (var iList in msgList.list)
                    {
                        if (iList == null)
                        {
                            continue;
                        }
                        ListViewItem iItem = new ListViewItem();
                        string newTouserName = "";
                        // A touid of "0" gets the name plus a suffix as its title; any other gets
                        // a conversation title.
                        if (iList.touid == "0")
                        {
                            newTouserName = iList?.tousername + "消息";
                        }
                        else
                        {
                            newTouserName = string.Format("与{0}的会话", iList?.tousername);
                        }

                        // The unread cell is empty at zero; e.g. 3 gives "3条 ".
                        string unreadStr = ((iList.unreadnum > 0) ? iList.unreadnum.ToString() + "条 " : "");

                        string lastMsg = string.Format("{0}  {1}", iList.subject, iList.message);
                        // Trim drops the separator spaces when the subject or message is empty.
                        lastMsg = lastMsg.Trim();
                        string updateTime = iList.dateline;

                        iItem.Text = newTouserName; ;
                        iItem.SubItems.Add(unreadStr);
                        iItem.SubItems.Add(lastMsg);
                        iItem.SubItems.Add(updateTime);
                        iItem.Tag = iList;

                        // When several rows match the touid, the last match's position wins.
                        if (string.IsNullOrEmpty(touid) == false &&
                            touid == iList.touid)
                        {
                            index = itemList.Count();
                        }
                        iItem.Font = new Font("宋体", 10);
                        itemList.Add(iItem);
                    }

                    // 組建訊息表
                    if (itemList.Count > 0)
                    {
                        // The index is clamped into the row range; e.g. index 7 with 3 rows
                        // becomes 2, and -1 becomes 0.
                        if (index < 0)
                        {
                            index = 0;
                        }
                        else if (index >= itemList.Count())
                        {
                            index = itemList.Count() - 1;
                        }

                        // Each pair is a column caption and its width.
                        ColumnHeader[] oColumns = listView1.arrayToColumns
                          (
                          new string[,] { { "会话", "150" }, { "未读", "80" },{ "最后说", "500" }, { "更新时间", "100" } }
                          );
                        listView1.setRange(itemList.ToArray(), index, false, true, oColumns);
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "获取商城消息失败");
                }
            }, null, this.asyncRequest);
        }

       

        // Delmsg
        private void delMsg(ListViewItem oItem)
        {
            // The row's index is taken before the request so the reload targets the same position;
            // e.g. deleting row 4 of 5 leaves 4 rows and the clamp turns 4 into 3.
            User.MsgList.List info = oItem?.Tag as User.MsgList.List;
            if (info == null)
            {
                return;
            }

            String toUid = info.touid;
            int oIndex = oItem.Index;
            MainForm.myUser.delMsg("", toUid, (AsyncRequest.CallBackData cbData) =>
            {
                // The callback result is marshalled onto this form's thread before any control is
                // touched.
                this.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        User.DelMsg delMsg = JsonConvert.DeserializeObject<User.DelMsg>(cbData.content);
                        if (delMsg.errno != 0)
                        {
                            MessageBox.Show(delMsg.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Clearing the flag stops an activation that follows from starting a
                        // second reload on top of this one.
                        isActivateFormFlushMsgSessionList = false;
                        getMsgList("", oIndex);
                        // The server's errmsg text is also spoken aloud on success.
                        PublicElement.tts.speak(delMsg.errmsg, true);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "删除消息失败");
                    }
                }));
            });
        }

        /// <summary>
        /// Raises the new window because it is created on a background thread and may open behind
        /// others.
        /// </summary>
        private void MsgForm_Load(object sender, EventArgs e)
        {
            this.Focus();
            Pellerio.Win32API.SetForegroundWindow(this.Handle);
            Pellerio.Win32API.SetTopWindow(this.Handle);
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.msgContentToolStripMenuItem_Click(null, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// A new settings window is made when none exists, it was disposed or it has no handle;
        /// otherwise the existing one is raised.
        /// </summary>
        private void msgSetingButton_Click(object sender, EventArgs e)
        {
            if (msgSetter == null || msgSetter.IsDisposed == true || msgSetter.IsHandleCreated == false)
            {
                msgSetter = new MsgSettingForm();
                msgSetter.Show();
                return;
            }
            // 去激活
            msgSetter.Activate();
            msgSetter.Focus();
        }

        /// <summary>
        /// The settings window is closed together with this one.
        /// </summary>
        private void MsgForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (msgSetter != null && msgSetter.IsDisposed == false && msgSetter.IsHandleCreated == true)
            {
                msgSetter.Close();
            }
        }

        /// <summary>
        /// The flag is cleared before reloading, so repeated activations do not reload again until
        /// someone sets it.
        /// </summary>
        private void MsgForm_Activated(object sender, EventArgs e)
        {
            if (isActivateFormFlushMsgSessionList)
            {
                isActivateFormFlushMsgSessionList = false;
                flushMsgList();
            }
        }

    }
}
