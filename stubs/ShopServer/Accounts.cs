// Stand-in of the shop servers: account endpoints (index/phone, regist, registqq, bindqq, login, my/myinfo, perfect, editinfo, My/gettoken, gatewayregist) and the QQ pages.
using System.Security.Cryptography;

namespace ShopServer
{
    public partial class Api
    {
        static void RegisterAccounts()
        {
            On("index/phone", r =>
            {
                string m = r["mobile"], type = r["type"];
                if (!IsMobile(m)) throw new Fail("请输入正确的11位手机号码。");
                if (type != "user" && type != "shop") throw new Fail("验证码类型不正确。");
                return Ok(IssueCode(m, type).Msg);
            });
            On("index/regist", r => { Register(r, false); return Ok("注册成功，请使用新账号登录。"); });
            On("index/registqq", r => { Register(r, true); return Ok("注册成功，QQ已绑定到新账号，请登录。"); });
            On("index/bindqq", r =>
            {
                var u = Login(r);
                string union = r["unionid"];
                if (union == "") throw new Fail("缺少QQ授权信息，请重新进行QQ登录。");
                if (Users.Any(x => x.Unionid == union && x != u)) throw new Fail("该QQ已绑定其他账号。");
                if (u.Unionid != "" && u.Unionid != union) throw new Fail("该账号已绑定其他QQ。");
                u.Unionid = union;
                return Ok("绑定成功，以后可以使用QQ登录该账号。");
            });
            On("index/login", r =>
            {
                var u = Login(r);
                string tok = NewToken(u);
                var d = Flat("登录成功，欢迎您，" + u.Username + "！", UserJson(u, tok));
                u.Lastdate = Now;
                return d;
            });
            On("my/myinfo", r => Flat("获取用户信息成功。", UserJson(r.U, r["access_token"])));
            On("my/gettoken", r =>
            {
                string tok = NewToken(r.U);
                return Ok("令牌已更新。", "access_token", tok, "expires", r.U.Tokens[tok]);
            });
            On("my/perfect", r =>
            {
                var u = r.U;
                string sex = r["sex"], mobile = r["mobile"], qq = r["qqnum"];
                CheckProfile(sex, r["birthday"], qq);
                if (!IsMobile(mobile)) throw new Fail("请输入正确的11位手机号码。");
                CheckCode(mobile, "user", r["phonecode"]);
                u.Sex = sex; u.Birthday = r["birthday"]; u.Mobile = mobile; u.QQ = qq; u.IsPerfect = 1;
                return Ok("资料已完善，感谢您的配合。");
            });
            On("my/editinfo", r =>
            {
                var u = r.U;
                string sex = r["sex"], mobile = r["mobile"], qq = r["qqnum"], email = r["email"], newpwd = r["newpwd"];
                if (r["rawpwd"] != u.Password) throw new Fail("原密码不正确。");
                if (newpwd != "" && (newpwd.Length < 6 || newpwd.Length > 20)) throw new Fail("新密码必须在6至20个字符之间。");
                if (email != "" && !System.Text.RegularExpressions.Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) throw new Fail("电子邮箱格式不正确。");
                CheckProfile(sex, r["birthday"], qq);
                if (!IsMobile(mobile)) throw new Fail("请输入正确的11位手机号码。");
                if (mobile != u.Mobile) CheckCode(mobile, "user", r["phonecode"]);
                if (newpwd != "") u.Password = newpwd;
                u.Email = email; u.Sex = sex; u.Birthday = r["birthday"]; u.Mobile = mobile; u.QQ = qq;
                return Ok(newpwd != "" ? "资料修改成功，密码已更改。" : "资料修改成功。");
            });
            On("my/depositptc", r => Ok("获取充值条款成功。", "depositptc", "保证金用于保障买家权益，关店且无未完成订单后可申请退还。",
                "pay", new[] { new { type = "1", img = "", text = "支付宝转账后联系客服确认" }, new { type = "2", img = "", text = "微信转账后联系客服确认" } }));
            On("index/gatewayregist", r =>
            {
                var u = Auth(r, true);
                if (!Sockets.TryGetValue(r["client_id"], out var ws) || !ws.Open) throw new Fail("消息连接不存在，请重新连接。");
                ws.Uid = u.Uid;
                return Ok("消息连接已绑定。");
            });
        }

