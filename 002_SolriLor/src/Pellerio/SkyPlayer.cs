/*
 * Wraps a VLC media player into a playlist player with play modes, per-media event forwarding and
 * a composed window title. Calls such as play, pause and stop, and the VLC events bound in init,
 * all raise the public EventHandler properties. Handlers added in the constructor pass each event
 * on to the current media (nowMedia) and rewrite the status titles. Playback runs in two steps:
 * the media's address is fetched asynchronously through the shared request object, then the
 * callback hands it to VLC as a URL, a downloaded stream, a file or a raw string. mediaList holds
 * the playlist order, and randomMediaList records which items random mode has already played.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Vlc.DotNet.Core;

namespace Pellerio
{
    public class SkyPlayer
    {
        /// <summary>
        /// Backing field for the request object that play passes to getPlayPathAsync; stop and
        /// pause check and abort it while an address lookup is pending.
        /// </summary>
        private AsyncRequest _ar;
        private AsyncRequest ar
        {
            get
            {
                if (_ar == null)
                {
                    _ar = new AsyncRequest(false);
                }
                return _ar;
            }
        }
        /// <summary>
        /// Created on first use for stream downloads in play; its completion handler is attached
        /// only once, at creation, so every later download reuses it.
        /// </summary>
        private WebClient webClient = null;
        private AsyncRequest _copyMediaPathAr;
        /// <summary>
        /// Kept apart from ar so that fetching an address for the clipboard never aborts, or is
        /// aborted by, the playback request.
        /// </summary>
        private AsyncRequest copyMediaPathAr
        {
            get
            {
                if (_copyMediaPathAr == null)
                {
                    _copyMediaPathAr = new AsyncRequest(false);
                }
                return _copyMediaPathAr;
            }
        }
        #region 播放器events
        /// <summary>
        /// Each event starts as an empty delegate, so the code can invoke it without a null check.
        /// Because these are properties with setters, assigning a new delegate from outside
        /// replaces the forwarding and title handlers the constructor added with +=.
        /// </summary>
        public EventHandler playFormTitleChanged { get; set; } = (object b, EventArgs c) => { };
        public EventHandler getPlayPathAsynced { get; set; } = (object b, EventArgs c) => { };
        public EventHandler played { get; set; } = (object b, EventArgs c) => { };
        public EventHandler encounteredError { get; set; } = (object b, EventArgs c) => { };
        public EventHandler addMediaed { get; set; } = (object b, EventArgs c) => { };
        public EventHandler deleteMediaed { get; set; } = (object b, EventArgs c) => { };
        public EventHandler clearMediaListed { get; set; } = (object b, EventArgs c) => { };
        public EventHandler endReached { get; set; } = (object b, EventArgs c) => { };
        public EventHandler stopped { get; set; } = (object b, EventArgs c) => { };
        public EventHandler opening { get; set; } = (object b, EventArgs c) => { };
        public EventHandler playing { get; set; } = (object b, EventArgs c) => { };
        public EventHandler buffering { get; set; } = (object b, EventArgs c) => { };
        public EventHandler paused { get; set; } = (object b, EventArgs c) => { };

        public EventHandler playModeChanged { get; set; } = (object b, EventArgs c) => { };
        public EventHandler mediaChanged { get; set; } = (object b, EventArgs c) => { };
        public EventHandler positionChanged { get; set; } = (object b, EventArgs c) => { };
        public EventHandler timeChanged { get; set; } = (object b, EventArgs c) => { };
        public EventHandler volumeChanged { get; set; } = (object b, EventArgs c) => { };
        public EventHandler rateChanged { get; set; } = (object b, EventArgs c) => { };
        public EventHandler muteChanged { get; set; } = (object b, EventArgs c) => { };
        #endregion
        VlcMediaPlayer vlcMediaPlayer { get; set; }
        /// <summary>
        /// Holds the address last resolved by play. The nowMedia setter resets it to null, so
        /// copyMediaPath only reuses it while it belongs to the current media.
        /// </summary>
        public string nowMediaPath { get; private set; } = "";
        /// <summary>
        /// The media VLC actually opened: set by the opening handler and cleared on stop, end or
        /// error. pause compares it with nowMedia to tell whether VLC has the current media loaded.
        /// </summary>
        BaseMediaInfo playingMedia = null;
        BaseMediaInfo _nowMedia = null;
        PLAYMODE _playMode;
        private List<BaseMediaInfo> mediaList { get; } = new List<BaseMediaInfo>();
        public BaseMediaInfo nowMedia
        {
            get => _nowMedia;
            // Cases in order: null to null does nothing. A different old media stops playback
            // first. Setting the same media again only re-raises mediaChanged. A new media not yet
            // in the list is inserted just after the old current item (or appended), and is
            // recorded in the random history so random mode skips it. The cached path is then
            // cleared and mediaChanged is raised.
            set
            {
                if (_nowMedia == null && value == null)
                {
                    return;
                }
                else if (_nowMedia != null && !_nowMedia.Equals(value))
                {
                    stop();
                }
                else if (value != null && value.Equals(_nowMedia))
                {
                    mediaChanged(this, EventArgs.Empty);
                    return;
                }

                if (value != null)
                {
                    if (isExistence(value) < 0)
                    {
                        // nowMedia still returns the old item here because _nowMedia is assigned
                        // below, so the new media lands right after the one being replaced.
                        addMedia(value, nowMedia);
                    }
                    if (randomMediaList.FindIndex(i => i.Equals(value)) < 0)
                    {
                        randomMediaList.Add(value);
                    }
                }
                _nowMedia = value;
                nowMediaPath = null;
                mediaChanged(this, EventArgs.Empty);
            }
        }

        public PLAYMODE playMode
        {
            get => _playMode;
            set
            {
                _playMode = value;
                // Entering random mode restarts the played history, with only the current media
                // counted as played.
                if (value == PLAYMODE.RANDOM_PLAY)
                {
                    randomMediaList.Clear();
                    if (nowMedia != null)
                    {
                        randomMediaList.Add(nowMedia);
                    }
                }
                playModeChanged(this, EventArgs.Empty);
            }
        }
        private static Random random = new Random();

        public UserControl videoControl { get; private set; }

        #region 播放器方法
        /// <summary>
        /// Steps through the enum's integer values 0 to 4 and wraps back to 0 after 4. Going
        /// through the playMode setter raises playModeChanged.
        /// </summary>
        public void changePlayMode()
        {
            int temp = (int)playMode;
            temp++;
            if (temp > 4) temp = 0;
            playMode = (PLAYMODE)temp;
        }
        /// <summary>
        /// Reads the DescriptionAttribute on the enum member by reflection and falls back to the
        /// member name when there is not exactly one.
        /// </summary>
        public static string getPlayModeDescription(PLAYMODE val)
        {
            object[] attributes = val.GetType().GetMember(val.ToString())[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes != null && attributes.Length == 1 ? (attributes.Single() as DescriptionAttribute).Description : val.ToString();
        }
        /// <summary>
        /// Returns a copy, so callers cannot change the playlist without the add and delete methods
        /// and their events.
        /// </summary>
        public List<BaseMediaInfo> getMediaList()
        {
            return new List<BaseMediaInfo>(mediaList.ToArray());
        }
        public IntPtr videoHostControlHandle
        {
            get => vlcMediaPlayer.VideoHostControlHandle;
            set => vlcMediaPlayer.VideoHostControlHandle = value;
        }
        private string PlayFormAdditionalTitle = "";
        /// <summary>
        /// 相关播放状态标题
        /// </summary>
        public string playFormAdditionalTitle
        {
            // The backing field may hold padding, so the getter trims it before the title is
            // composed.
            get
            {
                return PlayFormAdditionalTitle.Trim();
            }
            private set
            {
                PlayFormAdditionalTitle = value;
                playFormTitleChanged(this, EventArgs.Empty);
            }
        }
        private string BasePlayFormAdditionalTitle = "";
        /// <summary>
        /// 播放媒体相关状态标题
        /// </summary>
        public string basePlayFormAdditionalTitle
        {
            get
            {
                return BasePlayFormAdditionalTitle.Trim();
            }
            private set
            {
                BasePlayFormAdditionalTitle = value;
                playFormTitleChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 播放窗口标题
        /// </summary>
        public string basePlayFormTitle
        {
            get
            {
                // Falls back to a fixed default title when no media is selected.
                return nowMedia?.name ?? "TK猫播放器";
            }
        }
        public string playFormTitle
        {
            get
            {
                // Joins the media name, the mute/rate text and the playback state text, putting a
                // space before each of the last two only when it is non-empty.
                return basePlayFormTitle + (string.IsNullOrEmpty(basePlayFormAdditionalTitle) ? "" : " " + basePlayFormAdditionalTitle) + (string.IsNullOrEmpty(playFormAdditionalTitle) ? "" : " " + playFormAdditionalTitle);
            }
        }

        /// <summary>
        /// Formats a span from the largest non-zero unit downwards. Once a larger unit appears,
        /// each smaller one is written even when zero: 3605 s gives "1时0分5秒", 45 s gives "45秒", and
        /// a zero span gives "".
        /// </summary>
        private static string getTime(TimeSpan span)
        {
            if (span.Ticks == 0)
            {
                return "";
            }
            string temp = "";
            if (span.Days != 0)
            {
                temp += span.Days + "天";
            }
            if (span.Hours != 0 || temp != "")
            {
                temp += span.Hours + "时";
            }
            if (span.Minutes != 0 || temp != "")
            {
                temp += span.Minutes + "分";
            }
            temp += span.Seconds + "秒";
            return temp;
        }
        private string getTimeTitle()
        {
            // time and length are in seconds, and one second is 10,000,000 ticks.
            TimeSpan now = new TimeSpan((long)(time * 10000000));
            TimeSpan total = new TimeSpan((long)(length * 10000000));
            // Also returns "" when the length is unknown (0) or playback has reached the end.
            if (total.Ticks <= now.Ticks)
            {
                return "";
            }
            string result = "";
            string timeS = "";
            // Produces " now/total" with a leading space, e.g. time 65 and length 300 give "
            // 1分5秒/5分0秒". At time zero the whole result is empty.
            if (!string.IsNullOrEmpty(timeS = getTime(now)))
            {
                result = result + " " + timeS;
                if (!string.IsNullOrEmpty(timeS = getTime(total)))
                {
                    result = result + "/" + timeS;
                }
            }
            return result;
        }
        #endregion
        #region 播放器和媒体共用事件方法
        private List<BaseMediaInfo> randomMediaList = new List<BaseMediaInfo>();
        public SkyPlayer() : this(null)
        {
        }
        /// <summary>
        /// Without a callback, a failed init shows a message and ends the process. With a callback,
        /// the init result goes to the caller and the process is not exited.
        /// </summary>
        public SkyPlayer(Action<bool> callBack)
        {
            /*****播放器的确认事件以及相关操作*****/
            #region abstractEvent设置
            playFormTitleChanged += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.playFormTitleChanged(s, e);
                }
            };
            getPlayPathAsynced += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.getPlayAddressAsynced(s, e);
                }
            };
            played += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.played(s, e);
                }
            };
            endReached += (object s, EventArgs e) =>
            {
                // An end with no known length is treated as a failed playback, not a finished one.
                if (length <= 0)
                {
                    encounteredError(s, e);
                    return;
                }
                if (nowMedia != null)
                {
                    nowMedia.endReached(s, e);
                }
                playingMedia = null;
                if (nowMedia == null)
                {
                    return;
                }
                // Chooses what follows the end per mode: single repeats the media, sequential
                // stops after the last list item, circulation wraps to the first item, and random
                // picks an unplayed item. Any other mode leaves playback stopped.
                switch (playMode)
                {
                    case PLAYMODE.SINGLE_CIRCULATION:
                        play(nowMedia);
                        break;
                    case PLAYMODE.SEQUENTIAL_PLAY:
                        if (!nowMedia.Equals(mediaList[mediaList.Count - 1]))
                        {
                            playNext();
                        }
                        break;
                    case PLAYMODE.SEQUENTIAL_CIRCULATION:
                        playNext();
                        break;
                    case PLAYMODE.RANDOM_PLAY:
                        playNext();
                        break;
                }
            };
            stopped += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.stopped(s, e);
                }
                playingMedia = null;
            };
            opening += (object s, EventArgs e) =>
            {
                playingMedia = nowMedia;
                if (nowMedia != null)
                {
                    nowMedia.opening(s, e);
                }
            };
            encounteredError += (object s, EventArgs e) =>
            {
                // Clears VLC's media so the failed item is not left loaded.
                vlcMediaPlayer.ResetMedia();
                playingMedia = null;
                if (nowMedia != null)
                {
                    nowMedia.encounteredError(s, e);
                }
            };
            played += (object s, EventArgs e) =>
            {
                // Runs after the path callback raises played and before the callback loads the new
                // address into VLC.
                vlcMediaPlayer.ResetMedia();
            };
            playing += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.playing(s, e);
                }
            };
            buffering += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.buffering(s, e);
                }
            };
            paused += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.paused(s, e);
                }
            };
            mediaChanged += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.mediaChanged(s, e);
                }
            };
            positionChanged += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.positionChanged(s, e);
                }
            };
            timeChanged += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.timeChanged(s, e);
                }
            };
            volumeChanged += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.volumeChanged(s, e);
                }
            };
            rateChanged += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.rateChanged(s, e);
                }
            };
            muteChanged += (object s, EventArgs e) =>
            {
                if (nowMedia != null)
                {
                    nowMedia.muteChanged(s, e);
                }
            };
            #endregion
            #region 标记播放器和媒体共用抽象事件
            endReached += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "";
            };
            mediaChanged += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "";
            };
            stopped += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "";
            };
            timeChanged += (object s, EventArgs e) =>
            {
                // Shows the elapsed/total time, or a plain playing label when the length is not
                // yet known.
                playFormAdditionalTitle = string.IsNullOrEmpty(getTimeTitle()) ? "播放中" : getTimeTitle();
            };
            getPlayPathAsynced += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "获取播放地址中";
            };
            played += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "开始播放";
            };
            encounteredError += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "播放失败";
            };
            paused += (object s, EventArgs e) =>
            {
                // VLC raises Paused on pause, and pause() raises it itself after aborting a
                // pending lookup. In both cases isPlaying is false, so the paused label is shown
                // together with the time.
                playFormAdditionalTitle = (isPlaying ? "" : "暂停") + getTimeTitle();
            };
            playing += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "播放中";
            };
            opening += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "打开媒体中";
            };
            buffering += (object s, EventArgs e) =>
            {
                playFormAdditionalTitle = "缓存中" + getTimeTitle();
            };
            // Builds the mute/rate part of the title, e.g. muted at rate 1.5 gives the mute label
            // followed by " 1.5倍速".
            Action setBasePlayFormAdditionalTitle = () =>
            {
                string temp = "";
                if (isMute)
                {
                    temp += "静音";
                }
                if (rate != 1)
                {
                    temp += " " + rate + "倍速";
                }
                basePlayFormAdditionalTitle = temp;
            };
            muteChanged += (object s, EventArgs e) =>
            {
                setBasePlayFormAdditionalTitle();
            };
            rateChanged += (object s, EventArgs e) =>
            {
                setBasePlayFormAdditionalTitle();
            };
            #endregion
            bool initResult = init();
            if (callBack != null)
            {
                callBack(initResult);
                return;
            }
            if (!initResult)
            {
                MessageBox.Show("播放组件初始化失败！程序退出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Environment.Exit(0);
            }
        }
        private bool init()
        {
            // libvlc is loaded from the vlc folder next to the executable. Any failure from here
            // on, such as a missing library, makes init return false instead of throwing.
            string libDirectory = Application.StartupPath + "\\vlc\\";
            bool result = false;
            try
            {
                DirectoryInfo currentDirectory = new DirectoryInfo(libDirectory);
                vlcMediaPlayer = new VlcMediaPlayer(currentDirectory);
                videoControl = new UserControl();
                videoControl.Dock = DockStyle.Fill;
                videoControl.BackColor = System.Drawing.Color.Black;
                // Reading Handle creates the control's window, and VLC then draws video into that
                // black, fill-docked control.
                videoHostControlHandle = videoControl.Handle;
                vlcMediaPlayer.SetUserAgent("Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko", "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko");
                // Makes sure playback starts unmuted.
                if (isMute)
                {
                    toggleMute();
                }
                #region bind事件
                vlcMediaPlayer.TimeChanged += (object s, VlcMediaPlayerTimeChangedEventArgs e) =>
                {
                    timeChanged(this, EventArgs.Empty);
                };
                vlcMediaPlayer.PositionChanged += (object s, VlcMediaPlayerPositionChangedEventArgs e) =>
                {
                    positionChanged(this, EventArgs.Empty);
                };
                // End and error handlers go on to call the player again (play, ResetMedia), so
                // they are queued to a pool thread instead of running inside VLC's own event
                // callback.
                vlcMediaPlayer.EndReached += (object s, VlcMediaPlayerEndReachedEventArgs e) =>
                {
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        endReached(this, EventArgs.Empty);
                    });
                };
                vlcMediaPlayer.EncounteredError += (object s, VlcMediaPlayerEncounteredErrorEventArgs e) =>
                {
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        encounteredError(this, EventArgs.Empty);
                    });
                };
                vlcMediaPlayer.Buffering += (object s, VlcMediaPlayerBufferingEventArgs e) =>
                {
                    buffering(this, EventArgs.Empty);
                };
                vlcMediaPlayer.Playing += (object s, VlcMediaPlayerPlayingEventArgs e) =>
                {
                    playing(this, EventArgs.Empty);
                };
                // Only Muted is bound to a VLC event, so toggleMute raises muteChanged itself when
                // unmuting.
                vlcMediaPlayer.Muted += (object s, EventArgs e) =>
                {
                    muteChanged(this, EventArgs.Empty);
                };
                vlcMediaPlayer.Paused += (object s, VlcMediaPlayerPausedEventArgs e) =>
                {
                    paused(this, EventArgs.Empty);
                };
                vlcMediaPlayer.Stopped += (object s, VlcMediaPlayerStoppedEventArgs e) =>
                {
                    stopped(this, EventArgs.Empty);
                };
                vlcMediaPlayer.Opening += (object s, VlcMediaPlayerOpeningEventArgs e) =>
                {
                    opening(this, EventArgs.Empty);
                };
                #endregion
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Frees the native player and the web client when the object is collected.
        /// </summary>
        ~SkyPlayer()
        {
            vlcMediaPlayer?.Dispose();
            webClient?.Dispose();
        }

        /// <summary>
        /// Creates a new window only when none exists or the old one is disposed; otherwise the
        /// existing window is brought to the top. With isDialog the call blocks until the window
        /// closes.
        /// </summary>
        public void show(bool isDialog = false)
        {
            if (playerForm == null || playerForm.IsDisposed)
            {
                playerForm = new PlayerForm(this);
                if (isDialog)
                {
                    playerForm.ShowDialog();
                }
                else
                {
                    playerForm.Show();
                }
            }
            else
            {
                Win32API.SetTopWindow(playerForm.Handle);
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero while no live window exists.
        /// </summary>
        public IntPtr playFormForHandle
        {
            get
            {
                IntPtr result = new IntPtr(0);
                if (playerForm != null && !playerForm.IsDisposed)
                {
                    result = playerForm.Handle;
                }
                return result;
            }
            private set { }
        }

        public bool isPlaying => vlcMediaPlayer.IsPlaying();

        /// <summary>
        /// An empty path calls MSSound.ding and copies nothing; otherwise the path goes on the
        /// clipboard.
        /// </summary>
        private void copyMediaPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                MSSound.ding();
                return;
            }
            MSSound.start();
            Clipboard.SetText(path);
        }

        /// <summary>
        /// A null media goes to the empty-path branch. The current media reuses its cached resolved
        /// path. Any other media has its address fetched asynchronously through the separate
        /// clipboard request.
        /// </summary>
        public void copyMediaPath(BaseMediaInfo info)
        {
            if (info == null)
            {
                copyMediaPath("");
                return;
            }
            if (info.Equals(nowMedia) && !string.IsNullOrEmpty(nowMediaPath))
            {
                copyMediaPath(nowMediaPath);
                return;
            }
            info.getPlayPathAsync(
                path =>
                {
                    copyMediaPath(path);
                },
                copyMediaPathAr
            );
        }
        /// <summary>
        /// 直接播放（用于播放器自身无法作为媒体对象）
        /// </summary>
        /// <param name="path">播放地址</param>
        public void play(string path)
        {
            SimpleMediaInfo info = new SimpleMediaInfo(path);
            play(info);
        }
        /// <summary>
        /// 添加媒体
        /// </summary>
        /// <param name="info">媒体</param>
        public void addMedia(BaseMediaInfo info, int index)
        {
            execAddMedia(info, index);
            addMediaed(this, EventArgs.Empty);
        }
        /// <summary>
        /// Moves an existing item instead of duplicating it. The removal shifts later indices, so
        /// the target index is lowered by one. Example: [A,B,C] adding A at 3 removes A to get
        /// [B,C], the index becomes 2, and the result is [B,C,A]. Indices outside 0..Count append.
        /// </summary>
        private void execAddMedia(BaseMediaInfo info, int index)
        {
            int ri = isExistence(info);
            if (ri >= 0)
            {
                mediaList.RemoveAt(ri);
                if (ri < index)
                {
                    index--;
                }
            }
            if (index > mediaList.Count || index < 0)
            {
                index = mediaList.Count;
            }
            mediaList.Insert(index, info);
        }
        /// <summary>
        /// Inserts right after indexInfo, or appends when indexInfo is null or not in the list.
        /// </summary>
        public void addMedia(BaseMediaInfo info, BaseMediaInfo indexInfo)
        {
            int i = isExistence(indexInfo);
            if (i < 0)
            {
                i = mediaList.Count;
            }
            else
            {
                i++;
            }
            addMedia(info, i);
        }
        /// <summary>
        /// Inserts the items one after another from index, keeping their order, and raises
        /// addMediaed once for the whole batch.
        /// </summary>
        public void addMedia(List<BaseMediaInfo> infoList, int index)
        {
            if (index < 0 || index > mediaList.Count)
            {
                index = mediaList.Count;
            }
            for (int i = 0; i < infoList.Count; i++)
            {
                execAddMedia(infoList[i], i + index);
            }
            addMediaed(this, EventArgs.Empty);
        }
        /// <summary>
        /// Each item becomes the anchor for the next, so the batch stays in order after the
        /// original anchor. addMediaed is raised once per item.
        /// </summary>
        public void addMedia(List<BaseMediaInfo> infoList, BaseMediaInfo indexInfo)
        {
            for (int i = 0; i < infoList.Count; i++)
            {
                addMedia(infoList[i], indexInfo);
                indexInfo = infoList[i];
            }
        }
        /// <summary>
        /// 删除媒体
        /// </summary>
        /// <param name="info">媒体</param>
        public void deleteMedia(BaseMediaInfo info)
        {
            int i = isExistence(info);
            if (i < 0)
            {
                return;
            }
            bool wasPlaying = false;
            if (info.Equals(nowMedia))
            {
                wasPlaying = isPlaying;
                stop();
            }
            mediaList.RemoveAt(i);
            if (info.Equals(nowMedia))
            {
                // Clearing first makes the next assignment count as a change, so the old media is
                // not matched again.
                nowMedia = null;
                if (i >= mediaList.Count)
                {
                    i = 0;
                }
                if (mediaList.Count > 0)
                {
                    nowMedia = mediaList[i];
                    if (wasPlaying)
                    {
                        play(nowMedia);
                    }
                }
            }
            deleteMediaed(this, EventArgs.Empty);
        }
        /// <summary>
        /// 清空媒体列表
        /// </summary>
        public void clearMediaList()
        {
            mediaList.Clear();
            stop();
            nowMedia = null;
            clearMediaListed(this, EventArgs.Empty);
        }
        /// <summary>
        /// 播放上一个媒体
        /// </summary>
        public void playPrevious()
        {
            if (_playMode == PLAYMODE.RANDOM_PLAY)
            {
                playRandom();
                return;
            }
            if (mediaList.Count < 1)
            {
                return;
            }
            int i = isExistence(nowMedia);
            i--;
            if (i < 0)
            {
                i = mediaList.Count - 1;
            }
            play(mediaList[i]);
        }
        /// <summary>
        /// 播放下一个媒体
        /// </summary>
        public void playNext()
        {
            if (_playMode == PLAYMODE.RANDOM_PLAY)
            {
                playRandom();
                return;
            }
            if (mediaList.Count < 1)
            {
                return;
            }
            int i = isExistence(nowMedia);
            i++;
            if (i >= mediaList.Count)
            {
                i = 0;
            }
            play(mediaList[i]);
        }
        /// <summary>
        /// 随机播放
        /// </summary>
        public void playRandom()
        {
            if (mediaList.Count < 1)
            {
                return;
            }
            List<BaseMediaInfo> tempList = new List<BaseMediaInfo>(mediaList.ToArray());
            foreach (BaseMediaInfo info in randomMediaList)
            {
                BaseMediaInfo rInfo = tempList.Find(i => i.Equals(info));
                if (rInfo != null)
                {
                    tempList.Remove(rInfo);
                }
            }
            if (tempList.Count < 1)
            {
                tempList.AddRange(mediaList.ToArray());
                randomMediaList.Clear();
                if (nowMedia != null)
                {
                    randomMediaList.Add(nowMedia);
                }
            }
            int ri = 0;
            if (tempList.Count > 1)
            {
                ri = random.Next(tempList.Count);
                while (tempList[ri].Equals(nowMedia))
                {
                    ri = random.Next(tempList.Count);
                }
            }
            randomMediaList.Add(tempList[ri]);
            play(tempList[ri]);
        }
        /// <summary>
        /// A new media becomes current, which stops the old one. Calling play again on the current
        /// media while it plays only seeks to the start. Otherwise any pending request or download
        /// is stopped, and the address is fetched through ar. stop runs before the fetch so an
        /// older callback cannot start a second stream.
        /// </summary>
        public void play(BaseMediaInfo info)
        {
            if (info == null)
            {
                return;
            }
            if (!info.Equals(nowMedia))
            {
                nowMedia = info;
            }
            else if (isPlaying)
            {
                position = 0;
                return;
            }
            stop();
            getPlayPathAsynced(this, EventArgs.Empty);
            nowMedia.getPlayPathAsync(
                (string path) =>
                {
                    nowMediaPath = path;
                    played(this, EventArgs.Empty);
                    // played has already run, so the title shows the start label before being
                    // replaced by the failure label.
                    if (string.IsNullOrEmpty(path))
                    {
                        encounteredError(this, EventArgs.Empty);
                        return;
                    }
                    if (Uri.IsWellFormedUriString(path, UriKind.Absolute))
                    {
                        // Addresses containing this host are downloaded with the web client and
                        // passed to VLC as a stream. Every other absolute URL goes straight to
                        // VLC.
                        if (path.IndexOf("qingting.fm") < 0)
                        {
                            vlcMediaPlayer.Play(path);
                        }
                        else
                        {
                            if (webClient == null)
                            {
                                webClient = new WebClient();
                                webClient.Headers.Add("User-Agent: Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko");
                                webClient.OpenReadCompleted += (object s, OpenReadCompletedEventArgs e) =>
                                {
                                    // A cancel comes from stop or pause and is ignored; only a
                                    // real download error is reported.
                                    if (e.Error != null && !e.Cancelled)
                                    {
                                        encounteredError(this, EventArgs.Empty);
                                        return;
                                    }
                                    if (e.Cancelled)
                                    {
                                        return;
                                    }
                                    vlcMediaPlayer.Play(e.Result);
                                };
                            }
                            webClient.OpenReadAsync(new Uri(path));
                        }
                    }
                    else
                    {
                        // Non-URL strings are opened as local files when one exists; otherwise the
                        // string goes to VLC unchanged.
                        if (File.Exists(path))
                        {
                            vlcMediaPlayer.SetMedia(new FileInfo(path));
                            vlcMediaPlayer.Play();
                        }
                        else
                        {
                            vlcMediaPlayer.SetMedia(path);
                            vlcMediaPlayer.Play();
                        }
                    }
                },
                ar
            );
        }
        /// <summary>
        /// 获取媒体存在状态
        /// </summary>
        /// <param name="info">媒体</param>
        /// <returns>播放列表索引（<0表示不存在）</returns>
        public int isExistence(BaseMediaInfo info)
        {
            if (mediaList.Count < 1 || info == null)
            {
                return -1;
            }
            return mediaList.FindIndex(tempInfo => info.Equals(tempInfo));
        }

        private PlayerForm playerForm;

        /// <summary>
        /// Cancels the pending address lookup and stream download before stopping VLC, so a late
        /// callback does not restart playback.
        /// </summary>
        public void stop()
        {
            if (ar.connectState)
            {
                ar.Abort();
            }
            if (webClient != null && webClient.IsBusy)
            {
                webClient.CancelAsync();
            }
            vlcMediaPlayer.Stop();
        }

        /// <summary>
        /// If VLC has the current media loaded, this toggles VLC's pause. While the media is still
        /// resolving or downloading, pause cancels that step and reports paused. If neither is
        /// pending, it starts the media. With no current media, it starts the next one.
        /// </summary>
        public void pause()
        {
            if (nowMedia != null)
            {
                if (nowMedia.Equals(playingMedia))
                {
                    vlcMediaPlayer.Pause();
                }
                else
                {
                    if (ar.connectState)
                    {
                        ar.Abort();
                        paused(this, EventArgs.Empty);
                    }
                    else if (webClient != null && webClient.IsBusy)
                    {
                        webClient.CancelAsync();
                        paused(this, EventArgs.Empty);
                    }
                    else
                    {
                        play(nowMedia);
                    }
                }
            }
            else
            {
                playNext();
            }
        }
        /// <summary>
        /// 百分比
        /// </summary>
        public double position
        {
            get => vlcMediaPlayer.Position * 100;
            set
            {
                if (value > 100)
                {
                    value = 100;
                }
                else if (value < 0)
                {
                    value = 0;
                }
                vlcMediaPlayer.Position = (float)value / 100;
                timeChanged(this, EventArgs.Empty);
                positionChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 单位：秒
        /// </summary>
        public double time
        {
            get => vlcMediaPlayer.Time / 1000d;
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if (length != 0 && value > length)
                {
                    value = length;
                }
                vlcMediaPlayer.Time = (long)(value * 1000);
                timeChanged(this, EventArgs.Empty);
                positionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clamped to 0..200 before it reaches VLC.
        /// </summary>
        public int volume
        {
            get => vlcMediaPlayer.Audio.Volume;
            set
            {
                if (value > 200)
                {
                    value = 200;
                }
                else if (value < 0)
                {
                    value = 0;
                }
                vlcMediaPlayer.Audio.Volume = value;
                volumeChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// In seconds; 0 while VLC does not know the duration.
        /// </summary>
        public double length => vlcMediaPlayer.Length / 1000d;

        /// <summary>
        /// Clamped to 0.3..4, so the shortcut steps of 0.1 stop at those limits.
        /// </summary>
        public float rate
        {
            get => vlcMediaPlayer.Rate;
            set
            {
                if (value > 4)
                {
                    value = 4;
                }
                else if (value < 0.3f)
                {
                    value = 0.3f;
                }
                vlcMediaPlayer.Rate = value;
                rateChanged(this, EventArgs.Empty);
            }
        }

        public bool isMute => vlcMediaPlayer.Audio.IsMute;

        /// <summary>
        /// When unmuting, this waits in a loop until the player reports the change and then raises
        /// muteChanged itself. Muting is reported by VLC's Muted event bound in init.
        /// </summary>
        public void toggleMute()
        {
            bool wasMuted = isMute;
            vlcMediaPlayer.Audio.ToggleMute();
            if (wasMuted)
            {
                while (wasMuted == isMute) { }
                muteChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Static map from key combinations to player actions, shared by every instance. Arrow keys
        /// move volume and time by 3 (seconds for time), and Ctrl+Shift Up/Down change the rate by
        /// 0.1. Space and Ctrl+Home both toggle pause.
        /// </summary>
        public static Dictionary<Keys, Action<SkyPlayer>> playShortKey { get; } = new Dictionary<Keys, Action<SkyPlayer>>()
        {
            { Keys.Space, skyPlayer => { skyPlayer.pause(); } },
            { Keys.Control|Keys.Home, skyPlayer => { skyPlayer.pause(); } },
            { Keys.Control|Keys.End, skyPlayer => { skyPlayer.stop(); } },
            { Keys.Control|Keys.K, skyPlayer => { skyPlayer.show(); } },
            { Keys.Control|Keys.Shift|Keys.Left, skyPlayer => { skyPlayer.playPrevious(); } },
            { Keys.Control|Keys.Shift|Keys.Right, skyPlayer => { skyPlayer.playNext(); } },
            { Keys.Up, skyPlayer => { skyPlayer.volume += 3; } },
            { Keys.Control|Keys.Up, skyPlayer => { skyPlayer.volume += 3; } },
            { Keys.Down, skyPlayer => { skyPlayer.volume -= 3; } },
            { Keys.Control|Keys.Down, skyPlayer => { skyPlayer.volume -= 3; } },
            { Keys.Left, skyPlayer => { skyPlayer.time -= 3; } },
            { Keys.Control|Keys.Left, skyPlayer => { skyPlayer.time -= 3; } },
            { Keys.Right, skyPlayer => { skyPlayer.time += 3; } },
            { Keys.Control|Keys.Right, skyPlayer => { skyPlayer.time += 3; } },
            { Keys.Control|Keys.Shift|Keys.Up, skyPlayer => { skyPlayer.rate += 0.1f; } },
            { Keys.Control|Keys.Shift|Keys.Down, skyPlayer => { skyPlayer.rate -= 0.1f; } },
            { Keys.Control|Keys.Shift|Keys.Space, skyPlayer => { skyPlayer.rate = 1f; } },
            { Keys.Control|Keys.M, skyPlayer => { skyPlayer.toggleMute(); } },
        };
    }
}
