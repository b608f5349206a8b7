/*
 * Presents the signed-in user's shop record from MainForm.myUser.shop as a read-only text summary,
 * with an optional logo picture and action buttons that are switched on according to the shop's
 * numeric status. The constructor builds the view through setInfo. Each action that changes the
 * shop on the server, such as uploading or deleting the logo, then calls MainForm.form.getShopInfo
 * to reload the record and runs setInfo again from its callback, so the view always reflects fresh
 * data. Editing and cancelling first fetch an agreement text through a callback and then open a
 * modal form with it. A confirmed cancellation sets dialogResult to OK before closing, so the
 * opener can tell that outcome apart from a plain close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SolriLor
{
    public partial class Shop_Info : Form
    {
        /// <summary>
        /// Kept separate from Form.DialogResult. It starts as Cancel and is set to OK only in
        /// cancelShopButton_Click, after CancelShopForm reports OK, so callers can read it once
        /// this form has closed.
        /// </summary>
        public DialogResult dialogResult { get; private set; } = DialogResult.Cancel;
        public Shop_Info()
        {
            InitializeComponent();
            // setInfo reads and sets the controls created by InitializeComponent, so it has to run
            // after that call.
            setInfo();
        }
        private void Shop_Info_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set to true on the form, so Escape reaches this handler even while the
            // rich text box has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// 显示店铺信息
        /// </summary>
        private void setInfo()
        {
            // Every control is reset to hidden or disabled first, because setInfo runs again after
            // uploads and deletions. Without the reset, buttons enabled for an earlier status
            // would stay enabled after the status changes.
            pictureBox1.Visible = false;
            shopInfoBackButton.Visible = false;
            editShopButton.Enabled = false;
            shopPhotoManagerButton.Enabled = false;
            cancelShopButton.Enabled = false;
            // MainForm.myUser.shop is dereferenced with no null check, so it must already be
            // loaded before this form is built.
            ClassData.Shop shop = MainForm.myUser.shop;
            string info = "";
            info = string.Format(
                "\r\n【基本资料】\r\n" +
                "店铺名称： {0}\r\n",
                shop.name
                );
            string shopStatus = shop.status_str;
            // The status line appears for statuses 0, 1, 2, 5, 6 and 7 and is left out for 3 and
            // 4.
            if (shop.status == 0 || shop.status == 1 || shop.status == 2 ||
                shop.status == 5 || shop.status == 6 || shop.status == 7)
            {
                info += string.Format("店铺状态： {0}\r\n", shopStatus);
            }
            // The format {4:f} prints the deposit with two decimals under the current culture, so
            // a deposit of 100 shows as 100.00.
            info += string.Format(
                "店铺等级： {0}*\r\n" +
                "店铺积分： {1}\r\n" +
                "所在城市： {2}\r\n" +
                "已有商品： {3}件\r\n" +
                "店铺保证金： ￥{4:f}\r\n",
                shop.level, 
                shop.scores, 
                shop.location, 
                shop.itemCount, 
                shop.deposit);
            info += string.Format(
                "\r\n【店铺介绍】\r\n" +
                "{0}\r\n\r\n",
                 shop.desc);
            info += string.Format("【联系方式】\r\n" +
                "卖家手机： {0}\r\nQQ： {1}\r\n微信： {2}\r\n",
                shop.mobile, shop.qqnum, shop.wxnum);
            // A null or empty value is shown as the placeholder text rather than left blank. The
            // same rule applies to the domain below.
            info += string.Format("更多联系方式： {0}\r\n\r\n",
                string.IsNullOrEmpty(shop.contact) ? "(无)" : shop.contact
                );
            info += string.Format(
                "【支付宝账号】\r\n" +
                "{0}\r\n\r\n",
                shop?.account);
            info += string.Format(
                "【更多资料】\r\n" +
                "个性域名： {0}\r\n" +
                "身份证号： {1}\r\n\r\n",
                string.IsNullOrEmpty(shop.domain) ? "(无)" : shop.domain,
                shop.idcard
                );
            info += string.Format("创建时间： {0}\r\n" +
                "最后编辑时间： {1}\r\n",
                PublicElement.timestampToDateTimeString(shop.createtime),
                PublicElement.timestampToDateTimeString(shop.updatetime)
                );
            this.shopInfoRichTextBox.Text = info;
            //0正常 1未审核 2审核拒绝 3编辑店铺未审核 4编辑店铺拒绝 5过期 6关闭 7正在请求编辑
            switch (shop.status)
            {
                case 1: //待审核
                    editShopButton.Enabled = true;
                    shopPhotoManagerButton.Enabled = true;
                    cancelShopButton.Enabled = true;
                    break;
                case 2: //审核拒绝
                    editShopButton.Enabled = true;
                    break;
                case 3: //编辑店铺待审核
                    shopInfoBackButton.Visible = true;
                    shopPhotoManagerButton.Enabled = true;
                    break;
                case 4:  //正式编辑被拒绝
                    this.shopInfoBackButton.Visible = true;
                    editShopButton.Enabled = true;
                    shopPhotoManagerButton.Enabled = true;
                    cancelShopButton.Enabled = true;
                    break;
            }
            // Statuses 6 and 7 are handled in a second switch. None of its cases overlap the first
            // switch, so the order of the two switches makes no difference. Statuses 0 and 5 match
            // neither switch and keep every action button disabled.
            switch (shop.status)
            {
                case 6: //关闭
                    editShopButton.Enabled = true;
                    // editShopButton_Click also checks for status 6, and then titles the
                    // registration form as reopening the shop instead of editing it.
                    editShopButton.Text = "重新开启店铺";
                    break;
                case 7: //店铺编辑情求中（判断是否可以删除，进入了编辑状态的店铺不可删除）
                    editShopButton.Enabled = true;
                    shopPhotoManagerButton.Enabled = true;
                    cancelShopButton.Enabled = true;
                    break;
            }
            // With a logo, the button panel moves below the picture box: Top = 0 + 140 + 20 = 160.
            // Without one, it sits at 10.
            if (!string.IsNullOrEmpty(shop?.photo))
            {
                this.shopPhotoManagerButton.Text = "更改店铺logo(&C)";
                this.pictureBox1.Visible = true;
                this.panel1.Top = this.pictureBox1.Top + this.pictureBox1.Height + 20;
                try
                {
                    pictureBox1.AccessibleName = "正在加载店铺logo";
                    // LoadAsync returns at once. Progress and the final result arrive through the
                    // LoadProgressChanged and LoadCompleted handlers, which keep AccessibleName up
                    // to date for assistive technology. This catch only covers exceptions thrown
                    // while starting the load.
                    pictureBox1.LoadAsync(shop.photo);
                }
                catch
                {
                    this.pictureBox1.AccessibleName = "店铺logo加载失败！";
                }
            }
            else
            {
                this.panel1.Top = 10;
                this.shopPhotoManagerButton.Text = "上传店铺logo(&U)";
            }
            this.Focus();
        }
        /// <summary>
        /// 返回店铺状态文字
        /// </summary>
        /// <param name="shopStatus"></param>
        /// <returns></returns>
        private string getShopStatusString(string shopStatus)
        {
            // Maps the text codes "0" to "4" to labels. It returns an empty string for null or
            // empty input and the unknown label for any other code.
            if(string.IsNullOrEmpty(shopStatus)) { return ""; }
            string str = "未知";
            switch(shopStatus)
            {
                case "0":
                    str = "等待审核";
                    break;
                case "1":
                    str = "审核通过";
                    break;
                case "2":
                    str = "被拒绝";
                    break;
                case "3":
                    str = "重新编辑等待审核";
                    break;
                case "4":
                    str = "重新编辑被拒绝";
                    break;
            }
            return str;
        }
        
        /// <summary>
        /// 编辑店铺按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editShopButton_Click(object sender, EventArgs e)
        {
            // The shop is reloaded first so the status and fields passed on are current. Then the
            // registration agreement text is fetched, and only then is Shop_RegisterForm opened
            // with both.
            Action act = () =>
            {
                Action<string> regshopptcAct = (string regshopptc) => {
                    string shopTitle = MainForm.myUser.shop.status == 6 ? "开启店铺" : "编辑店铺";
                    Shop_RegisterForm srf = new Shop_RegisterForm(regshopptc, MainForm.myUser.shop, shopTitle);
                    // The form is disposed by hand because a form shown with ShowDialog is not
                    // disposed when it closes. If registration returns OK, this form closes as
                    // well.
                    if (srf.ShowDialog() == DialogResult.OK)
                    {
                        this.Close();
                    }
                    srf.Dispose();
                };
                MainForm.form.getRegshopptc(regshopptcAct);
            };
            MainForm.form.getShopInfo(act);
        }
        /// <summary>
        /// 店铺图片管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shopPhotoManagerButton_Click(object sender, EventArgs e)
        {
            // With no logo yet, the menu offering replace or delete is skipped and the upload
            // starts directly. Passing null as sender is harmless because that handler never reads
            // it.
            if(string.IsNullOrEmpty( MainForm.myUser.shop.photo))
            {
                this.reUploadToolStripMenuItem_Click(null,EventArgs.Empty);
                return;
            }
            // The context menu opens at the centre of the button.
            this.contextMenuStrip1.Show(this.shopPhotoManagerButton, this.shopPhotoManagerButton.Width / 2, this.shopPhotoManagerButton.Height / 2);
        }
        /// <summary>
        /// 重新上传图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reUploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassData.Shop shop = MainForm.myUser.shop;
            attachmentUploadForm auf = new attachmentUploadForm("shop", shop.id, "");
            // The result is stored before Dispose, and only an OK result triggers a reload of the
            // shop followed by a redraw of the view.
            DialogResult result = auf.ShowDialog();
            auf.Dispose();
            if (result != DialogResult.OK)
            {
                return;
            }
            Action act = new Action(() => { this.setInfo(); });
            MainForm.form.getShopInfo(act);
        }
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delPhotoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user confirms with Yes.
            if (MessageBox.Show("确定要删除店铺logo吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)
                != DialogResult.Yes)
            { return; }
            ClassData.Shop shop = MainForm.myUser.shop;
            // The photos attached to the shop are listed first, because deletion needs a photo id
            // rather than the URL held in shop.photo.
            MainForm.myUser.getPhotoList("shop", shop.id, "", (cbData) =>
            {
                try
                {
                    User.PhotoList photoList = JsonConvert.DeserializeObject<User.PhotoList>(cbData.content);
                    // A server error or an empty list means there is nothing to delete. The shop
                    // is reloaded so the message can report whether a logo is still recorded.
                    if (photoList.errno != 0 || photoList?.list == null || photoList.list.Length < 1)
                    {

                        Action act = new Action(() =>
                        {
                            if (string.IsNullOrEmpty(MainForm.myUser.shop.photo))
                            {
                                MessageBox.Show("您还没有上传图片哦！", "提示",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                MessageBox.Show("删除原有logo图片失败！", "提示",
                               MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            this.setInfo();
                        });
                        MainForm.form.getShopInfo(act);
                        return;
                    }
                    // Only the first photo in the list is deleted.
                    delShopPhoto(photoList.list[0].id);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }, null);
        }
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="id"></param>
        private void delShopPhoto(string id)
        {

            // On an errno other than zero, the server's errmsg is shown and nothing is reloaded.
            // On success the shop is reloaded, and the success message appears only if the
            // reloaded record no longer has a photo.
            MainForm.myUser.delPhoto(id, "shop", null, (cbData) =>
            {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Action act = new Action(() =>
                     {
                         if (string.IsNullOrEmpty(MainForm.myUser.shop.photo))
                         {
                             MessageBox.Show("删除成功！", "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                         }
                         else
                         {
                             MessageBox.Show("删除原有logo图片失败！", "提示",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         }
                         this.setInfo();
                     });
                    MainForm.form.getShopInfo(act);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            });

        }

        private void pictureBox1_LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, so the accessible name reads, for example, as
            // loading 40%.
            pictureBox1.AccessibleName = $"正在加载店铺logo{e.ProgressPercentage}%";
        }

        private void pictureBox1_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancellation is checked before the error, and the name is reset to the plain logo
            // label only when neither applies.
            if (e.Cancelled)
            {
                pictureBox1.AccessibleName = "已取消店铺logo图片的加载";
                return;
            }
            if (e.Error != null)
            {
                pictureBox1.AccessibleName = "加载店铺logo图片出错";
                return;
            }
            pictureBox1.AccessibleName = "店铺logo";
        }

        private void shopInfoBackButton_Click(object sender, EventArgs e)
        {
            getShopInfoBack();
        }

        /// <summary>
        /// 获取退回的信息
        /// </summary>
        public void getShopInfoBack()
        {
            // Fetches the shop data as edited and sent for review, and shows it in a modal
            // ContentForm. The status line comes from the locally held shop, not from the fetched
            // data. Level, score, item count and deposit are not included.
            Shop.getShopInfoBack((cbData) =>
            {
                try
                {
                    Shop.ShopInfo shop = JsonConvert.DeserializeObject<Shop.ShopInfo>(cbData.content);
                    // A null deserialized result also takes this branch, because null compared
                    // with 0 is unequal, and the message is then shown with a null text.
                    if (shop?.errno != 0)
                    {
                        MessageBox.Show(shop?.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    string content = "";
                    content += string.Format(
                "\r\n店铺名称： {0}\r\n",
                shop.name
                );
                    string shopStatus = MainForm.myUser.shop.status_str;
                    content += string.Format("店铺状态： {0}\r\n", shopStatus);
                    content += string.Format(
                        "所在城市： {0}\r\n",
                        shop.location);
                    content += string.Format(
                        "\r\n【店铺介绍】\r\n" +
                        "{0}\r\n\r\n",
                         shop.desc);
                    content += string.Format("【联系方式】\r\n" +
                        "卖家手机： {0}\r\nQQ： {1}\r\n微信： {2}\r\n",
                        shop.mobile, shop.qqnum, shop.wxnum);
                    content += string.Format("更多联系方式： {0}\r\n\r\n",
                        string.IsNullOrEmpty(shop.contact) ? "(无)" : shop.contact
                        );
                    content += string.Format(
                        "【支付宝账号】\r\n" +
                        "{0}\r\n\r\n",
                        shop?.account);
                    content += string.Format(
                        "【更多资料】\r\n" +
                        "个性域名： {0}\r\n" +
                        "身份证号： {1}\r\n",
                        string.IsNullOrEmpty(shop.domain) ? "(无)" : shop.domain,
                        shop.idcard
                        );
                    ContentForm cf = new ContentForm("编辑的店铺信息", content, 300, 300, false, false);
                    cf.ShowDialog();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }, null);
        }

        private void cancelShopButton_Click(object sender, EventArgs e)
        {
            // This runs only after the agreement text has been fetched successfully. It then opens
            // CancelShopForm with that text.
            Action<string> cancelShopPtcAct = (string agreement) =>
            {
                CancelShopForm csf = new CancelShopForm(agreement);
                csf.ShowDialog();
                // The outcome is read from CancelShopForm's own dialogResult property, not from
                // the value ShowDialog returns.
                if(csf.dialogResult == DialogResult.OK)
                {
                    this.dialogResult  = DialogResult.OK;
                    this.Close();
                }
            };
            // The lambda travels as moreData and comes back on cbData.moreData in
            // getCancelShopPtc, which calls it with the agreement text.
            getCancelShopPtc(cancelShopPtcAct);
        }

        /// <summary>
        /// 获取注消店铺协议服务
        /// </summary>
        /// <param name="moreData"></param>
        private void getCancelShopPtc(object moreData)
        {
            MainForm.myUser.getCancelShopPtc(moreData, (cbData) =>
            {
                // BeginInvoke queues the handling onto this form's UI thread before any message
                // box or form is shown.
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        User.CancelShopPtc json = JsonConvert.DeserializeObject<User.CancelShopPtc>(cbData.content);
                        if (json.errno != 0)
                        {
                            MessageBox.Show(json?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Only an Action<string> is invoked. Any other moreData is ignored after a
                        // successful response.
                        if(cbData.moreData is Action<string>)
                        {
                            (cbData.moreData as Action<string>)(json.cancelshopptc);
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }));
            });
        }
    }
}
