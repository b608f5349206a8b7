namespace SolriLor
{
    partial class MyInfoForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.EditProfileButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.AccessibleName = " ";
            this.richTextBox1.Font = new System.Drawing.Font("宋体", 10F);
            this.richTextBox1.Location = new System.Drawing.Point(1, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(316, 332);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            // 
            // EditProfileButton
            // 
            this.EditProfileButton.Location = new System.Drawing.Point(115, 353);
            this.EditProfileButton.Name = "EditProfileButton";
            this.EditProfileButton.Size = new System.Drawing.Size(75, 23);
            this.EditProfileButton.TabIndex = 1;
            this.EditProfileButton.Text = "编辑资料(&E)";
            this.EditProfileButton.UseVisualStyleBackColor = true;
            this.EditProfileButton.Click += new System.EventHandler(this.EditProfileButton_Click);
            // 
            // MyInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 373);
            this.Controls.Add(this.EditProfileButton);
            this.Controls.Add(this.richTextBox1);
            this.KeyPreview = true;
            this.Name = "MyInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "我的资料";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyProfileForm_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button EditProfileButton;
    }
}
