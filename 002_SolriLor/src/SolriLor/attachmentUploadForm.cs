/*
 * Uploads one image file of at most 2 MB as a multipart form POST through a single WebClient,
 * showing progress and closing the dialog with OK or Cancel through the callBack set before
 * sending. uploadButton_Click validates the inputs and wires the client's events. With an item id
 * it then calls startUpload at once. With only a shop id it first deletes every existing shop
 * photo one by one through getShopPhotoList, cbShopPhotoList, delShopPhoto and cbDelShopPhoto,
 * refreshes shop info, and uploads only if the shop then has no photo.
 */
using Newtonsoft.Json;
using Pellerio;
using static Pellerio.AsyncRequest;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Net;

namespace SolriLor
{
    /// <summary>
    /// 上传附件
    /// </summary>
    public partial class attachmentUploadForm : Form
    {
        private string type;
        /// <summary>
        /// A non-empty shopId with an empty itemId takes the path that removes existing shop photos
        /// first. When both are empty, uploadButton_Click validates and prepares the client but
        /// starts nothing.
        /// </summary>
        private string shopId;
        private string itemId;
        /// <summary>
        /// 分隔符
        /// </summary>
        private string boundary = "ae1f4c5d-7ba6-47a6-83b5-7d7dceb5bd1f";
        /// <summary>
        /// uploadButton_Click fills url, fileName, filePath and callBack before any upload starts;
        /// startUpload and the completion handler read them from here.
        /// </summary>
        private string url;
        private string fileName;
        private string filePath;
        private Action<bool> callBack;

        /// <summary>
        /// One client serves every attempt. Its IsBusy flag guards new clicks and form closing, and
        /// its handlers are rewired on each click.
        /// </summary>
        WebClient client = new WebClient();
        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="itemId">宝贝编号</param>
        public attachmentUploadForm(string type,string shopId="",string itemId="")
        {
            this.InitializeComponent();
            this.type = type;
            this.shopId = shopId;
            this.itemId = itemId;
            this.Text = "上传图片";
        }

