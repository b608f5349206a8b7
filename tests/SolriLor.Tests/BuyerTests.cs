using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Pellerio;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>Buyer jobs from MainForm: browse (S7), item detail (S8), buy (S9), addresses (S10), my orders (S11), customer service (S25).</summary>
    [Collection("shop")]
    public class BuyerTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly ShopFixture fx;
        private readonly List<Timer> fixtureClosers = new List<Timer>();
        private readonly Timer answerer = new Timer { Interval = 40 };
        /// <summary>How a question box is answered: true = Yes/OK.</summary>
        private Func<string, bool> yes = t => true;

        public BuyerTests(ShopFixture fx)
        {
            this.fx = fx;
            // The fixture closes every message box (No/Cancel); questions here are answered instead.
            Ui(() =>
            {
                // Mono's X11 backend keeps timers in per-thread message queues. The ones whose
                // Tick handler is declared in ShopFixture are the box closers, and they are
                // stopped so that answer() decides instead.
                var queues = (Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("MessageQueues", Any).GetValue(null);
                foreach (object q in queues.Values)
                    foreach (Timer t in ((ArrayList)q.GetType().GetField("timer_list", Any).GetValue(q)).ToArray())
                        if ((typeof(Timer).GetField("Tick", Any).GetValue(t) as Delegate)?.Method.DeclaringType.FullName.Contains("ShopFixture") == true)
                            fixtureClosers.Add(t);
                // Closers stop before the answerer starts, so no box is handled by both.
                fixtureClosers.ForEach(t => t.Stop());
                answerer.Tick += (s, e) => answer();
                answerer.Start();
            });
        }

        public void Dispose()
        {
            // The closers are restarted, so later tests get the fixture's No/Cancel answers again.
            Ui(() => { answerer.Stop(); fixtureClosers.ForEach(t => t.Start()); });
        }

        private void answer()
        {
            // Runs every 40 ms. A box already given a result but not yet closed is skipped, so
            // each box is queued only once.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().FullName.Contains("MessageBox") && f.DialogResult == DialogResult.None).ToArray())
            {
                // The text is "title: message", read from Mono's private msgbox_text field.
                string text = f.Text + ": " + f.GetType().GetField("msgbox_text", Any)?.GetValue(f);
                fx.Boxes.Enqueue(text);
                var buttons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", Any).GetValue(f);
                bool y = yes(text);
                // Yes/No boxes get Yes or No; every other button set gets OK or Cancel. Setting
                // DialogResult closes the modal box.
                f.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? (y ? DialogResult.Yes : DialogResult.No) : y ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        private void Ui(Action a) => fx.Ui(() => { a(); return 0; });
        /// <summary>
        /// Posted to the main form, so a call that opens a modal window does not block the test
        /// thread; the test then waits for the window with Open.
        /// </summary>
        private void Later(Action a) => fx.Main.BeginInvoke(a);
        private static object Call(object o, string name) => ShopFixture.Call(o, name, null, EventArgs.Empty);
        private static T F<T>(object o, string name) => ShopFixture.Field<T>(o, name);

        private T Open<T>(Func<T, bool> cond = null) where T : Form
        {
            T form = null;
            // Only visible forms count, and the newest match wins, so a form that is hidden or
            // closing is never returned.
            fx.WaitFor(() => (form = fx.Ui(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (cond == null || cond(f))))) != null);
            return form;
        }

        private void Close(Form f) => Ui(() => f.Close());
        private int Mark() => fx.Boxes.Count;
        private void WaitBox(int mark, string text) => fx.WaitFor(() => fx.Boxes.Skip(mark).Any(b => b.Contains(text)));
        private string[] Rows(ListView lv) => fx.Ui(() => lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

        /// <summary>Focuses the first row whose text or tag matches.</summary>
        private void Focus(ListView lv, Func<ListViewItem, bool> match)
        {
            // Rows load asynchronously, so the matching row must exist before it is selected.
            fx.WaitFor(() => fx.Ui(() => lv.Items.Cast<ListViewItem>().Any(match)));
            Ui(() =>
            {
                var row = lv.Items.Cast<ListViewItem>().First(match);
                lv.Focus();
                lv.SelectedItems.Clear();
                row.Selected = true;
                row.Focused = true;
                // FocusedItem is set as well as the selection, because later steps read
                // lv.FocusedItem.
                lv.FocusedItem = row;
            });
        }

        private string Auth() => $"uid={MainForm.myUser.uid}&username={MainForm.myUser.username}&access_token={MainForm.myUser.access_token}&client=pc";

        /// <summary>Takes one of item (an unpaid order) for the logged-in user, as another client would.</summary>
        private string Buy(string item)
        {
            // The first of the user's addresses is used.
            string addr = JObject.Parse(ShopFixture.Post("My/getaddress", Auth()))["list"][0]["id"].ToString();
            return JObject.Parse(ShopFixture.Post("My/buy", Auth() + $"&itemid={item}&itemnum=1&additional=&pay_type=&addressid={addr}"))["solditemid"].ToString();
        }

        [Fact]
        public void S7_Search_History_Categories_HotKeys_Paging_Shops()
        {
            var main = fx.Main;
            var lv = F<MSListView>(main, "msListView1");
            var box = F<ComboBox>(main, "searchComboBox");
            Ui(() => Call(main, "clearHistoryToolStripMenuItem_Click"));
            int mark = Mark();
            // A keyword of only spaces is refused with a box.
            Ui(() => { box.Text = "  "; Call(main, "searchButton_Click"); });
            WaitBox(mark, "请输入搜索关键词");
            foreach (string kw in new[] { "键盘", "耳机" })
            {
                Ui(() => { box.Text = kw; Call(main, "searchButton_Click"); });
                // Requiring one match and no non-match means neither an empty list nor rows left
                // from the previous search pass.
                fx.WaitFor(() => Rows(lv).Any(r => r.Contains(kw)) && Rows(lv).All(r => r.Contains(kw)));
            }
            // History lists the newest search first: 耳机 was searched last.
            Assert.Equal(new[] { "耳机", "键盘" }, fx.Ui(() => box.Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            // Delete removes the history entry equal to the box's text.
            Ui(() => { box.Text = "耳机"; Call(main, "deleteHistoryToolStripMenuItem_Click"); });
            Assert.Equal(new[] { "键盘" }, fx.Ui(() => box.Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            Ui(() => Call(main, "clearHistoryToolStripMenuItem_Click"));
            Assert.Equal(0, fx.Ui(() => box.Items.Count));

            Ui(() => Call(main, "hotSearchToolStripMenuItem_Click"));
            fx.WaitFor(() => Rows(lv).Contains("耳机") && Rows(lv).Contains("键盘"));
            Ui(() => Call(main, "categoryToolStripMenuItem_Click"));
            Focus(lv, r => r.Text == "服装鞋帽");
            Ui(() => ShopFixture.Call(main, "enter"));
            fx.WaitFor(() => Rows(lv).Contains("纯棉短袖T恤") && !Rows(lv).Contains("无线蓝牙耳机"));
            Ui(() => Call(main, "shopListToolStripMenuItem_Click"));
            Focus(lv, r => r.Text == "小明数码专营店");
            Ui(() => ShopFixture.Call(main, "enter"));
            fx.WaitFor(() => Rows(lv).Contains("无线蓝牙耳机") && !Rows(lv).Contains("纯棉短袖T恤"));

            // All items: ten a page, then the pager rows; the jump asks for a page until one is valid.
            Ui(() => Call(main, "allItemsToolStripMenuItem_Click"));
            Focus(lv, r => r.Text.StartsWith("页码跳转(1/"));
            Assert.Contains("下一页(2)", Rows(lv));
            mark = Mark();
            // Posted because enter opens InputBox modally.
            Later(() => ShopFixture.Call(main, "enter"));
            // Page "0" is refused and the box asks again; "2" is taken.
            foreach (string page in new[] { "0", "2" })
            {
                var input = Open<InputBox>();
                Ui(() => { F<TextBox>(input, "valueTextBox").Text = page; Call(input, "okButton_Click"); });
                // Waits for this InputBox to close, so the next Open cannot return it again.
                fx.WaitFor(() => fx.Ui(() => input.IsDisposed || !input.Visible));
            }
            WaitBox(mark, "输入的页码不正确");
            fx.WaitFor(() => Rows(lv).Contains("上一页(1)"));
        }

        [Fact]
        public void S8_ItemDetail_Photos_Demo_CopyContacts_ContactService_GuideOnce()
        {
            fx.Login("buyer", "buyer123");
            // The flag is cleared so the guide box shows on the first item detail; the item 9
            // detail must not show it again.
            Ui(() => PublicElement.isNoviceGuide = false);
            int mark = Mark();
            Later(() => fx.Main.getItemDetail("1"));
            var detail = Open<ItemDetailForm>();
            WaitBox(mark, "新手指引");
            Assert.Contains("无线蓝牙耳机", fx.Ui(() => F<RichTextBox>(detail, "detailRichTextBox").Text));
            fx.WaitFor(() => fx.Ui(() => F<PictureBox>(detail, "pictureBox1").Image != null));

            Later(() => Call(detail, "itemPhotoButton_Click"));
            var viewer = Open<PhotoViewerForm>();
            fx.WaitFor(() => fx.Ui(() => F<PictureBox>(viewer, "pictureBox1").Image != null));
            Close(viewer);

            Later(() => Call(detail, "demoButton_Click"));
            var player = Open<Form>(f => f.GetType().Name == "PlayerForm");
            Assert.Contains("无线蓝牙耳机 - 商品演示", fx.Ui(() => player.Text));
            Close(player);

            Ui(() =>
            {
                var text = F<RichTextBox>(detail, "detailRichTextBox");
                // The menu is shown as a right-click would show it, then the copy item is clicked.
                text.ContextMenuStrip.Show(text, 10, 10);
                text.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "复制手机号").PerformClick();
            });
            // The clipboard is read on the UI thread.
            Assert.Equal("13800000003", fx.Ui(() => Clipboard.GetText()));

            Ui(() => Call(detail, "contactButton_Click"));
            // Contacting adds a chat with uid "1" to MsgControl.chatList.
            fx.WaitFor(() => MsgControl.chatList.Any(c => c.uid == "1"));
            Close(detail);

            mark = Mark();
            Later(() => fx.Main.getItemDetail("9"));
            Close(Open<ItemDetailForm>(f => F<RichTextBox>(f, "detailRichTextBox").Text.Contains("纯棉短袖T恤")));
            Assert.DoesNotContain(fx.Boxes.Skip(mark), b => b.Contains("新手指引"));
        }

        /// <summary>Opens BuyConfirmForm for item 3 (buyNum 2) through ItemDetailForm's buy button.</summary>
        private BuyConfirmForm OpenConfirm()
        {
            Later(() => fx.Main.getItemDetail("3"));
            var detail = Open<ItemDetailForm>();
            // Index 1 is a buy number of 2.
            Ui(() => { F<ComboBox>(detail, "buyNumTextBox").SelectedIndex = 1; Call(detail, "buyItemButton_Click"); });
            var confirm = Open<BuyConfirmForm>();
            // Addresses load after the form opens; the item selected is an Address only once they
            // are in.
            fx.WaitFor(() => fx.Ui(() => F<ComboBox>(confirm, "addressComboBox").SelectedItem is ClassData.Address));
            return confirm;
        }

        [Fact]
        public void S9_Buy_PayOpensPayPage_TakeOffersMyOrders_NoAddressRefused()
        {
            fx.Login("buyer", "buyer123");
            Func<int> orders = () => JObject.Parse(ShopFixture.Post("My/itemlist", Auth() + "&state=1"))["list"].Count();
            int before = orders();

            var confirm = OpenConfirm();
            int mark = Mark();
            // Index 0 is not an address: taking the item is refused and no order is added.
            Ui(() => { F<ComboBox>(confirm, "addressComboBox").SelectedIndex = 0; Call(confirm, "takeItemButton_Click"); });
            WaitBox(mark, "请选择一个收获地址");
            Assert.Equal(before, orders());

            Ui(() => F<ComboBox>(confirm, "addressComboBox").SelectedIndex = 1);
            Later(() => Call(confirm, "submitButton_Click"));
            var pay = Open<BuyPayForm>();
            // The order already exists when the pay page opens.
            Assert.Equal(before + 1, orders());
            Close(pay);
            fx.WaitFor(() => fx.Ui(() => confirm.IsDisposed || !confirm.Visible));

            confirm = OpenConfirm();
            mark = Mark();
            Later(() => Call(confirm, "takeItemButton_Click"));
            var my = Open<MyBuyForm1>();
            WaitBox(mark, "您已成功拍下20000毫安充电宝");
            Assert.Equal(before + 2, orders());
            // At least two unpaid rows: the two orders taken in this test.
            fx.WaitFor(() => Rows(F<MSListView>(my, "msListView1")).Count(r => r == "待付款") >= 2);
            Close(my);
            Ui(() => Application.OpenForms.OfType<ItemDetailForm>().ToList().ForEach(f => f.Close()));
        }

        [Fact]
        public void S9_ChangedPrice_DeclinedOpensNoPayPage()
        {
            fx.Login("buyer", "buyer123");
            var confirm = OpenConfirm();
            // The form's price is set to 1, so it differs from the server's 129 and submit asks
            // about the price change.
            Ui(() => F<ClassMembers.Item.List>(confirm, "item").price = 1);
            // Only the price question is declined; every other box is still answered Yes.
            yes = t => !t.Contains("商品价格提醒");
            int mark = Mark();
            Ui(() => Call(confirm, "submitButton_Click"));
            WaitBox(mark, "将销售价格 ￥1元 调整为： ￥129元");
            fx.WaitFor(() => fx.Ui(() => confirm.IsDisposed || !confirm.Visible));
            Assert.False(fx.Ui(() => Application.OpenForms.OfType<BuyPayForm>().Any()));
            Ui(() => Application.OpenForms.OfType<ItemDetailForm>().ToList().ForEach(f => f.Close()));
        }

        [Fact]
        public void S10_Addresses_Add_Edit_Delete_WithRegionPickers()
        {
            fx.Login("buyer", "buyer123");
            Later(() => Call(fx.Main, "addressToolStripMenuItem_Click"));
            var manager = Open<AddressmanagerForm>();
            var lv = F<MSListView>(manager, "listView1");
            fx.WaitFor(() => Rows(lv).Contains("张三"));

            Later(() => Call(manager, "addButton_Click"));
            var add = Open<AddAddressForm>();
            Func<string, ComboBox> cb = n => F<ComboBox>(add, n);
            Action<string, string> pick = (n, name) =>
            {
                // Each picker fills asynchronously, so the wait lasts until the wanted name is in
                // its list.
                fx.WaitFor(() => fx.Ui(() => cb(n).Items.Cast<object>().Any(o => o.ToString() == name)));
                Ui(() => cb(n).SelectedItem = cb(n).Items.Cast<object>().First(o => o.ToString() == name));
            };
            // The first province's cities and counties load first: a pick before their answers come would race them.
            fx.WaitFor(() => fx.Ui(() => cb("countyComboBox").Items.Count) > 0);
            pick("provinceComboBox", "浙江省");
            pick("cityComboBox", "杭州市");
            pick("countyComboBox", "余杭区");
            int mark = Mark();
            Ui(() => { F<TextBox>(add, "fullnameTextBox").Text = "王五"; F<TextBox>(add, "detailTextBox").Text = "文一西路8号"; Call(add, "submitButton_Click"); });
            // Name and detail are filled but the phone is empty, so submit is refused.
            WaitBox(mark, "联系电话不能为空");
            Ui(() => { F<TextBox>(add, "telphoneTextBox").Text = "13700000007"; Call(add, "submitButton_Click"); });
            fx.WaitFor(() => fx.Ui(() => !add.Visible));
            // The third column joins province, city, county and detail with no separator.
            fx.WaitFor(() => fx.Ui(() => lv.Items.Cast<ListViewItem>().Any(r => r.Text == "王五" && r.SubItems[2].Text == "浙江省杭州市余杭区文一西路8号")));

            Focus(lv, r => r.Text == "王五");
            Later(() => Call(manager, "editToolStripMenuItem_Click"));
            add = Open<AddAddressForm>();
            // Picks wait until the edit form has loaded the saved county; an earlier pick could be
            // overwritten by that load.
            fx.WaitFor(() => fx.Ui(() => cb("countyComboBox").Text == "余杭区"));
            pick("cityComboBox", "宁波市");
            pick("countyComboBox", "海曙区");
            Ui(() => Call(add, "submitButton_Click"));
            fx.WaitFor(() => fx.Ui(() => lv.Items.Cast<ListViewItem>().Any(r => r.Text == "王五" && r.SubItems[2].Text.StartsWith("浙江省宁波市海曙区"))));

            Focus(lv, r => r.Text == "王五");
            Ui(() => Call(manager, "delToolStripMenuItem_Click"));
            fx.WaitFor(() => !Rows(lv).Contains("王五") && Rows(lv).Contains("张三"));
            Close(manager);
        }

        [Fact]
        public void S11_MyOrders_Tabs_Paging_Pay_Close_Refund_Logistics_Roger_Extend_Delete_BuyAgain()
        {
            fx.Login("buyer2", "buyer123");
            // Twelve new orders fill more than a page of ten; a and b are bought last and must not
            // show on page 2.
            for (int i = 0; i < 10; i++) Buy("2");
            string a = Buy("5"), b = Buy("6");

            Later(() => Call(fx.Main, "myOrdersToolStripMenuItem_Click"));
            var my = Open<MyBuyForm1>();
            var lv = F<MSListView>(my, "msListView1");
            Func<string, Func<ListViewItem, bool>> order = id => r => (r.Tag as User.OrderItemList.List)?.id == id;
            // null means the order has no row in the list as it stands.
            Func<string, string> state = id => fx.Ui(() => lv.Items.Cast<ListViewItem>().FirstOrDefault(order(id))?.Text);
            // Picks tab i until order id shows there as text (a reload still under way may answer last).
            Action<int, string, string> tab = (i, id, text) => fx.WaitFor(() =>
            {
                Ui(() => { F<TabControl>(my, "orderTabControl").SelectedIndex = i; Call(my, "orderTabControl_Click"); });
                // After each tab click, polls up to 20 × 100 ms = 2 s before clicking the tab
                // again.
                for (int n = 0; n < 20 && state(id) != text; n++) System.Threading.Thread.Sleep(100);
                return state(id) == text;
            });
            // Menu handlers are posted, because several of them open modal forms.
            Action<string> menu = m => Later(() => Call(my, m + "_Click"));

            // All orders: a page of ten, the next one behind the pager row.
            Focus(lv, r => r.Text == "下一页(2)");
            Ui(() => ShopFixture.Call(my, "enter"));
            fx.WaitFor(() => Rows(lv).Contains("上一页(1)") && !fx.Ui(() => lv.Items.Cast<ListViewItem>().Any(order(a))));

            tab(1, a, "待付款");
            Focus(lv, order(a));
            menu("立即付款toolStripMenuItem");
            var select = Open<Buy_SelectPaymentModeForm>();
            Assert.Contains("剩余时间", fx.Ui(() => select.Text));
            Ui(() => Call(select, "submitButton_Click"));
            // b's row is saved before the pay window closes, so the reload that follows can be
            // told apart by its new row objects.
            var rowB = fx.Ui(() => lv.Items.Cast<ListViewItem>().FirstOrDefault(order(b)));
            Close(Open<BuyPayForm>());
            // Closing the payment windows reloads the list; its rows are new once that answer is in, before the next step's.
            fx.WaitFor(() => fx.Ui(() => { var row = lv.Items.Cast<ListViewItem>().FirstOrDefault(order(b)); return row != null && row != rowB; }));
            Focus(lv, order(b));
            menu("关闭交易toolStripMenuItem");
            // A closed order leaves the unpaid tab, so its row goes away.
            fx.WaitFor(() => state(b) == null);
            // The test endpoint marks a as paid, which moves it to 待发货.
            ShopFixture.Post("../test/paid", "solditemid=" + a);
            tab(2, a, "待发货");
            Focus(lv, order(a));

            menu("退款toolStripMenuItem");
            var refund = Open<SubmitRefundForm>();
            int mark = Mark();
            Ui(() => Call(refund, "submitButton_Click"));
            // An empty refund reason is refused: it must be 1 to 100 characters.
            WaitBox(mark, "退款原因需在1到100字以内");
            Ui(() => { F<RichTextBox>(refund, "refund_reasonRichTextBox").Text = "不想要了"; Call(refund, "submitButton_Click"); });
            fx.WaitFor(() => state(a) == null);
            tab(0, a, "待退款");
            Focus(lv, order(a));
            menu("取消退款toolStripMenuItem");
            fx.WaitFor(() => state(a) == "待发货");

            var seller = JObject.Parse(ShopFixture.Post("index/login", "username=seller&password=seller123"));
            // The seller ships through the API directly; the express text is escaped because it
            // holds Chinese and a space.
            ShopFixture.Post("myshop/ship", $"uid={seller["uid"]}&username=seller&access_token={seller["access_token"]}&id={a}&express=" + Uri.EscapeDataString("顺丰速运 SF1234567"));
            tab(3, a, "已发货");
            Focus(lv, order(a));
            menu("物流查询toolStripMenuItem");
            var express = Open<ContentForm>(f => f.Text == "快递信息");
            Assert.Contains("SF1234567", fx.Ui(() => F<RichTextBox>(express, "contentRichTextBox").Text));
            Close(express);
            mark = Mark();
            menu("延长收货ToolStripMenuItem");
            // mark is not reset for the second extend; the two box texts differ, so each wait
            // finds its own box.
            WaitBox(mark, "收货时间已延长3天");
            menu("延长收货ToolStripMenuItem");
            WaitBox(mark, "已经延长过收货时间");

            menu("确认收货toolStripMenuItem");
            var roger = Open<RogerForm>();
            // The service items are strings, so the rating is picked as "4".
            Ui(() => { F<ComboBox>(roger, "serviceComboBox").SelectedItem = "4"; Call(roger, "submitButton_Click"); });
            fx.WaitFor(() => state(a) == null);
            tab(5, a, "交易完成");
            Focus(lv, order(a));
            Later(() => ShopFixture.Call(my, "enter"));
            var detail = Open<ContentForm>(f => f.Text.EndsWith("订单详情"));
            Assert.Contains("订单状态： 交易完成", fx.Ui(() => F<RichTextBox>(detail, "contentRichTextBox").Text));
            Close(detail);
            Focus(lv, order(a));
            menu("删除记录toolStripMenuItem");
            fx.WaitFor(() => state(a) == null);

            tab(6, b, "关闭交易");
            Focus(lv, order(b));
            // The detail that 再次购买 opens runs its loop inside my's, so it is the one closed before my.
            var details = fx.Ui(() => Application.OpenForms.OfType<ItemDetailForm>().ToArray());
            menu("再次购买ToolStripMenuItem");
            Close(Open<ItemDetailForm>(f => !details.Contains(f)));
            Close(my);
        }

        [Fact]
        public void S11_PayNow_RefusedAfterPayTimeout()
        {
            fx.Login("buyer2", "buyer123");
            string id = Buy("7");
            Later(() => Call(fx.Main, "myOrdersToolStripMenuItem_Click"));
            var my = Open<MyBuyForm1>();
            var lv = F<MSListView>(my, "msListView1");
            Focus(lv, r => (r.Tag as User.OrderItemList.List)?.id == id);
            // A minute past its pay time, on a machine in any time zone.
            Ui(() => ((User.OrderItemList.List)lv.FocusedItem.Tag).pay_timeout = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60);
            int mark = Mark();
            Later(() => Call(my, "立即付款toolStripMenuItem_Click"));
            WaitBox(mark, "订单支付时间已过期");
            Assert.False(fx.Ui(() => Application.OpenForms.OfType<Buy_SelectPaymentModeForm>().Any()));
            Close(my);
        }

        [Fact]
        public void S25_ContactList_EnterOpensChatWithService()
        {
            fx.Login("buyer", "buyer123");
            Later(() => Call(fx.Main, "contactToolStripMenuItem_Click"));
            var contacts = Open<ContactListForm1>();
            var list = F<ListView>(contacts, "listView1");
            fx.WaitFor(() => Rows(list).Contains("客服 客服小助手"));
            Focus(list, r => r.Text == "客服 客服小美");
            // The handler is called with the list as sender and an Enter key, as a key press would
            // call it.
            Ui(() => ShopFixture.Call(contacts, "listView1_KeyDown", list, new KeyEventArgs(Keys.Enter)));
            MsgViewForm chat = null;
            // The wait lasts until the chat's handle exists and it targets uid "2", because Invoke
            // needs a created handle.
            fx.WaitFor(() => (chat = MsgControl.chatList.FirstOrDefault(c => c.uid == "2")?.mViewForm.viewForm) != null && chat.IsHandleCreated && chat.toUserId == "2");
            // Under Mono the chat's dialog disables every other window, so it closes first.
            chat.Invoke(new Action(chat.Close));
            Close(contacts);
        }
    }
}
