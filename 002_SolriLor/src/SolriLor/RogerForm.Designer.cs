namespace SolriLor
{
    partial class RogerForm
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
            this.serviceComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.speedComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.describeComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textTextBox = new System.Windows.Forms.TextBox();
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
            this.label2.Text = "服务态度(&S)：";
            // 
            // serviceComboBox
            // 
            this.serviceComboBox.AccessibleName = "服务态度";
            this.serviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serviceComboBox.Location = new System.Drawing.Point(12, 250);
            this.serviceComboBox.Name = "serviceComboBox";
            this.serviceComboBox.Size = new System.Drawing.Size(150, 20);
            this.serviceComboBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 280);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "发货速度(&P)：";
            // 
            // speedComboBox
            // 
            this.speedComboBox.AccessibleName = "发货速度";
            this.speedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedComboBox.Location = new System.Drawing.Point(12, 295);
            this.speedComboBox.Name = "speedComboBox";
            this.speedComboBox.Size = new System.Drawing.Size(150, 20);
            this.speedComboBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 325);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "实物相符(&D)：";
            // 
            // describeComboBox
            // 
            this.describeComboBox.AccessibleName = "实物相符";
            this.describeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.describeComboBox.Location = new System.Drawing.Point(12, 340);
            this.describeComboBox.Name = "describeComboBox";
            this.describeComboBox.Size = new System.Drawing.Size(150, 20);
            this.describeComboBox.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 370);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "评价内容(&T)：";
            // 
            // textTextBox
            // 
            this.textTextBox.AccessibleName = "评价内容";
            this.textTextBox.MaxLength = 500;
            this.textTextBox.Location = new System.Drawing.Point(12, 385);
            this.textTextBox.Name = "textTextBox";
            this.textTextBox.Size = new System.Drawing.Size(330, 21);
            this.textTextBox.TabIndex = 9;
            // 
            // submitButton
            // 
            this.submitButton.Text = "确认收货(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            this.submitButton.Location = new System.Drawing.Point(12, 416);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(130, 23);
            this.submitButton.TabIndex = 10;
            // 
            // RogerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 454);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.textTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.describeComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.speedComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.serviceComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.orderInfoRichTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RogerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "确认收货";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RogerForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox orderInfoRichTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox serviceComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox speedComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox describeComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textTextBox;
        private System.Windows.Forms.Button submitButton;
    }
}
