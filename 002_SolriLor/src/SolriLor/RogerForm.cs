using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    /// <summary>
    /// 确认收货并评价
    /// </summary>
    public partial class RogerForm : Form
    {
        private User.OrderItemList.List item;

        /// <summary>
        /// 指定构造函数
        /// </summary>
        /// <param name="item">订单数据体</param>
        /// <param name="orderDetail">订单详细信息</param>
        public RogerForm(User.OrderItemList.List item, string orderDetail)
        {
            InitializeComponent();
            this.item = item;
            orderInfoRichTextBox.Text = orderDetail;
            foreach (ComboBox cb in new ComboBox[] { serviceComboBox, speedComboBox, describeComboBox })
            {
                // Scores are listed highest first, so index 0 preselects "5". The selected text is
                // submitted, not the index.
                cb.Items.AddRange(new object[] { "5", "4", "3", "2", "1" });
                cb.SelectedIndex = 0;
            }
        }

        private void RogerForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 确认收货
        /// </summary>
        private void submitButton_Click(object sender, EventArgs e)
        {
            // Confirming releases payment to the seller, so the request is sent only after an
            // explicit Yes.
            var mBoxResult = MessageBox.Show(string.Format("是否确认已收到{0}商品？确认收货后货款将付给卖家。", item.itemname), "确认信息", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (mBoxResult != DialogResult.Yes) return;

            // In the callback, a nonzero errno shows the server message and leaves the dialog
            // open. Only errno 0 sets DialogResult to OK. An unparsable response shows the
            // exception message.
            MainForm.myUser.roger(item.id, serviceComboBox.Text, speedComboBox.Text, describeComboBox.Text, textTextBox.Text.Trim(), (cbData) =>
            {
                try
                {
                    Json_Errmsg jsonObj = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (jsonObj.errno != 0)
                    {
                        MessageBox.Show(jsonObj.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(jsonObj.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }
    }
}
