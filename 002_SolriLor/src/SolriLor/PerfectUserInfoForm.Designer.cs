namespace SolriLor
{
    partial class PerfectUserInfoForm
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
            this.label4 = new System.Windows.Forms.Label();
            this.sexComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.birthdayComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.monthComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dayComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.telTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.qqnumTextBox = new System.Windows.Forms.TextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.phoneCodeTextBox = new System.Windows.Forms.TextBox();
            this.sendPhoneCodeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "您的性别：";
            // 
            // sexComboBox
            // 
            this.sexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sexComboBox.FormattingEnabled = true;
            this.sexComboBox.Items.AddRange(new object[] {
            "男",
            "女"});
            this.sexComboBox.Location = new System.Drawing.Point(68, 20);
            this.sexComboBox.Name = "sexComboBox";
            this.sexComboBox.Size = new System.Drawing.Size(42, 20);
            this.sexComboBox.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "出生日期：";
            // 
            // birthdayComboBox
            // 
            this.birthdayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.birthdayComboBox.FormattingEnabled = true;
            this.birthdayComboBox.Location = new System.Drawing.Point(68, 56);
            this.birthdayComboBox.Name = "birthdayComboBox";
            this.birthdayComboBox.Size = new System.Drawing.Size(71, 20);
            this.birthdayComboBox.TabIndex = 9;
            this.birthdayComboBox.SelectedIndexChanged += new System.EventHandler(this.birthdayComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(145, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "月：";
            // 
            // monthComboBox
            // 
            this.monthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthComboBox.FormattingEnabled = true;
            this.monthComboBox.Location = new System.Drawing.Point(166, 56);
            this.monthComboBox.Name = "monthComboBox";
            this.monthComboBox.Size = new System.Drawing.Size(35, 20);
            this.monthComboBox.TabIndex = 11;
            this.monthComboBox.SelectedIndexChanged += new System.EventHandler(this.monthComboBox_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(207, 59);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "日：";
            // 
            // dayComboBox
            // 
            this.dayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayComboBox.FormattingEnabled = true;
            this.dayComboBox.Location = new System.Drawing.Point(230, 56);
            this.dayComboBox.Name = "dayComboBox";
            this.dayComboBox.Size = new System.Drawing.Size(40, 20);
            this.dayComboBox.TabIndex = 13;
            this.dayComboBox.SelectedIndexChanged += new System.EventHandler(this.dayComboBox_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 158);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(107, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "手机号码： (必填)";
            // 
            // telTextBox
            // 
            this.telTextBox.Location = new System.Drawing.Point(62, 157);
            this.telTextBox.MaxLength = 11;
            this.telTextBox.Name = "telTextBox";
            this.telTextBox.Size = new System.Drawing.Size(120, 21);
            this.telTextBox.TabIndex = 19;
            this.telTextBox.TextChanged += new System.EventHandler(this.telTextBox_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 194);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "QQ号码： (选填)";
            // 
            // qqnumTextBox
            // 
            this.qqnumTextBox.Location = new System.Drawing.Point(61, 191);
            this.qqnumTextBox.MaxLength = 11;
            this.qqnumTextBox.Name = "qqnumTextBox";
            this.qqnumTextBox.Size = new System.Drawing.Size(121, 21);
            this.qqnumTextBox.TabIndex = 15;
            this.qqnumTextBox.TextChanged += new System.EventHandler(this.qqnumTextBox_TextChanged);
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(138, 238);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(75, 23);
            this.submitButton.TabIndex = 23;
            this.submitButton.Text = "确认提交(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 90);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(227, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "验证码： (请输入手机接收的短信验证码)";
            // 
            // phoneCodeTextBox
            // 
            this.phoneCodeTextBox.Location = new System.Drawing.Point(62, 115);
            this.phoneCodeTextBox.MaxLength = 6;
            this.phoneCodeTextBox.Name = "phoneCodeTextBox";
            this.phoneCodeTextBox.Size = new System.Drawing.Size(100, 21);
            this.phoneCodeTextBox.TabIndex = 21;
            this.phoneCodeTextBox.TextChanged += new System.EventHandler(this.phoneCodeTextBox_TextChanged);
            // 
            // sendPhoneCodeButton
            // 
            this.sendPhoneCodeButton.AutoSize = true;
            this.sendPhoneCodeButton.Location = new System.Drawing.Point(35, 238);
            this.sendPhoneCodeButton.Name = "sendPhoneCodeButton";
            this.sendPhoneCodeButton.Size = new System.Drawing.Size(99, 23);
            this.sendPhoneCodeButton.TabIndex = 22;
            this.sendPhoneCodeButton.Text = "发送短信验证码";
            this.sendPhoneCodeButton.UseVisualStyleBackColor = true;
            this.sendPhoneCodeButton.Click += new System.EventHandler(this.sendPhoneCodeButton_Click);
            // 
            // PerfectUserInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.sendPhoneCodeButton);
            this.Controls.Add(this.phoneCodeTextBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.qqnumTextBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.telTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dayComboBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.monthComboBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.birthdayComboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.sexComboBox);
            this.Controls.Add(this.label4);
            this.KeyPreview = true;
            this.Name = "PerfectUserInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "完善个人资料";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PerfectUserInfoForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PerfectUserInfoForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PerfectUserInfo_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox sexComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox birthdayComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox monthComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox dayComboBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox telTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox qqnumTextBox;
        private System.Windows.Forms.Button submitButton;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox phoneCodeTextBox;
        private System.Windows.Forms.Button sendPhoneCodeButton;
    }
}
