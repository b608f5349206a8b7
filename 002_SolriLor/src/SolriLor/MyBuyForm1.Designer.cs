namespace SolriLor
{
    partial class MyBuyForm1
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
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.立即付款toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关闭交易toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.物流查询toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退款toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消退款toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除记录toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.确认收货toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.延长收货ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.再次购买ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.联系客服button = new System.Windows.Forms.Button();
            this.orderTabControl = new Pellerio.MSTabControl();
            this.allTabPage = new System.Windows.Forms.TabPage();
            this.pendingPaymentTabPage = new System.Windows.Forms.TabPage();
            this.PendingShipmentTabPage = new System.Windows.Forms.TabPage();
            this.shippedTabPage = new System.Windows.Forms.TabPage();
            this.pendingRefundTabPage = new System.Windows.Forms.TabPage();
            this.transactionCompletedTabPage = new System.Windows.Forms.TabPage();
            this.closingTransactionTabPage = new System.Windows.Forms.TabPage();
            this.msListView1 = new Pellerio.MSListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1.SuspendLayout();
            this.orderTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "上下文";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.立即付款toolStripMenuItem,
            this.关闭交易toolStripMenuItem,
            this.物流查询toolStripMenuItem,
            this.退款toolStripMenuItem,
            this.取消退款toolStripMenuItem,
            this.删除记录toolStripMenuItem,
            this.确认收货toolStripMenuItem,
            this.延长收货ToolStripMenuItem,
            this.再次购买ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(194, 224);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 立即付款toolStripMenuItem
            // 
            this.立即付款toolStripMenuItem.AccessibleDescription = "Ctrl + P";
            this.立即付款toolStripMenuItem.Name = "立即付款toolStripMenuItem";
            this.立即付款toolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.立即付款toolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.立即付款toolStripMenuItem.Text = "立即付款(&P)";
            this.立即付款toolStripMenuItem.Click += new System.EventHandler(this.立即付款toolStripMenuItem_Click);
            // 
            // 关闭交易toolStripMenuItem
            // 
            this.关闭交易toolStripMenuItem.AccessibleDescription = "Ctrl + C";
            this.关闭交易toolStripMenuItem.Name = "关闭交易toolStripMenuItem";
            this.关闭交易toolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.关闭交易toolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.关闭交易toolStripMenuItem.Text = "关闭交易(&C)";
            this.关闭交易toolStripMenuItem.Click += new System.EventHandler(this.关闭交易toolStripMenuItem_Click);
            // 
            // 物流查询toolStripMenuItem
            // 
            this.物流查询toolStripMenuItem.AccessibleDescription = "Ctrl + W";
            this.物流查询toolStripMenuItem.Name = "物流查询toolStripMenuItem";
            this.物流查询toolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.物流查询toolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.物流查询toolStripMenuItem.Text = "查询物流(&W)";
            this.物流查询toolStripMenuItem.Click += new System.EventHandler(this.物流查询toolStripMenuItem_Click);
            // 
            // 退款toolStripMenuItem
            // 
            this.退款toolStripMenuItem.AccessibleDescription = "Ctrl + T";
            this.退款toolStripMenuItem.Name = "退款toolStripMenuItem";
            this.退款toolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.退款toolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.退款toolStripMenuItem.Text = "申请退款(&T)";
            this.退款toolStripMenuItem.Click += new System.EventHandler(this.退款toolStripMenuItem_Click);
            // 
            // 取消退款toolStripMenuItem
            // 
            this.取消退款toolStripMenuItem.AccessibleDescription = "Ctrl + Q";
            this.取消退款toolStripMenuItem.Name = "取消退款toolStripMenuItem";
            this.取消退款toolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.取消退款toolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.取消退款toolStripMenuItem.Text = "取消退款(&Q)";
            this.取消退款toolStripMenuItem.Click += new System.EventHandler(this.取消退款toolStripMenuItem_Click);
            // 
            // 删除记录toolStripMenuItem
            // 
            this.删除记录toolStripMenuItem.AccessibleDescription = "Ctrl + D";
            this.删除记录toolStripMenuItem.Name = "删除记录toolStripMenuItem";
            this.删除记录toolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.删除记录toolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.删除记录toolStripMenuItem.Text = "删除记录(&D)";
            this.删除记录toolStripMenuItem.Click += new System.EventHandler(this.删除记录toolStripMenuItem_Click);
            // 
            // 确认收货toolStripMenuItem
            // 
            this.确认收货toolStripMenuItem.AccessibleDescription = "Ctrl + R";
            this.确认收货toolStripMenuItem.Name = "确认收货toolStripMenuItem";
            this.确认收货toolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.确认收货toolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.确认收货toolStripMenuItem.Text = "确认收货(&R)";
            this.确认收货toolStripMenuItem.Click += new System.EventHandler(this.确认收货toolStripMenuItem_Click);
            // 
            // 延长收货ToolStripMenuItem
            // 
            this.延长收货ToolStripMenuItem.AccessibleDescription = "Ctrl + Y";
            this.延长收货ToolStripMenuItem.Name = "延长收货ToolStripMenuItem";
            this.延长收货ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.延长收货ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.延长收货ToolStripMenuItem.Text = "延长收货(&Y)";
            this.延长收货ToolStripMenuItem.Click += new System.EventHandler(this.延长收货ToolStripMenuItem_Click);
            // 
            // 再次购买ToolStripMenuItem
            // 
            this.再次购买ToolStripMenuItem.AccessibleDescription = "Ctrl + B";
            this.再次购买ToolStripMenuItem.Name = "再次购买ToolStripMenuItem";
            this.再次购买ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.再次购买ToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.再次购买ToolStripMenuItem.Text = "再次购买(&B)";
            this.再次购买ToolStripMenuItem.Click += new System.EventHandler(this.再次购买ToolStripMenuItem_Click);
            // 
            // 联系客服button
            // 
            this.联系客服button.AutoSize = true;
            this.联系客服button.Location = new System.Drawing.Point(9, 533);
            this.联系客服button.Name = "联系客服button";
            this.联系客服button.Size = new System.Drawing.Size(117, 23);
            this.联系客服button.TabIndex = 23;
            this.联系客服button.Text = "联系客服(&C)";
            this.联系客服button.UseVisualStyleBackColor = true;
            this.联系客服button.Visible = false;
            this.联系客服button.Click += new System.EventHandler(this.联系客服button_Click);
            // 
            // orderTabControl
            // 
            this.orderTabControl.Controls.Add(this.allTabPage);
            this.orderTabControl.Controls.Add(this.pendingPaymentTabPage);
            this.orderTabControl.Controls.Add(this.PendingShipmentTabPage);
            this.orderTabControl.Controls.Add(this.shippedTabPage);
            this.orderTabControl.Controls.Add(this.pendingRefundTabPage);
            this.orderTabControl.Controls.Add(this.transactionCompletedTabPage);
            this.orderTabControl.Controls.Add(this.closingTransactionTabPage);
            this.orderTabControl.Location = new System.Drawing.Point(0, 11);
            this.orderTabControl.Multiline = true;
            this.orderTabControl.Name = "orderTabControl";
            this.orderTabControl.SelectedIndex = 0;
            this.orderTabControl.Size = new System.Drawing.Size(793, 30);
            this.orderTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.orderTabControl.TabIndex = 24;
            this.orderTabControl.SelectedIndexChanged += new System.EventHandler(this.orderTabControl_SelectedIndexChanged);
            this.orderTabControl.Click += new System.EventHandler(this.orderTabControl_Click);
            this.orderTabControl.Enter += new System.EventHandler(this.orderTabControl_Enter);
            this.orderTabControl.Leave += new System.EventHandler(this.orderTabControl_Leave);
            // 
            // allTabPage
            // 
            this.allTabPage.Location = new System.Drawing.Point(4, 22);
            this.allTabPage.Name = "allTabPage";
            this.allTabPage.Size = new System.Drawing.Size(785, 4);
            this.allTabPage.TabIndex = 0;
            this.allTabPage.Text = "所有订单";
            this.allTabPage.UseVisualStyleBackColor = true;
            // 
            // pendingPaymentTabPage
            // 
            this.pendingPaymentTabPage.Location = new System.Drawing.Point(4, 22);
            this.pendingPaymentTabPage.Name = "pendingPaymentTabPage";
            this.pendingPaymentTabPage.Size = new System.Drawing.Size(785, 4);
            this.pendingPaymentTabPage.TabIndex = 1;
            this.pendingPaymentTabPage.Text = "待付款";
            this.pendingPaymentTabPage.UseVisualStyleBackColor = true;
            // 
            // PendingShipmentTabPage
            // 
            this.PendingShipmentTabPage.Location = new System.Drawing.Point(4, 22);
            this.PendingShipmentTabPage.Name = "PendingShipmentTabPage";
            this.PendingShipmentTabPage.Size = new System.Drawing.Size(785, 4);
            this.PendingShipmentTabPage.TabIndex = 2;
            this.PendingShipmentTabPage.Text = "待发货";
            this.PendingShipmentTabPage.UseVisualStyleBackColor = true;
            // 
            // shippedTabPage
            // 
            this.shippedTabPage.Location = new System.Drawing.Point(4, 22);
            this.shippedTabPage.Name = "shippedTabPage";
            this.shippedTabPage.Size = new System.Drawing.Size(785, 4);
            this.shippedTabPage.TabIndex = 3;
            this.shippedTabPage.Text = "已发货";
            this.shippedTabPage.UseVisualStyleBackColor = true;
            // 
            // pendingRefundTabPage
            // 
            this.pendingRefundTabPage.Location = new System.Drawing.Point(4, 22);
            this.pendingRefundTabPage.Name = "pendingRefundTabPage";
            this.pendingRefundTabPage.Size = new System.Drawing.Size(785, 4);
            this.pendingRefundTabPage.TabIndex = 4;
            this.pendingRefundTabPage.Text = "待退款";
            this.pendingRefundTabPage.UseVisualStyleBackColor = true;
            // 
            // transactionCompletedTabPage
            // 
            this.transactionCompletedTabPage.Location = new System.Drawing.Point(4, 22);
            this.transactionCompletedTabPage.Name = "transactionCompletedTabPage";
            this.transactionCompletedTabPage.Size = new System.Drawing.Size(785, 4);
            this.transactionCompletedTabPage.TabIndex = 5;
            this.transactionCompletedTabPage.Text = "交易完成";
            this.transactionCompletedTabPage.UseVisualStyleBackColor = true;
            // 
            // closingTransactionTabPage
            // 
            this.closingTransactionTabPage.Location = new System.Drawing.Point(4, 22);
            this.closingTransactionTabPage.Name = "closingTransactionTabPage";
            this.closingTransactionTabPage.Size = new System.Drawing.Size(785, 4);
            this.closingTransactionTabPage.TabIndex = 6;
            this.closingTransactionTabPage.Text = "关闭交易";
            this.closingTransactionTabPage.UseVisualStyleBackColor = true;
            // 
            // msListView1
            // 
            this.msListView1.AccessibleName = "订单";
            this.msListView1.BackColor = System.Drawing.Color.Wheat;
            this.msListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader7});
            this.msListView1.ContextMenuStrip = this.contextMenuStrip1;
            this.msListView1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.msListView1.ForeColor = System.Drawing.Color.Black;
            this.msListView1.FullRowSelect = true;
            this.msListView1.Location = new System.Drawing.Point(7, 37);
            this.msListView1.Name = "msListView1";
            this.msListView1.Size = new System.Drawing.Size(773, 494);
            this.msListView1.TabIndex = 10;
            this.msListView1.UseCompatibleStateImageBehavior = false;
            this.msListView1.View = System.Windows.Forms.View.Details;
            this.msListView1.ItemActivate += new System.EventHandler(this.msListView1_ItemActivate);
            this.msListView1.SelectedIndexChanged += new System.EventHandler(this.msListView1_SelectedIndexChanged);
            this.msListView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.msListView1_KeyDown);
            this.msListView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.msListView1_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "状态";
            this.columnHeader1.Width = 260;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "商品名称";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "单价";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "数量";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "总价";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "购买时间";
            this.columnHeader7.Width = 120;
            // 
            // MyBuyForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.orderTabControl);
            this.Controls.Add(this.msListView1);
            this.Controls.Add(this.联系客服button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "MyBuyForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "我的订单";
            this.Load += new System.EventHandler(this.MyBuyForm1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyBuyForm1_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.orderTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button 联系客服button;
        private Pellerio.MSListView msListView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 立即付款toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关闭交易toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 物流查询toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退款toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 取消退款toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除记录toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 确认收货toolStripMenuItem;
        private Pellerio.MSTabControl orderTabControl;
        private System.Windows.Forms.TabPage allTabPage;
        private System.Windows.Forms.TabPage pendingPaymentTabPage;
        private System.Windows.Forms.TabPage PendingShipmentTabPage;
        private System.Windows.Forms.TabPage shippedTabPage;
        private System.Windows.Forms.TabPage pendingRefundTabPage;
        private System.Windows.Forms.TabPage transactionCompletedTabPage;
        private System.Windows.Forms.TabPage closingTransactionTabPage;
        private System.Windows.Forms.ToolStripMenuItem 延长收货ToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStripMenuItem 再次购买ToolStripMenuItem;
    }
}
