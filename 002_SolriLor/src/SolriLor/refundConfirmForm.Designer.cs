namespace SolriLor
{
    partial class RefundConfirmForm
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
            this.OrderInfoRichTextBox = new System.Windows.Forms.RichTextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OrderInfoRichTextBox
            // 
            this.OrderInfoRichTextBox.AccessibleName = "订单信息";
            this.OrderInfoRichTextBox.Font = new System.Drawing.Font("宋体", 10F);
            this.OrderInfoRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.OrderInfoRichTextBox.Name = "OrderInfoRichTextBox";
            this.OrderInfoRichTextBox.ReadOnly = true;
            this.OrderInfoRichTextBox.Size = new System.Drawing.Size(450, 300);
            this.OrderInfoRichTextBox.TabIndex = 0;
            this.OrderInfoRichTextBox.Text = "";
            this.OrderInfoRichTextBox.WordWrap = false;
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(10, 320);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(75, 23);
            this.submitButton.TabIndex = 1;
            this.submitButton.Text = "立即提交(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // RefundConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 378);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.OrderInfoRichTextBox);
            this.KeyPreview = true;
            this.Name = "RefundConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "确认退款";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RefundConfirmForm_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox OrderInfoRichTextBox;
        private System.Windows.Forms.Button submitButton;
    }
}
