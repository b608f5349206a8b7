/*
 * Shows the user's shipping addresses and lets the user add, edit or delete them. getAddress
 * fetches the list through MainForm.myUser, fills the list view, selects a row whose index is
 * clamped into range, stores the array in MainForm.myUser.address, and records the selected index
 * in addressIndex for the parent form. Adding and editing open AddAddressForm as a modal dialog
 * and reload only when it returns OK. Deleting asks for confirmation, calls delAddress, and then
 * reloads at the same position.
 */
using Newtonsoft.Json;
using static Pellerio.AsyncRequest;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class AddressmanagerForm : Form
    {

        /// <summary>
        /// 成功设置地址后，提供给父窗口选中所设地址，0 为第一个，1 为第二个，依次类推，-2 表示获取失败，-1 表示没有地址
        /// </summary>
        public int addressIndex { get; set; } = -2;

        public AddressmanagerForm()
        {
            InitializeComponent();
        }

        private void AddressmanagerForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void AddressmanagerForm_Load(object sender, EventArgs e)
        {
            // The first load selects the first address.
            getAddress(0);
        }

        /// <summary>
        /// The requested index is clamped into range. For example, with 3 addresses, 5 becomes 2,
        /// and -1 (the default) becomes 0.
        /// </summary>
        private void getAddress(int index = -1)
        {
            //获取地址列表
            MainForm.myUser.getAddressList(new Action<CallBackData>(cbData => {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        User.AddressList json = JsonConvert.DeserializeObject<User.AddressList>(cbData.content);
                        // The rows are cleared only after deserialization succeeds, so a reply
                        // that fails to parse leaves the old rows in place.
                        listView1.Items.Clear();
                        if (json.list.Length != 0)
                        {
                            List<ListViewItem> lvil = new List<ListViewItem>();
                            for (int i = 0; i < json.list.Length; i++)
                            {
                                ListViewItem li = new ListViewItem();
                                li.Text = json.list[i].fullname;
                                li.SubItems.Add(json.list[i].telphone);
                                li.SubItems.Add(json.list[i].address);
                                li.Tag = json.list[i];
                                lvil.Add(li);
                            }
                            //如果设定的索引超过范围或小于0则为第一个或最后一个节点
                            index = index > lvil.Count - 1 ? lvil.Count - 1 : index;
                            index = index < 0 ? 0 : index;
                            if (lvil.Count > 0)
                            {
                                listView1.setRange(lvil.ToArray(), index, true, true, listView1.arrayToColumns(new string[,]
                                {
                                {"姓名","100"},
                                {"联系电话","150"},
                                {"地址","350"},
                                }), accessibleName: "");
                            }
                        }
                        else
                        {
                            // No addresses at all is reported as -1.
                            index = -1;
                        }
                        // The shared address array on MainForm.myUser is replaced with the fetched
                        // one, even when it is empty. After every successful load, addressIndex
                        // equals the index just shown, or -1 when there are no addresses. It stays
                        // -2 only if no load reaches this point.
                        MainForm.myUser.address = json.list;
                        //设定成功返回的索引值等于设定后显示的列表索引
                        if (addressIndex == -2)
                        {
                            //说明是第一次调用
                            addressIndex = index;
                        }
                        else
                        {
                            addressIndex = index;
                        }
                    }
                    catch (Exception err)
                    {
                        // On an exception, addressIndex and MainForm.myUser.address keep their
                        // previous values.
                        MessageBox.Show(err.Message);
                    }
                }));
            }), null);
        }

        private void delToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassData.Address item = listView1.FocusedItem?.Tag as ClassData.Address;
            // Deletion needs a focused row that holds a ClassData.Address with a non-empty id.
            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }
            if (MessageBox.Show("确定要删除该地址吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return;
            }
            // The row's position is saved before the request so the reply can remove that row and
            // reselect near it.
            int removeIndex = listView1.FocusedItem.Index;
            delAddress(item?.id, removeIndex);
        }

        private void delAddress(string id, int index)
        {
            MainForm.myUser.delAddress(id, new Action<CallBackData>(cbData=> {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        User.DelAddress json = JsonConvert.DeserializeObject<User.DelAddress>(cbData.content);
                        // A non-zero errno shows the server's message and leaves the list
                        // unchanged.
                        if (json.errno == 0)
                        {
                            //成功则从列表中删除指定项
                            listView1.Items.RemoveAt(index);
                            // Reloading at the same index selects the row that moved into the
                            // deleted one's place. For example, deleting index 2 of 3 reloads 2
                            // rows and clamps the selection to 1.
                            getAddress(index);
                            MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(json.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                    }
                }));
            }), null);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            //打开添加地址窗口
            AddAddressForm aaf = new AddAddressForm(null);
            DialogResult result = aaf.ShowDialog();
            // The dialog is disposed as soon as its result has been read.
            aaf.Dispose();
            if (result != DialogResult.OK)
            {
                return;
            }
            getAddress(0);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassData.Address item = listView1.FocusedItem?.Tag as ClassData.Address;
            if (item == null || string.IsNullOrEmpty(item?.id))
            {
                return;
            }
            // Saving the position lets the reload select the same row again after an edit.
            int index = listView1.FocusedItem.Index;
            //打开修改地址窗口
            AddAddressForm aaf = new AddAddressForm(item);
            DialogResult result = aaf.ShowDialog();
            aaf.Dispose();
            if (result != DialogResult.OK)
            {
                return;
            }
            //刷新列表
            getAddress(index);
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // The Enter key is consumed here so it goes no further once editing has started.
                e.SuppressKeyPress = true;
                editToolStripMenuItem_Click(null, EventArgs.Empty);
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click with any mouse button opens editing for the focused row.
            editToolStripMenuItem_Click(null, EventArgs.Empty);
        }
    }
}
