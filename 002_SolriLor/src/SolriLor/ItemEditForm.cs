using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Pellerio;

namespace SolriLor
{
    /// <summary>
    /// 添加、编辑商品
    /// </summary>
    public partial class ItemEditForm : Form
    {
        //编辑时传入的商品，添加时为null
        private ClassData.Item item;

        /// <summary>
        /// 添加成功后的商品编号
        /// </summary>
        public string itemId { get; private set; } = "";

        public ItemEditForm(ClassData.Item item = null)
        {
            InitializeComponent();
            this.item = item;
            if (item != null)
            {
                this.Text = "编辑商品";
                nameTextBox.Text = item.name;
                detailTextBox.Text = item.detail;
                priceTextBox.Text = item.price.ToString();
                costpriceTextBox.Text = item.costprice;
                inventoryTextBox.Text = item.inventory.ToString();
                recommendCheckBox.Checked = item.recommend == 1;
                mediaTextBox.Text = item.media;
            }
        }

        private void ItemEditForm_Load(object sender, EventArgs e)
        {
            // BeginInvoke runs the handler on the form's thread, so the combo box is filled there.
            ClassMembers.getCategoryList((cbData) => BeginInvoke(new Action(() =>
            {
                try
                {
                    ClassMembers.Category json = JsonConvert.DeserializeObject<ClassMembers.Category>(cbData.content);
                    // A null result from empty content also fails this test, because null != 0.
                    // The message is then null.
                    if (json?.errno != 0)
                    {
                        MessageBox.Show(json?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    cateComboBox.DisplayMember = "name";
                    foreach (ClassMembers.Category.List cate in json.list)
                    {
                        cateComboBox.Items.Add(cate);
                        // When adding, item is null and nothing is preselected. When editing, the
                        // item's category is selected if it is in the list.
                        if (cate.id == item?.cateid)
                        {
                            cateComboBox.SelectedItem = cate;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            })));
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            ClassMembers.Category.List cate = cateComboBox.SelectedItem as ClassMembers.Category.List;
            string price = priceTextBox.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("商品名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                nameTextBox.Focus();
                return;
            }
            if (cate == null)
            {
                MessageBox.Show("请选择商品分类！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cateComboBox.Focus();
                return;
            }
            // The price must parse as a double above 0. The trimmed text is sent, not the parsed
            // number.
            if (!double.TryParse(price, out double p) || p <= 0)
            {
                MessageBox.Show("请输入正确的商品价格！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                priceTextBox.Focus();
                return;
            }
            Action<AsyncRequest.CallBackData> cb = (cbData) => BeginInvoke(new Action(() =>
            {
                try
                {
                    Shop.AddItem json = JsonConvert.DeserializeObject<Shop.AddItem>(cbData.content);
                    if (json?.errno != 0)
                    {
                        MessageBox.Show(json?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    itemId = json.itemid;
                    // Setting DialogResult closes a form shown with ShowDialog. itemId is set just
                    // before, so it can be read afterwards.
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
            // Recommend is sent as "1" or "0", matching the recommend == 1 check in the
            // constructor.
            string detail = detailTextBox.Text.Trim(), costprice = costpriceTextBox.Text.Trim(), inventory = inventoryTextBox.Text.Trim(),
                recommend = recommendCheckBox.Checked ? "1" : "0", media = mediaTextBox.Text.Trim();
            // A null item means add. Otherwise the edit goes to item.id, and both paths share one
            // callback.
            if (item == null)
                Shop.addItem(name, cate.id, detail, price, costprice, inventory, recommend, media, cb);
            else
                Shop.editItem(item.id, name, cate.id, detail, price, costprice, inventory, recommend, media, cb);
        }

        private void ItemEditForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyCode ignores modifiers, so Shift+Escape also closes this form.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
