/*
 * Re-checks a known user's password and logs them in again. The constructor stores the user name,
 * and the button accepts a trimmed password of 6–20 characters before calling userLogin. On errno
 * 0 the returned User replaces MainForm.myUser and is marked logged in, so later `submit` calls
 * send its credentials. An optional Action passed as moreData then runs, and DialogResult becomes
 * OK.
 */
using System;
using System.Windows.Forms;
using Pellerio;
using Newtonsoft.Json;

namespace SolriLor
{
    public partial class ResetTokenForm : Form
    {
        public ResetTokenForm(string userName, string password = "")
        {
            InitializeComponent();
            this.linkLabel1.Text = String.Format("用户名： {0}", userName);
            // Tag keeps the plain user name for button1_Click, because the label text carries a
            // prefix.
            this.linkLabel1.Tag = userName;
            this.label1.Text = String.Format("请输入{0}的密码", userName);
            this.textBox1.Text = password;
        }

        /// <summary>
        /// 前台自动登录
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="moreData"></param>
        public void userLogin(string userName, string password, object moreData = null)
        {
            MainForm.myUser.login(userName, password, new Action<AsyncRequest.CallBackData>((cbData) =>
            {
                try
                {
                    // Failed deserialisation lands in the catch. A non-zero errno shows errmsg and
                    // leaves MainForm.myUser unchanged.
                    User user = JsonConvert.DeserializeObject<User>(cbData.content);
                    if (user.errno != 0)
                    {
                        MessageBox.Show(user?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MainForm.myUser = user;
                    MainForm.myUser.isLogin = true;
                    //如果有回调函数，就直接执行
                    if (cbData.moreData is Action)
                    {
                        (cbData.moreData as Action).Invoke();
                    }
                    //弹出登录成功
                    MessageBox.Show("验证成功！", "恭喜", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On a form opened with ShowDialog, setting DialogResult closes it.
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }), false, null, moreData);
        }

        //验证
        private void button1_Click(object sender, EventArgs e)
        {
            string username = this.linkLabel1.Tag?.ToString();
            string password = this.textBox1.Text.Trim();
            // The length is checked after trimming, so "  abcde " (five characters once trimmed)
            // is rejected. The trimmed text is what gets sent.
            if (password.Length < 6 || password.Length > 20)
            {
                MessageBox.Show("密码应在6—20个字符之间。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBox1.Focus();
                return;
            }
            userLogin(username, password);
        }

        private void ResetTokenForm_Load(object sender, EventArgs e)
        {

        }

        private void ResetTokenForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a plain Escape closes this form. The refund form
            // compares KeyCode, which also closes on Escape with modifiers held.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
