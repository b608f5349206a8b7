using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Pellerio;

namespace SolriLor
{
    /// <summary>
    /// 主窗口：搜索、分类、热搜、商品和店铺列表，以及各功能菜单
    /// </summary>
    public partial class MainForm : Form
    {
        public static MainForm form { get; private set; }

        /// <summary>
        /// 当前用户，未登录时是一个空用户（isLogin为false），每个请求都会读取它
        /// </summary>
        public static User myUser { get; set; } = newUser();

        /// <summary>
        /// 网页消息链接启动但尚未登录时，登录后再打开会话
        /// </summary>
        private bool webMSGPending = false;

        public MainForm(string cmdline)
        {
            InitializeComponent();
            // Set before anything else so other forms can reach the main window through
            // MainForm.form.
            form = this;
            this.Text = PublicElement.WINTITLE;
            // 开机自启动时以 -hide 启动，窗口最小化
            if (cmdline == "-hide")
            {
                this.WindowState = FormWindowState.Minimized;
            }
            PublicElement.readHistorySearch(searchComboBox);
            setLoginMenu();
            if (cmdline == "webMSG")
            {
                // The link session is opened only after Load, once login state is known.
                webMSGPending = true;
            }
        }

        private static User newUser()
        {
            User user = new User();
            user.initial();
            return user;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            autoStartToolStripMenuItem.Checked = PublicElement.hasAutoStart();
            liveNotificationToolStripMenuItem.Checked = PublicElement.ReadIsLiveNotification();
            autoPlayLiveToolStripMenuItem.Checked = PublicElement.ReadIsAutoPlayLive();
            // The socket connects before login so messages can arrive anonymously. InitializeLogin
            // binds it later.
            MsgControl.webSocketCon.connect(false);
            getItemLive();
            getItemList();
            // This runs after the list requests start. It must run before the pending-link check,
            // because that check reads the isLogin it sets.
            restoreLogin();
            // 恢复保存的登录时，等token更新后由InitializeLogin打开
            if (webMSGPending && !myUser.isLogin)
            {
                openWebMSG();
            }
        }

        #region 登录
        /// <summary>
        /// 登录成功后初始化用户
        /// </summary>
        public void InitializeLogin(User user)
        {
            myUser = user;
            myUser.isLogin = true;
            MSSound.login();
            setLoginMenu();
            // The anonymous connection from startup is reused or reopened, then bound to the new
            // user.
            MsgControl.webSocketCon.connect(false);
            MsgControl.webSocketCon.bind();
            startMsgTimer();
            // Shop info is fetched only for users who have opened a shop (isseller not -1).
            if (myUser.isseller != -1)
            {
                getShopInfo(null);
            }
            // 登录窗口先关闭，再弹出后续窗口
            BeginInvoke(new Action(() =>
            {
                // The profile-completion dialog is modal, so a pending web session opens only
                // after it closes.
                if (myUser.isPerfect == -1)
                {
                    new PerfectUserInfoForm(myUser).ShowDialog();
                }
                if (webMSGPending)
                {
                    openWebMSG();
                }
            }));
        }

