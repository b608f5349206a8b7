using System;
using Microsoft.Win32;

namespace Pellerio
{
    /// <summary>
    /// 注册表读写：默认操作构造时给出的子键，各方法的 subKey 参数可改为操作域下的另一个子键
    /// </summary>
    public class Register
    {
        public enum RegDomain
        {
            ClassesRoot = 0,
            CurrentUser = 1,
            LocalMachine = 2,
            Users = 3,
            CurrentConfig = 4
        }

        /// <summary>
        /// 取值与 Microsoft.Win32.RegistryValueKind 相同
        /// </summary>
        public enum RegValueKind
        {
            Unknown = 0,
            String = 1,
            ExpandString = 2,
            Binary = 3,
            DWord = 4,
            /// <summary>
            /// WriteRegeditKey casts these straight to RegistryValueKind, so each number must match
            /// it. 5, 6 and 8 to 10 are skipped.
            /// </summary>
            MultiString = 7,
            QWord = 11
        }

        readonly string SubKey;
        readonly RegDomain Domain;

        public Register(string subKey, RegDomain domain)
        {
            SubKey = subKey;
            Domain = domain;
        }

        RegistryKey rootKey()
        {
            switch (Domain)
            {
                case RegDomain.ClassesRoot: return Registry.ClassesRoot;
                case RegDomain.LocalMachine: return Registry.LocalMachine;
                case RegDomain.Users: return Registry.Users;
                case RegDomain.CurrentConfig: return Registry.CurrentConfig;
                // Any unlisted domain value also maps to CurrentUser.
                default: return Registry.CurrentUser;
            }
        }

        /// <summary>
        /// 写入值，子键不存在时创建
        /// </summary>
        public bool WriteRegeditKey(string name, object content, RegValueKind kind, string subKey = null)
        {
            try
            {
                // A null subKey means the subkey given to the constructor.
                using (RegistryKey key = rootKey().CreateSubKey(subKey ?? SubKey))
                {
                    // SetValue throws when content does not fit kind, e.g. text written as DWord.
                    // That case and denied access both return false.
                    key.SetValue(name, content, (Microsoft.Win32.RegistryValueKind)kind);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 读取值，子键或值不存在时返回 null
        /// </summary>
        public object ReadRegeditKey(string name, string subKey = null)
        {
            try
            {
                using (RegistryKey key = rootKey().OpenSubKey(subKey ?? SubKey))
                {
                    return key?.GetValue(name);
                }
            }
            catch (Exception)
            {
                // Read failures return null, the same as a missing value, so callers cannot tell
                // them apart.
                return null;
            }
        }

        /// <summary>
        /// 删除值，值不存在时返回 false
        /// </summary>
        public bool DeleteRegeditKey(string name, string subKey = null)
        {
            try
            {
                // The key is opened writable because DeleteValue needs write access.
                using (RegistryKey key = rootKey().OpenSubKey(subKey ?? SubKey, true))
                {
                    if (key == null || key.GetValue(name) == null)
                    {
                        return false;
                    }
                    key.DeleteValue(name);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除子键及其下的所有子键，子键不存在时返回 false
        /// </summary>
        public bool DeleteSubKey(string subKey)
        {
            try
            {
                RegistryKey root = rootKey();
                // The subkey is probed and closed before DeleteSubKeyTree, so a missing subkey
                // returns false instead of throwing.
                using (RegistryKey key = root.OpenSubKey(subKey))
                {
                    if (key == null)
                    {
                        return false;
                    }
                }
                root.DeleteSubKeyTree(subKey);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
