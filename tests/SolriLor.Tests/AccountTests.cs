using System;
using System.Linq;
using System.Windows.Forms;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>Account jobs as MainForm joins them: the saved login (S1, S6), registering (S2), QQ (S3), completing (S4) and editing my info (S5).</summary>
    [Collection("shop")]
    public class AccountTests
    {
        private readonly ShopFixture fx;

        public AccountTests(ShopFixture fx)
        {
            this.fx = fx;
        }

        private void restart()
        {
            // Acts as a fresh program start: a new, logged-out User, then restoreLogin reads
            // whatever login info is saved.
            fx.Ui(() => { MainForm.myUser = new User(); ShopFixture.Call(fx.Main, "restoreLogin"); return 0; });
        }

        private T form<T>() where T : Form
        {
            fx.WaitFor(() => fx.Ui(() => Application.OpenForms.OfType<T>().Any()));
            // Last picks the most recently opened form of that type.
            return fx.Ui(() => Application.OpenForms.OfType<T>().Last());
        }

        private void set(Form f, string field, string text)
        {
            fx.Ui(() => ShopFixture.Field<Control>(f, field).Text = text);
        }

        /// <summary>Calls a handler as a click does; it may open a modal dialog, so the call is posted.</summary>
        private void click(Form f, string handler)
        {
            fx.Ui(() => f.BeginInvoke(new Action(() => ShopFixture.Call(f, handler, null, EventArgs.Empty))));
        }

        /// <summary>Clicks handler and waits for the next message box; returns its text.</summary>
        private string clickBox(Form f, string handler)
        {
            // The count is taken before the click, so ElementAt returns the first box the click
            // raised and never an older one.
            int boxes = fx.Boxes.Count;
            click(f, handler);
            fx.WaitFor(() => fx.Boxes.Count > boxes);
            return fx.Boxes.ElementAt(boxes);
        }

        /// <summary>Fills User_RegisterForm and gets the SMS code through its own button.</summary>
        private void fillRegister(User_RegisterForm reg, string password2, string mobile)
        {
            set(reg, "passwordTextBox", "pass123");
            set(reg, "password2TextBox", password2);
            set(reg, "mobileTextBox", mobile);
            // The code is read from the box that the send button raises: six digits after "验证码为："
            // with its full-width colon.
            string sent = clickBox(reg, "sendPhoneCodeButton_Click");
            set(reg, "phoneCodeTextBox", System.Text.RegularExpressions.Regex.Match(sent, @"验证码为：(\d{6})").Groups[1].Value);
        }

        /// <summary>Logs out as the 注销 menu does: the login form and the QQ sign-in are used logged out.</summary>
        private void logout()
        {
            // Only a logged-in user is logged out; the null is just the value Ui needs back.
            fx.Ui(() => MainForm.myUser.isLogin ? ShopFixture.Call(fx.Main, "logout") : null);
        }

        /// <summary>A new user is asked to complete the profile (S4); this closes that ask.</summary>
        private void closePerfectForm()
        {
            var perfect = form<PerfectUserInfoForm>();
            // Answer is set before Close because closing asks a question, which must be answered
            // Yes. It is cleared afterwards so later boxes get the default answer again.
            fx.Answer = (text, buttons) => DialogResult.Yes;
            fx.Ui(() => { perfect.Close(); return 0; });
            fx.Answer = null;
            // The form may still be open when Close returns, so this waits until it is gone.
            fx.WaitFor(() => fx.Ui(() => !Application.OpenForms.OfType<PerfectUserInfoForm>().Any()));
        }

        /// <summary>The page the QQ sign-in lands on (User_LoginWebBrowserForm reads its text; its WebBrowser cannot load under Mono).</summary>
        private static QQUserResult qqCallback(string unionid, string nickname, out string text)
        {
            // UTF-8 decoding keeps the Chinese nickname intact; only the nickname is escaped,
            // because the unionids used are plain ASCII.
            using (var wc = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
                text = wc.DownloadString("http://api.shop.example/API/Oauth/callback/type/qq?unionid=" + unionid + "&nickname=" + Uri.EscapeDataString(nickname));
            return Newtonsoft.Json.JsonConvert.DeserializeObject<QQUserResult>(text);
        }

        [Fact]
        public void Register_WithSmsCode_BackInLoginForm_MismatchAndTakenNameRefused()
        {
            logout();
            // wxLogin is posted because it opens the login form, which may block the call.
            fx.Ui(() => fx.Main.BeginInvoke(new Action(fx.Main.wxLogin)));
            var login = form<User_LoginForm>();
            click(login, "registerButton_Click");
            var reg = form<User_RegisterForm>();
            // Each box stands beside its label: the phone number beside 手机号码, the code beside 验证码.
            Func<string, string, bool> beside = (label, box) => Math.Abs(ShopFixture.Field<Label>(reg, label).Top - ShopFixture.Field<TextBox>(reg, box).Top) < 10;
            // "Beside" means the label and the box differ by less than 10 pixels in Top.
            Assert.True(fx.Ui(() => beside("label11", "mobileTextBox") && beside("label12", "phoneCodeTextBox")));
            set(reg, "userNameTextBox", "buyer");
            // password2 "pass124" differs from "pass123", so the first register attempt fails on
            // the mismatch, before the taken name "buyer" is checked.
            fillRegister(reg, "pass124", "13900000021");
            Assert.Contains("两次输入的密码不一致", clickBox(reg, "RegisterButton_Click"));
            set(reg, "password2TextBox", "pass123");
            Assert.Contains("已被注册", clickBox(reg, "RegisterButton_Click"));

            set(reg, "userNameTextBox", "newreg");
            Assert.Contains("注册成功", clickBox(reg, "RegisterButton_Click"));
            // A successful register puts the new name into the login form's user name box.
            fx.WaitFor(() => fx.Ui(() => ShopFixture.Field<TextBox>(login, "userNameTextBox").Text) == "newreg");
            click(login, "loginButton_Click");
            fx.WaitFor(() => MainForm.myUser.isLogin && MainForm.myUser.username == "newreg" && !fx.Ui(() => login.Visible));
            closePerfectForm();
        }

        /// <summary>After the QQ callback: register-and-bind, then bind an existing account; the bound QQ then logs in.</summary>
        [Fact]
        public void QQ_RegisterAndBind_BindExisting_ThenLogin_WrongPasswordRefused()
        {
            logout();
            var qq = qqCallback("qq-new", "QQ新用户", out _);
            // A unionid with no account answers errno -2; after binding, the same callback answers
            // 0.
            Assert.Equal(-2, qq.errno);
            var login = fx.Ui(() => { var f = new User_LoginForm(); f.Show(); return f; });
            // With no radio button changed, OK chooses CREATE.
            var select = fx.Ui(() => { var f = new SelectCreateAccountForm(); f.Show(); ShopFixture.Call(f, "okButton_Click", null, EventArgs.Empty); return f; });
            Assert.Equal(SelectCreateAccountForm.REGEDITTYPE.CREATE, select.regType);
            var reg = fx.Ui(() => { var f = new User_RegisterForm(isBindQQ: true, qqUserInfo: qq.qqUserInfo); f.Show(); return f; });
            fillRegister(reg, "pass123", "13900000022");
            Assert.Contains("QQ已绑定", clickBox(reg, "RegisterButton_Click"));
            Assert.Equal("QQ新用户", reg.userName);
            // cbLogin is bound by name to the login form instance, so the login completes as that
            // form completes it; its signature must match the Action.
            var cbLogin = (Action<Pellerio.AsyncRequest.CallBackData>)Delegate.CreateDelegate(typeof(Action<Pellerio.AsyncRequest.CallBackData>), login, "cbLogin");
            // The user name registration set is the QQ nickname, as the previous assert shows.
            fx.Ui(() => { MainForm.myUser.login(reg.userName, reg.userPassword, cbLogin, moreData: true); return 0; });
            fx.WaitFor(() => MainForm.myUser.isLogin && MainForm.myUser.username == "QQ新用户");
            closePerfectForm();

            logout();
            qq = qqCallback("qq-bind", "QQ老用户", out _);
            select = fx.Ui(() => { var f = new SelectCreateAccountForm(); f.Show(); ShopFixture.Field<RadioButton>(f, "associatedRadioButton").Checked = true; ShopFixture.Call(f, "okButton_Click", null, EventArgs.Empty); return f; });
            Assert.Equal(SelectCreateAccountForm.REGEDITTYPE.ASSOCIATED, select.regType);
            var bind = fx.Ui(() => { var f = new User_BindingAccountForm(qq.qqUserInfo.Oauth); f.Show(); return f; });
            set(bind, "textBox1", "buyer2");
            set(bind, "textBox2", "wrong-pass");
            Assert.Contains("密码错误", clickBox(bind, "button1_Click"));
            set(bind, "textBox2", "buyer123");
            Assert.Contains("绑定账号成功", clickBox(bind, "button1_Click"));
            fx.WaitFor(() => bind.dialogResult == DialogResult.OK);

            Assert.Equal(0, qqCallback("qq-bind", "QQ老用户", out string text).errno);
            // Once bound, the callback page's text is a User as JSON, which InitializeLogin takes
            // as is.
            fx.Ui(() => { fx.Main.InitializeLogin(Newtonsoft.Json.JsonConvert.DeserializeObject<User>(text)); return 0; });
            Assert.Equal("buyer2", MainForm.myUser.username);
        }

        [Fact]
        public void SavedLogin_RestoresSession_RefusedTokenAsksPassword_LogoutForgets()
        {
            // autoLogin saves the login info that restart reads back.
            fx.Login("buyer", "buyer123", autoLogin: true);
            Assert.Equal("buyer", PublicElement.readLoginInfo()?["username"]);

            restart();
            // The wait also lasts until isPerfect has left 0.
            fx.WaitFor(() => MainForm.myUser.isLogin && MainForm.myUser.username == "buyer" && MainForm.myUser.isPerfect != 0);

            // The saved token is replaced with one the server refuses, so the next start must ask
            // for the password in ResetTokenForm.
            PublicElement.writeLoginInfo("buyer", MainForm.myUser.uid, "refused-token");
            restart();
            fx.WaitFor(() => fx.Ui(() => Application.OpenForms.OfType<ResetTokenForm>().Any()));
            // Filling, clicking and reading the mask flag happen in one UI call, before the reply
            // can close the form.
            bool masked = fx.Ui(() =>
            {
                var reset = Application.OpenForms.OfType<ResetTokenForm>().First();
                var password = ShopFixture.Field<TextBox>(reset, "textBox1");
                password.Text = "buyer123";
                ShopFixture.Call(reset, "button1_Click", null, EventArgs.Empty);
                return password.UseSystemPasswordChar;
            });
            Assert.True(masked, "the password shows in clear text");
            // The saved token changes once the password is accepted.
            fx.WaitFor(() => MainForm.myUser.isLogin && PublicElement.readLoginInfo()?["token"] != "refused-token");
            Assert.Contains(fx.Boxes, b => b.Contains("验证成功"));

            fx.Ui(() => ShopFixture.Call(fx.Main, "logout"));
            Assert.False(MainForm.myUser.isLogin);
            // Logging out also removes the saved login info.
            Assert.Null(PublicElement.readLoginInfo());
        }

        [Fact]
        public void NewUser_AskedToCompleteProfile_WrongCodeRefused()
        {
            fx.Login("newbie", "newbie123");
            fx.WaitFor(() => fx.Ui(() => Application.OpenForms.OfType<PerfectUserInfoForm>().Any()));
            Func<string, string, int> fill = (field, text) => fx.Ui(() =>
            {
                var form = Application.OpenForms.OfType<PerfectUserInfoForm>().First();
                ShopFixture.Field<Control>(form, field).Text = text;
                return 0;
            });
            Func<string, int> click = (button) => fx.Ui(() =>
            {
                var form = Application.OpenForms.OfType<PerfectUserInfoForm>().First();
                ShopFixture.Call(form, button, null, EventArgs.Empty);
                return 0;
            });
            fill("telTextBox", "13700000007");
            click("sendPhoneCodeButton_Click");
            // The box is matched only on the number's last four digits, "0007", plus the code
            // text.
            fx.WaitFor(() => fx.Boxes.Any(b => b.Contains("13700000007".Substring(7)) && b.Contains("验证码为")));
            string sent = fx.Boxes.Last(b => b.Contains("验证码为"));
            string code = System.Text.RegularExpressions.Regex.Match(sent, @"验证码为：(\d{6})").Groups[1].Value;

            int boxes = fx.Boxes.Count;
            // Picks a code that cannot equal the one sent: 111111 if 000000 was sent, otherwise
            // 000000.
            fill("phoneCodeTextBox", code == "000000" ? "111111" : "000000");
            click("submitButton_Click");
            fx.WaitFor(() => fx.Boxes.Count > boxes);
            // A refused code leaves isPerfect at -1.
            Assert.Equal(-1, MainForm.myUser.isPerfect);

            fill("phoneCodeTextBox", code);
            click("submitButton_Click");
            fx.WaitFor(() => fx.Ui(() => !Application.OpenForms.OfType<PerfectUserInfoForm>().Any()) && MainForm.myUser.mobile == "13700000007");
            Assert.NotEqual(-1, MainForm.myUser.isPerfect);
        }

        [Fact]
        public void EditMyInfo_SendsTheEdit_WrongPasswordRefused()
        {
            fx.Login("buyer2", "buyer123");
            // Each submit uses a new form, so the refused one does not affect the next.
            Func<string, string, object> submit = (pwd, email) => fx.Ui(() =>
            {
                var form = new MyInfoEditForm();
                form.Show();
                ShopFixture.Field<TextBox>(form, "pwdTextBox").Text = pwd;
                ShopFixture.Field<TextBox>(form, "emailTextBox").Text = email;
                ShopFixture.Call(form, "submitButton_Click", null, EventArgs.Empty);
                return form;
            });
            int boxes = fx.Boxes.Count;
            var refused = (MyInfoEditForm)submit("wrong-pass", "b2@example.com");
            fx.WaitFor(() => fx.Boxes.Count > boxes);
            Assert.Equal(DialogResult.Cancel, refused.dialogResult);

            var edit = (MyInfoEditForm)submit("buyer123", "b2-new@example.com");
            fx.WaitFor(() => edit.dialogResult == DialogResult.OK);
            // My info is reloaded from the server, so the email checked is the server's value.
            fx.Ui(() => { fx.Main.invalid_getMyInfo(); return 0; });
            fx.WaitFor(() => MainForm.myUser.email == "b2-new@example.com");
        }
    }
}
