using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>
    /// Starts the server stand-in on a free port, lets the TTS licence check fire (its message box is
    /// closed), then runs MainForm on a new STA thread with its own message loop.
    /// </summary>
    public class ShopFixture : IDisposable
    {
        private Process server;
        public MainForm Main { get; private set; }

        /// <summary>The stand-in's request log ("POST https://quamelin.cn/api/index/login"), oldest first.</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Requests = new System.Collections.Concurrent.ConcurrentQueue<string>();

        /// <summary>Texts of the message boxes the fixture closed, newest last.</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Boxes = new System.Collections.Concurrent.ConcurrentQueue<string>();

        public ShopFixture()
        {
            int port = freePort();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string dll = null;
            for (var d = new DirectoryInfo(dir); d != null && dll == null; d = d.Parent)
            {
                string bin = Path.Combine(d.FullName, "stubs", "ShopServer", "bin");
                if (Directory.Exists(bin))
                    dll = Directory.GetFiles(bin, "ShopServer.dll", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTime).FirstOrDefault();
            }
            Assert.True(dll != null, "ShopServer.dll not built");
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            server.OutputDataReceived += (s, e) => { if (e.Data != null) Requests.Enqueue(e.Data); };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            poll(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch { return false; } }, 30000);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The client reaches its API over HTTPS: the stand-in's certificate is trusted in this HOME, as the README's cert-sync line does.
            string pem = Environment.GetEnvironmentVariable("SHOPSERVER_CERT") ?? Path.Combine(Path.GetDirectoryName(dll), "cert.pem");
            Process.Start(new ProcessStartInfo("cert-sync", "--user \"" + pem + "\"") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();

            // All forms run on one STA thread, as in the program (Mono marshals every async callback to
            // the thread that made the first control). The licence check fires while PublicElement is first
            // touched; a timer closes its box. Its Application.Exit() ends only the next message loop.
            var ready = new ManualResetEventSlim();
            Exception failure = null;
            RunSta(() =>
            {
                try
                {
                    runUi(ready);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            Assert.True(ready.Wait(30000), "MainForm not shown: " + failure + " " + string.Join(" | ", Boxes));
            Assert.Contains(Boxes, b => b.Contains("您未被授权使用"));
        }

        private void runUi(ManualResetEventSlim ready)
        {
            var closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += (s, e) => closeBoxes();
            closer.Start();
            // An exception in a window's message loop: Windows shows a dialog whose Continue goes on, Mono
            // instead closes every window. A paint that races a list update from another thread (Mono posts
            // every callback to this thread) throws now and then, so it is recorded and the program goes on.
            Application.ThreadException += (s, e) => Boxes.Enqueue("exception: " + e.Exception.Message);
            PublicElement.readAPPHandle();
            using (var spent = new Form())
            {
                // The check's exit ends this loop within about 250 ms of its start; the timer only keeps a
                // slow machine from hanging here, since a loop it ends would leave the exit to MainForm's.
                var t = new System.Windows.Forms.Timer { Interval = 20000 };
                t.Tick += (s, e) => spent.Close();
                t.Start();
                Application.Run(spent);
                t.Stop();
            }
            // A first start: no login saved by an earlier run.
            PublicElement.delLoginInfo();
            Main = new MainForm("");
            Main.Shown += (s, e) => ready.Set();
            Application.Run(Main);
        }

        /// <summary>Logs a seeded user in through User_LoginForm, as the 登录 menu does.</summary>
        public void Login(string username, string password, bool autoLogin = false)
        {
            if (MainForm.myUser.isLogin && MainForm.myUser.username == username) return;
            Ui(() =>
            {
                if (MainForm.myUser.isLogin) Call(Main, "logout");
                var login = new User_LoginForm(username, password);
                login.Show();
                Field<CheckBox>(login, "checkBox1").Checked = autoLogin;
                Call(login, "loginButton_Click", null, EventArgs.Empty);
                return 0;
            });
            WaitFor(() => MainForm.myUser.isLogin && MainForm.myUser.username == username);
        }

        /// <summary>Posts to the stand-in as another client would (through the same proxy).</summary>
        public static string Post(string path, string body)
        {
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return wc.UploadString("http://quamelin.cn/api/" + path, body);
            }
        }

        /// <summary>
        /// How the closer answers a message box (its "caption: text" and buttons); unset, every box is
        /// closed, which a question box takes as No/Cancel.
        /// </summary>
        public Func<string, MessageBoxButtons, DialogResult> Answer { get; set; }

        private readonly System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();

        /// <summary>
        /// Closes the open message boxes (Mono's MessageBoxForm) and records their text. A box is closed on
        /// the thread that shows it (a chat window has its own), so that its modal loop sees the close.
        /// </summary>
        private void closeBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().FullName.Contains("MessageBox") && f.IsHandleCreated && answered.Add(f))
                {
                    var any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    string text = f.Text + ": " + f.GetType().GetField("msgbox_text", any)?.GetValue(f);
                    Boxes.Enqueue(text);
                    DialogResult answer = Answer?.Invoke(text, (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", any).GetValue(f)) ?? DialogResult.None;
                    f.BeginInvoke(new Action(() =>
                    {
                        if (answer != DialogResult.None)
                            f.DialogResult = answer;
                        else
                            f.Close();
                    }));
                }
            }
        }

        private static int freePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static Thread RunSta(Action act)
        {
            var t = new Thread(() => act()) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return t;
        }

        /// <summary>Runs act on MainForm's thread and returns its result.</summary>
        public T Ui<T>(Func<T> act)
        {
            return (T)Main.Invoke(act);
        }

        /// <summary>Waits until cond holds; on time-out the closed message boxes tell why.</summary>
        public void WaitFor(Func<bool> cond, int ms = 15000, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            Assert.True(poll(cond, ms), "timed out at line " + line + "; message boxes: " + string.Join(" | ", Boxes)
                + "; open forms: " + string.Join(", ", Ui(() => Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'").ToArray())));
        }

        private static bool poll(Func<bool> cond, int ms = 30000)
        {
            var sw = Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>Reads a private field of a form.</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Calls a private method of a form.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(o, args);
        }

        public void Dispose()
        {
            // Speech still running would call back into this test domain while it unloads.
            PublicElement.tts.stop();
            Thread.Sleep(1000);
            try { Main?.BeginInvoke(new Action(() => Main.Close())); } catch { }
            try { server?.Kill(); } catch { }
        }
    }

    [CollectionDefinition("shop")]
    public class ShopCollection : ICollectionFixture<ShopFixture> { }
}
