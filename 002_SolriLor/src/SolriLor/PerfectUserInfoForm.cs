/*
 * Collects sex, birth date, mobile number, an SMS code and an optional qqnum for the User passed
 * in, and sends them to the server. The constructor fills the controls from that User. Choosing a
 * year rebuilds the month list, and choosing a month rebuilds the day list, so a date in the
 * future can never be picked. Submit checks the text boxes and sends the data asynchronously. The
 * reply updates the same User object and ends with dialogResult set to OK. The closing handler
 * reads dialogResult and asks for confirmation unless a submission succeeded.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class PerfectUserInfoForm : Form
    {
        /// <summary>
        /// One helper per form; it handles sending the SMS code and updating the button text, and
        /// it is disposed in FormClosed.
        /// </summary>
        private PhoneCodeHelper phoneCodeHelper = new PhoneCodeHelper();

        /// <summary>
        /// Kept apart from Form.DialogResult. It starts as Cancel, becomes OK only after a
        /// successful submit and becomes No when handling the reply throws. FormClosing reads it to
        /// decide whether to prompt.
        /// </summary>
        public DialogResult dialogResult { get; private set; } = System.Windows.Forms.DialogResult.Cancel;

        /// <summary>
        /// The caller's object. It is changed in place on success, so the caller sees the new
        /// values without reloading.
        /// </summary>
        private User userInfo;

        /// <summary>
        /// 完善用户个人信息
        /// </summary>
        /// <param name="userInfo"></param>
        public PerfectUserInfoForm(User userInfo)
        {
            // Must run before init, which fills these controls and depends on the
            // SelectedIndexChanged handlers wired here to cascade year, then month, then day.
            InitializeComponent();
            this.userInfo = userInfo;
            init();
        }

        private void PerfectUserInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape reaches the form even when a text box
            // has focus. Close still goes through the FormClosing prompt.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
                return;
            }
        }
        
        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            this.Text = string.Format("完善{0}的资料", userInfo.username);
            int year = 1900; //下拉列表的起始年份
            // The year list runs from 1900 to the current year inclusive, in ascending order, so
            // the last item is this year.
            while (year <= DateTime.Now.Year)
            {
                birthdayComboBox.Items.Add(year.ToString());
                year++;
            }
            //设置当前年份
            birthdayComboBox.SelectedIndex = birthdayComboBox.Items.Count - 1;
            //性别
            int index = 0;
            // A null or empty sex selects the first item. A value not found in the list gives
            // IndexOf -1, which the next line also turns into 0.
            index = userInfo.sex == null || userInfo.sex == "" ? 0 : sexComboBox.Items.IndexOf(userInfo.sex);
            sexComboBox.SelectedIndex = index < 0 ? 0 : index;
            //设置出生日期
            DateTime birth;
            // Setting the year first matters because it rebuilds the month list before the month
            // is looked up, and the month rebuilds the day list before the day is looked up. Items
            // are strings without zero padding, for example "7" rather than "07".
            if (DateTime.TryParse(userInfo.birthday, out birth))
            {
                index = birthdayComboBox.Items.IndexOf(birth.Year.ToString());
                if (index > -1)
                {
                    birthdayComboBox.SelectedIndex = index;
                }
                index = monthComboBox.Items.IndexOf(birth.Month.ToString());
                if (index > -1)
                {
                    monthComboBox.SelectedIndex = index;
                }
                index = dayComboBox.Items.IndexOf(birth.Day.ToString());
                if (index > -1)
                {
                    dayComboBox.SelectedIndex = index;
                }
            }
            else
            {
                // With no parsable birthday, the year is already the current one, so the lists
                // stop at today. Picking the last month and day therefore defaults to today's
                // date; for example, on March 15 the lists hold 1–3 and 1–15.
                monthComboBox.SelectedIndex = monthComboBox.Items.Count - 1;
                dayComboBox.SelectedIndex = dayComboBox.Items.Count - 1;
            }
            telTextBox.Text = userInfo.mobile;
            qqnumTextBox.Text = userInfo.qqnum;
        }

        private void submitButton_Click(object sender, EventArgs e)
        {
            string qqNum = qqnumTextBox.Text.Trim();
            // An empty qqnum is allowed. Any other value must be 5 to 11 characters and must not
            // start with '0'; for example, "1234" and "01234" are both rejected.
            if (((qqNum.Length < 5 || qqNum.Length > 11) && qqNum != "" || (qqNum.Length >= 5 && qqNum.Length <= 11 && qqNum[0] == '0')))
            {
                System.Windows.Forms.MessageBox.Show("请输入正确的5—11位的QQ号码！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                qqnumTextBox.Focus();
                return;
            }
            string mobile = telTextBox.Text.Trim();
            // Requires exactly 11 characters, starting with '1' and with a second character above
            // '2'. For example, "13…" passes and "12…" is rejected. The same rule is used before
            // sending a code.
            if (mobile.Length != 11 || (mobile.Length == 11 && mobile[0] != '1') || (mobile.Length == 11 && mobile[1] <= '2'))
            {
                System.Windows.Forms.MessageBox.Show("请输入正确的11位手机号码！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                telTextBox.Focus();
                return;
            }
            string phoneCode = phoneCodeTextBox.Text.Trim();
            if (phoneCode.Length != 6)
            {
                // The two prefixes tell an empty code apart from a code of the wrong length;
                // either way, exactly six characters are needed.
                string prefix = phoneCode.Length < 1 ? "验证码不能为空" : "验证码不正确";
                System.Windows.Forms.MessageBox.Show(prefix + "，请输入您手机上收到的六位数短信验证码，如果没有收到验证码，可点击发送手机短信验证码按钮重新获取。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                phoneCodeTextBox.Focus();
                return;
            }
            string sex = sexComboBox.Text;
            // Builds a "year-month-day" string from the combo texts with no padding, for example
            // "1990-7-5".
            string birthday = birthdayComboBox.Text + "-" + monthComboBox.Text + "-" + dayComboBox.Text;
            submitPerfectUserInfo(sex, birthday, mobile, phoneCode, qqNum);
        }
        /// <summary>
        /// 提交完善个人资料
        /// </summary>
        /// <param name="sex"></param>
        /// <param name="birthday"></param>
        /// <param name="mobile"></param>
        /// <param name="qqNum"></param>
        private void submitPerfectUserInfo(string sex,string birthday,string mobile,string phoneCode,string qqNum)
        {
            // The callback may run off the UI thread, so BeginInvoke moves all control and
            // MessageBox work onto the form's thread.
            MainForm.myUser.perfectUserInfo(sex, birthday, mobile, phoneCode, qqNum, (Pellerio.AsyncRequest.CallBackData cbData) => {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        var msg = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                        // Any nonzero errno shows the server's message and leaves the form open,
                        // so the user can correct the input and submit again.
                        if (msg?.errno != 0)
                        {
                            System.Windows.Forms.MessageBox.Show(msg.errmsg, "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Writes the submitted values back into the shared User only after the
                        // server accepts them.
                        userInfo.sex = sex;
                        userInfo.birthday = birthday;
                        userInfo.qqnum = qqNum;
                        userInfo.mobile = mobile;
                        userInfo.isPerfect = 0;
                        //更新数据
                        MainForm.form.invalid_getMyInfo();
                        System.Windows.Forms.MessageBox.Show(msg.errmsg, "ok",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Must be set before Close, because FormClosing prompts whenever
                        // dialogResult is not OK.
                        dialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        // The form stays open with dialogResult set to No, so a later close still
                        // asks for confirmation.
                        dialogResult = System.Windows.Forms.DialogResult.No;
                        return;
                    }
                }));
            });
        }
        
        /// <summary>
        /// 出生年份改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void birthdayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous month position is remembered so the same month stays selected after the
            // list is rebuilt, when it still exists.
            int index = monthComboBox.SelectedIndex;
            monthComboBox.Items.Clear();
            for (int i = 1; i <= 12; i++)
            {
                // For the current year the list stops at the current month.
                if (birthdayComboBox.SelectedItem?.ToString()== DateTime.Now.Year.ToString())
                {
                    if (i > DateTime.Now.Month)
                    {
                        break;
                    }
                }
                monthComboBox.Items.Add(i.ToString());
            }
            // An index that no longer fits falls back to the first month. For example, December
            // (index 11) with the current year in May leaves 5 items, so January is selected.
            // Setting SelectedIndex then rebuilds the days.
            index = index == -1 || index > monthComboBox.Items.Count - 1 ? 0 : index;
            monthComboBox.SelectedIndex = index;
        }
        /// <summary>
        /// 出生月改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void monthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works like the month handler: it keeps the day position when it fits, otherwise it
            // selects day 1. For example, day 31 (index 30) moving to April, with 30 items,
            // becomes day 1.
            int index = dayComboBox.SelectedIndex;
            dayComboBox.Items.Clear();
            try
            {
                DateTime birth = new DateTime(int.Parse(birthdayComboBox.SelectedItem?.ToString()),
                int.Parse(monthComboBox.SelectedItem?.ToString()), 1);
                // DaysInMonth handles leap years; for example, February 2000 gives 29 days.
                int monthDays = DateTime.DaysInMonth(birth.Year, birth.Month);
                for (int i = 1; i <= monthDays; i++)
                {
                    // Only when both the current year and the current month are selected does the
                    // list stop at today's day.
                    if (birthdayComboBox.SelectedItem?.ToString() == DateTime.Now.Year.ToString())
                    {
                        if (monthComboBox.SelectedItem?.ToString() == DateTime.Now.Month.ToString())
                        {
                            if (i > DateTime.Now.Day)
                            {
                                break;
                            }
                        }
                    }
                    dayComboBox.Items.Add(i.ToString());
                }
                index = index == -1 || index > dayComboBox.Items.Count - 1 ? 0 : index;
                dayComboBox.SelectedIndex = index;
            }
            catch
            {

            }
        }
        /// <summary>
        /// 文本框只允许输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void telTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);
        }
        /// <summary>
        /// 文本框只允许输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qqnumTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);
        }
        //文本框只允许输入数字
        private void phoneCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            PublicElement.TextBox_InputNumber(sender, e);
        }
        /// <summary>
        /// 发送手机短信验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sendPhoneCodeButton_Click(object sender, EventArgs e)
        {
            // While the helper reports enabled, a click does nothing.
            if (phoneCodeHelper.enabled())
            {  
                return;
            }
            string mobile = telTextBox.Text.Trim();
            if (mobile.Length != 11 || (mobile.Length == 11 && mobile[0] != '1') || (mobile.Length == 11 && mobile[1] <= '2'))
            {
                System.Windows.Forms.MessageBox.Show("请输入正确的11位手机号码！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                telTextBox.Focus();
                return;
            }
            //开始获取验证码
            Action<bool,string> start = (bool isFinish, string title)=>{
                if (isFinish)
                {
                    sendPhoneCodeButton.Text = "发送短信验证码";
                }
                else
                {
                    sendPhoneCodeButton.Text = title;
                }
            };
            Action end = () => {
                phoneCodeTextBox.Focus();
            };
            // Sends the number with the "user" argument. The end action moves focus to the code
            // box.
            phoneCodeHelper.getPhoneCode(mobile, "user", start, end);
        }

        private void PerfectUserInfoForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            phoneCodeHelper.dispose();
        }
        /// <summary>
        /// 判断是否没有点击保存关闭窗口 则提醒
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PerfectUserInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                // Any answer other than Yes cancels the close, including closing by Escape or the
                // title bar.
                if (System.Windows.Forms.MessageBox.Show("确定退出完善个人资料吗？未完善资料将无法使用该账号哦。点击是退出，点击否继续完善资料。", "提示",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Information) != System.Windows.Forms.DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        private void dayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
