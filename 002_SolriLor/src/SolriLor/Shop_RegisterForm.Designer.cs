namespace SolriLor
{
    partial class Shop_RegisterForm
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
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.introRichTextBox = new System.Windows.Forms.RichTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.mobileTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.idcardTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cityTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.QQTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.wxTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.moreContactRichTextBox = new System.Windows.Forms.RichTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.agreementRichTextBox = new System.Windows.Forms.RichTextBox();
            this.agreementCheckBox = new System.Windows.Forms.CheckBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.domainTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.accountTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.phoneCodeTextBox = new System.Windows.Forms.TextBox();
            this.sendPhoneCodeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "*店铺名称： (2—20个字符)";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AccessibleName = "店铺名称： (2—20个字符)";
            this.nameTextBox.Location = new System.Drawing.Point(68, 5);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(225, 21);
            this.nameTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "*店铺简介： (10—3000个字符)";
            // 
            // introRichTextBox
            // 
            this.introRichTextBox.AccessibleName = "店铺简介： (10—3000个字符)";
            this.introRichTextBox.Location = new System.Drawing.Point(7, 70);
            this.introRichTextBox.Name = "introRichTextBox";
            this.introRichTextBox.Size = new System.Drawing.Size(286, 132);
            this.introRichTextBox.TabIndex = 3;
            this.introRichTextBox.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(308, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "*卖家手机：";
            // 
            // mobileTextBox
            // 
            this.mobileTextBox.AccessibleName = "卖家手机： (必填)";
            this.mobileTextBox.Location = new System.Drawing.Point(368, 34);
            this.mobileTextBox.MaxLength = 11;
            this.mobileTextBox.Name = "mobileTextBox";
            this.mobileTextBox.Size = new System.Drawing.Size(205, 21);
            this.mobileTextBox.TabIndex = 19;
            this.mobileTextBox.TextChanged += new System.EventHandler(this.mobileTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(308, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "*身份证号：";
            // 
            // idcardTextBox
            // 
            this.idcardTextBox.AccessibleName = "身份证号： (必填)";
            this.idcardTextBox.Location = new System.Drawing.Point(368, 1);
            this.idcardTextBox.MaxLength = 18;
            this.idcardTextBox.Name = "idcardTextBox";
            this.idcardTextBox.Size = new System.Drawing.Size(205, 21);
            this.idcardTextBox.TabIndex = 5;
            this.idcardTextBox.TextChanged += new System.EventHandler(this.idcardTextBox_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(308, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "*所在地址：";
            // 
            // cityTextBox
            // 
            this.cityTextBox.AccessibleName = "所在地址： (必填)";
            this.cityTextBox.Location = new System.Drawing.Point(368, 67);
            this.cityTextBox.Name = "cityTextBox";
            this.cityTextBox.Size = new System.Drawing.Size(205, 21);
            this.cityTextBox.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(308, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "*联系QQ：";
            // 
            // QQTextBox
            // 
            this.QQTextBox.AccessibleName = "联系QQ：(必填)";
            this.QQTextBox.Location = new System.Drawing.Point(368, 100);
            this.QQTextBox.MaxLength = 11;
            this.QQTextBox.Name = "QQTextBox";
            this.QQTextBox.Size = new System.Drawing.Size(205, 21);
            this.QQTextBox.TabIndex = 9;
            this.QQTextBox.TextChanged += new System.EventHandler(this.QQTextBox_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(308, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "*联系微信：";
            // 
            // wxTextBox
            // 
            this.wxTextBox.AccessibleName = "联系微信： (必填)";
            this.wxTextBox.Location = new System.Drawing.Point(368, 133);
            this.wxTextBox.MaxLength = 20;
            this.wxTextBox.Name = "wxTextBox";
            this.wxTextBox.Size = new System.Drawing.Size(205, 21);
            this.wxTextBox.TabIndex = 11;
            this.wxTextBox.TextChanged += new System.EventHandler(this.wxTextBox_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(308, 204);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(95, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = " 更多联系方式：";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // moreContactRichTextBox
            // 
            this.moreContactRichTextBox.AccessibleName = "更多联系方式： (选填)";
            this.moreContactRichTextBox.Location = new System.Drawing.Point(310, 235);
            this.moreContactRichTextBox.Name = "moreContactRichTextBox";
            this.moreContactRichTextBox.Size = new System.Drawing.Size(263, 25);
            this.moreContactRichTextBox.TabIndex = 17;
            this.moreContactRichTextBox.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 314);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 23;
            this.label12.Text = "开店协议：";
            // 
            // agreementRichTextBox
            // 
            this.agreementRichTextBox.Font = new System.Drawing.Font("宋体", 10F);
            this.agreementRichTextBox.Location = new System.Drawing.Point(58, 329);
            this.agreementRichTextBox.Name = "agreementRichTextBox";
            this.agreementRichTextBox.ReadOnly = true;
            this.agreementRichTextBox.Size = new System.Drawing.Size(462, 151);
            this.agreementRichTextBox.TabIndex = 24;
            this.agreementRichTextBox.Text = "";
            this.agreementRichTextBox.WordWrap = false;
            // 
            // agreementCheckBox
            // 
            this.agreementCheckBox.AutoSize = true;
            this.agreementCheckBox.Location = new System.Drawing.Point(10, 497);
            this.agreementCheckBox.Name = "agreementCheckBox";
            this.agreementCheckBox.Size = new System.Drawing.Size(180, 16);
            this.agreementCheckBox.TabIndex = 25;
            this.agreementCheckBox.Text = "我已阅读并同意以上开店协议";
            this.agreementCheckBox.UseVisualStyleBackColor = true;
            // 
            // registerButton
            // 
            this.registerButton.Location = new System.Drawing.Point(292, 567);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new System.Drawing.Size(75, 23);
            this.registerButton.TabIndex = 26;
            this.registerButton.Text = "确认开店(&O)";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(308, 169);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = " 专属域名：";
            // 
            // domainTextBox
            // 
            this.domainTextBox.AccessibleName = "专属域名： (选填)";
            this.domainTextBox.Location = new System.Drawing.Point(368, 166);
            this.domainTextBox.Name = "domainTextBox";
            this.domainTextBox.Size = new System.Drawing.Size(205, 21);
            this.domainTextBox.TabIndex = 15;
            this.domainTextBox.TextChanged += new System.EventHandler(this.domainTextBox_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(308, 273);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(227, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "*支付宝账号： (平台将收入转入此帐号) ";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // accountTextBox
            // 
            this.accountTextBox.AccessibleName = "支付宝账号： (平台将收入转入此帐号)，如：“ ABCD@qq.com 姓名：张三”";
            this.accountTextBox.Location = new System.Drawing.Point(310, 288);
            this.accountTextBox.Name = "accountTextBox";
            this.accountTextBox.Size = new System.Drawing.Size(225, 21);
            this.accountTextBox.TabIndex = 13;
            this.accountTextBox.WordWrap = false;
            this.accountTextBox.TextChanged += new System.EventHandler(this.accountTextBox_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 235);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(233, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "*验证码： (请输入手机接收的短信验证码)";
            // 
            // phoneCodeTextBox
            // 
            this.phoneCodeTextBox.AccessibleName = "验证码： (请输入手机接收的短信验证码)";
            this.phoneCodeTextBox.Location = new System.Drawing.Point(68, 264);
            this.phoneCodeTextBox.MaxLength = 6;
            this.phoneCodeTextBox.Name = "phoneCodeTextBox";
            this.phoneCodeTextBox.Size = new System.Drawing.Size(100, 21);
            this.phoneCodeTextBox.TabIndex = 21;
            this.phoneCodeTextBox.TextChanged += new System.EventHandler(this.phoneCodeTextBox_TextChanged);
            // 
            // sendPhoneCodeButton
            // 
            this.sendPhoneCodeButton.AutoSize = true;
            this.sendPhoneCodeButton.Location = new System.Drawing.Point(169, 566);
            this.sendPhoneCodeButton.Name = "sendPhoneCodeButton";
            this.sendPhoneCodeButton.Size = new System.Drawing.Size(99, 23);
            this.sendPhoneCodeButton.TabIndex = 22;
            this.sendPhoneCodeButton.Text = "发送短信验证码";
            this.sendPhoneCodeButton.UseVisualStyleBackColor = true;
            this.sendPhoneCodeButton.Click += new System.EventHandler(this.sendPhoneCodeButton_Click);
            // 
            // Shop_RegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 618);
            this.Controls.Add(this.sendPhoneCodeButton);
            this.Controls.Add(this.phoneCodeTextBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.accountTextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.domainTextBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.agreementCheckBox);
            this.Controls.Add(this.agreementRichTextBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.moreContactRichTextBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.wxTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.QQTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cityTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.idcardTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mobileTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.introRichTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "Shop_RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "注册店铺";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Shop_RegisterForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Shop_RegisterForm_FormClosed);
            this.Load += new System.EventHandler(this.Shop_RegisterForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Shop_RegisterForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox introRichTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox mobileTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox idcardTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox cityTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox QQTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox wxTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RichTextBox moreContactRichTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RichTextBox agreementRichTextBox;
        private System.Windows.Forms.CheckBox agreementCheckBox;
        private System.Windows.Forms.Button registerButton;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox domainTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox accountTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox phoneCodeTextBox;
        private System.Windows.Forms.Button sendPhoneCodeButton;
    }
}
