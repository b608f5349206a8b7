namespace SolriLor
{
    partial class MsgForm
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
            this.msgContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delMsgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new Pellerio.MSListView();
            this.msgSetingButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "上下文";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.msgContentToolStripMenuItem,
            this.delMsgToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(163, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // msgContentToolStripMenuItem
            // 
            this.msgContentToolStripMenuItem.AccessibleDescription = "";
            this.msgContentToolStripMenuItem.Name = "msgContentToolStripMenuItem";
            this.msgContentToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.msgContentToolStripMenuItem.Text = "查看消息(&M)";
            this.msgContentToolStripMenuItem.Click += new System.EventHandler(this.msgContentToolStripMenuItem_Click);
            // 
            // delMsgToolStripMenuItem
            // 
            this.delMsgToolStripMenuItem.AccessibleDescription = "Delete";
            this.delMsgToolStripMenuItem.Name = "delMsgToolStripMenuItem";
            this.delMsgToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.delMsgToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.delMsgToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.delMsgToolStripMenuItem.Text = "删除(&D)";
            this.delMsgToolStripMenuItem.Click += new System.EventHandler(this.delMsgToolStripMenuItem_Click);
            // 
            // listView1
            // 
            this.listView1.AccessibleName = "会话";
            this.listView1.BackColor = System.Drawing.Color.Wheat;
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 56);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(700, 540);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // msgSetingButton
            // 
            this.msgSetingButton.Location = new System.Drawing.Point(12, 17);
            this.msgSetingButton.Name = "msgSetingButton";
            this.msgSetingButton.Size = new System.Drawing.Size(100, 23);
            this.msgSetingButton.TabIndex = 1;
            this.msgSetingButton.Text = "消息设置(&S)";
            this.msgSetingButton.UseVisualStyleBackColor = true;
            this.msgSetingButton.Click += new System.EventHandler(this.msgSetingButton_Click);
            // 
            // MsgForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 650);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.msgSetingButton);
            this.KeyPreview = true;
            this.Name = "MsgForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息中心";
            this.Activated += new System.EventHandler(this.MsgForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MsgForm_FormClosed);
            this.Load += new System.EventHandler(this.MsgForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MessageForm_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Pellerio.MSListView listView1;
        private System.Windows.Forms.Button msgSetingButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem msgContentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delMsgToolStripMenuItem;
    }
}
