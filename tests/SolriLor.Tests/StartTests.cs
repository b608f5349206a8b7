using System;
using System.Linq;
using System.Windows.Forms;
using Pellerio;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>S0 start: behind the licence check MainForm shows the items, a seeded user logs in through User_LoginForm.</summary>
    [Collection("shop")]
    public class StartTests
    {
        private readonly ShopFixture fx;

        public StartTests(ShopFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void MainForm_LoginThroughLoginForm_FillsItemList()
        {
            MSListView list = fx.Ui(() => ShopFixture.Field<MSListView>(fx.Main, "msListView1"));
            fx.WaitFor(() => fx.Ui(() => list.Items.Count) > 0);

            fx.Login("buyer", "buyer123");
            Assert.Contains("buyer", fx.Ui(() => fx.Main.Text));
            // The login and the token after it go over HTTPS only.
            Assert.Contains("POST https://quamelin.cn/api/index/login", fx.Requests);
            Assert.DoesNotContain(fx.Requests, r => r.Contains(" http://quamelin.cn/"));

            fx.Ui(() => { list.Items.Clear(); ShopFixture.Call(fx.Main, "allItemsToolStripMenuItem_Click", null, EventArgs.Empty); return 0; });
            fx.WaitFor(() => fx.Ui(() => list.Items.Count) > 0);
            var first = fx.Ui(() => list.Items[0].Tag) as ClassMembers.Item.List;
            Assert.NotNull(first);
            Assert.False(string.IsNullOrEmpty(first.name));
        }

        /// <summary>The web-link argument quamelin:…touid=X&amp;tousername=Y is stored for the chat it opens.</summary>
        [Fact]
        public void WebLinkArgument_StoresChatTarget()
        {
            var setWebMSGInfo = typeof(MainForm).Assembly.GetType("SolriLor.Program").GetMethod("setWebMSGInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            setWebMSGInfo.Invoke(null, new object[] { "quamelin://chat/?touid=3&tousername=seller" });
            var msg = PublicElement.readWebMSGInfo();
            Assert.Equal(("3", "seller"), (msg?.touid, msg?.tousername));
            PublicElement.writeWebMSGInfo();
            Assert.Null(PublicElement.readWebMSGInfo());
        }

        /// <summary>The window handle a second instance reads is the one the first stored.</summary>
        [Fact]
        public void AppHandle_ReadsWhatWasWritten()
        {
            PublicElement.writeAPPHandle("4242");
            Assert.Equal("4242", PublicElement.readAPPHandle());
        }
    }
}
