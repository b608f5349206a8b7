namespace SolriLor
{
    partial class ItemDetailForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox detailRichTextBox;
        private System.Windows.Forms.Button buyItemButton;
        private System.Windows.Forms.Button contactButton;
        private System.Windows.Forms.Button itemPhotoButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox buyNumTextBox;
        private System.Windows.Forms.Button demoButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem contactQQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyQQToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMobileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyWXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyEMailToolStripMenuItem;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.detailRichTextBox = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contactQQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyQQToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMobileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyWXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyEMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyItemButton = new System.Windows.Forms.Button();
            this.contactButton = new System.Windows.Forms.Button();
            this.itemPhotoButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buyNumTextBox = new System.Windows.Forms.ComboBox();
            this.demoButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // detailRichTextBox
            // 
            this.detailRichTextBox.AccessibleName = "商品详情";
            this.detailRichTextBox.ContextMenuStrip = this.contextMenuStrip1;
            this.detailRichTextBox.Font = new System.Drawing.Font("宋体", 10F);
            this.detailRichTextBox.Location = new System.Drawing.Point(0, 10);
            this.detailRichTextBox.Name = "detailRichTextBox";
            this.detailRichTextBox.ReadOnly = true;
            this.detailRichTextBox.Size = new System.Drawing.Size(590, 409);
            this.detailRichTextBox.TabIndex = 0;
            this.detailRichTextBox.Text = "";
            this.detailRichTextBox.WordWrap = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "联系方式";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contactQQToolStripMenuItem,
            this.copyQQToolStripMenuItem,
            this.copyMobileToolStripMenuItem,
            this.copyWXToolStripMenuItem,
            this.copyEMailToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 114);
            // 
            // contactQQToolStripMenuItem
            // 
            this.contactQQToolStripMenuItem.Name = "contactQQToolStripMenuItem";
            this.contactQQToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.contactQQToolStripMenuItem.Text = "联系QQ";
            this.contactQQToolStripMenuItem.Click += new System.EventHandler(this.contactQQToolStripMenuItem_Click);
            // 
            // copyQQToolStripMenuItem
            // 
            this.copyQQToolStripMenuItem.Name = "copyQQToolStripMenuItem";
            this.copyQQToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyQQToolStripMenuItem.Text = "复制QQ号";
            this.copyQQToolStripMenuItem.Click += new System.EventHandler(this.copyQQToolStripMenuItem_Click);
            // 
            // copyMobileToolStripMenuItem
            // 
            this.copyMobileToolStripMenuItem.Name = "copyMobileToolStripMenuItem";
            this.copyMobileToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyMobileToolStripMenuItem.Text = "复制手机号";
            this.copyMobileToolStripMenuItem.Click += new System.EventHandler(this.copyMobileToolStripMenuItem_Click);
            // 
            // copyWXToolStripMenuItem
            // 
            this.copyWXToolStripMenuItem.Name = "copyWXToolStripMenuItem";
            this.copyWXToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyWXToolStripMenuItem.Text = "复制微信号";
            this.copyWXToolStripMenuItem.Click += new System.EventHandler(this.copyWXToolStripMenuItem_Click);
            // 
            // copyEMailToolStripMenuItem
            // 
            this.copyEMailToolStripMenuItem.Name = "copyEMailToolStripMenuItem";
            this.copyEMailToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.copyEMailToolStripMenuItem.Text = "复制邮箱";
            this.copyEMailToolStripMenuItem.Click += new System.EventHandler(this.copyEMailToolStripMenuItem_Click);
            // 
            // buyItemButton
            // 
            this.buyItemButton.Location = new System.Drawing.Point(197, 430);
            this.buyItemButton.Name = "buyItemButton";
            this.buyItemButton.Size = new System.Drawing.Size(80, 23);
            this.buyItemButton.TabIndex = 3;
            this.buyItemButton.Text = "立即购买(&B)";
            this.buyItemButton.UseVisualStyleBackColor = true;
            this.buyItemButton.Click += new System.EventHandler(this.buyItemButton_Click);
            // 
            // contactButton
            // 
            this.contactButton.Location = new System.Drawing.Point(387, 430);
            this.contactButton.Name = "contactButton";
            this.contactButton.Size = new System.Drawing.Size(80, 23);
            this.contactButton.TabIndex = 6;
            this.contactButton.Text = "联系客服(C)";
            this.contactButton.UseVisualStyleBackColor = true;
            this.contactButton.Click += new System.EventHandler(this.contactButton_Click);
            // 
            // itemPhotoButton
            // 
            this.itemPhotoButton.Enabled = false;
            this.itemPhotoButton.Location = new System.Drawing.Point(482, 431);
            this.itemPhotoButton.Name = "itemPhotoButton";
            this.itemPhotoButton.Size = new System.Drawing.Size(98, 23);
            this.itemPhotoButton.TabIndex = 4;
            this.itemPhotoButton.Text = "商品图片(&P)";
            this.itemPhotoButton.UseVisualStyleBackColor = true;
            this.itemPhotoButton.Click += new System.EventHandler(this.itemPhotoButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 432);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "购买数量：";
            // 
            // buyNumTextBox
            // 
            this.buyNumTextBox.Location = new System.Drawing.Point(80, 430);
            this.buyNumTextBox.MaxLength = 6;
            this.buyNumTextBox.Name = "buyNumTextBox";
            this.buyNumTextBox.Size = new System.Drawing.Size(80, 20);
            this.buyNumTextBox.TabIndex = 2;
            this.buyNumTextBox.SelectedIndexChanged += new System.EventHandler(this.buyNumTextBox_SelectedIndexChanged);
            this.buyNumTextBox.TextChanged += new System.EventHandler(this.buyNumTextBox_TextChanged);
            // 
            // demoButton
            // 
            this.demoButton.Location = new System.Drawing.Point(292, 430);
            this.demoButton.Name = "demoButton";
            this.demoButton.Size = new System.Drawing.Size(80, 23);
            this.demoButton.TabIndex = 5;
            this.demoButton.Text = "商品演示(&D)";
            this.demoButton.UseVisualStyleBackColor = true;
            this.demoButton.Click += new System.EventHandler(this.demoButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleName = "商品图片";
            this.pictureBox1.Location = new System.Drawing.Point(148, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(301, 162);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.pictureBox1_LoadCompleted);
            this.pictureBox1.LoadProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.pictureBox1_LoadProgressChanged);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.demoButton);
            this.panel1.Controls.Add(this.buyNumTextBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.itemPhotoButton);
            this.panel1.Controls.Add(this.contactButton);
            this.panel1.Controls.Add(this.buyItemButton);
            this.panel1.Controls.Add(this.detailRichTextBox);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(593, 457);
            this.panel1.TabIndex = 8;
            // 
            // ItemDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(592, 471);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.KeyPreview = true;
            this.Name = "ItemDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品详情";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ItemDetailForm_FormClosed);
            this.Load += new System.EventHandler(this.ItemDetailForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemDetailForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
