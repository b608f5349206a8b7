/*
 * Wraps one SAPI SpVoice object to speak text asynchronously, pause, resume and stop it, choose
 * the output device and a voice, set rate and volume, and render text into a WAV file. Progress
 * while speaking reaches the caller through a delegate that a background thread invokes. Every
 * method works on the same voice instance, so a device or voice chosen once applies to later Speak
 * and file calls. Device and Rate keep the last values set through this class. WreiteToWAV uses
 * Device to send output back to the audio device, so setDevice should run before it if that device
 * is not index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LanvaRia;
using DotNetSpeech;

namespace SpVoiceDemo
{
    public class SpVoiceUtil
    {
        /// <summary>
        /// Receives whether speech has finished, plus the character offset and length of the word
        /// being spoken in the input text.
        /// </summary>
        public delegate  void CallBack(bool b, int InputWordPosition, int InputWordLength);   //声明委托
        private SpVoice voice = new SpVoiceClass();
        private String iniFilePath;
        /// <summary>
        /// Index into the list of audio outputs, kept so output can go back to this device after
        /// writing a file. It stays 0 until setDevice succeeds.
        /// </summary>
        private int Device;
        /// <summary>
        /// Rate as a 0–100 percent, not the engine's -10..10 value.
        /// </summary>
        private int Rate;
        public SpVoiceUtil(string iniFile)
        {
            this.iniFilePath = iniFile;
        }

        public void initial()
        {
            // Each key in the "config" section that is missing or empty is replaced by a default:
            // device 0, volume 100, pitch 50, speed 50.
            String deviceStr = IniOperator.Ini.Read(iniFilePath, "config", "device", "");
            if (deviceStr == "")
            {
                deviceStr = "0";
            }

            string voiceName = IniOperator.Ini.Read(iniFilePath, "config", "voice", "");
            if (voiceName == "")
            {
                voiceName = "";
            }

            String volume = IniOperator.Ini.Read(iniFilePath, "config", "volume", "");
            if (volume == "")
            {
                volume = "100";
            }

            String pitch = IniOperator.Ini.Read(iniFilePath, "config", "pitch", "");
            if (pitch == "")
            {
                pitch = "50";
            }

            String speed = IniOperator.Ini.Read(iniFilePath, "config", "speed", "");
            if (speed == "")
            {
                speed = "50";
            }
        }
        public bool Speak(string str, bool stop = true,CallBack CallBack=null)
        {

            // The async flag makes Speak return at once. With stop set, the purge flag drops any
            // speech still queued or playing, so the new text starts right away.
            SpeechVoiceSpeakFlags SpFlags = SpeechVoiceSpeakFlags.SVSFlagsAsync;
            if (stop)
            {
                SpFlags = SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak;
            }
            // The engine returns the stream number of this call, which grows with each call.
            int n = voice.Speak(str, SpFlags);
            // A background thread watches progress so the caller is not blocked, and it does not
            // keep the process alive on exit.
            Thread thread = new Thread(new ParameterizedThreadStart(Call));
            thread.IsBackground = true;
            thread.Start(CallBack);
            return n > 0;
        }
        private void  Call(object callBack)
        {
            int Length = 0, position = 0;
            CallBack cb = (CallBack)callBack;
            // With no callback there is nothing to report, so the thread ends at once.
            if (cb == null)
            {
                return;
            }
            // Polls in a tight loop until the engine reports done. The callback fires only when
            // the word position or length changes, and a final call with true passes the last
            // values seen.
            while (voice.Status.RunningState != SpeechRunState.SRSEDone)
            {
                if (position != voice.Status.InputWordPosition || Length != voice.Status.InputWordLength)
                {
                    position = voice.Status.InputWordPosition;
                    Length = voice.Status.InputWordLength;
                    cb(false, position, Length);
                }
            }
            cb(true, position, Length);

        }
        public string getDeviceDescription()
        {
            return voice.AudioOutput.GetDescription(0);
        }

        public int getDevice()
        {
            return this.Device;
        }
        public bool setDevice(string value)
        {
            bool flag = false;
            ISpeechObjectTokens audiooutputs = voice.GetAudioOutputs("", "");
            for (int i = 0; i < audiooutputs.Count; i++)
            {
                // The first output whose description matches exactly is selected, and its index is
                // stored in Device.
                if (audiooutputs.Item(i).GetDescription(0).Equals(value))
                {
                    voice.AudioOutput = audiooutputs.Item(i);
                    this.Device = i;
                    flag = true;
                    break;
                }
            }
            return flag;
        }
        public bool setDevice(int value)
        {
            int count = voice.GetAudioOutputs("", "").Count;
            if (count < 1)
            {
                return false;
            }
            else
            {
                // An index past the end falls back to the first output. For example, with 2
                // outputs, value 5 selects index 0.
                if (count <= value)
                {
                    value = 0;
                }
                voice.AudioOutput = voice.GetAudioOutputs("", "").Item(value);
                this.Device = value;
                return true;
            }
        }

        public DeviceCS[] getDevices()
        {
            List<DeviceCS> l = new List<DeviceCS>();
            for (int i = 0; i < voice.GetAudioOutputs("", "").Count; i++)
            {
                string s = voice.GetAudioOutputs("", "").Item(i).GetDescription(0);
                // The display label is numbered from 1, so output 0 with description s is listed
                // as "1." followed by s.
                l.Add(new DeviceCS(i, s, (i + 1).ToString() + "." + s));
            }
            return l.ToArray();
        }

        public VoiceCS[] getVoices()
        {
            List<VoiceCS> l = new List<VoiceCS>();

            // Only voice tokens matching the attribute filter "language=804" are listed. Each
            // one's description serves as both name and description.
            ISpeechObjectTokens voices = this.voice.GetVoices("language=804", "");
            for (int i = 0; i < voices.Count; i++)
            {
                string desc = voices.Item(i).GetDescription(0);
                l.Add(new VoiceCS(ENGINE.SAPI5, desc, desc, voices.Item(i).GetAttribute("language")));
            }
            return l.ToArray();
        }

        public string getVoice()
        {
            return this.voice.Voice.GetDescription(0);
        }

        public bool setVoice(string voiceName)
        {
            bool result = false;
            ISpeechObjectTokens voices = this.voice.GetVoices("language=804", "");
            for (int i = 0; i < voices.Count; i++)
            {
                string description = voices.Item(i).GetDescription(0);
                // The loop does not stop at a match, so when several voices share a description
                // the last one is selected.
                if (description.Equals(voiceName))
                {
                    this.voice.Voice = voices.Item(i);
                    result = true;
                }
            }
            return result;
        }

        public int getRate()
        {
            return this.Rate;
        }

        public bool setRate(int n)
        {
            this.Rate = n;
            // The engine gets the converted value, while Rate keeps the percent that was passed
            // in.
            int num = this.voice.Rate = convertPercent(this.Rate);
            return num == n;
        }

        /// <summary>
        /// Maps a 0–100 percent onto the engine's -10..10 scale in steps of 5. For example, 30
        /// gives -10 + 6 = -4 and 99 gives -10 + 19 = 9. 50 gives 0, anything below 0 gives -10,
        /// and 100 or more gives 10.
        /// </summary>
        private int convertPercent(int iNum)
        {
            int num = -10;
            if (iNum < 0)
            {
                num = -10;
            }
            else if (iNum == 50)
            {
                num = 0;
            }
            else if (iNum >= 100)
            {
                num = 10;
            }
            else
            {
                num += iNum / 5;
            }
            return num;
        }

        public int getVolume()
        {
            return this.voice.Volume;
        }
        public bool setVolume(int n)
        {
            int num = this.voice.Volume = n;
            return num == n;
        }
        public void Pause()
        {
            this.voice.Pause();
        }
        public void Resume()
        {
            this.voice.Resume();
        }
        public void Stop()
        {
            // Speaking an empty string with only the purge flag clears whatever is queued or
            // playing.
            this.voice.Speak(string.Empty, SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
        }
        //
        // 摘要:
        //     写字符串到音频文件
        //
        // 参数:
        //   path:
        //     文件路径，扩展名是wav
        //
        //   str:
        //     需要写到文件的字符串
        //
        //   SpAudioType:
        //     音频文件类型
        //
        // 返回结果:
        //     写文件是否成功
        public bool WreiteToWAV(string path, string str, SpeechAudioFormatType SpAudioType)
        {
            // Speech is sent to the file stream instead of the device. After the stream is closed
            // the output goes back to the stored device, so later speech is heard again.
            SpeechStreamFileMode SpFileMode = SpeechStreamFileMode.SSFMCreateForWrite;
            SpFileStream fileStream = new SpFileStreamClass();
            SpeechVoiceSpeakFlags SpFlags = SpeechVoiceSpeakFlags.SVSFlagsAsync;
            SpAudioFormat audioFormat = new SpAudioFormatClass();
            audioFormat.Type = SpAudioType;
            fileStream.Format = audioFormat;
            // The file is created for writing in the chosen audio format before it becomes the
            // voice's output stream.
            fileStream.Open(path, SpFileMode, false);
            voice.AudioOutputStream = fileStream;
            voice.Speak(str, SpFlags);
            //等待所有声音播放完
            voice.WaitUntilDone(-1);
            //播放完后一定要记得调用Close() 方法
            fileStream.Close();
            setDevice(this.Device);
            // Success is judged only by whether a file now exists at the path.
            return System.IO.File.Exists(path);
        }
    }
}
