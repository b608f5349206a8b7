/*
 * Shared helpers: enum description lookup, auto-start entries in the current user's Run key, .lnk
 * shortcuts through the Windows Script Host COM library, base64, JSON trimming, file-name
 * filtering, Unix time conversion, readable time and size strings, form full-screen toggling, and
 * MD5 hex digests of strings and files. Only FullScreen, which remembers a form's layout between
 * enter and leave, and MD5Hashing's shared hasher keep state between calls.
 */
using IWshRuntimeLibrary;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.ComponentModel;

namespace Pellerio
{
    public static class QuameLinHelper
    {
        /// <summary>
        /// 获取描述属性
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum enumValue)
        {
            // Returns the DescriptionAttribute text of the value's enum field, or the plain name
            // when the field has none.
            if (enumValue == null) return "";
            string str = enumValue.ToString();
            System.Reflection.FieldInfo field = enumValue.GetType().GetField(str);
            // A value that names no single field gives "": an undefined 5 prints as "5" and a
            // combined flags value as "A, B", and GetField finds neither.
            if (field == null) return "";
            object[] objs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs == null || objs.Length == 0) return str;
            DescriptionAttribute da = (DescriptionAttribute)objs[0];
            return da.Description;
        }
        /// <summary>
        /// Manages one entry, named name, in the current user's Run key, whose programs Windows
        /// starts at logon; reads and writes go through the Register wrapper. Every method turns an
        /// exception into false.
        /// </summary>
        public class AutoStartup
        {
            string name;
            string targetPath;
            Register reg = new Register(@"Software\Microsoft\Windows\CurrentVersion\Run", Register.RegDomain.CurrentUser);
            public AutoStartup(string name, string targetPath)
            {
                this.name = name;
                this.targetPath = targetPath;
            }
            public bool setAutoStartup()
            {
                try
                {
                    return reg.WriteRegeditKey(name, this.targetPath, Register.RegValueKind.String);
                }
                catch
                {
                    return false;
                }
            }
            public bool hasAutoStart()
            {
                try
                {
                    // Compares as strings, so a missing value, a non-string value, or a value
                    // pointing at another path all count as not registered.
                    return reg.ReadRegeditKey(name) as string == this.targetPath;
                }
                catch
                {
                    return false;
                }
            }
            public bool delAutoStartup()
            {
                // Returns true without deleting anything when there is no entry, and also when an
                // entry under the same name points elsewhere.
                if (!hasAutoStart())
                {
                    return true;
                }
                try
                {
                    return reg.DeleteRegeditKey(name);
                }
                catch
                {
                    return false;
                }
            }
        }
    }
    /// <summary>
    /// 桌面快捷方式创建工具
    /// </summary>
    public class ShortcutCreator
    {
        /// <summary>
        /// 在指定文件夹创建快捷方式
        /// </summary>
        /// <param name="directory">快捷方式保存的目录</param>
        /// <param name="shortcutName">快捷方式名称</param>
        /// <param name="targetPath">快捷方式的目标路径</param>
        /// <param name="description">快捷方式的描述信息</param>
        /// <param name="iconLocation">快捷方式的图标位置名称</param>
        public static void CreateShortcut(string directory, string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            if (!System.IO.Directory.Exists(directory))
            {
                // CreateDirectory also creates any missing parent folders.
                System.IO.Directory.CreateDirectory(directory);
            }
            // The shortcut file is written as directory\shortcutName.lnk.
            string shortcutPath = System.IO.Path.Combine(directory, $"{shortcutName}.lnk");
            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);//创建快捷方式对象
            shortcut.TargetPath = targetPath;
            // Setting the working directory to the target's folder makes relative paths in the
            // launched program resolve there.
            shortcut.WorkingDirectory = System.IO.Path.GetDirectoryName(targetPath);//指定目标路径的目录为工作目录
            shortcut.WindowStyle = 1;//目标应用程序的窗口状态分为普通、最大化、最小化【1,3,7】
            shortcut.Description = description;//描述
            // Without an icon location, the shortcut uses the target file's own icon.
            shortcut.IconLocation = string.IsNullOrWhiteSpace(iconLocation) ? targetPath : iconLocation;//快捷方式图标
            shortcut.Save();//保存快捷方式
        }
        /// <summary>
        /// 在桌面创建快捷方式
        /// </summary>
        /// <param name="shortcutName">快捷方式名称</param>
        /// <param name="targetPath">快捷方式的目标路径</param>
        /// <param name="description">快捷方式的描述信息</param>
        /// <param name="iconLocation">快捷方式的图标位置名称</param>
        public static void CreateShortcutOnDesktop(string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            // DesktopDirectory is the current user's physical desktop folder.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);//获取桌面文件夹路径
            CreateShortcut(desktop, shortcutName, targetPath, description, iconLocation);
        }
    }

    public class CommonFunctions
    {
        public static void openBrowser(string url)
        {
            // Passes the string straight to Process.Start, so the shell opens whatever it
            // associates with it.
            Process.Start(url);
        }



        /// <summary>
        /// Both directions use Encoding.Default, so text has to be decoded under the same system
        /// code page it was encoded with; for example, "hi" encodes to "aGk=".
        /// </summary>
        public static string base64Encode(string str, bool enc = true)
        {

            if (enc == true)
            {
                str = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(str));
            }
            else
            {
                // Invalid base64 is caught, and str is returned unchanged.
                try
                {
                    str = System.Text.Encoding.Default.GetString(Convert.FromBase64String(str));
                }
                catch (Exception)
                {


                }
            }

            return str;
        }

        public static bool checkArgs(string param, string[] args)
        {
            // Matching is exact and case-sensitive, so "-Min" doesn't match "-min"; a null args
            // array throws in foreach.
            foreach (string item in args)
            {
                if (param == item)
                {
                    return true;
                }
            }
            return false;
        }

        public static string trimJson(string json)
        {
            // Drops anything before the first '{' and keeps everything after it, so
            // "cb({\"a\":1})" becomes "{\"a\":1})"; the result is "" when there is no brace.
            int pos = json.IndexOf("{");
            if (pos >= 0)
            {
                json = json.Substring(pos);
                return json;
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 去掉windows文件名中不允许的字符
        /// 这段代码定义了一个过滤字符的方法，它主要用于清理字符串中不希望出
        /// 现的特定字符集。特别是，这个方法似乎是为了确保文件名在不同操作系
        /// 统中保持有效，去除了一些在文件名中不允许的字符。
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string filterFileName(string fileName)
        {
            // Removes CR, LF, tab and ? * | \ : / < > ", so "a/b:c?.txt" becomes "abc.txt".
            return Regex.Replace(fileName, @"[\r\n\t\?\*\|\\\:\/<>""]", "");
        }



        /// dateTime格式时间戳转换为Unix时间戳格式
        public static long GetTimeStamp()
        {
            // Seconds since the Unix epoch in UTC, whatever the machine's time zone.
            // Convert.ToInt64 rounds to the nearest whole second.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// dateTime格式时间戳转换为Unix时间戳格式
        public static long GetTimeStamp(DateTime date)
        {
            // ToUniversalTime treats Local and Unspecified dates as local time and leaves Utc
            // dates as they are; the result is rounded to the nearest second.
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// Unix时间戳转为C#格式时间
        public static DateTime timestampToDateTime(long timestamp)
        {
            // The epoch is converted to local time, so the result is local time.
            DateTime DateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies by 10,000,000 ticks per second: 60 becomes
            // 600000000 ticks, one minute after the epoch.
            long lTime = long.Parse(timestamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return DateTimeStart.Add(toNow);
        }
        /// <summary>
        /// 友好时间
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static string friendlyTime(int seconds)
        {
            string timeString = "";
            // Under a minute shows whole seconds ("45S"), under an hour shows minutes with one
            // decimal (90 gives "1.5M"), and anything longer shows hours (5400 gives "1.5H").
            // Negative values land in the seconds branch.
            if (seconds < 60)
            {
                timeString = string.Format("{0}S", seconds);
            }
            else if (seconds >= 60 && seconds < 3600)
            {
                timeString = string.Format("{0:F1}M", (seconds / 60.0));
            }
            else if (seconds >= 3600)
            {
                timeString = string.Format("{0:F1}H", (seconds / 3600.0));
            }
            return timeString;
        }

        /// <summary>
        /// 友好文件大小
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string friendlyFileSize(long size)
        {
            // Uses binary units with two decimals, so 1536 gives "1.50KB"; 1 TiB and above is
            // returned as the bare byte count with no unit.
            if (size < 1024)
            {
                return string.Format("{0}B", size);
            }
            else if (size >= 1024 && size < Math.Pow(1024, 2))
            {
                return string.Format("{0:f2}KB", (size / 1024.0));
            }
            else if (size >= Math.Pow(1024, 2) && size < Math.Pow(1024, 3))
            {
                return string.Format("{0:f2}MB", (size / Math.Pow(1024, 2)));
            }
            else if (size >= Math.Pow(1024, 3) && size < Math.Pow(1024, 4))
            {
                return string.Format("{0:f2}GB", (size / Math.Pow(1024, 3)));
            }
            return string.Format("{0}", size);
        }

        /// <summary>
        /// 全屏类
        /// </summary>
        public class FullScreen
        {
            public FullScreen()
            {
                IsFullScreen = false;
            }

            /// <summary>
            /// 是否全屏
            /// </summary>
            public bool IsFullScreen { get; set; }

            /// <summary>
            /// 进入全屏
            /// </summary>
            /// <param name="targetForm">目标窗体</param>
            public void EnterFullScreen(Form targetForm)
            {
                // The guard stops a second Enter from overwriting the saved layout with
                // full-screen values.
                if (!IsFullScreen)
                {
                    Save(targetForm);
                    targetForm.FormBorderStyle = FormBorderStyle.None;
                    targetForm.WindowState = FormWindowState.Maximized;
                    targetForm.TopMost = true;
                    // Bounds are set last so the form covers the whole monitor it is on, taskbar
                    // area included.
                    targetForm.Bounds = Screen.GetBounds(targetForm);
                    IsFullScreen = true;
                }
            }
            /// <summary>
            /// 记录窗口最大化前的大小
            /// </summary>
            /// <param name="targetForm">窗体</param>
            private void Save(Form targetForm)
            {
                brdStyle = targetForm.FormBorderStyle;
                winState = targetForm.WindowState;
                topMost = targetForm.TopMost;
                bounds = targetForm.Bounds;
            }

            /// <summary>
            /// 退出全屏
            /// </summary>
            /// <param name="targetForm">目标窗体</param>
            public void LeaveFullScreen(Form targetForm)
            {
                // Without a prior Enter nothing has been saved, so Leave does nothing.
                if (IsFullScreen)
                {
                    targetForm.FormBorderStyle = brdStyle;
                    targetForm.WindowState = winState;
                    targetForm.TopMost = topMost;
                    targetForm.Bounds = bounds;
                    IsFullScreen = false;
                }
            }


            /// <summary>
            /// These hold meaningful values only while IsFullScreen is true.
            /// </summary>
            FormWindowState winState;
            FormBorderStyle brdStyle;
            bool topMost;
            Rectangle bounds;
        }

        public sealed class MD5Hashing
        {
            /// <summary>
            /// One MD5 instance is shared by every HashString call, one call at a time.
            /// </summary>
            private static System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            /// <summary>
            /// The private constructor means the class is used only through its static methods.
            /// </summary>
            private MD5Hashing()
            {

            }


            /// <summary>
            /// 对字符进行Hash加密
            /// </summary>
            /// <param name="sourceString">待加密的字符</param>
            /// <returns>加密后的字符</returns>
            public static string HashString(string sourceString)
            {
                // Hashes the UTF-8 bytes; passing another encoding gives a different digest for
                // non-ASCII text.
                return HashString(Encoding.UTF8, sourceString);
            }
            /// <summary>
            /// 对字符进行Hash加密
            /// </summary>
            /// <param name="encode">字符的编码方式</param>
            /// <param name="sourceString">待加密的字符</param>
            /// <returns>加密后的字符</returns>
            public static string HashString(Encoding encode, string sourceString)
            {
                byte[] hash;
                lock (md5)
                {
                    hash = md5.ComputeHash(encode.GetBytes(sourceString));//生成MD5摘要
                }
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    // "x2" writes two lowercase hex digits per byte, 32 characters for an MD5
                    // digest.
                    sBuilder.Append(hash[i].ToString("x2"));
                }
                return sBuilder.ToString();
            }

            /// <summary>
            /// 获取文件的Hash值
            /// </summary>
            /// <param name="fileName"></param>
            /// <returns></returns>
            public static string HashStringFromFile(string fileName)
            {
                try
                {
                    byte[] retVal;
                    // A missing or unreadable file, or any other error, makes the method return
                    // "".
                    using (FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, FileAccess.Read))
                    {
                        // Each call creates its own hasher, which hides the static field, so no
                        // lock is needed here.
                        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        retVal = md5.ComputeHash(file);
                    }

                    StringBuilder sBuilder = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        sBuilder.Append(retVal[i].ToString("x2"));
                    }
                    return sBuilder.ToString();
                }
                catch (Exception)
                {
                    return "";
                }
            }

        }
    }
}
