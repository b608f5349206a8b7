/*
 * Turns a ListBox into a drill-down menu. historyEnter saves the current items and selection on a
 * stack and empties the list for a submenu. historyBack discards the current list and restores the
 * most recently saved level. The history stack is public, so callers can read or change it
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pellerio
{
    /// <summary>
    /// 简易ListBox，该列表框只维护一个历史记录队列
    /// </summary>
    public class MSListBox : ListBox
    {
        /// <summary>
        /// 历史堆栈
        /// </summary>
        public Stack history = new Stack();

        /// <summary>
        /// 清除历史
        /// </summary>
        public void historyClear()
        {
            history.Clear();
        }

        /// <summary>
        /// 进入子菜单
        /// </summary>
        /// <param name="cacheList">是否缓存列表</param>
        public void historyEnter(bool cacheList = true)
        {
            // When cacheList is false the current items are thrown away unsaved; historyBack uses
            // this to clear the level it is leaving.
            if (cacheList)
            {
                object[] data = getListData();
                // An empty list is never pushed, so backing out of a submenu entered from an empty
                // list returns to the level before that one.
                if (data.Length > 0)
                {
                    history.Push(new historyCache(SelectedIndex, data));
                }
            }
            Items.Clear();
        }

        /// <summary>
        /// 返回上级菜单
        /// </summary>
        /// <returns></returns>
        public bool historyBack()
        {
            if (history.Count <= 0)
            {
                return false;
            }
            historyEnter(false);
            historyCache cache = (historyCache)history.Pop();
            Items.AddRange(cache.items);
            // Restores the index saved on entry, which is -1 if nothing was selected then.
            SelectedIndex = cache.curIndex;
            return true;
        }

        /// <summary>
        /// 返回当前列表数据
        /// </summary>
        /// <returns></returns>
        object[] getListData()
        {
            int lenth = Items.Count;
            object[] objs = new object[lenth];
            for (int i = 0; i < lenth; i++)
            {
                objs[i] = Items[i];
            }
            return objs;
        }
        /// <summary>
        /// Snapshot of one menu level; items holds references to the same item objects, not copies
        /// of them.
        /// </summary>
        public class historyCache
        {
            public int curIndex;
            public object[] items;
            public historyCache(int curIndex, object[] items)
            {
                this.curIndex = curIndex;
                this.items = items;
            }
        }
    }
}
