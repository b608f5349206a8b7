namespace SolriLor
{
    partial class Shop_Info
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.shopInfoRichTextBox = new System.Windows.Forms.RichTextBox();
            this.editShopButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.shopPhotoManagerButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.reUploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delPhotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shopInfoBackButton = new System.Windows.Forms.Button();
            this.cancelShopButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // shopInfoRichTextBox
            // 
            this.shopInfoRichTextBox.AccessibleName = "";
            this.shopInfoRichTextBox.Font = new System.Drawing.Font("宋体", 10F);
            this.shopInfoRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.shopInfoRichTextBox.Name = "shopInfoRichTextBox";
            this.shopInfoRichTextBox.ReadOnly = true;
            this.shopInfoRichTextBox.Size = new System.Drawing.Size(470, 357);
            this.shopInfoRichTextBox.TabIndex = 1;
            this.shopInfoRichTextBox.Text = "";
            this.shopInfoRichTextBox.WordWrap = false;
            // 
            // editShopButton
            // 
            this.editShopButton.AutoSize = true;
            this.editShopButton.Location = new System.Drawing.Point(200, 364);
            this.editShopButton.Name = "editShopButton";
            this.editShopButton.Size = new System.Drawing.Size(81, 23);
            this.editShopButton.TabIndex = 3;
            this.editShopButton.Text = "编辑店铺(&E)";
            this.editShopButton.UseVisualStyleBackColor = true;
            this.editShopButton.Click += new System.EventHandler(this.editShopButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleName = "店铺logo";
            this.pictureBox1.Location = new System.Drawing.Point(36, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(353, 140);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.pictureBox1_LoadCompleted);
            this.pictureBox1.LoadProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.pictureBox1_LoadProgressChanged);
            // 
            // shopPhotoManagerButton
            // 
            this.shopPhotoManagerButton.AutoSize = true;
            this.shopPhotoManagerButton.Location = new System.Drawing.Point(300, 364);
            this.shopPhotoManagerButton.Name = "shopPhotoManagerButton";
            this.shopPhotoManagerButton.Size = new System.Drawing.Size(110, 23);
            this.shopPhotoManagerButton.TabIndex = 4;
            this.shopPhotoManagerButton.Text = "上传店铺图片(&U)";
            this.shopPhotoManagerButton.UseVisualStyleBackColor = true;
            this.shopPhotoManagerButton.Click += new System.EventHandler(this.shopPhotoManagerButton_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "店铺logo";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reUploadToolStripMenuItem,
            this.delPhotoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 48);
            // 
            // reUploadToolStripMenuItem
            // 
            this.reUploadToolStripMenuItem.Name = "reUploadToolStripMenuItem";
            this.reUploadToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.reUploadToolStripMenuItem.Text = "重新上传(&R)";
            this.reUploadToolStripMenuItem.Click += new System.EventHandler(this.reUploadToolStripMenuItem_Click);
            // 
            // delPhotoToolStripMenuItem
            // 
            this.delPhotoToolStripMenuItem.Name = "delPhotoToolStripMenuItem";
            this.delPhotoToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.delPhotoToolStripMenuItem.Text = "删除(&D)";
            this.delPhotoToolStripMenuItem.Click += new System.EventHandler(this.delPhotoToolStripMenuItem_Click);
            // 
            // shopInfoBackButton
            // 
            this.shopInfoBackButton.AutoSize = true;
            this.shopInfoBackButton.Location = new System.Drawing.Point(20, 364);
            this.shopInfoBackButton.Name = "shopInfoBackButton";
            this.shopInfoBackButton.Size = new System.Drawing.Size(141, 23);
            this.shopInfoBackButton.TabIndex = 2;
            this.shopInfoBackButton.Text = "查看编辑的店铺信息(S)";
            this.shopInfoBackButton.UseVisualStyleBackColor = true;
            this.shopInfoBackButton.Click += new System.EventHandler(this.shopInfoBackButton_Click);
            // 
            // cancelShopButton
            // 
            this.cancelShopButton.AutoSize = true;
            this.cancelShopButton.Location = new System.Drawing.Point(20, 400);
            this.cancelShopButton.Name = "cancelShopButton";
            this.cancelShopButton.Size = new System.Drawing.Size(75, 23);
            this.cancelShopButton.TabIndex = 5;
            this.cancelShopButton.Text = "注消店铺";
            this.cancelShopButton.UseVisualStyleBackColor = true;
            this.cancelShopButton.Click += new System.EventHandler(this.cancelShopButton_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.cancelShopButton);
            this.panel1.Controls.Add(this.shopInfoBackButton);
            this.panel1.Controls.Add(this.shopPhotoManagerButton);
            this.panel1.Controls.Add(this.shopInfoRichTextBox);
            this.panel1.Controls.Add(this.editShopButton);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(473, 426);
            this.panel1.TabIndex = 6;
            // 
            // Shop_Info
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(429, 398);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.KeyPreview = true;
            this.Name = "Shop_Info";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "店铺信息";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Shop_Info_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox shopInfoRichTextBox;
        private System.Windows.Forms.Button editShopButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button shopPhotoManagerButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem reUploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delPhotoToolStripMenuItem;
        private System.Windows.Forms.Button shopInfoBackButton;
        private System.Windows.Forms.Button cancelShopButton;
        private System.Windows.Forms.Panel panel1;
    }
}
