/*
 * Wraps one shared HttpHelper to run GET and POST requests in the background and hand each result
 * to a callback. The callback runs on the caller's SynchronizationContext when one exists. When
 * connectState is true, each new request first calls Abort to cancel the pending one. connectState
 * and isPlaySong share a 1.5-second timer: once isPlaySong has hooked bgSoundPlay to its Elapsed
 * event, setting connectState true starts the countdown and the connect sound plays once, unless
 * Abort or connectState false stops it first. Callbacks receive empty Html for any non-OK
 * response.
 */
using SufeiUtil;
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using System.Net;
using System.Threading;

namespace Pellerio
{
    public sealed class AsyncRequest : IDisposable
    {
        /// <summary>
        /// Backing field for connectState; the property setter also drives the timer and sound, so
        /// writing this field directly skips that work.
        /// </summary>
        private bool ConnectState = false;
        /// <summary>
        /// Records whether bgSoundPlay is subscribed to timer.Elapsed, so isPlaySong never
        /// subscribes it twice or removes it when it is absent.
        /// </summary>
        private bool _isPlaySong = false;
        public void Dispose()
        {
            // Releases the timer shared by connectState and isPlaySong.
            this.timer.Dispose();
        }
        public bool connectState
        {
            set
            {
                ConnectState = value;
                // Reads back the value just stored: true starts the 1.5 s countdown to
                // bgSoundPlay, and false stops both the timer and any playing sound.
                if (connectState)
                {
                    timer.Start();
                }
                else
                {
                    bgSoundStop();
                }
            }
            get
            { return ConnectState; }
        }

        public bool isPlaySong
        {
            set
            {
                if (value)
                {
                    if (!_isPlaySong)
                    {
                        // The _isPlaySong guard keeps this to a single subscription, so the one
                        // unsubscribe in the false branch fully detaches the handler.
                        timer.Elapsed += bgSoundPlay;
                        _isPlaySong = true;
                        // If the instance is already connected when sound is turned on, the sound
                        // plays at once instead of waiting for the timer.
                        if (connectState)
                            bgSoundPlay(timer, EventArgs.Empty);
                    }
                }
                else
                {
                    if (_isPlaySong)
                    {
                        bgSoundStop();
                        // Stopping before unsubscribing means a sound that is already playing does
                        // not keep going after playback is turned off.
                        timer.Elapsed -= bgSoundPlay;
                        _isPlaySong = false;
                    }
                }
            }
            get { return _isPlaySong; }
        }
        private System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// The WAV path is built from the executable's folder; each Play call plays it once on a
        /// separate thread.
        /// </summary>
        private SoundPlayer sndPlayer = new SoundPlayer(Application.StartupPath + "\\WAV\\connect.wav");
        private HttpHelper helper = new HttpHelper();
        /// <summary>
        /// Field initializers have already created the timer. Interval is set before isPlaySong
        /// goes through its setter, which wires the Elapsed handler; the default false subscribes
        /// nothing.
        /// </summary>
        public AsyncRequest(bool isPlaySong = false)
        {
            timer.Interval = 1500;
            this.isPlaySong = isPlaySong;
        }
        void bgSoundPlay(object sender, EventArgs e)
        {
            // System.Timers.Timer repeats by default, so stopping it first makes each connect
            // cycle play the sound once instead of every 1.5 s.
            timer.Stop();
            sndPlayer.Play();
        }

        void bgSoundStop()
        {
            timer.Stop();
            sndPlayer.Stop();
        }
        public void asyncGet(string url, Action<CallBackData> callbackMethod = null, object moreData = null, string charset = null,
            Dictionary<string, string> headers = null, string cookies = null)
        {
            // Cancels the pending request and stops the sound before the shared helper is reused.
            if (connectState)
                Abort();
            var item = HttpItem.getItem(url, charset, headers, cookies);
            asyncRequest(item, result =>
            {
                // Packs the response together with the original url and the caller's moreData, so
                // the callback can tell which request it is answering; content is empty for non-OK
                // responses.
                var data = new CallBackData
                {
                    httpResult = result,
                    currentUrl = url,
                    callbackMethod = callbackMethod,
                    moreData = moreData,
                    content = result.Html
                };
                if (callbackMethod != null)
                    callbackMethod(data);
            });
        }

        public void asyncPost(string url, string postData, Action<CallBackData> callbackMethod = null, object moreData = null, string charset = null,
             Dictionary<string, string> headers = null, string cookies = null)
        {
            if (connectState)
                Abort();
            var item = HttpItem.getPostItem(url, postData, charset, headers, cookies);
            asyncRequest(item, result =>
            {
                // Same as asyncGet, except that currentData also carries the posted body.
                var data = new CallBackData
                {
                    httpResult = result,
                    currentUrl = url,
                    currentData = postData,
                    callbackMethod = callbackMethod,
                    moreData = moreData,
                    content = result.Html
                };
                if (callbackMethod != null)
                    callbackMethod(data);
            });
        }

        public void asyncRequest(HttpItem item, Action<HttpResult> callbackMethod)
        {
            if (connectState)
                Abort();
            //获取当前线程的上下文
            var syncContext = SynchronizationContext.Current;
            // syncContext is captured on the calling thread before the request starts. On a
            // WinForms UI thread it is non-null and the callback is posted back to that thread;
            // otherwise the callback runs on whichever thread completes the request.
            helper.GetHtmlAsync(item, result =>
            {
                // Any non-OK status blanks Html, so callers only test for an empty string; for
                // example, a 404 page arrives as "".
                if (result.StatusCode != HttpStatusCode.OK)
                    result.Html = "";
                if (callbackMethod != null)
                    if (syncContext == null)
                        callbackMethod(result);
                    else
                        syncContext.Post(delegate
                       {
                           callbackMethod(result);
                       }, null);
            });
        }

        public void Abort()
        {
            if (helper != null)
            {
                // Cancels whatever GetHtmlAsync call is pending on the shared helper.
                helper.CancelAsync();
            }
            // Going through the setter also stops the timer and the connect sound.
            connectState = false;
        }

        /// <summary>
        /// Bundles a response with the request's context; the four-argument constructor leaves
        /// httpResult and currentData null.
        /// </summary>
        public class CallBackData
        {
            public HttpResult httpResult { get; set; }
            public string currentUrl { get; set; }
            public string currentData { get; set; }
            public string content { get; set; }
            public Action<AsyncRequest.CallBackData> callbackMethod { get; set; }
            public object moreData { get; set; }

            public CallBackData()
            {
            }
            public CallBackData(string url, string content, Action<CallBackData> callbackMethod, object data)
            {
                this.currentUrl = url;
                this.content = content;
                this.callbackMethod = callbackMethod;
                this.moreData = data;
            }
        }
    }
}
