namespace SolriLor
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.accountMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browseMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.allItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hotSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shopListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.myOrdersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.msgMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.msgCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMsgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.shopInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.soldItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.billsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.playLiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopLiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.muteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.livePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.autoStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveNotificationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoPlayLiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchLabel = new System.Windows.Forms.Label();
            this.searchComboBox = new System.Windows.Forms.ComboBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.msListView1 = new Pellerio.MSListView();
            this.msgTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.accountMenu,
            this.browseMenu,
            this.buyMenu,
            this.msgMenu,
            this.shopMenu,
            this.liveMenu,
            this.settingsMenu});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // accountMenu
            // 
            this.accountMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.myInfoToolStripMenuItem,
            this.addressToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.accountMenu.Name = "accountMenu";
            this.accountMenu.Text = "账户(&A)";
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Text = "登录(&L)";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // myInfoToolStripMenuItem
            // 
            this.myInfoToolStripMenuItem.Name = "myInfoToolStripMenuItem";
            this.myInfoToolStripMenuItem.Text = "我的资料(&I)";
            this.myInfoToolStripMenuItem.Click += new System.EventHandler(this.myInfoToolStripMenuItem_Click);
            // 
            // addressToolStripMenuItem
            // 
            this.addressToolStripMenuItem.Name = "addressToolStripMenuItem";
            this.addressToolStripMenuItem.Text = "收货地址(&D)";
            this.addressToolStripMenuItem.Click += new System.EventHandler(this.addressToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "退出(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // browseMenu
            // 
            this.browseMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allItemsToolStripMenuItem,
            this.categoryToolStripMenuItem,
            this.hotSearchToolStripMenuItem,
            this.shopListToolStripMenuItem,
            this.deleteHistoryToolStripMenuItem,
            this.clearHistoryToolStripMenuItem});
            this.browseMenu.Name = "browseMenu";
            this.browseMenu.Text = "浏览(&B)";
            // 
            // allItemsToolStripMenuItem
            // 
            this.allItemsToolStripMenuItem.Name = "allItemsToolStripMenuItem";
            this.allItemsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2)));
            this.allItemsToolStripMenuItem.Text = "全部商品(&A)";
            this.allItemsToolStripMenuItem.Click += new System.EventHandler(this.allItemsToolStripMenuItem_Click);
            // 
            // categoryToolStripMenuItem
            // 
            this.categoryToolStripMenuItem.Name = "categoryToolStripMenuItem";
            this.categoryToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3)));
            this.categoryToolStripMenuItem.Text = "商品分类(&C)";
            this.categoryToolStripMenuItem.Click += new System.EventHandler(this.categoryToolStripMenuItem_Click);
            // 
            // hotSearchToolStripMenuItem
            // 
            this.hotSearchToolStripMenuItem.Name = "hotSearchToolStripMenuItem";
            this.hotSearchToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4)));
            this.hotSearchToolStripMenuItem.Text = "热门搜索(&H)";
            this.hotSearchToolStripMenuItem.Click += new System.EventHandler(this.hotSearchToolStripMenuItem_Click);
            // 
            // shopListToolStripMenuItem
            // 
            this.shopListToolStripMenuItem.Name = "shopListToolStripMenuItem";
            this.shopListToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F6)));
            this.shopListToolStripMenuItem.Text = "店铺列表(&S)";
            this.shopListToolStripMenuItem.Click += new System.EventHandler(this.shopListToolStripMenuItem_Click);
            // 
            // deleteHistoryToolStripMenuItem
            // 
            this.deleteHistoryToolStripMenuItem.Name = "deleteHistoryToolStripMenuItem";
            this.deleteHistoryToolStripMenuItem.Text = "删除此搜索记录(&D)";
            this.deleteHistoryToolStripMenuItem.Click += new System.EventHandler(this.deleteHistoryToolStripMenuItem_Click);
            // 
            // clearHistoryToolStripMenuItem
            // 
            this.clearHistoryToolStripMenuItem.Name = "clearHistoryToolStripMenuItem";
            this.clearHistoryToolStripMenuItem.Text = "清空搜索记录(&E)";
            this.clearHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearHistoryToolStripMenuItem_Click);
            // 
            // buyMenu
            // 
            this.buyMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myOrdersToolStripMenuItem});
            this.buyMenu.Name = "buyMenu";
            this.buyMenu.Text = "购物(&G)";
            // 
            // myOrdersToolStripMenuItem
            // 
            this.myOrdersToolStripMenuItem.Name = "myOrdersToolStripMenuItem";
            this.myOrdersToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.myOrdersToolStripMenuItem.Text = "我的订单(&M)";
            this.myOrdersToolStripMenuItem.Click += new System.EventHandler(this.myOrdersToolStripMenuItem_Click);
            // 
            // msgMenu
            // 
            this.msgMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.msgCenterToolStripMenuItem,
            this.newMsgToolStripMenuItem,
            this.contactToolStripMenuItem});
            this.msgMenu.Name = "msgMenu";
            this.msgMenu.Text = "消息(&M)";
            // 
            // msgCenterToolStripMenuItem
            // 
            this.msgCenterToolStripMenuItem.Name = "msgCenterToolStripMenuItem";
            this.msgCenterToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7)));
            this.msgCenterToolStripMenuItem.Text = "消息中心(&C)";
            this.msgCenterToolStripMenuItem.Click += new System.EventHandler(this.msgCenterToolStripMenuItem_Click);
            // 
            // newMsgToolStripMenuItem
            // 
            this.newMsgToolStripMenuItem.Name = "newMsgToolStripMenuItem";
            this.newMsgToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8)));
            this.newMsgToolStripMenuItem.Text = "查看新消息(&N)";
            this.newMsgToolStripMenuItem.Click += new System.EventHandler(this.newMsgToolStripMenuItem_Click);
            // 
            // contactToolStripMenuItem
            // 
            this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
            this.contactToolStripMenuItem.Text = "联系客服(&K)";
            this.contactToolStripMenuItem.Click += new System.EventHandler(this.contactToolStripMenuItem_Click);
            // 
            // shopMenu
            // 
            this.shopMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shopInfoToolStripMenuItem,
            this.itemManagerToolStripMenuItem,
            this.soldItemToolStripMenuItem,
            this.billsToolStripMenuItem,
            this.liveItemToolStripMenuItem});
            this.shopMenu.Name = "shopMenu";
            this.shopMenu.Text = "店铺(&S)";
            // 
            // shopInfoToolStripMenuItem
            // 
            this.shopInfoToolStripMenuItem.Name = "shopInfoToolStripMenuItem";
            this.shopInfoToolStripMenuItem.Text = "我的店铺(&I)";
            this.shopInfoToolStripMenuItem.Click += new System.EventHandler(this.shopInfoToolStripMenuItem_Click);
            // 
            // itemManagerToolStripMenuItem
            // 
            this.itemManagerToolStripMenuItem.Name = "itemManagerToolStripMenuItem";
            this.itemManagerToolStripMenuItem.Text = "商品管理(&G)";
            this.itemManagerToolStripMenuItem.Click += new System.EventHandler(this.itemManagerToolStripMenuItem_Click);
            // 
            // soldItemToolStripMenuItem
            // 
            this.soldItemToolStripMenuItem.Name = "soldItemToolStripMenuItem";
            this.soldItemToolStripMenuItem.Text = "已售订单(&O)";
            this.soldItemToolStripMenuItem.Click += new System.EventHandler(this.soldItemToolStripMenuItem_Click);
            // 
            // billsToolStripMenuItem
            // 
            this.billsToolStripMenuItem.Name = "billsToolStripMenuItem";
            this.billsToolStripMenuItem.Text = "资金管理(&B)";
            this.billsToolStripMenuItem.Click += new System.EventHandler(this.billsToolStripMenuItem_Click);
            // 
            // liveItemToolStripMenuItem
            // 
            this.liveItemToolStripMenuItem.Name = "liveItemToolStripMenuItem";
            this.liveItemToolStripMenuItem.Text = "直播卖货(&L)";
            this.liveItemToolStripMenuItem.Click += new System.EventHandler(this.liveItemToolStripMenuItem_Click);
            // 
            // liveMenu
            // 
            this.liveMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playLiveToolStripMenuItem,
            this.stopLiveToolStripMenuItem,
            this.upVolumeToolStripMenuItem,
            this.downVolumeToolStripMenuItem,
            this.muteToolStripMenuItem,
            this.livePageToolStripMenuItem});
            this.liveMenu.Name = "liveMenu";
            this.liveMenu.Text = "直播(&V)";
            // 
            // playLiveToolStripMenuItem
            // 
            this.playLiveToolStripMenuItem.Name = "playLiveToolStripMenuItem";
            this.playLiveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F9)));
            this.playLiveToolStripMenuItem.Text = "观看直播(&P)";
            this.playLiveToolStripMenuItem.Click += new System.EventHandler(this.playLiveToolStripMenuItem_Click);
            // 
            // stopLiveToolStripMenuItem
            // 
            this.stopLiveToolStripMenuItem.Name = "stopLiveToolStripMenuItem";
            this.stopLiveToolStripMenuItem.Text = "停止播放(&S)";
            this.stopLiveToolStripMenuItem.Click += new System.EventHandler(this.stopLiveToolStripMenuItem_Click);
            // 
            // upVolumeToolStripMenuItem
            // 
            this.upVolumeToolStripMenuItem.Name = "upVolumeToolStripMenuItem";
            this.upVolumeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.upVolumeToolStripMenuItem.Text = "增大音量(&U)";
            this.upVolumeToolStripMenuItem.Click += new System.EventHandler(this.upVolumeToolStripMenuItem_Click);
            // 
            // downVolumeToolStripMenuItem
            // 
            this.downVolumeToolStripMenuItem.Name = "downVolumeToolStripMenuItem";
            this.downVolumeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.downVolumeToolStripMenuItem.Text = "减小音量(&D)";
            this.downVolumeToolStripMenuItem.Click += new System.EventHandler(this.downVolumeToolStripMenuItem_Click);
            // 
            // muteToolStripMenuItem
            // 
            this.muteToolStripMenuItem.Name = "muteToolStripMenuItem";
            this.muteToolStripMenuItem.Text = "静音(&M)";
            this.muteToolStripMenuItem.Click += new System.EventHandler(this.muteToolStripMenuItem_Click);
            // 
            // livePageToolStripMenuItem
            // 
            this.livePageToolStripMenuItem.Name = "livePageToolStripMenuItem";
            this.livePageToolStripMenuItem.Text = "直播页面(&W)";
            this.livePageToolStripMenuItem.Click += new System.EventHandler(this.livePageToolStripMenuItem_Click);
            // 
            // settingsMenu
            // 
            this.settingsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoStartToolStripMenuItem,
            this.liveNotificationToolStripMenuItem,
            this.autoPlayLiveToolStripMenuItem});
            this.settingsMenu.Name = "settingsMenu";
            this.settingsMenu.Text = "设置(&T)";
            // 
            // autoStartToolStripMenuItem
            // 
            this.autoStartToolStripMenuItem.Name = "autoStartToolStripMenuItem";
            this.autoStartToolStripMenuItem.Text = "开机自动启动(&A)";
            this.autoStartToolStripMenuItem.Click += new System.EventHandler(this.autoStartToolStripMenuItem_Click);
            // 
            // liveNotificationToolStripMenuItem
            // 
            this.liveNotificationToolStripMenuItem.Name = "liveNotificationToolStripMenuItem";
            this.liveNotificationToolStripMenuItem.Text = "直播通知(&N)";
            this.liveNotificationToolStripMenuItem.Click += new System.EventHandler(this.liveNotificationToolStripMenuItem_Click);
            // 
            // autoPlayLiveToolStripMenuItem
            // 
            this.autoPlayLiveToolStripMenuItem.Name = "autoPlayLiveToolStripMenuItem";
            this.autoPlayLiveToolStripMenuItem.Text = "自动播放直播(&P)";
            this.autoPlayLiveToolStripMenuItem.Click += new System.EventHandler(this.autoPlayLiveToolStripMenuItem_Click);
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new System.Drawing.Point(12, 35);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(53, 12);
            this.searchLabel.TabIndex = 1;
            this.searchLabel.Text = "搜索(&F)：";
            // 
            // searchComboBox
            // 
            this.searchComboBox.AccessibleName = "搜索商品";
            this.searchComboBox.Location = new System.Drawing.Point(70, 31);
            this.searchComboBox.Name = "searchComboBox";
            this.searchComboBox.Size = new System.Drawing.Size(400, 20);
            this.searchComboBox.TabIndex = 2;
            this.searchComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchComboBox_KeyDown);
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(480, 30);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(75, 23);
            this.searchButton.TabIndex = 3;
            this.searchButton.Text = "搜索(&S)";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // msListView1
            // 
            this.msListView1.AccessibleName = "商品列表";
            this.msListView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.msListView1.HideSelection = false;
            this.msListView1.Location = new System.Drawing.Point(0, 60);
            this.msListView1.MultiSelect = false;
            this.msListView1.Name = "msListView1";
            this.msListView1.Size = new System.Drawing.Size(784, 500);
            this.msListView1.TabIndex = 4;
            this.msListView1.UseCompatibleStateImageBehavior = false;
            this.msListView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.msListView1_KeyDown);
            this.msListView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.msListView1_MouseDoubleClick);
            // 
            // msgTimer
            // 
            this.msgTimer.Tick += new System.EventHandler(this.msgTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.msListView1);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchComboBox);
            this.Controls.Add(this.searchLabel);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "一同选购";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem accountMenu;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addressToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem browseMenu;
        private System.Windows.Forms.ToolStripMenuItem allItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem categoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hotSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shopListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buyMenu;
        private System.Windows.Forms.ToolStripMenuItem myOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem msgMenu;
        private System.Windows.Forms.ToolStripMenuItem msgCenterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newMsgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shopMenu;
        private System.Windows.Forms.ToolStripMenuItem shopInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem soldItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itemManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem billsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveMenu;
        private System.Windows.Forms.ToolStripMenuItem playLiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopLiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upVolumeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downVolumeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem muteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem livePageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsMenu;
        private System.Windows.Forms.ToolStripMenuItem autoStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveNotificationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoPlayLiveToolStripMenuItem;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.ComboBox searchComboBox;
        private System.Windows.Forms.Button searchButton;
        private Pellerio.MSListView msListView1;
        private System.Windows.Forms.Timer msgTimer;
    }
}
