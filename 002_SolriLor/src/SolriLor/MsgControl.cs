/*
 * Runs each chat window and the single message session window on its own background STA thread,
 * where ShowDialog drives that window's message loop. openChatForm first prunes dead entries from
 * chatList. It then reuses the controller for that user or makes and registers a new one, and
 * drops that user's queued entries from newMsgList. addNewMsg either retargets a live chat window
 * for the message's touid or puts the message at the front of newMsgList. extractNewMsg reads that
 * queue to open the newest chat, or opens the session window when it is empty. A thread that has
 * started but not yet built its form counts as alive while its form field is still null, so
 * callers check for null first.
 */
using System.Collections.Generic;
using Pellerio;
using System.Windows.Forms;
using static SolriLor.ClassMembers;
using System.Threading;
using System;
using System.Linq;

namespace SolriLor
{
    public class MsgControl
    {
        // 活动聊天列表
        public static List<userChat> chatList { get; private set; } = new List<userChat>();

        // 新消息临时列表
        public static List<NewMsg> newMsgList { get; private set; } = new List<NewMsg>();

        /// <summary>
        /// Shared connection; openMsgSession calls connect(false) on it whenever isAvailable is
        /// false.
        /// </summary>
        public static WebSocketControl webSocketCon { get; private set; } = new WebSocketControl();

        // 消息会话
        private static Thread msgSessionTd;
        /// <summary>
        /// Assigned on the session thread once its form is built and cleared by
        /// closeMsgSessionForm, so it can be null while msgSessionIsAlive is already true.
        /// </summary>
        private static MsgForm msgSessionForm = null;

        /// <summary>
        /// Controls one chat window and the thread that runs it; chatList holds one of these per
        /// target user.
        /// </summary>
        public class MakeMsgView
        {
            /// <summary>
            /// Replaced on every fresh open; msgViewIsAlive reads its state.
            /// </summary>
            private Thread viewTD;

            /// <summary>
            /// Written from the window thread, so it stays null for a short time after viewTD
            /// starts.
            /// </summary>
            public MsgViewForm viewForm { get; set; }

            /// <summary>
            /// A live thread keeps its form and is only retargeted and raised; a dead or unstarted
            /// one is replaced by a new thread that builds the form and blocks in ShowDialog until
            /// the window closes.
            /// </summary>
            public void openMsgViewForm(string toUserId, string toUserName, string otherTitle = "", string otherData = "")
            {
                if (msgViewIsAlive() == true)
                {
                    // The window thread has not made its form yet; the form opens by itself.
                    if (viewForm == null)
                    {
                        return;
                    }
                    // The card values are replaced only when both are non-empty; e.g. title "x"
                    // with data "" keeps the form's current title and data.
                    if (string.IsNullOrEmpty(otherTitle) ||
                        string.IsNullOrEmpty(otherData))
                    {
                        otherTitle = viewForm.otherTitle;
                        otherData = viewForm.otherData;
                    }
                    viewForm.resetMsgParameter(toUserId, toUserName, otherTitle, otherData);
                    // Activate and Focus alone may not raise a window owned by another thread, so
                    // the Win32 calls follow.
                    viewForm.Activate();
                    viewForm.Focus();
                    Win32API.SetTopWindow(viewForm.Handle);
                    Win32API.SetForegroundWindow(viewForm.Handle);
                    return;
                }

                viewTD = new Thread(delegate ()
                {
                    // Any failure ends the thread without rethrowing; finally still closes a form
                    // that was built and not yet disposed.
                    try
                    {
                        // 控制在该线程中运行
                        viewForm = new MsgViewForm(toUserId, toUserName, otherTitle, otherData);
                        // 程序进入消息循环
                        viewForm.ShowDialog();
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        // 外部线程abort
                    }
                    catch (Exception)
                    {
                        // 例如 a.value = b; a 已经释放 b 还在使用 a.value 则会产生异常
                        // 某些情况下产生异常后该线程的消息无法接收，所以 导致无法正常通过句柄关闭该窗口
                    }
                    finally
                    {
                        // 关闭可能已经打开的窗口
                        if (viewForm != null && viewForm.IsDisposed == false)
                        {
                            viewForm.Close();
                        }
                    }
                });
                // Background so an open chat window does not keep the process alive; STA because
                // Windows Forms needs a single-threaded apartment.
                viewTD.IsBackground = true;
                viewTD.SetApartmentState(ApartmentState.STA);
                viewTD.Start();
            }

