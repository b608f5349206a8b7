using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DotNetSpeech;
using LanvaRia;
using Xunit;

/// <summary>Jobs L1–L7 of LanvaRia, through TTS, SetForm, Aisound and SpVoiceUtil as Program joins them.</summary>
[Collection("LanvaRia")]
public class JobTests
{
    /// <summary>
    /// Each test starts from a reset INI, so settings saved by one job never reach the next.
    /// </summary>
    public JobTests()
    {
        Ui.ResetIni();
    }

    [Fact]
    public void L1_StartOpensSetFormTitled语音设置()
    {
        Form seen = null;
        // The watcher starts before the entry point runs so it is already looking when the form
        // opens. Joining it waits until it has seen and closed that form.
        Thread watcher = Ui.CloseWhenOpen("语音设置", f => seen = f);
        Ui.Sta(() => typeof(TTS).Assembly.EntryPoint.Invoke(null, null));
        watcher.Join();
        Assert.IsType<SetForm>(seen);
    }

    [Fact]
    public void L2_ListsDevicesAndVoicesOfBothEnginesWithCurrentSelected()
    {
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            // The last SAPI5 voice is written to the INI further down, so the second form has to
            // select a voice that is not the first in its list.
            string sapiVoice = tts.getVoices().Last(v => v.engine == ENGINE.SAPI5).name;
            Assert.True(tts.setVoice("XiaoFeng"));
            using (var form = Ui.ShowSetForm(tts))
            {
                var devices = form.Get<ComboBox>("deviceComboBox");
                var voices = form.Get<ComboBox>("voiceComboBox").Items.Cast<VoiceCS>().ToList();
                Assert.Equal(tts.getDevices().Length, devices.Items.Count);
                // A fresh INI has device 0, so the first device is the selected one.
                Assert.Equal(0, devices.SelectedIndex);
                // The three Aisound voices come first, in this order. Only SAPI5 voices with
                // language 804 follow them.
                Assert.Equal(new[] { "XiaoYan", "XiaoFeng", "XiaoMei" }, voices.Take(3).Select(v => v.name));
                Assert.All(voices.Take(3), v => Assert.Equal(ENGINE.AISOUND, v.engine));
                Assert.NotEmpty(voices.Skip(3));
                Assert.All(voices.Skip(3), v => Assert.Equal((ENGINE.SAPI5, "804"), (v.engine, v.language)));
                Assert.Equal("XiaoFeng", ((VoiceCS)form.Get<ComboBox>("voiceComboBox").SelectedItem).name);
            }
            // A SAPI5 voice written straight into the INI makes the next TTS start on SAPI5. Style
            // is then disabled, because it is enabled only for Aisound voices.
            Ini(("voice", sapiVoice));
            tts = new TTS(Ui.Key);
            using (var form = Ui.ShowSetForm(tts))
            {
                Assert.Equal(sapiVoice, ((VoiceCS)form.Get<ComboBox>("voiceComboBox").SelectedItem).name);
                Assert.False(form.Get<ComboBox>("styleComboBox").Enabled);
            }
        });
    }

    [Fact]
    public void L3_ChangesInSetFormReachTheEngineAndAVoiceOfTheOtherEngineSwitchesIt()
    {
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            using (var form = Ui.ShowSetForm(tts))
            {
                var voice = form.Get<ComboBox>("voiceComboBox");
                // Moving a track bar reaches the engine at once, without a save.
                form.Get<TrackBar>("speedTrackBar").Value = 30;
                form.Get<TrackBar>("volumeTrackBar").Value = 40;
                Assert.Equal((30, 40), (tts.aisound.getSpeed(), tts.aisound.getVolume()));

                VoiceCS sapi = voice.Items.Cast<VoiceCS>().First(v => v.engine == ENGINE.SAPI5);
                voice.SelectedItem = sapi;
                Assert.Equal(ENGINE.SAPI5, tts.curEngine);
                Assert.Equal(sapi.name, tts.getVoice());
                // Switching engines carries speed and volume over to SAPI5, together with device
                // 0.
                Assert.Equal((30, 40, 0), (tts.spVoice.getRate(), tts.spVoice.getVolume(), tts.spVoice.getDevice()));
                Assert.False(form.Get<ComboBox>("styleComboBox").Enabled);

                form.Get<TrackBar>("speedTrackBar").Value = 90;
                Assert.Equal(90, tts.getSpeed());

                // Switching back to Aisound keeps the speed of 90 that was set while SAPI5 was
                // current.
                voice.SelectedItem = voice.Items.Cast<VoiceCS>().First(v => v.name == "XiaoMei");
                Assert.Equal((ENGINE.AISOUND, "XiaoMei", 90), (tts.curEngine, tts.getVoice(), tts.aisound.getSpeed()));
                var style = form.Get<ComboBox>("styleComboBox");
                Assert.True(style.Enabled);
                style.SelectedIndex = 2;
                Assert.Equal(2, tts.getStyle());
            }
        });
    }

    [Fact]
    public void L4_SavedSettingsComeBackOnTheNextStart()
    {
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            using (var form = Ui.ShowSetForm(tts))
            {
                var voice = form.Get<ComboBox>("voiceComboBox");
                voice.SelectedItem = voice.Items.Cast<VoiceCS>().First(v => v.name == "XiaoFeng");
                form.Get<TrackBar>("speedTrackBar").Value = 70;
                form.Get<TrackBar>("volumeTrackBar").Value = 80;
                // Style index 0 is saved and read back as 0. This tells it apart from the default
                // of 1.
                form.Get<ComboBox>("styleComboBox").SelectedIndex = 0;
                form.Get<Button>("saveButton").PerformClick();
            }
            // Save writes the [config] section of Ui.Cfg, and each new TTS reads that section.
            string ini = File.ReadAllText(Ui.Cfg);
            Assert.Contains("[config]", ini);
            Assert.Contains("voice=XiaoFeng", ini);

            tts = new TTS(Ui.Key);
            Assert.Equal((ENGINE.AISOUND, "XiaoFeng", 70, 80, 0), (tts.curEngine, tts.getVoice(), tts.getSpeed(), tts.getVolume(), tts.getStyle()));

            string sapi = tts.getVoices().First(v => v.engine == ENGINE.SAPI5).name;
            using (var form = Ui.ShowSetForm(tts))
            {
                var voice = form.Get<ComboBox>("voiceComboBox");
                voice.SelectedItem = voice.Items.Cast<VoiceCS>().First(v => v.name == sapi);
                form.Get<Button>("saveButton").PerformClick();
            }
            tts = new TTS(Ui.Key);
            // The speed and volume saved with the Aisound voice still hold after the switch to
            // SAPI5.
            Assert.Equal((ENGINE.SAPI5, sapi, 70, 80), (tts.curEngine, tts.getVoice(), tts.getSpeed(), tts.getVolume()));
        });
    }

    [Fact]
    public void L5_TestTextIsSpokenWithPauseResumeStopAndTheEndCallback()
    {
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            using (var form = Ui.ShowSetForm(tts))
            {
                form.Get<TextBox>("testTextBox").Text = "你好";
                form.Get<Button>("speakButton").PerformClick();
                Assert.Equal(TTS.SpeakState.SPEAKING, tts.speakState);
                Assert.True(form.Get<Button>("pauseButton").Enabled);

                form.Get<Button>("pauseButton").PerformClick();
                Assert.Equal(TTS.SpeakState.PAUSE, tts.speakState);
                Assert.True(form.Get<Button>("resumeButton").Enabled);
                // While paused, the state must not reach SPEAKED within 1.5 s, so false here means
                // the pause held.
                Assert.False(Ui.PumpUntil(() => tts.speakState == TTS.SpeakState.SPEAKED, 1500));

                form.Get<Button>("resumeButton").PerformClick();
                Assert.Equal(TTS.SpeakState.SPEAKING, tts.speakState);
                // A disabled stop button after the end shows that the form's end callback ran.
                Assert.True(Ui.PumpUntil(() => tts.speakState == TTS.SpeakState.SPEAKED && !form.Get<Button>("stopButton").Enabled, 10000));

                form.Get<TextBox>("testTextBox").Text = "欢迎使用语音合成，这是一段比较长的试听文字。";
                form.Get<Button>("speakButton").PerformClick();
                // Stop right after speak sets SPEAKED at once, without waiting for the speech to
                // end.
                form.Get<Button>("stopButton").PerformClick();
                Assert.Equal(TTS.SpeakState.SPEAKED, tts.speakState);
                Assert.False(form.Get<Button>("pauseButton").Enabled);
            }
            // Without SetForm's callback, Aisound's own end still sets the state.
            bool ended = false;
            // With no form attached, the caller's callback is the only one, and the state must
            // still become SPEAKED.
            Assert.True(tts.speak("你好", true, pm => ended = true));
            Assert.True(Ui.PumpUntil(() => ended, 10000));
            Assert.Equal(TTS.SpeakState.SPEAKED, tts.speakState);
        });
    }

    [Fact]
    public void L6_WreiteToWAVWritesTheSpeechToAWavFile()
    {
        string path = Path.Combine(Path.GetTempPath(), "lanvaria-l6.wav");
        File.Delete(path);
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            // WreiteToWAV is the member's name as it stands.
            Assert.True(tts.spVoice.WreiteToWAV(path, "你好，世界", SpeechAudioFormatType.SAFT22kHz16BitMono));
            // Later speech goes to the device again, word by word, and not to the closed file.
            var words = new System.Collections.Generic.List<(bool end, int pos, int len)>();
            tts.spVoice.Speak("你好，世界", true, (b, p, l) => { lock (words) words.Add((b, p, l)); });
            Assert.True(SpinWait.SpinUntil(() => { lock (words) return words.Any(w => w.end); }, 10000));
            // A word event at position 1 with length 1 shows word boundaries are reported, not
            // only the end.
            Assert.Contains((false, 1, 1), words);
        });
        byte[] wav = File.ReadAllBytes(path);
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
        // In the 44-byte RIFF/WAVE header, offset 24 holds the sample rate and offset 40 the data
        // size.
        int rate = BitConverter.ToInt32(wav, 24), data = BitConverter.ToInt32(wav, 40);
        Assert.Equal(wav.Length - 44, data);
        // At 16-bit mono there are 2 bytes per sample, so seconds = data / 2 / rate. For example,
        // 44100 bytes at 22050 Hz give 1.0 s.
        Assert.InRange(data / 2.0 / rate, 0.5, 10.0);
        // A peak above 3000 out of 32767 means there is speech in the file, not silence.
        int peak = Enumerable.Range(0, data / 2).Max(i => Math.Abs((int)BitConverter.ToInt16(wav, 44 + i * 2)));
        Assert.True(peak > 3000, "silent file");
    }

    [Fact]
    public void L7_AnotherVerifyStringShows您未被授权使用AndExits()
    {
        string message = null;
        CloseReason? reason = null;
        // The message is read by reflection from a non-public field of the shown box. The field
        // name must match exactly.
        Thread watcher = Ui.CloseWhenOpen("错误", f => message = (string)f.GetType()
            .GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
        Ui.Sta(() =>
        {
            // A second open window shows that a failed key check closes every window through
            // Application.Exit.
            var open = new Form { Text = "open window" };
            open.FormClosing += (s, e) => reason = e.CloseReason;
            open.Show();
            // Any key other than Ui.Key has to fail verification.
            new TTS("YOUR_TTS_KEY");
            open.Dispose();
        });
        watcher.Join();
        Assert.StartsWith("您未被授权使用", message);
        Assert.Equal(CloseReason.ApplicationExitCall, reason);
    }

    /// <summary>
    /// Writes into the config section of Ui.Cfg, the same file a new TTS reads.
    /// </summary>
    internal static void Ini(params (string key, string value)[] values)
    {
        foreach (var kv in values)
        {
            IniOperator.Ini.Write(Ui.Cfg, "config", kv.key, kv.value);
        }
    }
}
