/*
 * Requests an SMS verification code for a mobile number and, if the server reply reports success,
 * runs a 60-second countdown on a System.Timers.Timer that ticks once a second. getPhoneCode
 * parses the reply as Json_Errmsg. A nonzero errno shows a warning and stops there; otherwise it
 * stores the caller's callback, restarts the countdown and runs any Action passed as moreData.
 * Each tick reports (false, remaining-seconds text) through callback, and the final tick reports
 * (true, button text), which lets a form relabel its send button. Call dispose when the owner goes
 * away.
 */
using System;
using System.Windows.Forms;
using static Pellerio.AsyncRequest;
using Newtonsoft.Json;

namespace SolriLor
{
    public class PhoneCodeHelper
    {
        /// <summary>
        /// Receives (finished, text) on each tick. It is replaced only after a successful request,
        /// so a failed request leaves the previous one in place.
        /// </summary>
        public Action<bool,string> callback { get; set; }

        private System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Both values are in milliseconds. dynamicTime holds the time remaining and is reset to
        /// totalTime by initial.
        /// </summary>
        private int totalTime = 60 * 1000;
        private int intervalTime = 1 * 1000;
        private int dynamicTime;

        public PhoneCodeHelper()
        {
            timer.Interval = intervalTime;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(phoneCodeTimer_Cycle);
        }

        /// <summary>
        /// Stops a running timer and rewinds the remaining time to the full length without starting
        /// it again.
        /// </summary>
        public void initial()
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }
            dynamicTime = totalTime;
        }

        public bool enabled()
        {
            return timer.Enabled;
        }

        public void stop()
        {
            if (timer.Enabled)
            {
                timer.Stop();
            }
            initial();
        }

        /// <summary>
        /// A countdown that is already running is stopped and rewound first, so a new request never
        /// resumes from a partial count.
        /// </summary>
        public void start()
        {
            if (timer.Enabled)
            {
                stop();
            }
            initial();
            timer.Start();
        }

        /// <summary>
        /// After Close and Dispose the timer cannot be started again, so the helper is finished.
        /// </summary>
        public void dispose()
        {
            timer.Stop();
            timer.Close();
            timer.Dispose();
        }

        /// <summary>
        /// moreData is handed to phoneVerification and comes back as cbData.moreData. It runs only
        /// if it is an Action, and only after start().
        /// </summary>
        public void getPhoneCode(string mobile,string type,Action<bool,string> callback, object moreData = null, string uID = "", string shopID = "")
        {
            ClassMembers.phoneVerification(mobile, type,uID,shopID, (CallBackData cbData) =>
            {
                try
                {
                    Json_Errmsg jEM = JsonConvert.DeserializeObject<Json_Errmsg>(cbData.content);
                    if (jEM.errno != 0)
                    {
                        MessageBox.Show(jEM.errmsg, "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    this.callback = callback;
                    start();
                    if (cbData.moreData is Action)
                    {
                        (cbData.moreData as Action)();
                    }
                    MessageBox.Show(jEM.errmsg, "ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception err)
                {
                    MessageBox.Show("发送手机短信验证码失败\r\n" + err.Message);
                }
            },null ,moreData);
        }

        /// <summary>
        /// Example: start sets 60000. The first tick leaves 59000 and reports 59 seconds. The 60th
        /// tick reaches 0, stops, and reports finished, so 59 countdown messages come before the
        /// finish message.
        /// </summary>
        void phoneCodeTimer_Cycle(object sender, EventArgs e)
        {
            try
            {
                dynamicTime -= intervalTime;//1秒
                if (dynamicTime > 0)
                {
                    if (callback != null)
                    {
                        callback(false, string.Format("重新发送({0}秒)", dynamicTime / 1000));
                    }
                }
                else
                {
                    stop();
                    if (callback != null)
                    {
                        callback(true, "发送短信验证码");
                    }
                }
            }
            catch (Exception)
            {
                // On any failure the count is abandoned: the timer is stopped, finished is
                // reported so the button text is restored, and the time is rewound.
                try
                {
                    stop();
                }
                catch { }

                if (callback != null)
                {
                    callback(true, "发送手机验证码");
                }
                initial();
            }

        }
    }
}
