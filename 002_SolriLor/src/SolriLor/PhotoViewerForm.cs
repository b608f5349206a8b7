/*
 * Shows a list of image locations one at a time, loading each asynchronously into the picture box.
 * The constructor builds the list from an optional array plus an optional single photo and clamps
 * the start index. Load closes the form at once when the list is empty. setPhoto enables the
 * previous and next buttons based on the position, and the two picture box events report progress
 * and the result in the label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SolriLor
{
    public partial class PhotoViewerForm : Form
    {
        public List<string> photoCollection = new List<string>();
        private int photoIndex;

        /// <summary>
        /// 客户端打开服务器图片
        /// </summary>
        /// <param name="photoCollection"></param>
        /// <param name="photo"></param>
        public PhotoViewerForm(string[] photoCollection = null, string photo = "", int index = 0,string title = "")
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(title))
            {
                this.Text = title;
            }
            if (photoCollection != null && photoCollection.Length > 0) this.photoCollection.AddRange(photoCollection.ToList());
            // The single photo goes after the array. For example, three array items plus a photo
            // give four entries, with the photo at index 3.
            if (!string.IsNullOrEmpty(photo)) this.photoCollection.Add(photo);
            photoIndex = index;
            // An out-of-range start index, such as 5 with four photos or any negative value, falls
            // back to the first photo.
            if (photoIndex > this.photoCollection.Count() - 1 || photoIndex < 0) photoIndex = 0;
            this.button1.Enabled = false;
            button2.Enabled = false;//初始状态下按钮状态
        }

        
        
        private void PhotoViewerForm_Load(object sender, EventArgs e)
        {
            if (photoCollection == null || photoCollection.Count < 1)
            {
                this.Close(); return;
            }
            setPhoto(photoIndex);
            if (button2.Enabled)
            {
                button2.Focus();
            }
            else if (button1.Enabled)
            {
                button1.Focus();
            }
        }

        private void setPhoto(int index)
        {
            if (photoIndex < 0 || photoIndex > photoCollection.Count() - 1)
            {
                return;
            }
            // Both buttons are disabled first, so a button stays off at the start or end of the
            // list.
            this.button1.Enabled = false;
            this.button1.Text = "上一张(&B)";
            this.button2.Enabled = false;
            this.button2.Text = "下一张(&N)";
            bool previous = false;//上一张
            bool next = false; //下一张
            if (photoCollection.Count >= 2 && index > 0) previous = true;
            if (photoCollection.Count() >= 2 && index < photoCollection.Count() - 1) next = true;
            //下一页表按钮状态
            if (previous)
            {
                this.button1.Enabled = true;
                // The button labels use 1-based photo numbers. At index 2 of 5 (the third photo),
                // previous shows 2 and next shows 4.
                this.button1.Text = string.Format("上一张{0}(&B)", index);
            }
            if (next)
            {
                this.button2.Enabled = true;
                this.button2.Text = string.Format("下一张{0}(&N)", index + 2);
            }
            photoIndex = index;
            try
            {
                this.label1.Text = "正在加载图片，请稍后";
                // LoadAsync returns at once. A failure that happens later arrives through
                // LoadCompleted; the catch only covers exceptions thrown when the call starts.
                pictureBox1.LoadAsync(photoCollection[index]);
            }
            catch
            {
                this.label1.Text = "加载图片失败";
            }
        }

        private void button1_Click(object sender, EventArgs e)//上一张
        {
            int index = photoIndex - 1;
            setPhoto(index);
            // Focus goes to the button in the direction just used and moves to the other button at
            // the end of the list, so Enter keeps paging.
            if (button1.Enabled)
            {
                button1.Focus();
            }
            else if (button2.Enabled)
            {
                button2.Focus();
            }
        }

        private void button2_Click(object sender, EventArgs e)//下一张
        {
            int index = photoIndex + 1;
            setPhoto(index);
            if (button2.Enabled)
            {
                button2.Focus();
            }
            else if (button1.Enabled)
            {
                button1.Focus();
            }
        }

        private void PhotoViewerForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
                return;
            }
        }

        private void pictureBox1_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.label1.Text = "取消图片加载";
            }
            else if (e.Error != null)
            {
                this.label1.Text = "加载图片出错";
            }
            else
            {
                this.label1.Text = "图片加载完毕";
            }
        }

        private void pictureBox1_LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.label1.Text = string.Format("正在加载图片{0}%",e.ProgressPercentage);
        }
    }
}
