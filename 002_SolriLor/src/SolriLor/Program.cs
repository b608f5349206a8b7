/*
 * Makes the program run as a single instance and handles the first command-line argument. A named
 * mutex tells whether another instance exists. If one does, the new process finds the running
 * window through a stored window handle, brings that window or one of its visible titled sibling
 * windows to the front, passes the argument on, and exits. Otherwise it stores the main form's
 * handle, starts the updater elevated, and runs the main form only if the updater started.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;
using Pellerio;

namespace SolriLor
{
    static class Program
    {
        /// <summary>
        /// 用于获取线程锁
        /// </summary>
        private static Mutex mutex = null;
               
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string cmdline = args.Length > 0 ? args[0] : "";
            // An argument of more than nine characters that starts with the nine-character prefix
            // is parsed and stored, then replaced by the marker "webMSG" that is passed on.
            if (cmdline != null && cmdline.Length > 9 && cmdline.Substring(0, 9) == "quamelin:")
            {
                setWebMSGInfo(cmdline);
                cmdline = "webMSG";
            }
            string mutexGUID = "4C621FA4-927C-4CF9-A683-69EFE39640B8";
            bool createNew;
            // createNew is false when another process already created this named mutex.
            mutex = new Mutex(true, mutexGUID, out createNew);
            if (!createNew)
            {
                //获取主程序窗口句柄
                IntPtr MainHandle = IntPtr.Zero;
                int MainProcessId = 0;
                // Reads the main form's handle that the first instance stored at startup. An empty
                // value or one that will not parse as an int ends this process silently.
                string handle = PublicElement.readAPPHandle();
                if (String.IsNullOrEmpty(handle))
                {
                    return;
                }
                try
                {
                    int hwdint = int.Parse(handle);
                    MainHandle = (IntPtr)hwdint;
                }
                catch
                {
                    return;
                }
                StringBuilder MainHandleClassName = new StringBuilder(256);
                Win32API.GetClassName(MainHandle, MainHandleClassName, MainHandleClassName.Capacity);
                int MainThreadId = Win32API.GetWindowThreadProcessId(MainHandle, out MainProcessId);
                // An empty class name or a zero thread or process id means the stored handle no
                // longer names a live window, so this process exits.
                if (String.IsNullOrEmpty(MainHandleClassName.ToString()) || MainThreadId == 0 || MainProcessId == 0)
                {
                    return;
                }
                //获取窗体线程ID
                Win32API.GetCurrentThreadId();
                bool hasFindWindow = false;
                Win32API.EnumWindows((hWnd, lParam) =>
                {
                    StringBuilder ClassName = new StringBuilder(256);
                    Win32API.GetClassName(hWnd, ClassName, ClassName.Capacity);
                    int ProcessId = 0;
                    int ThreadId = 0;
                    ThreadId = Win32API.GetWindowThreadProcessId(hWnd, out ProcessId); //获得进程ID和线程ID
                    if (Win32API.IsWindowVisible(hWnd) == false)
                    {
                        return true;
                    }
                    else if ((MainHandleClassName.ToString() != ClassName.ToString()) && (MainThreadId == ThreadId) && (MainProcessId == ProcessId) && (MainHandle.ToInt32() != hWnd.ToInt32()))
                    {
                        StringBuilder WindowText = new StringBuilder(256);
                        Win32API.GetWindowText(hWnd, WindowText, WindowText.Capacity);
                        // Windows with no title are skipped and the enumeration continues.
                        if (WindowText == null || String.IsNullOrEmpty(WindowText.ToString()))
                        {
                            return true;
                        }
                        Win32API.ShowWindowAsync(hWnd, Win32API.SW_SHOWNORMAL);
                        Win32API.SetForegroundWindow(hWnd);
                        Win32API.SetTopWindow(hWnd);
                        hasFindWindow = true;
                        return false; //break，停止枚举，因为这时已经找到了一个已存在
                    }
                    else return true;
                }, 0);
                // If no such sibling window was found, the main window itself is restored and
                // brought forward.
                if (!hasFindWindow)
                {
                    Win32API.ShowWindowAsync(MainHandle, Win32API.SW_SHOWNORMAL);
                    Win32API.SetForegroundWindow(MainHandle);
                    Win32API.SetTopWindow(MainHandle);
                }
                if (!String.IsNullOrEmpty(cmdline))
                {
                    // Passes the argument, or the "webMSG" marker, to the running instance.
                    Win32API.SendParams(MainHandle, cmdline);
                }
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Called with no arguments unless the prefixed argument was just parsed and stored.
            if (cmdline != "webMSG")
            {
                PublicElement.writeWebMSGInfo();
            }
            MainForm form = new MainForm(cmdline);
            // Reading Handle creates the window handle before Run, so a later instance can find it
            // through the stored value.
            PublicElement.writeAPPHandle(form.Handle.ToString());
            // When the updater is missing or fails to start, Main returns without showing the
            // form.
            if (!startUpdate("-hide")) return;
            
            Application.Run(form);
        }
        
        /// <summary>
        /// 设置网页信息信息
        /// </summary>
        /// <param name="cmdline"></param>
        private static void setWebMSGInfo(string cmdline)
        {
            if (string.IsNullOrEmpty(cmdline) || cmdline.Length <= 9 || cmdline.Substring(0, 9) != "quamelin:")
            {
                return;
            }
            // For example, "…touid=42&tousername=bob" gives msg "touid=42&tousername=bob", toUid
            // "42" and username "bob". Everything after the first '&' goes into username.
            int indexTag = cmdline.LastIndexOf("touid=");
            if (indexTag < 0)
            {
                return;
            }
            string msg = cmdline.Substring(indexTag);
            indexTag = msg.IndexOf("&");
            // An '&' at the very start or very end leaves one of the two parts empty, so the
            // argument is ignored.
            if (indexTag < 1 || indexTag >= msg.Length - 1)
            {
                return;
            }
            string toUid = msg.Substring(0, indexTag);
            string username = msg.Substring(indexTag + 1);
            indexTag = toUid.IndexOf("touid=");
            if (indexTag < 0)
            {
                return;
            }
            toUid = toUid.Replace("touid=", "");
            indexTag = username.IndexOf("tousername=");
            if (indexTag < 0)
            {
                return;
            }
            username = username.Replace("tousername=", "");
            PublicElement.writeWebMSGInfo(toUid, username);
        }

        /// <summary>
        /// 启动系统更新程序
        /// </summary>
        /// <returns></returns>
        public static bool startUpdate(string Arguments = "")
        {
            // The updater must sit in the application's startup folder; without it the program
            // shows a warning and will not run.
            if (!System.IO.File.Exists(Application.StartupPath + "\\SolriLorUpdate.exe"))
            {
                System.Windows.Forms.MessageBox.Show("程序目录下缺失Update更新程序，无法正常运行。", "提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            WindowsIdentity identity = WindowsIdentity.GetCurrent();//获取权限信息
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = Application.StartupPath + "\\SolriLorUpdate.exe";
            startInfo.Arguments = Arguments;
            // With UseShellExecute, the "runas" verb asks Windows for elevation. Any exception
            // from Process.Start, such as a declined elevation prompt, makes the method return
            // false.
            startInfo.Verb = "runas";
            try
            {
                Process.Start(startInfo);
            }
            catch
            {
                return false;
            }
            return true;
        }    

    }
}