            /// <summary>
            /// ThreadState is compared for equality with Stopped, Unstarted and Aborted; any other
            /// value counts as alive.
            /// </summary>
            public bool msgViewIsAlive()
            {
                if (viewTD != null &&
                    viewTD.ThreadState != System.Threading.ThreadState.Stopped &&
                    viewTD.ThreadState != System.Threading.ThreadState.Unstarted && viewTD.ThreadState != System.Threading.ThreadState.Aborted)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Aborts a live thread, closes the form, waits for the thread to finish and clears
            /// viewForm so later checks see no window.
            /// </summary>
            public void closeMsgViewForm()
            {
                // 由于线程的Join方法会强制等待线程结束所以先调用Abort中断线程
                if (msgViewIsAlive() == true)
                {
                    viewTD.Abort();
                }

                // 释放可能已经打开的窗口
                if (viewForm != null && viewForm.IsDisposed == false)
                {
                    viewForm.Close();
                }

                viewTD.Join(); // 等待线程结束
                viewForm = null;
            }
        }

        /// <summary>
        /// Pairs a target user id with its window controller; openChatForm and addNewMsg find
        /// entries by uid.
        /// </summary>
        public class userChat
        {
            private string _uid;
            private MakeMsgView _mViewForm;

            public string uid { get { return _uid; } set { _uid = value; } }

            public MakeMsgView mViewForm { get { return _mViewForm; } set { _mViewForm = value; } }


            public userChat(string uid, MakeMsgView mViewForm)
            {
                _uid = uid;
                _mViewForm = mViewForm;
            }
        }

        // 根据用户信息开启一个聊天信息窗口
        // toUserId:目标用户id, toUserName:目对象户名称,
        // otherTitle:不是联系人消息卡片抬头

