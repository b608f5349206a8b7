using System;
using System.Windows.Forms;

namespace SolriLor
{
    /// <summary>
    /// QQ账号未绑定时，选择注册新账号或关联已有账号
    /// </summary>
    public partial class SelectCreateAccountForm : Form
    {
        /// <summary>
        /// NONE is kept when the window closes without OK, for example via Escape or the close box,
        /// so callers must check for it after the form closes.
        /// </summary>
        public enum REGEDITTYPE
        {
            /// <summary>
            /// 未选择（关闭窗口）
            /// </summary>
            NONE = -1,
            /// <summary>
            /// 注册新账号并绑定QQ
            /// </summary>
            CREATE = 0,
            /// <summary>
            /// 关联已有账号
            /// </summary>
            ASSOCIATED = 1,
        }

        public REGEDITTYPE regType { get; private set; } = REGEDITTYPE.NONE;

        public SelectCreateAccountForm()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Any state other than the associate option counts as CREATE, which is checked by
            // default.
            regType = associatedRadioButton.Checked ? REGEDITTYPE.ASSOCIATED : REGEDITTYPE.CREATE;
            this.Close();
        }

        private void SelectCreateAccountForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
