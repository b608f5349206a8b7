using System;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;
using SuperSocket.ClientEngine.Proxy;
using WebSocket4Net;

namespace SolriLor
{
    /// <summary>
    /// 消息服务器的 WebSocket 连接：接收新消息和直播状态推送，断开后自动重连
    /// </summary>
    public class WebSocketControl
    {
        public const string WSURL = "ws://ws.shop-api.example:8282/";

        /// <summary>
        /// 重连间隔（毫秒）
        /// </summary>
        private const int RECONNECT_INTERVAL = 5000;

        private WebSocket webSocket = null;
        private System.Threading.Timer reconnectTimer = null;
        private bool isClosing = false;
        private bool isTip = false;

        /// <summary>
        /// 服务器分配的客户端ID，用于绑定当前用户
        /// </summary>
        public string clientID { get; private set; } = "";

        public bool isAvailable
        {
            get { return webSocket != null && webSocket.State == WebSocketState.Open; }
        }

        /// <summary>
        /// 连接消息服务器
        /// </summary>
        /// <param name="isTip">是否提示连接结果</param>
        public void connect(bool isTip)
        {
            // Socket events and the reconnect timer fire on other threads. The lock keeps connect,
            // close and reconnect scheduling from interleaving.
            lock (this)
            {
                this.isTip = isTip;
                isClosing = false;
                // An open or connecting socket is kept. Only isTip and isClosing are updated, so a
                // repeated call does not start a second connection.
                if (webSocket != null && (webSocket.State == WebSocketState.Open || webSocket.State == WebSocketState.Connecting))
                {
                    return;
                }
                // The old socket is disposed before it is replaced. Any late events from it are
                // ignored, because the handlers compare sender with webSocket.
                webSocket?.Dispose();
                // A new connection receives a new ID through its "init" push, and until then
                // bind() does nothing.
                clientID = "";
                webSocket = new WebSocket(WSURL);
                // 设置了代理时经代理（HTTP CONNECT）连接
                Uri httpUri = new Uri(WSURL.Replace("ws://", "http://"));
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                Uri proxyUri = proxy?.GetProxy(httpUri);
                // GetProxy returns the destination itself when no proxy applies, so equality means
                // a direct connection.
                if (proxyUri != null && proxyUri != httpUri && !proxy.IsBypassed(httpUri))
                {
                    webSocket.Proxy = new HttpConnectProxy(new DnsEndPoint(proxyUri.Host, proxyUri.Port));
                }
                webSocket.Opened += webSocket_Opened;
                webSocket.Closed += webSocket_Closed;
                webSocket.Error += webSocket_Error;
                webSocket.MessageReceived += webSocket_MessageReceived;
                webSocket.Open();
            }
        }

        /// <summary>
        /// 关闭连接，不再重连
        /// </summary>
        public void close()
        {
            lock (this)
            {
                isClosing = true;
                // This cancels a pending reconnect. isClosing also stops a timer callback that is
                // already running from reconnecting.
                reconnectTimer?.Dispose();
                reconnectTimer = null;
                // Only an open socket is closed. The Closed event of a socket that is still
                // connecting is ignored because isClosing is set.
                if (webSocket != null && webSocket.State == WebSocketState.Open)
                {
                    webSocket.Close();
                }
            }
        }

        /// <summary>
        /// 把连接绑定到当前登录的用户
        /// </summary>
        public void bind()
        {
            if (MainForm.myUser.isLogin && !String.IsNullOrEmpty(clientID))
            {
                MainForm.myUser.bindClientID(clientID);
            }
        }

        private void webSocket_Opened(object sender, EventArgs e)
        {
            // isTip is one-shot. Whichever outcome of a tipped connect comes first, opened or
            // failed, shows its message and clears it.
            if (isTip)
            {
                isTip = false;
                onMainThread(() => MessageBox.Show("已连接消息服务器。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information));
            }
        }

        private void webSocket_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            // An error on a socket that is not open is handled as a close, so a failed connect is
            // retried.
            if (sender == webSocket && webSocket.State != WebSocketState.Open)
            {
                webSocket_Closed(sender, e);
            }
        }

        /// <summary>
        /// 连接断开或连接失败时定时重连
        /// </summary>
        private void webSocket_Closed(object sender, EventArgs e)
        {
            lock (this)
            {
                // A stale socket, a deliberate close or an already pending timer each stop
                // scheduling, so at most one reconnect is pending, even when Error and Closed both
                // fire.
                if (sender != webSocket || isClosing || reconnectTimer != null)
                {
                    return;
                }
                if (isTip)
                {
                    isTip = false;
                    onMainThread(() => MessageBox.Show("无法连接消息服务器，稍后将自动重新连接。", "抱歉", MessageBoxButtons.OK, MessageBoxIcon.Warning));
                }
                // This is a one-shot timer: it fires once after RECONNECT_INTERVAL (5000 ms)
                // because the period is Infinite.
                reconnectTimer = new System.Threading.Timer((state) =>
                {
                    lock (this)
                    {
                        // The field is cleared before reconnecting, so a failure of the new
                        // attempt can schedule another timer.
                        reconnectTimer?.Dispose();
                        reconnectTimer = null;
                    }
                    // close() may have run during the wait, so isClosing is checked again.
                    if (!isClosing)
                    {
                        connect(false);
                    }
                }, null, RECONNECT_INTERVAL, System.Threading.Timeout.Infinite);
            }
        }

        private void webSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            // Messages arrive on the socket's thread. Handling moves to the main form's thread
            // because it touches UI state.
            onMainThread(() => handleMessage(e.Message));
        }

        /// <summary>
        /// 处理推送：init 分配客户端ID，msg 新消息，live 直播状态
        /// </summary>
        public void handleMessage(string message)
        {
            try
            {
                ClassMembers.LType lType = JsonConvert.DeserializeObject<ClassMembers.LType>(message);
                // A literal "null" message gives a null lType, and unknown types fall through. Any
                // JSON error drops the message silently.
                switch (lType?.type)
                {
                    case "init":
                        clientID = JsonConvert.DeserializeObject<ClassMembers.ClientID>(message).client_id;
                        bind();
                        break;
                    case "msg":
                        ClassMembers.NewMsg newMsg = JsonConvert.DeserializeObject<ClassMembers.NewMsg>(message);
                        MsgControl.addNewMsg(newMsg);
                        MainForm.form?.msgReminder(String.Format("{0}发来新消息", newMsg.tousername));
                        break;
                    case "live":
                        MainForm.form?.setLive(JsonConvert.DeserializeObject<ClassMembers.NewLiveItem>(message));
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 在主窗口线程中执行（主窗口不存在时直接执行）
        /// </summary>
        private void onMainThread(Action act)
        {
            // BeginInvoke can still throw InvalidOperationException if the handle is destroyed
            // after the check. In that case, or with no usable form, act runs on the calling
            // thread.
            MainForm form = MainForm.form;
            if (form != null && form.IsHandleCreated && !form.IsDisposed)
            {
                try
                {
                    form.BeginInvoke(act);
                    return;
                }
                catch (InvalidOperationException)
                {
                }
            }
            act();
        }
    }
}
