/*
 * Three WinForms dialogs handle sign-in: a login form, an embedded-browser form for QQ OAuth, and
 * a form that binds an existing account to a QQ unionid. The login form checks credentials, calls
 * MainForm.myUser.login, and handles the reply in cbLogin on the UI thread. For QQ login it opens
 * the browser form modally and parses the callback page's text as JSON. When errno is -2 it lets
 * the user register or bind an existing account, then logs in with those credentials. Both
 * text-entry forms put ACCOUNT_DETAIL in an empty username box as a placeholder, so their
 * validation rejects that exact text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    #region UserForm

    /// <summary>
    /// Modal dialog whose outcome callers read from the dialogResult property after ShowDialog
    /// returns; the credential properties are meaningful only once it is OK.
    /// </summary>
    public class User_BindingAccountForm : Form
    {
        /// <summary>
        /// Separate from Form.DialogResult: it starts as Cancel, is No while a bind request is
        /// pending or has failed, and is OK only after the server reports success.
        /// </summary>
        public DialogResult dialogResult { get; private set; }
        public string binding_username { get; private set; }
        public string binding_userPassword { get; private set; }
        public QQUserInfo_Oauth oauth { get; private set; }

        /// <summary>
        /// Placeholder text for the username box, also added to its accessible name so the hint is
        /// announced even after the box is cleared.
        /// </summary>
        private const string ACCOUNT_DETAIL = "支持TK猫账号/秘书账号绑定";

        public User_BindingAccountForm(QQUserInfo_Oauth oauth)
        {
            InitializeComponent();
            textBox1.AccessibleName = $"{label1.Text} {ACCOUNT_DETAIL}";
            // Closing through the title bar never touches this value, so that path reports Cancel.
            dialogResult = DialogResult.Cancel;
            binding_username = "";
            binding_userPassword = "";
            this.oauth = oauth;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both values are trimmed, so surrounding spaces are never sent to the server.
            var _username = textBox1.Text.Trim();
            var _password = textBox2.Text.Trim();

            // The placeholder check matters because textBox1_Leave refills an empty box with
            // ACCOUNT_DETAIL; lengths are counted after trimming, e.g. "ab" passes and "a" fails.
            if (_username.Length < 2 || _username.Length > 20 || _username == ACCOUNT_DETAIL)
            {
                MessageBox.Show("用户名必须在2至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox1.Focus();
                return;
            }
            // Accepts 6 to 20 characters; a 5-character password shows the warning and returns
            // focus to the password box.
            if (_password.Length < 6 || _password.Length > 20)
            {
                MessageBox.Show("密码必须在6至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox2.Focus();
                return;
            }

            // Credentials are stored before the request so User_LoginForm can read them once
            // dialogResult turns OK; closing mid-request reports No.
            dialogResult = DialogResult.No;
            binding_username = _username;
            binding_userPassword = _password;
            Pellerio.MSSound.start();
            // The callback parses cbData.content as Json_Errmsg and treats errno 0 as a successful
            // bind.
            User.bindQQ(binding_username, binding_userPassword, oauth.unionid, (cbData) =>
            {
                try
                {
                    // A null or malformed body throws here or at the errno read and falls into the
                    // catch, which shows a generic failure.
                    Json_Errmsg errmsg = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (errmsg.errno == 0)
                    {
                        MessageBox.Show("绑定账号成功！", "恭喜", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The only place that sets OK; User_LoginForm logs in only after seeing
                        // this value.
                        dialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // The dialog stays open so the user can correct the account or password
                        // and retry.
                        dialogResult = DialogResult.No;
                        MessageBox.Show(errmsg.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        textBox1.Focus();
                    }

                }
                catch
                {
                    dialogResult = DialogResult.No;
                    MessageBox.Show("绑定账号失败了，请稍后重试吧~", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBox1.Focus();
                }

            }, null, null);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape reaches this handler even while a
        /// text box has focus.
        /// </summary>
        private void User_BindingAccountForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                dialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            // Delegates to a shared handler, the same one the login form uses for its password
            // box.
            PublicElement.TextBox_InputASCII(sender, e);
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            if (textBox1.Text == "")
            {
                textBox1.Text = ACCOUNT_DETAIL;
            }
        }

        private void textBox1_Enter(object sender, EventArgs e)
        {
            // Clears the box only when it holds the exact placeholder, so typed text is kept.
            if (textBox1.Text == ACCOUNT_DETAIL)
            {
                textBox1.Text = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.textBox2 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(29, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(107, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "原有账号： (必填)";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(100, 25);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(150, 21);
            this.textBox1.TabIndex = 1;
            this.textBox1.Enter += new EventHandler(this.textBox1_Enter);
            this.textBox1.Leave += new EventHandler(this.textBox1_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(29, 64);
            this.label2.Name = "label2";
            this.label2.Size = new Size(107, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "原有密码： (必填)";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(100, 61);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(150, 21);
            this.textBox2.TabIndex = 3;
            this.textBox2.UseSystemPasswordChar = true;
            this.textBox2.TextChanged += new EventHandler(this.textBox2_TextChanged);
            // 
            // button1
            // 
            this.button1.Location = new Point(34, 100);
            this.button1.Name = "button1";
            this.button1.Size = new Size(60, 22);
            this.button1.TabIndex = 4;
            this.button1.Text = "关联(&O)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(173, 99);
            this.button2.Name = "button2";
            this.button2.Size = new Size(60, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "取消(&C)";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // User_BindingAccountForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(261, 150);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "User_BindingAccountForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "关联商城账号";
            this.KeyDown += new KeyEventHandler(this.User_BindingAccountForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private TextBox textBox2;
        private Button button1;
        private Button button2;
    }

    /// <summary>
    /// Login dialog; a successful login hands the User to MainForm.form.InitializeLogin and closes
    /// this form.
    /// </summary>
    public class User_LoginForm : Form
    {
        private const string ACCOUNT_DETAIL = "支持TK猫账号/秘书账号登录";

        /// <summary>
        /// The assignments overwrite the designer's initial text, so with the default arguments the
        /// password box starts empty.
        /// </summary>
        public User_LoginForm(string userName = "", string password = "")
        {
            InitializeComponent();
            this.Text = PublicElement.LOGINTITLE;
            userNameTextBox.Text = userName;
            userPwdTextBox.Text = password;
        }




        private void registerButton_Click(object sender, EventArgs e)
        {
            // Registers without QQ binding; only on OK are the new credentials copied back, and
            // the user still has to press login.
            User_RegisterForm registerForm = new User_RegisterForm(isBindQQ: false, qqUserInfo: null);
            registerForm.ShowDialog();
            if (registerForm.dialogResult != DialogResult.OK)
                return;
            userNameTextBox.Text = registerForm.userName;
            userPwdTextBox.Text = registerForm.userPassword;
            userNameTextBox.Focus();
        }

        private void resetPwdButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After validation, the auto-login checkbox is passed as moreData and comes back unchanged
        /// in cbData.moreData for cbLogin.
        /// </summary>
        private void loginButton_Click(object sender, EventArgs e)
        {
            //获取输入框的文本，并且去除空格。
            var username = userNameTextBox.Text.Trim();
            var userpwd = userPwdTextBox.Text.Trim();

            //检查输入是否合法
            if (username == "" || username == ACCOUNT_DETAIL)
            {
                MessageBox.Show("用户名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                userNameTextBox.Focus();
                return;
            }
            // The password is only checked for being empty here; length rules are applied by the
            // register and bind forms, not at login.
            if (userpwd == "")
            {
                MessageBox.Show("密码不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                userPwdTextBox.Focus();
                return;
            }

            //提交请求
            MainForm.myUser.login(username, userpwd, cbLogin, moreData: this.checkBox1.Checked);
        }

        /// <summary>
        /// BeginInvoke moves the body onto the thread that owns the form, because the request's
        /// callback may run on another thread.
        /// </summary>
        private void cbLogin(Pellerio.AsyncRequest.CallBackData cbData)
        {
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    User user;
                    user = JsonConvert.DeserializeObject<User>(cbData.content);
                    // A response body of JSON null gives a null user, which falls through to the
                    // error branch.
                    if (user != null && user?.errno == 0)
                    {
                        MainForm.form.InitializeLogin(user);
                        // Every login call in this form passes a bool as moreData, so this cast
                        // holds for each path.
                        bool _autoLogin = (bool)cbData.moreData;//获取自动登录状态
                        // QQ-based logins pass moreData true, so they always save login info;
                        // plain logins save only when the checkbox is ticked.
                        if (_autoLogin) PublicElement.writeLoginInfo(user.username, user.uid, user.access_token);
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show(user?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Parse errors and a failed cast both end here, showing the raw exception
                    // message.
                    MessageBox.Show(ex.Message);
                }
            }));

        }

        private void User_LoginForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// SuppressKeyPress stops the Enter key from reaching the text box; loginButton_Click
        /// ignores its sender, so null is passed.
        /// </summary>
        private void userPwdTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                loginButton_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// The browser form's result decides the route: errno 0 logs in directly, 1 shows the
        /// server's message, -2 means no account is linked yet, and any other value does nothing.
        /// </summary>
        private void QQLoginButton_Click(object sender, EventArgs e)
        {
            var form = new User_LoginWebBrowserForm("QQ账号一键登录");
            form.ShowDialog();
            form.Dispose();
            QQUserResult qqUserResult = null;
            try
            {
                // result stays "" unless the browser reached the callback page, so an empty value
                // means the user closed it early.
                if (string.IsNullOrEmpty(form.result))
                {
                    return;
                }
                // The same JSON is parsed twice: once as QQUserResult to choose the route, and
                // again as User to log in.
                qqUserResult = JsonConvert.DeserializeObject<QQUserResult>(form.result);
                if (qqUserResult.errno == 0)
                {
                    var user = JsonConvert.DeserializeObject<User>(form.result);
                    // Thrown exceptions are caught by the outer catch and shown as a message box.
                    if (user.errno != 0) throw new Exception("登录失败！");
                    MainForm.form.InitializeLogin(user);
                    this.Close();
                }
                else if (qqUserResult.errno == 1)
                {
                    MessageBox.Show(qqUserResult.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (qqUserResult.errno == -2)
                {
                    //QQ数据未绑定过账号
                    if (qqUserResult.qqUserInfo.ret != 0
                        || string.IsNullOrEmpty(qqUserResult?.qqUserInfo?.Oauth?.unionid)
                        || string.IsNullOrEmpty(qqUserResult?.qqUserInfo?.Oauth?.openid)
                        || string.IsNullOrEmpty(qqUserResult?.qqUserInfo?.Oauth?.access_token))
                    {
                        // Reached when the QQ info has a nonzero ret or is missing any of unionid,
                        // openid or access_token; registering or binding needs all three.
                        MessageBox.Show("获取qq数据失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Only CREATE and ASSOCIATED lead anywhere; any other regType, for example
                    // after closing the chooser, ends the flow silently.
                    var selectForm = new SelectCreateAccountForm();
                    selectForm.ShowDialog();

                    if (selectForm.regType == SelectCreateAccountForm.REGEDITTYPE.CREATE)
                    {
                        User_RegisterForm registerForm = new User_RegisterForm(isBindQQ: true, qqUserInfo: qqUserResult.qqUserInfo);
                        registerForm.ShowDialog();
                        // Continues only when registration succeeded and the register form still
                        // reports that it bound the QQ account.
                        if (registerForm.dialogResult != DialogResult.OK || !registerForm.isBindQQ)
                            return;
                        userNameTextBox.Text = registerForm.userName;
                        userPwdTextBox.Text = registerForm.userPassword;

                        //提交请求
                        MainForm.myUser.login(registerForm.userName, registerForm.userPassword, cbLogin, moreData: true);
                    }
                    else if (selectForm.regType == SelectCreateAccountForm.REGEDITTYPE.ASSOCIATED)
                    {
                        // The binding form receives the Oauth data so its request can send the
                        // unionid.
                        var bindingForm = new User_BindingAccountForm(qqUserResult.qqUserInfo.Oauth);
                        bindingForm.ShowDialog();
                        if (bindingForm.dialogResult != DialogResult.OK)
                            return;
                        // The bound credentials are shown and then used to log in immediately with
                        // moreData true.
                        userNameTextBox.Text = bindingForm.binding_username;
                        userPwdTextBox.Text = bindingForm.binding_userPassword;

                        //提交请求
                        MainForm.myUser.login(bindingForm.binding_username, bindingForm.binding_userPassword, cbLogin, moreData: true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void userPwdTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);
        }

        private void userNameTextBox_Enter(object sender, EventArgs e)
        {
            if (userNameTextBox.Text == ACCOUNT_DETAIL)
            {
                userNameTextBox.Text = "";
                // When the placeholder is cleared, the accessible name keeps the hint so it can
                // still be announced.
                userNameTextBox.AccessibleName = $"{label1.Text} {ACCOUNT_DETAIL}";
            }
            else
            {
                userNameTextBox.AccessibleName = $"{label1.Text}";
            }
        }

        private void userNameTextBox_Leave(object sender, EventArgs e)
        {
            if (userNameTextBox.Text == "")
            {
                userNameTextBox.Text = ACCOUNT_DETAIL;
            }
        }

        /// <summary>
        /// The username is trimmed before the check, so a whitespace-only prefill is also replaced
        /// by the placeholder; Activate brings the dialog to the front.
        /// </summary>
        private void User_LoginForm_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(userNameTextBox.Text.Trim()))
            {
                userNameTextBox.Text = ACCOUNT_DETAIL;
            }
            this.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.userNameTextBox = new TextBox();
            this.label2 = new Label();
            this.userPwdTextBox = new TextBox();
            this.checkBox1 = new CheckBox();
            this.loginButton = new Button();
            this.registerButton = new Button();
            this.QQLoginButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(26, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名：";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new Point(85, 13);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new Size(150, 21);
            this.userNameTextBox.TabIndex = 1;
            this.userNameTextBox.Enter += new EventHandler(this.userNameTextBox_Enter);
            this.userNameTextBox.Leave += new EventHandler(this.userNameTextBox_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(26, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "密  码：";
            // 
            // userPwdTextBox
            // 
            this.userPwdTextBox.Location = new Point(85, 51);
            this.userPwdTextBox.Name = "userPwdTextBox";
            this.userPwdTextBox.PasswordChar = '*';
            this.userPwdTextBox.Size = new Size(150, 21);
            this.userPwdTextBox.TabIndex = 3;
            this.userPwdTextBox.Text = "!!@@##!@#";
            this.userPwdTextBox.TextChanged += new EventHandler(this.userPwdTextBox_TextChanged);
            this.userPwdTextBox.KeyDown += new KeyEventHandler(this.userPwdTextBox_KeyDown);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(85, 89);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(72, 16);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "自动登录";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // loginButton
            // 
            this.loginButton.Location = new Point(12, 136);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new Size(60, 23);
            this.loginButton.TabIndex = 5;
            this.loginButton.Text = "登录(&L)";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new EventHandler(this.loginButton_Click);
            // 
            // registerButton
            // 
            this.registerButton.Location = new Point(175, 136);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new Size(80, 23);
            this.registerButton.TabIndex = 7;
            this.registerButton.Text = "注册账号(&R)";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new EventHandler(this.registerButton_Click);
            // 
            // QQLoginButton
            // 
            this.QQLoginButton.Location = new Point(85, 136);
            this.QQLoginButton.Name = "QQLoginButton";
            this.QQLoginButton.Size = new Size(75, 23);
            this.QQLoginButton.TabIndex = 6;
            this.QQLoginButton.Text = "QQ登录(&Q)";
            this.QQLoginButton.UseVisualStyleBackColor = true;
            this.QQLoginButton.Click += new EventHandler(this.QQLoginButton_Click);
            // 
            // User_LoginForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(267, 171);
            this.Controls.Add(this.QQLoginButton);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.userPwdTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "User_LoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TK猫用户登录";
            this.Load += new EventHandler(this.User_LoginForm_Load);
            this.KeyDown += new KeyEventHandler(this.User_LoginForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private Label label1;
        private TextBox userNameTextBox;
        private Label label2;
        private TextBox userPwdTextBox;
        private CheckBox checkBox1;
        private Button loginButton;
        private Button registerButton;
        private Button QQLoginButton;
    }

    /// <summary>
    /// Hosts the OAuth page and exposes the callback page's body text through result.
    /// </summary>
    public class User_LoginWebBrowserForm : Form
    {
        /// <summary>
        /// Initialized to empty so callers can tell whether the callback page was ever reached.
        /// </summary>
        public string result { get; private set; } = "";
        public User_LoginWebBrowserForm(string title)
        {
            InitializeComponent();
            this.Text = title;
            // Keeps script errors from the hosted page from popping up dialogs over the login
            // flow.
            webBrowser1.ScriptErrorsSuppressed = true;

            webBrowser1.Navigate("https://api.shop.example/api/oauth/index/type/qq");
        }

        /// <summary>
        /// Escape closes the form without setting result, which the caller treats as cancelled.
        /// </summary>
        private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            var url = e.Url.ToString();

            // Tests whether the absolute URI starts with the callback prefix; on a match the page
            // text, expected to be JSON, is stored before the form closes.
            if (e.Url.AbsoluteUri.IndexOf("https://api.shop.example/API/Oauth/callback/type/qq?") == 0)
            {
                result = webBrowser1.Document.Body.InnerText;
                this.Close();
            }
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var url = e.Url.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(632, 451);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            this.webBrowser1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.webBrowser1_PreviewKeyDown);
            // 
            // User_LoginWebBrowserForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(632, 451);
            this.Controls.Add(this.webBrowser1);
            this.Name = "User_LoginWebBrowserForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LoginWebBrowserForm";
            this.ResumeLayout(false);
        }

        private IContainer components;
        private WebBrowser webBrowser1;
    }
    #endregion
}
