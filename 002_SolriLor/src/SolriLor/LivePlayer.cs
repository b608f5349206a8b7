/*
 * Wraps one shared SkyPlayer instance and a separate web live window behind static members.
 * Playback starts through initPlay, which plays the URL from PublicElement.liveInfo and then, on
 * an asynchronous delegate, keeps toggling mute until the player matches the requested state;
 * play, liveFocusPlay and showPlayWindow all lead into it. The live window runs as a modal form on
 * its own STA thread, tracked by the td and lf fields, and closeForm clears both so a later
 * showForm can open it again. Destruction tears everything down in turn: player window, mute
 * state, media list and live form.
 */
using Pellerio;
using System;
using System.Threading;

namespace SolriLor
{
    /// <summary>
    /// 视频播放类
    /// </summary>
    public static class LivePlayer
    {
        /// <summary>
        /// Single player shared by every member; its isPlaying, isMute and nowMedia values drive
        /// the guards below.
        /// </summary>
        private static SkyPlayer p = new SkyPlayer();  //主媒体播放器可使用设备扬声器播放
        /// <summary>
        /// 标记是否已播放了。
        /// </summary>
        public static bool isGlobalPlayed
        {
            get;
            set;
        }
        /// <summary>
        /// 是否自动播放邀约视频
        /// </summary>
        public static bool isAutoPlay
        {
            get
            {
                // Nothing is cached here: each read and each write goes through PublicElement's
                // stored setting.
                return PublicElement.ReadIsAutoPlayLive();
            }
            set
            {
                PublicElement.writeIsAutoPlayLive(value);
            }
        }
        /// <summary>
        /// 视频播放地址
        /// </summary>
        public static string url
        {
            get
            {
                // The private setters on this and the other read-only properties discard the
                // value, so these always reflect PublicElement.liveInfo or the player at the
                // moment of the call.
                return PublicElement.liveInfo.url;
            }
            private set
            {
            }
        }
        /// <summary>
        /// 视频信息页面地址
        /// </summary>
        public static string pageUrl
        {
            get
            {
                return PublicElement.liveInfo.page_url;
            }
            private set
            {
            }
        }
        /// <summary>
        /// 初始播放（禁音）线程中播放
        /// </summary>
        /// <param name="is_Mute">是否静音</param>
        public static void initPlay(bool is_Mute)
        {
            if (string.IsNullOrEmpty(PublicElement.liveInfo.url) || p.isPlaying) return;  //防止误操作，视频信息和播放器未开始播放方法才可中执行
            p.play(url);
            // Mute is adjusted off the calling thread: every 200 ms, for at most 300 rounds (about
            // 60 seconds), it toggles mute toward is_Mute and stops as soon as the player reports
            // the wanted state after the toggle.
            new Action(() =>
            {
                int i = 0;
                while (i < 300)
                {
                    Thread.Sleep(200);
                    if (is_Mute)
                    {
                        if (!p.isMute) p.toggleMute();
                        if (p.isMute) break;
                    }
                    else
                    {
                        if (p.isMute) p.toggleMute();
                        if (!p.isMute) break;
                    }
                    i++;
                }
            }).BeginInvoke(null, null);
        }
        /// <summary>
        /// 播放视频
        /// </summary>
        public static void play()
        {
            if (p.isMute && p.isPlaying) p.toggleMute();  //如果邀约视频一直处于播放状态时的静音情况
            // After unmuting a running player this guard returns, so a video that is already
            // playing is only unmuted, never restarted.
            if (string.IsNullOrEmpty(url) || p.isPlaying) return;  //防止误操作，视频信息和播放器未开始播放方法才可中执行
            // Starts playback with sound; initPlay repeats the same guard itself.
            initPlay(false);
        }
        /// <summary>
        /// 到达页面时根据开关状态播放视频
        /// </summary>
        public static void liveFocusPlay()
        {
            if (isAutoPlay) play();
        }
        /// <summary>
        /// 停止播放并清除掉全局媒体播放对象
        /// </summary>
        public static void stop()
        {
            // Restores sound before clearing the media list, so the shared player is not left
            // muted.
            if (p.isMute) p.toggleMute();
            p.clearMediaList();
        }
        /// <summary>
        /// 扬声器音量增加
        /// </summary>
        public static void upVolume()
        {
            // Ignored when no media is loaded. Steps by 20 and clamps at 200 with a ding, e.g. 190
            // becomes 200 rather than 210; landing exactly on 200 also dings.
            if (p.nowMedia == null) return;
            var volume = p.volume + 20;
            if (volume >= 200)
            {
                volume = 200;
                MSSound.ding();
            }
            p.volume = volume;
        }
        /// <summary>
        /// 扬声器音量降低
        /// </summary>
        public static void downVolume()
        {
            // Mirror of upVolume: 10 becomes 0 rather than -10, and landing exactly on 0 also
            // dings.
            if (p.nowMedia == null) return;
            var volume = p.volume - 20;
            if (volume <= 0)
            {
                volume = 0;
                MSSound.ding();
            }
            p.volume = volume;
        }
        /// <summary>
        /// 获取静音状态
        /// </summary>
        public static bool isMute
        {
            get
            {
                return p.isMute;
            }
            private set
            {
            }
        }
        /// <summary>
        /// 静音
        /// </summary>
        public static void mute()
        {
            if (isMute) return;
            p.toggleMute();
        }
        /// <summary>
        /// 显示视频播放窗口，如果正在播放中的话就直接显示
        /// </summary>
        public static void showPlayWindow()
        {
            // play may start playback first; if nowMedia is still null afterwards there is nothing
            // to show and the method stops.
            play();
            if (p.nowMedia == null) return;
            if (p.isMute) p.toggleMute();
            p.show(false);
        }
        /// <summary>
        /// 当前是否正在播放视频
        /// </summary>
        public static bool isPlaying
        {
            get
            {
                return p.isPlaying;
            }
            private set
            {
            }
        }
        /// <summary>
        /// td and lf are set while the live window's thread is alive; closeForm resets both, and
        /// showForm starts a new window only when both are null.
        /// </summary>
        static Thread td = null;
        static WebLiveForm lf = null;
        /// <summary>
        /// 显示邀约视频窗口
        /// </summary>
        public static void showForm(string url = "", Action startCB = null, Action endCB = null)
        {
            // Looks up the WebView2 runtime's client entry in the 32-bit view of HKLM; a missing
            // name value, or one not containing the runtime's name, counts as not installed, and
            // the user is warned and sent to a download in the browser instead of a window being
            // made.
            var reg = new Register(@"SOFTWARE\WOW6432Node\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}", Register.RegDomain.LocalMachine);
            object runtimeName = reg.ReadRegeditKey("name");
            object runtimeVersion = reg.ReadRegeditKey("pv");
            if (runtimeName == null || runtimeName.ToString().IndexOf("Microsoft Edge WebView2 Runtime") == -1)
            {
                System.Windows.Forms.MessageBox.Show("您还未安装 microsoft edge webview2 runtime 系统组件，请下载并安装再试！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                CommonFunctions.openBrowser("http://dl.vendor.example/base/MicrosoftEdgeWebview2Setup.exe");
                return;
            }
            if (td == null && lf == null)
            {
                // Everything runs on the new thread: startCB and form creation happen there,
                // ShowDialog blocks it until the form closes, and the finally block runs endCB
                // then closeForm so the fields are cleared even after an exception. The url
                // parameter here hides the static url property.
                td = new Thread((stm) =>
                {
                    try
                    {
                        if (startCB != null) startCB();
                        lf = new WebLiveForm(url);
                        lf.ShowDialog();
                    }
                    catch (Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show(e.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        if (endCB != null) endCB();
                        closeForm();
                    }
                });
                // Background so this thread does not keep the process alive; STA because a thread
                // that shows WinForms forms needs a single-threaded apartment.
                td.IsBackground = true;
                td.SetApartmentState(ApartmentState.STA);
                td.Start();
            }
            // The form may not be made yet on its thread; it comes up in front by itself then.
            else if (lf != null) Win32API.SetTopWindow(lf.Handle);
        }
        /// <summary>
        /// 关闭邀约视频窗口
        /// </summary>
        public static void closeForm()
        {
            // Called from the form's own thread after ShowDialog returns and also from Destruction
            // on other threads. From another thread the close is posted to the form's thread, whose
            // ShowDialog then returns and calls this again there.
            var form = lf;
            if (form != null && form.InvokeRequired)
            {
                form.BeginInvoke(new Action(form.Close));
                return;
            }
            // Reached on the form's own thread, or when there is no form: closes it only if its
            // handle is non-zero, disposes it if not already disposed, then clears both fields so
            // showForm can start again.
            if (lf != null) if (lf.Handle.ToInt32() != 0) lf.Close();
            if (lf != null && !lf.IsDisposed) lf.Dispose();
            lf = null; td = null;
        }
        /// <summary>
        /// 销毁打开的窗体
        /// </summary>
        public static void Destruction()
        {
            // The player window is closed with WM_CLOSE, sound restored and media cleared before
            // the live window is closed through closeForm, which posts the close when called from
            // another thread.
            isGlobalPlayed = false;
            if (p.playFormForHandle != IntPtr.Zero) Win32API.SendMessage(p.playFormForHandle, Win32API.WM_CLOSE, 0, 0);
            if (isMute) p.toggleMute();
            p.clearMediaList();
            closeForm();
           
        }
    }

}
