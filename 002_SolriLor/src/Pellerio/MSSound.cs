using System.Media;
using System.Windows.Forms;
using System.IO;

namespace Pellerio
{
    public class MSSound
    {
        /// <summary>
        /// One shared player. SoundPlayer plays asynchronously, so a new cue stops the one still
        /// playing.
        /// </summary>
        static System.Media.SoundPlayer player;
        static MSSound()
        {
            player = new SoundPlayer();
            // Fixed once at type initialization; folders created later are not seen.
            WAVPATH = getAppWavPath();
        }

        public static string WAVPATH { get; private set; }

  
        public static string getAppWavPath()
        {
            string exePath = System.Windows.Forms.Application.StartupPath;
            string wavPath = exePath + "\\" + "wav";
            // The QuameLin\wav subfolder wins when it exists. Otherwise the wav folder beside the
            // exe is used without checking that it exists.
            if (Directory.Exists(exePath + "\\QuameLin\\wav"))
            {
                wavPath = exePath + "\\QuameLin\\wav";
            }
            return wavPath;
        }
        /// <summary>
        /// 播放提示提示窗口出现
        /// </summary>
        public static void notify()
        {
            Play(WAVPATH + "\\notify.wav");
        }

        /// <summary>
        /// 播放登录成功提示
        /// </summary>
        public static void login()
        {
            Play(WAVPATH + "\\login.wav");
        }
        /// <summary>
        /// 播放未登录提示
        /// </summary>
        public static void notLogin()
        {
            Play(WAVPATH + "\\notlogin.wav");
        }

        /// <summary>
        /// 播放连接错误
        /// </summary>
        public static void connectErr()
        {
            Play(WAVPATH + "\\connectErr.wav");
        }
        /// <summary>
        /// 播放扫码完成提示
        /// </summary>
        public static void scanPayment()
        {
            Play(WAVPATH + "\\scanPayment.wav");
        }

        /// <summary>
        /// 关闭窗口退出
        /// </summary>
        public static void close()
        {
            Play(WAVPATH + "\\close.wav");
        }

        /// <summary>
        /// 窗口出现
        /// </summary>
        public static void show()
        {
            Play(WAVPATH + "\\show.wav");
        }
    
        /// <summary> 
        /// ding1 按键按下窗口键操作，如程序启动哪类
        /// </summary>
        public static void start()
        {
            Play(WAVPATH + "\\ding1.wav");
        }
        /// <summary    >
        /// ding2 功能导航按键 上下左右
        /// </summary>
        public static void navigation()
        {
            Play(WAVPATH + "\\ding2.wav");
        }

        /// <summary    >
        /// 执行某选项操作产生的提示 搜索 添加 复制  清除 收藏
        /// </summary>
        public static void ding()
        {
            Play(WAVPATH + "\\ding3.wav");
        }
        /// <summary    >
        /// 一些隐藏行为，状态表述
        /// </summary>
        public static void hide()
        {
            Play(WAVPATH + "\\hide.wav");
        }

        /// <summary>
        /// 播放音效文件
        /// </summary>
        /// <param name="filePath">音效文件，可以只包含文件名</param>
        /// <returns></returns>
        public static bool Play(string filePath)
        {
         
     
                // A null or empty path, or a missing file, gives the system beep and false instead
                // of an exception.
                if (string.IsNullOrEmpty(filePath))
                {
                    System.Media.SystemSounds.Beep.Play();
                    return false;
                }
          
            else
            {
              // Without ":\" the path is treated as relative to the exe folder, so plain file
              // names work.
              if(filePath.IndexOf(":\\")<0)
                {
                    filePath = System.Windows.Forms.Application.StartupPath + "\\" + filePath;
                }
              
            }


            if (!File.Exists(filePath))
            {
                System.Media.SystemSounds.Beep.Play();
                return false;
            }
            player.SoundLocation = filePath;
            player.Play();
            return true;

        }
    }
}
