using System;
using System.Threading;
using System.Windows.Forms;

namespace Pellerio.Tests
{
    /// <summary>
    /// One message loop thread for every control of the tests. Mono's WindowsFormsSynchronizationContext
    /// posts through a single control made by the first thread that makes a control, so that thread
    /// must keep its loop running, as the app's main thread does.
    /// </summary>
    static class UiThread
    {
        static readonly Control control;
        public static readonly int Id;

        static UiThread()
        {
            // The loop thread only touches locals: statics of a type being initialised would wait for this constructor.
            var ready = new ManualResetEventSlim();
            Control c = null;
            var t = new Thread(() =>
            {
                c = new Control();
                c.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.Wait();
            control = c;
            Id = t.ManagedThreadId;
        }

        public static void Run(Action action)
        {
            control.Invoke(action);
        }
    }
}
