using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriLor
{
    partial class MsgViewForm
    {
        /// <summary>
        ///  Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.msgDetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delMsgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new Pellerio.MSListView();
            this.textBox = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.otherButton = new System.Windows.Forms.Button();
            this.msgCenterButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "上下文";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.msgDetailToolStripMenuItem,
            this.delMsgToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(163, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // msgDetailToolStripMenuItem
            // 
            this.msgDetailToolStripMenuItem.Name = "msgDetailToolStripMenuItem";
            this.msgDetailToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.msgDetailToolStripMenuItem.Text = "消息详情(&X)";
            this.msgDetailToolStripMenuItem.Click += new System.EventHandler(this.msgDetailToolStripMenuItem_Click);
            // 
            // delMsgToolStripMenuItem
            // 
            this.delMsgToolStripMenuItem.AccessibleDescription = "Delete";
            this.delMsgToolStripMenuItem.Name = "delMsgToolStripMenuItem";
            this.delMsgToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.delMsgToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.delMsgToolStripMenuItem.Text = "删除(&D)";
            this.delMsgToolStripMenuItem.Click += new System.EventHandler(this.delMsgToolStripMenuItem_Click);
            // 
            // listView1
            // 
            this.listView1.AccessibleName = "消息";
            this.listView1.BackColor = System.Drawing.Color.Wheat;
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(10, 10);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(790, 470);
            this.listView1.TabIndex = 6;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.UseWaitCursor = true;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // textBox
            // 
            this.textBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBox.Location = new System.Drawing.Point(10, 490);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(700, 40);
            this.textBox.TabIndex = 2;
            this.textBox.Text = "";
            this.textBox.WordWrap = false;
            this.textBox.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(715, 490);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 40);
            this.button1.TabIndex = 3;
            this.button1.Text = "发送(&S)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // otherButton
            // 
            this.otherButton.Location = new System.Drawing.Point(10, 540);
            this.otherButton.Name = "otherButton";
            this.otherButton.Size = new System.Drawing.Size(130, 23);
            this.otherButton.TabIndex = 4;
            this.otherButton.Text = "button2";
            this.otherButton.UseVisualStyleBackColor = true;
            this.otherButton.Visible = false;
            this.otherButton.Click += new System.EventHandler(this.otherButton_Click);
            // 
            // msgCenterButton
            // 
            this.msgCenterButton.Location = new System.Drawing.Point(10, 553);
            this.msgCenterButton.Name = "msgCenterButton";
            this.msgCenterButton.Size = new System.Drawing.Size(75, 23);
            this.msgCenterButton.TabIndex = 5;
            this.msgCenterButton.Text = "消息中心(&M)";
            this.msgCenterButton.UseVisualStyleBackColor = true;
            this.msgCenterButton.Click += new System.EventHandler(this.msgCenterButton_Click);
            // 
            // MsgViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(802, 588);
            this.Controls.Add(this.msgCenterButton);
            this.Controls.Add(this.otherButton);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.listView1);
            this.KeyPreview = true;
            this.Name = "MsgViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.MsgViewForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MsgViewForm_FormClosed);
            this.Load += new System.EventHandler(this.MsgViewForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MsgViewForm_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox textBox;
        private System.Windows.Forms.Button button1;
        private Pellerio.MSListView listView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem msgDetailToolStripMenuItem;
        private ToolStripMenuItem delMsgToolStripMenuItem;
        private Button otherButton;
        private Button msgCenterButton;
    }
}
