namespace SolriLor
{
    partial class BuyConfirmForm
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
            this.detailRichTextBox = new System.Windows.Forms.RichTextBox();
            this.payoptsComboBox = new System.Windows.Forms.ComboBox();
            this.addressComboBox = new System.Windows.Forms.ComboBox();
            this.addressManagerButton = new System.Windows.Forms.Button();
            this.additionalRichTextBox = new System.Windows.Forms.RichTextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.takeItemButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // detailRichTextBox
            // 
            this.detailRichTextBox.AccessibleName = "确认订单信息";
            this.detailRichTextBox.Font = new System.Drawing.Font("宋体", 10F);
            this.detailRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.detailRichTextBox.Name = "detailRichTextBox";
            this.detailRichTextBox.ReadOnly = true;
            this.detailRichTextBox.Size = new System.Drawing.Size(297, 278);
            this.detailRichTextBox.TabIndex = 0;
            this.detailRichTextBox.Text = "";
            this.detailRichTextBox.WordWrap = false;
            // 
            // payoptsComboBox
            // 
            this.payoptsComboBox.AccessibleName = "付款方式";
            this.payoptsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payoptsComboBox.FormattingEnabled = true;
            this.payoptsComboBox.Location = new System.Drawing.Point(12, 124);
            this.payoptsComboBox.Name = "payoptsComboBox";
            this.payoptsComboBox.Size = new System.Drawing.Size(268, 20);
            this.payoptsComboBox.TabIndex = 1;
            // 
            // addressComboBox
            // 
            this.addressComboBox.AccessibleName = "收获地址";
            this.addressComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.addressComboBox.FormattingEnabled = true;
            this.addressComboBox.Items.AddRange(new object[] {
            "选择收获地址"});
            this.addressComboBox.Location = new System.Drawing.Point(12, 179);
            this.addressComboBox.Name = "addressComboBox";
            this.addressComboBox.Size = new System.Drawing.Size(268, 20);
            this.addressComboBox.TabIndex = 2;
            // 
            // addressManagerButton
            // 
            this.addressManagerButton.Location = new System.Drawing.Point(12, 150);
            this.addressManagerButton.Name = "addressManagerButton";
            this.addressManagerButton.Size = new System.Drawing.Size(75, 23);
            this.addressManagerButton.TabIndex = 3;
            this.addressManagerButton.Text = "管理地址";
            this.addressManagerButton.UseVisualStyleBackColor = true;
            this.addressManagerButton.Click += new System.EventHandler(this.addressManagerButton_Click);
            // 
            // additionalRichTextBox
            // 
            this.additionalRichTextBox.AccessibleName = ADDITIONAL_EXPLAIN;
            this.additionalRichTextBox.Location = new System.Drawing.Point(12, 219);
            this.additionalRichTextBox.MaxLength = 100;
            this.additionalRichTextBox.Name = "additionalRichTextBox";
            this.additionalRichTextBox.Size = new System.Drawing.Size(121, 21);
            this.additionalRichTextBox.TabIndex = 4;
            this.additionalRichTextBox.Text = "";
            this.additionalRichTextBox.WordWrap = false;
            this.additionalRichTextBox.Enter += new System.EventHandler(this.additionalRichTextBox_Enter);
            this.additionalRichTextBox.Leave += new System.EventHandler(this.additionalRichTextBox_Leave);
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(12, 250);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(80, 23);
            this.submitButton.TabIndex = 5;
            this.submitButton.Text = "确认付款(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // takeItemButton
            // 
            this.takeItemButton.Location = new System.Drawing.Point(120, 250);
            this.takeItemButton.Name = "takeItemButton";
            this.takeItemButton.Size = new System.Drawing.Size(80, 23);
            this.takeItemButton.TabIndex = 6;
            this.takeItemButton.Text = "拍下商品(&T)";
            this.takeItemButton.UseVisualStyleBackColor = true;
            this.takeItemButton.Click += new System.EventHandler(this.takeItemButton_Click);
            // 
            // BuyConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.takeItemButton);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.additionalRichTextBox);
            this.Controls.Add(this.addressManagerButton);
            this.Controls.Add(this.addressComboBox);
            this.Controls.Add(this.payoptsComboBox);
            this.Controls.Add(this.detailRichTextBox);
            this.KeyPreview = true;
            this.Name = "BuyConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "确认订单";
            this.Load += new System.EventHandler(this.BuyConfirmForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BuyConfirmForm_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox detailRichTextBox;
        private System.Windows.Forms.ComboBox payoptsComboBox;
        private System.Windows.Forms.ComboBox addressComboBox;
        private System.Windows.Forms.Button addressManagerButton;
        private System.Windows.Forms.RichTextBox additionalRichTextBox;
        private System.Windows.Forms.Button submitButton;
        private System.Windows.Forms.Button takeItemButton;
    }
}
