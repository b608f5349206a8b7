namespace SolriLor
{
    partial class ItemEditForm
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
            this.cateComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.detailTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.priceTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.costpriceTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.inventoryTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mediaTextBox = new System.Windows.Forms.TextBox();
            this.recommendCheckBox = new System.Windows.Forms.CheckBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "商品名称：";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AccessibleName = "商品名称";
            this.nameTextBox.Location = new System.Drawing.Point(120, 15);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(300, 21);
            this.nameTextBox.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 48);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "商品分类：";
            // 
            // cateComboBox
            // 
            this.cateComboBox.AccessibleName = "商品分类";
            this.cateComboBox.Location = new System.Drawing.Point(120, 48);
            this.cateComboBox.Name = "cateComboBox";
            this.cateComboBox.Size = new System.Drawing.Size(300, 21);
            this.cateComboBox.TabIndex = 4;
            this.cateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 81);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "商品详情：";
            // 
            // detailTextBox
            // 
            this.detailTextBox.AccessibleName = "商品详情";
            this.detailTextBox.Location = new System.Drawing.Point(120, 81);
            this.detailTextBox.Name = "detailTextBox";
            this.detailTextBox.Size = new System.Drawing.Size(300, 80);
            this.detailTextBox.TabIndex = 6;
            this.detailTextBox.Multiline = true;
            this.detailTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 173);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "价格(元)：";
            // 
            // priceTextBox
            // 
            this.priceTextBox.AccessibleName = "价格(元)";
            this.priceTextBox.Location = new System.Drawing.Point(120, 173);
            this.priceTextBox.Name = "priceTextBox";
            this.priceTextBox.Size = new System.Drawing.Size(300, 21);
            this.priceTextBox.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 206);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "原价(元)：";
            // 
            // costpriceTextBox
            // 
            this.costpriceTextBox.AccessibleName = "原价(元)";
            this.costpriceTextBox.Location = new System.Drawing.Point(120, 206);
            this.costpriceTextBox.Name = "costpriceTextBox";
            this.costpriceTextBox.Size = new System.Drawing.Size(300, 21);
            this.costpriceTextBox.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 239);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "库存：";
            // 
            // inventoryTextBox
            // 
            this.inventoryTextBox.AccessibleName = "库存";
            this.inventoryTextBox.Location = new System.Drawing.Point(120, 239);
            this.inventoryTextBox.Name = "inventoryTextBox";
            this.inventoryTextBox.Size = new System.Drawing.Size(300, 21);
            this.inventoryTextBox.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 272);
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            this.label7.Text = "演示视频地址：";
            // 
            // mediaTextBox
            // 
            this.mediaTextBox.AccessibleName = "演示视频地址";
            this.mediaTextBox.Location = new System.Drawing.Point(120, 272);
            this.mediaTextBox.Name = "mediaTextBox";
            this.mediaTextBox.Size = new System.Drawing.Size(300, 21);
            this.mediaTextBox.TabIndex = 14;
            // 
            // recommendCheckBox
            // 
            this.recommendCheckBox.AutoSize = true;
            this.recommendCheckBox.Location = new System.Drawing.Point(120, 305);
            this.recommendCheckBox.Name = "recommendCheckBox";
            this.recommendCheckBox.TabIndex = 15;
            this.recommendCheckBox.Text = "推荐商品(&R)";
            this.recommendCheckBox.UseVisualStyleBackColor = true;
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(120, 335);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(130, 23);
            this.submitButton.TabIndex = 16;
            this.submitButton.Text = "确认提交(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // ItemEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 375);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cateComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.detailTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.priceTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.costpriceTextBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.inventoryTextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.mediaTextBox);
            this.Controls.Add(this.recommendCheckBox);
            this.Controls.Add(this.submitButton);
            this.KeyPreview = true;
            this.Name = "ItemEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加商品";
            this.Load += new System.EventHandler(this.ItemEditForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemEditForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cateComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox detailTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox priceTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox costpriceTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox inventoryTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox mediaTextBox;
        private System.Windows.Forms.CheckBox recommendCheckBox;
        private System.Windows.Forms.Button submitButton;
    }
}
