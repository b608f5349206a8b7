namespace SolriLor
{
    partial class Buy_SelectPaymentModeForm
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
            this.orderInfoRichTextBox = new System.Windows.Forms.RichTextBox();
            this.payoptsComboBox = new System.Windows.Forms.ComboBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // orderInfoRichTextBox
            // 
            this.orderInfoRichTextBox.AccessibleName = "订单信息";
            this.orderInfoRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.orderInfoRichTextBox.Name = "orderInfoRichTextBox";
            this.orderInfoRichTextBox.ReadOnly = true;
            this.orderInfoRichTextBox.Size = new System.Drawing.Size(450, 280);
            this.orderInfoRichTextBox.TabIndex = 3;
            this.orderInfoRichTextBox.Text = "";
            this.orderInfoRichTextBox.WordWrap = false;
            // 
            // payoptsComboBox
            // 
            this.payoptsComboBox.AccessibleName = "付款方式";
            this.payoptsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payoptsComboBox.FormattingEnabled = true;
            this.payoptsComboBox.Location = new System.Drawing.Point(35, 300);
            this.payoptsComboBox.Name = "payoptsComboBox";
            this.payoptsComboBox.Size = new System.Drawing.Size(150, 20);
            this.payoptsComboBox.TabIndex = 1;
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(35, 340);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(150, 23);
            this.submitButton.TabIndex = 2;
            this.submitButton.Text = "确认付款(&P)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // Buy_SelectPaymentModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.payoptsComboBox);
            this.Controls.Add(this.orderInfoRichTextBox);
            this.KeyPreview = true;
            this.Name = "Buy_SelectPaymentModeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择支付方式";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Buy_SelectPaymentModeForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Buy_SelectPaymentModeForm_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox orderInfoRichTextBox;
        private System.Windows.Forms.ComboBox payoptsComboBox;
        private System.Windows.Forms.Button submitButton;
    }
}
