using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolriLor
{
    /// <summary>
    /// 消息设置：新消息提醒方式、当前用户检查新消息的间隔
    /// </summary>
    public partial class MsgSettingForm : Form
    {
        /// <summary>
        /// 未设置时检查新消息的间隔（秒）
        /// </summary>
        public const int DEFAULT_INTERVAL = 60;

        public MsgSettingForm()
        {
            InitializeComponent();
            // Items are added in enum declaration order, so the cast on the index here and in
            // saveButton_Click holds only while the enum values run 0, 1, 2… in that same order.
            foreach (PublicElement.MSGReminderMode.ReminderMode mode in Enum.GetValues(typeof(PublicElement.MSGReminderMode.ReminderMode)))
            {
                DescriptionAttribute desc = (DescriptionAttribute)Attribute.GetCustomAttribute(typeof(PublicElement.MSGReminderMode.ReminderMode).GetField(mode.ToString()), typeof(DescriptionAttribute));
                modeComboBox.Items.Add(desc.Description);
            }
            modeComboBox.SelectedIndex = (int)PublicElement.MSGReminderMode.mode;
            int interval = PublicElement.readMSGTimerInterval(MainForm.myUser.uid);
            // A negative stored interval means none was saved and becomes 60 seconds. Larger
            // values are capped at the control's Maximum, because assigning a Value above it
            // throws.
            intervalNumericUpDown.Value = interval < 0 ? DEFAULT_INTERVAL : Math.Min(interval, (int)intervalNumericUpDown.Maximum);
            intervalNumericUpDown.Enabled = MainForm.myUser.isLogin;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            PublicElement.MSGReminderMode.mode = (PublicElement.MSGReminderMode.ReminderMode)modeComboBox.SelectedIndex;
            if (MainForm.myUser.isLogin)
            {
                PublicElement.writeMSGTimerInterval(MainForm.myUser.uid, (int)intervalNumericUpDown.Value);
                // The timer restart is posted to the main form's thread. It is skipped when no
                // main form exists.
                MainForm.form?.BeginInvoke(new Action(() => MainForm.form.startMsgTimer()));
            }
            MessageBox.Show("设置已保存。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void MsgSettingForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
