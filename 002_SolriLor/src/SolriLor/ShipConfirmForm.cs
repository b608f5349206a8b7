using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    /// <summary>
    /// 发货 / 修改物流信息
    /// </summary>
    public partial class ShipConfirmForm : Form
    {
        public enum TYPE
        {
            /// <summary>
            /// 发货
            /// </summary>
            SHIP,
            /// <summary>
            /// 修改物流
            /// </summary>
            EDIT
        }

        private Shop.SoldItemList.List item;
        private TYPE type;

        /// <summary>
        /// 指定构造函数
        /// </summary>
        /// <param name="item">订单数据体</param>
        /// <param name="type">发货或修改物流</param>
        /// <param name="orderDetail">订单详细信息</param>
        /// <param name="expressList">快递公司列表</param>
        public ShipConfirmForm(Shop.SoldItemList.List item, TYPE type, string orderDetail, ClassMembers.ExpressList.List[] expressList)
        {
            InitializeComponent();
            this.item = item;
            this.type = type;
            this.Text = type == TYPE.SHIP ? "立即发货" : "编辑物流";
            submitButton.Text = type == TYPE.SHIP ? "确认发货(&O)" : "确认修改(&O)";
            orderInfoRichTextBox.Text = orderDetail;
            // expressList must hold at least one company, because index 0 is selected below
            // whenever the stored company is not found.
            foreach (ClassMembers.ExpressList.List express in expressList)
            {
                expressComboBox.Items.Add(express.name);
            }
            // 物流信息为“快递公司 快递单号”
            string[] oldExpress = (item.express ?? "").Split(new char[] { ' ' }, 2);
            // The split yields at most two parts, so a tracking number containing spaces stays
            // whole: "A 12 34" gives ["A", "12 34"]. A company missing from the list gives IndexOf
            // -1, which falls back to the first company. An empty or null express selects the
            // first company and leaves the number blank.
            expressComboBox.SelectedIndex = Math.Max(0, expressComboBox.Items.IndexOf(oldExpress[0]));
            if (oldExpress.Length > 1)
            {
                numberTextBox.Text = oldExpress[1];
            }
        }

        private void ShipConfirmForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            string number = numberTextBox.Text.Trim();
            // The check runs after trimming, so a whitespace-only number is rejected too.
            if (number == "")
            {
                MessageBox.Show("快递单号不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                numberTextBox.Focus();
                return;
            }
            // This rebuilds the "company number" form that the constructor splits on the first
            // space.
            string express = expressComboBox.Text + " " + number;
            Action<Pellerio.AsyncRequest.CallBackData> cb = (cbData) =>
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
            };
            // TYPE only chooses between the ship and edit requests. Both share one callback, which
            // sets DialogResult to OK only when errno is 0.
            if (type == TYPE.SHIP)
                Shop.ship(item.id, express, cb);
            else
                Shop.shipEdit(item.id, express, cb);
        }
    }
}
