/*
 * Keeps a "current" CurrentData entry plus a history list of earlier entries. Each CurrentData
 * holds a SkipPager, a selected ListView index, an active flag and an optional moreData object.
 * Assigning StoreDataList.curData first appends the previous non-null value to the history list,
 * so repeated assignments build the history in order. The delete and get methods bounds-check
 * indexes and quietly do nothing, or return null, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolriLor
{
	public class CurrentData
    {
        /// <summary>
        /// 当前的跳转
        /// </summary>
        public SkipPager currentPager { get; set; }
        /// <summary>
        /// 当前选择的ListView索引
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 是否可以执行
        /// </summary>
        public bool active { get; set; }
        /// <summary>
        /// 更多的数据
        /// </summary>
        public object moreData { get; set; } = null;
        /// <summary>
        /// 当前的数据
        /// </summary>
        public CurrentData()
        {
            // A new entry starts with no pager, index 0 and active true.
            this.currentPager = null;
            this.index = 0;
            this.active = true;
        }
    }
    /// <summary>
    /// 存储数据的列表
    /// </summary>
    public class StoreDataList
    {
        private CurrentData cur_data;
        /// <summary>
        /// Setting a new value appends the old current entry to dataList before replacing it.
        /// Assigning A, then B, then C leaves C current and the list as [A, B]. Assigning the same
        /// object twice stores it twice. Assigning null still pushes the old entry, and the next
        /// assignment after that pushes nothing.
        /// </summary>
        public CurrentData curData
        {
            get { return cur_data; }
            set
            {
                if (this.cur_data != null)
                {
                    this.AddData(this.cur_data);//当前的数据是不能为空的
                }
                this.cur_data = value;
            }
        }
        private List<CurrentData> dataList = new List<CurrentData>();
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="data"></param>
        public void AddData(CurrentData data)
        {
            this.dataList.Add(data);
        }
        /// <summary>
        /// 删除的时候索引的范围是（0，length-1）
        /// </summary>
        /// <param name="index"></param>
        public void delData(int index)
        {
            // Out-of-range indexes are ignored, so an empty list ignores every index.
            if ((index < 0) || (index > this.dataList.Count() - 1))
            {
                return;
            }
            this.dataList.RemoveAt(index);
        }
        /// <summary>
        /// 索引删除范围
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public void delRangeData(int index, int count)
        {
            // The index must be an existing position, count must be non-negative, and the range
            // must end inside the list. With 5 items, (3, 2) removes items 3 and 4, but (3, 3) is
            // ignored because 6 > 5.
            if ((index < 0) || (index > this.dataList.Count() - 1) ||
                count < 0 || ((index + count) > this.dataList.Count())
                )
            {
                return;
            }
            this.dataList.RemoveRange(index, count);
        }
        public void delData(CurrentData data)
        {
            if (data == null)
            {
                return;
            }
            // Removes only the first matching entry; if it is absent the list is unchanged.
            this.dataList.Remove(data);
        }
        /// <summary>
        /// 清空列表，当前的数据不受到影响
        /// </summary>
        public void clearDataList()
        {
            this.dataList.Clear();
        }
        /// <summary>
        /// 清空所有数据
        /// </summary>
        public void delAllData()
        {
            // Unlike assigning curData, this drops the current entry without first copying it into
            // the list.
            this.cur_data = null;
            this.dataList.Clear();
        }
        /// <summary>
        /// 返回列表的长度
        /// </summary>
        public int length()
        {
            return this.dataList.Count();
        }
        /// <summary>
        /// 返回一个数据，如果索引是不在返回范围内，返回为空
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CurrentData getData(int index)
        {
            // An out-of-range index returns null, so callers must check the result.
            if ((index < 0) || (index > this.dataList.Count() - 1))
            {
                return null;
            }
            return this.dataList[index];
        }
    }
}
