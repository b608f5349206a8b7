using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Pellerio;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>Live selling (S19), the live player (S20) and the app settings (S26) as MainForm joins them.</summary>
    [Collection("shop")]
    public class LiveTests
    {
        private readonly ShopFixture fx;

        public LiveTests(ShopFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>Runs act on the UI thread; until it returns, answer sees the open forms: first when act's (modal) loop starts, then every 20 ms.</summary>
        private void answering(Action act, Func<Form, bool> answer)
        {
            // A Forms timer ticks through whatever message loop runs on this thread, so it keeps
            // polling inside a modal dialog that act opens and waits on.
            var timer = new Timer { Interval = 20 };
            Action poll = () =>
            {
                // The snapshot lets answer close forms without changing the collection being
                // enumerated. Answer's result is ignored here; it only tells the caller's own
                // logic whether it acted.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) answer(f);
            };
            timer.Tick += (s, e) => poll();
            // The posted poll runs as soon as act's loop first pumps, without waiting 20 ms for a
            // tick. The finally stops polling even when act throws, so later tests are not
            // answered by this one.
            fx.Ui(() => { timer.Start(); fx.Main.BeginInvoke(poll); try { act(); } finally { timer.Dispose(); } return 0; });
        }

        /// <summary>Runs act answering its confirmation with 是: a call posted first runs in the box's loop before the fixture's timer can close it.</summary>
        private void yes(Action act)
        {
            bool running = true, answered = false;
            Action poll = null;
            // Poll posts itself again until the box appears or act has returned. Each repost runs
            // inside the box's own loop, ahead of the fixture's timer.
            poll = () =>
            {
                // The box is matched by its type name because the type is not referenced here.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) { answered = true; ShopFixture.Call(box, "YesClick", null, EventArgs.Empty); }
                else if (running) fx.Main.BeginInvoke(poll);
            };
            fx.Ui(() => { fx.Main.BeginInvoke(poll); try { act(); } finally { running = false; } return 0; });
            // This fails a step whose confirmation never appeared, instead of letting it pass
            // unanswered.
            Assert.True(answered);
        }

        /// <summary>Answers 排序's InputBox with each of inputs in turn.</summary>
        private void sort(LiveItemManagerForm form, int row, params string[] inputs)
        {
            int typed = 0;
            InputBox last = null;
            answering(() => { rows(form).Items[row].Focused = true; ShopFixture.Call(form, "排序ToolStripMenuItem_Click", null, EventArgs.Empty); }, f =>
            {
                // Last keeps a box that is still closing from being answered twice. A refused
                // value brings up a new box, which takes the next input. After the last input,
                // further boxes are left alone.
                if (!(f is InputBox box) || box == last || typed == inputs.Length) return false;
                last = box;
                ShopFixture.Field<TextBox>(f, "valueTextBox").Text = inputs[typed++];
                ShopFixture.Call(f, "okButton_Click", null, EventArgs.Empty);
                return true;
            });
        }

        private static MSListView rows(LiveItemManagerForm form) => ShopFixture.Field<MSListView>(form, "msListView1");

        /// <summary>The rows as "id:text" (text holds the 隐藏 and [讲解中] marks).</summary>
        private string[] shown(LiveItemManagerForm form) => fx.Ui(() => rows(form).Items.Cast<ListViewItem>().Select(li => ((ClassData.Item)li.Tag).id + ":" + li.Text).ToArray());

        /// <summary>
        /// Only the part before the first ':' is kept, for example "10:隐藏 x" gives "10".
        /// </summary>
        private string ids(LiveItemManagerForm form) => string.Join(",", shown(form).Select(s => s.Split(':')[0]));

        /// <summary>
        /// Online needs the field and both buttons to agree, so a half-finished switch does not
        /// count.
        /// </summary>
        private bool online(LiveItemManagerForm form) => fx.Ui(() => ShopFixture.Field<bool>(form, "online") && ShopFixture.Field<Button>(form, "结束直播Button").Visible && !ShopFixture.Field<Button>(form, "开播Button").Visible);

        private void click(LiveItemManagerForm form, string handler, int row = -1)
        {
            // The handlers act on the focused row, so focus is set before the call.
            fx.Ui(() => { if (row >= 0) rows(form).Items[row].Focused = true; return ShopFixture.Call(form, handler, null, EventArgs.Empty); });
        }

        /// <summary>Opens 直播卖货 from MainForm as seller2 and adds the items 9, 10, 11 through AddLiveItemForm.</summary>
        private LiveItemManagerForm openWithItems()
        {
            fx.Login("seller2", "seller123");
            // The seller's live list is emptied on the server and any live left open is ended, so
            // the form opens offline and empty.
            ShopFixture.Post("myshop/topclear", auth("seller2"));
            gateway("seller2", "0");
            fx.Ui(() => ShopFixture.Call(fx.Main, "liveItemToolStripMenuItem_Click", null, EventArgs.Empty));
            var form = fx.Ui(() => Application.OpenForms.OfType<LiveItemManagerForm>().Single());
            // The wait covers the form showing and settling offline before items are added.
            fx.WaitFor(() => fx.Ui(() => form.Visible) && !online(form));
            bool picked = false;
            answering(() => ShopFixture.Call(form, "添加商品ToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                var list = f is AddLiveItemForm ? ShopFixture.Field<MSListView>(f, "msListView1") : null;
                // A list with fewer than 4 rows is still loading. Picked limits the answer to one
                // confirmation.
                if (picked || list == null || list.Items.Count < 4) return false;
                picked = true;
                foreach (ListViewItem li in list.Items) li.Checked = new[] { "9", "10", "11" }.Contains(((ClassData.Item)li.Tag).id);
                ShopFixture.Call(f, "confirmButton_Click", null, EventArgs.Empty);
                return true;
            });
            // The added order is not fixed, so the ids are compared sorted as strings: "10" sorts
            // before "9".
            Assert.Equal("10,11,9", string.Join(",", ids(form).Split(',').OrderBy(s => s)));
            return form;
        }

        /// <summary>Runs body on the form openWithItems gives, closing it (without the still-live prompt) even when body fails.</summary>
        private void withForm(Action<LiveItemManagerForm> body)
        {
            var form = openWithItems();
            try { body(form); }
            finally { fx.Ui(() => { LiveItemManagerForm.closeForm(); return 0; }); }
        }

        private static string auth(string user)
        {
            // Every call logs in again to get a current token for the user.
            var u = JObject.Parse(ShopFixture.Post("index/login", $"username={user}&password=seller123"));
            return $"uid={u["uid"]}&username={user}&access_token={u["access_token"]}&client=pc";
        }

        /// <summary>The gateway as the seller's other client calls it (isLive "0" ends the live).</summary>
        private static string gateway(string user, string isLive)
        {
            using (var wc = new WebClient())
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return wc.UploadString("http://shop-api.example/live/index/gateway", auth(user) + "&is_live=" + isLive);
            }
        }

        /// <summary>
        /// The player sits in LivePlayer's private static field "p".
        /// </summary>
        private static SkyPlayer player() => (SkyPlayer)typeof(LivePlayer).GetField("p", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        private void menu(string item)
        {
            fx.Ui(() => ShopFixture.Call(fx.Main, item, null, EventArgs.Empty));
        }

        [Fact]
        public void LiveSelling_AddSortStart_EditWhileLive_End()
        {
            withForm(form =>
            {
                // 全选 in the picker checks every row on the window's own thread; the picker is then closed unconfirmed.
                var threads = new System.Collections.Concurrent.ConcurrentQueue<int>();
                // The UI thread's id is recorded so each check event can be compared with it.
                int uiThread = fx.Ui(() => System.Threading.Thread.CurrentThread.ManagedThreadId), count = 0;
                var since = System.Diagnostics.Stopwatch.StartNew();
                answering(() => ShopFixture.Call(form, "添加商品ToolStripMenuItem_Click", null, EventArgs.Empty), f =>
                {
                    var list = f is AddLiveItemForm ? ShopFixture.Field<MSListView>(f, "msListView1") : null;
                    if (list == null || list.Items.Count < 4) return false;
                    if (count == 0)
                    {
                        count = list.Items.Count;
                        list.ItemChecked += (s, e) => threads.Enqueue(System.Threading.Thread.CurrentThread.ManagedThreadId);
                        ShopFixture.Call(f, "全选ToolStripMenuItem_Click", null, EventArgs.Empty);
                    }
                    else if (list.CheckedItems.Count == count || since.ElapsedMilliseconds > 10000) f.Close();
                    return true;
                });
                // Exactly one event per row is expected, all of them on the UI thread.
                Assert.Equal(Enumerable.Repeat(uiThread, count), threads);

                string before = ids(form);
                // Row 2 is moved to position 1, so a,b,c becomes c,a,b.
                sort(form, 2, "1");
                var order = before.Split(',');
                string local = string.Join(",", new[] { order[2], order[0], order[1] });
                Assert.Equal(local, ids(form));

                click(form, "开播Button_Click");
                // Going live keeps the order built offline.
                fx.WaitFor(() => online(form) && ids(form) == local);

                // While live, the first row (order[2]) moves to position 3, which gives a,b,c
                // again.
                sort(form, 0, "3");
                string moved = string.Join(",", new[] { order[0], order[1], order[2] });
                fx.WaitFor(() => ids(form) == moved);

                click(form, "隐显商品ToolStripMenuItem_Click", 0);
                fx.WaitFor(() => shown(form)[0].StartsWith(order[0] + ":隐藏 "));
                click(form, "讲解中ToolStripMenuItem_Click", 1);
                fx.WaitFor(() => shown(form)[1].StartsWith(order[1] + ":[讲解中] "));
                click(form, "隐藏全部ToolStripMenuItem_Click");
                fx.WaitFor(() => shown(form).All(s => s.Contains(":隐藏 ")));
                yes(() => { rows(form).Items[2].Focused = true; ShopFixture.Call(form, "删除ToolStripMenuItem_Click", null, EventArgs.Empty); });
                fx.WaitFor(() => ids(form) == order[0] + "," + order[1]);
                yes(() => ShopFixture.Call(form, "清空ToolStripMenuItem_Click", null, EventArgs.Empty));
                // Clearing while live empties the pushed list as well as the rows, and the live
                // stays on.
                fx.WaitFor(() => ids(form) == "" && PublicElement.liveInfo.list?.Length == 0);
                Assert.True(online(form));

                yes(() => ShopFixture.Call(form, "结束直播Button_Click", null, EventArgs.Empty));
                fx.WaitFor(() => fx.Ui(() => !ShopFixture.Field<bool>(form, "online") && ShopFixture.Field<Button>(form, "开播Button").Visible));
            });
        }

        [Fact]
        public void LivePlayer_StartsOnLivePush_VolumeMuteStop_PlaysFromMenu()
        {
            fx.Ui(() => { PublicElement.writeIsAutoPlayLive(true); return 0; });
            // The live push arrives over the socket, so it must be up before the gateway call.
            fx.WaitFor(() => MsgControl.webSocketCon.isAvailable);
            try
            {
                gateway("seller2", "1");
                fx.WaitFor(() => PublicElement.liveInfo.is_live == 1 && fx.Ui(() => LivePlayer.isPlaying));
                Assert.Equal("http://shop-api.example/live/stream/2.flv", fx.Ui(() => player().nowMediaPath));
                menu("upVolumeToolStripMenuItem_Click");
                // One step up from 100 gives 120, and one step down gives 100 again.
                Assert.Equal(120, fx.Ui(() => player().volume));
                menu("downVolumeToolStripMenuItem_Click");
                Assert.Equal(100, fx.Ui(() => player().volume));
                // initPlay's own loop sets the stream's first mute state 200 ms after it starts; nothing shows when it is done.
                System.Threading.Thread.Sleep(400);
                menu("muteToolStripMenuItem_Click");
                Assert.True(fx.Ui(() => LivePlayer.isMute));
                menu("stopLiveToolStripMenuItem_Click");
                // Stopping also resets mute and drops the media.
                Assert.True(fx.Ui(() => !LivePlayer.isPlaying && !LivePlayer.isMute && player().nowMedia == null));

                menu("playLiveToolStripMenuItem_Click");
                fx.WaitFor(() => fx.Ui(() => LivePlayer.isPlaying && Application.OpenForms.OfType<PlayerForm>().Any(f => f.Visible)));
            }
            finally
            {
                // The cleanup ends the live and closes every player window even when an assertion
                // failed, so other tests start idle.
                gateway("seller2", "0");
                fx.Ui(() => { Application.OpenForms.OfType<PlayerForm>().ToList().ForEach(f => f.Close()); LivePlayer.stop(); return 0; });
            }
        }

        [Fact]
        public void LivePush_ListAloneKeepsState_AutoPlayOffLeavesPlayerIdle()
        {
            // With auto-play off, a push must update liveInfo without starting the player.
            fx.Ui(() => { PublicElement.writeIsAutoPlayLive(false); return 0; });
            fx.WaitFor(() => MsgControl.webSocketCon.isAvailable);
            try
            {
                gateway("seller2", "1");
                fx.WaitFor(() => PublicElement.liveInfo.is_live == 1 && PublicElement.liveInfo.url.EndsWith("/2.flv"));
                // Only the list is sent. The live state must stay as it was.
                ShopFixture.Post("myshop/tops", auth("seller2") + "&json_data=" + Uri.EscapeDataString("[{\"itemid\":12}]"));
                fx.WaitFor(() => PublicElement.liveInfo.list?.Select(i => i.id).SequenceEqual(new[] { "12" }) == true);
                Assert.Equal(1, PublicElement.liveInfo.is_live);
                Assert.False(fx.Ui(() => LivePlayer.isPlaying));
                gateway("seller2", "0");
                fx.WaitFor(() => PublicElement.liveInfo.is_live == 0);
            }
            finally
            {
                ShopFixture.Post("myshop/topclear", auth("seller2"));
                // Auto-play is restored for the other tests.
                fx.Ui(() => { PublicElement.writeIsAutoPlayLive(true); return 0; });
            }
        }

        [Fact]
        public void Sort_RefusesPositionOutOfRange_MovesUpWhileLive()
        {
            withForm(form =>
            {
                string[] order = ids(form).Split(',');
                // With 3 items, "4" and "0" are refused (the range is 1 to 3). "2" then moves row
                // 0 down, so a,b,c becomes b,a,c.
                sort(form, 0, "4", "0", "2");
                string local = string.Join(",", order[1], order[0], order[2]);
                Assert.Equal(local, ids(form));
                Assert.Contains(fx.Boxes, b => b.Contains("插入的位置不能大于商品总数3或小于1"));

                click(form, "开播Button_Click");
                fx.WaitFor(() => online(form) && ids(form) == local);
                // While live, row 2 (c) moves to position 1, which gives c,b,a.
                sort(form, 2, "1");
                fx.WaitFor(() => ids(form) == string.Join(",", order[2], order[1], order[0]));
                // Leaving the live asks for confirmation and then empties the list.
                yes(() => ShopFixture.Call(form, "LeaveLive", new object[] { null }));
                fx.WaitFor(() => !online(form) && ids(form) == "");
            });
        }

        [Fact]
        public void Removal_BeforeLiveStaysLocal_FocusTakesTheNextRow()
        {
            withForm(form =>
            {
                string[] order = ids(form).Split(',');
                yes(() => { rows(form).Items[1].Focused = true; ShopFixture.Call(form, "删除ToolStripMenuItem_Click", null, EventArgs.Empty); });
                Assert.Equal(order[0] + "," + order[2], ids(form));
                // After the middle row is removed, focus goes to the next row, now at index 1.
                Assert.Equal(1, fx.Ui(() => rows(form).FocusedItem.Index));
                // No row is focused explicitly here, so the delete acts on the focused row
                // order[2]. Focus then falls back to index 0.
                yes(() => ShopFixture.Call(form, "删除ToolStripMenuItem_Click", null, EventArgs.Empty));
                Assert.Equal(order[0], ids(form));
                Assert.Equal(0, fx.Ui(() => rows(form).FocusedItem.Index));
                // Removals made before going live never reach the server list.
                Assert.Empty(JObject.Parse(ShopFixture.Post("myshop/itemlive", auth("seller2")))["list"]);
            });
        }

        [Fact]
        public void Settings_AutoStartLiveNotificationAutoPlay_ToggleTheRegistry()
        {
            string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            // Each setting is toggled twice, so it ends as it started.
            for (int i = 0; i < 2; i++)
            {
                bool was = fx.Ui(() => PublicElement.hasAutoStart());
                menu("autoStartToolStripMenuItem_Click");
                string cmd = Registry.CurrentUser.OpenSubKey(run)?.GetValue("SolriLor") as string;
                // The Run entry exists only while auto-start is on, and it starts the app hidden.
                Assert.Equal(!was, cmd != null && cmd.EndsWith(" -hide"));
                Assert.Equal(!was, fx.Ui(() => ShopFixture.Field<ToolStripMenuItem>(fx.Main, "autoStartToolStripMenuItem").Checked));
            }
            foreach (var (item, value) in new[] { ("liveNotificationToolStripMenuItem", "isLiveNotification"), ("autoPlayLiveToolStripMenuItem", "isAutoPlayLive") })
            {
                for (int i = 0; i < 2; i++)
                {
                    // A missing key counts as "1", that is, on.
                    bool was = (PublicElement.regedit.ReadRegeditKey(value) ?? "1").Equals("1");
                    menu(item + "_Click");
                    Assert.Equal(was ? "0" : "1", PublicElement.regedit.ReadRegeditKey(value));
                    Assert.Equal(!was, fx.Ui(() => ShopFixture.Field<ToolStripMenuItem>(fx.Main, item).Checked));
                }
            }
        }
    }
}
