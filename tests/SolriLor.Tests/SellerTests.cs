using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>Seller jobs S12–S18 as MainForm joins them, against the server stand-in.</summary>
    [Collection("shop")]
    public class SellerTests : IDisposable
    {
        private readonly ShopFixture fx;
        public SellerTests(ShopFixture fx)
        {
            this.fx = fx;
            // The fixture's closer agrees to confirm boxes (Yes/No, OK/Cancel) and closes the others.
            fx.Answer = (text, buttons) => buttons == MessageBoxButtons.OK ? DialogResult.None : buttons == MessageBoxButtons.OKCancel ? DialogResult.OK : DialogResult.Yes;
        }

        public void Dispose()
        {
            // Forms close newest first, and from a snapshot, because closing a form changes
            // Application.OpenForms while it is being enumerated.
            fx.Ui(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != fx.Main).Reverse().ToArray()) f.Close(); return 0; });
        }

        /// <summary>Runs trigger and waits for the new form of type T it shows.</summary>
        private T open<T>(Action trigger) where T : Form
        {
            // Visible forms of type T are recorded first, so an instance that is already open is
            // never taken for the new one.
            var before = fx.Ui(() => Application.OpenForms.OfType<T>().Where(f => f.Visible).ToArray());
            trigger();
            T found = null;
            fx.WaitFor(() => (found = fx.Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f)))) != null);
            return found;
        }

        /// <summary>
        /// BeginInvoke posts the handler and returns at once, so a handler that shows a modal form
        /// or message box does not block the test thread.
        /// </summary>
        private void menu(string name) => fx.Main.BeginInvoke(new Action(() => ShopFixture.Call(fx.Main, name, null, EventArgs.Empty)));

        private void click(Form f, string handler) => f.BeginInvoke(new Action(() => ShopFixture.Call(f, handler, null, EventArgs.Empty)));

        private void set<T>(Form f, string field, Action<T> act) => fx.Ui(() => { act(ShopFixture.Field<T>(f, field)); return 0; });

        private string box(Func<string, bool> match)
        {
            string found = null;
            // Any box recorded so far can satisfy the match, not only one shown after the last
            // step. Each awaited text must therefore differ from earlier boxes in the same test.
            fx.WaitFor(() => (found = fx.Boxes.LastOrDefault(match)) != null);
            return found;
        }

        private string text(Control c) => fx.Ui(() => all(c));

        /// <summary>
        /// This joins the text of a control and all its descendants depth-first with no separator,
        /// so only Contains checks are meaningful.
        /// </summary>
        private static string all(Control c) => c.Text + string.Join("", c.Controls.Cast<Control>().Select(all));

        private void close(Form f) => fx.Ui(() => { f.Close(); return 0; });

        private static string picture(int size)
        {
            // A GUID name keeps parallel or repeated runs from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "seller-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new System.Drawing.Bitmap(8, 8))
            {
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            if (size > 0)
            {
                // Zero bytes are appended after the PNG data. So picture(2 * 1024 * 1024) is the
                // 8x8 PNG plus 2,097,152 bytes, just over a 2MB limit.
                using (var fs = new FileStream(path, FileMode.Append)) fs.Write(new byte[size], 0, size);
            }
            return path;
        }

        /// <summary>Upload through an open attachmentUploadForm.</summary>
        private void upload(attachmentUploadForm f, string file, string title)
        {
            set<TextBox>(f, "filePathTextBox", t => t.Text = file);
            set<TextBox>(f, "titleTextBox", t => t.Text = title);
            click(f, "uploadButton_Click");
        }

        /// <summary>Another client's call as user (password user123 without a trailing 2); fails on a non-zero errno.</summary>
        private static JObject api(string user, string path, string body)
        {
            // The password is the user name without trailing '2's plus "123": "buyer2" gives
            // "buyer123", and "seller" gives "seller123".
            var u = JObject.Parse(ShopFixture.Post("index/login", $"username={user}&password={user.TrimEnd('2')}123"));
            // The caller's body is appended after the auth fields. An empty body leaves a trailing
            // '&'.
            var r = JObject.Parse(ShopFixture.Post(path, $"uid={u["uid"]}&username={user}&access_token={u["access_token"]}&client=pc&{body}"));
            // On failure the whole response is shown.
            Assert.True((int)r["errno"] == 0, r.ToString());
            return r;
        }

        /// <summary>The buyer's order of a seller item, marked paid by the stand-in's test call when asked.</summary>
        private static string order(string itemid, bool paid)
        {
            // The buyer's first saved address is used.
            var addr = api("buyer", "My/getaddress", "")["list"][0]["id"];
            string id = (string)api("buyer", "My/buy", $"itemid={itemid}&itemnum=1&addressid={addr}&additional=")["solditemid"];
            if (paid) ShopFixture.Post("../test/paid", "solditemid=" + id);
            return id;
        }

        private void pick(Form sold, string tab, string id)
        {
            var lv = ShopFixture.Field<ListView>(sold, "msListView1");
            fx.Ui(() =>
            {
                ShopFixture.Field<TabControl>(sold, "orderTabControl").SelectedTab = ShopFixture.Field<TabPage>(sold, tab);
                ShopFixture.Call(sold, "orderTabControl_SelectedIndexChanged2", null, EventArgs.Empty);
                return 0;
            });
            // The list fills after the tab switch returns, so this waits for the order's row. It
            // selects and focuses the row because row() reads FocusedItem.
            fx.WaitFor(() => fx.Ui(() =>
            {
                var it = lv.Items.Cast<ListViewItem>().FirstOrDefault(i => (i.Tag as Shop.SoldItemList.List)?.id == id);
                if (it != null) it.Selected = it.Focused = true;
                return it != null;
            }));
        }

        /// <summary>
        /// This needs a focused item, so pick must come first. A row whose Tag is not a
        /// SoldItemList.List gives null.
        /// </summary>
        private Shop.SoldItemList.List row(Form sold) => fx.Ui(() => ShopFixture.Field<ListView>(sold, "msListView1").FocusedItem.Tag as Shop.SoldItemList.List);

        [Fact]
        public void S12_S15_OpenShop_WithSmsCode_ThenCloseIt()
        {
            fx.Login("buyer2", "buyer123");
            var reg = open<Shop_RegisterForm>(() => menu("shopInfoToolStripMenuItem_Click"));
            Assert.Contains("协议", fx.Ui(() => ShopFixture.Field<RichTextBox>(reg, "agreementRichTextBox").Text));
            set<TextBox>(reg, "nameTextBox", t => t.Text = "小二杂货铺");
            set<RichTextBox>(reg, "introRichTextBox", t => t.Text = "各类日用杂货，价格实惠，欢迎选购。");
            set<TextBox>(reg, "idcardTextBox", t => t.Text = "110101199003071233");
            set<TextBox>(reg, "cityTextBox", t => t.Text = "北京市海淀区");
            set<TextBox>(reg, "QQTextBox", t => t.Text = "123456");
            set<TextBox>(reg, "wxTextBox", t => t.Text = "xiaoer_shop");
            set<TextBox>(reg, "accountTextBox", t => t.Text = "xiaoer@example.com");
            set<TextBox>(reg, "mobileTextBox", t => t.Text = "13912345678");
            set<CheckBox>(reg, "agreementCheckBox", c => c.Checked = true);
            click(reg, "registerButton_Click");
            box(b => b.Contains("验证码不能为空"));
            // Without the SMS code the user must not have become a seller.
            Assert.NotEqual(1, MainForm.myUser.isseller);

            click(reg, "sendPhoneCodeButton_Click");
            // The sent code is read from the first six-digit run in the box text.
            string code = Regex.Match(box(b => Regex.IsMatch(b, @"\d{6}")), @"\d{6}").Value;
            set<TextBox>(reg, "phoneCodeTextBox", t => t.Text = code);
            var info = open<Shop_Info>(() => click(reg, "registerButton_Click"));
            Assert.Equal(1, MainForm.myUser.isseller);
            Assert.Equal("小二杂货铺", MainForm.myUser.shop.name);
            Assert.Contains("小二杂货铺", fx.Ui(() => ShopFixture.Field<RichTextBox>(info, "shopInfoRichTextBox").Text));

            // S15: the reason needs ten characters; the agreement comes first.
            var cancel = open<CancelShopForm>(() => click(info, "cancelShopButton_Click"));
            set<TextBox>(cancel, "reasonTextBox", t => t.Text = "不想开了");
            click(cancel, "submitButton_Click");
            box(b => b.Contains("不能少于10个字符"));
            set<TextBox>(cancel, "reasonTextBox", t => t.Text = "个人原因，暂时无法继续经营店铺");
            click(cancel, "submitButton_Click");
            // Closing the shop must end both the cancel dialog and the shop info form with OK.
            fx.WaitFor(() => cancel.dialogResult == DialogResult.OK && info.dialogResult == DialogResult.OK);
            fx.Ui(() => { fx.Main.getShopInfo(null); return 0; });
            fx.WaitFor(() => MainForm.myUser.shop.status == 6);
            // A closed shop offers only reopening.
            var closed = open<Shop_Info>(() => menu("shopInfoToolStripMenuItem_Click"));
            Assert.Equal("重新开启店铺", fx.Ui(() => ShopFixture.Field<Button>(closed, "editShopButton").Text));
            Assert.False(fx.Ui(() => ShopFixture.Field<Button>(closed, "cancelShopButton").Enabled));
            close(closed);
        }

        [Fact]
        public void S13_EditShop_WaitsForReview_PendingEditShown_ThenApplied()
        {
            fx.Login("seller2", "seller123");
            var info = open<Shop_Info>(() => menu("shopInfoToolStripMenuItem_Click"));
            var reg = open<Shop_RegisterForm>(() => click(info, "editShopButton_Click"));
            Assert.Equal("编辑店铺", fx.Ui(() => reg.Text));
            set<RichTextBox>(reg, "introRichTextBox", t => t.Text = "短");
            set<CheckBox>(reg, "agreementCheckBox", c => c.Checked = true);
            click(reg, "registerButton_Click");
            box(b => b.Contains("店铺介绍必须在10至3000个字符之间"));
            set<RichTextBox>(reg, "introRichTextBox", t => t.Text = "新到秋冬女装，全场包邮，七天无理由退换。");
            click(reg, "registerButton_Click");
            fx.WaitFor(() => fx.Ui(() => !info.Visible && !reg.Visible));

            var pending = open<Shop_Info>(() => menu("shopInfoToolStripMenuItem_Click"));
            Assert.Equal(3, MainForm.myUser.shop.status);
            Assert.False(fx.Ui(() => ShopFixture.Field<Button>(pending, "editShopButton").Enabled));
            var back = open<ContentForm>(() => click(pending, "shopInfoBackButton_Click"));
            Assert.Contains("新到秋冬女装", text(back));
            close(back);
            close(pending);

            fx.Ui(() => { fx.Main.getShopInfo(null); return 0; });
            ShopFixture.Post("../test/audit", "shopid=" + MainForm.myUser.shop.id + "&pass=1");
            fx.Ui(() => { fx.Main.getShopInfo(null); return 0; });
            fx.WaitFor(() => MainForm.myUser.shop.status == 1 && MainForm.myUser.shop.desc.StartsWith("新到秋冬女装"));
        }

        [Fact]
        public void S14_ShopLogo_UploadOverHttps_Replace_Delete()
        {
            fx.Login("seller2", "seller123");
            var info = open<Shop_Info>(() => menu("shopInfoToolStripMenuItem_Click"));
            // Starting without a logo makes both uploads replacements that can be told apart by
            // URL.
            if (!string.IsNullOrEmpty(MainForm.myUser.shop.photo))
            {
                click(info, "delPhotoToolStripMenuItem_Click");
                fx.WaitFor(() => string.IsNullOrEmpty(MainForm.myUser.shop.photo));
            }
            string first = picture(0), second = picture(0), big = picture(2 * 1024 * 1024);
            foreach (string file in new[] { first, second })
            {
                var up = open<attachmentUploadForm>(() => click(info, "reUploadToolStripMenuItem_Click"));
                if (file == first)
                {
                    // On the first pass only, the same upload form must reject the oversized file
                    // and an empty title before the real upload.
                    upload(up, big, "大图");
                    box(b => b.Contains("不能超过2MB"));
                    upload(up, first, "");
                    box(b => b.Contains("图片标题不能为空"));
                }
                // The previous URL is kept so the wait needs a changed photo, not merely a
                // non-empty one.
                string old = MainForm.myUser.shop.photo;
                upload(up, file, "店铺logo");
                // Uploads get a 30-second wait, and the upload form must also have closed.
                fx.WaitFor(() => !fx.Ui(() => up.Visible) && !string.IsNullOrEmpty(MainForm.myUser.shop.photo) && MainForm.myUser.shop.photo != old, 30000);
                using (var wc = new WebClient())
                {
                    // The stored logo must be byte-for-byte the uploaded file.
                    Assert.Equal(File.ReadAllBytes(file), wc.DownloadData(MainForm.myUser.shop.photo));
                }
                fx.WaitFor(() => fx.Ui(() => ShopFixture.Field<PictureBox>(info, "pictureBox1").Image != null));
            }
            click(info, "delPhotoToolStripMenuItem_Click");
            box(b => b.Contains("删除成功"));
            Assert.True(string.IsNullOrEmpty(MainForm.myUser.shop.photo));
            Assert.Equal("上传店铺logo(&U)", fx.Ui(() => ShopFixture.Field<Button>(info, "shopPhotoManagerButton").Text));
            close(info);
        }

        [Fact]
        public void S16_ShopItems_Add_WithPhoto_Edit_Delist_View_Delete()
        {
            fx.Login("seller", "seller123");
            var list = open<ItemManagerForm>(() => menu("itemManagerToolStripMenuItem_Click"));
            var items = ShopFixture.Field<ListView>(list, "listView1");
            fx.WaitFor(() => fx.Ui(() => items.Items.Count) > 1);

            var edit = open<ItemEditForm>(() => click(list, "addButton_Click"));
            // Categories load after the form opens. Index 0 can only be chosen once they are
            // present.
            fx.WaitFor(() => fx.Ui(() => ShopFixture.Field<ComboBox>(edit, "cateComboBox").Items.Count) > 0);
            click(edit, "submitButton_Click");
            box(b => b.Contains("商品名称不能为空"));
            set<TextBox>(edit, "nameTextBox", t => t.Text = "蓝牙耳机 Pro");
            set<ComboBox>(edit, "cateComboBox", c => c.SelectedIndex = 0);
            set<TextBox>(edit, "priceTextBox", t => t.Text = "abc");
            click(edit, "submitButton_Click");
            box(b => b.Contains("请输入正确的商品价格"));
            set<TextBox>(edit, "priceTextBox", t => t.Text = "199.5");
            set<TextBox>(edit, "inventoryTextBox", t => t.Text = "20");
            set<TextBox>(edit, "detailTextBox", t => t.Text = "降噪，续航30小时");
            // After an add the photo manager opens straight on its upload.
            var up = open<attachmentUploadForm>(() => click(edit, "submitButton_Click"));
            // Last() takes the photo manager that the add just opened.
            var photos = fx.Ui(() => Application.OpenForms.OfType<ItemPhotoManagerForm>().Last());
            // A second click while the upload is in flight neither fails nor stops it.
            upload(up, picture(0), "正面");
            // This second click lands while the first upload is still running.
            click(up, "uploadButton_Click");
            fx.WaitFor(() => fx.Ui(() => ShopFixture.Field<ListView>(photos, "listView1").Items.Count) == 1, 30000);
            // The fixture records unhandled errors as boxes starting with "exception: ".
            Assert.DoesNotContain(fx.Boxes, b => b.StartsWith("exception: "));
            close(photos);
            // This looks the row up afresh on each call, because the list is rebuilt after every
            // change.
            Func<ListViewItem> added = () => items.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text.StartsWith("蓝牙耳机"));
            fx.WaitFor(() => fx.Ui(() => added() != null));
            fx.Ui(() => { added().Focused = added().Selected = true; return 0; });

            edit = open<ItemEditForm>(() => click(list, "editButton_Click"));
            set<TextBox>(edit, "nameTextBox", t => t.Text = "蓝牙耳机 Pro 2");
            // Submitting before the category loads would send an empty category.
            fx.WaitFor(() => fx.Ui(() => ShopFixture.Field<ComboBox>(edit, "cateComboBox").SelectedItem != null));
            click(edit, "submitButton_Click");
            box(b => b.Contains("等待审核"));
            // Focus is restored if the reload dropped it. The assignment inside the expression
            // also makes the wait succeed.
            fx.WaitFor(() => fx.Ui(() => added()?.Focused == true || (added() != null && (added().Focused = true))));
            var back = open<ContentForm>(() => click(list, "viewBackButton_Click"));
            Assert.Contains("蓝牙耳机 Pro 2", text(back));
            close(back);

            click(list, "stopButton_Click");
            box(b => b.Contains("商品已下架"));
            // Column 4 holds the listing status.
            fx.WaitFor(() => fx.Ui(() => added()?.SubItems[4].Text == "已下架"));
            fx.Ui(() => { added().Focused = added().Selected = true; return 0; });
            var view = open<ContentForm>(() => click(list, "viewButton_Click"));
            Assert.Contains("图片： 1张", text(view));
            close(view);
            click(list, "delButton_Click");
            box(b => b.Contains("商品已删除"));
            fx.WaitFor(() => fx.Ui(() => added() == null));
            close(list);
        }
    
        [Fact]
        public void S17_SoldOrders_RemindPay_EditPrice_Ship_Logistics_Extend_Refund_Delete_Contact()
        {
            // Three orders are set up: one left unpaid, one paid for shipping, and one paid then
            // put into refund.
            string unpaid = order("2", false), paid = order("3", true), refund = order("4", true);
            api("buyer", "My/refund", $"solditemid={refund}&refund_type=1&refund_amount=&refund_reason=" + Uri.EscapeDataString("不想要了"));
            fx.Login("seller", "seller123");
            var sold = open<SoldItemForm>(() => menu("soldItemToolStripMenuItem_Click"));
            pick(sold, "pendingPaymentTabPage", unpaid);
            click(sold, "提醒付款toolStripMenuItem_Click");
            box(b => b.Contains("已提醒买家付款"));
            var edit = open<OrderEditForm>(() => click(sold, "编辑订单ToolStripMenuItem_Click"));
            // A total of 0 must be rejected.
            set<TextBox>(edit, "totalPriceTextBox", t => t.Text = "0");
            click(edit, "submitButton_Click");
            box(b => b.Contains("输入的商品总价不正确"));
            set<TextBox>(edit, "totalPriceTextBox", t => t.Text = "88.5");
            click(edit, "submitButton_Click");
            // 88.5 is shown with two decimals, as ￥88.50.
            box(b => b.Contains("订单总价已改为￥88.50"));
            // The list reloads after the edit, so the order is picked again before its row is
            // read.
            pick(sold, "pendingPaymentTabPage", unpaid);
            Assert.Equal(88.5, row(sold).totalprice);

            pick(sold, "PendingShipmentTabPage", paid);
            var ship = open<ShipConfirmForm>(() => click(sold, "立即发货toolStripMenuItem_Click"));
            click(ship, "submitButton_Click");
            box(b => b.Contains("快递单号不能为空"));
            set<TextBox>(ship, "numberTextBox", t => t.Text = "SF100200300");
            click(ship, "submitButton_Click");
            box(b => b.Contains("发货成功"));
            pick(sold, "shippedTabPage", paid);
            ship = open<ShipConfirmForm>(() => click(sold, "编辑物流ToolStripMenuItem_Click"));
            Assert.Equal("SF100200300", fx.Ui(() => ShopFixture.Field<TextBox>(ship, "numberTextBox").Text));
            set<TextBox>(ship, "numberTextBox", t => t.Text = "SF999");
            click(ship, "submitButton_Click");
            box(b => b.Contains("物流信息已修改"));
            pick(sold, "shippedTabPage", paid);
            var express = open<ContentForm>(() => click(sold, "物流查询toolStripMenuItem_Click"));
            Assert.Contains("SF999", text(express));
            close(express);
            click(sold, "延长收货ToolStripMenuItem_Click");
            box(b => b.Contains("收货时间已延长"));

            pick(sold, "pendingRefundTabPage", refund);
            var approve = open<RefundConfirmForm>(() => click(sold, "确认退款toolStripMenuItem_Click"));
            click(approve, "submitButton_Click");
            box(b => b.Contains("已同意退款"));
            pick(sold, "closingTransactionTabPage", refund);
            // The Opening handler is run by hand so the item's Available state is computed for
            // this row.
            fx.Ui(() => ShopFixture.Call(sold, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs()));
            Assert.True(fx.Ui(() => ShopFixture.Field<ToolStripMenuItem>(sold, "删除记录toolStripMenuItem").Available));
            click(sold, "删除记录toolStripMenuItem_Click");
            box(b => b.Contains("订单记录已删除"));

            pick(sold, "allTabPage", paid);
            string buyer = row(sold).uid;
            click(sold, "联系买家button_Click");
            fx.WaitFor(() => MsgControl.chatList.Any(c => c.uid == buyer));
            close(sold);
        }

        [Fact]
        public void S18_Bills_Filter_Detail_Payout_TransferRecords()
        {
            string id = order("5", true);
            // Shipping and receipt through the API put this order into the seller's bills.
            api("seller", "myshop/ship", $"id={id}&express=" + Uri.EscapeDataString("顺丰速运 SF555"));
            api("buyer", "My/roger", $"id={id}&service=5&speed=5&describe=5&text=");
            fx.Login("seller", "seller123");
            var bills = open<BillsListForm>(() => menu("billsToolStripMenuItem_Click"));
            var lv = ShopFixture.Field<ListView>(bills, "listView1");
            // An end date before the start date must be refused before any query runs.
            set<ComboBox>(bills, "comboBox1", c => c.SelectedIndex = c.Items.Count - 1);
            set<ComboBox>(bills, "comboBox2", c => c.Text = "2099/01/01");
            set<ComboBox>(bills, "comboBox3", c => c.Text = "2020/01/01");
            click(bills, "selectButton_Click");
            box(b => b.Contains("起始日期不能大于截止日期"));
            set<ComboBox>(bills, "comboBox1", c => c.SelectedIndex = c.Items.Count - 2);
            set<ComboBox>(bills, "comboBox4", c => c.SelectedIndex = 1);
            click(bills, "selectButton_Click");
            fx.WaitFor(() => fx.Ui(() => lv.Items.Cast<ListViewItem>().Any(i => (i.Tag as Shop.BillsList.List)?.solditemid == id)));
            // With the second type filter selected, every row must be an income entry.
            Assert.True(fx.Ui(() => lv.Items.Cast<ListViewItem>().All(i => (i.Tag as Shop.BillsList.List)?.type == "+")));
            fx.Ui(() => { var it = lv.Items.Cast<ListViewItem>().First(i => (i.Tag as Shop.BillsList.List)?.solditemid == id); it.Selected = it.Focused = true; return 0; });
            // "enter" is invoked with no arguments. That is the same path as opening the focused
            // bill.
            var detail = open<ContentForm>(() => bills.BeginInvoke(new Action(() => ShopFixture.Call(bills, "enter"))));
            Assert.Contains("订单状态", text(detail));
            close(detail);
            // PerformClick is queued from inside the Ui call, so the Ui call returns before the
            // transfer handler's boxes appear.
            fx.Ui(() => { bills.BeginInvoke(new Action(() => ShopFixture.Field<Button>(bills, "transferButton").PerformClick())); return 0; });
            box(b => b.Contains("提现申请已提交"));
            // This click runs inside the Ui call itself, so the records reload afterwards is
            // awaited separately.
            fx.Ui(() => { ShopFixture.Field<Button>(bills, "transferRecordButton").PerformClick(); return 0; });
            fx.WaitFor(() => fx.Ui(() => lv.Items.Cast<ListViewItem>().Any(i => i.Tag is Shop.TransferList.List)));
            close(bills);
        }
    }
}