        /// <summary>
        /// 用保存的登录信息恢复会话：先更新授权token，再获取用户信息；token被拒绝时（前台自动登录）请用户输入密码
        /// </summary>
        private void restoreLogin()
        {
            Dictionary<string, string> info = PublicElement.readLoginInfo();
            if (info == null || String.IsNullOrEmpty(info["token"]))
            {
                return;
            }
            // The saved token goes into myUser and isLogin is set before getToken runs, because
            // each request reads the current user.
            myUser.uid = info["uid"];
            myUser.username = info["username"];
            myUser.access_token = info["token"];
            myUser.isLogin = true;
            myUser.getToken((cbData) =>
            {
                User.RefreshToken token = null;
                try
                {
                    token = JsonConvert.DeserializeObject<User.RefreshToken>(cbData.content);
                }
                catch
                {
                }
                // The user is reset before the reply is checked, so an unreadable reply or a
                // refused token leaves the app logged out. Only the success branch and the
                // password dialog log in again.
                myUser = newUser();
                if (token == null)
                {
                    return;
                }
                if (token.errno == 0)
                {
                    myUser.uid = info["uid"];
                    myUser.username = info["username"];
                    myUser.access_token = token.access_token;
                    myUser.isLogin = true;
                    PublicElement.writeLoginInfo(info["username"], info["uid"], token.access_token);
                    // InitializeLogin runs only after the user info arrives. If that request
                    // fails, the token is saved but no login setup happens.
                    invalid_getMyInfo(() => InitializeLogin(myUser));
                    return;
                }
                // A token reply with nonzero errno is treated as rejected: the user is asked for
                // the password for the saved username.
                ResetTokenForm resetTokenForm = new ResetTokenForm(info["username"]);
                if (resetTokenForm.ShowDialog() == DialogResult.OK)
                {
                    // Whatever myUser holds once the dialog returns OK is what gets saved and
                    // passed to InitializeLogin.
                    PublicElement.writeLoginInfo(myUser.username, myUser.uid, myUser.access_token);
                    InitializeLogin(myUser);
                }
            });
        }

        /// <summary>
        /// 打开登录窗口
        /// </summary>
        public void wxLogin()
        {
            new User_LoginForm().ShowDialog();
        }

