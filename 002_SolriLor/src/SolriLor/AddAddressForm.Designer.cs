namespace SolriLor
{
    partial class AddAddressForm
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
            this.fullnameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.telphoneTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.provinceComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cityComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.countyComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.detailTextBox = new System.Windows.Forms.TextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "收件人(&N)：";
            // 
            // fullnameTextBox
            // 
            this.fullnameTextBox.AccessibleName = "收件人";
            this.fullnameTextBox.MaxLength = 20;
            this.fullnameTextBox.Location = new System.Drawing.Point(12, 25);
            this.fullnameTextBox.Name = "fullnameTextBox";
            this.fullnameTextBox.Size = new System.Drawing.Size(330, 21);
            this.fullnameTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 56);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "联系电话(&T)：";
            // 
            // telphoneTextBox
            // 
            this.telphoneTextBox.AccessibleName = "联系电话";
            this.telphoneTextBox.MaxLength = 20;
            this.telphoneTextBox.Location = new System.Drawing.Point(12, 71);
            this.telphoneTextBox.Name = "telphoneTextBox";
            this.telphoneTextBox.Size = new System.Drawing.Size(330, 21);
            this.telphoneTextBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 102);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "省份(&P)：";
            // 
            // provinceComboBox
            // 
            this.provinceComboBox.AccessibleName = "省份";
            this.provinceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.provinceComboBox.SelectedIndexChanged += new System.EventHandler(this.provinceComboBox_SelectedIndexChanged);
            this.provinceComboBox.Location = new System.Drawing.Point(12, 117);
            this.provinceComboBox.Name = "provinceComboBox";
            this.provinceComboBox.Size = new System.Drawing.Size(150, 20);
            this.provinceComboBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 147);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "城市(&C)：";
            // 
            // cityComboBox
            // 
            this.cityComboBox.AccessibleName = "城市";
            this.cityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cityComboBox.SelectedIndexChanged += new System.EventHandler(this.cityComboBox_SelectedIndexChanged);
            this.cityComboBox.Location = new System.Drawing.Point(12, 162);
            this.cityComboBox.Name = "cityComboBox";
            this.cityComboBox.Size = new System.Drawing.Size(150, 20);
            this.cityComboBox.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 192);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "区县(&A)：";
            // 
            // countyComboBox
            // 
            this.countyComboBox.AccessibleName = "区县";
            this.countyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countyComboBox.Location = new System.Drawing.Point(12, 207);
            this.countyComboBox.Name = "countyComboBox";
            this.countyComboBox.Size = new System.Drawing.Size(150, 20);
            this.countyComboBox.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 237);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "详细地址(&D)：";
            // 
            // detailTextBox
            // 
            this.detailTextBox.AccessibleName = "详细地址";
            this.detailTextBox.MaxLength = 100;
            this.detailTextBox.Location = new System.Drawing.Point(12, 252);
            this.detailTextBox.Name = "detailTextBox";
            this.detailTextBox.Size = new System.Drawing.Size(330, 21);
            this.detailTextBox.TabIndex = 11;
            // 
            // submitButton
            // 
            this.submitButton.Text = "保存(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            this.submitButton.Location = new System.Drawing.Point(12, 283);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(130, 23);
            this.submitButton.TabIndex = 12;
            // 
            // AddAddressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 321);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.detailTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.countyComboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cityComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.provinceComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.telphoneTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.fullnameTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAddressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加收货地址";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddAddressForm_KeyDown);
            this.Load += new System.EventHandler(this.AddAddressForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox fullnameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox telphoneTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox provinceComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cityComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox countyComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox detailTextBox;
        private System.Windows.Forms.Button submitButton;
    }
}
