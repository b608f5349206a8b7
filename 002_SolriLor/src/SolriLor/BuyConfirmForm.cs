/*
 * Confirms the purchase of one item in a given quantity. The constructor fills a read-only summary
 * and the payment choices, and Load starts an asynchronous address fetch that fills the address
 * list. The user then either pays or only places the order. Both buttons read the chosen address
 * and the optional note the same way, show a second confirmation, and call setBuy. setBuy sends
 * the order through MainForm.myUser.buyItem and hands a successful User.Buy to a callback specific
 * to the button. Index 0 of both combo boxes holds a prompt string rather than a data object, so a
 * type check on SelectedItem tells a real choice from the prompt.
 */
using Pellerio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    public partial class BuyConfirmForm : Form
    {
        /// <summary>
        /// Placeholder text put into the note box when it is left empty. Every read of the note
        /// compares the trimmed text with it, so the placeholder itself is never sent as a note.
        /// </summary>
        private const string ADDITIONAL_EXPLAIN = "附加内容： 100个字以内，没有可不填";
        /// <summary>
        /// Item being bought; its id, name and price feed the order request and both confirmation
        /// texts.
        /// </summary>
        private ClassMembers.Item.List item;
        private int buyNum;
        /// <summary>
        /// Total for buyNum at the price known when the form was built. A different price returned
        /// by the server is totalled separately inside the pay callback.
        /// </summary>
        private double totalPrice;
        /// <summary>
        /// Builds the summary from the price known now. The shop is reached with null-conditional
        /// access, so a missing shop only leaves the shop name blank.
        /// </summary>
        public BuyConfirmForm(ClassMembers.Item.List item, int buyNum)
        {
            InitializeComponent();
            this.buyNum = buyNum;
            totalPrice = PublicElement.getTotalPrice(buyNum,item.price);
            string detailText = $"\r\n商品名称： {item.name}\r\n商品价格： ￥{item.price}\r\n购买数量： {buyNum}\r\n商品总价： ￥{totalPrice:F}\r\n店铺名称： {item?.shop?.name}\r\n";
            detailRichTextBox.Text = detailText;
            this.item = item;
            // The prompt goes in at index 0, so SelectedItem as PaymentMode is null while it is
            // chosen. Selecting index 1 preselects the first real payment mode.
            payoptsComboBox.Items.Add("选择支付方式");
            payoptsComboBox.Items.Add(new ClassData.PaymentMode("支付宝", "alipay"));
            payoptsComboBox.Items.Add(new ClassData.PaymentMode("微信支付", "wxpay"));
            payoptsComboBox.SelectedIndex = 1;
            // Index 0 is the prompt item added in the designer; real addresses are appended after
            // it by getAddress or by the address manager.
            addressComboBox.SelectedIndex = 0;
        }

        private void BuyConfirmForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches this handler even while a child control has
            // focus. KeyCode ignores modifiers, so Shift+Escape closes the form too.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void addressManagerButton_Click(object sender, EventArgs e)
        {
            AddressmanagerForm addressmanagerForm = new AddressmanagerForm();
            // The manager is modal, so the list below is rebuilt only after it closes, from
            // whatever it left in MainForm.myUser.address.
            addressmanagerForm.ShowDialog();
            // The old selection is kept as a fallback for when the manager reports no chosen
            // address.
            int index = addressComboBox.SelectedIndex;
            // The prompt text at index 0 is saved and re-added, so the list keeps the prompt-first
            // layout after Clear.
            string prompt = addressComboBox.Items[0].ToString();
            addressComboBox.Items.Clear();
            addressComboBox.Items.Add(prompt);
            addressComboBox.SelectedIndex = 0;
            if (MainForm.myUser.address == null || MainForm.myUser.address.Length < 1)
            {
                return;
            }
            foreach (ClassData.Address address in MainForm.myUser.address)
            {
                if (address != null)
                {
                    addressComboBox.Items.Add(address);
                }
            }
            // Only the prompt remains, so the selection stays on it.
            if (addressComboBox.Items.Count <= 1)
            {
                return;
            }
            // addressIndex is shifted by one to skip the prompt at index 0: an addressIndex of 2
            // becomes list index 3. A negative addressIndex keeps the previous selection instead.
            index = ((addressmanagerForm.addressIndex >= 0) ? (addressmanagerForm.addressIndex + 1) : index);
            // Clamps into the list. A previous index of -1 becomes 1, the first address. With two
            // addresses (three items), an index of 3 becomes 2, the last address.
            if (index < 0)
            {
                index = 1;
            }
            else if (index > addressComboBox.Items.Count - 1)
            {
                index = addressComboBox.Items.Count - 1;
            }
            addressComboBox.SelectedIndex = index;
        }

        private void additionalRichTextBox_Enter(object sender, EventArgs e)
        {
            // Clearing the placeholder on entry and restoring it on leave, when only whitespace
            // remains, lets one box show both the hint and the user's note.
            if (additionalRichTextBox.Text.Trim() == ADDITIONAL_EXPLAIN)
            {
                additionalRichTextBox.Text = "";
            }
        }

        private void additionalRichTextBox_Leave(object sender, EventArgs e)
        {
            if (additionalRichTextBox.Text.Trim() == "")
            {
                additionalRichTextBox.Text = ADDITIONAL_EXPLAIN;
            }
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            // as yields null for the prompt string at index 0; this is how a payment mode that was
            // never chosen is detected.
            ClassData.PaymentMode paymentMode = payoptsComboBox.SelectedItem as ClassData.PaymentMode;
            if (paymentMode == null)
            {
                MessageBox.Show("请选择一个支付方式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                payoptsComboBox.Focus();
                return;
            }
            string addressId = "";
            string addressText = "";
            // A prompt selection leaves addressId empty, and the check below stops there. An
            // Address whose id is null or empty is refused the same way.
            if (addressComboBox.SelectedItem is ClassData.Address)
            {
                ClassData.Address address = addressComboBox.SelectedItem as ClassData.Address;
                addressId = address?.id;
                addressText = address?.ToString();
            }
            string additional = "";
            // The placeholder counts as no note. Otherwise the trimmed text is sent, which the
            // designer's MaxLength limits to 100 characters as typed.
            if (additionalRichTextBox.Text.Trim() != ADDITIONAL_EXPLAIN)
            {
                additional = additionalRichTextBox.Text.Trim();
            }
            if (string.IsNullOrEmpty(addressId))
            {
                MessageBox.Show("请选择一个收获地址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                addressComboBox.Focus();
                return;
            }
            // The note line appears only when a note exists. The amount shown is the constructor's
            // totalPrice, not a price from the server.
            string confirmText = string.Format("商品名称： {0}\r\n需支付： ￥{1:F}元\r\n {2}\r\n付款方式： {3}\r\n{4}", item?.name, totalPrice, addressText, paymentMode.name, (!string.IsNullOrEmpty(additional)) ? ("备注信息： " + additional) : "");
            if (MessageBox.Show(confirmText, "再次确认信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
            {
                return;
            }
            // Runs only after setBuy saw errno 0. If the server price differs from item.price, the
            // user is asked again with a total recomputed at buy.price. Declining skips the
            // payment form. Either way DialogResult becomes OK, which closes the form when it was
            // shown with ShowDialog.
            Action<User.Buy> callback = delegate(User.Buy buy)
            {
                if (item.price != buy.price && MessageBox.Show(string.Format("商家对{0}商品调整了价格，将销售价格 ￥{1}元 调整为： ￥{2}元\r\n总共购买{3}件\r\n需支付： ￥{4}元\r\n是否确认继续购买该商品？", item.name, item.price, buy.price, this.buyNum, PublicElement.getTotalPrice(this.buyNum, buy.price)), "商品价格提醒", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    // BuyPayForm receives the redirect from the response and the chosen pay_type.
                    // It is modal, so DialogResult is set only after it closes.
                    new BuyPayForm(buy.redirect, paymentMode.pay_type).ShowDialog();
                    base.DialogResult = DialogResult.OK;
                }
            };
            setBuy(item.id, buyNum.ToString(), additional, paymentMode.pay_type, addressId, callback);
        }

        /// <summary>
        /// Sends the order and parses the reply as User.Buy. A nonzero errno shows errmsg and skips
        /// the callback. Because the callback runs inside the try, any exception it throws is shown
        /// as a message, the same as a parse failure.
        /// </summary>
        private void setBuy(string itemId, string itemNum, string additional, string pay_type, string addressId, Action<User.Buy> callback)
        {
            MainForm.myUser.buyItem("", itemId, itemNum, additional, pay_type, addressId, delegate (AsyncRequest.CallBackData cbData)
            {
                try
                {
                    User.Buy buy = JsonConvert.DeserializeObject<User.Buy>(cbData.content);
                    if (buy.errno != 0)
                    {
                        MessageBox.Show(buy.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        callback?.Invoke(buy);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }

        /// <summary>
        /// Fetches the addresses and, through BeginInvoke, fills the combo box on the UI thread,
        /// then selects index 1, the first address. The list is also stored in
        /// MainForm.myUser.address, which is where the address manager button reads it back.
        /// </summary>
        private void getAddress()
        {
            MainForm.myUser.getAddressList(delegate (AsyncRequest.CallBackData cbData)
            {
                this.BeginInvoke((Action)delegate
                {
                    try
                    {
                        User.AddressList addressList = JsonConvert.DeserializeObject<User.AddressList>(cbData.content);
                        if (addressList.list.Length != 0)
                        {
                            foreach (ClassData.Address address in addressList.list)
                            {
                                addressComboBox.Items.Add(address);
                            }
                            if (addressComboBox.Items.Count >= 2)
                            {
                                addressComboBox.SelectedIndex = 1;
                            }
                        }
                        MainForm.myUser.address = addressList.list;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "获取收货地址失败！");
                    }
                });
            });
        }

        private void BuyConfirmForm_Load(object sender, EventArgs e)
        {
            getAddress();
        }


        /// <summary>
        /// Places the order without paying. It makes the same address and note checks as
        /// submitButton_Click but needs no payment mode, and passes an empty pay_type to setBuy.
        /// </summary>
        private void takeItemButton_Click(object sender, EventArgs e)
        {
            string addressId = "";
            string addressText = "";
            if (addressComboBox.SelectedItem is ClassData.Address)
            {
                ClassData.Address address = addressComboBox.SelectedItem as ClassData.Address;
                addressId = address?.id;
                addressText = address?.ToString();
            }
            string additional = "";
            if (additionalRichTextBox.Text.Trim() != ADDITIONAL_EXPLAIN)
            {
                additional = additionalRichTextBox.Text.Trim();
            }
            if (string.IsNullOrEmpty(addressId))
            {
                MessageBox.Show("请选择一个收获地址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                addressComboBox.Focus();
                return;
            }
            string confirmText = string.Format("您确定要拍下 {0}这个商品吗？\r\n商品价格： ￥{1}元\r\n商品数量{2}件\r\n商品总价： ￥{3:F}元\r\n {4}\r\n{5}", item?.name, item.price, this.buyNum, totalPrice, addressText, (!string.IsNullOrEmpty(additional)) ? ("备注信息： " + additional) : "");
            if (MessageBox.Show(confirmText, "再次确认信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
            {
                return;
            }
            // DialogResult is set before the question about the orders view, so the form counts as
            // done whether or not the user opens it. Yes calls MyBuyForm1.show with isFlush: true.
            Action<User.Buy> callback = delegate
            {
                DialogResult = DialogResult.OK;
                if (MessageBox.Show(string.Format("您已成功拍下{0}这个商品，是否立即前往我的订单查看？", item.name), "恭喜", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    MyBuyForm1.show(isFlush: true);
                }
            };
            setBuy(item.id, buyNum.ToString(), additional, "", addressId, callback);
        }
    }
}
