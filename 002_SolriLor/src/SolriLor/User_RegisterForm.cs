/*
 * Collects a user name, the password twice, a mobile number and an SMS code, and checks them
 * locally. It then sends them to User.register, or to User.registerQQ when the form was opened to
 * bind a QQ account. The send-code button delegates to a PhoneCodeHelper whose countdown callback
 * rewrites the button text, and the helper is disposed when the form closes. The code box shows a
 * hint string while it is empty and unfocused, so validation treats that hint as no code. A
 * successful server reply sets both result properties to OK and closes the form.
 */
using System;
using System.Windows.Forms;
using static Pellerio.AsyncRequest;
using Newtonsoft.Json;

namespace SolriLor
{
    public partial class User_RegisterForm : Form
    {
        /// <summary>
        /// While its countdown is running, enabled() is true, and that blocks repeat sends.
        /// </summary>
        private PhoneCodeHelper phoneCodeHelper = new PhoneCodeHelper();

        /// <summary>
        /// Separate from Form.DialogResult. It becomes Cancel on Escape and OK after a successful
        /// registration, and stays DialogResult.None otherwise.
        /// </summary>
        public DialogResult dialogResult { get; private set; }

        /// <summary>
        /// These are filled once local validation passes, before the server answers.
        /// </summary>
        public string userName { get; private set; }
        public string userPassword { get; private set; }

        public bool isBindQQ { get; private set; }
        /// <summary>
        /// Read only when isBindQQ is true. setRegister dereferences its Oauth fields, so it must
        /// be non-null in that case.
        /// </summary>
        private QQUserInfo qqUserInfo;

        /// <summary>
        /// Shown in the code box while it is empty, and rejected as a code.
        /// </summary>
        private const string PHONE_CODE_DETAIL = "请输入手机接收的短信验证码";

