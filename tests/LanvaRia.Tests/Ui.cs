using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanvaRia;

/// <summary>Runs code on STA threads, pumps messages and finds the program's open forms.</summary>
static class Ui
{
    public const string Key = "fdjaopu9871jeoiuqwoe89708fdsa";

    public static string Dir => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
    public static string Cfg => Dir + "LanvaRiaCfg.ini";

    /// <summary>Starts from no settings files, as on a fresh install.</summary>
    public static void ResetIni()
    {
        File.Delete(Cfg);
        File.Delete(Dir + "aisoundcfg.ini");
    }

    public static void Sta(Action body)
    {
        Exception error = null;
        var t = new Thread(() =>
        {
            try { body(); }
            catch (Exception e) { error = e; }
        });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        if (!t.Join(60000))
        {
            throw new TimeoutException("UI thread hung");
        }
        if (error != null)
        {
            throw new Exception("on UI thread: " + error.Message, error);
        }
    }

    public static bool PumpUntil(Func<bool> done, int ms)
    {
        DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
        while (!done())
        {
            if (DateTime.UtcNow > end)
            {
                return false;
            }
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>On a watcher thread: waits for an open form whose title is <paramref name="title"/>, hands it to inspect, then closes it on its own thread.</summary>
    public static Thread CloseWhenOpen(string title, Action<Form> inspect)
    {
        var t = new Thread(() =>
        {
            for (int i = 0; i < 600; i++)
            {
                Thread.Sleep(50);
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == title && x.Visible);
                if (f != null)
                {
                    inspect(f);
                    f.BeginInvoke(new Action(f.Close));
                    return;
                }
            }
        }) { IsBackground = true };
        t.Start();
        return t;
    }

    public static T Get<T>(this Form f, string name) where T : Control
    {
        return (T)f.Controls[name];
    }

    public static SetForm ShowSetForm(TTS tts)
    {
        var form = new SetForm(tts, "语音设置");
        form.Show();
        Application.DoEvents();
        return form;
    }
}