        static string NewToken(User u)
        {
            foreach (var k in u.Tokens.Where(t => t.Value < Now).Select(t => t.Key).ToList()) u.Tokens.Remove(k);
            string tok = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            u.Tokens[tok] = Now + 7 * 86400;
            return tok;
        }

        static User Login(Req r)
        {
            if (r["username"] == "" || r["password"] == "") throw new Fail("请输入用户名和密码。");
            var u = UserByName(r["username"]);
            if (u == null) throw new Fail("用户名不存在。");
            if (u.Password != r["password"]) throw new Fail("密码错误，请重新输入。");
            return u;
        }

        static void Register(Req r, bool qq)
        {
            string name = r["username"], pwd = r["password"], mobile = r["mobile"], union = r["unionid"];
            if (name.Length < 2 || name.Length > 20) throw new Fail("用户名必须在2至20个字符之间。");
            if (Users.Any(u => string.Equals(u.Username, name, StringComparison.OrdinalIgnoreCase))) throw new Fail("用户名“" + name + "”已被注册，请换一个。");
            if (pwd.Length < 6 || pwd.Length > 20) throw new Fail("密码必须在6至20个字符之间。");
            if (pwd != r["password2"]) throw new Fail("两次输入的密码不一致。");
            if (!IsMobile(mobile)) throw new Fail("请输入正确的11位手机号码。");
            if (qq && union == "") throw new Fail("缺少QQ授权信息，请重新进行QQ登录。");
            if (qq && Users.Any(u => u.Unionid == union)) throw new Fail("该QQ已绑定其他账号。");
            CheckCode(mobile, "user", r["phonecode"]);
            Users.Add(new User { Uid = Users.Max(u => u.Uid) + 1, Username = name, Password = pwd, Mobile = mobile, Regdate = Now, Lastdate = Now, Unionid = qq ? union : "" });
        }

        static void CheckProfile(string sex, string birthday, string qq)
        {
            if (sex != "男" && sex != "女") throw new Fail("请选择性别。");
            if (!DateTime.TryParse(birthday, out var b) || b > DateTime.Now) throw new Fail("生日日期不正确。");
            if (qq != "" && (qq.Length < 5 || qq.Length > 11 || qq[0] == '0' || !qq.All(char.IsDigit))) throw new Fail("请输入正确的5—11位的QQ号码。");
        }

        /// <summary>QQ sign-in pages (the client's WebBrowser cannot show them under Mono): the callback answers like the real one.</summary>
        static (string, string, byte[]) QQPage(Req r)
        {
            string path = r.Path.ToLowerInvariant(), body;
            if (path.StartsWith("/api/oauth/callback/type/qq"))
            {
                string union = r["unionid"] == "" ? "qq-union-test" : r["unionid"];
                var u = Users.FirstOrDefault(x => x.Unionid == union);
                var qq = new { ret = 0, msg = "", is_lost = 0, nickname = r["nickname"] == "" ? "QQ用户" : r["nickname"], gender = "男", province = "", city = "", year = "1990",
                    figureurl = "", figureurl_1 = "", figureurl_2 = "", figureurl_qq_1 = "", figureurl_qq_2 = "", is_yellow_vip = "0", vip = "0", yellow_vip_level = "0", level = "0", is_yellow_year_vip = "0",
                    Oauth = new { unionid = union, openid = "openid-" + union, access_token = "qqtoken-" + union } };
                body = u == null ? ToJson(R(-2, "该QQ还没有绑定账号，请注册新账号或绑定已有账号。", "qqUserInfo", qq))
                    : ToJson(Flat("QQ登录成功。", UserJson(u, NewToken(u))));
            }
            else body = "<html><head><meta charset=\"utf-8\"><title>QQ登录</title></head><body><a href=\"http://api.shop.example/API/Oauth/callback/type/qq?unionid=qq-union-test\">使用QQ账号登录（测试）</a></body></html>";
            return ("200 OK", "text/html; charset=utf-8", System.Text.Encoding.UTF8.GetBytes(body));
        }
    }
}
