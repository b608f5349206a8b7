/*
 * Static helpers over the Win32 private-profile functions in kernel32 for reading, writing and
 * deleting INI entries and for listing sections or a section's key=value pairs. Each call takes
 * the file path and goes straight to the API, with no cached state. Aisound and TTS use Read and
 * Write for their [config] section. The list functions allocate unmanaged buffers and free them
 * before returning.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace IniOperator
{    
internal class Ini
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
        /// <summary>
        /// CharSet.Auto selects the wide version on current Windows, which matches the
        /// PtrToStringAuto read in ReadSections.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName);
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, int nSize,string filePath);
        
        /// <summary>
        /// 获取键的值
        /// </summary>
        /// <param name="section">段节点</param>
        /// <param name="key">键</param>
        /// <param name="def">默认值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        /// 
        private static string ReadString(string section, string key,string def, string filePath)
        {
            // Values longer than 1023 chars are cut to fit the 1024-char buffer, which includes
            // the terminator. A missing key yields def, because the API copies the default. Any
            // exception is swallowed, and the builder's content is returned as it stands.
            StringBuilder builder = new StringBuilder(1024);
            try
            {
                GetPrivateProfileString(section, key, def, builder, 1024, filePath);
            }
            catch (Exception){}
            return builder.ToString();
        }

        /// <summary>
        /// 键的值
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="Section">段名称</param>
        /// <param name="Key">键名</param>
        /// <param name="defValue">空时默认值</param>
        /// <returns></returns>
        public static string Read(string filePath, string section, string key, string defValue = "")
        {
            return ReadString(section, key, defValue, filePath);
        }
        /// <summary>
        /// 将值写入
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="section">段落</param>
        /// <param name="key">键名</param>
        /// <param name="value">键值</param>
        public static void Write(string filePath, string section,string key,string value)
        {
            WritePrivateProfileString(section, key, value, filePath);       
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="section">段落</param>
        /// <param name="key">键名</param>
        /// <returns></returns>
        public static void Delete(string filePath, string section, string key = null)
        {
            // A null value removes the key. With key left null the whole section is removed.
            WritePrivateProfileString(section, key, null, filePath);
        }

        /// <summary>
        /// 获取所有节点名称(段落)
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>所有节点</returns>
        public static string[] ReadNames(string path)
        {
            string[] ret = new string[0];
                        
            // Names come back as ANSI, each ended by a null, with an extra null after the last,
            // and the count excludes that final null. For sections a and config, "a\0config\0" has
            // length 9, the Substring drops its trailing null, and Split gives [a, config].
            int bufferLength = 32767;
            IntPtr buffer = Marshal.AllocCoTaskMem(bufferLength);
            int length = GetPrivateProfileSectionNames(buffer, bufferLength, path);
            // Zero means no sections or no readable file. The buffer is freed on this path too.
            if (length == 0)
            {
                Marshal.FreeCoTaskMem(buffer);
                return ret;
            }

            string temp = Marshal.PtrToStringAnsi(buffer, length);
            Marshal.FreeCoTaskMem(buffer);

            ret = temp.Substring(0, temp.Length - 1).Split(new[] { '\0' });
            return ret;
        }

        /// <summary>
        /// 通过Section名称取得该Section下所有key=value
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public static string[,] ReadSections(string filePath,string section) 
        {
            const uint MAX_BUFFER = 32767;    //缓冲区长度  
            string[] keys = new string[0];
            // MAX_BUFFER counts chars, so for wide output the allocation is twice that in bytes.
            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER * sizeof(char));
            uint bytesReturned = GetPrivateProfileSection(section, pReturnedString, MAX_BUFFER, filePath);        
            // A return of MAX_BUFFER - 2 signals that the section did not fit. In that case keys
            // stays empty and an empty array is returned rather than partial entries. A zero count
            // parses to no entries.
            if (bytesReturned != MAX_BUFFER - 2 || bytesReturned == 0)
            {
                string text = Marshal.PtrToStringAuto(pReturnedString, (int)bytesReturned);
                keys = text.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            }
                     
            Marshal.FreeCoTaskMem(pReturnedString);  //必须释放内存 
            //返回值
            string[,] rect = new string[keys.Length, 2];
            for (int i = 0; i < keys.Length; i++)
            {
                // Each entry is split at its first '=', so '=' characters inside the value are
                // kept. A line without '=' is a key with an empty value.
                int index = keys[i].IndexOf('=');
                rect[i, 0] = index < 0 ? keys[i] : keys[i].Substring(0, index);
                rect[i, 1] = index < 0 ? "" : keys[i].Substring(index + 1);
            }
            return rect;
        }
    }
}