        /// <summary>
        /// 选择上传文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseButton_Click(object sender, EventArgs e)
        {
            // The form is hidden while the file dialog is open and shown again whether or not a
            // file was chosen.
            this.Visible = false;
            OpenFileDialog OFD = new OpenFileDialog();
            OFD.Title = "选择要上传的文件 (最大不能超过2MB)";
            OFD.Filter = "图片文件|*.bmp;*.dib;*.jpg;*.jpeg;*.jpe;*.jfif;*.gif;*.png|全部文件|*.*"; //定义文件过滤器
            
            if (DialogResult.OK == OFD.ShowDialog())//如果选择打开按制
            {
                this.filePathTextBox.Text = OFD.FileName;//获取文件名称
                this.filePathTextBox.Focus();
                // SafeFileName is the name without its directory. It becomes the default title,
                // which is also sent as the uploaded part's file name.
                this.titleTextBox.Text = OFD.SafeFileName;
            }
            this.Visible = true;
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uploadButton_Click(object sender, EventArgs e)
        {
            // One upload at a time: the WebClient takes no second request while one is in flight.
            if (client.IsBusy)
            {
                return;
            }
            string _filePath = this.filePathTextBox.Text.Trim();

            if (string.IsNullOrEmpty(_filePath))
            {
                MessageBox.Show("选择要上传的图片文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.filePathTextBox.Focus();
                return;
            }
            if (!File.Exists(_filePath))
            {
                MessageBox.Show("文件不存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.filePathTextBox.Focus();
                return;
            }

            try
            {
                FileInfo FI = new FileInfo(_filePath);
                // Bytes are turned into kilobytes before comparing, so 2,097,152 bytes (2048 KB)
                // passes and 2,097,153 bytes is rejected. The throw reuses the catch below to show
                // the message.
                if (FI.Length / 1024d > 2048d)
                {
                    throw new Exception("上传的图片不能超过2MB");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.filePathTextBox.Focus();
                return;
            }

            string _title = this.titleTextBox.Text.Trim();

            if (string.IsNullOrEmpty(_title))
            {
                MessageBox.Show("图片标题不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.titleTextBox.Focus();
                return;
            }

            // The trimmed title becomes fileName, sent both as the desc field and as the filename
            // of the photo part.
            fileName = _title;
            filePath = _filePath;
            url = "https://shop-api.example/api/my/photo&client=pc";

            // On success the dialog closes with OK. On failure a spoken message goes out through
            // PublicElement.tts and the dialog closes with Cancel.
            callBack = (bool res) =>
            {
                if (res)
                {
                    MessageBox.Show("上传文件成功！", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    PublicElement.tts.speak("上传文件失败！", true, null, null, true);
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                }
            };
            // Removing before adding leaves one subscription of each handler even after repeated
            // clicks, because delegates to the same method on the same form compare equal.
            client.UploadProgressChanged -= new UploadProgressChangedEventHandler(client_UploadProgressChanged);
            client.UploadProgressChanged += new UploadProgressChangedEventHandler(client_UploadProgressChanged);
            client.UploadDataCompleted -= new UploadDataCompletedEventHandler(client_UploadDataCompleted);
            client.UploadDataCompleted += new UploadDataCompletedEventHandler(client_UploadDataCompleted);
            // The boundary in this header must match the one startUpload writes between the parts,
            // or the body cannot be split into its fields.
            client.Headers.Clear();
            client.Headers.Add("Content-Type", "multipart/form-data; boundary=" + boundary);
            // An item id takes precedence: the upload starts at once and the shop photo cleanup is
            // skipped.
            if (!string.IsNullOrEmpty(itemId)){
                startUpload();
                return;
            }
            //上传logo
            if (!string.IsNullOrEmpty(shopId))
            {
                // The shop path deletes the shop's existing photos first. startUpload is reached
                // only from the callbacks of that chain.
                getShopPhotoList(shopId);
            }
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        private void startUpload()
        {
            stopUpload();

            // The whole file is read into memory, to be placed after the text parts.
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            byte[] fileByte = new byte[fileStream.Length];
            fileStream.Read(fileByte, 0, fileByte.Length);
            fileStream.Close();

            // Each text field is one part: a boundary line, a Content-Disposition header, a blank
            // line and the value. For example, the first part reads --boundary, then
            // Content-Disposition: form-data; name="func", then an empty line, then upload.
            string header = "";
            header = "--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"func\""}
            }, "upload");
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"type\""}
            }, type);

            // Only one of shopid or itemid is sent, and shopid wins when both are set.
            if (!string.IsNullOrEmpty(shopId))
            {
                header += "\r\n--" + boundary + "\r\n";
                header += getParam(new Dictionary<string, string>(){
                    {"Content-Disposition","form-data; name=\"shopid\""}
                }, shopId);
            }
            else if (!string.IsNullOrEmpty(itemId))
            {
                header += "\r\n--" + boundary + "\r\n";
                header += getParam(new Dictionary<string, string>(){
                    {"Content-Disposition","form-data; name=\"itemid\""}
                }, itemId);
            }
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"desc\""}
            }, fileName);
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"c\""}
            }, "My");
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"a\""}
            }, "photo");
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"uid\""}
            }, MainForm.myUser.uid);
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"username\""}
            }, MainForm.myUser.username);
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string, string>(){
                {"Content-Disposition","form-data; name=\"access_token\""}
            }, MainForm.myUser.access_token);




            // The blank line added below ends the file part's headers, and the raw file bytes
            // follow directly after the header text.
            header += "\r\n--" + boundary + "\r\n";
            header += getParam(new Dictionary<string,string>(){
                {"Content-Disposition",string.Format("form-data; name=\"photo\"; filename=\"{0}\"",fileName)}
            });
            header += "\r\n";

            string footer = string.Format("\r\n--{0}--", boundary);

            byte[] headerByte = Encoding.UTF8.GetBytes(header);
            byte[] footerByte = Encoding.UTF8.GetBytes(footer);
            // The header buffer is grown to hold all three pieces, and the file and footer are
            // copied into its tail. For example, a 900-byte header, a 1000-byte file and a 42-byte
            // footer give 1942 bytes, with the file at offset 900 and the footer at 1900.
            Array.Resize(ref headerByte, headerByte.Length + fileByte.Length + footerByte.Length);
            fileByte.CopyTo(headerByte, headerByte.Length - fileByte.Length - footerByte.Length);
            footerByte.CopyTo(headerByte, headerByte.Length - footerByte.Length);



            // The call returns at once; progress and completion arrive through the handlers wired
            // in uploadButton_Click.
            client.UploadDataAsync(new Uri(url),headerByte);
        }

        /// <summary>
        /// 停止上传
        /// </summary>
        private void stopUpload()
        {
            // Cancelling is asynchronous. The completion handler later sees Cancelled and returns
            // without calling callBack.
            if (client.IsBusy)
            {
                client.CancelAsync();
            }

        }

        /// <summary>
        /// Produces one part's header lines, a blank line and then the value; the blank line comes
        /// from getParam(header) ending each line with CRLF.
        /// </summary>
        public static string getParam(Dictionary<string,string> header,string data)
        {
            return getParam(header) + "\r\n" + data;
        }

        /// <summary>
        /// Each entry becomes a "Key: Value" line ending in CRLF. An empty dictionary yields an
        /// empty string.
        /// </summary>
        public static string getParam(Dictionary<string, string> header)
        {
            string result = "";
            foreach(KeyValuePair<string, string> item in header)
            {
                result += string.Format("{0}: {1}\r\n", item.Key, item.Value);
            }
            return result;
        }

        private void client_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            // Negative percentages are skipped rather than assigned to the progress bar.
            if (e.ProgressPercentage < 0) return;
            try
            {
                // Sizes are shown in mebibytes with two decimals. For example, 1,572,864 bytes
                // sent of 2,097,152 shows 1.50MB of 2.00MB.
                this.progressLabel.Text = string.Format("已上传{0:F}MB，共{1:F}MB", e.BytesSent / 1024D / 1024D, e.TotalBytesToSend / 1024D / 1024D);
                this.updateProgressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void client_UploadDataCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            // A cancelled upload only detaches the progress handler and leaves any reporting to
            // the code that cancelled it.
            if (e.Cancelled)
            {
                client.UploadProgressChanged -= new UploadProgressChangedEventHandler(client_UploadProgressChanged);
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(string.Format("发生异常\r\n{0}", e.Error), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (callBack != null)
                {
                    callBack(false);
                }
                return;
            }
            try
            {
                string res = Encoding.UTF8.GetString(e.Result);
                // A reply not wrapped in braces at both ends goes through CommonFunctions.trimJson
                // first. An empty reply makes res[0] throw, which the catch turns into a failure.
                if(res[0] != '{' || res[res.Length-1]!='}')
                {
                    res = CommonFunctions.trimJson(res);
                }
                
                Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(res);
                // errno 0 means success. Any other value shows the server's errmsg and reports
                // failure.
                if (json.errno == 0)
                {
                    if (callBack != null)
                    {
                        callBack(true);
                    }
                }
                else
                {
                    MessageBox.Show(json.errmsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (callBack != null)
                    {
                        callBack(false);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("发生异常\r\n{0}", ex), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (callBack != null)
                {
                    callBack(false);
                }
            }
            finally
            {
                // The progress handler is detached after each completed request, and the next
                // click subscribes it again.
                client.UploadProgressChanged -= new UploadProgressChangedEventHandler(client_UploadProgressChanged);
            }
        }

        private void attachmentUploadForm_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Closing during an upload asks first. No cancels the close; Yes cancels the request and
        /// reports failure through callBack, which sets DialogResult to Cancel.
        /// </summary>
        private void attachmentUploadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (client.IsBusy)
            {
                if (MessageBox.Show("正在上传，是否停止？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    this.stopUpload();
                    if (callBack != null)
                    {
                        callBack(false);
                    }
                }
            }
        }

        private void stopUploadButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 取消原有logo

        /// <summary>
        /// 获取商店照片列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="moreData"></param>
        private void getShopPhotoList(string shopId, object moreData = null)
        {
            MainForm.myUser.getPhotoList("shop", shopId, "", this.cbShopPhotoList, moreData);
        }

        /// <summary>
        /// 获取商店照片回调
        /// </summary>
        /// <param name="cbData"></param>
        private void cbShopPhotoList(CallBackData cbData)
        {
            // The reply is handled on the form's thread via BeginInvoke, since it shows message
            // boxes and may start the upload.
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    User.PhotoList photoList = JsonConvert.DeserializeObject<User.PhotoList>(cbData.content);
                    // With an error reply or no photos to delete, shop info is refreshed and act
                    // decides what happens next. It uploads if the shop now has no photo;
                    // otherwise it reports that the old logo could not be removed.
                    if (photoList.errno != 0 || photoList?.list == null || photoList.list.Length < 1)
                    {
                        Action act = new Action(() => {
                            if (MainForm.myUser.shop.photo == null || MainForm.myUser.shop.photo.Length < 1)
                            {
                                this.startUpload();
                            }
                            else
                            {
                                MessageBox.Show("删除原有logo图片失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        });

                        Shop.getShopInfo(MainForm.form.cbShopInfo, act);
                        return;
                    }
                    // The array is copied into a List so cbDelShopPhoto can remove entries as they
                    // are deleted. Deletion starts with the first photo.
                    List<User.PhotoList.List> photos = photoList.list.ToList();
                    this.delShopPhoto(photos[0].id, photos);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }));
        }

        /// <summary>
        /// 删除商店照片
        /// </summary>
        /// <param name="id"></param>
        /// <param name="moreData"></param>
        private void delShopPhoto(string id, object moreData = null)
        {
            // Deletes one photo and passes the list, whose first entry is that photo, to
            // cbDelShopPhoto as moreData.
            MainForm.myUser.delPhoto(id, "shop", moreData, this.cbDelShopPhoto);
        }

        /// <summary>
        /// 删除商店照片回调
        /// </summary>
        /// <param name="cbData"></param>
        private void cbDelShopPhoto(CallBackData cbData)
        {
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    Json_Errmsg json = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    // A failed deletion stops the chain with the server's message, so no upload
                    // starts.
                    if (json.errno != 0)
                    {
                        MessageBox.Show(json.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Action act = new Action(() =>
                    {
                        if (MainForm.myUser.shop.photo == null || MainForm.myUser.shop.photo.Length < 1)
                        {
                            this.startUpload();
                        }
                        else
                        {
                            MessageBox.Show("删除原有logo图片失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    });

                    // This is the list that delShopPhoto passed along as moreData.
                    var photos = cbData.moreData as List<User.PhotoList.List>;
                    if (photos == null || photos.Count() < 1)
                    {
                        Shop.getShopInfo(MainForm.form.cbShopInfo, act);

                    }
                    else
                    {
                        // The head of the list is the photo just deleted, so removing it leaves
                        // the next one at index 0. With three photos this runs three deletions
                        // before shop info is refreshed.
                        photos.RemoveAt(0);

                        if (photos.Count() < 1)
                        {
                            Shop.getShopInfo(MainForm.form.cbShopInfo, act);
                        }
                        else
                        {
                            this.delShopPhoto(photos[0].id, photos);
                        }
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }));
        }
        #endregion

    }
}
