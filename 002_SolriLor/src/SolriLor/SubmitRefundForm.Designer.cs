namespace SolriLor
{
    partial class SubmitRefundForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.orderInfoRichTextBox = new System.Windows.Forms.RichTextBox();
            this.refund_reasonRichTextBox = new System.Windows.Forms.RichTextBox();
            this.submitButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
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
            this.orderInfoRichTextBox.TabIndex = 0;
            this.orderInfoRichTextBox.Text = "";
            this.orderInfoRichTextBox.WordWrap = false;
            // 
            // refund_reasonRichTextBox
            // 
            this.refund_reasonRichTextBox.AccessibleName = "退款原因，请在100字以内";
            this.refund_reasonRichTextBox.Location = new System.Drawing.Point(86, 300);
            this.refund_reasonRichTextBox.MaxLength = 100;
            this.refund_reasonRichTextBox.Name = "refund_reasonRichTextBox";
            this.refund_reasonRichTextBox.Size = new System.Drawing.Size(160, 21);
            this.refund_reasonRichTextBox.TabIndex = 4;
            this.refund_reasonRichTextBox.Text = "";
            this.refund_reasonRichTextBox.WordWrap = false;
            this.refund_reasonRichTextBox.Enter += new System.EventHandler(this.refund_reasonTextBox_Enter);
            this.refund_reasonRichTextBox.Leave += new System.EventHandler(this.refund_reasonTextBox_Leave);
            // 
            // submitButton
            // 
            this.submitButton.Location = new System.Drawing.Point(266, 300);
            this.submitButton.Name = "submitButton";
            this.submitButton.Size = new System.Drawing.Size(75, 23);
            this.submitButton.TabIndex = 5;
            this.submitButton.Text = "确认提交(&O)";
            this.submitButton.UseVisualStyleBackColor = true;
            this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 300);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "退款原因";
            // 
            // SubmitRefundForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 363);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.submitButton);
            this.Controls.Add(this.refund_reasonRichTextBox);
            this.Controls.Add(this.orderInfoRichTextBox);
            this.KeyPreview = true;
            this.Name = "SubmitRefundForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提交退款申请";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubmitRefundForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.RichTextBox orderInfoRichTextBox;
        private System.Windows.Forms.RichTextBox refund_reasonRichTextBox;
        private System.Windows.Forms.Button submitButton;
        private System.Windows.Forms.Label label2;
    }
}
