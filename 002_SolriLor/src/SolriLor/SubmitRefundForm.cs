/*
 * Collects a refund reason for one order item, confirms it and sends it with
 * MainForm.myUser.refund, using the item's id. The reply is handled on the form's thread via
 * BeginInvoke and parsed as User.Refund. When errno is 0 the dialog closes with DialogResult.OK;
 * an error reply or an exception re-enables the submit button for another try. The reason box uses
 * refund_REASON_EXPLAIN as placeholder text, which its Enter and Leave handlers swap in and out.
 */
using System;
using System.Windows.Forms;

namespace SolriLor
{
    using Newtonsoft.Json;
    using static Pellerio.AsyncRequest;

    /// <summary>
    /// 提交退款申请
    /// </summary>
    public partial class SubmitRefundForm : Form
    {
        /// <summary>
        /// 选择的商品
        /// </summary>
        private User.OrderItemList.List item;
        private const string refund_amount_EXPLAIN = "请输入退款金额";
        private const string refund_REASON_EXPLAIN = "退款原因，1到100字以内";
        /// <summary>
        /// The item supplies the id sent with the refund, and orderDetail is shown as given. The
        /// placeholder is set here only as the accessible name, so the box starts empty and shows
        /// the placeholder text only after it first loses focus while empty.
        /// </summary>
        public SubmitRefundForm(User.OrderItemList.List item, string orderDetail)
        {
            this.InitializeComponent();
            this.item = item;
            
            this.orderInfoRichTextBox.Text = orderDetail;
            this.refund_reasonRichTextBox.AccessibleName = refund_REASON_EXPLAIN;
        }

        private void refund_typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clears the box only when it holds exactly the placeholder, so a reason typed earlier is
        /// kept.
        /// </summary>
        private void refund_reasonTextBox_Enter(object sender, EventArgs e)
        {
            if (this.refund_reasonRichTextBox.Text.Trim() == refund_REASON_EXPLAIN)
            {
                this.refund_reasonRichTextBox.Text = "";
            }
        }

        /// <summary>
        /// Whitespace-only input counts as empty and is replaced by the placeholder.
        /// </summary>
        private void refund_reasonTextBox_Leave(object sender, EventArgs e)
        {
            if (this.refund_reasonRichTextBox.Text.Trim() == "")
            {
                this.refund_reasonRichTextBox.Text = refund_REASON_EXPLAIN;
            }
        }



        private void submitButton_Click(object sender, EventArgs e)
        {
            string refund_type = "1";

            string refund_reason = this.refund_reasonRichTextBox.Text.Trim();
            // The check uses the trimmed text, so leading and trailing spaces don't count toward
            // the limit. The placeholder itself is rejected because it would otherwise pass as a
            // reason.
            if (string.IsNullOrEmpty(refund_reason) || refund_reason == refund_REASON_EXPLAIN || refund_reason.Length > 100)
            {
                MessageBox.Show("退款原因需在1到100字以内", "提示");
                this.refund_reasonRichTextBox.Focus();
                return;
            }
            if (MessageBox.Show("确定要退款吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // The button stays off while the request is pending, so the refund is sent once.
            submitButton.Enabled = false;
            // The refund type is fixed at "1" and the amount is sent empty.
            setRefund(refund_type, "", refund_reason);
        }

        /// <summary>
        /// 设置退款
        /// </summary>
        /// <param name="refund_type"></param>
        /// <param name="refund_amount"></param>
        /// <param name="refund_reason"></param>
        private void setRefund(string refund_type, string refund_amount, string refund_reason)
        {
            MainForm.myUser.refund(item.id, refund_type, refund_amount, refund_reason, (CallBackData cbData) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        User.Refund refundResult = JsonConvert.DeserializeObject<User.Refund>(cbData.content);
                        // A reply that deserializes to null, or malformed JSON, throws here and
                        // lands in the catch, which also re-enables the button.
                        if (refundResult.errno != 0)
                        {
                            submitButton.Enabled = true;
                            MessageBox.Show(refundResult.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        MessageBox.Show(refundResult.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();


                    }
                    catch (Exception e)
                    {
                        submitButton.Enabled = true;
                        MessageBox.Show(e.Message, "提交退款申请失败");
                    }
                }));
            },null);
        }

        private void SubmitRefundForm_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
