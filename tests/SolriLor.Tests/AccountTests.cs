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
            fx.Ui(() => { MainForm.myUser = new User(); ShopFixture.Call(fx.Main, "restoreLogin"); return 0; });
        }

        private T form<T>() where T : Form
        {
            fx.WaitFor(() => fx.Ui(() => Application.OpenForms.OfType<T>().Any()));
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
            string sent = clickBox(reg, "sendPhoneCodeButton_Click");
            set(reg, "phoneCodeTextBox", System.Text.RegularExpressions.Regex.Match(sent, @"验证码为：(\d{6})").Groups[1].Value);
        }

        /// <summary>Logs out as the 注销 menu does: the login form and the QQ sign-in are used logged out.</summary>
        private void logout()
        {
            fx.Ui(() => MainForm.myUser.isLogin ? ShopFixture.Call(fx.Main, "logout") : null);
        }

        /// <summary>A new user is asked to complete the profile (S4); this closes that ask.</summary>
        private void closePerfectForm()
        {
            var perfect = form<PerfectUserInfoForm>();
            fx.Answer = (text, buttons) => DialogResult.Yes;
            fx.Ui(() => { perfect.Close(); return 0; });
            fx.Answer = null;
            fx.WaitFor(() => fx.Ui(() => !Application.OpenForms.OfType<PerfectUserInfoForm>().Any()));
        }

        [Fact]
        public void Register_WithSmsCode_BackInLoginForm_MismatchAndTakenNameRefused()
        {
            logout();
            fx.Ui(() => fx.Main.BeginInvoke(new Action(fx.Main.wxLogin)));
            var login = form<User_LoginForm>();
            click(login, "registerButton_Click");
            var reg = form<User_RegisterForm>();
            set(reg, "userNameTextBox", "buyer");
            fillRegister(reg, "pass124", "13900000021");
            Assert.Contains("两次输入的密码不一致", clickBox(reg, "RegisterButton_Click"));
            set(reg, "password2TextBox", "pass123");
            Assert.Contains("已被注册", clickBox(reg, "RegisterButton_Click"));

            set(reg, "userNameTextBox", "newreg");
            Assert.Contains("注册成功", clickBox(reg, "RegisterButton_Click"));
            fx.WaitFor(() => fx.Ui(() => ShopFixture.Field<TextBox>(login, "userNameTextBox").Text) == "newreg");
            click(login, "loginButton_Click");
            fx.WaitFor(() => MainForm.myUser.isLogin && MainForm.myUser.username == "newreg" && !fx.Ui(() => login.Visible));
            closePerfectForm();
        }

        [Fact]
        public void SavedLogin_RestoresSession_RefusedTokenAsksPassword_LogoutForgets()
        {
            fx.Login("buyer", "buyer123", autoLogin: true);
            Assert.Equal("buyer", PublicElement.readLoginInfo()?["username"]);

            restart();
            fx.WaitFor(() => MainForm.myUser.isLogin && MainForm.myUser.username == "buyer" && MainForm.myUser.isPerfect != 0);

            PublicElement.writeLoginInfo("buyer", MainForm.myUser.uid, "refused-token");
            restart();
            fx.WaitFor(() => fx.Ui(() => Application.OpenForms.OfType<ResetTokenForm>().Any()));
            fx.Ui(() =>
            {
                var reset = Application.OpenForms.OfType<ResetTokenForm>().First();
                ShopFixture.Field<TextBox>(reset, "textBox1").Text = "buyer123";
                ShopFixture.Call(reset, "button1_Click", null, EventArgs.Empty);
                return 0;
            });
            fx.WaitFor(() => MainForm.myUser.isLogin && PublicElement.readLoginInfo()?["token"] != "refused-token");
            Assert.Contains(fx.Boxes, b => b.Contains("验证成功"));

            fx.Ui(() => ShopFixture.Call(fx.Main, "logout"));
            Assert.False(MainForm.myUser.isLogin);
            Assert.Null(PublicElement.readLoginInfo());
        }

        [Fact]
        public void EditMyInfo_SendsTheEdit_WrongPasswordRefused()
        {
            fx.Login("buyer2", "buyer123");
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
            fx.Ui(() => { fx.Main.invalid_getMyInfo(); return 0; });
            fx.WaitFor(() => MainForm.myUser.email == "b2-new@example.com");
        }
    }
}
