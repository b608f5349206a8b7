namespace SolriLor
{
    partial class User_RegisterForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox password2TextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox mobileTextBox;
        private System.Windows.Forms.Button RegisterButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox userNameTextBox;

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
            this.label3 = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.password2TextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.mobileTextBox = new System.Windows.Forms.TextBox();
            this.RegisterButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.phoneCodeTextBox = new System.Windows.Forms.TextBox();
            this.sendPhoneCodeButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "密    码：";
            //
            // passwordTextBox
            //
            this.passwordTextBox.AccessibleName = "密码： (6—20个字符)";
            this.passwordTextBox.Location = new System.Drawing.Point(86, 74);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(169, 21);
            this.passwordTextBox.TabIndex = 5;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "确认密码：";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            //
            // password2TextBox
            //
            this.password2TextBox.AccessibleName = "确认密码： (6—20个字符)";
            this.password2TextBox.Location = new System.Drawing.Point(86, 118);
            this.password2TextBox.Name = "password2TextBox";
            this.password2TextBox.Size = new System.Drawing.Size(169, 21);
            this.password2TextBox.TabIndex = 8;
            this.password2TextBox.UseSystemPasswordChar = true;
            this.password2TextBox.TextChanged += new System.EventHandler(this.password2TextBox_TextChanged);
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 172);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 12);
            this.label11.TabIndex = 19;
            this.label11.Text = "*手机号码：";
            //
            // mobileTextBox
            //
            this.mobileTextBox.AccessibleName = "手机号码： (必填)";
            this.mobileTextBox.Location = new System.Drawing.Point(86, 169);
            this.mobileTextBox.MaxLength = 11;
            this.mobileTextBox.Name = "mobileTextBox";
            this.mobileTextBox.Size = new System.Drawing.Size(169, 21);
            this.mobileTextBox.TabIndex = 20;
            this.mobileTextBox.TextChanged += new System.EventHandler(this.mobileTextBox_TextChanged);
            //
            // RegisterButton
            //
            this.RegisterButton.Location = new System.Drawing.Point(21, 278);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new System.Drawing.Size(123, 23);
            this.RegisterButton.TabIndex = 24;
            this.RegisterButton.Text = "确认注册(&O)";
            this.RegisterButton.UseVisualStyleBackColor = true;
            this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "用 户 名：";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            //
            // userNameTextBox
            //
            this.userNameTextBox.AccessibleName = "用户名：(2—20个字符)";
            this.userNameTextBox.Location = new System.Drawing.Point(86, 32);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(169, 21);
            this.userNameTextBox.TabIndex = 2;
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 207);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 21;
            this.label12.Text = "验 证 码：";
            //
            // phoneCodeTextBox
            //
            this.phoneCodeTextBox.AccessibleName = "验证码： (请输入手机接收的短信验证码)";
            this.phoneCodeTextBox.Location = new System.Drawing.Point(86, 204);
            this.phoneCodeTextBox.MaxLength = 6;
            this.phoneCodeTextBox.Name = "phoneCodeTextBox";
            this.phoneCodeTextBox.Size = new System.Drawing.Size(167, 21);
            this.phoneCodeTextBox.TabIndex = 22;
            this.phoneCodeTextBox.TextChanged += new System.EventHandler(this.phoneCodeTextBox_TextChanged);
            this.phoneCodeTextBox.Enter += new System.EventHandler(this.phoneCodeTextBox_Enter);
            this.phoneCodeTextBox.LostFocus += new System.EventHandler(this.phoneCodeTextBox_LostFocus);
            //
            // sendPhoneCodeButton
            //
            this.sendPhoneCodeButton.AutoSize = true;
            this.sendPhoneCodeButton.Location = new System.Drawing.Point(21, 249);
            this.sendPhoneCodeButton.Name = "sendPhoneCodeButton";
            this.sendPhoneCodeButton.Size = new System.Drawing.Size(123, 23);
            this.sendPhoneCodeButton.TabIndex = 23;
            this.sendPhoneCodeButton.Text = "发送短信验证码";
            this.sendPhoneCodeButton.UseVisualStyleBackColor = true;
            this.sendPhoneCodeButton.Click += new System.EventHandler(this.sendPhoneCodeButton_Click);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(84, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "2—20个字符";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(84, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "6—20个字符";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(84, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "6—20个字符";
            //
            // User_RegisterForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 320);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.sendPhoneCodeButton);
            this.Controls.Add(this.phoneCodeTextBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RegisterButton);
            this.Controls.Add(this.mobileTextBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.password2TextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.label3);
            this.KeyPreview = true;
            this.Name = "User_RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户注册";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.User_RegisterForm_FormClosed);
            this.Load += new System.EventHandler(this.User_RegisterForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.User_RegisterForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox phoneCodeTextBox;
        private System.Windows.Forms.Button sendPhoneCodeButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
    }
}
