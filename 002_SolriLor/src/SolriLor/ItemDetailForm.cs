/*
 * Shows one item's details in a read-only text box, runs the buy, contact, demo and photo actions
 * from it, and cycles product photos in a picture box. The constructor fills the text and quantity
 * list. Load then shows a first photo and starts a 30-second timer when there are two or more
 * photos. Buying runs in two steps: it checks login and the quantity, then fetches the user's
 * address list, and only after that opens the confirmation dialog. Photo loading reports its
 * progress and result through the picture box's AccessibleName.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using static SolriLor.ClassMembers;
using Pellerio;
namespace SolriLor
{
    public partial class ItemDetailForm : Form
    {
        /// <summary>
        /// Assigned before the quantity list is filled, because setting SelectedIndex raises
        /// buyNumTextBox_SelectedIndexChanged, which reads item.inventory.
        /// </summary>
        ItemDetail item;
        private Timer timer=new Timer();
        public ItemDetailForm(ItemDetail item)
        {
            InitializeComponent();
            this.item = item;
            // With photos, the button panel moves below the picture box (12 + 162 + 20 = 194);
            // without them it sits at the top.
            if (this.item.photo == null || this.item.photo.Length < 1)
            {
                setPhotoVisible(false);
            }
            else
            {
                setPhotoVisible(true);
            }
            string detailText = String.Format("\r\n【基本信息】\r\n商品名称： {0}\r\n销售价格： ￥{1}\t\t商品原价： ￥{2}\r\n浏览次数： {3}次\t\t已售出： {4}件\t\t库存剩余： {5}件\r\n商品分类： {6}\t\t上架时间： {7}\r\n\r\n【商品介绍】\r\n{8}\r\n",
                    item?.name,
                    item?.price,
                    item?.costprice,
                    item?.click,
                    item?.soldnum,
                    item?.inventory,
                    item?.catename,
                    PublicElement.timestampToDateTimeString(item?.pubtime),
                    item?.detail
                );
            detailRichTextBox.Text = detailText;
            if (item.inventory < 1)
            {
                buyItemButton.Text = "商品库存量不足，不能购买该商品";
            }
            else
            {
                // The quantity list starts with at most 100 entries and grows in batches as the
                // last entry is chosen. For example, inventory 250 lists 1..100 first.
                int count = item.inventory > 100 ? 100 : item.inventory;
                for (int i = 0; i < count; i++)
                {
                    buyNumTextBox.Items.Add(i + 1);
                }
                buyNumTextBox.SelectedIndex = 0;
            }
            // When the item has no media, the demo button stays disabled, so playDemo is never
            // reached from here for such an item.
            if (string.IsNullOrEmpty(item.media))
            {
                demoButton.Enabled = false;
            }
            if (item?.photo != null && item.photo.Length > 0)
            {
                itemPhotoButton.Enabled = true;
            }
            timer.Interval = 30000; //三十秒换下一张图
            timer.Tick += timer_Cycle;
            
        }

        /// <summary>
        /// KeyPreview is set on the form, so Esc closes it even while a child control has focus.
        /// </summary>
        private void ItemDetailForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)     //按Esc关闭窗口
            {
                Close();
            }
        }

        private void buyItemButton_Click(object sender, EventArgs e)
        {
            // When the user is not logged in, login starts and this click ends, so the user has to
            // press Buy again afterwards.
            if (!MainForm.myUser.isLogin)
            {
                MainForm.form.wxLogin();
                return;
            }
            if (item == null)
            {
                return;
            }
            // Checks run in order: empty, not a number, below 1, above inventory. Each failed
            // check warns, returns focus to the quantity box and stops. When inventory is under 1,
            // the click returns silently.
            int inventory = item.inventory;
            if (inventory < 1)
            {
                return;
            }
            int buyNum = 0;
            if (buyNumTextBox.Text.Trim() == "")
            {
                MessageBox.Show(string.Format("购买数量不能为空！\r\n现在库存量还有{0}件", inventory), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                buyNumTextBox.Focus();
                return;
            }
            if (!int.TryParse(buyNumTextBox.Text, out buyNum))
            {
                MessageBox.Show(string.Format("请输入正确的购买数量！\r\n现在库存量还有{0}件", inventory), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                buyNumTextBox.Focus();
                return;
            }
            if (buyNum < 1)
            {
                MessageBox.Show(string.Format("购买数量不能小于1！\r\n现在库存量还有{0}件", inventory), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                buyNumTextBox.Focus();
                return;
            }
            if (buyNum > inventory)
            {
                MessageBox.Show(string.Format("购买数量不能大于库存量！\r\n现在库存量还有{0}件", inventory), "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                buyNumTextBox.Focus();
                return;
            }
            // The confirmation is wrapped in a delegate and passed to getAddressList, so
            // BuyConfirmForm opens only after a successful address fetch. The detail form closes
            // only when that dialog returns OK.
            Action a = delegate () {
                BuyConfirmForm f = new BuyConfirmForm(item, buyNum);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    Close();
                }
            };
            getAddressList(a);

        }

        private void demoButton_Click(object sender, EventArgs e)
        {
            playDemo(item);
        }
        /// <summary>
        /// 播放商品演示，这个函数可能会被其他页面调用
        /// </summary>
        /// <param name="item"></param>
        public static void playDemo(ClassData.Item item)
        {

            // Opens the player with the item's media, raises the volume to at least 100 and
            // unmutes it before showing the demo to the user.
            SkyPlayer player = new SkyPlayer();

            player.play(new SimpleMediaInfo(item.media, string.Format("{0} - 商品演示", item?.name)));
            player.show(true);
            if (player.volume < 100)
                player.volume = 100;
            if (player.isMute)
            {
                player.toggleMute();
            }
            player.clearMediaList();


        }
        private void contactButton_Click(object sender, EventArgs e)
        {
            if (!MainForm.myUser.isLogin)
            {
                MainForm.form.wxLogin();
                return;
            }
            if (item == null)
            {
                return;
            }

            string subject = "一键发送商品信息";
            // The message sent to the shop is the full detail text with the item's URL appended.
            string msg = detailRichTextBox.Text + "\r\n商品地址： " + item.url;
            MsgControl.contactShop(subject, msg);
        }

        private void itemPhotoButton_Click(object sender, EventArgs e)
        {

            // ShowDialog blocks until the viewer closes. A form shown modally is not disposed when
            // it closes, so it is disposed explicitly afterwards.
            PhotoViewerForm photoViewer = new PhotoViewerForm(item.photo, "", 0, string.Format("{0} -- 图片", item.name));   //页面会堵塞，直到结束
            photoViewer.ShowDialog();
            photoViewer.Dispose();
        }

        private void contactQQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the shop's QQ number through whatever handler the system has registered for
            // this URI scheme.
            Process.Start("tencent://message/?uin=" + item.shop.qqnum + "&Site=www.shop.example&Menu=yes");
        }

        private void copyQQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on a null or empty string and when the clipboard is busy.
            // Any of these only produces the spoken failure message.
            try
            {
                Clipboard.SetText(item.shop.qqnum);
            }
            catch
            {
                PublicElement.tts.speak("复制失败", true);
            }

        }

        private void copyMobileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(item.shop.mobile);
            }
            catch
            {
                PublicElement.tts.speak("复制失败", true);
            }
        }

        private void copyWXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(item.shop.wxnum);
            }
            catch
            {
                PublicElement.tts.speak("复制失败", true);
            }
        }

        private void copyEMailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(item.shop.email);
            }
            catch
            {
                PublicElement.tts.speak("复制失败", true);
            }
        }

        private void buyNumTextBox_TextChanged(object sender, EventArgs e)
        {
            ComboBox cmbbox = (ComboBox)sender;

            // Removes every character outside '0'..'9' and cuts the rest to MaxLength (6). For
            // example, "12a3" becomes "123".
            char[] chars = cmbbox.Text.ToCharArray();
            string validstr = "";
            int index = cmbbox.SelectionStart;
            for (int i = 0; i < chars.Length; i++)
            {
                int code = chars[i];
                if (code >= 48 && code <= 57)
                {
                    validstr += chars[i].ToString();
                }

            }
            if (validstr.Length > cmbbox.MaxLength)
                validstr = validstr.Substring(0, cmbbox.MaxLength);
            cmbbox.Text = validstr;
            // Restores the caret to where it was before the text was rewritten, so typing does not
            // jump the cursor to the start.
            cmbbox.SelectionStart = index;
        }

        private void ItemDetailForm_Load(object sender, EventArgs e)
        {

            if (item?.photo != null && item.photo.Length > 0)
            {
                // One photo is loaded once with no timer. Two or more photos get an immediate load
                // and then a new one every Tick.
                if (item.photo.Length == 1)
                {
                    timer_Cycle(null, EventArgs.Empty);
                }
                else if (item.photo.Length >= 2)
                {
                    timer_Cycle(null, EventArgs.Empty);
                    timer.Start();
                }
            }

            // The guide message shows only while the shared PublicElement.isNoviceGuide flag is
            // false, and the flag is set right after it is shown.
            if (!PublicElement.isNoviceGuide)
            {
                MessageBox.Show("进入商品详情页，使用光标可浏览商品信息，tab键可购买商品，联系卖家，收听商品演示，查看商品图片", "新手指引", MessageBoxButtons.OK, MessageBoxIcon.Information);

                PublicElement.isNoviceGuide = true;
            }

        }

        void timer_Cycle(object sender, EventArgs e)
        {
            // Stops the timer if the item has no photos, so Ticks never try to index an empty
            // array.
            if (item?.photo == null || item?.photo.Length < 1)
            {
                timer.Stop();
                return;
            }
            int photoIndex = 0;
            if (item.photo.Length >= 1)
            {
                // Next(0, Length) gives 0..Length-1, so the same photo may be picked twice in a
                // row.
                photoIndex = new Random(DateTime.Now.Millisecond).Next(0, item.photo.Length);
            }

            try
            {
                pictureBox1.Visible = true;
                pictureBox1.AccessibleName = "正在加载商品图片，请稍后。";
                // Tag keeps the 1-based photo number that pictureBox1_LoadCompleted puts into the
                // accessible name. For example, index 2 is stored as "3".
                pictureBox1.Tag = (photoIndex + 1).ToString();
                // LoadAsync returns at once. The result arrives in pictureBox1_LoadCompleted, and
                // the catch only covers errors raised while the load starts.
                pictureBox1.LoadAsync(item.photo[photoIndex]);
            }
            catch
            {
                pictureBox1.AccessibleName = "商品图片加载失败！";
            }


        }

        private void ItemDetailForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is a field that is not added to components, so closing the form does not
            // dispose it. Stopping it keeps Ticks from loading into the closed form's picture box.
            timer.Stop();
        }

        private void pictureBox1_LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pictureBox1.AccessibleName = string.Format("正在加载商品图片{0}%", e.ProgressPercentage);
        }

        private void pictureBox1_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                pictureBox1.AccessibleName = "已取消图片加载";
                return;
            }
            if (e.Error != null)
            {
                pictureBox1.AccessibleName = "加载图片出错";
                return;
            }
            pictureBox1.AccessibleName = string.Format("商品图片({0})", pictureBox1.Tag.ToString());
        }
        void getAddressList(object moreData = null)
        {
            MainForm.myUser.getAddressList(cbData =>
            {
                // BeginInvoke moves the handling onto this form's UI thread, which the message box
                // and the confirmation dialog need.
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        User.AddressList addressList = Newtonsoft.Json.JsonConvert.DeserializeObject<User.AddressList>(cbData.content);
                        // The stored addresses are replaced only when the fetched list is
                        // non-empty, so an empty result keeps the earlier list.
                        if (addressList.list.Length > 0)
                        {
                            MainForm.myUser.address = addressList.list;
                        }
                        // This is the Action that buyItemButton_Click passed as moreData. A failed
                        // parse shows the error instead, and the action does not run.
                        if (cbData.moreData is Action)
                        {
                            (cbData.moreData as Action).Invoke();
                        }

                    }
                    catch (Exception e0)
                    {
                        MessageBox.Show("获取收货地址列表失败\r\n" + e0.Message);
                    }

                }));

            }, null, moreData);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Clicking the picture shows another randomly chosen photo at once, independent of the
            // timer.
            timer_Cycle(null, EventArgs.Empty);
        }
        void setPhotoVisible(bool visible = false)
        {
            pictureBox1.Visible = false;
            if (visible)
            {
                pictureBox1.Visible = true;
                panel1.Top = pictureBox1.Top + pictureBox1.Height + 20;
                return;
            }
            else
            {
                pictureBox1.Visible = false;
                panel1.Top = 10;

            }
        }

        private void buyNumTextBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Grows the list when its last entry is chosen and inventory is not yet fully listed.
            // With inventory 250, choosing 100 adds 101..200, and choosing 200 adds 201..250. At
            // 250 the list stops growing.
            if (buyNumTextBox.SelectedIndex >= 0 && buyNumTextBox.SelectedIndex == buyNumTextBox.Items.Count - 1 && buyNumTextBox.Items.Count < item.inventory)
            {
                int count = buyNumTextBox.Items.Count;
                int co = item.inventory - count >= 100 ? count + 100 : item.inventory;
                for (int i = count; i < co; i++)
                {
                    buyNumTextBox.Items.Add(i + 1);
                }
            }
        }
    }
}
