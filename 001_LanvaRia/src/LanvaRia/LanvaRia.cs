/*
 * Main builds a TTS object and opens SetForm on it as a modal dialog. TTS fronts two speech
 * engines, SpVoiceUtil (SAPI5) and Aisound, both built on the same LanvaRiaCfg.ini path. curEngine
 * is picked in initial from the voice saved in that file and decides which wrapper each device,
 * voice, volume, speed and playback call reaches; style always goes to Aisound. speak stores the
 * caller's callback and parameter in myCallBack and hands the engine aiCallback or spCallback,
 * which mark speakState SPEAKED and invoke them when playback ends. If initial finds no
 * aisound.dll, aisound becomes null and every Aisound path returns its fallback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IniOperator;

namespace LanvaRia
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The argument has to equal verifyString. Otherwise the constructor shows an error and
            // calls Application.Exit.
            TTS test = new TTS("fdjaopu9871jeoiuqwoe89708fdsa");
            new SetForm(test,"语音设置").ShowDialog();            
        }
    }

    /* 语音合成SDK C#版本 */
    public class TTS
    {
        private const string verifyString = "fdjaopu9871jeoiuqwoe89708fdsa";

        public delegate void CallBack(object pm);

        /// <summary>
        /// speak sets SPEAKING, pause sets PAUSE and resume sets SPEAKING again. stop, failed
        /// speaks and finished playback set SPEAKED. NOTSPEAK is only the starting value.
        /// </summary>
        public enum SpeakState { SPEAKING, PAUSE, SPEAKED, NOTSPEAK };

        /// <summary>
        /// Each wrapper receives this string in the constructor. Reassigning the field later
        /// therefore changes only what TTS.save and TTS.initial use.
        /// </summary>
        public string iniFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\LanvaRiaCfg.ini";

        /// <summary>
        /// This keeps the enum's default value until initial matches a voice. initial returns early
        /// without setting it when no voices exist.
        /// </summary>
        internal ENGINE curEngine;
        internal SpVoiceDemo.SpVoiceUtil spVoice = null;
        internal Aisound5.Aisound aisound = null;
        public SpeakState speakState = SpeakState.NOTSPEAK;
        /// <summary>
        /// Holds the text from the last successful speak with buff true.
        /// </summary>
        public string buffer = "";
        #region 接口属性

        /// <summary>
        /// This is a single shared slot. Each speak overwrites both fields, and whichever end event
        /// arrives next invokes what is stored at that moment.
        /// </summary>
        private class MyCallBack
        {
            public CallBack callFunction;
            public object param;
        }

        private MyCallBack myCallBack = new MyCallBack();

        #region 构造函数
        public TTS(string verifyStr)
        {

            if (verifyStr != verifyString)
            {
                MessageBox.Show("您未被授权使用！\r\nPower by vendor.example", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            // Both wrappers are created before initial, which loads settings through them and may
            // then set aisound to null.
            spVoice = new SpVoiceDemo.SpVoiceUtil(iniFilePath);
            aisound = new Aisound5.Aisound(iniFilePath);
            initial();
        }
        #endregion

        private void testCall(Object obj)
        {
            MessageBox.Show("callback");
        }

        /// <summary>
        /// 弹出语音设置对话框
        /// </summary>
        public void showSetForm()
        {
            new SetForm(this, "语音设置").ShowDialog();
        }

        /// <summary>
        /// 获得设备列表
        /// </summary>
        public DeviceCS[] getDevices()
        {
            // Always asks the SAPI wrapper, whatever curEngine is. initial uses this count to
            // bound the saved device id.
            return spVoice.getDevices();
        }

        /// <summary>
        /// 获得当前设备
        /// </summary>
        public int getDevice()
        {
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        return spVoice.getDevice();
                    }
                    break;
                case ENGINE.AISOUND:
                    if (aisound != null)
                    {
                        return aisound.getDevice();
                    }
                    break;
            }
            // -1 means the current engine's wrapper is null or curEngine matched neither case.
            return -1;
        }
        /// <summary>
        /// 设置输出设备
        /// </summary>
        /// <param name="value">设备ID</param>
        public bool setDevice(int value)
        {
            bool bSucceed = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {                        
                        bSucceed = spVoice.setDevice(value);                        
                    }
                    break;
                case ENGINE.AISOUND:
                    if (aisound != null)
                    {
                        bSucceed = aisound.setDevice(value);
                    }
                    break;
            }
            return bSucceed;
        }
        /// <summary>
        /// 获得可用语音库列表
        /// </summary>
        public VoiceCS[] getVoices()
        {
            // Aisound voices come first, then SAPI voices, and index is rewritten to run on across
            // both lists. Three Aisound voices followed by two SAPI voices get 0–4, with the SAPI
            // ones at 3 and 4. The VoiceCS objects returned by the wrappers are modified in place.
            List<VoiceCS> vList = new List<VoiceCS>();
            int i = 0;
            if (aisound != null)
            {
                VoiceCS[] voices = aisound.getVoices();
                foreach (VoiceCS vcs in voices)
                {
                    vcs.index = i++;
                    vList.Add(vcs);
                }
            }
            if (spVoice != null)
            {
                VoiceCS[] voices = spVoice.getVoices();
                foreach (VoiceCS vcs in voices)
                {
                    vcs.index = i++;
                    vList.Add(vcs);
                }
            }
            return vList.ToArray();
        }


        /// <summary>
        /// 获得当前语音库
        /// </summary>
        public string getVoice()
        {
            string voiceName = "";
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        voiceName = spVoice.getVoice();
                    }
                    break;
                case ENGINE.AISOUND:
                    if (aisound != null)
                    {
                        voiceName = aisound.getVoice();
                    }
                    break;
            }
            return voiceName;
        }

        /// <summary>
        /// 设置语音库
        /// </summary>
        /// <param name="voiceName">语音库名称</param>
        public bool setVoice(string voiceName)
        {
            bool bSucceed = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        bSucceed = spVoice.setVoice(voiceName);
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        bSucceed = aisound.setVoice(voiceName);
                    }
                    break;
            }
            return bSucceed;
        }

        /// <summary>
        /// 获得音量
        /// </summary>
        /// <returns>音量值</returns>
        public int getVolume()
        {
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        return spVoice.getVolume();
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        return aisound.getVolume();
                    }
                    break;
            }
            // 100 is the fallback when no engine wrapper answers.
            return 100;
        }

        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="value">音量值</param>
        public bool setVolume(int value)
        {
            bool bSucceed = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        bSucceed = spVoice.setVolume(value);
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        bSucceed = aisound.setVolume(value);
                    }
                    break;
            }
            return bSucceed;
        }

        /// <summary>
        /// 获得语速
        /// </summary>
        /// <returns>语速值</returns>
        public int getSpeed()
        {
            // 0 is returned when no engine wrapper answers.
            int speed = 0;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        speed = spVoice.getRate();
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        speed = aisound.getSpeed();
                    }
                    break;
            }
            return speed;
        }

        public bool setSpeed(int value)
        {
            bool bSucceed = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        // For SAPI the speed is its rate, and the value passes unchanged, while
                        // Aisound converts 0–100 into its own range.
                        bSucceed = spVoice.setRate(value);
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        bSucceed = aisound.setSpeed(value);
                    }
                    break;
            }
            return bSucceed;
        }



        /// <summary>
        /// 暂停
        /// </summary>
        public void pause()
        {
            bool isPause = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        spVoice.Pause();
                        isPause = true;
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        aisound.pause();                        
                        isPause = true;
                    }
                    break;
            }
            // PAUSE is set whenever the wrapper exists, even if the engine call failed. resume and
            // stop follow the same rule.
            if (isPause)
            {
                speakState = SpeakState.PAUSE;
            }
        }

        /// <summary>
        /// 恢复朗读
        /// </summary>
        public void resume()
        {
            bool isResume = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        spVoice.Resume();
                        isResume = true;
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        aisound.resume();
                        isResume = true;
                    }
                    break;
            }
            if (isResume)
            {
                speakState = SpeakState.SPEAKING;
            }
        }

        /// <summary>
        /// 停止朗读
        /// </summary>
        public void stop()
        {
            bool isStop = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        spVoice.Stop();
                        isStop = true;
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        // Aisound's stop and cancel make the same native call; cancel is used
                        // here.
                        aisound.cancel();
                        isStop = true;
                    }
                    break;
            }
            if (isStop)
            {
                speakState = SpeakState.SPEAKED;
            }

        }


        /// <summary>
        /// 获得当前朗读风格
        /// </summary>
        /// <returns></returns>
        public int getStyle()
        {
            // Style bypasses curEngine and goes to Aisound even while SAPI5 is active. -1 means
            // Aisound is not loaded.
            if (aisound == null)
            {
                return -1;
            }
            return aisound.getStyle();
        }

        /// <summary>
        /// 设置朗读风格-仅aisound支持
        /// </summary>
        /// <param name="value">0-停顿，1-普通，2-抑扬顿挫</param>
        public bool setStyle(int value)
        {
            if (aisound == null)
            {
                return false;
            }
            return aisound.setStyle(value);
        }

        #endregion
        #region 语音合成引擎回调
        /// <summary>
        /// Per the existing comment, pm 0 marks an abnormal end, and no user callback fires. A
        /// normal end sets speakState to SPEAKED, as spCallback does.
        /// </summary>
        private void aiCallback(int pm)
        {
            if (pm == 0)//非正常结束播放
            {
                return;
            }
            speakState = SpeakState.SPEAKED;
            if (myCallBack.callFunction != null)
            {                
                myCallBack.callFunction(myCallBack.param);
            }
        }

        /// <summary>
        /// Only a true first argument counts as finished. The word position and length are ignored.
        /// </summary>
        private void spCallback(bool b, int InputWordPosition, int InputWordLength)
        {
            if(b)
            {
                speakState = SpeakState.SPEAKED;
                if (myCallBack.callFunction != null)
                {
                    myCallBack.callFunction(myCallBack.param);
                }
            }
        }

        #endregion
        /// <summary>
        /// 朗读文本文字
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="stop">是否停止上一测试，默认立即开始朗读</param>
        /// <returns></returns>
        public bool speak(string text, bool stop = true, CallBack cbFunc = null, object cbParam = null,bool buff=true)
        {
            // State and callback are stored before the engine starts, so an end event raised
            // during the call already finds them.
            speakState = SpeakState.SPEAKING;
            myCallBack.param = cbParam;
            myCallBack.callFunction = cbFunc;
            bool bSucceed = false;
            switch (curEngine)
            {
                case ENGINE.SAPI5:
                    if (spVoice != null)
                    {
                        // The engine callbacks wrap this object's own methods, and myCallBack
                        // carries the caller's function to them.
                        bSucceed = spVoice.Speak(text, stop,new SpVoiceDemo.SpVoiceUtil.CallBack(spCallback));
                    }
                    break;
                case ENGINE.AISOUND: //语音合成
                    if (aisound != null)
                    {
                        bSucceed = aisound.speak(text, stop, new Aisound5.Aisound.aisoundCallback(aiCallback));
                    }
                    break;
            }
            // The text is kept in buffer only when buff is true. Callers can pass false to speak
            // without overwriting the last text. A failed call leaves nothing speaking.
            if (bSucceed)
            {
                if (buff)
                {
                    buffer = text;
                }
            }
            else
            {
                speakState = SpeakState.SPEAKED;
            }
            return bSucceed;

        }
        /// <summary>
        /// 保存设置项
        /// </summary>
        public void save()
        {
            // Only device, voice, speed and volume are saved here. Style and pitch are left out.
            string[,] regItems =
            {
                {"device",getDevice().ToString()},
                {"voice",getVoice()},
                {"speed",getSpeed().ToString()},
                {"volume",getVolume().ToString()}
            };
            // regItems.Length counts all 8 cells of the 4×2 array, so Length / 2 gives the 4 rows.
            for (int i = 0; i < regItems.Length / 2; i++)
            {
                Ini.Write(iniFilePath, "config", regItems[i, 0], regItems[i, 1]);
            }
        }

        public bool initial()
        {
            // On false, meaning no aisound.dll, the wrapper is dropped, so every later Aisound
            // branch falls back and getVoices lists SAPI voices only.
            bool ret=aisound.initial();
            if (ret == false)
            {
                aisound = null;
            }

            // The defaults here are device 0, speed 60 and volume 100. Aisound.initial read the
            // same keys with speed defaulting to 50, and for the Aisound engine the setSpeed below
            // replaces that value.
            string device = Ini.Read(iniFilePath, "config", "device", "");
            if (device == string.Empty)
            {
                device = "0";
            }
            string speed = Ini.Read(iniFilePath, "config", "speed", "");
            if (speed == string.Empty)
            {
                speed = "60";
            }
            string volume = Ini.Read(iniFilePath, "config", "volume", "");
            if (volume == string.Empty)
            {
                volume = "100";
            }
            // An absent voice key reads as empty, which matches no name unless a voice has an
            // empty name, so the first listed voice is then used.
            string voice = Ini.Read(iniFilePath, "config", "voice", "");
            VoiceCS[] vcss = getVoices();
            if (vcss.Length < 1)
            {
                MessageBox.Show("没有可用的语音库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            VoiceCS voiceCS=vcss[0];
            // The name match is exact and case-sensitive. Without a match the first entry stays,
            // which is an Aisound voice whenever Aisound loaded.
            foreach(VoiceCS vc in vcss)
            {
                if(vc.name.Equals(voice))
                {
                    voiceCS=vc;
                    break;
                }
            }
            // The matched voice's engine decides where all the following setters go.
            curEngine = voiceCS.engine;
                      
            int deviceId = Convert.ToInt32(device);
            // Only ids at or past the device count are reset, so with two devices a saved 5
            // becomes 0. Convert.ToInt32 throws on non-numeric text.
            if (deviceId >= getDevices().Length)
            {
                deviceId = 0;
            }
            // The setter results are ignored. The method returns true once a voice has been found.
            setDevice(deviceId);
            setSpeed(Convert.ToInt32(speed));
            setVolume(Convert.ToInt32(volume));
            setVoice(voiceCS.name);
            return true;
        }
    }
}
