using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolriLor
{
    /// <summary>
    /// 输入框
    /// </summary>
    public partial class InputBox : Form
    {
        /// <summary>
        /// 输入的内容，取消时为空
        /// </summary>
        public string value { get; private set; } = "";

        /// <summary>
        /// Stays Cancel unless OK is clicked, so closing by Escape or the title bar also reports
        /// Cancel.
        /// </summary>
        public DialogResult dlgResult { get; private set; } = DialogResult.Cancel;

        /// <summary>
        /// 指定构造函数
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="prompt">提示</param>
        /// <param name="x">窗口位置，-1为屏幕居中</param>
        /// <param name="y">窗口位置，-1为屏幕居中</param>
        /// <param name="defaultValue">默认内容</param>
        public InputBox(string title, string prompt, int x = -1, int y = -1, string defaultValue = "")
        {
            InitializeComponent();
            this.Text = title;
            promptLabel.Text = prompt;
            valueTextBox.AccessibleName = prompt;
            valueTextBox.Text = defaultValue;
            // Both coordinates must differ from -1 for manual placement. If either is -1, the
            // window stays centred.
            if (x != -1 && y != -1)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(x, y);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Trimmed, and set only on OK, so value stays "" after a cancel.
            value = valueTextBox.Text.Trim();
            dlgResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InputBox_Shown(object sender, EventArgs e)
        {
            // This runs on Shown so the default text is selected once the window is visible.
            valueTextBox.SelectAll();
            valueTextBox.Focus();
        }
    }
}
