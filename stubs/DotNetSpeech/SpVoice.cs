// Stand-in for the SAPI 5.1 interop (DotNetSpeech): voices of espeak-ng, speech played to ALSA or, without a sound card, timed in real time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace DotNetSpeech
{
    [Flags]
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1,
        SVSFPurgeBeforeSpeak = 2
    }

    public enum SpeechRunState
    {
        SRSEDone = 1,
        SRSEIsSpeaking = 2
    }

    public enum SpeechStreamFileMode
    {
        SSFMOpenForRead = 0,
        SSFMOpenReadWrite = 1,
        SSFMCreate = 2,
        SSFMCreateForWrite = 3
    }

    /// <summary>espeak-ng synthesizes 22 kHz 16-bit mono; that is what a file stream gets.</summary>
    public enum SpeechAudioFormatType
    {
        SAFTDefault = -1,
        SAFT22kHz16BitMono = 22
    }

    public class SpObjectToken
    {
        internal readonly string Id;
        private readonly string description;
        private readonly Dictionary<string, string> attributes;

        internal SpObjectToken(string id, string description, Dictionary<string, string> attributes)
        {
            Id = id;
            this.description = description;
            this.attributes = attributes;
        }

        public string GetDescription(int Locale = 0)
        {
            // Locale is ignored here, while SAPI uses it to choose the language of the description
            // it returns.
            return description;
        }

        public string GetAttribute(string AttributeName)
        {
            return attributes.TryGetValue(AttributeName, out string v) ? v : null;
        }

        /// <summary>"language=804;gender=female": every pair must match.</summary>
        internal bool Matches(string required)
        {
            foreach (string pair in (required ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=');
                string v = GetAttribute(kv[0].Trim());
                if (v == null || (kv.Length > 1 && !string.Equals(v, kv[1].Trim(), StringComparison.OrdinalIgnoreCase)))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public interface ISpeechObjectTokens
    {
        int Count { get; }
        SpObjectToken Item(int Index);
    }

    public interface ISpeechVoiceStatus
    {
        SpeechRunState RunningState { get; }
        int InputWordPosition { get; }
        int InputWordLength { get; }
    }

    public interface ISpeechBaseStream
    {
    }

    public interface SpAudioFormat
    {
        SpeechAudioFormatType Type { get; set; }
    }

    public class SpAudioFormatClass : SpAudioFormat
    {
        public SpeechAudioFormatType Type { get; set; } = SpeechAudioFormatType.SAFT22kHz16BitMono;
    }

    public interface SpFileStream : ISpeechBaseStream
    {
        SpAudioFormat Format { get; set; }
        void Open(string FileName, SpeechStreamFileMode FileMode = SpeechStreamFileMode.SSFMOpenForRead, bool DoEvents = false);
        void Close();
    }

    /// <summary>A WAV file: header written on Open, samples appended while speaking, sizes filled in on Close.</summary>
    public class SpFileStreamClass : SpFileStream
    {
        private FileStream file;
        private int rate = 22050;
        /// <summary>
        /// This format is never read: the file always gets espeak-ng's own rate in 16-bit mono,
        /// whereas SAPI converts speech to the format set here.
        /// </summary>
        public SpAudioFormat Format { get; set; } = new SpAudioFormatClass();

        public void Open(string FileName, SpeechStreamFileMode FileMode = SpeechStreamFileMode.SSFMOpenForRead, bool DoEvents = false)
        {
            file = new FileStream(FileName.Replace('\\', Path.DirectorySeparatorChar), FileMode == SpeechStreamFileMode.SSFMOpenForRead ? System.IO.FileMode.Open : System.IO.FileMode.Create);
            file.Write(new byte[44], 0, 44);
        }

        internal void Append(byte[] pcm, int sampleRate)
        {
            lock (this)
            {
                if (file == null)
                {
                    return;
                }
                rate = sampleRate;
                file.Write(pcm, 0, pcm.Length);
            }
        }

        public void Close()
        {
            lock (this)
            {
                if (file == null)
                {
                    return;
                }
                int data = (int)file.Length - 44;
                var w = new BinaryWriter(file);
                file.Position = 0;
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data);
                w.Flush();
                file.Dispose();
                file = null;
            }
        }
    }

    public interface SpVoice
    {
        int Speak(string Text, SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault);
        ISpeechVoiceStatus Status { get; }
        SpObjectToken AudioOutput { get; set; }
        ISpeechBaseStream AudioOutputStream { get; set; }
        SpObjectToken Voice { get; set; }
        int Rate { get; set; }
        int Volume { get; set; }
        ISpeechObjectTokens GetAudioOutputs(string RequiredAttributes = "", string OptionalAttributes = "");
        ISpeechObjectTokens GetVoices(string RequiredAttributes = "", string OptionalAttributes = "");
        void Pause();
        void Resume();
        bool WaitUntilDone(int msTimeout);
    }

    public class SpVoiceClass : SpVoice, ISpeechVoiceStatus
    {
        private class Tokens : List<SpObjectToken>, ISpeechObjectTokens
        {
            public Tokens(IEnumerable<SpObjectToken> items) : base(items) { }
            public SpObjectToken Item(int Index) { return this[Index]; }
        }

        private class Job
        {
            public string text, voice;
            public int rate, volume;
            public SpFileStreamClass stream;
        }

        private static List<SpObjectToken> voices;
        private static readonly SpObjectToken output = new SpObjectToken("default", "默认音频输出", new Dictionary<string, string>());

        private readonly object lk = new object();
        private readonly Queue<Job> queue = new Queue<Job>();
        private Thread worker;
        private int gen, streamNumber;
        private bool busy, paused;
        private volatile int wordPosition, wordLength;
        private int rate, volume = 100;

        private SpObjectToken audioOutput = output;

        /// <summary>Like SAPI's SetOutput, choosing a device replaces an output stream and the other way round.</summary>
        public SpObjectToken AudioOutput
        {
            get { return audioOutput; }
            set { audioOutput = value; AudioOutputStream = null; }
        }

        public ISpeechBaseStream AudioOutputStream { get; set; }
        public SpObjectToken Voice { get; set; }

        public SpVoiceClass()
        {
            Voice = AllVoices().FirstOrDefault();
        }

        /// <summary>espeak-ng's Chinese voices: Mandarin has LCID 804, Cantonese C04.</summary>
        private static List<SpObjectToken> AllVoices()
        {
            lock (output)
            {
                if (voices != null)
                {
                    return voices;
                }
                voices = new List<SpObjectToken>();
                foreach (string line in Run("--voices=zh", null).Split('\n').Skip(1))
                {
                    string[] c = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (c.Length < 5 || c[4].StartsWith("mb/"))
                    {
                        continue;
                    }
                    string lang = c[1].StartsWith("cmn") ? "804" : c[1].StartsWith("yue") ? "C04" : null;
                    if (lang != null)
                    {
                        voices.Add(new SpObjectToken(c[4], "eSpeak-NG " + c[3].Replace('_', ' '), new Dictionary<string, string> { { "language", lang }, { "vendor", "eSpeak-NG" } }));
                    }
                }
                return voices;
            }
        }

        private static string Run(string args, byte[] stdin)
        {
            return Encoding.UTF8.GetString(RunBytes(args, stdin));
        }

        private static byte[] RunBytes(string args, byte[] stdin)
        {
            var psi = new ProcessStartInfo("espeak-ng", args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process p = Process.Start(psi))
            {
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                if (stdin != null)
                {
                    p.StandardInput.BaseStream.Write(stdin, 0, stdin.Length);
                }
                p.StandardInput.Close();
                var ms = new MemoryStream();
                p.StandardOutput.BaseStream.CopyTo(ms);
                p.WaitForExit();
                return ms.ToArray();
            }
        }

        public int Rate
        {
            get { return rate; }
            set { rate = Math.Max(-10, Math.Min(10, value)); }
        }

        public int Volume
        {
            get { return volume; }
            set { volume = Math.Max(0, Math.Min(100, value)); }
        }

        public ISpeechVoiceStatus Status { get { return this; } }

        public SpeechRunState RunningState
        {
            get { lock (lk) { return busy ? SpeechRunState.SRSEIsSpeaking : SpeechRunState.SRSEDone; } }
        }

        public int InputWordPosition { get { return wordPosition; } }

        public int InputWordLength { get { return wordLength; } }

        public ISpeechObjectTokens GetAudioOutputs(string RequiredAttributes = "", string OptionalAttributes = "")
        {
            // OptionalAttributes is ignored in both token lists; SAPI uses it to put the
            // better-matching tokens first.
            return new Tokens(new[] { output }.Where(t => t.Matches(RequiredAttributes)));
        }

        public ISpeechObjectTokens GetVoices(string RequiredAttributes = "", string OptionalAttributes = "")
        {
            return new Tokens(AllVoices().Where(t => t.Matches(RequiredAttributes)));
        }

        public int Speak(string Text, SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault)
        {
            int number;
            lock (lk)
            {
                if ((Flags & SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak) != 0)
                {
                    queue.Clear();
                    gen++;
                    paused = false;
                }
                number = ++streamNumber;
                if (!string.IsNullOrEmpty(Text))
                {
                    queue.Enqueue(new Job { text = Text, voice = Voice?.Id ?? "cmn", rate = rate, volume = volume, stream = AudioOutputStream as SpFileStreamClass });
                    busy = true;
                    if (worker == null)
                    {
                        worker = new Thread(Work) { IsBackground = true, Name = "espeak-ng voice" };
                        worker.Start();
                    }
                }
                Monitor.PulseAll(lk);
            }
            if ((Flags & SpeechVoiceSpeakFlags.SVSFlagsAsync) == 0)
            {
                WaitUntilDone(-1);
            }
            return number;
        }

        public void Pause()
        {
            lock (lk) { paused = true; }
        }

        public void Resume()
        {
            lock (lk) { paused = false; Monitor.PulseAll(lk); }
        }

        public bool WaitUntilDone(int msTimeout)
        {
            DateTime end = msTimeout < 0 ? DateTime.MaxValue : DateTime.UtcNow.AddMilliseconds(msTimeout);
            lock (lk)
            {
                while (busy)
                {
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        return false;
                    }
                    Monitor.Wait(lk, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
                return true;
            }
        }

        private void Work()
        {
            while (true)
            {
                Job job;
                int my;
                lock (lk)
                {
                    while (queue.Count == 0)
                    {
                        busy = false;
                        Monitor.PulseAll(lk);
                        Monitor.Wait(lk);
                    }
                    job = queue.Dequeue();
                    my = gen;
                    wordPosition = 0;
                    wordLength = 0;
                }
                try
                {
                    int wpm = (int)Math.Max(80, Math.Min(450, 175 * Math.Pow(3, job.rate / 10.0)));
                    byte[] wav = RunBytes("--stdout -v " + job.voice + " -s " + wpm + " -a " + job.volume, Encoding.UTF8.GetBytes(job.text));
                    Play(job, wav, my);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("DotNetSpeech: " + e.Message);
                }
                lock (lk)
                {
                    busy = queue.Count > 0;
                    Monitor.PulseAll(lk);
                }
            }
        }

        /// <summary>Words of the text as (position, length): runs of letters/digits, each CJK character alone.</summary>
        private static List<int[]> Words(string text)
        {
            var words = new List<int[]>();
            for (int i = 0; i < text.Length;)
            {
                if (text[i] >= 0x2E80 && char.IsLetter(text[i]))
                {
                    words.Add(new[] { i++, 1 });
                }
                else if (char.IsLetterOrDigit(text[i]))
                {
                    int s = i;
                    while (i < text.Length && char.IsLetterOrDigit(text[i]) && text[i] < 0x2E80) i++;
                    words.Add(new[] { s, i - s });
                }
                else
                {
                    i++;
                }
            }
            return words;
        }

        private void Play(Job job, byte[] wav, int my)
        {
            int data = 12, sampleRate = 22050;
            while (data + 8 <= wav.Length && Encoding.ASCII.GetString(wav, data, 4) != "data")
            {
                if (Encoding.ASCII.GetString(wav, data, 4) == "fmt ")
                {
                    sampleRate = BitConverter.ToInt32(wav, data + 12);
                }
                data += 8 + BitConverter.ToInt32(wav, data + 4);
            }
            data += 8;
            int bytes = Math.Max(0, wav.Length - data) & ~1;
            byte[] pcm = new byte[bytes];
            Array.Copy(wav, data, pcm, 0, bytes);
            List<int[]> words = Words(job.text);
            if (job.stream != null)
            {
                job.stream.Append(pcm, sampleRate);
                SetWord(words, 1);
                return;
            }
            int step = sampleRate / 50 * 2;
            IntPtr pcmDevice = Alsa.Open(sampleRate);
            var clock = Stopwatch.StartNew();
            long due = 0;
            for (int pos = 0; pos < bytes; pos += step)
            {
                lock (lk)
                {
                    if (paused && gen == my)
                    {
                        while (paused && gen == my)
                        {
                            Monitor.Wait(lk);
                        }
                        due = clock.ElapsedMilliseconds;
                    }
                    if (gen != my)
                    {
                        break;
                    }
                }
                // The reported word is only an estimate from the share of audio played so far;
                // SAPI reports the word actually being spoken.
                SetWord(words, (double)pos / bytes);
                int n = Math.Min(step, bytes - pos);
                if (pcmDevice != IntPtr.Zero)
                {
                    Alsa.Write(pcmDevice, pcm, pos, n);
                }
                else
                {
                    due += n * 500L / sampleRate;
                    int wait = (int)(due - clock.ElapsedMilliseconds);
                    if (wait > 0)
                    {
                        Thread.Sleep(wait);
                    }
                }
            }
            Alsa.Close(pcmDevice, gen != my);
            if (gen == my)
            {
                SetWord(words, 1);
            }
        }

        private void SetWord(List<int[]> words, double done)
        {
            int i = Math.Min(words.Count - 1, (int)(done * words.Count));
            if (i >= 0)
            {
                wordPosition = words[i][0];
                wordLength = words[i][1];
            }
        }

        /// <summary>ALSA's default PCM, used only when the machine has a sound card.</summary>
        private static class Alsa
        {
            [DllImport("libasound.so.2")] private static extern int snd_pcm_open(out IntPtr pcm, string name, int stream, int mode);
            [DllImport("libasound.so.2")] private static extern int snd_pcm_set_params(IntPtr pcm, int format, int access, uint channels, uint rate, int resample, uint latency);
            [DllImport("libasound.so.2")] private static extern long snd_pcm_writei(IntPtr pcm, byte[] buffer, ulong frames);
            [DllImport("libasound.so.2")] private static extern int snd_pcm_recover(IntPtr pcm, int err, int silent);
            [DllImport("libasound.so.2")] private static extern int snd_pcm_drain(IntPtr pcm);
            [DllImport("libasound.so.2")] private static extern int snd_pcm_drop(IntPtr pcm);
            [DllImport("libasound.so.2")] private static extern int snd_pcm_close(IntPtr pcm);

            public static IntPtr Open(int rate)
            {
                try
                {
                    if (!File.Exists("/proc/asound/cards") || File.ReadAllText("/proc/asound/cards").Contains("no soundcards")
                        || snd_pcm_open(out IntPtr pcm, "default", 0, 0) != 0)
                    {
                        return IntPtr.Zero;
                    }
                    if (snd_pcm_set_params(pcm, 2, 3, 1, (uint)rate, 1, 200000) != 0)
                    {
                        snd_pcm_close(pcm);
                        return IntPtr.Zero;
                    }
                    return pcm;
                }
                catch (Exception)
                {
                    return IntPtr.Zero;
                }
            }

            public static void Write(IntPtr pcm, byte[] data, int offset, int count)
            {
                byte[] chunk = new byte[count];
                Array.Copy(data, offset, chunk, 0, count);
                long r = snd_pcm_writei(pcm, chunk, (ulong)(count / 2));
                if (r < 0)
                {
                    snd_pcm_recover(pcm, (int)r, 1);
                }
            }

            public static void Close(IntPtr pcm, bool drop)
            {
                if (pcm != IntPtr.Zero)
                {
                    if (drop) snd_pcm_drop(pcm); else snd_pcm_drain(pcm);
                    snd_pcm_close(pcm);
                }
            }
        }
    }
}
