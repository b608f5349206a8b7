using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using IniOperator;
using LanvaRia;
using Xunit;

/// <summary>Rules and error paths the jobs rest on.</summary>
[Collection("LanvaRia")]
public class RuleTests
{
    /// <summary>
    /// Each test starts from a reset INI.
    /// </summary>
    public RuleTests()
    {
        Ui.ResetIni();
    }

    [Fact]
    public void Initial_FallsBackToDefaults_UnknownVoiceToTheFirst_DeviceBeyondCountTo0()
    {
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            // Defaults on an empty INI are Aisound, XiaoYan, device 0, speed 60, volume 100 and
            // style 1.
            Assert.Equal((ENGINE.AISOUND, "XiaoYan", 0, 60, 100, 1), (tts.curEngine, tts.getVoice(), tts.getDevice(), tts.getSpeed(), tts.getVolume(), tts.getStyle()));

            // An unknown voice falls back to the first voice, and device 7 is beyond the count so
            // it falls back to 0. A valid speed of 20 is kept.
            JobTests.Ini(("voice", "NoSuchVoice"), ("device", "7"), ("speed", "20"));
            tts = new TTS(Ui.Key);
            Assert.Equal((ENGINE.AISOUND, "XiaoYan", 0, 20), (tts.curEngine, tts.getVoice(), tts.getDevice(), tts.getSpeed()));
        });
    }

    [Fact]
    public void Stop_EndsAisoundSpeechWithoutTheEndCallback_WhileANewSpeakReplacesTheOld()
    {
        var called = new List<object>();
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            tts.speak("这是一段比较长的文字，用来测试停止。", true, pm => called.Add(pm), "first");
            // The sleep lets speech begin before stop is called.
            Thread.Sleep(300);
            tts.stop();
            Assert.Equal(TTS.SpeakState.SPEAKED, tts.speakState);
            // The wait runs past the point where the end callback would have fired, which proves
            // that stop never calls it.
            Thread.Sleep(800);
            Assert.Empty(called);

            tts.speak("这是一段比较长的文字。", true, pm => called.Add(pm), "old");
            // A speak before the previous one ends replaces it. Only the newest callback fires,
            // once.
            tts.speak("ab", true, pm => called.Add(pm), "new");
            Assert.True(SpinWait.SpinUntil(() => called.Count > 0, 10000));
            Thread.Sleep(300);
            Assert.Equal(new object[] { "new" }, called);
        });
    }

    [Fact]
    public void Sapi_SpeakReportsAdvancingWordsThenTheEnd()
    {
        var events = new List<(bool end, int pos, int len)>();
        Ui.Sta(() =>
        {
            var tts = new TTS(Ui.Key);
            Assert.True(tts.spVoice.setVoice(tts.spVoice.getVoices()[0].name));
            tts.spVoice.Speak("你好 world", true, (b, p, l) => { lock (events) events.Add((b, p, l)); });
            Assert.True(SpinWait.SpinUntil(() => { lock (events) return events.Any(e => e.end); }, 10000));
        });
        // The end event reports the last word: "world" starts at offset 3 of "你好 world" and is 5
        // long.
        Assert.Equal((true, 3, 5), events.Last());
        Assert.Contains((false, 1, 1), events);
    }

    [Fact]
    public void Ini_ReadsAndWritesChineseValues_ListsSectionsAndKeys_Deletes_DefaultsWhenMissing()
    {
        string file = Ui.Dir + "\\rules.ini";
        System.IO.File.Delete(Ui.Dir + "rules.ini");
        Ini.Write(file, "config", "voice", "讯飞小燕");
        // Both the key and a value containing '=' and a space are kept whole.
        Ini.Write(file, "其他", "名字", "a=b 值");
        Ini.Write(file, "config", "speed", "60");
        Assert.Equal("讯飞小燕", Ini.Read(file, "config", "voice"));
        Assert.Equal("7", Ini.Read(file, "config", "missing", "7"));
        Assert.Equal(new[] { "config", "其他" }, Ini.ReadNames(file));
        string[,] other = Ini.ReadSections(file, "其他");
        Assert.Equal(("名字", "a=b 值"), (other[0, 0], other[0, 1]));
        // Config holds voice and speed, so it has two rows.
        Assert.Equal(2, Ini.ReadSections(file, "config").GetLength(0));

        Ini.Delete(file, "config", "voice");
        // A deleted key reads back as empty when no default is given.
        Assert.Equal("", Ini.Read(file, "config", "voice"));
        Assert.Equal("60", Ini.Read(file, "config", "speed"));
        Ini.Delete(file, "其他");
        Assert.Equal(new[] { "config" }, Ini.ReadNames(file));
    }
}
