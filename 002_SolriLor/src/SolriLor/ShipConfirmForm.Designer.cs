namespace SolriLor
{
    partial class ShipConfirmForm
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
            this.orderInfoRichTextBox = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.expressComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numberTextBox = new System.Windows.Forms.TextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "订单信息：";
            // 
            // orderInfoRichTextBox
            // 
            this.orderInfoRichTextBox.AccessibleName = "订单信息";
            this.orderInfoRichTextBox.Font = new System.Drawing.Font("宋体", 10F);
            this.orderInfoRichTextBox.ReadOnly = true;
            this.orderInfoRichTextBox.Text = "";
            this.orderInfoRichTextBox.Location = new System.Drawing.Point(12, 25);
            this.orderInfoRichTextBox.Name = "orderInfoRichTextBox";
            this.orderInfoRichTextBox.Size = new System.Drawing.Size(330, 200);
            this.orderInfoRichTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 235);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "快递公司(&E)：";
            // 
            // expressComboBox
            // 
            this.expressComboBox.AccessibleName = "快递公司";
            this.expressComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.expressComboBox.Location = new System.Drawing.Point(12, 250);
            this.expressComboBox.Name = "expressComboBox";
            this.expressComboBox.Size = new System.Drawing.Size(150, 20);
            this.expressComboBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 280);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "快递单号(&N)：";
            // 
            // numberTextBox
            // 
            this.numberTextBox.AccessibleName = "快递单号";
            this.numberTextBox.MaxLength = 50;
            this.numberTextBox.Location = new System.Drawing.Point(12, 295);
            this.numberTextBox.Name = "numberTextBox";
            this.numberTextBox.Size = new System.Drawing.Size(330, 21);
            this.numberTextBox.TabIndex = 5;
            // 
            // submitButton
            // 
            this.submitButton.Text = "确认发货(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            this.submitButton.Location = new System.Drawing.Point(12, 326);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(130, 23);
            this.submitButton.TabIndex = 6;
            // 
            // ShipConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 364);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.numberTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.expressComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.orderInfoRichTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShipConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "立即发货";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ShipConfirmForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox orderInfoRichTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox expressComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox numberTextBox;
        private System.Windows.Forms.Button submitButton;
    }
}
