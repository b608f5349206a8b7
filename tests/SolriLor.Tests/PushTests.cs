using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using SolriLor;
using Xunit;

namespace SolriLor.Tests
{
    /// <summary>S23 push: the websocket binds the logged-in user and hands a new message to MsgControl; logging out unbinds it.</summary>
    [Collection("shop")]
    public class PushTests
    {
        private readonly ShopFixture fx;

        public PushTests(ShopFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void NewMessagePush_IsQueuedForItsSender_NotAfterLogout()
        {
            fx.Login("buyer2", "buyer123");
            fx.WaitFor(() => MsgControl.webSocketCon.isAvailable && MsgControl.webSocketCon.clientID != "");
            // The bind request is asynchronous; it is done once a message pushed to the user arrives.
            var seller = JObject.Parse(ShopFixture.Post("index/login", "username=seller&password=seller123"));
            string auth = $"uid={seller["uid"]}&username=seller&access_token={seller["access_token"]}&client=pc";
            fx.WaitFor(() =>
            {
                ShopFixture.Post("My/msgadd", $"{auth}&touid={MainForm.myUser.uid}&subject=&message=" + Uri.EscapeDataString("你好"));
                System.Threading.Thread.Sleep(500);
                return fx.Ui(() => MsgControl.newMsgList.Any(m => m.touid == seller["uid"].ToString()));
            });
            var msg = fx.Ui(() => MsgControl.newMsgList.First(m => m.touid == seller["uid"].ToString()));
            Assert.Equal(("seller", "你好"), (msg.tousername, msg.message));

            // Logging out ends the binding: the connection comes back unbound, so a later message to buyer2 is neither queued nor spoken.
            string buyer2 = MainForm.myUser.uid;
            fx.Ui(() => ShopFixture.Call(fx.Main, "logout"));
            fx.WaitFor(() => MsgControl.webSocketCon.isAvailable && MsgControl.webSocketCon.clientID != "");
            PublicElement.MSGReminderMode.mode = PublicElement.MSGReminderMode.ReminderMode.ttsReminder;
            // Speech still running (a reminder spoken before the logout) ends first, as its end sets the state.
            fx.WaitFor(() => PublicElement.tts.speakState != LanvaRia.TTS.SpeakState.SPEAKING);
            PublicElement.tts.speakState = LanvaRia.TTS.SpeakState.NOTSPEAK;
            ShopFixture.Post("My/msgadd", $"{auth}&touid={buyer2}&subject=&message=" + Uri.EscapeDataString("还在吗"));
            System.Threading.Thread.Sleep(2000);
            Assert.False(fx.Ui(() => MsgControl.newMsgList.Any()));
            Assert.Equal(LanvaRia.TTS.SpeakState.NOTSPEAK, PublicElement.tts.speakState);
        }
    }
}
