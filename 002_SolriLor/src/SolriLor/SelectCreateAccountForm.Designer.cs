namespace SolriLor
{
    partial class SelectCreateAccountForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.createRadioButton = new System.Windows.Forms.RadioButton();
            this.associatedRadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(251, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "该QQ账号尚未绑定账号，请选择：";
            // 
            // createRadioButton
            // 
            this.createRadioButton.AutoSize = true;
            this.createRadioButton.Checked = true;
            this.createRadioButton.Location = new System.Drawing.Point(22, 40);
            this.createRadioButton.Name = "createRadioButton";
            this.createRadioButton.Size = new System.Drawing.Size(155, 16);
            this.createRadioButton.TabIndex = 1;
            this.createRadioButton.TabStop = true;
            this.createRadioButton.Text = "注册新账号并绑定QQ(&N)";
            this.createRadioButton.UseVisualStyleBackColor = true;
            // 
            // associatedRadioButton
            // 
            this.associatedRadioButton.AutoSize = true;
            this.associatedRadioButton.Location = new System.Drawing.Point(22, 65);
            this.associatedRadioButton.Name = "associatedRadioButton";
            this.associatedRadioButton.Size = new System.Drawing.Size(131, 16);
            this.associatedRadioButton.TabIndex = 2;
            this.associatedRadioButton.Text = "关联已有账号(&A)";
            this.associatedRadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(22, 95);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "确定(&O)";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // SelectCreateAccountForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 135);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.associatedRadioButton);
            this.Controls.Add(this.createRadioButton);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCreateAccountForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QQ账号登录";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectCreateAccountForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton createRadioButton;
        private System.Windows.Forms.RadioButton associatedRadioButton;
        private System.Windows.Forms.Button okButton;
    }
}
