/*
 * Shows the signed-in user's profile, read from MainForm.myUser, as read-only text and lets the
 * user open an edit dialog. The constructor titles the window with the username and fills the
 * text. The edit button passes work through MainForm.form.invalid_getMyInfo twice and redraws with
 * setMyInfo at the end.
 */
using System;
using System.Windows.Forms;

namespace SolriLor
{
    /// <summary>
    /// 用户个人资料界面
    /// </summary>
    public partial class MyInfoForm : Form
    {
        /// <summary>
        /// 指定一个构造函数
        /// </summary>
        public MyInfoForm()
        {
            InitializeComponent();
            this.Text = string.Format("{0}的资料", MainForm.myUser.username);
            setMyInfo();
        }

        private void MyProfileForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                // Suppressing the key press stops the Escape from also being handled as a key
                // press after the form closes.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 编辑资料
        /// </summary>
        private void EditProfileButton_Click(object sender, EventArgs e)
        {
            Action act = () => {
                MyInfoEditForm formChangeInfo = new MyInfoEditForm();
                formChangeInfo.ShowDialog();
                // A refresh happens only when the edit dialog's own dialogResult field is OK; a
                // cancelled edit leaves the shown text as it was.
                if (formChangeInfo.dialogResult != DialogResult.OK) return;

                // This placeholder stays until requestNext calls setMyInfo with the reloaded user.
                richTextBox1.Text = "正在刷新数据";
                Action requestNext = () =>{
                    setMyInfo();
                    richTextBox1.Focus();
                };
                MainForm.form.invalid_getMyInfo(requestNext);
            };
            MainForm.form.invalid_getMyInfo(act);
        }

        public void setMyInfo()
        {
            var user = MainForm.myUser;
            string info = string.Format("\r\n【基本资料】\r\n用户名： {0}\r\n您的性别： {1}\r\n您的生日： {2}\r\n用户等级： {3}\r\n用户积分： {4}\r\n\r\n", user?.username,
                string.IsNullOrEmpty(user.sex) ? "(未设置)" : user.sex, user.birthday, user.rank, user.point);
            info += string.Format("【联系方式】\r\n手机号： {0}\r\nQQ号： {1}\r\n电子邮件： {2}\r\n\r\n注册日期： {3}\r\n最后登录： {4}\r\n",
                string.IsNullOrEmpty(user.mobile) ? "(无)" : user.mobile, string.IsNullOrEmpty(user.qqnum) ? "(无)" : user.qqnum, string.IsNullOrEmpty(user.email) ? "(无)" : user.email,
                PublicElement.timestampToDateTimeString(user.regdate), PublicElement.timestampToDateTimeString(user.lastdate));
            // The address section is added only for a non-null, non-empty array. Two entries give
            // two lines under one heading, and a null entry prints its fields blank.
            if (user.address != null && user.address.Length > 0)
            {
                info += string.Format("\r\n【收货地址】\r\n");
                for (int i = 0; i < user.address.Length; i++)
                {
                    info += string.Format("{0} 联系电话： {1} 收件人： {2}\r\n", user?.address[i]?.address, user?.address[i]?.telphone, user?.address[i]?.fullname);
                }
            }

            richTextBox1.Text = info;
        }
    }
}