        private void logout()
        {
            // The timer is stopped first so no message check runs with the user being logged out.
            msgTimer.Stop();
            MsgControl.clearChatList();
            MsgControl.clearNewMsgList();
            MsgControl.closeMsgSessionForm();
            PublicElement.delLoginInfo();
            myUser = newUser();
            // 重新连接，结束与注销用户的绑定
            MsgControl.webSocketCon.close();
            MsgControl.webSocketCon.connect(false);
            setLoginMenu();
            MessageBox.Show("已注销登录。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void setLoginMenu()
        {
            loginToolStripMenuItem.Text = myUser.isLogin ? "注销(&O)" : "登录(&L)";
            this.Text = myUser.isLogin ? String.Format("{0} - {1}", PublicElement.WINTITLE, myUser.username) : PublicElement.WINTITLE;
            // These menus need a logged-in user and are disabled while logged out.
            foreach (ToolStripItem mi in new ToolStripItem[] { myInfoToolStripMenuItem, addressToolStripMenuItem, myOrdersToolStripMenuItem, msgMenu, shopMenu })
            {
                mi.Enabled = myUser.isLogin;
            }
        }

        /// <summary>
        /// 重新获取用户信息，完成后执行act
        /// </summary>
        public void invalid_getMyInfo(Action act = null)
        {
            myUser.getMyInfo(cbMethod: (cbData) =>
            {
                try
                {
                    User user = JsonConvert.DeserializeObject<User>(cbData.content);
                    if (user == null || user.errno != 0)
                    {
                        MessageBox.Show(user?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // 用户信息中可能不带授权信息，沿用当前的
                    user.uid = String.IsNullOrEmpty(user.uid) ? myUser.uid : user.uid;
                    user.username = String.IsNullOrEmpty(user.username) ? myUser.username : user.username;
                    user.access_token = String.IsNullOrEmpty(user.access_token) ? myUser.access_token : user.access_token;
                    // A missing shop keeps the shop already fetched, so a refresh does not drop
                    // it.
                    user.shop = user.shop ?? myUser.shop;
                    user.isLogin = true;
                    myUser = user;
                    act?.Invoke();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }
        #endregion

        #region 店铺
        /// <summary>
        /// 重新获取店铺信息，完成后执行act
        /// </summary>
        public void getShopInfo(Action act)
        {
            Shop.getShopInfo(cbShopInfo, act);
        }

        public void cbShopInfo(AsyncRequest.CallBackData cbData)
        {
            try
            {
                Shop.ShopInfo shop = JsonConvert.DeserializeObject<Shop.ShopInfo>(cbData.content);
                if (shop == null || shop.errno != 0)
                {
                    MessageBox.Show(shop?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                myUser.shop = shop;
                (cbData.moreData as Action)?.Invoke();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 获取开店协议
        /// </summary>
        public void getRegshopptc(Action<string> act)
        {
            myUser.getShopAgreement((cbData) =>
            {
                try
                {
                    User.ShopAgreement agreement = JsonConvert.DeserializeObject<User.ShopAgreement>(cbData.content);
                    // A missing agreement becomes an empty string, so the register form still
                    // opens.
                    act?.Invoke(agreement?.regshopptc ?? "");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }
        #endregion

        #region 商品、分类、热搜、店铺列表
        /// <summary>
        /// 打开商品详情
        /// </summary>
        public void getItemDetail(string itemId)
        {
            ClassMembers.getItemDetail(itemId, (cbData) =>
            {
                try
                {
                    ClassMembers.ItemDetail item = JsonConvert.DeserializeObject<ClassMembers.ItemDetail>(cbData.content);
                    if (item == null || item.errno != 0)
                    {
                        MessageBox.Show(item?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    new ItemDetailForm(item).ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }

        private void getItemList(string cateId = "", string searchKey = "", string shopid = "")
        {
            ClassMembers.getItemList(cateId, searchKey, "", shopid, "", null, cbItemList);
        }

        private void search(string kw)
        {
            // The trimmed keyword is both saved to history and searched, so the two stay the same.
            kw = kw.Trim();
            if (kw == "")
            {
                MessageBox.Show("请输入搜索关键词！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                searchComboBox.Focus();
                return;
            }
            PublicElement.writeHistorySearch(kw, searchComboBox);
            getItemList(searchKey: kw);
        }

        /// <summary>
        /// 解析列表回复，错误时提示并返回null
        /// </summary>
        private T parseList<T>(AsyncRequest.CallBackData cbData) where T : ClassMembers.Json_Errmsg
        {
            // Both an errno reply and a parse exception show a message and return null. Callers
            // stop on null and leave the list as it was.
            try
            {
                T json = JsonConvert.DeserializeObject<T>(cbData.content);
                if (json == null || json.errno != 0)
                {
                    MessageBox.Show(json?.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                return json;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 显示列表，没有内容时提示“无”
        /// </summary>
        private void showList(List<ListViewItem> items, string[,] columns, string name, bool history)
        {
            if (items.Count < 1)
            {
                // Speech failure is ignored so the empty list is still shown.
                try
                {
                    PublicElement.tts.speak("无");
                }
                catch
                {
                }
            }
            msListView1.setRange(items.ToArray(), 0, history, true, msListView1.arrayToColumns(columns), name);
        }

        private void cbItemList(AsyncRequest.CallBackData cbData)
        {
            ClassMembers.Item json = parseList<ClassMembers.Item>(cbData);
            if (json == null) return;
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ClassMembers.Item.List item in json.list ?? new ClassMembers.Item.List[0])
            {
                ListViewItem lvi = new ListViewItem(item.name);
                lvi.SubItems.Add("￥" + item.price);
                lvi.SubItems.Add(item.soldnum);
                lvi.SubItems.Add(item.shop?.name);
                lvi.Tag = item;
                items.Add(lvi);
            }
            // This runs before showList, so the displayed list includes whatever makePage adds to
            // items.
            FYPager.makePage(items, json.pager, cbData, typeof(ClassMembers.Item));
            // Page flips are not pushed to history, so Backspace returns to the list shown before
            // paging, not to the previous page.
            showList(items, new string[,] { { "商品名称", "300" }, { "价格", "80" }, { "已售", "60" }, { "店铺", "150" } }, "商品列表", !isPageData(cbData));
        }

        private void cbShopList(AsyncRequest.CallBackData cbData)
        {
            ClassMembers.ShopList json = parseList<ClassMembers.ShopList>(cbData);
            if (json == null) return;
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ClassMembers.ShopList.List shop in json.list ?? new ClassMembers.ShopList.List[0])
            {
                ListViewItem lvi = new ListViewItem(shop.name);
                lvi.SubItems.Add(shop.username);
                lvi.SubItems.Add(shop.itemCount);
                lvi.Tag = shop;
                items.Add(lvi);
            }
            FYPager.makePage(items, json.pager, cbData, typeof(ClassMembers.ShopList));
            showList(items, new string[,] { { "店铺名称", "250" }, { "店主", "150" }, { "商品数", "80" } }, "店铺列表", !isPageData(cbData));
        }

        private void cbCategoryList(AsyncRequest.CallBackData cbData)
        {
            ClassMembers.Category json = parseList<ClassMembers.Category>(cbData);
            if (json == null) return;
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ClassMembers.Category.List cate in json.list ?? new ClassMembers.Category.List[0])
            {
                ListViewItem lvi = new ListViewItem(cate.name);
                lvi.SubItems.Add(cate.desc);
                lvi.Tag = cate;
                items.Add(lvi);
            }
            // Categories and hot searches have no pager and always push a history entry.
            showList(items, new string[,] { { "分类", "200" }, { "描述", "300" } }, "商品分类", true);
        }

        private void cbHotSearchKey(AsyncRequest.CallBackData cbData)
        {
            ClassMembers.HotSearchKey json = parseList<ClassMembers.HotSearchKey>(cbData);
            if (json == null) return;
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ClassMembers.HotSearchKey.List key in json.list ?? new ClassMembers.HotSearchKey.List[0])
            {
                ListViewItem lvi = new ListViewItem(key.searchkey);
                lvi.Tag = key;
                items.Add(lvi);
            }
            showList(items, new string[,] { { "热门搜索", "300" } }, "热门搜索", true);
        }

        /// <summary>
        /// 翻页得到的数据不压入历史
        /// </summary>
        private bool isPageData(AsyncRequest.CallBackData cbData)
        {
            // Only replies requested with an FYPager as moreData count as page data.
            return cbData.moreData is FYPager;
        }

        private void enter()
        {
            object obj = msListView1.FocusedItem?.Tag;
            if (obj is ClassMembers.Item.List)
            {
                getItemDetail((obj as ClassMembers.Item.List).id);
            }
            else if (obj is ClassMembers.ShopList.List)
            {
                getItemList(shopid: (obj as ClassMembers.ShopList.List).id);
            }
            else if (obj is ClassMembers.Category.List)
            {
                getItemList(cateId: (obj as ClassMembers.Category.List).id);
            }
            else if (obj is ClassMembers.HotSearchKey.List)
            {
                search((obj as ClassMembers.HotSearchKey.List).searchkey);
            }
            else if (obj is FYPager)
            {
                FYPager pager = obj as FYPager;
                if (pager is SkipPager)
                {
                    MSSound.start();
                    // Cancelling the page-number prompt returns before any request is sent.
                    if (!(pager as SkipPager).inputPage()) return;
                }
                else
                {
                    MSSound.navigation();
                }
                // Only ShopList pagers go to cbShopList. Every other pager type is shown as an
                // item list.
                Action<AsyncRequest.CallBackData> cb = pager.type == typeof(ClassMembers.ShopList) ? new Action<AsyncRequest.CallBackData>(cbShopList) : cbItemList;
                // The pager is passed as moreData, so isPageData sees this reply as a page flip.
                PublicElement.submit(pager.callbackData.currentUrl, pager.pm, true, cb, true, pager);
            }
        }

        private void msListView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress keeps Enter and Backspace from also reaching the list view's
                // default handling.
                e.SuppressKeyPress = true;
                enter();
            }
            else if (e.KeyCode == Keys.Back)
            {
                e.SuppressKeyPress = true;
                msListView1.historyBack();
            }
        }

        private void msListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            enter();
        }

        private void searchComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                search(searchComboBox.Text);
            }
            else if (e.KeyCode == Keys.Delete && e.Shift)
            {
                e.SuppressKeyPress = true;
                deleteHistoryToolStripMenuItem_Click(null, EventArgs.Empty);
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            search(searchComboBox.Text);
        }

        private void deleteHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (searchComboBox.Text.Trim() == "") return;
            PublicElement.deleteHistorySearch(searchComboBox.Text.Trim(), searchComboBox);
        }

        private void clearHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否清空所有搜索记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            PublicElement.deleteAllHistorySearch(searchComboBox);
        }

        private void allItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getItemList();
        }

        private void categoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassMembers.getCategoryList(cbCategoryList);
        }

        private void hotSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassMembers.getHotSearchKey(cbHotSearchKey);
        }

        private void shopListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassMembers.getShopList(cbMethod: cbShopList);
        }
        #endregion

        #region 菜单
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myUser.isLogin)
            {
                if (MessageBox.Show("是否注销当前登录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    logout();
                }
                return;
            }
            wxLogin();
        }

        private void myInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            invalid_getMyInfo(() => new MyInfoForm().ShowDialog());
        }

        private void addressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AddressmanagerForm().ShowDialog();
        }

        private void myOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MyBuyForm1.show(true);
        }

        private void msgCenterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MsgControl.openMsgSession(true);
        }

        private void newMsgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MsgControl.extractNewMsg();
        }

        private void contactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ContactListForm1().ShowDialog();
        }

        private void shopInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 从未开过店的用户先阅读开店协议并注册店铺
            if (myUser.isseller == -1)
            {
                getRegshopptc((regshopptc) => new Shop_RegisterForm(regshopptc).ShowDialog());
                return;
            }
            getShopInfo(() => new Shop_Info().ShowDialog());
        }

        private void itemManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ItemManagerForm().ShowDialog();
        }

        private void soldItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SoldItemForm().ShowDialog();
        }

