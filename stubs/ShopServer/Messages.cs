// Stand-in of the shop servers: messages (My/msglist, msgview, msgadd, msgdel, msgcheck) and the new-message push.
namespace ShopServer
{
    public partial class Api
    {
        static bool Visible(Msg m, int me) => m.From == me && !m.DelFrom || m.To == me && !m.DelTo;
        static string NameOf(int uid) => UserById(uid)?.Username ?? "";

        /// <summary>Stores a message and pushes it to the receiver's sockets (touid = the sender, as the client opens that chat).</summary>
        public static Msg SendMsg(int from, int to, string subject, string message)
        {
            var m = new Msg { Id = NewId(), From = from, To = to, Subject = subject, Message = message, Time = Now };
            Msgs.Add(m);
            Push(to, new { type = "msg", touid = from.ToString(), tousername = NameOf(from), message });
            return m;
        }

        static void RegisterMessages()
        {
            On("my/msglist", r =>
            {
                int me = r.U.Uid;
                var list = Msgs.Where(m => Visible(m, me)).GroupBy(m => m.From == me ? m.To : m.From).Select(g =>
                {
                    var last = g.OrderByDescending(m => m.Id).First();
                    return (Last: last.Id, Row: new { touid = g.Key.ToString(), tousername = NameOf(g.Key), pmnum = g.Count(), subject = last.Subject, message = last.Message, dateline = Dateline(last.Time), unreadnum = g.Count(m => m.To == me && !m.Read) });
                }).OrderByDescending(x => x.Last).Select(x => x.Row).ToArray();
                return Ok(list.Length == 0 ? "暂无消息。" : "获取消息列表成功。", "list", list);
            });
            On("my/msgview", r =>
            {
                int me = r.U.Uid, other = Int(r["touid"], -1);
                if (UserById(other) == null) throw new Fail("对方用户不存在。");
                var conv = Msgs.Where(m => Visible(m, me) && (m.From == me && m.To == other || m.From == other && m.To == me)).OrderByDescending(m => m.Id).ToList();
                foreach (var m in conv.Where(m => m.To == me)) m.Read = true;
                var (page, pager) = Paged(conv, r);
                return Ok(conv.Count == 0 ? "暂无聊天记录。" : "获取聊天记录成功。", "list", page.Select(m => new
                {
                    id = m.Id.ToString(), subject = m.Subject, message = m.Message, msgfromid = m.From.ToString(), msgfrom = NameOf(m.From),
                    msgtoid = m.To.ToString(), msgto = NameOf(m.To), dateline = Dateline(m.Time),
                }).ToArray(), "pager", pager);
            });
            On("my/msgadd", r =>
            {
                int me = r.U.Uid, to = Int(r["touid"], -1);
                string text = r["message"];
                if (to == 0) throw new Fail("不能给系统发送消息。");
                if (to == me) throw new Fail("不能给自己发送消息。");
                if (UserById(to) == null) throw new Fail("对方用户不存在。");
                if (text == "") throw new Fail("消息内容不能为空。");
                if (text.Length > 500) throw new Fail("消息内容不能超过500个字。");
                if (r["subject"].Length > 50) throw new Fail("消息标题不能超过50个字。");
                SendMsg(me, to, r["subject"], text);
                return Ok("消息发送成功。");
            });
            On("my/msgdel", r =>
            {
                int me = r.U.Uid;
                void Del(Msg m) { if (m.From == me) m.DelFrom = true; if (m.To == me) m.DelTo = true; }
                if (r["msgid"] != "")
                {
                    var m = Msgs.FirstOrDefault(x => x.Id == Int(r["msgid"]) && Visible(x, me)) ?? throw new Fail("消息不存在。");
                    Del(m);
                    return Ok("消息已删除。");
                }
                if (r["touid"] == "") throw new Fail("请指定要删除的消息或会话。");
                int other = Int(r["touid"], -1);
                var conv = Msgs.Where(m => Visible(m, me) && (m.From == me && m.To == other || m.From == other && m.To == me)).ToList();
                if (conv.Count == 0) throw new Fail("会话不存在。");
                conv.ForEach(Del);
                return Ok("会话已删除。");
            });
            On("my/msgcheck", r =>
            {
                int n = Msgs.Count(m => m.To == r.U.Uid && !m.DelTo && !m.Read);
                return Ok(n > 0 ? $"您有{n}条未读消息。" : "没有新消息。", "new", n > 0);
            });
        }
    }
}
