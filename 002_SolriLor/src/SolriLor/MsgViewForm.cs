/*
 * Shows the message history with one user and lets the current user send, view and delete
 * messages, all through MainForm.myUser. getMsgViewList hands requests to myUser.getMsgView with
 * cbMsgViewList as the callback and passes a moreData value along. That value decides how the
 * built ListViewItems are used: an Action<List<ListViewItem>> merges them itself, which paging
 * uses to add an earlier page, while a plain Action runs after the list is replaced. Send and
 * delete callbacks switch to the UI thread with BeginInvoke and then reload the first page. The
 * newThread request and the pager field carry loading state between the paging handler, the list
 * callback and form closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using Pellerio;

namespace SolriLor
{
    public partial class MsgViewForm : Form
    {

        /// <summary>
        /// Placeholder prompt for the input box. textBox_Enter and textBox_Leave swap it in and
        /// out, and button1_Click and resetMsgParameter treat text equal to it as no message.
        /// </summary>
        private const string msgText_DETAIL = "输入消息内容，ctrl+回车换行，回车键发送消息";
        private string toUserName;
        private string _otherTitle;
        public string toUserId { get; private set; }
        /// <summary>
        /// The setter clears the button caption first, so a null or empty value leaves the button
        /// blank instead of keeping the old caption; whether the button is visible is decided by
        /// the callers.
        /// </summary>
        public string otherTitle
        {
            get { return _otherTitle; }
            set
            {
                _otherTitle = value;
                otherButton.Text = "";
                if(!string.IsNullOrEmpty(value))
                {
                    otherButton.Text = value;
                }
            }
        }

        /// <summary>
        /// Payload that otherButton_Click sends as is; the button is only made visible when both
        /// this and otherTitle are non-empty.
        /// </summary>
        public string otherData { get; set; } = "";
        /// <summary>
        /// Shared by every list load. Its connectState tells the paging handler that a page is
        /// still loading, and FormClosed aborts it; sends create their own AsyncRequest instead.
        /// </summary>
        AsyncRequest newThread = new AsyncRequest(false);
        /// <summary>
        /// Paging info from the latest list response, read when the first item gets focus to decide
        /// whether another page exists.
        /// </summary>
        Pager pager;

        public MsgViewForm(string toUserId, string toUserName, string otherTitle = "", string otherData = "")
        {
            InitializeComponent();
            // Reconnects the message socket if it is down before any request is made; this
            // constructor passes false, while button1_Click passes true.
            if (!MsgControl.webSocketCon.isAvailable)
            {
                MsgControl.webSocketCon.connect(false);
            }
            otherButton.Visible = false;
            //用数据设置listview列标题
            listView1.setColumns(listView1.arrayToColumns(new string[,] { { "消息列表", "350" } }));

            this.toUserId = toUserId;
            this.toUserName = toUserName;
            this.Text = toUserName;

            this.otherTitle = otherTitle;
            otherButton.Text = otherTitle;
            this.otherData = otherData;
            if (!string.IsNullOrEmpty(otherTitle) && !string.IsNullOrEmpty(otherData))
            {
                otherButton.Visible = true;
            }

           
        }


        /// <summary>
        /// 获取用户消息对话列表
        /// </summary>
        /// <param name="touid">用户id</param>
        /// <param name="page">分页</param>
        /// <param name="moreData">回调数据</param>
        private void getMsgViewList(string touid, string page = "",object moreData = null)
        {
            // moreData is passed through untouched so that cbMsgViewList can choose between
            // replacing the list and letting the caller merge.
            MainForm.myUser.getMsgView(touid,page, cbMsgViewList,moreData,newThread);
        }

        /// <summary>
        /// 获取消息对话列表回调函数
        /// </summary>
        /// <param name="cbData"></param>
        private void cbMsgViewList(AsyncRequest.CallBackData  cbData)
        {
            try
            {
                var json = JsonConvert.DeserializeObject<User.MsgView>(cbData.content);
                // On a server error the list is cleared, so messages from an earlier conversation
                // are not left on screen.
                if(json.errno!=0)
                {
                    MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    listView1.Items.Clear();
                    return;
                }
                if(json.list == null || json.list.Length<1)
                {
                    listView1.Items.Clear();
                    return;
                }
                List<ListViewItem> listItem = new List<ListViewItem>();
                
                // The page is reversed in place before the items are built. A normal load focuses
                // the last item, and an earlier page is requested when the first item gets focus
                // and is put above the current ones.
                Array.Reverse(json.list);
                //在listview展示
                foreach (var item in json.list)
                {
                    if (item == null) continue;
                    ListViewItem lvitem = new ListViewItem();
                    string msg = "";
                    // A msgfromid of "0" means a message with no sending user; it is shown on
                    // several lines with its subject. Other messages use a one-line "sender said:
                    // text time" form, with the current user's own messages labelled as me.
                    if (item.msgfromid != "0")
                    {
                        msg = $"{((item?.msgfromid == MainForm.myUser.uid )? "我" : item?.msgfrom)}说： {item.message} 时间： {item.dateline}";
                    }
                    else
                    {
                        msg = $"{item?.msgfrom} {item?.subject}\r\n{item?.message}\r\n时间： {item?.dateline}";
                    }
                    lvitem.Text = msg;
                    lvitem.Tag = item;
                    
                    lvitem.Font = new Font("宋体", 13);
                    listItem.Add(lvitem);
                }

                // Set before either branch runs, so a paging merge and any later paging check see
                // the page that just arrived.
                pager = json.pager;
                // The type of moreData picks the path: a list action merges the items itself,
                // while a plain Action (for example focusInput from sendMsg) runs only after the
                // list is replaced.
                if (cbData.moreData is Action<List<ListViewItem>>)
                {//需要对数据加工后再添加到ListView，用action返回item
                    ((Action<List<ListViewItem>>)cbData.moreData).Invoke(listItem);
                }
                else//直接添加到ListView
                {
                    if (listItem.Count > 0)
                    {
                        // Replaces the list contents and passes listItem.Count - 1, the index of
                        // the last item; with 20 messages that is 19.
                        listView1.setRange(listItem.ToArray(), listItem.Count - 1, false, false, listView1.arrayToColumns(new string[,] { { "消息列表", "785" } }), "", true, null);
                        // Only reached when at least one item came back, so an empty page never
                        // runs the caller's action.
                        if(cbData.moreData is Action)
                        {
                            ((Action)cbData.moreData).Invoke();
                        }
                    }
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message, "获取商城消息失败");
            }
        }




        #region 事件

        /// <summary>
        /// Requests the first page (empty page string), then forces the window to the front and
        /// topmost, and puts keyboard focus on the message list.
        /// </summary>
        private void MsgViewForm_Load(object sender, EventArgs e)
        {
            getMsgViewList(toUserId);
            this.Focus();
            Win32API.SetForegroundWindow(this.Handle);//强制激活窗口
            Win32API.SetTopWindow(this.Handle);//设置窗口置顶
            listView1.Focus();
        }
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Cancels the menu when nothing is selected or the focused item carries no message
            // tag; both menu commands still check the tag themselves, because they are also called
            // from keys and double-click.
            if (listView1.SelectedItems.Count < 1 || !(listView1.FocusedItem?.Tag is User.MsgView.List))
            {
                e.Cancel = true;
                return;
            }
                
        }

        private void msgDetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var item = listView1.FocusedItem?.Tag as User.MsgView.List;
            if (item == null) return;
            // Example: a subject of "Hello" gives "Hello - 消息详情"; an empty subject gives only the
            // suffix.
            string title = $"{(string.IsNullOrEmpty(item.subject)? "" : item.subject+" - ")}消息详情";
            // The body falls back to the subject when the message text is empty.
            string msgdetail = $"\r\n{(item.msgfromid == MainForm.myUser.uid ? "我" :item?.msgfrom )} ({item.dateline})\r\n{(string.IsNullOrEmpty(item.message) ? item.subject : item.message)}\r\n";

            ContentForm contentForm = new ContentForm(title, msgdetail,300,300,true,false);
            contentForm.Show();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Checks run in this order: empty or placeholder text, more than 500 characters, an
            // empty or "0" recipient, then sending to oneself. A dropped socket only shows a
            // warning and starts a reconnect; the send still goes ahead.
            string content = textBox.Text.Trim();
            if (content == "" || content == msgText_DETAIL)
            {
                this.Focus();
                textBox.Focus();
                return;
            }
            if(content.Length> 500)
            {
                MessageBox.Show("消息内容不能超过500个字符", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox.Focus();
                return;
            }
            if(string.IsNullOrEmpty(toUserId)||toUserId=="0")
            {
                MessageBox.Show("不支持给该用户发送消息！", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if(toUserId == MainForm.myUser.uid)
            {
                MessageBox.Show("不能给自己发送消息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if(!MsgControl.webSocketCon.isAvailable)
            {
                MessageBox.Show("TK猫客户端已断开消息服务器的通讯，正在尝试重新连接，请稍后...", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MsgControl.webSocketCon.connect(true);
            }
            Action moreData = new Action(() =>
            {
                // Clears the input only if it still holds the text that was sent, so anything
                // typed while the request was in flight is kept.
                if (content == textBox.Text.Trim())
                    textBox.Text = "";
            });
            sendMsg(toUserId, content, "",moreData);
        }

        

        private void sendMsg(string touid, string message, string subject = "", object moreData = null)
        {
            // The callback moves to the UI thread with BeginInvoke. On success it speaks a
            // confirmation, flags the session list for refresh, runs the caller's Action, and then
            // reloads the first page.
            MainForm.myUser.sendMsg(touid, message, subject, (AsyncRequest.CallBackData cbData) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {

                        var json = JsonConvert.DeserializeObject<User.SendMsg>(cbData.content);
                        if (json.errno != 0)
                        {
                            MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        //发送成功                   
                        PublicElement.tts.speak("发送", true);
                        //刷新消息会话列表
                        MsgControl.isActivateFormFlushMsgSessionList = true;//设置状态为刷新消息会话，待系统空闲下开搞  

                        if (cbData.moreData is Action)
                        {
                            ((Action)cbData.moreData).Invoke();
                        }

                        //刷新当前消息对话列表
                   
                        Action focusInput = new Action(() =>
                        {
                            textBox.Focus();
                        });
                        // Uses the toUserId field, not the touid parameter, so the reload follows
                        // whichever conversation is shown when the reply arrives; focusInput
                        // returns focus to the input once the items are set.
                        getMsgViewList(toUserId, "", focusInput);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, "发送消息失败");
                    }
                }));


            },
            moreData, 
            new AsyncRequest(false));
        }
    

        private void delMsgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var item = listView1.FocusedItem?.Tag as User.MsgView.List;
            if (item == null)
                return;
            // Deletion needs a message id. The success action clears the list and reloads the
            // first page, because the deleted item is not removed on its own.
            if (string.IsNullOrEmpty(item?.id))
                return;
            if (MessageBox.Show("确定要删除该条消息吗？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            Action moreData = new Action(()=> {
                listView1.Items.Clear();
                getMsgViewList(toUserId);
            });
            delMsg(item.id, moreData);
        }


        private void delMsg(string msgid, object moreData = null)
        {
            // Both success and failure come back through cbError.
            MainForm.myUser.delMsg(msgid, "", cbError, null, moreData);
        }


        private void cbError(AsyncRequest.CallBackData cbData)
        {
            // Shows errmsg as a warning when errno is non-zero. Otherwise it runs the caller's
            // Action first and then shows errmsg as an information box.
            this.BeginInvoke(new Action(() => {
                try
                {
                    var jsons = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (jsons.errno != 0)
                    {
                        MessageBox.Show(jsons.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    //消息已删除
                    if (cbData.moreData is Action)
                    {
                        ((Action)cbData.moreData).Invoke();
                    }
                    MessageBox.Show(jsons.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }));
           
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Return on the list opens the details of the focused item, the same as a
            // double-click.
            if(e.KeyData == Keys.Return)
            {
                e.SuppressKeyPress = true;//防止发出"咚"的系统音
                msgDetailToolStripMenuItem_Click(null, EventArgs.Empty);
            }
            
        }

        private void MsgViewForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before its controls: Escape closes the form
            // and Alt+X moves focus back to the list.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
                return;
            }
            if (e.KeyData == (Keys.X | Keys.Alt))
            {
                this.Focus();
                listView1.Focus();
                e.SuppressKeyPress = true;//防止发出"咚"的系统音
                return;
            }


        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            msgDetailToolStripMenuItem_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// 选择列表监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Paging only starts when the list has items and one of them has focus.
            if (listView1.Items.Count == 0 || listView1.FocusedItem == null)
                return;
            // Focus on index 0 with a selection means the user has reached the top of the loaded
            // messages, which triggers loading the next page.
            if (listView1.FocusedItem.Index == 0 && listView1.SelectedIndices.Count>0)
            {
                if (newThread.connectState) return;//正在加载中直接返回
                if (!int.TryParse(pager?.CurrentPage, out int now)) return;
                if (!int.TryParse(pager?.total, out int total)) return;
                // Example: CurrentPage "2" with total "5" loads page 3; "5" with "5" stops, and so
                // does a total of 1. Values that are not numbers stop paging too.
                if (now < 1 || total <= 1 || now >= total) return;
                //聚焦到一个非有效项，加载下一页消息
                Action<List<ListViewItem>> moreData = new Action<List<ListViewItem>>((listItem) =>{
                    if (listItem == null || listItem.Count() < 1) return;
                    var baseItem = listView1.Items.Cast<ListViewItem>().ToList();//原集合
                    // Shifts the focus by the number of added items so the same message stays
                    // focused; for example, index 0 with 20 new items becomes 20. With no focused
                    // item, the last item is used.
                    int itemIndex = listView1.FocusedItem != null ? listView1.FocusedItem.Index + listItem.Count : listItem.Count + baseItem.Count - 1;//下一项新聚焦的项
                    // The new page is put in front of the existing items.
                    listItem.AddRange(baseItem);//合并新旧集合
                    listView1.setRange(listItem.ToArray(), itemIndex, false, false, null, "", false, null);
                });
                getMsgViewList(toUserId, (now + 1).ToString(), moreData);
            }
        }
        #endregion

        private void otherButton_Click(object sender, EventArgs e)
        {
            // Sends otherData directly. It uses the same recipient checks as button1_Click but no
            // length check and no placeholder check.
            if(string.IsNullOrEmpty(otherData))
            {
                MessageBox.Show("消息不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(toUserId) || toUserId == "0")
            {
                MessageBox.Show("不支持给该用户发送消息！", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (toUserId == MainForm.myUser.uid)
            {
                MessageBox.Show("不能给自己发送消息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            sendMsg(toUserId, otherData);
        }

        /// <summary>
        /// 更改消息会话
        /// </summary>
        /// <param name="toUserId"></param>
        /// <param name="toUserName"></param>
        /// <param name="otherTitle"></param>
        /// <param name="otherData"></param>
        public void resetMsgParameter(string toUserId, string toUserName, string otherTitle = "", string otherData = "")
        {
            // Reuses the open form for another conversation. An empty id is ignored. The
            // unsent-text prompt appears only when switching to a different user whose id is not
            // "0" and the input holds real text.
            if (!MsgControl.webSocketCon.isAvailable)
            {
                MsgControl.webSocketCon.connect(false);
            }
            if(string.IsNullOrEmpty(toUserId))
            {
                
                return;
            }
            if(toUserId != this.toUserId && this.toUserId != "0" && textBox.Text.Trim()!="" && textBox.Text != msgText_DETAIL)
            {
                if (MessageBox.Show($"与{this.toUserName}的会话中还有未发送的消息，您确定离开吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

            }

            // The reload is requested with the new id before the fields are replaced; the
            // comparison below still sees the previous conversation's id.
            listView1.Items.Clear();
            getMsgViewList(toUserId);
            //切换到其他用户时，自动清空输入框
            if(toUserId != this.toUserId)
            {
                textBox.Text = "";
            }
            // Clears every field and then assigns the new values. The otherTitle setter updates
            // the button caption, and the button is shown only when both the title and the data
            // are present.
            this.Text = "";
            this.toUserId = "";
            this.toUserName = "";
            this.otherTitle = "";
            this.otherData = "";
            otherButton.Text = "";
            otherButton.Visible = false;
            this.toUserId = toUserId;
            this.toUserName = toUserName;
            this.Text = toUserName;

            this.otherTitle = otherTitle;
            otherButton.Text = otherTitle;
            this.otherData = otherData;
            if (!string.IsNullOrEmpty(otherTitle) && !string.IsNullOrEmpty(otherData))
            {
                otherButton.Visible = true;
            }
        }

        private void msgCenterButton_Click(object sender, EventArgs e)
        {
            // Opens the message session window again; the true argument is passed through as is.
            MsgControl.openMsgSession(true);//重新打开会话窗口
        }

        private void MsgViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Aborts a list load that is still in progress, then clears the conversation fields.
            if (newThread != null && newThread.connectState)
                newThread.Abort();
            toUserId = "";
            toUserName = "";
            otherButton.Visible = false;
            otherTitle = "";
            otherData = "";
        }

        private void MsgViewForm_Activated(object sender, EventArgs e)
        {
        }





        #region TKTextbox_new

        private void textBox_Enter(object sender, EventArgs e)
        {
            // Removes the placeholder on entry. AccessibleName then reads the prompt when the box
            // is empty, and a shorter label when text is already there.
            if (textBox.Text == msgText_DETAIL)//进入时清空文字
            {
                textBox.Text = "";
            }

            if (textBox.Text.Trim() == "")//消息没有内容
                textBox.AccessibleName = msgText_DETAIL;
            else//消息已写入，焦点消息被清空
            {
                textBox.AccessibleName = "输入消息内容";
            }
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            // Puts the placeholder back only when the text is exactly empty; whitespace alone is
            // left as it is.
            if (textBox.Text == "")//如果没有写入任何消息，恢复原有提示
            {
                textBox.Text = msgText_DETAIL;
            }
        }
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Return sends the message. Ctrl+Return has a different KeyData value, so
            // it is not caught here and reaches the RichTextBox.
            if (e.KeyData == Keys.Return)
            {
                e.SuppressKeyPress = true;//防止发出"咚"的系统音
                button1_Click(null, EventArgs.Empty);
                return;
            }
        }

        #endregion


    }
}
