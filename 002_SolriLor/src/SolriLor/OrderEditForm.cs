/*
 * Lets a user change the total price of one sold-item order. The constructor shows the order text
 * and prefills the current total. Submit validates the entry, asks for confirmation, and sends the
 * order id with the new price through Shop.soldItemEdit. The callback reads an errno/errmsg reply
 * and sets DialogResult to OK only on errno 0.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    /// <summary>
    /// 编辑订单金额（管理员权限）
    /// </summary>
    public partial class OrderEditForm : Form
    {
        private Shop.SoldItemList.List item;

        /// <summary>
        /// 指定构造函数
        /// </summary>
        /// <param name="item">订单数据体</param>
        /// <param name="orderDetail">订单详细信息</param>
        public OrderEditForm(Shop.SoldItemList.List item, string orderDetail)
        {
            InitializeComponent();
            this.item = item;
            orderInfoRichTextBox.Text = orderDetail;
            this.totalPriceTextBox.Text = item.totalprice.ToString();
        }

        /// <summary>
        /// 按键响应
        /// </summary>
        private void OrderEditForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a bare Escape closes the form, not
            // Shift+Escape.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        public void soldItemEdit(string soldItemID, string totalPrice)
        {
            Action<Pellerio.AsyncRequest.CallBackData> cb = delegate (Pellerio.AsyncRequest.CallBackData cbData)
            {
                try
                {
                    Json_Errmsg jsonObj = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    // A nonzero errno shows the message and leaves the form open for another
                    // attempt.
                    if (jsonObj.errno != 0)
                    {
                        MessageBox.Show(jsonObj.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    MessageBox.Show(jsonObj.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting DialogResult is how success reaches the code that opened this form.
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            };
            Shop.soldItemEdit(soldItemID, totalPrice, cb, null);
        }

        /// <summary>
        /// 确认修改
        /// </summary>
        private void submitButton_Click(object sender, EventArgs e)
        {
            double totalPrice = 0;
            var inputTotalPrice = totalPriceTextBox.Text.Trim();
            // Text that doesn't parse and values of 0 or below get the same warning and return
            // focus to the box. For example, "0" and "abc" are rejected, while "12.5" passes.
            if (double.TryParse(inputTotalPrice, out totalPrice))
            {
                if(totalPrice <= 0)
                {
                    MessageBox.Show("输入的商品总价不正确，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    totalPriceTextBox.Focus();
                    return;
                }
            }
            else
            {
                MessageBox.Show("输入的商品总价不正确，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                totalPriceTextBox.Focus();
                return;
            }

            // {1:F} uses the culture's default precision, usually two decimals, so 12.5 is
            // confirmed as ￥12.50.
            var mBoxResult = MessageBox.Show(string.Format("是否确定将{0}商品订单的支付价格修改为： ￥{1:F}吗？", item.itemname, totalPrice), "确认信息", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (mBoxResult != DialogResult.Yes) return;

            // The price sent is the parsed value formatted again, so an entry of " 012.50 " is
            // sent as "12.5".
            soldItemEdit(item.id, totalPrice.ToString());
        }

        private void totalPriceTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputDouble(sender, e);
        }
    }
}
