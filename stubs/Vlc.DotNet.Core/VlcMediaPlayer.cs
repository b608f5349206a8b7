// Stand-in for the Vlc.DotNet.Core media renderer (not served here): no sound or picture, a timer moves the time over the media's length (WAV header, else 5 s) and raises the player's events.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Vlc.DotNet.Core
{
    public class VlcMediaPlayerTimeChangedEventArgs : EventArgs { }
    public class VlcMediaPlayerPositionChangedEventArgs : EventArgs { }
    public class VlcMediaPlayerEndReachedEventArgs : EventArgs { }
    public class VlcMediaPlayerEncounteredErrorEventArgs : EventArgs { }
    public class VlcMediaPlayerBufferingEventArgs : EventArgs { }
    public class VlcMediaPlayerPlayingEventArgs : EventArgs { }
    public class VlcMediaPlayerPausedEventArgs : EventArgs { }
    public class VlcMediaPlayerStoppedEventArgs : EventArgs { }
    public class VlcMediaPlayerOpeningEventArgs : EventArgs { }

    public interface IAudioManagement
    {
        int Volume { get; set; }
        bool IsMute { get; }
        void ToggleMute();
    }

    public class VlcMediaPlayer : IDisposable
    {
        private enum State { Idle, Playing, Paused, Ended }

        private class AudioManagement : IAudioManagement
        {
            private readonly VlcMediaPlayer owner;
            private bool mute;
            public AudioManagement(VlcMediaPlayer owner) { this.owner = owner; }
            public int Volume { get; set; } = 100;
            public bool IsMute => mute;
            public void ToggleMute()
            {
                mute = !mute;
                if (mute)
                    owner.Muted?.Invoke(owner, EventArgs.Empty);
            }
        }

        private const long DefaultLength = 5000;
        private const int Tick = 50;
        private readonly object sync = new object();
        private readonly Timer timer;
        private State state = State.Idle;
        private object media;
        private long time;
        private long length;
        private DateTime lastTick;

        public event EventHandler<VlcMediaPlayerTimeChangedEventArgs> TimeChanged;
        public event EventHandler<VlcMediaPlayerPositionChangedEventArgs> PositionChanged;
        public event EventHandler<VlcMediaPlayerEndReachedEventArgs> EndReached;
        public event EventHandler<VlcMediaPlayerEncounteredErrorEventArgs> EncounteredError;
        public event EventHandler<VlcMediaPlayerBufferingEventArgs> Buffering;
        public event EventHandler<VlcMediaPlayerPlayingEventArgs> Playing;
        public event EventHandler<VlcMediaPlayerPausedEventArgs> Paused;
        public event EventHandler<VlcMediaPlayerStoppedEventArgs> Stopped;
        public event EventHandler<VlcMediaPlayerOpeningEventArgs> Opening;
        public event EventHandler<EventArgs> Muted;

        /// <summary>
        /// The library directory is ignored here, while the real player loads the native libvlc
        /// libraries from it and throws when they are missing.
        /// </summary>
        public VlcMediaPlayer(DirectoryInfo vlcLibDirectory)
        {
            Audio = new AudioManagement(this);
            timer = new Timer(onTick, null, Timeout.Infinite, Timeout.Infinite);
        }

        public IntPtr VideoHostControlHandle { get; set; }
        public IAudioManagement Audio { get; }
        public float Rate { get; set; } = 1f;

        /// <summary>
        /// This does nothing here, while the real player hands the name and HTTP user agent to
        /// libvlc.
        /// </summary>
        public void SetUserAgent(string name, string http) { }

        public bool IsPlaying()
        {
            return state == State.Playing;
        }

        public long Length => length;

        public long Time
        {
            get => time;
            set { time = Math.Max(0, length > 0 ? Math.Min(value, length) : value); }
        }

        public float Position
        {
            get => length > 0 ? (float)time / length : 0f;
            set { Time = (long)(value * length); }
        }

        /// <summary>
        /// Every SetMedia and Play overload here ignores its options, while the real player passes
        /// them to libvlc as media options.
        /// </summary>
        public void SetMedia(FileInfo file, params string[] options)
        {
            setMedia(file);
        }

        public void SetMedia(string mrl, params string[] options)
        {
            setMedia(mrl);
        }

        public void ResetMedia()
        {
            setMedia(null);
        }

        public void Play(string mrl, params string[] options)
        {
            setMedia(mrl);
            Play();
        }

        public void Play(Stream stream, params string[] options)
        {
            setMedia(stream);
            Play();
        }

        /// <summary>
        /// Opening, Buffering and Playing fire here on the caller's thread before Play returns,
        /// while the real player raises them later from libvlc's own event thread.
        /// </summary>
        public void Play()
        {
            bool resumed = false;
            lock (sync)
            {
                if (state == State.Paused)
                {
                    state = State.Playing;
                    lastTick = DateTime.Now;
                    resumed = true;
                }
                else if (media == null || state == State.Playing)
                {
                    return;
                }
            }
            if (resumed)
            {
                Playing?.Invoke(this, new VlcMediaPlayerPlayingEventArgs());
                return;
            }
            Opening?.Invoke(this, new VlcMediaPlayerOpeningEventArgs());
            long len = mediaLength(media);
            if (len <= 0)
            {
                lock (sync)
                {
                    state = State.Idle;
                }
                EncounteredError?.Invoke(this, new VlcMediaPlayerEncounteredErrorEventArgs());
                return;
            }
            lock (sync)
            {
                length = len;
                time = 0;
                state = State.Playing;
                lastTick = DateTime.Now;
                timer.Change(Tick, Tick);
            }
            Buffering?.Invoke(this, new VlcMediaPlayerBufferingEventArgs());
            Playing?.Invoke(this, new VlcMediaPlayerPlayingEventArgs());
        }

        public void Pause()
        {
            bool paused;
            lock (sync)
            {
                if (state == State.Playing)
                    state = State.Paused;
                else if (state == State.Paused)
                    state = State.Playing;
                else
                    return;
                paused = state == State.Paused;
                lastTick = DateTime.Now;
            }
            if (paused)
                Paused?.Invoke(this, new VlcMediaPlayerPausedEventArgs());
            else
                Playing?.Invoke(this, new VlcMediaPlayerPlayingEventArgs());
        }

        public void Stop()
        {
            lock (sync)
            {
                if (state == State.Idle)
                    return;
                state = State.Idle;
                time = 0;
                timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            Stopped?.Invoke(this, new VlcMediaPlayerStoppedEventArgs());
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        private void setMedia(object value)
        {
            lock (sync)
            {
                media = value;
                state = State.Idle;
                time = 0;
                length = 0;
                timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        private void onTick(object o)
        {
            bool ended;
            lock (sync)
            {
                if (state != State.Playing)
                    return;
                DateTime now = DateTime.Now;
                time = Math.Min(length, time + (long)((now - lastTick).TotalMilliseconds * Rate));
                lastTick = now;
                ended = time >= length;
                if (ended)
                {
                    state = State.Ended;
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }
            TimeChanged?.Invoke(this, new VlcMediaPlayerTimeChangedEventArgs());
            PositionChanged?.Invoke(this, new VlcMediaPlayerPositionChangedEventArgs());
            if (ended)
                EndReached?.Invoke(this, new VlcMediaPlayerEndReachedEventArgs());
        }

        /// <summary>
        /// Length in ms: from a WAV header, else 5 s for other files, streams and URLs; 0 (an error) for a missing file.
        /// </summary>
        private static long mediaLength(object m)
        {
            try
            {
                if (m is Stream stream)
                    return (stream.CanSeek ? wavLength(stream) : null) ?? DefaultLength;
                string path = m is FileInfo file ? file.FullName : (string)m;
                if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && !uri.IsFile)
                    return DefaultLength;
                if (uri != null && uri.IsFile)
                    path = uri.LocalPath;
                if (!File.Exists(path))
                    return 0;
                using (var s = File.OpenRead(path))
                {
                    return wavLength(s) ?? DefaultLength;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private static long? wavLength(Stream s)
        {
            var r = new BinaryReader(s, Encoding.ASCII);
            if (s.Length < 12 || new string(r.ReadChars(4)) != "RIFF")
                return null;
            r.ReadInt32();
            if (new string(r.ReadChars(4)) != "WAVE")
                return null;
            long byteRate = 0;
            while (s.Position + 8 <= s.Length)
            {
                string id = new string(r.ReadChars(4));
                long size = r.ReadUInt32();
                long next = s.Position + size + (size & 1);
                if (id == "fmt ")
                {
                    r.ReadInt16();
                    r.ReadInt16();
                    r.ReadInt32();
                    byteRate = r.ReadInt32();
                }
                else if (id == "data" && byteRate > 0)
                {
                    return size * 1000 / byteRate;
                }
                s.Position = next;
            }
            return null;
        }
    }
}
