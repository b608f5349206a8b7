/*
 * A dialog that shows a read-only agreement text and takes a reason for closing the user's shop.
 * On submit it checks the reason length and asks for confirmation. Only then does it call
 * Shop.cancelShop, with a callback that parses the reply as Json_Errmsg. A zero errno sets
 * dialogResult to OK and closes the form. A nonzero errno only shows the message. A parse failure
 * sets No. Callers read dialogResult, which starts as Cancel, after the form closes.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor {
	public class CancelShopForm : Form {
		private System.ComponentModel.IContainer components = null;
		private TextBox reasonTextBox;
		private Button submitButton;
		private Label label1;
		private RichTextBox agreementRichTextBox;
		public DialogResult dialogResult { get; private set; } = DialogResult.Cancel;
		public CancelShopForm(string agreement) {
			this.InitializeComponent();
			this.agreementRichTextBox.Text = agreement;
		}

		private void CancelShopForm_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyData == Keys.Escape) {
				this.Close();
			}
		}

		private void cancelShop(string reason, object moreData = null) {
			Shop.cancelShop(reason, new Action<Pellerio.AsyncRequest.CallBackData> ((cbData=>{
				try {
					var json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
					if (json.errno != 0) {
						MessageBox.Show(json?.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					MessageBox.Show(json.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.dialogResult = DialogResult.OK;
					this.Close();
				} catch (Exception err) {
					MessageBox.Show("申请注销店铺失败\r\n" + err.Message);
					this.dialogResult = DialogResult.No;
				}
			})), moreData);
		}

		private void submitButton_Click(object sender, EventArgs e) {
			string reason = this.reasonTextBox.Text.Trim();
			// The ten-character minimum applies to the trimmed text, so leading or trailing spaces
			// do not count toward it.
			if (reason.Length < 10) {
				MessageBox.Show("注销原因不能少于10个字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.reasonTextBox.Focus();
				return;
			}
			if (MessageBox.Show(string.Format("您真的要注销{0}这个店铺吗？注销后将无法继续销售该店铺的商品。", MainForm.myUser.shop.name), "确认注销", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes) return;
			this.dialogResult = DialogResult.Cancel;
			this.cancelShop(this.reasonTextBox.Text.Trim());
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.reasonTextBox = new TextBox();
			this.submitButton = new Button();
			this.label1 = new Label();
			this.agreementRichTextBox = new RichTextBox();
			this.SuspendLayout();
			this.reasonTextBox.Font = new System.Drawing.Font("宋体", 10f);
			this.reasonTextBox.Location = new System.Drawing.Point(35, 303);
			this.reasonTextBox.Name = "reasonTextBox";
			this.reasonTextBox.Size = new System.Drawing.Size(300, 23);
			this.reasonTextBox.TabIndex = 3;
			this.submitButton.Location = new System.Drawing.Point(35, 340);
			this.submitButton.Name = "submitButton";
			this.submitButton.Size = new System.Drawing.Size(75, 23);
			this.submitButton.TabIndex = 4;
			this.submitButton.Text = "提交(&O)";
			this.submitButton.UseVisualStyleBackColor = true;
			this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(35, 291);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(155, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "注销原因： (至少10个字符)";
			this.agreementRichTextBox.AccessibleName = "注销店铺说明";
			this.agreementRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.agreementRichTextBox.Name = "agreementRichTextBox";
			this.agreementRichTextBox.ReadOnly = true;
			this.agreementRichTextBox.Size = new System.Drawing.Size(400, 270);
			this.agreementRichTextBox.TabIndex = 1;
			this.agreementRichTextBox.Text = "";
			this.agreementRichTextBox.WordWrap = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(494, 500);
			this.Controls.Add(this.agreementRichTextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.submitButton);
			this.Controls.Add(this.reasonTextBox);
			this.KeyPreview = true;
			this.Name = "CancelShopForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "注消店铺";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CancelShopForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
