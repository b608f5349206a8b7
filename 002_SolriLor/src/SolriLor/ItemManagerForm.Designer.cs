namespace SolriLor
{
    partial class ItemManagerForm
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.delButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.viewButton = new System.Windows.Forms.Button();
            this.viewBackButton = new System.Windows.Forms.Button();
            this.photoButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AccessibleName = "商品列表";
            this.listView1.Columns.Add("名称", 200);
            this.listView1.Columns.Add("价格", 70);
            this.listView1.Columns.Add("库存", 60);
            this.listView1.Columns.Add("审核状态", 100);
            this.listView1.Columns.Add("上架", 70);
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(520, 300);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(10, 315);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(130, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "添加商品(&A)";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            this.editButton.Location = new System.Drawing.Point(150, 315);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(90, 23);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "编辑(&E)";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // delButton
            // 
            this.delButton.Location = new System.Drawing.Point(250, 315);
            this.delButton.Name = "delButton";
            this.delButton.Size = new System.Drawing.Size(90, 23);
            this.delButton.TabIndex = 4;
            this.delButton.Text = "删除(&D)";
            this.delButton.UseVisualStyleBackColor = true;
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(350, 315);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(130, 23);
            this.stopButton.TabIndex = 5;
            this.stopButton.Text = "上架/下架(&S)";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // viewButton
            // 
            this.viewButton.Location = new System.Drawing.Point(10, 345);
            this.viewButton.Name = "viewButton";
            this.viewButton.Size = new System.Drawing.Size(90, 23);
            this.viewButton.TabIndex = 6;
            this.viewButton.Text = "查看(&V)";
            this.viewButton.UseVisualStyleBackColor = true;
            this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
            // 
            // viewBackButton
            // 
            this.viewBackButton.Location = new System.Drawing.Point(110, 345);
            this.viewBackButton.Name = "viewBackButton";
            this.viewBackButton.Size = new System.Drawing.Size(130, 23);
            this.viewBackButton.TabIndex = 7;
            this.viewBackButton.Text = "查看提交的修改(&B)";
            this.viewBackButton.UseVisualStyleBackColor = true;
            this.viewBackButton.Click += new System.EventHandler(this.viewBackButton_Click);
            // 
            // photoButton
            // 
            this.photoButton.Location = new System.Drawing.Point(250, 345);
            this.photoButton.Name = "photoButton";
            this.photoButton.Size = new System.Drawing.Size(130, 23);
            this.photoButton.TabIndex = 8;
            this.photoButton.Text = "商品图片(&P)";
            this.photoButton.UseVisualStyleBackColor = true;
            this.photoButton.Click += new System.EventHandler(this.photoButton_Click);
            // 
            // ItemManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 380);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.delButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.viewButton);
            this.Controls.Add(this.viewBackButton);
            this.Controls.Add(this.photoButton);
            this.KeyPreview = true;
            this.Name = "ItemManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品管理";
            this.Load += new System.EventHandler(this.ItemManagerForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemManagerForm_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button delButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button viewButton;
        private System.Windows.Forms.Button viewBackButton;
        private System.Windows.Forms.Button photoButton;
    }
}
