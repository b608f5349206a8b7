using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Pellerio;

namespace SolriLor
{
    /// <summary>
    /// 商品管理：店铺的商品列表，添加、编辑、删除、上下架、查看
    /// </summary>
    public partial class ItemManagerForm : Form
    {
        public ItemManagerForm()
        {
            InitializeComponent();
        }

        private void ItemManagerForm_Load(object sender, EventArgs e)
        {
            getItemList();
        }

        private void getItemList()
        {
            // BeginInvoke runs the handler on the form's UI thread, which owns listView1. A reply
            // that fails to parse is caught and its message shown.
            Shop.getItemList("", (cbData) => BeginInvoke(new Action(() =>
            {
                try
                {
                    ClassMembers.ItemLive json = JsonConvert.DeserializeObject<ClassMembers.ItemLive>(cbData.content);
                    // A null parse result also lands here, because null != 0 is true, so json.list
                    // below is never read from a null reply.
                    if (json?.errno != 0)
                    {
                        MessageBox.Show(json?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The list is cleared only after a successful reply, so a failed refresh keeps
                    // the old rows and a good one never duplicates them.
                    listView1.Items.Clear();
                    foreach (ClassMembers.ItemLive.List item in json.list)
                    {
                        ListViewItem lvi = new ListViewItem(item.name);
                        lvi.SubItems.Add(item.price.ToString());
                        lvi.SubItems.Add(item.inventory.ToString());
                        lvi.SubItems.Add(item.status_str);
                        lvi.SubItems.Add(item.stop == 1 ? "已下架" : "在售");
                        lvi.Tag = item;
                        listView1.Items.Add(lvi);
                    }
                    if (listView1.Items.Count > 0)
                    {
                        // Focusing the first row lets the buttons act at once, since selected()
                        // reads FocusedItem rather than the selection.
                        listView1.Items[0].Selected = listView1.Items[0].Focused = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            })));
        }

        private ClassData.Item selected()
        {
            // Returns null and warns when no row is focused or its Tag is not a ClassData.Item;
            // every caller must stop on null.
            ClassData.Item item = listView1.FocusedItem?.Tag as ClassData.Item;
            if (item == null)
            {
                MessageBox.Show("请先选择商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return item;
        }

        /// <summary>
        /// 操作结果：成功后刷新列表
        /// </summary>
        private void cbResult(AsyncRequest.CallBackData cbData)
        {
            // Shared by delete and list/unlist; the list is reloaded only when errno is 0.
            BeginInvoke(new Action(() =>
            {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (json?.errno != 0)
                    {
                        MessageBox.Show(json?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    getItemList();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            ItemEditForm f = new ItemEditForm();
            if (f.ShowDialog() != DialogResult.OK) return;
            // The photo form opens only after a successful add, for the id the edit form reports.
            new ItemPhotoManagerForm(f.itemId, true).ShowDialog();
            getItemList();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            ClassData.Item item = selected();
            if (item == null) return;
            if (new ItemEditForm(item).ShowDialog() == DialogResult.OK) getItemList();
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            ClassData.Item item = selected();
            if (item == null) return;
            if (MessageBox.Show(string.Format("确定要删除商品“{0}”吗？", item.name), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            Shop.delItem(item.id, cbResult);
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            ClassData.Item item = selected();
            if (item == null) return;
            // Toggles the state: sends "0" when the item is listed as stopped (stop == 1),
            // otherwise "1".
            Shop.stopItem(item.id, item.stop == 1 ? "0" : "1", cbResult);
        }

        private void photoButton_Click(object sender, EventArgs e)
        {
            ClassData.Item item = selected();
            if (item == null) return;
            // The list is not reloaded after the photo form closes.
            new ItemPhotoManagerForm(item.id).ShowDialog();
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            ClassData.Item item = selected();
            if (item == null) return;
            Shop.getItemDetail(item.id, (cbData) => showDetail(cbData, "商品详情"));
        }

        private void viewBackButton_Click(object sender, EventArgs e)
        {
            ClassData.Item item = selected();
            if (item == null) return;
            Shop.getItemDetailBack(item.id, (cbData) => showDetail(cbData, "提交的商品修改"));
        }

        private void showDetail(AsyncRequest.CallBackData cbData, string title)
        {
            BeginInvoke(new Action(() =>
            {
                try
                {
                    Shop.ItemDetail item = JsonConvert.DeserializeObject<Shop.ItemDetail>(cbData.content);
                    if (item?.errno != 0)
                    {
                        MessageBox.Show(item?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Missing values fall back: an empty media shows "(无)", a null photo array
                    // counts as 0.
                    string content = string.Format("商品名称： {0}\r\n分类： {1}\r\n价格： {2}元\r\n原价： {3}\r\n库存： {4}\r\n推荐： {5}\r\n状态： {6}\r\n{7}\r\n演示视频： {8}\r\n图片： {9}张\r\n\r\n【商品详情】\r\n{10}\r\n",
                        item.name, item.catename, item.price, item.costprice, item.inventory, item.recommend == 1 ? "是" : "否",
                        item.status_str, item.stop == 1 ? "已下架" : "在售", string.IsNullOrEmpty(item.media) ? "(无)" : item.media,
                        item.photo?.Length ?? 0, item.detail);
                    new ContentForm(title, content, 400, 400).ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
        }

        private void ItemManagerForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
