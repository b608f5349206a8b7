/*
 * Profile edit dialog for the logged-in user held in MainForm.myUser. The constructor fills the
 * year list and, through the cascading SelectedIndexChanged handlers, the month and day lists,
 * then loads the user's sex, birthday, email, mobile and QQ number. Submit validates the fields in
 * a fixed order, stopping at the first failure with a warning and focus on that field, then sends
 * everything through myUser.editInfo; a zero errno in the JSON reply sets dialogResult to OK and
 * closes the form. An SMS code is required only when the mobile number differs from the stored
 * one, and phoneCodeHelper, which sends that code, is disposed when the form closes.
 */
using System;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class MyInfoEditForm : Form
    {
        /// <summary>
        /// Refers to MainForm.myUser as it was at construction and is used only to fill the fields
        /// in init; later checks read MainForm.myUser directly.
        /// </summary>
        User userInfo;
        /// <summary>
        /// Starts as Cancel and becomes OK only after the server accepts the change; it is separate
        /// from the Form's own DialogResult.
        /// </summary>
        public DialogResult dialogResult { get; private set; } = DialogResult.Cancel;
        PhoneCodeHelper phoneCodeHelper = new PhoneCodeHelper();
        public MyInfoEditForm()
        {
            InitializeComponent();
            userInfo = MainForm.myUser;
            init();
        }

        private void EditProfileForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape closes the dialog whichever control has focus.
            if (e.KeyCode == Keys.Escape) Close();
        }

        private void init()
        {
            DateTime tmpDate;
            // Years run from 1900 to the current year. Selecting the last year fires
            // birthdayComboBox_SelectedIndexChanged, which fills the months; selecting the last
            // month then fills the days, so the defaults land on today's date.
            for (var i = 1900; i <= DateTime.Now.Year; i++) birthdayComboBox.Items.Add(i.ToString());
            birthdayComboBox.SelectedIndex = birthdayComboBox.Items.Count - 1;
            monthComboBox.SelectedIndex = monthComboBox.Items.Count - 1;
            dayComboBox.SelectedIndex = dayComboBox.Items.Count - 1;
            int index = 0;
            index = sexComboBox.Items.IndexOf(userInfo.sex);
            sexComboBox.SelectedIndex = index < 0 ? 0 : index;  //如果为空，或没有上值时则返回0
            // Each part is selected only if found in its list; selecting the year first rebuilds
            // the month and day lists before they are searched.
            if (DateTime.TryParse(userInfo.birthday, out tmpDate))  //判断传入的生日参数是否为日期格式，如果是，则选择日期控件里对应的日期
            {
                index = birthdayComboBox.Items.IndexOf(tmpDate.Year.ToString());
                if (index > -1) birthdayComboBox.SelectedIndex = index;
                index = monthComboBox.Items.IndexOf(tmpDate.Month.ToString());
                if (index > -1) monthComboBox.SelectedIndex = index;
                index = dayComboBox.Items.IndexOf(tmpDate.Day.ToString());
                if (index > -1) dayComboBox.SelectedIndex = index;
            }
            emailTextBox.Text = userInfo.email;
            telTextBox.Text = userInfo.mobile;
            qqnumTextBox.Text = userInfo.qqnum;
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            var rawpwd = pwdTextBox.Text.Trim();  //原始密码
            if (rawpwd == "")
            {
                MessageBox.Show("请填写原密码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pwdTextBox.Focus();
                return;
            }
            // The old password is required and must be 6 to 20 characters after trimming.
            if (rawpwd.Length < 6 || rawpwd.Length > 20)
            {
                MessageBox.Show("密码必须在6至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pwdTextBox.Focus();
                return;
            }
            string newpwd = newPwdTextBox.Text.Trim();
            // A new password is optional: empty passes, otherwise it must be 6 to 20 characters.
            if (newpwd.Length < 6 || newpwd.Length > 20)
            {
                if (newpwd != "")
                {
                    MessageBox.Show("新密码必须在6至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    newPwdTextBox.Focus();
                    return;
                }
            }
            var newpwd2 = newPwd2TextBox.Text.Trim();  //确认密码
            // Rejects a new password without a confirmation, or a non-empty confirmation outside 6
            // to 20; e.g. new "abcdef" with an empty confirmation stops here, before the match
            // check.
            if ((newpwd.Length > 0 && newpwd2.Length == 0) || ((newpwd2.Length < 6 || newpwd2.Length > 20) && newpwd2 != ""))  //如果只有新密码时
            {
                MessageBox.Show("确认新密码必须在6至20个字符之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                newPwd2TextBox.Focus();
                return;
            }
            // Compared only when either field has text, so leaving both empty passes.
            if (newpwd != "" || newpwd2 != "")
            {
                if (newpwd != newpwd2) 
                {
                    MessageBox.Show("两次输入的新密码不一致，请重新输入。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    newPwdTextBox.Focus();
                    return;
                }
            }
            string qqnum = qqnumTextBox.Text.Trim();
            // For example "1234" (too short) and "01234" (leading zero) are rejected, while an
            // empty field passes.
            if (((qqnum.Length < 5 || qqnum.Length > 11) && qqnum != "") || (qqnum.Length >= 5 && qqnum.Length <= 11 && qqnum[0] == '0'))
            { //如果不是5-11位数的QQ号码 或 第一位数为0 则判断为假QQ
                MessageBox.Show("请输入正确的5—11位的QQ号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                qqnumTextBox.Focus();
                return;
            }
            string email = emailTextBox.Text.Trim();
            // A failed IsEmail check and an empty address are both rejected, so an email is
            // required.
            if (!PublicElement.IsEmail(email) || string.IsNullOrEmpty(email))
            {
                MessageBox.Show("请输入正确的电子邮箱地址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                emailTextBox.Focus();
                return;
            }
            string mobile = telTextBox.Text.Trim();
            // The number must be 11 characters, start with '1' and have a second character above
            // '2': "13812345678" passes, "12812345678" fails on its second character.
            if (mobile.Length != 11 || (mobile.Length == 11 && mobile[0] != '1') || (mobile.Length == 11 && mobile[1] <= '2'))
            {
                MessageBox.Show("请输入正确的11位手机号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                telTextBox.Focus();
                return;
            }
            string phoneCode = phoneCodeTextBox.Text.Trim();
            // A code is needed only when the number differs from the stored one; an unchanged
            // number sends an empty code.
            if (mobile.Length == 11 && mobile != MainForm.myUser.mobile)
            {
                if (phoneCode.Length != 6)
                {
                    // The message prefix says the code is empty or wrong depending on whether
                    // anything was typed.
                    MessageBox.Show(string.Format("{0}，请输入您手机上收到的六位数短信验证码，如果没有收到验证码，可点击发送手机短信验证码按钮重新获取。", (phoneCode.Length < 1 ? "验证码不能为空" : "验证码不正确")), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    phoneCodeTextBox.Focus();
                    return;
                }
            } else phoneCode = "";
            // Built from the combo texts without zero padding, e.g. "1990-3-7".
            string birthday = birthdayComboBox.Text + "-" + monthComboBox.Text + "-" + dayComboBox.Text;
            string sex = sexComboBox.Text;//性别
            submitMyInfo(rawpwd, newpwd, email, sex, birthday, mobile, phoneCode, qqnum);
        }
        /// <summary>
        /// 提交个人资料修改
        /// </summary>
        /// <param name="rawpwd">原始密码</param>
        /// <param name="newpwd">新密码</param>
        /// <param name="email">邮箱地址</param>
        /// <param name="sex">性别</param>
        /// <param name="birthday">生日</param>
        /// <param name="mobile">手机号码</param>
        /// <param name="phoneCode">手机验证码</param>
        /// <param name="qqNum">QQ号码</param>
        private void submitMyInfo(string rawpwd, string newpwd, string email, string sex, string birthday, string mobile, string phoneCode, string qqNum)
        {
            MainForm.myUser.editInfo(rawpwd, newpwd, email, sex, birthday, mobile, phoneCode, qqNum, (cbData) =>
            {
                try
                {
                    Json_Errmsg jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    // A non-zero errno shows the server's message and leaves the form open for
                    // corrections; a reply that fails to deserialize lands in the catch and its
                    // message is shown.
                    if (jsonObj.errno != 0)
                    {
                        MessageBox.Show(jsonObj.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(jsonObj.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The caller (MyInfoForm) reloads myUser when the dialog reports OK.
                    dialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }

        private void birthdayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Months are rebuilt as 1 to 12, or only up to the current month when the current year
            // is selected. The previous index is kept if still in range, else the first month:
            // December (index 11) with the current year in May falls back to January. Clear leaves
            // no selection, so assigning the index fires the month handler, which rebuilds the
            // days.
            var selIndex = monthComboBox.SelectedIndex;
            monthComboBox.Items.Clear();
            for (int i = 1; i <= 12; i++)
            {
                if (birthdayComboBox.SelectedItem?.ToString() == DateTime.Now.Year.ToString())
                {
                    if (i > DateTime.Now.Month) break;
                }
                monthComboBox.Items.Add(i.ToString());
            }
            selIndex = selIndex == -1 || selIndex > (monthComboBox.Items.Count - 1) ? 0 : selIndex;
            monthComboBox.SelectedIndex = selIndex;
        }

        private void monthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Days run from 1 to DaysInMonth for the chosen year and month, e.g. 29 for February
            // 2000, stopping at today's day in the current month. If either list has no selected
            // item, int.Parse gets null and throws, and the empty catch leaves the day list empty.
            var selIndex = dayComboBox.SelectedIndex;
            dayComboBox.Items.Clear();
            try
            {
                var tmpdt = new DateTime(int.Parse((birthdayComboBox.SelectedItem?.ToString())), int.Parse((monthComboBox.SelectedItem?.ToString())), 1); //获取选择的时间的一号
                var days = DateTime.DaysInMonth(tmpdt.Year, tmpdt.Month);  //获取这个月下共有几天
                for (var i = 1; i <= days; i++)
                {
                    if (birthdayComboBox.SelectedItem.ToString() == DateTime.Now.Year.ToString())
                    {
                        if (monthComboBox.SelectedItem.ToString() == DateTime.Now.Month.ToString())
                        {
                            if (i > DateTime.Now.Day) break;
                        }
                    }
                    dayComboBox.Items.Add(i.ToString());
                }
                // Same index rule as the month list: kept if in range, else day 1.
                selIndex = selIndex == -1 || selIndex > (dayComboBox.Items.Count - 1) ? 0 : selIndex;
                dayComboBox.SelectedIndex = selIndex;
            }
            catch { }
        }

        private void emailTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);
        }

        private void telTextBox_TextChanged(object sender, EventArgs e)
        {
            // The code label, box and send button are enabled only for an 11-character number
            // different from the stored one, the same condition submit uses to require a code.
            PublicElement.TextBox_InputNumber(sender, e);
            var tel = telTextBox.Text.ToCharArray();
            if (tel.Length == 11 && new string(tel) != MainForm.myUser.mobile)
            {
                label11.Enabled = true;
                phoneCodeTextBox.Enabled = true;
                sendPhoneCodeButton.Enabled = true;
            }
            else
            {
                label11.Enabled = false;
                phoneCodeTextBox.Enabled = false;
                sendPhoneCodeButton.Enabled = false;
            }
        }

        private void qqnumTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);
        }

        private void pwdTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);
        }

        private void newPwdTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);
        }

        private void phoneCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);
        }

        private void newPwd2TextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputASCII(sender, e);
        }

        /// <summary>
        /// 点击发送短信验证码提交数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sendPhoneCodeButton_Click(object sender, EventArgs e)
        {
            // Nothing happens while phoneCodeHelper.enabled() reports true.
            if (phoneCodeHelper.enabled()) return;
            var mobile = telTextBox.Text.Trim();
            // Same mobile check as in submitButton_Click.
            if (mobile.Length != 11 || (mobile.Length == 11 && mobile[0] != '1') || (mobile.Length == 11 && mobile[1] <= '2'))
            {
                MessageBox.Show("请输入正确的11位手机号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                telTextBox.Focus();
                return;
            }
            //设置回调函数
            Action<bool, string> callback = (isFinish, title) =>
             {
                 if (isFinish) sendPhoneCodeButton.Text = "发送短信验证码";
                 else sendPhoneCodeButton.Text = title;
             };
            Action successCallback = () =>
            {
                phoneCodeTextBox.Focus();
            };
            phoneCodeHelper.getPhoneCode(mobile, "user", callback, successCallback, "", "");
        }

        private void MyInfoEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the helper when the dialog closes, whatever its result.
            phoneCodeHelper.dispose();
        }
    }
}