        private void billsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new BillsListForm().ShowDialog();
        }

        private void liveItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LiveItemManagerForm.showForm();
        }

        private void playLiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(LivePlayer.url))
            {
                MessageBox.Show("当前没有直播。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            LivePlayer.showPlayWindow();
        }

        private void stopLiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LivePlayer.stop();
        }

        private void upVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LivePlayer.upVolume();
        }

        private void downVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LivePlayer.downVolume();
        }

        private void muteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LivePlayer.mute();
        }

        private void livePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LivePlayer.showForm(LivePlayer.pageUrl);
        }

        private void autoStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PublicElement.hasAutoStart())
                PublicElement.delAutoStart();
            else
                PublicElement.setAutoStartup();
            // The checkbox is re-read from the actual setting, so it shows whether the toggle took
            // effect.
            autoStartToolStripMenuItem.Checked = PublicElement.hasAutoStart();
        }

        private void liveNotificationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PublicElement.writeIsLiveNotification(!PublicElement.ReadIsLiveNotification());
            // The checkbox is re-read after writing, so it shows the stored value, not the
            // intended one.
            liveNotificationToolStripMenuItem.Checked = PublicElement.ReadIsLiveNotification();
        }

        private void autoPlayLiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PublicElement.writeIsAutoPlayLive(!PublicElement.ReadIsAutoPlayLive());
            autoPlayLiveToolStripMenuItem.Checked = PublicElement.ReadIsAutoPlayLive();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 消息与直播
        /// <summary>
        /// 按消息提醒方式提醒
        /// </summary>
        public void msgReminder(string text)
        {
            PublicElement.MSGReminderMode.ReminderMode mode = PublicElement.MSGReminderMode.mode;
            // ttsSoundReminder meets both conditions, so the sound plays and then the text is
            // spoken.
            if (mode == PublicElement.MSGReminderMode.ReminderMode.soundReminder || mode == PublicElement.MSGReminderMode.ReminderMode.ttsSoundReminder)
            {
                MSSound.notify();
            }
            if (mode == PublicElement.MSGReminderMode.ReminderMode.ttsReminder || mode == PublicElement.MSGReminderMode.ReminderMode.ttsSoundReminder)
            {
                // Speech errors are ignored so a reminder can never break the caller.
                try
                {
                    PublicElement.tts.speak(text, false);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 按当前用户设置的间隔（秒）检查新消息，0为不检查
        /// </summary>
        public void startMsgTimer()
        {
            // Stopping first lets this be called again after a settings change without leaving the
            // old interval running.
            msgTimer.Stop();
            int interval = PublicElement.readMSGTimerInterval(myUser.uid);
            // A negative stored value falls back to the default. Zero, or no logged-in user,
            // leaves the timer stopped.
            if (interval < 0) interval = MsgSettingForm.DEFAULT_INTERVAL;
            if (!myUser.isLogin || interval == 0) return;
            // Seconds to milliseconds. For example, 30 becomes 30000, and the setting form's
            // maximum of 3600 becomes 3600000.
            msgTimer.Interval = interval * 1000;
            msgTimer.Start();
        }

        private void msgTimer_Tick(object sender, EventArgs e)
        {
            myUser.msgCheck((cbData) =>
            {
                // Failed checks are ignored and the timer keeps running, so a bad reply produces
                // no prompt.
                try
                {
                    User.MsgCheck check = JsonConvert.DeserializeObject<User.MsgCheck>(cbData.content);
                    if (check != null && check.errno == 0 && check.hasNewMsg)
                    {
                        msgReminder("您有新消息");
                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// 获取直播信息
        /// </summary>
        private void getItemLive()
        {
            ClassMembers.getItemLive((cbData) =>
            {
                try
                {
                    ClassMembers.NewLiveItem live = JsonConvert.DeserializeObject<ClassMembers.NewLiveItem>(cbData.content);
                    if (live != null && live.errno == 0)
                    {
                        setLive(live);
                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// 更新直播信息，通知订阅者；开播时按设置提醒和自动播放
        /// </summary>
        public void setLive(ClassMembers.NewLiveItem live)
        {
            // The info is stored and subscribers are notified for every state. The reminder and
            // auto-play happen only when is_live is 1.
            PublicElement.setLiveInfo(live);
            PublicElement.liveDelegate?.Invoke(live);
            if (live.is_live == 1 && PublicElement.ReadIsLiveNotification())
            {
                msgReminder("直播开始了");
            }
            if (live.is_live == 1 && PublicElement.ReadIsAutoPlayLive())
            {
                LivePlayer.liveFocusPlay();
            }
        }

        /// <summary>
        /// 打开网页链接传来的会话
        /// </summary>
        private void openWebMSG()
        {
            // While logged out, webMSGPending stays true, so InitializeLogin opens the session
            // after the login dialog succeeds.
            if (!myUser.isLogin)
            {
                wxLogin();
                return;
            }
            // The flag is cleared before reading, so a later login does not open the same session
            // again.
            webMSGPending = false;
            ClassMembers.NewMsg msg = PublicElement.readWebMSGInfo();
            PublicElement.writeWebMSGInfo();
            if (msg != null)
            {
                MsgControl.openChatForm(msg.touid, msg.tousername);
            }
        }

        /// <summary>
        /// 接收另一个实例通过 WM_COPYDATA 传来的参数
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Win32API.WM_COPYDATA)
            {
                Win32API.COPYDATASTRUCT cds = (Win32API.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(Win32API.COPYDATASTRUCT));
                // A minimized window is restored before Activate, so the second launch brings it
                // into view.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                this.Activate();
                // Other messages are ignored, but the window is still restored and activated for
                // any WM_COPYDATA.
                if (cds.lpData == "webMSG")
                {
                    webMSGPending = true;
                    // The call is queued instead of made here, so any login or chat dialog opens
                    // outside this message handler.
                    BeginInvoke(new Action(openWebMSG));
                }
            }
            // Every message, including WM_COPYDATA, still reaches the base handler.
            base.WndProc(ref m);
        }
        #endregion

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped before the socket closes, so no check runs during shutdown.
            msgTimer.Stop();
            MsgControl.webSocketCon.close();
            MsgControl.clearChatList();
            MsgControl.closeMsgSessionForm();
        }
    }
}
