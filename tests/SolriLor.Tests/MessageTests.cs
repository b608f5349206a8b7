using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Pellerio;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>Messages (S21-S24) and the web link (S0) as MainForm joins them, the app user "buyer" talking with other seeded users.</summary>
    [Collection("shop")]
    public class MessageTests
    {
        private readonly ShopFixture fx;

        public MessageTests(ShopFixture fx)
        {
            this.fx = fx;
            // A new instance is made per test, so each test starts logged in as buyer.
            fx.Login("buyer", "buyer123");
        }

        /// <summary>Form fields of another client of the stand-in logged in as username.</summary>
        private static string auth(string username, string password)
        {
            // Usernames may hold non-ASCII text, so they are escaped in the form body.
            var u = JObject.Parse(ShopFixture.Post("index/login", $"username={Uri.EscapeDataString(username)}&password={password}"));
            return $"uid={u["uid"]}&username={Uri.EscapeDataString(username)}&access_token={u["access_token"]}&client=pc";
        }

        private static string me => $"uid={MainForm.myUser.uid}&username={MainForm.myUser.username}&access_token={MainForm.myUser.access_token}&client=pc";

        private static void send(string from, string touid, string text)
        {
            Assert.Contains("\"errno\":0", ShopFixture.Post("My/msgadd", $"{from}&touid={touid}&subject=&message=" + Uri.EscapeDataString(text)));
        }

        /// <summary>Starts the conversation with touid afresh on the app user's side.</summary>
        private static void forget(string touid)
        {
            ShopFixture.Post("My/msgdel", $"{me}&touid={touid}");
        }

        /// <summary>
        /// The message windows run on their own thread, so their controls are touched only through
        /// Invoke.
        /// </summary>
        private static T on<T>(Control c, Func<T> act) => (T)c.Invoke(act);

        /// <summary>
        /// Each row is read as "text|second column", or "text|" when there is no second column.
        /// </summary>
        private static string[] rows(Control form) => on(form, () => ShopFixture.Field<MSListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text + "|" + (i.SubItems.Count > 1 ? i.SubItems[1].Text : "")).ToArray());

        /// <summary>Opens the message centre with a quick double press, the second before the window's thread has made its form.</summary>
        private MsgForm openCenter()
        {
            // Both clicks run in one UI callback, so the second comes before the window's thread
            // has made its form.
            fx.Ui(() => { ShopFixture.Call(fx.Main, "msgCenterToolStripMenuItem_Click", null, EventArgs.Empty); return ShopFixture.Call(fx.Main, "msgCenterToolStripMenuItem_Click", null, EventArgs.Empty); });
            MsgForm form = null;
            // The form is read from MsgControl's private static field. The wait lasts until its
            // handle exists, because Invoke needs one.
            fx.WaitFor(() => (form = typeof(MsgControl).GetField("msgSessionForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null) as MsgForm) != null && form.IsHandleCreated);
            return form;
        }

        /// <summary>The list loads when the form is activated; Mono under Xvfb activates no form, so F5 reloads it as a user does, again until the rows show, as an overlapping answer may replace it.</summary>
        private void f5Until(MsgForm form, Func<string[], bool> shown) => fx.WaitFor(() =>
        {
            on(form, () => ShopFixture.Call(form, "MessageForm_KeyDown", form, new KeyEventArgs(Keys.F5)));
            // The wait gives the reload's answer time to arrive before the rows are read.
            System.Threading.Thread.Sleep(1000);
            return shown(rows(form));
        });

        private MsgViewForm chat(string uid)
        {
            MsgViewForm form = null;
            // The chat counts only once its form has a handle and is bound to this uid.
            fx.WaitFor(() => (form = MsgControl.chatList.FirstOrDefault(c => c.uid == uid)?.mViewForm.viewForm) != null && form.IsHandleCreated && form.toUserId == uid);
            return form;
        }

        [Fact]
        public void MsgCenter_ListsConversationsWithUnread_DeletesOne()
        {
            // The conversation is cleared first, so the unread count is exactly 2.
            forget("2");
            string kefu = auth("客服小美", "kefu123");
            send(kefu, MainForm.myUser.uid, "在吗");
            send(kefu, MainForm.myUser.uid, "订单已发货");
            var form = openCenter();
            f5Until(form, r => r.Contains("与客服小美的会话|2条 "));

            on(form, () =>
            {
                var list = ShopFixture.Field<MSListView>(form, "listView1");
                var row = list.Items.Cast<ListViewItem>().First(i => i.Text == "与客服小美的会话");
                row.Focused = true;
                // DelMsg acts on the row passed and the focused one, so both are set.
                return ShopFixture.Call(form, "delMsg", row);
            });
            fx.WaitFor(() => !rows(form).Any(r => r.StartsWith("与客服小美")));
            // The conversation is gone on the server too, not just from the list.
            Assert.DoesNotContain("\"touid\":\"2\"", ShopFixture.Post("My/msglist", me));
        }

        [Fact]
        public void Chat_NewestLast_OlderPageAtTop_SendAndDeleteOne()
        {
            forget("3");
            string seller = auth("seller", "seller123");
            for (int i = 1; i <= 12; i++) send(seller, MainForm.myUser.uid, $"第{i}条");
            var center = openCenter();
            f5Until(center, r => r.Any(x => x.StartsWith("与seller的会话")));
            on(center, () =>
            {
                var list = ShopFixture.Field<MSListView>(center, "listView1");
                list.Items.Cast<ListViewItem>().First(i => i.Text == "与seller的会话").Focused = true;
                return ShopFixture.Call(center, "msgContentToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            var view = chat("3");
            fx.WaitFor(() => rows(view).LastOrDefault()?.StartsWith("seller说： 第12条") == true);

            // The top row loads the older page. A push of the twelve messages that lands late reloads the
            // first page, and the top row is then chosen again.
            fx.WaitFor(() =>
            {
                // Focusing and selecting the top row loads the older page.
                on(view, () => { var items = ShopFixture.Field<MSListView>(view, "listView1").Items; if (items.Count > 0) { items[0].Focused = true; items[0].Selected = true; } return 0; });
                System.Threading.Thread.Sleep(1000);
                var r = rows(view);
                // All 12 rows show, oldest first and newest last.
                return r.Length == 12 && r[0].StartsWith("seller说： 第1条") && r[11].StartsWith("seller说： 第12条");
            });

            on(view, () => { ShopFixture.Field<RichTextBox>(view, "textBox").Text = "收到，谢谢"; return ShopFixture.Call(view, "button1_Click", null, EventArgs.Empty); });
            fx.WaitFor(() => rows(view).LastOrDefault()?.StartsWith("我说： 收到，谢谢") == true);
            // A successful send empties the input box.
            Assert.Equal("", on(view, () => ShopFixture.Field<RichTextBox>(view, "textBox").Text));

            string id = on(view, () => ((User.MsgView.List)ShopFixture.Field<MSListView>(view, "listView1").Items[9].Tag).id);
            // The callback passed to delMsg reloads the first page of uid 3 after the delete.
            on(view, () => ShopFixture.Call(view, "delMsg", id, (Action)(() => ShopFixture.Call(view, "getMsgViewList", "3", "", null))));
            fx.WaitFor(() => rows(view).Length > 0 && !rows(view).Any(r => r.StartsWith("我说： 收到")));
        }

        [Fact]
        public void ContactService_SendsPreparedText_SendChecksRefuse()
        {
            fx.Ui(() => { MsgControl.contactShop("一键发送商品信息", "商品：蓝牙耳机 价格：99"); return 0; });
            var view = chat("1");
            Assert.True(on(view, () => ShopFixture.Field<Button>(view, "otherButton").Visible));
            on(view, () => ShopFixture.Call(view, "otherButton_Click", null, EventArgs.Empty));
            fx.WaitFor(() => rows(view).LastOrDefault()?.StartsWith("我说： 商品：蓝牙耳机 价格：99") == true);

            Func<string, string, string> refused = (touid, text) =>
            {
                int boxes = fx.Boxes.Count;
                on(view, () =>
                {
                    var box = ShopFixture.Field<RichTextBox>(view, "textBox");
                    // The text is emptied before the target is reset and the text set again, so
                    // each check runs on a fresh input.
                    box.Text = "";
                    view.resetMsgParameter(touid, "x");
                    box.Text = text;
                    return ShopFixture.Call(view, "button1_Click", null, EventArgs.Empty);
                });
                // The count of boxes taken before the send separates this refusal from earlier
                // ones.
                fx.WaitFor(() => fx.Boxes.Count > boxes);
                return fx.Boxes.Last();
            };
            // 501 characters is one over the limit.
            Assert.Contains("不能超过500个字符", refused("1", new string('字', 501)));
            Assert.Contains("不支持给该用户发送消息", refused("0", "你好"));
            Assert.Contains("不能给自己发送消息", refused(MainForm.myUser.uid, "你好"));
        }

        [Fact]
        public void Push_ReloadsOpenChat_QueuesOther_RemindsByMode_ReconnectsForSend()
        {
            forget("6");
            string buyer2 = auth("buyer2", "buyer123"), seller2 = auth("seller2", "seller123");
            // Binding the chat to pushes needs the socket's client id.
            fx.WaitFor(() => MsgControl.webSocketCon.isAvailable && MsgControl.webSocketCon.clientID != "");
            // Opened twice at once, and a message comes before the window's thread has made its form: the window loads it.
            fx.Ui(() =>
            {
                MsgControl.openChatForm("6", "buyer2");
                MsgControl.openChatForm("6", "buyer2");
                // The new message is queued before either open has made a form.
                MsgControl.addNewMsg(new ClassMembers.NewMsg { touid = "6", tousername = "buyer2" });
                return 0;
            });
            var view = chat("6");
            // The double open must still leave one chat entry.
            Assert.Single(MsgControl.chatList, c => c.uid == "6");
            // The bind is asynchronous: push until one reaches the open chat.
            fx.WaitFor(() =>
            {
                send(buyer2, MainForm.myUser.uid, "推送来了");
                System.Threading.Thread.Sleep(500);
                return rows(view).Any(r => r.StartsWith("buyer2说： 推送来了"));
            });
            // A message for the open chat is shown, not queued.
            Assert.DoesNotContain(MsgControl.newMsgList, m => m.touid == "6");

            PublicElement.MSGReminderMode.mode = PublicElement.MSGReminderMode.ReminderMode.noReminder;
            // Earlier speech is allowed to finish, and the state is then reset, so any later
            // change comes from this message.
            fx.WaitFor(() => PublicElement.tts.speakState != LanvaRia.TTS.SpeakState.SPEAKING);
            PublicElement.tts.speakState = LanvaRia.TTS.SpeakState.NOTSPEAK;
            send(seller2, MainForm.myUser.uid, "一条");
            // Seller2's message is queued under touid "4".
            fx.WaitFor(() => fx.Ui(() => MsgControl.newMsgList.Any(m => m.touid == "4" && m.message == "一条")));
            Assert.Equal(LanvaRia.TTS.SpeakState.NOTSPEAK, PublicElement.tts.speakState);
            PublicElement.MSGReminderMode.mode = PublicElement.MSGReminderMode.ReminderMode.ttsReminder;
            send(seller2, MainForm.myUser.uid, "两条");
            fx.WaitFor(() => PublicElement.tts.speakState == LanvaRia.TTS.SpeakState.SPEAKING);

            fx.Ui(() => ShopFixture.Call(fx.Main, "newMsgToolStripMenuItem_Click", null, EventArgs.Empty));
            chat("4");
            // Opening the new message clears that sender's queue.
            Assert.DoesNotContain(MsgControl.newMsgList, m => m.touid == "4");

            MsgControl.webSocketCon.close();
            fx.WaitFor(() => !MsgControl.webSocketCon.isAvailable);
            int boxes = fx.Boxes.Count;
            on(view, () => { ShopFixture.Field<RichTextBox>(view, "textBox").Text = "还在吗"; return ShopFixture.Call(view, "button1_Click", null, EventArgs.Empty); });
            // A send on a closed socket shows the disconnect box and reconnects. The message is
            // still delivered.
            fx.WaitFor(() => fx.Boxes.Skip(boxes).Any(b => b.Contains("断开消息服务器")) && MsgControl.webSocketCon.isAvailable);
            fx.WaitFor(() => rows(view).LastOrDefault()?.StartsWith("我说： 还在吗") == true);
        }

        [Fact]
        public void Settings_FromMsgCenter_KeepModeAndIntervalPerUser_CheckReminds()
        {
            var form = openCenter();
            on(form, () => { ShopFixture.Field<Button>(form, "msgSetingButton").PerformClick(); return 0; });
            var setter = on(form, () => ShopFixture.Field<MsgSettingForm>(form, "msgSetter"));
            on(setter, () =>
            {
                // The combo's index equals the enum value.
                ShopFixture.Field<ComboBox>(setter, "modeComboBox").SelectedIndex = (int)PublicElement.MSGReminderMode.ReminderMode.ttsReminder;
                ShopFixture.Field<NumericUpDown>(setter, "intervalNumericUpDown").Value = 30;
                return ShopFixture.Call(setter, "saveButton_Click", null, EventArgs.Empty);
            });
            Assert.Equal(PublicElement.MSGReminderMode.ReminderMode.ttsReminder, PublicElement.MSGReminderMode.mode);
            Assert.Equal(30, PublicElement.readMSGTimerInterval(MainForm.myUser.uid));
            // A user with no saved interval reads as -1.
            Assert.Equal(-1, PublicElement.readMSGTimerInterval("6"));
            // 30 s becomes 30000 ms on the main timer.
            fx.WaitFor(() => fx.Ui(() => ShopFixture.Field<Timer>(fx.Main, "msgTimer").Interval) == 30000);

            // My/msgcheck on the timer: unread messages wait, so it reminds.
            send(auth("seller2", "seller123"), MainForm.myUser.uid, "未读");
            // The state is reset, so SPEAKING can only come from this tick.
            PublicElement.tts.speakState = LanvaRia.TTS.SpeakState.NOTSPEAK;
            fx.Ui(() => ShopFixture.Call(fx.Main, "msgTimer_Tick", null, EventArgs.Empty));
            fx.WaitFor(() => PublicElement.tts.speakState == LanvaRia.TTS.SpeakState.SPEAKING);
        }

        /// <summary>S0: a start by a web link with a saved login whose token is refused opens the chat once the password is re-verified.</summary>
        [Fact]
        public void WebLink_AtStartWithRefusedSavedLogin_OpensChatAfterReverify()
        {
            // As at a start, no box is open (one left by another test could not close while ResetTokenForm is modal),
            // and no other test here talks with newbie (uid 7), so the link's chat is not open yet.
            fx.WaitFor(() => fx.Ui(() => !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.GetType().Name == "MessageBoxForm")));
            send(auth("newbie", "newbie123"), MainForm.myUser.uid, "链接来的会话");
            var setWebMSGInfo = typeof(MainForm).Assembly.GetType("SolriLor.Program").GetMethod("setWebMSGInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            setWebMSGInfo.Invoke(null, new object[] { "quamelin://msg/?touid=7&tousername=newbie" });
            // The saved login carries a token the server refuses, so the start asks for the
            // password again.
            PublicElement.writeLoginInfo("buyer", MainForm.myUser.uid, "refused-token");
            fx.Ui(() =>
            {
                // As at a start, no user is logged in and the link waits as pending.
                MainForm.myUser = new User();
                typeof(MainForm).GetField("webMSGPending", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(fx.Main, true);
                return ShopFixture.Call(fx.Main, "MainForm_Load", null, EventArgs.Empty);
            });
            fx.WaitFor(() => fx.Ui(() => Application.OpenForms.OfType<ResetTokenForm>().Any()));
            fx.Ui(() =>
            {
                var reset = Application.OpenForms.OfType<ResetTokenForm>().First();
                ShopFixture.Field<TextBox>(reset, "textBox1").Text = "buyer123";
                return ShopFixture.Call(reset, "button1_Click", null, EventArgs.Empty);
            });
            fx.WaitFor(() => rows(chat("7")).Any(r => r.StartsWith("newbie说： 链接来的会话")));
            // The link info is used once and then cleared.
            Assert.Null(PublicElement.readWebMSGInfo());
        }
    }
}
