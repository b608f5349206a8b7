using System.Linq;
using System.Windows.Forms;
using Pellerio;
using Xunit;

namespace Pellerio.Tests
{
    /// <summary>
    /// The history rules that the list pages of SolriLor rest on: going into a list and back.
    /// </summary>
    public class ListControlTests
    {
        static ListViewItem[] items(params string[] texts) => texts.Select(t => new ListViewItem(t)).ToArray();
        static string texts(MSListView lv) => string.Join(",", lv.Items.Cast<ListViewItem>().Select(i => i.Text));

        [Fact]
        public void ListViewSetRangeSavesTheShownListAndHistoryBackRestoresIt() => UiThread.Run(() =>
        {
            var lv = new MSListView();
            lv.CreateControl();
            lv.setRange(items("我的订单", "我的店铺", "消息中心"), 2, accessibleName: "主菜单", sound: false, moreData: "menu");
            // Index 5 lies past the two items, and the first item is then selected.
            lv.setRange(items("订单1", "订单2"), 5, columns: lv.arrayToColumns(new string[,] { { "订单", "200" }, { "状态", "80" } }),
                accessibleName: "订单列表", sound: false, moreData: "orders");
            Assert.Equal("订单1,订单2", texts(lv));
            Assert.Equal(0, lv.SelectedIndices[0]);
            Assert.Equal("orders", lv.moreData);
            Assert.Equal(2, lv.Columns.Count);

            // Back restores the items, selection, AccessibleName and moreData saved by the second
            // setRange. The first list had nothing before it, so a second back fails.
            Assert.True(lv.historyBack());
            Assert.Equal("我的订单,我的店铺,消息中心", texts(lv));
            Assert.Equal(2, lv.SelectedIndices[0]);
            Assert.Equal("主菜单", lv.AccessibleName);
            Assert.Equal("menu", lv.moreData);
            Assert.False(lv.historyBack());
        });

        [Fact]
        public void ListViewHistoryClearDropsTheSavedListsAtTheNextSetRange() => UiThread.Run(() =>
        {
            var lv = new MSListView();
            lv.setRange(items("a"), sound: false);
            lv.setRange(items("b"), sound: false);
            lv.setRange(items("c"), sound: false);
            // historyClear takes effect at the next setRange, which neither saves "c" nor keeps
            // the older lists.
            lv.historyClear();
            lv.setRange(items("d"), sound: false, moreData: "d");
            Assert.False(lv.historyBack());
            Assert.Equal("d", texts(lv));

            // With history false, the shown list "d" is not saved.
            lv.setRange(items("e"), sound: false, history: false);
            Assert.False(lv.historyBack());
        });

        [Fact]
        public void ListBoxHistoryEnterAndBackKeepListsAndSelection() => UiThread.Run(() =>
        {
            var lb = new MSListBox();
            lb.Items.AddRange(new object[] { "商品", "订单", "设置" });
            lb.SelectedIndex = 1;
            // historyEnter saves the items and selection, then empties the box.
            lb.historyEnter();
            Assert.Empty(lb.Items);
            lb.Items.AddRange(new object[] { "订单1", "订单2" });
            // An enter from the emptied box leaves no step for back to pass through. The first
            // back still returns to the order list.
            lb.historyEnter();
            lb.historyEnter();

            Assert.True(lb.historyBack());
            Assert.Equal(new object[] { "订单1", "订单2" }, lb.Items.Cast<object>());
            // Nothing was selected in the order list, so -1 comes back.
            Assert.Equal(-1, lb.SelectedIndex);
            Assert.True(lb.historyBack());
            Assert.Equal(new object[] { "商品", "订单", "设置" }, lb.Items.Cast<object>());
            Assert.Equal(1, lb.SelectedIndex);
            Assert.False(lb.historyBack());
            // A failed back leaves the current items as they are.
            Assert.Equal(3, lb.Items.Count);
        });

        class Tabs : MSTabControl
        {
            /// <summary>
            /// OnKeyDown is protected, so the subclass raises it directly.
            /// </summary>
            public KeyEventArgs key(Keys k)
            {
                var e = new KeyEventArgs(k);
                OnKeyDown(e);
                return e;
            }
        }

        [Fact]
        public void TabControlEnterMovesIntoTheTabOnlyFromTheTabStrip() => UiThread.Run(() =>
        {
            var form = new Form();
            var tabs = new Tabs { Dock = DockStyle.Fill };
            var page = new TabPage("商品");
            var box = new TextBox();
            page.Controls.Add(box);
            tabs.TabPages.Add(page);
            form.Controls.Add(tabs);
            form.Show();
            try
            {
                box.Focus();
                // With focus inside the page, Return is left unhandled for the text box.
                Assert.False(tabs.key(Keys.Return).Handled);
                tabs.Focus();
                Assert.True(tabs.Focused);
                // From the tab strip, Return is handled and moves focus into the page.
                Assert.True(tabs.key(Keys.Return).Handled);
                Assert.True(box.Focused);
            }
            finally
            {
                form.Close();
            }
        });
    }
}
