/*
 * A details-view ListView with back navigation. setRange replaces the columns, items,
 * AccessibleName and an attached moreData value, and by default first saves the outgoing state
 * through historyGo. historyBack pops that state and reapplies it through setRange with history
 * turned off, so going back never pushes. historyClear is lazy: it only sets a flag, and the next
 * historyGo empties the stack instead of saving. Selecting an item in setItems plays the MSSound
 * navigation sound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pellerio
{
    public class MSListView : ListView
    {
        Stack historyStack = new Stack();
        /// <summary>
        /// Set by historyClear. Until the next historyGo, the stack keeps its entries and
        /// historyBack can still pop them.
        /// </summary>
        bool historyEmpty = false;

        /// <summary>
        /// 用属性存储一些简单数据，不必记录列表项
        /// </summary>
        public object moreData { get; private set; }

        public MSListView() : base()
        {

            // Double buffering, with all painting done in WM_PAINT, reduces flicker when the whole
            // list is replaced.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.EnableNotifyMessage, true);

            BackColor = Color.Wheat;
            ForeColor = Color.Black;

            FullRowSelect = true;
            View = View.Details;
        }

        /// <summary>
        /// 清除历史记录
        /// </summary>
        public void historyClear()
        {
            historyEmpty = true;    //清空历史
        }

        /// <summary>
        /// 将当前列表项压入堆栈
        /// </summary>
        /// <returns></returns>
        public bool historyGo()
        {
            // After historyClear the outgoing list is dropped rather than saved, and moreData is
            // reset, so the next list becomes the bottom of the history.
            if (historyEmpty)
            {
                historyEmpty = false;
                historyStack.Clear();
                moreData = null;
                return false;
            }

            ListViewItem[] items = getItems();
            // An empty list is not saved, so going back skips over it.
            if (items.Length < 1)
            {
                return false;
            }

            int curIndex = SelectedItems.Count > 0 ? SelectedItems[0].Index : -1;

            // If nothing was selected, the restored list will select its first item.
            if (curIndex == -1)
            {
                curIndex = 0;
            }

            // Items and columns are stored as arrays of the same objects; setRange re-adds them
            // after the list has been cleared.
            historyStack.Push(new HistoryCache(curIndex, items, getColumns(), this.AccessibleName, moreData));
            return true;
        }

        /// <summary>
        /// 回退当前列表状态
        /// </summary>
        /// <returns></returns>
        public bool historyBack()
        {
            if (historyStack.Count < 1)
            {
                return false;
            }

            HistoryCache cache = historyStack.Pop() as HistoryCache;
            // Restores the saved columns, accessible name and moreData without pushing history and
            // without taking focus, with the navigation sound on.
            setRange(cache.lvItems, cache.curIndex,
                false, false, cache.lvColumns, cache.accessible,
                true, cache.moreData);
            return true;
        }

        /// <summary>
        /// 获取列表项集
        /// </summary>
        /// <returns></returns>
        ListViewItem[] getItems()
        {
            ListViewItem[] items = new ListViewItem[this.Items.Count];
            for (int i = 0; i < this.Items.Count; i++)
            {
                items[i] = this.Items[i];
            }
            return items;
        }

        /// <summary>
        ///  设置列表项集
        /// </summary>
        /// <param name="items"></param>
        /// <param name="selIndex"></param>
        /// <param name="sound"></param>
        public void setItems(ListViewItem[] items, int selIndex = 0, bool sound = true, object moreData = null)
        {
            Items.Clear();
            Items.AddRange(items);
            // A selIndex of -1 leaves nothing selected and plays no sound. An index at or past the
            // end falls back to 0, so 5 with three items selects item 0.
            if (selIndex != -1 && items.Length > 0)
            {
                if (selIndex >= items.Length)
                {
                    selIndex = 0;
                }
                Items[selIndex].Selected = true;
                Items[selIndex].Focused = true;
                if (sound)
                {
                    MSSound.navigation();
                }
            }
            // moreData is always replaced, and becomes null when the caller passes none.
            this.moreData = moreData;
        }

        /// <summary>
        /// 获取列数据
        /// </summary>
        /// <returns></returns>
        ColumnHeader[] getColumns()
        {
            ColumnHeader[] columns = new ColumnHeader[Columns.Count];
            for (int i = 0; i < Columns.Count; i++)
            {
                columns[i] = Columns[i];
            }
            return columns;
        }

        /// <summary>
        /// 设置列表列
        /// </summary>
        /// <param name="columns"></param>
        public void setColumns(ColumnHeader[] columns)
        {
            Columns.Clear();
            Columns.AddRange(columns);
        }

        /// <summary>
        /// 用一般字符串数组定义列头
        /// </summary>
        /// <param name="szColumns"></param>
        /// <returns></returns>
        public ColumnHeader[] arrayToColumns(string[,] szColumns)
        {
            // Length of a two-dimensional array counts every cell, so halving it gives the row
            // count of an n×2 array. For {{"Name","120"},{"Size","80"}}, Length is 4, giving two
            // columns 120 and 80 pixels wide. int.Parse throws on a non-numeric width.
            int lenth = szColumns.Length / 2;
            ColumnHeader[] columns = new ColumnHeader[lenth];
            for (int i = 0; i < lenth; i++)
            {
                columns[i] = new ColumnHeader();
                columns[i].Text = szColumns[i, 0];
                columns[i].Width = int.Parse(szColumns[i, 1]);
            }
            return columns;
        }

        /// <summary>
        /// 设置范围，会清除历史，设置列为非堆栈型操作
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="selIndex"></param>
        public void setRange(ListViewItem[] listItem, int selIndex = 0, bool history = true,
            bool active = true, ColumnHeader[] columns = null, string accessibleName = "",
            bool sound = true, object moreData = null)
        {
            if (history)
            {
                // Runs before the list is cleared, so the snapshot captures the outgoing items.
                historyGo();
            }

            Items.Clear();

            // Passing null keeps the current columns.
            if (columns != null)
            {
                setColumns(columns);
            }

            // An empty name keeps the current AccessibleName, so restoring a state saved with ""
            // doesn't wipe it.
            if (accessibleName != "")
            {
                this.AccessibleName = accessibleName;
            }

            setItems(listItem, selIndex, sound, moreData);

            if (active)
            {
                // Select moves keyboard focus to the list.
                this.Select();
            }
        }

        /// <summary>
        /// One saved list state, pushed by historyGo and consumed by historyBack.
        /// </summary>
        class HistoryCache
        {
            public int curIndex { get; set; }
            public ListViewItem[] lvItems { get; set; }
            public ColumnHeader[] lvColumns { get; set; }
            public string accessible { get; set; }
            public object moreData { get; set; }
            public HistoryCache(int curIndex, ListViewItem[] items, ColumnHeader[] columns = null,
                string accName = "", object moreData = null)
            {
                this.curIndex = curIndex;
                this.lvItems = items;
                this.lvColumns = columns;
                this.accessible = accName;
                this.moreData = moreData;
            }

            public void clear()
            {

            }
        }
    }
}
