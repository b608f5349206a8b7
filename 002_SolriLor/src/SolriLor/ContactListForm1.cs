/*
 * Shows the customer-service contacts in a list and opens a chat with the chosen one. Load starts
 * an asynchronous fetch through ClassMembers.getContactList, and the callback fills the list with
 * one row per contact, storing the contact object in each row's Tag. Enter or a left double-click
 * reads that Tag back in enter(), which requires a login before it opens the chat.
 */
using Newtonsoft.Json;
using Pellerio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class ContactListForm1 : Form
    {
        public ContactListForm1()
        {
            InitializeComponent();

        }


        private void ContactListForm1_KeyDown(object sender, KeyEventArgs e)
        {
            //esc键点击触发的事件
            if (e.KeyData == Keys.Escape)
            {

                this.Close();
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                enter();
            }
        }
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            //listView控件可以接收键盘事件，ListView控件的KeyUp事件，KeyPress事件，KeyDown事件

            if (e.KeyData == Keys.Enter)
            {
                // Suppressing the key press keeps the list from handling Enter again after enter()
                // runs.
                e.SuppressKeyPress = true;
                enter();
            }
            else if (e.KeyData == Keys.Up)
            {
                // With a single item, the arrow key is swallowed, and focus moves to the form and
                // back to the list in place of the list's own arrow handling.
                if (listView1.Items.Count == 1)
                {
                    e.SuppressKeyPress = true;
                    this.Focus();
                    listView1.Focus();
                }
            }
            else if (e.KeyData == Keys.Down)
            {
                if (listView1.Items.Count == 1)
                {
                    e.SuppressKeyPress = true;
                    this.Focus();
                    listView1.Focus();
                }
            }
        }

        private void enter()
        {
            // No focused item, or a Tag of another type, gives null, and nothing happens.
            ClassMembers.Contact.List contact = listView1.FocusedItem?.Tag as ClassMembers.Contact.List;
            if (contact == null)
            {
                return;
            }
            // A user who is not logged in gets the login flow instead and has to pick the contact
            // again afterwards.
            if (!MainForm.myUser.isLogin)
            {
                MainForm.form.wxLogin();
                return;
            }
            MsgControl.openChatForm(contact.uid, contact.username);
        }
        private void getContactList()
        {
            ClassMembers.getContactList(delegate (AsyncRequest.CallBackData cbData)
            {
                try
                {
                    // A reply without errno keeps Json_Errmsg's default of -3 and is reported the
                    // same way as a server error.
                    ClassMembers.Contact contact = JsonConvert.DeserializeObject<ClassMembers.Contact>(cbData.content);
                    if (contact.errno != 0)
                    {
                        MessageBox.Show(contact.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (contact.list.Length < 1)
                    {
                        // An empty list is announced by speech and leaves the list view unchanged.
                        PublicElement.tts.speak("暂无客服");
                        return;
                    }
                    List<ListViewItem> list = new List<ListViewItem>();
                    foreach (ClassMembers.Contact.List entry in contact.list)
                    {
                        ListViewItem item = new ListViewItem
                        {
                            Text = string.Format("客服 {0}", entry.username)
                        };
                        item.SubItems.Add(entry.qqnum);
                        // The Tag keeps the whole contact so enter() can read its uid and username
                        // later.
                        item.Tag = entry;
                        list.Add(item);
                    }
                    if (list.Count > 0)
                    {
                        // Each row of the 2x2 array pairs a column heading with a number given as
                        // text: the name column first, then the contact-number column.
                        listView1.setRange(list.ToArray(), 0, history: false, active: true, listView1.arrayToColumns(new string[2, 2]
                        {
                            {
                                "名称",
                                "200"
                            },
                            {
                                "联系QQ",
                                "100"
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("获取商城客服列表失败！\r\n" + ex.Message);
                }
            });
        }

        private void ContactListForm1_Load(object sender, EventArgs e)
        {
            getContactList();
        }
    }
}
