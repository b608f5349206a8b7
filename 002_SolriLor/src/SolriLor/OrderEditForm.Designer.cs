namespace SolriLor
{
    partial class OrderEditForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.totalPriceTextBox = new System.Windows.Forms.TextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // orderInfoRichTextBox
            // 
            this.orderInfoRichTextBox.AccessibleName = "订单信息";
            this.orderInfoRichTextBox.Font = new System.Drawing.Font("宋体", 10F);
            this.orderInfoRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.orderInfoRichTextBox.Name = "orderInfoRichTextBox";
            this.orderInfoRichTextBox.ReadOnly = true;
            this.orderInfoRichTextBox.Size = new System.Drawing.Size(450, 280);
            this.orderInfoRichTextBox.TabIndex = 1;
            this.orderInfoRichTextBox.Text = "";
            this.orderInfoRichTextBox.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 300);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "商品总价：";
            // 
            // totalPriceTextBox
            // 
            this.totalPriceTextBox.Location = new System.Drawing.Point(35, 313);
            this.totalPriceTextBox.Name = "totalPriceTextBox";
            this.totalPriceTextBox.Size = new System.Drawing.Size(200, 21);
            this.totalPriceTextBox.TabIndex = 3;
            this.totalPriceTextBox.TextChanged += new System.EventHandler(this.totalPriceTextBox_TextChanged);
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(35, 355);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(130, 23);
            this.submitButton.TabIndex = 4;
            this.submitButton.Text = "确认修改(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // OrderEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.totalPriceTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.orderInfoRichTextBox);
            this.KeyPreview = true;
            this.Name = "OrderEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑订单";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OrderEditForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox orderInfoRichTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox totalPriceTextBox;
        private System.Windows.Forms.Button submitButton;
    }
}