        public User_RegisterForm(bool isBindQQ, QQUserInfo qqUserInfo = null)
        {
            InitializeComponent();
            userName = "";
            userPassword = "";
            this.isBindQQ = isBindQQ;
            this.qqUserInfo = qqUserInfo;
            if (qqUserInfo != null)
            {
                this.userNameTextBox.Text = qqUserInfo?.nickname;
            }
            // The handler is called directly so the empty code box shows the hint from the start.
            phoneCodeTextBox_LostFocus(null, EventArgs.Empty);
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees Escape even when a text box has focus.
        /// </summary>
        private void User_RegisterForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.dialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Fields are checked in screen order. The first failure shows a warning, focuses that box
        /// and stops.
        /// </summary>
        private void RegisterButton_Click(object sender, EventArgs e)
        {
            string strUserName = this.userNameTextBox.Text.Trim();
            string strPassword = this.passwordTextBox.Text.Trim();
            string strPassword2 = this.password2TextBox.Text.Trim();
            string strMobile = this.mobileTextBox.Text.Trim();
            string strPhonecode = this.phoneCodeTextBox.Text.Trim();

            if (strUserName.Length < 2 || strUserName.Length > 20)
            {
                MessageBox.Show("用户名必须在2至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.userNameTextBox.Focus();
                return;
            }
            if (strPassword.Length < 6 || strPassword.Length > 20)
            {
                MessageBox.Show("密码必须在6至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.passwordTextBox.Focus();
                return;
            }
            if (strPassword2.Length < 6 || strPassword2.Length > 20)
            {
                MessageBox.Show("确认密码必须在6至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.password2TextBox.Focus();
                return;
            }
            if (strPassword != strPassword2)
            {
                MessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.password2TextBox.Focus();
                return;
            }
            // The length test comes first, so indexing [0] and [1] is guarded. Example:
            // "13800000000" passes, and "12800000000" fails because '2' < '3'.
            if (strMobile.Length != 11 || strMobile[0] != '1' || strMobile[1] < '3')
            {
                MessageBox.Show("请输入正确的11位手机号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.mobileTextBox.Focus();
                return;
            }
            // The message says "empty" for an empty box or the hint, and "incorrect" for any other
            // non-6-character input such as "123".
            if (strPhonecode.Length != 6 || strPhonecode == PHONE_CODE_DETAIL)
            {
                MessageBox.Show(string.Format("{0}，请输入您手机上收到的六位数短信验证码，如没收到验证码，可点击发送短信验证码按钮重新获取。", strPhonecode.Length < 1 || strPhonecode == PHONE_CODE_DETAIL ? "验证码不能为空" : "验证码不正确"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.phoneCodeTextBox.Focus();
                return;
            }

            userName = strUserName;
            userPassword = strPassword;

            setRegister(strUserName, strPassword, strPassword2, strMobile, strPhonecode);
        }

        /// <summary>
        /// Both endpoints report back to cbRegister.
        /// </summary>
        private void setRegister(string userName, string password,string password2,string mobile,string phonecode)
        {
            if (isBindQQ)
            {
                User.registerQQ(userName, password, password2, mobile, phonecode, qqUserInfo.Oauth.unionid, qqUserInfo.Oauth.openid, qqUserInfo.Oauth.access_token, cbRegister, null, null);
                return;
            }
            User.register(userName, password, password2, mobile, phonecode, cbRegister, null, null);
        }

        /// <summary>
        /// errno 0 means success, and errmsg is shown in both cases. Setting Form.DialogResult ends
        /// a modal dialog, and Close covers a non-modal one.
        /// </summary>
        private void cbRegister(CallBackData cbData)
        {
            try
            {
                Json_Errmsg jEM = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                if (jEM.errno != 0)
                {
                    MessageBox.Show(jEM.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                MessageBox.Show(jEM.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.dialogResult = DialogResult.OK;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "注册账号失败");
            }
        }

        #region 限制输入

        /// <summary>
        /// Input filtering is delegated to PublicElement.
        /// </summary>
        private void mobileTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);
        }

        //限制输入ASCII字符
        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);
        }
        //限制输入ASCII字符
        private void password2TextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);
        }


        #endregion

        #region 手机短信验证码

        /// <summary>
        /// Ignored while a countdown is running, so a second request cannot be sent mid-count.
        /// </summary>
        private void sendPhoneCodeButton_Click(object sender, EventArgs e)
        {
            if (phoneCodeHelper.enabled())
            {
                return;
            }

            string strMobile = this.mobileTextBox.Text.Trim();

            if (strMobile.Length != 11 || strMobile[0] != '1' || strMobile[1] < '3')
            {
                MessageBox.Show("请输入正确的11位手机号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.mobileTextBox.Focus();
                return;
            }
            
            // Finished restores the default label; otherwise the countdown text is shown on the
            // button.
            Action<bool, string> phoneCodeHelper_callback = (isFinish, title) =>
             {
                 if (isFinish)
                 {
                     sendPhoneCodeButton.Text = "发送短信验证码";
                 }
                 else
                 {
                     sendPhoneCodeButton.Text = title;
                 }
             };
            // Passed as moreData; the helper calls it only after the server reports success.
            Action phoneCodeHelper_success_callback = () =>
            {
                phoneCodeTextBox.Focus();
            };
            phoneCodeHelper.getPhoneCode(strMobile, "user", phoneCodeHelper_callback, phoneCodeHelper_success_callback);
        }

        /// <summary>
        /// Stops the countdown timer so it does not keep ticking after the form is gone.
        /// </summary>
        private void User_RegisterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            phoneCodeHelper.dispose();
        }

        private void phoneCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            // The hint is assigned while the box is unfocused, so this check keeps the digit
            // filter away from the hint text.
            if (this.phoneCodeTextBox.Focused)
            {
                PublicElement.TextBox_InputNumber(sender, e);
            }
        }

        #endregion

        private void User_RegisterForm_Load(object sender, EventArgs e)
        {
        }

        #region 验证码提示

        private void phoneCodeTextBox_Enter(object sender, EventArgs e)
        {
            // Entering the box clears the hint so the user types into an empty box.
            if (phoneCodeTextBox.Text == PHONE_CODE_DETAIL)
            {
                phoneCodeTextBox.Text = "";
            }
        }

        private void phoneCodeTextBox_LostFocus(object sender, EventArgs e)
        {
            // Restores the hint whenever the box is left empty.
            if (phoneCodeTextBox.Text == "")
            {
                phoneCodeTextBox.Text = PHONE_CODE_DETAIL;
            }
        }

        #endregion

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
    }
}
