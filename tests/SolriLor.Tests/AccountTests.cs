using System;
using System.Linq;
using System.Windows.Forms;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>Account jobs as MainForm joins them: the saved login (S1, S6) and editing my info (S5).</summary>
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
            fx.WaitFor(() => fx.Boxes.Any(b => b.Contains("13700000007".Substring(7)) && b.Contains("验证码为")));
            string sent = fx.Boxes.Last(b => b.Contains("验证码为"));
            string code = System.Text.RegularExpressions.Regex.Match(sent, @"验证码为：(\d{6})").Groups[1].Value;

            int boxes = fx.Boxes.Count;
            fill("phoneCodeTextBox", code == "000000" ? "111111" : "000000");
            click("submitButton_Click");
            fx.WaitFor(() => fx.Boxes.Count > boxes);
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
