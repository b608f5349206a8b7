/*
 * Collects the fields for opening a new shop, or for editing an existing one when a shop object is
 * passed in, and sends them to the server. TextChanged handlers filter what can be typed into the
 * ID, mobile, QQ, WeChat, domain and code boxes. registerButton_Click validates the fields in
 * screen order, stopping at the first failure, and then calls submitCreateShop, which chooses
 * between creating and editing by whether a shop id is present. cbError handles the server reply
 * on the UI thread. A PhoneCodeHelper owned by the form sends the SMS code and is disposed when
 * the form closes.
 */
using Newtonsoft.Json;
using Pellerio;
using System;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class Shop_RegisterForm : Form
    {
        //编辑店铺用。传入的店铺信息
        private ClassData.Shop shopInfo;

        /// <summary>
        /// regshopptc is the agreement text shown read-only; a non-null shopInfo puts the form into
        /// edit mode and pre-fills every field from it.
        /// </summary>
        public Shop_RegisterForm(string regshopptc, ClassData.Shop shopInfo = null, string title = "注册店铺")
        {
            InitializeComponent();
            this.Text = title;
            this.agreementRichTextBox.Text = regshopptc;
            // shopInfo must be set before the text boxes are filled, because filling mobileTextBox
            // raises mobileTextBox_TextChanged, which reads shopInfo to decide whether the
            // SMS-code controls stay enabled.
            this.shopInfo = shopInfo;
            if (shopInfo != null)//转为编辑店铺资料
            {
                nameTextBox.Text = shopInfo?.name;
                introRichTextBox.Text = shopInfo?.desc;
                label3.Text = "*请补充完整的身份证号：";
                idcardTextBox.AccessibleName= "请补充完整的身份证号： (必填)";
                idcardTextBox.Text = shopInfo?.idcard;
                mobileTextBox.Text = shopInfo?.mobile;
                cityTextBox.Text = shopInfo?.location;
                domainTextBox.Text = shopInfo?.domain;
                QQTextBox.Text = shopInfo?.qqnum;
                wxTextBox.Text = shopInfo?.wxnum;
                accountTextBox.Text = shopInfo?.account;
                moreContactRichTextBox.Text = shopInfo?.contact;

                registerButton.Text = "确认提交(&O)";
            }
        }

        /// <summary>
        /// Owned by this form and released in Shop_RegisterForm_FormClosed.
        /// </summary>
        private PhoneCodeHelper phoneCodeHelper = new PhoneCodeHelper();

        //确认提交
        private void registerButton_Click(object sender, EventArgs e)
        {
            string name = this.nameTextBox.Text.Trim();
            string intro = this.introRichTextBox.Text.Trim();
            // Upper-casing turns a trailing lower-case x into X before the ID check.
            string idcard = this.idcardTextBox.Text.Trim().ToUpper();
            string city = this.cityTextBox.Text.Trim();
            string domain = this.domainTextBox.Text.Trim();
            string qqNum = this.QQTextBox.Text.Trim();
            string wxNum = this.wxTextBox.Text.Trim();
            string account = this.accountTextBox.Text.Trim();
            string moreContact = this.moreContactRichTextBox.Text.Trim();
            string mobile = this.mobileTextBox.Text.Trim();
            string phoneCode = this.phoneCodeTextBox.Text.Trim();

            bool agreement = this.agreementCheckBox.Checked;

            if (name.Length < 2 || name.Length > 20)
            {
                MessageBox.Show("店铺名必须在2至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                nameTextBox.Focus();
                return;
            }
            if (intro.Length < 10 || intro.Length > 3000)
            {
                MessageBox.Show("店铺介绍必须在10至3000个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                introRichTextBox.Focus();
                return;
            }
            if (!PublicElement.isIdcard(idcard))
            {
                MessageBox.Show("请输入正确的18位身份证号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                idcardTextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(city))
            {
                MessageBox.Show("所在地不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cityTextBox.Focus();
                return;
            }
            if (city.Length < 4)
            {
                MessageBox.Show("输入的地址不能少于四个字！！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cityTextBox.Focus();
                return;
            }
            // Rejects lengths outside 5 to 11 and any number starting with '0'; for example
            // "01234" fails while "12345" passes.
            if (qqNum.Length < 5 || qqNum.Length > 11 || (qqNum.Length >= 5 && qqNum.Length <= 11 && qqNum[0] == '0'))
            {
                MessageBox.Show("请输入正确的5—11位QQ号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                QQTextBox.Focus();
                return;
            }
            // WeChat IDs must be 6 to 20 characters after trimming.
            if (wxNum.Length < 6 || wxNum.Length > 20)
            {
                MessageBox.Show("请输入正确的微信号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                wxTextBox.Focus();
                return;
            }
            // Only the length is checked here: the account must have at least 8 characters.
            if (account.Length <= 7)
            {
                MessageBox.Show("请输入正确的支付宝账号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                accountTextBox.Focus();
                return;
            }
            // The number must be 11 characters, start with '1', and have a second character above
            // '2' (code 50). For example "12345678901" is rejected and "13800000000" passes.
            if (mobile.Length != 11 || (mobile.Length == 11 && mobile[0] != '1') || (mobile.Length == 11 && mobile[1] <= 50)
                )
            {
                MessageBox.Show("请输入正确的11位手机号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mobileTextBox.Focus();
                return;
            }
            // An SMS code is required for a new shop, or in edit mode when the number differs from
            // the current user's shop mobile. Otherwise the code is cleared so that an unchanged
            // number is submitted with an empty code.
            if (shopInfo == null)//注册新店
            {
                if (phoneCode.Length != 6)
                {
                    // The message prefix distinguishes an empty code from one with the wrong
                    // length.
                    MessageBox.Show(string.Format("{0}，请输入您手机上收到的六位数短信验证码，如果没有收到验证码，可点击发送短信验证码按钮重新获取。", phoneCode.Length < 1 ? "验证码不能为空" : "验证码不正确"), "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    phoneCodeTextBox.Focus();
                    return;
                }
            }
            else if (mobile.Length == 11 && mobile != MainForm.myUser.shop.mobile)//编辑店铺，并且手机号改变了必须填写验证码
            {
                if (phoneCode.Length != 6)
                {
                    MessageBox.Show(string.Format("{0}，请输入您手机上收到的六位数短信验证码，如果没有收到验证码，可点击发送手机短信验证码按钮重新获取。", phoneCode.Length < 1 ? "验证码不能为空" : "验证码不正确"), "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    phoneCodeTextBox.Focus();
                    return;
                }
            }
            else
            {
                phoneCode = "";
            }

            // The agreement is checked only after all field checks have passed, so field errors
            // are reported first.
            if (agreement == false)
            {
                MessageBox.Show("请先阅读并接受开店协议！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                agreementCheckBox.Focus();
                return;
            }

            if (this.shopInfo != null)
            {
                // Editing sends the shop back for review, so the user must confirm; Cancel aborts
                // without sending anything.
                if (MessageBox.Show("提交编辑店铺资料后需要从新审核您的店铺，确定继续吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // For a new shop shopInfo is null, so the id is null and submitCreateShop takes the
            // create path.
            submitCreateShop(name, intro, mobile, phoneCode, qqNum, city, idcard, moreContact, domain,
                wxNum, account, this.shopInfo?.id);
        }

        //窗体按下键盘按键出发：用于escp键关闭此窗体
        private void Shop_RegisterForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyPreview is set on the form, Escape reaches this handler even while a
            // child control has focus.
            if (e.KeyCode == Keys.Escape)//如果按下Escape键
            {
                this.Close();//关闭当前窗口
            }
        }

        //成功开店后弹出消息的处理
        private void cbError(AsyncRequest.CallBackData cbData)
        {
            // The reply may arrive off the UI thread, so all handling is marshalled through
            // BeginInvoke before controls or message boxes are used.
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    Json_Errmsg result = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    // A null result also lands here, since a null errno is not equal to 0.
                    if (result?.errno != 0)
                    {
                        MessageBox.Show(result?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(result.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // When the form was opened with ShowDialog, setting DialogResult closes it and
                    // returns OK to the caller.
                    this.DialogResult = DialogResult.OK;//关闭本窗体后，让上一个调用本窗体的窗体自己处理返回的信息
                    MainForm.myUser.isseller = 1; //注册开店成功更新状态标识
                                                  //获取店铺信息并弹出店铺信息窗口
                    Action action = () =>
                    {
                        Shop_Info shopInfoForm = new Shop_Info();
                        shopInfoForm.ShowDialog();
                    };
                    // The Shop_Info dialog opens only after getShopInfo invokes the action.
                    MainForm.form.getShopInfo(action);
                }
                catch (Exception ex)
                {
                    // Catches failures such as malformed JSON and shows the exception message.
                    MessageBox.Show(ex.Message);
                }
            }));
        }

        //提交（创建或者编辑店铺
        private void submitCreateShop(string name, string intro, string mobile, string phoneCode, string qqNum, string city, string idcard, string moreContact, string domain, string wxNum, string account, string id = "")
        {
            // A null or empty id selects creation through the current user; any other id edits
            // that shop. Both paths report back through cbError.
            if (string.IsNullOrEmpty(id))
                MainForm.myUser.createShop(name, intro, mobile, phoneCode, qqNum, city, idcard, moreContact, domain, wxNum, account, cbError, null);
            else
                Shop.editShop(id, name, intro, mobile, phoneCode, qqNum, city, idcard, moreContact, domain, wxNum, account, cbError);
        }

        //请补充完整的身份证号： 限制输入
        private void idcardTextBox_TextChanged(object sender, EventArgs e)
        {
            char[] ch = this.idcardTextBox.Text.ToCharArray();
            string s = "";
            for (int i = 0; i < ch.Length; i++)
            {
                int x = ch[i];
                // Keeps digits, 'X', 'x' and '*'; every other character is dropped.
                if ((x >= 48 && x <= 57) || x == 88 || x == 120 || x == 42)//可输入：数字  大写X   小写x  *
                {
                    s += ch[i];
                }
            }
            // MaxLength limits only typing and pasting, not text assigned in code, so the filtered
            // string is cut to the 18-character limit.
            if (s.Length > idcardTextBox.MaxLength)//意外情况截取字符串
            {
                s = s.Substring(0, idcardTextBox.MaxLength);
            }
            idcardTextBox.Text = s;
        }

        //手机号修改必须  重新获得
        private void mobileTextBox_TextChanged(object sender, EventArgs e)
        {
            // Digit filtering is delegated first; the edit-mode check below then reads the
            // filtered text.
            PublicElement.TextBox_InputNumber(sender, e);

            if (this.shopInfo != null)//编辑店铺资料
            {
                char[] ch = this.mobileTextBox.Text.ToCharArray();
                // The code controls are enabled only when a full 11-character number differs from
                // the current user's shop mobile, which matches the rule registerButton_Click uses
                // to demand a code.
                if (ch.Length == 11 && new string(ch) != MainForm.myUser.shop.mobile)
                {
                    this.label11.Enabled = true;
                    this.phoneCodeTextBox.Enabled = true;
                    this.sendPhoneCodeButton.Enabled = true;
                }
                else
                {
                    this.label11.Enabled = false;
                    this.phoneCodeTextBox.Enabled = false;
                    this.sendPhoneCodeButton.Enabled = false;
                }
            }
        }

        //联系qq 限制输入
        private void QQTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);//联系qq 限制输入
        }

        //联系微信 限制输入
        private void wxTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);//把微信仅对于ascll码可输入字符可以输入
        }

        //专属域名 限制输入
        private void domainTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);//专属域名仅对于ascll码可输入字符可以输入
        }

        private void Shop_RegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        //支付宝账号：(平台收入转入此账户)
        private void accountTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void Shop_RegisterForm_Load(object sender, EventArgs e)
        {
        }

        private void phoneCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);//验证码添文本框输入限制
        }

        //发送短信验证码的按钮
        private void sendPhoneCodeButton_Click(object sender, EventArgs e)
        {
            // Returns without doing anything while the helper's enabled() reports true.
            if (this.phoneCodeHelper.enabled())
                return;

            string mobile = this.mobileTextBox.Text.Trim();
            // Uses the same number rule as registerButton_Click: 11 characters, leading '1',
            // second character at least '3'.
            if (mobile.Length != 11 || mobile[0] != '1' || mobile[1] < '3')
            {
                MessageBox.Show("请输入正确的11位手机号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mobileTextBox.Focus();
                return;
            }

            // Progress callback: shows the helper-supplied title while a send is in progress and
            // restores the original caption once isFinish is true.
            Action<bool, string> cb = (isFinish, title) =>
            {
                if (isFinish)
                {
                    this.sendPhoneCodeButton.Text = "发送短信验证码";
                }
                else
                {
                    this.sendPhoneCodeButton.Text = title;
                }
            };//让按钮显示

            Action cbok = () =>
            {
                this.phoneCodeTextBox.Focus();
            };

            // The purpose is "shop"; the shop id is passed when editing and an empty string when
            // registering.
            phoneCodeHelper.getPhoneCode(mobile, "shop", cb, cbok, "", shopInfo == null ? "" : shopInfo.id);
        }

        private void Shop_RegisterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the helper when the form closes, whichever path closed it.
            phoneCodeHelper.dispose();
        }

        private void label7_Click(object sender, EventArgs e)
        {
        }

        private void label9_Click(object sender, EventArgs e)
        {
        }
    }
}
