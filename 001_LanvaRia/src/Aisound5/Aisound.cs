/*
 * Wraps the native aisound.dll speech engine. initial checks that the DLL sits in the application
 * directory, starts the engine and loads device, voice, style, volume, pitch and speed from the
 * [config] section of an INI file, then applies each through its setter. Every setter caches the
 * value in a field and forwards it to aisound_configure as a key and a string, while the getters
 * return only the cached field and never query the engine. speak re-encodes the text, registers
 * the end-of-playback callback when it has changed and starts playback. save writes the cached
 * values back to the same INI keys. initial is the only caller of aisound_initialize, so it comes
 * before the other engine calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using IniOperator;
using System.Windows.Forms;

namespace Aisound5
{
    public class Aisound
    {
        [DllImport("aisound.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern void aisound_initialize();

        [DllImport("aisound.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern void aisound_terminate();

        [DllImport("aisound.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool aisound_configure(
            [MarshalAs(UnmanagedType.LPStr)] String pm1,
            [MarshalAs(UnmanagedType.LPStr)] String pm2
        );

        [DllImport("aisound.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool aisound_speak(
         [MarshalAs(UnmanagedType.LPWStr)] String text,
            [MarshalAs(UnmanagedType.LPWStr)] String pm);

        [DllImport("aisound.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool aisound_cancel();

        [DllImport("aisound.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool aisound_pause();

        [DllImport("aisound.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool aisound_resume();

        /// <summary>
        /// Unlike the other imports this one is public. speak calls it only when the delegate
        /// differs from curCallback.
        /// </summary>
        [DllImport("aisound.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void aisound_callback(aisoundCallback func);

        public const string YAPING = "YanPing";//讯飞亚萍_普通话_女
        public const string XIAOFENG = "XiaoFeng";//讯飞小峰 普通话_男
        public const string BABYXU = "BabyXu";//讯飞宝宝_台湾话_女
        public const string DONALDDUCK = "DonaldDuck";//讯飞唐老鸭
        public const string XIAOPING = "XiaoPing";//讯飞小萍_台湾普通话女
        public const string JIUXU = "JiuXu";//讯飞久叙_台湾话男
        public const string DUOXU = "DuoXu";//讯飞多叙_台湾话男
        public const string XIAOMEI = "XiaoMei";//讯飞小梅_粤语女
        public const string DALONG = "DaLong";//讯飞大龙_粤语男

        public const string STYLE_PAUSE = "0";				// pause
        public const string STYLE_COMMON = "1";             // common
        public const string STYLE_IMPRESSIVE = "2";          // impressive

        private string iniFilePath = "";

        /// <summary>
        /// These cached settings are written only by their setters, so the getters report the last
        /// value sent, whether or not aisound_configure accepted it.
        /// </summary>
        private int Style;   // speech type token
        private int Device;
        private string Voice;
        private int Volume;
        private int Pitch;
        private int Speed;

        /// <summary>
        /// The int is what the engine reports at playback end. TTS.aiCallback treats 0 as an
        /// abnormal end.
        /// </summary>
        public delegate void aisoundCallback(int pm);
        /// <summary>
        ///  播放结束的回调函数
        /// 注意一次只能设置一个回调函数，回调函数仅在初始化之后有效
        //  每次speek之前需要重新设置回调函数
        /// </summary>
        private aisoundCallback curCallback = null;

        public int getStyle()
        {
            return Style;
        }

        public bool setStyle(int value)
        {
            Style = value;
            // Style goes out as its decimal text, so 2 becomes "2", the same text as
            // STYLE_IMPRESSIVE. The bool returned is the native result.
            return aisound_configure("style", Style.ToString());
        }

        public int getDevice()
        {
            return Device;
        }

        public bool setDevice(int value)
        {
            Device = value;
            return aisound_configure("device", Device.ToString());
        }

        public string getVoice()
        {
            return Voice;
        }

        public bool setVoice(String value)
        {
            Voice = value;
            // The name is passed as given. initial defaults it to "XiaoYan", which getVoices lists
            // but no constant names.
            return aisound_configure("voice", Voice);
        }

        public int getVolume()
        {
            return Volume;
        }

        public bool setVolume(int value)
        {
            Volume = value;
            // Volume, pitch and speed are stored as 0–100 but sent in the engine's range through
            // convertPercent, so 100 becomes "32767".
            return aisound_configure("volume", convertPercent(Volume));
        }

        public int getPitch()
        {
            return Pitch;
        }

        public bool setPitch(int value)
        {
            Pitch = value;
            return aisound_configure("pitch", convertPercent(Pitch));
        }

        public int getSpeed()
        {
            return Speed;
        }

        public bool setSpeed(int value)
        {
            Speed = value;
            return aisound_configure("speed", convertPercent(Speed));
        }

        public bool cancel()
        {
            bool bSucceeded = aisound_cancel();
            return bSucceeded;
        }

        public bool pause()
        {
            bool bSucceeded = aisound_pause();
            return bSucceeded;
        }

        public bool resume()
        {
            bool bSucceeded = aisound_resume();
            return bSucceeded;
        }

        /// <summary>
        /// This makes the same native call as cancel, and TTS.stop calls cancel directly.
        /// </summary>
        public bool stop()
        {
            bool bSucceeded = aisound_cancel();
            return bSucceeded;
        }


        /// <summary>
        /// No path falls back to aisoundcfg.ini in the base directory. TTS passes its own INI
        /// path, so both classes share the same [config] keys, even before the file exists.
        /// </summary>
        public Aisound(string iniFile="")
        {
            if (iniFile != "")
            {
                iniFilePath = iniFile;
            }
            else
            {
                iniFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\aisoundcfg.ini";
            }
        }

        /// <summary>
        /// 语音合成
        /// </summary>
        /// <param name="text">要播放的内容</param>
        /// <param name="stopSpeak">是否停止当前正在播放的声音，默认是的</param>
        /// <returns></returns>
        public bool speak(string text, bool stopSpeak = true,aisoundCallback callback=null)
        {
            // Cancelling first makes the new text replace current playback. With false the call
            // goes straight on to aisound_speak.
            if (stopSpeak)
            {
                cancel();
            }
            // The explicit '\0' is carried through the encoding below, so the UTF-8 bytes end in a
            // zero byte.
            text = text + '\0';
            // The text becomes UTF-8 bytes, which are then reinterpreted as UTF-16 chars, so the
            // LPWStr the engine receives holds the UTF-8 bytes packed two per char. For "ab",
            // "ab\0" gives bytes 61 62 00, padded to 61 62 00 00, which become the chars 0x6261
            // and 0x0000.
            byte[] bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(text));
            // An odd byte count gets one more zero byte, so the last char is a whole terminator.
            if (bytes.Length % 2 != 0)
            {
                Array.Resize(ref bytes, bytes.Length + 1);
            }
            String str = Encoding.Unicode.GetString(bytes);
            //设置新的回调函数
            if (curCallback != callback)
            {
                // The != test uses delegate equality (same target and method). A fresh delegate
                // around the same aiCallback, as TTS passes on each call, therefore counts as
                // unchanged, and the first registered instance stays referenced in curCallback. A
                // null callback replacing a non-null one is passed to the engine too.
                aisound_callback(callback);
                curCallback = callback;
            }           
            // The second argument is passed as null. The result is the engine's own success flag.
            bool bSucceeded = aisound_speak(str, null);
            return bSucceeded;
        }


        public bool save()
        {
            // The cached field values are written under [config], not values read back from the
            // engine.
            Ini.Write(iniFilePath, "config", "device", getDevice().ToString());
            Ini.Write(iniFilePath, "config", "voice", getVoice());
            Ini.Write(iniFilePath, "config", "style", getStyle().ToString());
            Ini.Write(iniFilePath, "config", "volume", getVolume().ToString());
            Ini.Write(iniFilePath, "config", "pitch", getPitch().ToString());
            Ini.Write(iniFilePath, "config", "speed", getSpeed().ToString());
            // The result only reports whether the file exists after the writes, so a failed write
            // to an existing file still yields true.
            if (File.Exists(iniFilePath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool initial()
        {
            // Without the DLL next to the executable the method returns false before any native
            // call, and TTS.initial then drops this object.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\aisound.dll"))
            {
                return false;
            }
            aisound_initialize();
            // Missing keys read as empty and get defaults: device 0, voice XiaoYan, style 1,
            // volume 100, pitch 50, speed 50.
            string device = Ini.Read(iniFilePath, "config", "device", "");
            if (device == "")
            {
                device = "0";
            }
            string voice = Ini.Read(iniFilePath, "config", "voice", "");

            if (voice == "")
            {
                voice = "XiaoYan";
            }

            string style = Ini.Read(iniFilePath, "config", "style", "");
            if (style == "")
            {
                style = STYLE_COMMON;
            }

            string volume = Ini.Read(iniFilePath, "config", "volume", "");
            if (volume == "")
            {
                volume = "100";
            }

            string pitch = Ini.Read(iniFilePath, "config", "pitch", "");
            if (pitch == "")
            {
                pitch = "50";
            }

            string speed = Ini.Read(iniFilePath, "config", "speed", "");
            if (speed == "")
            {
                speed = "50";
            }

            // The values are applied in this order through the setters, and their results are
            // ignored. int.Parse throws FormatException if the INI holds non-numeric text for
            // device, style, pitch, speed or volume.
            setVoice(voice);
            setDevice(int.Parse(device));
            setStyle(int.Parse(style));
            setPitch(int.Parse(pitch));
            setSpeed(int.Parse(speed));
            setVolume(int.Parse(volume));
            return true;
        }

        public LanvaRia.VoiceCS[] getVoices()
        {
            // This is a fixed list of three voices, all tagged AISOUND. TTS.getVoices assigns each
            // entry's index in sequence.
            LanvaRia.VoiceCS[] voices =
           {
               new LanvaRia.VoiceCS(LanvaRia.ENGINE.AISOUND, "XiaoYan", "讯飞小燕(普通话女声)", "chs", 0),
               new LanvaRia.VoiceCS(LanvaRia.ENGINE.AISOUND, Aisound.XIAOFENG, "讯飞小风(普通话男声)", "chs", 0),
               new LanvaRia.VoiceCS(LanvaRia.ENGINE.AISOUND,Aisound.XIAOMEI,"讯飞小梅(粤语女声)","chs",0)
           };
            return voices;
        }
        
        /// <summary>
        /// Maps a 0–100 percentage onto the engine's -32768..32767 range: each step adds 656 to
        /// -32768, 50 is pinned to 0, and values at or beyond the ends are clamped. So 25 gives
        /// -32768 + 16400 = -16368 and 99 gives 32176, while 50 without its special case would give
        /// 32.
        /// </summary>
        private string convertPercent(int iNum)
        {
            int iTemp = -32768;

            if (iNum <= 0)
            {
                iTemp = -32768;
            }
            else if (iNum == 50)
            {
                iTemp = 0;
            }
            else if (iNum >= 100)
            {
                iTemp = 32767;
            }
            else
            {
                iTemp = iTemp + iNum * 656;
            }

            return iTemp.ToString();
        }
    }
}
