/*
 * Wraps the kernel32 profile API to read, write and delete keys in INI files, list a file's
 * section names, and read all key/value pairs of one section. Every call goes straight to the OS
 * with no caching, so each read reflects the file as it is on disk at that moment. The two list
 * methods allocate an unmanaged buffer with AllocCoTaskMem, copy its contents into a managed
 * string, free the buffer, and only then parse the string.
 */
using System.Runtime.InteropServices;
using System.Text;


namespace Pellerio
{
    class Ini
    {
        #region 读写操作
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
                    StringBuilder lpReturnedString, int nSize, string lpFileName);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint GetPrivateProfileSection(string lpAppName, System.IntPtr lpReturnedString,
                     uint nSize, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNames")]
        static extern int GetPrivateProfileSectionNames(System.IntPtr lpszReturnBuffer,
            int nSize, string filePath);
        #endregion

        #region 相关方法
        /// <summary>  
        /// 读ini操作，返回字符串  
        /// </summary>  
        /// <param name="section">段</param>  
        /// <param name="key">键</param>  
        /// <param name="def">默认值</param>  
        /// <returns></returns>  
        static string ReadString(string section, string key, string def, string filePath)
        {
            // The value is read into a 1024-character buffer, so a longer value comes back cut
            // short; when the key or section is missing, the OS copies def instead.
            StringBuilder sb = new StringBuilder(1024);
            // Any exception from the call is swallowed, and whatever the buffer holds is returned,
            // which is empty if nothing was written.
            try
            {
                GetPrivateProfileString(section, key, def, sb, 1024, filePath);
            }
            catch
            {
            }
            return sb.ToString();
        }

        /// <summary>
        /// With the default defValue of "", a missing key and a key with an empty value return the
        /// same result.
        /// </summary>
        public static string Read(string filePath, string section, string key, string defValue = "")
        {
            return ReadString(section, key, defValue, filePath);
        }

        /// <summary>  
        /// 写ini操作  
        /// </summary>  
        /// <param name="section"></param>  
        /// <param name="key"></param>  
        /// <param name="val"></param>  
        static public void Write(string filePath, string section, string key, string value)
        {
            // section=配置节，key=键名，value=键值，  path=路径
            WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// A null value tells the API to remove the key; if key is also left null, the API removes
        /// the whole section.
        /// </summary>
        public static void Delete(string filePath, string section, string key = null)
        {
            WritePrivateProfileString(section, key, null, filePath);
        }

        public static string[] ReadNames(string path)
        {
            // Stays empty when the file has no sections or can't be read.
            string[] sectionNames = new string[0];
            // Size in bytes; the names are read as ANSI, one byte per character.
            int SectionNameBufferSize = 32767;
            System.IntPtr sectionNameBufferPointer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(SectionNameBufferSize);//分配固定内存块
            int charsReturned = GetPrivateProfileSectionNames(sectionNameBufferPointer, SectionNameBufferSize, path);
            if (charsReturned == 0)
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(sectionNameBufferPointer);
                return sectionNames;
            }
            // The buffer holds each name followed by a NUL, plus one extra NUL at the end, and
            // charsReturned counts the per-name NULs but not the final one. For sections a and b
            // the copied string is "a\0b\0"; dropping the last character gives "a\0b", and the
            // split gives {"a","b"}.
            string allSectionNames = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(sectionNameBufferPointer, charsReturned);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(sectionNameBufferPointer);//释放内存块 
            sectionNames = allSectionNames.Substring(0, allSectionNames.Length - 1).Split('\0');
            return sectionNames;
        }

        /// <summary>
        /// read all section items 
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public static string[,] ReadSections(string filePath, string section)
        {
            // Counted in characters; the allocation below multiplies by sizeof(char) because the
            // Auto-charset call writes UTF-16.
            const uint MAX_BUFFER = 32767;    //Allocate a buffer. 

            string[] valueArray = new string[0];

            System.IntPtr pReturnedString = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)MAX_BUFFER * sizeof(char));

            //Retrieve the profile section names.

            uint bytesReturned = GetPrivateProfileSection(section, pReturnedString, MAX_BUFFER, filePath);

            // The API returns MAX_BUFFER - 2 when the section doesn't fit, and then nothing is
            // parsed and the result is an empty array. A return of 0 gives an empty string and so
            // an empty array as well.
            if (!(bytesReturned == MAX_BUFFER - 2) || (bytesReturned == 0))
            {
                // Entries arrive as "key=value" strings separated by NULs; RemoveEmptyEntries
                // drops the empty piece left by the terminators.
                valueArray = System.Runtime.InteropServices.Marshal.PtrToStringAuto(pReturnedString, (int)bytesReturned).Split(new char[] { (char)0 }, System.StringSplitOptions.RemoveEmptyEntries);

            }

            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);    //Free the buffer. 

            // Row i holds the key in column 0 and the value in column 1.
            string[,] sections = new string[valueArray.Length, 2];
            for (int i = 0; i < valueArray.Length; i++)
            {
                // An entry without '=' is a key with an empty value. Only the first '=' splits, so
                // "k=a=b" gives {"k", "a=b"}.
                int equalPos = valueArray[i].IndexOf('=');
                sections[i, 0] = equalPos < 0 ? valueArray[i] : valueArray[i].Substring(0, equalPos);
                sections[i, 1] = equalPos < 0 ? "" : valueArray[i].Substring(equalPos + 1);
            }

            return sections;
        }

        #endregion
    }
}
