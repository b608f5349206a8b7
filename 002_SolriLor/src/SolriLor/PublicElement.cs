/*
 * Keeps the client's per-user settings and shared helpers in one static class. Most methods read
 * or write named values through the shared `regedit` Register, which is rooted under the current
 * user. Each of those methods swallows any failure and falls back to a default. `submit` builds
 * every API request: it adds the logged-in user's credentials and a client tag, then sends through
 * the shared `asyncRequest` unless another AsyncRequest is passed, and routes the reply to a
 * caller's callback. Other helpers validate ID numbers and e-mail addresses, filter TextBox input,
 * keep a pipe-joined search history in step with a ComboBox, and hold shared live-stream state and
 * its delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Web;
using Pellerio;
namespace SolriLor
{
    public class PublicElement
    {
        public const string WINTITLE = "一同选购";
        public const string LOGINTITLE = "一同购物-用户登录";
        public const string WebsiteURL = "http://quamelin.cn/";
        public const string apiURL = "https://quamelin.cn/";

        /// <summary>
        /// Any non-empty stored value reads as true, and a missing value or a failed read reads as
        /// false. The setter writes "1" for true and an empty string for false, so false
        /// round-trips without the value being deleted.
        /// </summary>
        public static bool isNoviceGuide
        {
            get {
                string guide = "";
                try
                {
                    // If the read throws, or yields null so that ToString throws, the empty catch
                    // leaves guide as "" and the getter returns false.
                    guide = regedit.ReadRegeditKey("isNoviceGuide").ToString();
                }
                catch
                {

                }
                if (!String.IsNullOrEmpty(guide))
                    return true;
                else
                    return false;
            }
            set {
                try
                {
                    regedit.WriteRegeditKey("isNoviceGuide", value == false ? "" : "1", Pellerio.Register.RegValueKind.String);
                }
                catch
                {

                }
            }
        }



        /// <summary>
        /// Stores the pending chat target under the webMSG subkey. If either argument is empty, the
        /// whole subkey is removed instead, and readWebMSGInfo then returns null.
        /// </summary>
        public static void writeWebMSGInfo(string toUid="",string toUserName="")
        {
            try
            {
                if(String.IsNullOrEmpty(toUid) || String.IsNullOrEmpty(toUserName))
                {
                    regedit.DeleteSubKey("SOFTWARE\\\\SolriLor\\\\webMSG");
                    return;
                }
                // The user name arrives URL-encoded and is decoded before it is stored, e.g.
                // "a%20b" becomes "a b".
                toUserName = HttpUtility.UrlDecode(toUserName);

                regedit.WriteRegeditKey("toUid", toUid, Pellerio.Register.RegValueKind.String, "SOFTWARE\\\\SolriLor\\\\webMSG");
                regedit.WriteRegeditKey("toUserName", toUserName, Pellerio.Register.RegValueKind.String, "SOFTWARE\\\\SolriLor\\\\webMSG");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns a NewMsg with only touid and tousername filled from the webMSG subkey; the
        /// constructor's three arguments are empty strings.
        /// </summary>
        public static ClassMembers.NewMsg readWebMSGInfo()
        {
            try
            {
                string uid = regedit.ReadRegeditKey("toUid", "SOFTWARE\\\\SolriLor\\\\webMSG").ToString();
                string username = regedit.ReadRegeditKey("toUserName", "SOFTWARE\\\\SolriLor\\\\webMSG").ToString();
                if (String.IsNullOrEmpty(uid) || String.IsNullOrEmpty(username))
                {
                    // Throwing here routes an empty uid or user name into the same catch as a
                    // failed read, so every unusable case returns null.
                    throw new Exception();
                }
                ClassMembers.NewMsg msg = new ClassMembers.NewMsg("", "", "");
                msg.touid = uid;
                msg.tousername = username;
                return msg;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Built once, when the class is first initialised. It uses the running executable's path
        /// followed by "-hide" as the command and "SolriLor" as the name. The three methods below
        /// only forward to it.
        /// </summary>
        public static QuameLinHelper.AutoStartup autoStartup = new QuameLinHelper.AutoStartup("SolriLor", String.Format("{0} -hide", Process.GetCurrentProcess().MainModule.FileName));
        public static bool setAutoStartup()
        {
            return autoStartup.setAutoStartup();
        }
        public static bool delAutoStart()
        {
            return autoStartup.delAutoStartup();
        }
        public static bool hasAutoStart()
        {
            return autoStartup.hasAutoStart();
        }

        public static void writeAPPHandle(string handle)
        {
            // An empty handle is ignored, so a stored handle is never overwritten with an empty
            // value.
            if (String.IsNullOrEmpty(handle))
                return;
            try
            {
                regedit.WriteRegeditKey("APPHandle", handle, Pellerio.Register.RegValueKind.String);
            }
            catch
            {

            }
        }
        public static string readAPPHandle()
        {
            try
            {
                // Any failure, including a missing value, gives "".
                return regedit.ReadRegeditKey("APPHandle").ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 是否开启直播通知
        /// </summary>
        /// <param name="b"></param>
        public static void writeIsLiveNotification(bool b)
        {
            try
            {
                regedit.WriteRegeditKey("isLiveNotification", b ? "1" : "0", Pellerio.Register.RegValueKind.String);
            }
            catch
            {

            }
        }

        public static bool ReadIsLiveNotification()
        {
            // Starts as "1", so the setting is on when the read fails. Only a successful read of
            // anything other than "1" (e.g. "0" or "") turns it off.
            string isLiveNotification = "1";
            try
            {
                isLiveNotification = regedit.ReadRegeditKey("isLiveNotification").ToString();
            }
            catch
            {
            }
            return !String.IsNullOrEmpty(isLiveNotification) && isLiveNotification == "1";
        }

        /// <summary>
        /// 是否自动播放直播
        /// </summary>
        /// <param name="b"></param>
        public static void writeIsAutoPlayLive(bool b)
        {
            try
            {
                regedit.WriteRegeditKey("isAutoPlayLive", b ? "1" : "0", Pellerio.Register.RegValueKind.String);
            }
            catch
            {

            }
        }

        public static bool ReadIsAutoPlayLive()
        {
            // Same default-on rule as ReadIsLiveNotification: a failed read keeps "1" and returns
            // true.
            string isAutoPlayLive = "1";
            try
            {
                isAutoPlayLive = regedit.ReadRegeditKey("isAutoPlayLive").ToString();
            }
            catch
            {
            }
            return !String.IsNullOrEmpty(isAutoPlayLive) && isAutoPlayLive == "1";
        }

        /// <summary>
        /// Checks an 18-character ID number in four stages and returns false at the first one that
        /// fails: digit format, leading region code, embedded birth date, then the trailing check
        /// character. Any exception, such as a null argument reaching .Length, is caught and also
        /// gives false.
        /// </summary>
        public static bool isIdcard(string idCardNumber)
        {
            var allow = true;
            try
            {
                if (idCardNumber.Length != 18)
                {
                    return false;
                }
                long n = 0;
                // The first 17 characters must parse as a long of at least 10^16, which rules out
                // a leading zero or a sign. The second parse replaces x/X with 0 in the whole
                // string, so the last character may be a digit or x/X.
                if (long.TryParse(idCardNumber.Remove(17), out n) == false || n < Math.Pow(10, 16) || long.TryParse(idCardNumber.Replace('x', '0').Replace('X', '0'), out n) == false)
                {
                    return false;//数字验证
                }
                // The first two characters must occur in this list. Entries are separated by 'x'
                // and both characters are already known to be digits, so only a whole entry can
                // match.
                if ("11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91".IndexOf(idCardNumber.Remove(2)) == -1)
                {
                    return false;//省份验证
                }
                // Characters at index 6–13 are read as yyyyMMdd. The later hyphen is inserted
                // first so the earlier index stays valid: "19900307" becomes "199003-07" and then
                // "1990-03-07". TryParse then rejects impossible dates such as month 13.
                string birth = idCardNumber.Substring(6, 8).Insert(6, "-").Insert(4, "-");
                DateTime time = new DateTime();
                if (DateTime.TryParse(birth, out time) == false)
                {
                    return false;//生日验证
                }
                string[] arrVarifyCode = ("1,0,x,9,8,7,6,5,4,3,2").Split(',');
                string[] Wi = ("7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2").Split(',');
                char[] Ai = idCardNumber.Remove(17).ToCharArray();
                // Each of the first 17 digits is multiplied by the weight at the same position in
                // Wi, and the products are summed. The remainder of the sum divided by 11 indexes
                // arrVarifyCode.
                int sum = 0;
                for (int i = 0; i < 17; i++)
                {
                    sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
                }
                int y = -1;
                Math.DivRem(sum, 11, out y);
                // The final character is lowercased, so 'X' and 'x' both match. For example, a
                // remainder of 2 expects "x" and a remainder of 0 expects "1".
                if (arrVarifyCode[y] != idCardNumber.Substring(17, 1).ToLower())
                {
                    return false;//校验码验证
                }
                return true;//符合GB11643-1999标准
            }
            catch (Exception)
            {
                allow = false;
            }
            return allow;
        }

        public static bool IsEmail(string email)
        {
            if (String.IsNullOrEmpty(email))
                return false;
            email = email.Trim();
            string patternEmail = @"^([0-9a-zA-Z]([-.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";
            return Regex.IsMatch(email, patternEmail);
        }

        //删除消息提示间隔
        public static void delMSGTimerInterval(string uid)
        {
            if (String.IsNullOrEmpty(uid))
                return;
            try
            {
                // Each uid has its own settings subkey, so deleting here affects only that user's
                // interval.
                regedit.DeleteRegeditKey("interval", "SOFTWARE\\\\SolriLor\\\\settings\\\\" + uid);
            }
            catch
            {

            }
        }
        public static int readMSGTimerInterval(string uid)
        {
            try
            {
                // Returns -1 when the value is missing, unreadable or not an integer, so -1 means
                // no usable interval was read.
                return Int32.Parse(regedit.ReadRegeditKey("interval", "SOFTWARE\\\\SolriLor\\\\settings\\\\" + uid).ToString());
            }
            catch
            {
                return -1;
            }
        }
        public static void writeMSGTimerInterval(string uid, int timerInterval)
        {
            if (String.IsNullOrEmpty(uid))
                return;
            try
            {
                // Stored as a string and parsed back by readMSGTimerInterval.
                regedit.WriteRegeditKey("interval", timerInterval.ToString(), Pellerio.Register.RegValueKind.String,"SOFTWARE\\\\SolriLor\\\\settings\\\\" + uid);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 删除登录保存信息
        /// </summary>
        public static void delLoginInfo()
        {
            try
            {
                // One try covers all three deletes, so a failure on one skips the deletes after
                // it.
                regedit.DeleteRegeditKey("username", "SOFTWARE\\\\SolriLor\\\\Login");
                regedit.DeleteRegeditKey("uid", "SOFTWARE\\\\SolriLor\\\\Login");
                regedit.DeleteRegeditKey("token","SOFTWARE\\\\SolriLor\\\\Login");
            }
            catch
            {

            }
        }
        /// <summary>
        /// 读取登录保存信息
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> readLoginInfo()
        {
            try
            {
                string username = regedit.ReadRegeditKey("username", "SOFTWARE\\\\SolriLor\\\\Login").ToString();
                string uid = regedit.ReadRegeditKey("uid", "SOFTWARE\\\\SolriLor\\\\Login").ToString();
                string token = regedit.ReadRegeditKey("token", "SOFTWARE\\\\SolriLor\\\\Login").ToString();
                // Always has the keys "username", "uid" and "token". If any of the three reads
                // fails, null is returned instead.
                return new Dictionary<string, string> { { "username", username }, { "uid", uid }, { "token", token } };
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 写入登录保存信息
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="uid"></param>
        public static void writeLoginInfo(string userName, string uid, string token)
        {
            try
            {
                // Each empty argument is skipped and leaves the previously saved value in place,
                // e.g. an empty token keeps the old token.
                if (!String.IsNullOrEmpty(userName))
                    regedit.WriteRegeditKey("username", userName, Pellerio.Register.RegValueKind.String, "SOFTWARE\\\\SolriLor\\\\Login");
                if (!String.IsNullOrEmpty(uid))
                    regedit.WriteRegeditKey("uid", uid, Pellerio.Register.RegValueKind.String, "SOFTWARE\\\\SolriLor\\\\Login");
                if (!String.IsNullOrEmpty(token))
                    regedit.WriteRegeditKey("token", token, Pellerio.Register.RegValueKind.String, "SOFTWARE\\\\SolriLor\\\\Login");
            }
            catch
            {

            }
        }



        /// <summary>
        /// 计算购物价格
        /// </summary>
        /// <param name="buyNum">购买数量</param>
        /// <param name="price">购买单价</param>
        /// <returns>价格</returns>
        public static double getTotalPrice(int buyNum, double price)
        {
            try
            {
                // buyNum is widened to double, so 3 × 9.9 gives roughly 29.7, with ordinary
                // floating-point rounding.
                return buyNum * price;
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// 时间戳转时间
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static string timestampToDateTimeString(string timestamp)
        {
            try
            {
                // long.Parse throws on empty or non-numeric input, which returns "". The date is
                // formatted with DateTime.ToString under the current culture.
                DateTime dt = CommonFunctions.timestampToDateTime(long.Parse(timestamp));
                return dt.ToString();
            }
            catch
            {
                return "";
            }
        }




        /// <summary>
        /// 读取历史搜索
        /// </summary>
        /// <param name="searchComboBox"></param>
        public static void readHistorySearch(ComboBox searchComboBox)
        {
            // The box is cleared before reading, so after any failure it is left empty.
            searchComboBox.Text = "";
            searchComboBox.Items.Clear();
            try
            {
                string HistorySearch = regedit.ReadRegeditKey("historySearch").ToString();
                if (HistorySearch == "")
                    return;
                // The history is one "|"-joined string, most recent first. Empty pieces, such as
                // the one after a trailing "|", are skipped.
                string[] HistorySearchArr = HistorySearch.Split('|');
                if (HistorySearchArr.Length < 1)
                    return;
                foreach (string hs in HistorySearchArr)
                {
                    if (hs != "")
                    searchComboBox.Items.Add(hs);
                }
                if(searchComboBox.Items.Count>0)
                {
                    // Selects the first entry, which is the most recently written keyword.
                    searchComboBox.SelectedIndex = 0;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 删除一条搜索记录
        /// </summary>
        /// <param name="kw"></param>
        /// <param name="searchComboBox"></param>
        public static void deleteHistorySearch(string kw, ComboBox searchComboBox)
        {
            try
            {
                // A missing or empty history just refreshes the ComboBox.
                string HistorySearch = regedit.ReadRegeditKey("historySearch")?.ToString();
                if (String.IsNullOrEmpty(HistorySearch))
                {
                    readHistorySearch(searchComboBox);
                    return;
                }
                string[] HistorySearchArr = HistorySearch.Split('|');
                HistorySearch = "";
                // Rebuilds the string without kw and keeps at most the first 29 stored entries.
                // For example, "a|b|c" with kw "b" becomes "a|c|".
                for (int i = 0; i < HistorySearchArr.Length && i < 29; i++)
                {
                    if (HistorySearchArr[i] != "" && HistorySearchArr[i] != kw)
                    {
                        HistorySearch += HistorySearchArr[i] + "|";
                    }
                }
                if (!String.IsNullOrEmpty(HistorySearch))
                    HistorySearch = HistorySearch.Substring(0, HistorySearch.Length - 1);
                regedit.WriteRegeditKey("historySearch", HistorySearch, Pellerio.Register.RegValueKind.String);
                readHistorySearch(searchComboBox);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 清空搜索记录
        /// </summary>
        public static void deleteAllHistorySearch(ComboBox searchComboBox)
        {
            // Not wrapped in a try, so an exception from the delete reaches the caller and the box
            // is not refreshed.
            regedit.DeleteRegeditKey("historySearch");
            readHistorySearch(searchComboBox);
        }

        //写入历史搜索
        public static void writeHistorySearch(string kw, ComboBox searchComboBox)
        {
            try
            {
                // A missing value becomes "", and kw is then stored as the only entry.
                string HistorySearch = regedit.ReadRegeditKey("historySearch")?.ToString() ?? "";
                if (HistorySearch == "")
                {
                    regedit.WriteRegeditKey("historySearch", kw, Pellerio.Register.RegValueKind.String);
                    readHistorySearch(searchComboBox);
                    return;
                }
                string[] HistorySearchArr = HistorySearch.Split('|');
                HistorySearch = "";
                // Drops every existing copy of kw and keeps at most 29 other entries. With kw
                // prepended, the list holds up to 30 keywords.
                for (int i = 0; i < HistorySearchArr.Length && i < 29; i++)
                {
                    if (HistorySearchArr[i] != "" && HistorySearchArr[i] != kw)
                    {
                        HistorySearch += HistorySearchArr[i] + "|";
                    }
                }
                // Moves kw to the front: "a|b|c" with kw "b" becomes "b|a|c|". The trailing "|" is
                // skipped on read, but a kw containing "|" is read back as several entries.
                HistorySearch = kw + "|" + HistorySearch;
                regedit.WriteRegeditKey("historySearch", HistorySearch,Pellerio.Register.RegValueKind.String);
                readHistorySearch(searchComboBox);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 自定义提交
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string submit(string uri, Dictionary<string, string> param = null, bool post = true, Action<AsyncRequest.CallBackData> cbMethod = null, bool isAsync = true, object moreData = null, AsyncRequest newThread = null, bool EmptyResultIsCallback = false, bool isConnectErrSound = true, bool isHandleTokenErr = true, string charset = "utf-8", Dictionary<string, string> headers = null, string jsonData = "")
        {
            // Uses the shared asyncRequest unless the caller supplies another AsyncRequest in
            // newThread.
            AsyncRequest asynObj = PublicElement.asyncRequest;
            if (newThread != null)
            {
                asynObj = newThread;
            }

            string urlStr = "";
            string postData = "";
            if (param == null)
                param = new Dictionary<string, string>();
            if (!Regex.IsMatch(uri, "^https?://.+", RegexOptions.IgnoreCase))
            {
                urlStr = apiURL + "api/" + uri;
            }
            else
            {
                urlStr = uri;
            }
            // When logged in, any caller-supplied uid, username or access_token is overwritten.
            // When the caller passed a dictionary, that same dictionary is changed.
            if (MainForm.myUser.isLogin)
            {
                param["uid"] = MainForm.myUser.uid;
                param["username"] = MainForm.myUser.username;
                param["access_token"] = MainForm.myUser.access_token;
            }
            //渠道 PC
            if (!param.ContainsKey("client"))
            {
                // "client" defaults to "pc" unless the caller already set it.
                param["client"] = "pc";
            }

            foreach (KeyValuePair<string, string> kv in param)
            {
                // Values are URL-encoded and keys are not, joined in dictionary order. For
                // example, {a: "x y", client: "pc"} gives "a=x+y&client=pc".
                postData += String.Format("{0}{1}={2}", String.IsNullOrEmpty(postData) ? "" : "&", kv.Key, HttpUtility.UrlEncode(kv.Value));
            }

            // Does nothing without cbMethod. An empty reply plays the connection-error sound when
            // isConnectErrSound is set, and reaches cbMethod only when EmptyResultIsCallback is
            // true. Exceptions thrown by cbMethod are swallowed on both paths.
            Action<AsyncRequest.CallBackData> cb = new Action<AsyncRequest.CallBackData>((cbData) =>
            {
                if (cbMethod == null)
                    return;//如果没有回调函数，就退出
                if(String.IsNullOrEmpty(cbData.content))
                {
                    if (isConnectErrSound)
                        MSSound.connectErr();
                    if (EmptyResultIsCallback)
                    {
                        try
                        {
                            cbMethod.Invoke(cbData);
                        }
                        catch
                        {

                        }
                    }
                    return;
                }
                try
                {
                    cbMethod.Invoke(cbData);
                }
                catch
                {

                }
                return;
            });

            if (post)
            {
                // jsonData is appended after an "&" to the form-encoded body.
                if(!String.IsNullOrEmpty(jsonData))
                    postData = postData+"&"+ jsonData;
                // A synchronous POST returns the reply text directly and never goes through cb. An
                // asynchronous POST returns "" at once, and the reply later arrives through cb.
                if (isAsync == false)
                    return Request.post(urlStr, postData, null, headers, null);
                else
                    asynObj.asyncPost(urlStr, postData, cb, moreData, charset, headers, null);
                return "";
            }
            else
            {
                if (!String.IsNullOrEmpty(postData))
                {
                    // For GET, the encoded parameters are joined to the URL with "&".
                    urlStr=urlStr+ "&" + postData;
                }
                // As with POST, the asynchronous path returns "" and delivers through cb, while
                // the synchronous path returns the reply text.
                if (isAsync)
                {
                    asynObj.asyncGet(urlStr, cb, moreData, charset, headers, null);
                    return "";
                }
                else
                    return Request.get(urlStr, charset, headers, null);
            }
        }

        #region TextBox输入数字限制
        /// <summary>
        /// TextBox输入数字限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextBox_InputNumber(object sender, EventArgs e)
        {
            // Only a TextBox sender is handled. The text is rebuilt keeping only '0'–'9' (codes
            // 48–57) and cut to MaxLength.
            if (!(sender is TextBox))
                return;
            TextBox tb = sender as TextBox;
            char[] arrStr = tb.Text.ToCharArray();
            string str = "";
            bool hasInvalidChar = false;
            for (int i = 0; i < arrStr.Length; i++)
            {
                int arrInt = arrStr[i];
                if (arrInt >= 48 && arrInt <= 57)
                {
                    str += arrStr[i];
                }
                else
                {
                    hasInvalidChar = true;//有非法字符串
                }
            }
            if (str.Length > tb.MaxLength)
                str = str.Substring(0, tb.MaxLength);
            tb.Text = str;
            // The caret moves to the end only when something was removed, e.g. "12a3" becomes
            // "123" with the caret at 3.
            if (hasInvalidChar)
                tb.SelectionStart = str.Length;
        }
        /// <summary>
        /// TextBox输入小数 限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextBox_InputDouble(object sender, EventArgs e)
        {
            if (!(sender is TextBox))
                return;
            TextBox tb = sender as TextBox;
            char[] arrStr = tb.Text.ToCharArray();
            string str = "";
            bool hasInvalidChar = false;
            for (int i = 0; i < arrStr.Length; i++)
            {
                int arrInt = arrStr[i];
                // Also keeps '.' (code 46) without limiting how many, so "1.2.3" is left as is.
                if ((arrInt >= 48 && arrInt <= 57) || arrInt == 46)
                {
                    str += arrStr[i];
                }
                else
                {
                    hasInvalidChar = true;//有非法字符串
                }
            }
            if (str.Length > tb.MaxLength)
                str = str.Substring(0, tb.MaxLength);
            tb.Text = str;
            if (hasInvalidChar)
                tb.SelectionStart = str.Length;
        }

        /// <summary>
        /// TextBox输入英文 限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextBox_InputASCII(object sender, EventArgs e)
        {
            if (!(sender is TextBox))
                return;
            TextBox tb = sender as TextBox;
            char[] arrStr = tb.Text.ToCharArray();
            string str = "";
            bool hasInvalidChar = false;
            for (int i = 0; i < arrStr.Length; i++)
            {
                // Keeps every character up to U+007F, which includes spaces and control
                // characters.
                if (arrStr[i] <= '\u007f')
                {
                    str += arrStr[i];
                }
                else
                {
                    hasInvalidChar = true;//有非法字符串
                }
            }
            if (str.Length > tb.MaxLength)
                str = str.Substring(0, tb.MaxLength);
            tb.Text = str;
            if (hasInvalidChar)
                tb.SelectionStart = str.Length;
        }
        #endregion
        public static ClassData.Shop shopInfo = new ClassData.Shop { uid = "1", username = "客服小助手" };


        public static ClassMembers.NewLiveItem liveInfo = new ClassMembers.NewLiveItem();
        public static Action<ClassMembers.NewLiveItem> liveDelegate=null;
        /// <summary>
        /// 检查直播委托中是否已存在
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool hasLiveDelegate(Action<ClassMembers.NewLiveItem> item)
        {
            if (liveDelegate == null)
                return false;
            // Returns false when no delegate is attached.
            Delegate[] deArr = liveDelegate.GetInvocationList();
            if (deArr.Length < 1)
                return false;
            bool has = false;
            for (int j = 0; j < deArr.Length; j++)
            {
                // A match is the same method name on the same target object. Checking this before
                // adding with += keeps one handler on one object from being subscribed twice,
                // while the same method on another instance is not a match.
                if(deArr[j].Method.Name == item.Method.Name && deArr[j].Target == item.Target)
                {
                    has = true;
                    break;
                }
            }
            return has;
        }

        public static void setLiveInfo(ClassMembers.NewLiveItem item)
        {
            // A null is_live updates only list and keeps the other fields of the current liveInfo.
            // A value of 0 or 1 replaces the whole object, and any other value is ignored.
            if (item.is_live == null)
            {
                liveInfo.list = item.list;
                return;
            }
            if (item.is_live == 0 || item.is_live == 1)
            {
                liveInfo = item;
            }
        }

        public static AsyncRequest asyncRequest = new AsyncRequest(false);

        /// <summary>
        /// Created once and rooted at the SolriLor key under the current user. Calls without a path
        /// use this key, and the others pass their own full subkey path.
        /// </summary>
        public static Register regedit
        {
            get;
        } = new Register("SOFTWARE\\\\SolriLor", Register.RegDomain.CurrentUser);
        /// <summary>
        /// 设置文件权限
        /// </summary>
        /// <param name="foldPath"></param>
        public static void SetFileRole(string foldPath)
        {
            // Builds a security descriptor with one rule: full control for the current Windows
            // user, inherited by subfolders and files. It is then applied to the folder; failures
            // are not caught.
            DirectorySecurity dirSecutiry = new DirectorySecurity();
            dirSecutiry.AddAccessRule(new FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None, AccessControlType.Allow));
            Directory.SetAccessControl(foldPath, dirSecutiry);
        }

        public class MSGReminderMode
        {
            /// <summary>
            /// Each value carries a Description label; the stored number is the enum's integer
            /// value.
            /// </summary>
            public enum ReminderMode
            {
                [Description("不提示")]
                noReminder = 0,
                [Description("音效")]
                soundReminder = 1,
                [Description("TTS")]
                ttsReminder = 2,
                [Description("TTS+音效")]
                ttsSoundReminder = 3,
            }

            public static ReminderMode mode
            {
                get {
                    // A missing, unparsable or undefined stored number falls back to
                    // ttsSoundReminder (3). For example, a stored 5 gives 3, and a stored 1 gives
                    // soundReminder.
                    int currMode = -1;
                    try
                    {
                        currMode = Int32.Parse(regedit.ReadRegeditKey("MSGReminderMode").ToString());
                    }
                    catch
                    {
                    }
                    ReminderMode reMode = ReminderMode.ttsSoundReminder;
                    if (Enum.IsDefined(typeof(ReminderMode),currMode)){
                        reMode = (ReminderMode)currMode;
                    }
                    return reMode;
                }
                set
                {
                    try
                    {
                        // Unlike the other settings, this one is stored as a DWORD. The getter
                        // reads it back through ToString and Int32.Parse.
                        regedit.WriteRegeditKey("MSGReminderMode", (int)value, Pellerio.Register.RegValueKind.DWord);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// 全局TTs实例对象
        /// </summary>
        public static LanvaRia.TTS tts = new LanvaRia.TTS("YOUR_TTS_KEY");

    }
}
