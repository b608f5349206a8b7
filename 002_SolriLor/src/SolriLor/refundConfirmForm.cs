/*
 * Shows read-only order details for one sold item and refunds it after the user confirms with Yes.
 * The refund request is sent through Shop.refund, and its reply is handled on the form's thread.
 * On errno 0 the form shows errmsg and closes with DialogResult.OK; on any other errno it shows
 * errmsg and stays open. Escape closes the form without refunding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    public partial class RefundConfirmForm : Form
    {
        /// <summary>
        /// Set once by the constructor. A submit is ignored when the item or its id is empty.
        /// </summary>
        private Shop.SoldItemList.List item = null;
        public RefundConfirmForm(Shop.SoldItemList.List item,string orderDetail)
        {
            InitializeComponent();

            this.item = item;
            this.OrderInfoRichTextBox.Text = orderDetail;
        }

        private void RefundConfirmForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        //submitButton
        private void submitButton_Click(object sender, EventArgs e)
        {
            if (this.item == null || String.IsNullOrEmpty(this.item?.id))
                return;
            if (
                MessageBox.Show(String.Format("您确定要给订单 “{0}” 退款吗？", this.item?.itemname), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                            != DialogResult.Yes)
                return;
            getRefund(item.id);
        }

        private void getRefund(string soldItemId)
        {
            Shop.refund(soldItemId, cbRefund);
        }

        /// <summary>
        /// 请求退款
        /// </summary>
        /// <param name="cbData"></param>
        private void cbRefund(Pellerio.AsyncRequest.CallBackData cbData)
        {
            // Moves to the form's thread with BeginInvoke before showing message boxes or setting
            // DialogResult. Empty or malformed content ends in the catch, which shows the
            // exception message and leaves the form open.
            this.BeginInvoke(new Action(() => {
                try
                {
                    Json_Errmsg jEM = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (jEM.errno != 0)
                    {
                        MessageBox.Show(jEM.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(jEM.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }));
        }
    }
}