        public static void contactShop(string otherTitle = "", string otherData = "")
        {
            // Without a logged-in user nothing happens and no message is shown.
            if (MainForm.myUser.isLogin == false)
            {
                return;
            }

            // When the logged-in user is the shop account, a warning is shown instead of a chat
            // with itself.
            if (MainForm.myUser.uid == PublicElement.shopInfo.uid)
            {
                MessageBox.Show("不支持给自己发消息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            openChatForm(PublicElement.shopInfo.uid, PublicElement.shopInfo.username, otherTitle, otherData);
        }


        /// <summary>
        /// Pruning first means a closed window's controller is never reused, so a found entry
        /// always has a live thread.
        /// </summary>
        public static void openChatForm(string toUserId, string toUserName, string otherTitle = "", string otherData = "")
        {
            // 先清除列表
            MakeMsgView mViewForm = null;

            delChatForm();

            // The loop runs backward and keeps overwriting, so when a uid is listed twice the
            // entry nearest the start wins.
            for (int i = chatList.Count() - 1; i >= 0; --i)
            {
                if (toUserId == chatList[i].uid)
                {
                    mViewForm = chatList[i].mViewForm;
                }
            }

            if (mViewForm != null) // 消息窗口已经存在直接打开
            {
                mViewForm.openMsgViewForm(toUserId, toUserName, otherTitle, otherData);
            }
            else // 窗口尚未打开
            {
                mViewForm = new MakeMsgView();
                mViewForm.openMsgViewForm(toUserId,toUserName, otherTitle, otherData);
                // Registered right after the thread starts, so a later lookup can find this entry
                // while its form is still null.
                chatList.Add(new userChat(toUserId, mViewForm));
            }

            // The chat is now open, so its queued new-message entry is no longer pending.
            delNewMsg(toUserId);
        }

        // 关闭已经被释放的Form窗口
        public static void delChatForm(string toUserId = null)
        {
            // With the default null id only entries whose thread is dead are dropped; with an id,
            // that user's entry is closed and dropped even while alive.
            if (chatList == null || chatList.Count < 1)
            {
                return;
            }

            // Backward order keeps Remove from shifting entries that are still to be visited.
            for (int i = chatList.Count - 1; i >= 0; --i)
            {
                if (toUserId == chatList[i].uid ||
                    chatList[i].mViewForm.msgViewIsAlive()==false)
                {
                    // Dead entries also go through closeMsgViewForm, which joins the ended thread
                    // and clears its form.
                    chatList[i].mViewForm.closeMsgViewForm();
                    chatList.Remove(chatList[i]);
                }

            }
        }

        // 释放所有已打开的聊天窗口
        public static void clearChatList()
        {
            // Only live windows are closed, then the list is emptied whatever each entry's state.
            for (int i = 0; i < chatList.Count(); i++)
            {
                if (chatList[i]?.mViewForm != null)
                {
                    if (chatList[i].mViewForm.msgViewIsAlive() == true)
                    {
                        chatList[i].mViewForm.closeMsgViewForm();
                    }
                }
            }
            chatList.Clear();
        }

        public static void addNewMsg(NewMsg newMsg)
        {
            // A null message or one with an empty touid is ignored and does not trigger a session
            // list refresh.
            if (newMsg == null || string.IsNullOrEmpty(newMsg.touid))
            {
                return;
            }

            // 消息会话窗口是否需要刷新
            isActivateFormFlushMsgSessionList = true;

            // A live chat for this touid is retargeted with its own current card values and the
            // message is not queued.
            for (int i = chatList.Count() - 1; i >= 0; --i)
            {
                if (chatList[i].uid == newMsg.touid)
                {
                    bool isAlive = chatList[i].mViewForm.msgViewIsAlive();
                    if (isAlive == true)
                    {
                        // A window still starting has no form yet; it loads this message with its list.
                        if (chatList[i].mViewForm.viewForm == null)
                        {
                            return;
                        }
                        string tmpTitle = chatList[i].mViewForm.viewForm.otherTitle;
                        string tmpData = chatList[i].mViewForm.viewForm.otherData;
                        chatList[i].mViewForm.viewForm.resetMsgParameter(newMsg.touid, newMsg.tousername, tmpTitle, tmpData);
                        return;// 已在会话列表显示过的窗口,新信息自动加载在会话窗口，这时不需要再将消息列入会话列表中
                    }
                }
            }

            // Removing older entries first leaves one queued entry per touid and Insert(0) keeps
            // the newest first; e.g. queue [A, B] plus a new B becomes [B, A].
            delNewMsg(newMsg.touid); // 删除元素
            newMsgList.Insert(0, newMsg);
        }

        public static void delNewMsg(string toUserId)
        {
            // Removes every queued entry whose touid matches, walking backward so no entry is
            // skipped.
            if (newMsgList == null || newMsgList.Count < 1)
            {
                return;
            }

            for (int i = newMsgList.Count - 1; i >= 0; --i)
            {
                if (toUserId == newMsgList[i].touid)
                {
                    newMsgList.Remove(newMsgList[i]);
                }
            }
        }

        // 把新消息提取出来不要太频繁，调用后不要直接调用openMsgSession()
        public static void extractNewMsg()
        {
            // Only the newest entry at index 0 is opened, and openChatForm removes it from the
            // queue; an empty queue opens the session window with refresh on.
            int c = 0;
            if (newMsgList != null)
            {
                c = newMsgList.Count();
            }

            if (c > 0)
            {
                NewMsg newMsgInfo = newMsgList[0]; // 仅取最新进入队列的消息
                openChatForm(newMsgInfo.touid, newMsgInfo.tousername);
            }
            else
            {
                openMsgSession(true);
                return;
            }
        }

        public static void clearNewMsgList()
        {
            if (newMsgList == null || newMsgList.Count < 1)
            {
                return;
            }
            newMsgList.Clear();
        }

        /// <summary>
        /// Reconnects the socket if needed, then raises a running session window or starts a new
        /// STA thread that runs MsgForm modally.
        /// </summary>
        public static void openMsgSession(bool isRefresh = true)
        {
            // 消息未重新连接则连接
            if (webSocketCon.isAvailable == false)
            {
                webSocketCon.connect(false);
            }

            if (msgSessionIsAlive() == true)
            {
                // The session thread has not made its form yet; the window opens by itself.
                if (msgSessionForm == null)
                {
                    return;
                }
                // When the window is already in front, only a sound plays and its refresh flag is
                // left unchanged.
                if (Win32API.GetForegroundWindow() == msgSessionForm.Handle)
                {
                    Pellerio.MSSound.ding();
                    return; // 已经是当前窗口不再需要切换
                }
                else
                {
                    // Set before activating so the form's Activated handler decides from this
                    // value whether to reload its list.
                    msgSessionForm.isActivateFormFlushMsgSessionList = isRefresh;
                    msgSessionForm.Activate();
                    msgSessionForm.Focus();
                    Win32API.SetTopWindow(msgSessionForm.Handle);
                    Win32API.SetForegroundWindow(msgSessionForm.Handle);
                    return;
                }
            }

            // The form is created on this thread so its handle and message loop belong to it;
            // nothing here catches exceptions.
            msgSessionTd = new Thread(delegate ()
            {
                msgSessionForm = new MsgForm();
                msgSessionForm.isActivateFormFlushMsgSessionList = isRefresh;
                msgSessionForm.ShowDialog();
            });
            msgSessionTd.IsBackground = true;
            msgSessionTd.SetApartmentState(ApartmentState.STA);
            msgSessionTd.Start();
        }

        // 获取焦点的时候是否要刷新列表 
        public static bool isActivateFormFlushMsgSessionList
        {
            // Has an effect only while the session thread is alive and its form exists. A true
            // value while the window is in front reloads now on the form's thread. The flag is
            // stored in every such case, so a later activation reloads as well.
            set
            {
                if (msgSessionIsAlive() == true && msgSessionForm != null)
                {
                    if (Win32API.GetForegroundWindow() == msgSessionForm.Handle &&
                        value == true)
                    {
                        // 由于异步请求限制需要在主窗口线程中调用
                        msgSessionForm.BeginInvoke(new Action(msgSessionForm.flushMsgList));
                    }
                    msgSessionForm.isActivateFormFlushMsgSessionList = value;
                }
            }
        }

        private static void FlushMsgSessionList()
        {
            if (msgSessionIsAlive() == true)
            {
                msgSessionForm.flushMsgList();
            }
        }

        /// <summary>
        /// Same ThreadState test as msgViewIsAlive, applied to the session thread.
        /// </summary>
        public static bool msgSessionIsAlive()
        {
            if (msgSessionTd != null &&
                msgSessionTd.ThreadState != System.Threading.ThreadState.Stopped &&
                msgSessionTd.ThreadState != System.Threading.ThreadState.Unstarted && msgSessionTd.ThreadState != System.Threading.ThreadState.Aborted)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The form is closed and disposed before the thread is aborted and joined, and both fields
        /// are cleared so the next openMsgSession starts a new thread.
        /// </summary>
        public static void closeMsgSessionForm()
        {
            if (msgSessionIsAlive() == false)
            {
                return;
            }

            // 关闭Form窗口
            if (msgSessionForm != null && msgSessionForm.IsDisposed == false && msgSessionForm.IsHandleCreated == true)
            {
                msgSessionForm.Close();
                msgSessionForm.Dispose();
            }
            msgSessionForm = null;

            // 由于线程的Join方法会强制等待线程结束所以先调用Abort中断线程
            msgSessionTd.Abort();
            msgSessionTd.Join(); // 等待线程结束
            msgSessionTd = null;

        }

    }
}
