namespace SolriLor
{
    partial class MyInfoEditForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.pwdTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.newPwdTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.emailTextBox = new System.Windows.Forms.TextBox();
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
            this.label3 = new System.Windows.Forms.Label();
            this.newPwd2TextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "*原密码";
            // 
            // pwdTextBox
            // 
            this.pwdTextBox.AccessibleName = "原密码（必填）：";
            this.pwdTextBox.Location = new System.Drawing.Point(72, 0);
            this.pwdTextBox.Name = "pwdTextBox";
            this.pwdTextBox.Size = new System.Drawing.Size(100, 21);
            this.pwdTextBox.TabIndex = 1;
            this.pwdTextBox.UseSystemPasswordChar = true;
            this.pwdTextBox.TextChanged += new System.EventHandler(this.pwdTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = " 新密码: (6—20个字符）";
            // 
            // newPwdTextBox
            // 
            this.newPwdTextBox.AccessibleName = "新密码（选填 6—20个字符）";
            this.newPwdTextBox.Location = new System.Drawing.Point(72, 40);
            this.newPwdTextBox.Name = "newPwdTextBox";
            this.newPwdTextBox.Size = new System.Drawing.Size(100, 21);
            this.newPwdTextBox.TabIndex = 3;
            this.newPwdTextBox.UseSystemPasswordChar = true;
            this.newPwdTextBox.TextChanged += new System.EventHandler(this.newPwdTextBox_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 109);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "*电子邮箱：";
            // 
            // emailTextBox
            // 
            this.emailTextBox.AccessibleName = "电子邮箱： (必填)";
            this.emailTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.emailTextBox.Location = new System.Drawing.Point(72, 106);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(121, 21);
            this.emailTextBox.TabIndex = 17;
            this.emailTextBox.TextChanged += new System.EventHandler(this.emailTextBox_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 136);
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
            this.sexComboBox.Location = new System.Drawing.Point(72, 133);
            this.sexComboBox.Name = "sexComboBox";
            this.sexComboBox.Size = new System.Drawing.Size(59, 20);
            this.sexComboBox.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 165);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "出生日期：";
            // 
            // birthdayComboBox
            // 
            this.birthdayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.birthdayComboBox.FormattingEnabled = true;
            this.birthdayComboBox.Location = new System.Drawing.Point(72, 162);
            this.birthdayComboBox.Name = "birthdayComboBox";
            this.birthdayComboBox.Size = new System.Drawing.Size(68, 20);
            this.birthdayComboBox.TabIndex = 9;
            this.birthdayComboBox.SelectedIndexChanged += new System.EventHandler(this.birthdayComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(143, 165);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "月：";
            // 
            // monthComboBox
            // 
            this.monthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthComboBox.FormattingEnabled = true;
            this.monthComboBox.Location = new System.Drawing.Point(165, 162);
            this.monthComboBox.Name = "monthComboBox";
            this.monthComboBox.Size = new System.Drawing.Size(35, 20);
            this.monthComboBox.TabIndex = 11;
            this.monthComboBox.SelectedIndexChanged += new System.EventHandler(this.monthComboBox_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(202, 165);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "日：";
            // 
            // dayComboBox
            // 
            this.dayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayComboBox.FormattingEnabled = true;
            this.dayComboBox.Location = new System.Drawing.Point(226, 159);
            this.dayComboBox.Name = "dayComboBox";
            this.dayComboBox.Size = new System.Drawing.Size(40, 20);
            this.dayComboBox.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 237);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "*手机号码：";
            // 
            // telTextBox
            // 
            this.telTextBox.AccessibleName = "手机号码： (必填)";
            this.telTextBox.Location = new System.Drawing.Point(72, 234);
            this.telTextBox.MaxLength = 11;
            this.telTextBox.Name = "telTextBox";
            this.telTextBox.Size = new System.Drawing.Size(120, 21);
            this.telTextBox.TabIndex = 19;
            this.telTextBox.TextChanged += new System.EventHandler(this.telTextBox_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 270);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = " QQ号码：";
            // 
            // qqnumTextBox
            // 
            this.qqnumTextBox.AccessibleName = "QQ号码： (选填)";
            this.qqnumTextBox.Location = new System.Drawing.Point(72, 261);
            this.qqnumTextBox.MaxLength = 11;
            this.qqnumTextBox.Name = "qqnumTextBox";
            this.qqnumTextBox.Size = new System.Drawing.Size(121, 21);
            this.qqnumTextBox.TabIndex = 15;
            this.qqnumTextBox.TextChanged += new System.EventHandler(this.qqnumTextBox_TextChanged);
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(72, 288);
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
            this.label11.Location = new System.Drawing.Point(4, 192);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(233, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "*验证码： (请输入手机接收的短信验证码)";
            // 
            // phoneCodeTextBox
            // 
            this.phoneCodeTextBox.AccessibleName = "验证码： (请输入手机接收的短信验证码)";
            this.phoneCodeTextBox.Location = new System.Drawing.Point(72, 207);
            this.phoneCodeTextBox.MaxLength = 6;
            this.phoneCodeTextBox.Name = "phoneCodeTextBox";
            this.phoneCodeTextBox.Size = new System.Drawing.Size(121, 21);
            this.phoneCodeTextBox.TabIndex = 21;
            this.phoneCodeTextBox.TextChanged += new System.EventHandler(this.phoneCodeTextBox_TextChanged);
            // 
            // sendPhoneCodeButton
            // 
            this.sendPhoneCodeButton.AutoSize = true;
            this.sendPhoneCodeButton.Location = new System.Drawing.Point(174, 288);
            this.sendPhoneCodeButton.Name = "sendPhoneCodeButton";
            this.sendPhoneCodeButton.Size = new System.Drawing.Size(99, 23);
            this.sendPhoneCodeButton.TabIndex = 22;
            this.sendPhoneCodeButton.Text = "发送短信验证码";
            this.sendPhoneCodeButton.UseVisualStyleBackColor = true;
            this.sendPhoneCodeButton.Click += new System.EventHandler(this.sendPhoneCodeButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = " 确认新密码： （6—20个字符）";
            // 
            // newPwd2TextBox
            // 
            this.newPwd2TextBox.AccessibleName = "确认新密码（选填 6—20个字符）";
            this.newPwd2TextBox.Location = new System.Drawing.Point(72, 79);
            this.newPwd2TextBox.Name = "newPwd2TextBox";
            this.newPwd2TextBox.Size = new System.Drawing.Size(100, 21);
            this.newPwd2TextBox.TabIndex = 5;
            this.newPwd2TextBox.UseSystemPasswordChar = true;
            this.newPwd2TextBox.TextChanged += new System.EventHandler(this.newPwd2TextBox_TextChanged);
            // 
            // MyInfoEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 324);
            this.Controls.Add(this.newPwd2TextBox);
            this.Controls.Add(this.label3);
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
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.newPwdTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pwdTextBox);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "MyInfoEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑资料";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyInfoEditForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditProfileForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox pwdTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox newPwdTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox emailTextBox;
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
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox newPwd2TextBox;
    }
}
