/*
 * Shows an order summary, lets the user pick a payment method, then places the purchase and hands
 * off to BuyPayForm. The constructor fills the controls, preselects a method and starts a
 * one-second timer. The timer shows the countdown to the order's pay_timeout in the title bar and
 * closes the form once that time has passed. Submitting calls setBuy, whose callback stops the
 * timer, opens the payment form on success and closes this form. Closing stops and disposes the
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static SolriLor.ClassData;
using Newtonsoft.Json;
using Pellerio;

namespace SolriLor
{
    public partial class Buy_SelectPaymentModeForm : Form
    {
        private Timer timer = new Timer();
        private User.OrderItemList.List item;
        public Buy_SelectPaymentModeForm(User.OrderItemList.List item,string orderDetail)
        {
            InitializeComponent();
            this.item = item;
            orderInfoRichTextBox.Text = orderDetail;
            // Index 0 is a plain string placeholder, not a PaymentMode, so the as-cast in
            // submitButton_Click yields null and submitting with it selected is rejected.
            payoptsComboBox.Items.Add("选择支付方式");
            payoptsComboBox.Items.Add(new PaymentMode("支付宝", "alipay"));
            payoptsComboBox.Items.Add(new PaymentMode("微信支付", "wxpay"));
            // Alipay at index 1 is the default unless the order already carries a matching
            // pay_type; for example, "wxpay" moves the selection to index 2.
            payoptsComboBox.SelectedIndex = 1;
            if (!string.IsNullOrEmpty(item?.pay_type))
            {
                for (int i = 0; i < payoptsComboBox.Items.Count; i++)
                {
                    if (payoptsComboBox.Items[i] is PaymentMode)
                    {
                        if ((payoptsComboBox.Items[i] as PaymentMode)?.pay_type == item.pay_type)
                        {
                            payoptsComboBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
           
            submitButton.Text = string.Format("确认付款(￥{0:F})(&O)",item.totalprice);
            timer.Interval = 1000;
            timer.Tick += timer_Cycle;
            // One cycle runs now so the title shows the remaining time before the first tick, and
            // an order that has already expired is reported at once.
            timer_Cycle(null,EventArgs.Empty);
            timer.Start();
            
        }

        private void setBuy(string solditemid, string pay_type)
        {
            MainForm.myUser.buyItem(solditemid,"","","",pay_type,"",(cbData)=> {
                // BeginInvoke runs the result handling on the form's UI thread, whichever thread
                // delivers the callback.
                this.BeginInvoke(new Action(()=>{
                    try
                    {
                        // Stopping the countdown first keeps timer_Cycle from firing while the
                        // result is handled or the payment dialog is shown.
                        timer.Stop();
                        var data = JsonConvert.DeserializeObject<User.Buy2>(cbData.content);
                        if (data.errno == 0)
                        {
                            BuyPayForm f = new BuyPayForm(data.redirect,pay_type);
                            // The payment form's result becomes this form's DialogResult, so a
                            // caller using ShowDialog sees how payment ended.
                            this.DialogResult = f.ShowDialog();
                        }else
                        {
                            MessageBox.Show(data.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }catch(Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                    finally
                    {
                        // This runs on success, on a server error and on an exception alike, so
                        // this form closes once a buy response arrives.
                        this.Close();
                    }
                   
                }));
             
            }, null);
        }
        private void submitButton_Click(object sender, EventArgs e)
        {
            var payMode = payoptsComboBox.SelectedItem as PaymentMode;
            if (payMode == null)
            {
                MessageBox.Show("请选择一个支付方式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                payoptsComboBox.Focus();
                return;
            }
            setBuy(item.id, payMode.pay_type);          
        }

        private void Buy_SelectPaymentModeForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                this.Close();
        }

        private void timer_Cycle(object sender, EventArgs e)
        {
            if (item == null) {
                timer.Stop();
            }
            long timestamp = CommonFunctions.GetTimeStamp();
            // pay_timeout is compared directly with GetTimeStamp, so both must use the same
            // timestamp unit; equal values still count as time left.
            if (item.pay_timeout < timestamp)
            {
                timer.Stop();
                MessageBox.Show(string.Format("{0}订单已超出支付时间！", item.itemname), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }
            var ts = CommonFunctions.timestampToDateTime(item.pay_timeout) - DateTime.Now;
            this.Text = string.Format("选择支付方式 - 剩余时间{0}小时{1}分{2}秒", ts.Hours, ts.Minutes, ts.Seconds);
        }

        private void Buy_SelectPaymentModeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
