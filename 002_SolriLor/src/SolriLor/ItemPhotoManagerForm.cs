/*
 * Manages the photos of one item: it lists them with thumbnails, uploads new ones through
 * attachmentUploadForm, deletes the focused one after confirmation, and previews them in
 * PhotoViewerForm. Listing goes through MainForm.myUser.getPhotoList, whose callback returns to
 * the UI thread, fills listView1 and then starts a PhotoToListView run that loads thumbnails into
 * imageList1. Every successful upload or delete refreshes the list through that same path.
 * resDialogResult records whether anything changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Pellerio;
using System.Collections.Generic;

namespace SolriLor
{
    public partial class ItemPhotoManagerForm : Form
    {
        /// <summary>
        /// Starts as Cancel and becomes OK after a successful upload, whether from button1 or from
        /// Load, or after a successful delete.
        /// </summary>
        public DialogResult resDialogResult { get; private set; } = DialogResult.Cancel;

        /// <summary>
        /// When true, Load opens the upload dialog before listing, and cancelling that dialog
        /// closes this form.
        /// </summary>
        private bool isOpen = false;

        private string itemId = "";
        public ItemPhotoManagerForm(
            string itemId
            ,bool isOpen = false)
        {
            InitializeComponent();

            this.itemId = itemId;
            this.isOpen = isOpen;
        }

        /// <summary>
        /// Both buttons are hidden first and then re-shown, so upload stays visible and delete
        /// appears only while an item is selected.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            button1.Visible = false;
            button2.Visible = false;

            if (listView1.SelectedItems.Count < 1)
            {
                button1.Visible = true;
                return;
            }
            button1.Visible = true;
            button2.Visible = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // More than 5 items means 6 are already present, so a seventh is refused. With 5 items
            // the upload goes ahead, and with 6 the message appears.
            if (listView1.Items.Count > 5)
            {
                MessageBox.Show("一个商品最多只能添加6张图片哦！"
                    ,"提示"
                    ,MessageBoxButtons.OK
                    ,MessageBoxIcon.Exclamation);
                return;
            }
            attachmentUploadForm f = new attachmentUploadForm("item", "", itemId);
            DialogResult result = f.ShowDialog();
            f.Dispose();
            // A cancelled upload leaves resDialogResult and the list unchanged.
            if (result != DialogResult.OK) return;

            resDialogResult = DialogResult.OK;
            getItemPhotoList(itemId);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Acts on the focused item, not the selection, and does nothing if there is no focused
            // item or its tag has no id.
            ClassData.PhotoList item = listView1.FocusedItem?.Tag as ClassData.PhotoList;
            if (item == null || string.IsNullOrEmpty(item?.id)) return;

            if (
                MessageBox.Show("确定要删除该图片吗？", "提示"
                , MessageBoxButtons.OKCancel
                , MessageBoxIcon.Exclamation)
                == DialogResult.Cancel) return;

            delItemPhoto(item.id);
        }

        /// <summary>
        /// other is forwarded to getPhotoList. The callback treats a non-empty moreData as the cue
        /// to speak error messages.
        /// </summary>
        void getItemPhotoList(string itemId,string other="")
        {
            MainForm.myUser.getPhotoList("item", "", itemId, cbItemPhotoList, other);
        }

        void cbItemPhotoList(AsyncRequest.CallBackData cbData)
        {
            // The request completes asynchronously, so all control access is marshalled onto the
            // UI thread through BeginInvoke.
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    User.PhotoList res = JsonConvert.DeserializeObject<User.PhotoList>(cbData.content);
                    listView1.Items.Clear();
                    listView1.Focus();
                    // On an error the list stays cleared, and the buttons are reset so only upload
                    // shows. The error text is spoken only when moreData is non-empty.
                    if (res.errno != 0)
                    {
                        if (!string.IsNullOrEmpty(cbData.moreData?.ToString()))
                            PublicElement.tts.speak(res.errmsg, true);
                        listView1_SelectedIndexChanged(null, EventArgs.Empty);
                        return;
                    }
                    // An empty result clears the list and returns before any thumbnail loading
                    // starts.
                    if (res.list.Length < 1)
                    {
                        listView1.Items.Clear();
                        return;
                    }

                    List<ListViewItem> itemList =new List<ListViewItem>() ;
                    foreach (User.PhotoList.List item in res.list)
                    {
                        ListViewItem listViewItem=new ListViewItem() ;
                        listViewItem.Text = item?.desc;
                        listViewItem.Tag = item;
                        itemList.Add(listViewItem);
                    }

                    if (itemList.Count > 0)
                    {
                        // Thumbnails are loaded only after the rows exist, because
                        // setItemListViewImage walks listView1.Items by index.
                        listView1.setRange(itemList.ToArray(), 0, true, true,
                            listView1.arrayToColumns(new string[,] { { "图片名称", "100" } }), "", true);
                            setItemListViewImage();
                    }
                        
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }));
        }

        /// <summary>
        /// Only one loader is kept. A busy previous run is stopped before imageList1 is refilled,
        /// so it cannot add images for rows that were already replaced.
        /// </summary>
        PhotoToListView toListView;
        void setItemListViewImage()
        {
            imageList1.Images.Clear();
            if (toListView != null && toListView.isBusy()) toListView.stop();
            toListView = new PhotoToListView(() =>
            {
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    ClassData.PhotoList item = listView1.Items[i]?.Tag as ClassData.PhotoList;
                    if (item != null && !string.IsNullOrEmpty(item.url))
                    {
                        // Image indexes follow successful loads, not row positions. For example,
                        // if rows 0 and 2 load but row 1 has no image, row 0 gets index 0 and row
                        // 2 gets index 1.
                        Image img = toListView.getImage(item.url);
                        if (img != null)
                        {
                            imageList1.Images.Add(img);
                            listView1.Items[i].ImageIndex = imageList1.Images.Count - 1;
                        }
                    }
                }
            });
            toListView.start();
        }





        void delItemPhoto(string id)
        {
            MainForm.myUser.delPhoto(id, "item", null, cbDelItemPhoto);
        }

        void cbDelItemPhoto(AsyncRequest.CallBackData cbData)
        {
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    // On success the list is refreshed with a non-empty other, so a failing
                    // refresh is spoken. The form is then marked as changed.
                    Json_Errmsg res = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (res.errno != 0)
                    {
                        MessageBox.Show(res.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(res.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    getItemPhotoList(itemId,"删除成功");
                    resDialogResult = DialogResult.OK;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }));
        }

        private void ItemPhotoManagerForm_Load(object sender, EventArgs e)
        {
            // The immediate upload happens before the first listing, so the list already includes
            // the new photo.
            if (isOpen)
            {
                attachmentUploadForm f = new attachmentUploadForm("item", "", itemId);
                DialogResult result = f.ShowDialog();
                f.Dispose();
                if (result != DialogResult.OK)
                {
                    Close();
                    return;
                }
                resDialogResult = DialogResult.OK;
            }
            getItemPhotoList(itemId);
        }

        private void ItemPhotoManagerForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape even while listView1 has focus.
            if (e.KeyCode == Keys.Escape)
            Close();
        }

        void enter()
        {
            // The viewer receives every row's url in list order and starts at the focused row. A
            // row whose tag is not a PhotoList contributes null.
            if (!(listView1.FocusedItem?.Tag is ClassData.PhotoList)) return;

            int startPosition = listView1.FocusedItem.Index;

            string[] urlList = new string[listView1.Items.Count];
            for (int i = 0; i < urlList.Length; i++)
            {
                urlList[i] = (listView1.Items[i].Tag as ClassData.PhotoList)?.url;
            }

            PhotoViewerForm photoViewer = new PhotoViewerForm(urlList, "", startPosition, "商品图片预览");
            photoViewer.ShowDialog();
            photoViewer.Dispose();
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Suppressing the key press stops the list view from also handling Enter itself.
                e.SuppressKeyPress = true;
                enter();
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            enter();
        }
    }
}
