/*
 * Gathers P/Invoke declarations for user32, kernel32 and psapi window, process and input
 * functions, plus two helpers built on them. SendParams passes a string to another window through
 * WM_COPYDATA, marshalled as ANSI text. SetTopWindow brings a window to the foreground by briefly
 * attaching to the foreground thread's input. ADA_EnumWindowsProc matches the EnumWindowsProc
 * delegate so it can be passed to EnumWindows.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pellerio
{
    public static class Win32API
    {
        #region 结构变量

        /// <summary>
        /// Sequential layout mirrors the native COPYDATASTRUCT field order; with LPStr, lpData
        /// travels as a pointer to a null-terminated string in the system ANSI code page.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        #endregion

        #region 常量
        public const int WM_COPYDATA = 0x4A;
        public const int WM_CLOSE = 0x0010;
        //SW_SHOWNORMAL 用最近的大小和位置显示，激活
        public const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Special insert-after handles for SetWindowPos; they are static fields because IntPtr
        /// cannot be const.
        /// </summary>
        public static IntPtr HWND_TOPMOST = new IntPtr(-1);

        public static IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        /// <summary>
        /// SetTopWindow ORs these together so SetWindowPos changes only the z-order and ignores the
        /// zero size and position arguments.
        /// </summary>
        public const int SWP_NOSIZE = 0x0001;
        public const int SWP_NOMOVE = 0x0002;

        #endregion

        #region 导入方法函数 
        //根据PID返回进程的句柄
        [DllImport("Kernel32.dll")]
        public static extern int OpenProcess(uint DesiredAccess, bool bInheritHandle, uint pid);
        //根据句柄得出进程完整路径，这个方法在Kernel32.dll中也有一个
        [DllImport("Psapi.dll")]
        public static extern uint GetModuleFileNameEx(int handle, IntPtr hModule, [Out]StringBuilder lpszFileName, uint nSize);

        //枚举所有窗口句柄，MSDN文档这样标识该方法：
        //BOOL EnumWindows(      WNDENUMPROC lpEnumFunc,  // callback函数指针      LPARAM lParam  // application-defined 值  );
        [DllImport("user32.dll")]
        public static extern int EnumWindows(EnumWindowsProc ewp, int lParam);

        //枚举指定窗口下的子窗口
        [DllImport("user32.dll")]
        public static extern int EnumChildWindows(IntPtr hWndParent, CallBackEnumChildWindows lpfn, int lParam);

        //获得窗口类名
        [DllImport("user32.dll")]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder ClassName, int nMaxCount);

        //获得窗口文本
        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder title, int size);

        //获取窗口是否被隐藏 
        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);
        //获取窗口文本长度(如果有的话)
        [DllImport("user32.dll")]
        public static extern int GetWindowTextLength(IntPtr hWnd);
        /// <summary>
        /// Either argument may be null to match any class or any title; the call returns
        /// IntPtr.Zero when no window matches.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("USER32.DLL", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        /// <summary>
        /// Overload with a ref uint process id; SetTopWindow calls the out int overload declared
        /// further down.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);

        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("kernel32.dll")]
        public static extern void SetLastError(uint dwErrCode);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern void keybd_event(
        Keys bVk,    //虚拟键值                
        byte bScan,// 0               
        uint dwFlags,  //0为按下，2为释放              
        uint dwExtraInfo  //0            
        );  //模拟键盘

        /// <summary>
        /// 给一个指定的窗口发送一个windows消息
        /// </summary>
        /// <param name="hWnd">窗口句柄</param>
        /// <param name="Msg">消息编号</param>
        /// <param name="wParam">消息值</param>
        /// <param name="lParam">消息路径</param>
        /// <returns>成功则返回非零值，否则返回0</returns>
        [DllImport("user32.dll", EntryPoint = "PostMessageA", SetLastError = true)]
        public static extern int PostMessage(IntPtr hWnd, int Msg, UInt32 wParam, UInt32 lParam);

        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hwnd, int msg, int wParam, int IParam);

        /// <summary>
        /// SendMessage blocks until the target window has handled the message, which WM_COPYDATA
        /// needs because the marshalled string is freed when this call returns.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hwnd, int msg, int wParam, ref COPYDATASTRUCT IParam);
        /// <summary>
        /// 给一个指定的窗口发送参数
        /// </summary>
        /// <param name="hWnd">窗口句柄</param>
        /// <param name="pm">参数</param>
        public static void SendParams(IntPtr hWnd, string pm)
        {
            // Counts bytes in Encoding.Default, the same ANSI code page the LPStr marshalling
            // uses; for example, "abc" gives 3.
            int lpLength = System.Text.Encoding.Default.GetBytes(pm).Length;
            var mystr = new COPYDATASTRUCT();
            // Tags the payload with 100 in dwData, which the receiving window can read alongside
            // the string.
            mystr.dwData = (IntPtr)100;
            mystr.lpData = pm;
            // Adds one byte for the terminating null, so "abc" is sent with cData 4.
            mystr.cData = lpLength + 1;
            // The SendMessage result is discarded, so SendParams gives the caller no sign of
            // whether the target handled the data.
            SendMessage(hWnd, WM_COPYDATA, 0, ref mystr);
        }

        [DllImport("User32.dll")]
        public static extern IntPtr GetParent(IntPtr hwnd);

        [DllImport("User32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("User32.dll")]
        public static extern bool AttachThreadInput(int idAttach, int idAttachTo, bool fAttach);
        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();

        [DllImport("User32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter,
            int X, int Y, int cx, int cy, int uFlags);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern long GetWindowLongW(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern long SetWindowLongW(IntPtr hwnd, int nIndex, long dwNewLong);

        /// <summary>
        /// 窗口置顶方法
        /// </summary>
        /// <param name="hwnd"></param>
        public static void SetTopWindow(IntPtr hwnd)
        {
            IntPtr foregroundWindow = GetForegroundWindow();
            // Returns the native thread id that AttachThreadInput expects, not the managed thread
            // id.
            int mytid = GetCurrentThreadId();
            // Assigned from GetWindowThreadProcessId's return value, which is the thread id; that
            // assignment overwrites the process id written to the out argument.
            int foregroundThreadId;
            //获取前置窗口线程ID
            foregroundThreadId = GetWindowThreadProcessId(foregroundWindow, out foregroundThreadId);
            //AttachThreadInput:窗口线程通过此方法提升自己到前置线程附属
            AttachThreadInput(mytid, foregroundThreadId, true);
            if ((GetWindowLongW(hwnd, -16) & 0x10000000L) == 0)
            {
                ShowWindow(hwnd, 5);
            }
            // A second read of the value at index -16 picks the show command: SW_SHOWNORMAL when
            // bit 0x20000000 is set, otherwise command 5.
            if ((GetWindowLongW(hwnd, -16) & 0x20000000L) != 0)
            {
                ShowWindow(hwnd, SW_SHOWNORMAL);
            }
            else
            {
                ShowWindow(hwnd, 5);
            }
            // Unless bit 0x8 is set in the value at index -20, the window is made topmost and then
            // at once not topmost, which lifts it to the top of the z-order without leaving it
            // permanently above other windows.
            if ((GetWindowLongW(hwnd, -20) & 0x00000008L) == 0)
            {
                SetWindowPos(hwnd, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
                SetWindowPos(hwnd, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE);
            }
            // SetForegroundWindow runs while this thread's input is attached to the foreground
            // thread; detaching afterwards separates the two input queues again.
            SetForegroundWindow(hwnd);
            AttachThreadInput(mytid, foregroundThreadId, false);
        }



        /// <summary>
        /// The out int overload used by SetTopWindow; the argument's out modifier and int type
        /// select it over the ref uint version.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        [DllImport("user32.dll")]
        public static extern bool IsHungAppWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int GetActiveWindow();

        [DllImport("user32.dll")]
        public static extern int GetFocus();

        #endregion

        #region 类型定义
        //回调函数用的类型定义
        public delegate bool EnumWindowsProc(IntPtr hWnd, int lParam);
        //枚举子窗口回调函数用的类型定义 
        public delegate bool CallBackEnumChildWindows(IntPtr hwnd, int lParam);
        #endregion


        #region 回调函数
        //枚举窗口时对指定窗口进行操作的回调函数，必须匹配EnumWindowsProc定义的签名
        public static bool ADA_EnumWindowsProc(IntPtr hWnd, int lParam)
        {
            //首先获取窗口处于显示和隐藏的状态，如果是显示状态则进行处理
            if (IsWindowVisible(hWnd))
            {
                //获得窗口文本的长度
                int title_length = GetWindowTextLength(hWnd) + 1;
                //声明一个接受窗口标题文本的StringBuilder类型变量
                StringBuilder title = new StringBuilder(title_length);
                //获得窗口标题文本
                GetWindowText(hWnd, title, title_length);

                //此处即可对该窗口标题文本进行判断操作  
                string pname = title.ToString().ToUpper();

            }
            // Returning true lets EnumWindows continue through every remaining top-level window;
            // returning false would end the enumeration after this one.
            return true;
        }

        #endregion
    }
}
