using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolriLor
{
    /// <summary>
    /// 只读内容查看窗口
    /// </summary>
    public partial class ContentForm : Form
    {
        /// <summary>
        /// 指定构造函数
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        /// <param name="width">内容区宽度</param>
        /// <param name="height">内容区高度</param>
        /// <param name="wordWrap">是否自动换行</param>
        /// <param name="topMost">是否置顶显示</param>
        public ContentForm(string title, string content, int width = 300, int height = 300, bool wordWrap = true, bool topMost = false)
        {
            // The width and height arguments replace the designer's 300x300 client size once the
            // designer has run.
            InitializeComponent();
            this.Text = title;
            contentRichTextBox.AccessibleName = title;
            contentRichTextBox.Text = content;
            contentRichTextBox.WordWrap = wordWrap;
            this.ClientSize = new Size(width, height);
            this.TopMost = topMost;
        }

        private void ContentForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData matches only Escape with no modifiers held. KeyPreview lets this fire while
            // the text box has focus.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
