using Newtonsoft.Json;
using Pellerio;
using System;
using System.Collections.Generic;

namespace SolriLor
{
    /**
     * @类名: User
     * @用途：用户登陆
     */
    public class User : Json_Errmsg
    { //Json4C#.cs->public class Json_Errmsg 用于接收Json的返回值


        #region （1）数据对象
        /// <summary>
        /// Kept outside the JSON-mapped properties as a plain field; initial() resets it to false
        /// along with the rest of the session data.
        /// </summary>
        public bool isLogin = false;

        public string uid { get; set; } // 用户uid

        public string username { get; set; } // 用户账号

        public string password { get; set; } // 用户密码

        public string email { get; set; } // 用户邮箱

        public string rank { get; set; } // 用户等级

        public string point { get; set; } // 用户积分

        public string sex { get; set; } // 性别

        public string birthday { get; set; } // 生日

        public string mobile { get; set; } // 手机号

        public string qqnum { get; set; } // QQ号码

        public string vipdate { get; set; } // 会员时间

        public string regdate { get; set; } // 注册日期

        public string lastdate { get; set; } // 上次登录日期

        public string access_token { get; set; } // 授权token



        /**
         * @name: token过期时间
         */
        public long expires { get; set; }

        /**
         * @name: 是否开店
         * @desc：-1未开过店0未开店1开店 
         */
        public int isseller { get; set; }

        /**
         * @name: 是否完善资料
         * @desc：-1未完善1已完善 
         */
        public int isPerfect { get; set; }

        /**
         * @name: 用户店铺
         */
        public ClassData.Shop shop { get; set; }

        /**
         * @name 用户收货地址
         */
        public ClassData.Address[] address { get; set; }

        #endregion

        #region （2）构造函数
        public User()
        {
        }

        /// <summary>
        /// Resets the object to a signed-out state. Strings become empty rather than null, so
        /// callers can test them with IsNullOrEmpty. expires becomes 0, isseller and isPerfect
        /// become -1 ("never opened a shop" and "profile not completed"), and shop and address
        /// become null.
        /// </summary>
        public void initial()
        {
            isLogin = false;

            uid = "";

            username = "";

            password = "";

            email = "";

            rank = "";

            point = "";

            sex = "";

            birthday = "";

            mobile = "";

            qqnum = "";

            vipdate = "";

            regdate = "";

            lastdate = "";

            access_token = "";

            expires = 0;

            // -1 means no shop was ever opened, as distinct from 0 (shop not open now) and 1 (shop
            // open).
            isseller = -1;

            isPerfect = -1;

            shop = null;

            address = null;
        }
        #endregion

        #region （3）请求函数

        /*=================================================================
        | 函数名: login
        | 功  能：用户登陆
        |         
        | 参  数：[string] username 用户名
        |         [string] userpwd 用户密码
        |         [function] cbMethod 回调函数
        |         [bool] EmptyResultIsCallback 回调返回值为 NULL|空的时候是否也执行回调
        |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
        |         [object] moreData 用于回调函数的更多参数信息

        | 返  回：(Callback) 返回数据对象
        =================================================================*/
        public void login(string username, string userpwd, Action<AsyncRequest.CallBackData> cbMethod = null, bool EmptyResultIsCallback = false, AsyncRequest newThread = null, object moreData = null)
        {
            // When the caller passes no AsyncRequest, one is built here with false, so the call
            // never reaches submit with a null thread object, unlike most other request methods in
            // this class.
            if (newThread == null) newThread = new AsyncRequest(false);

            Dictionary<string, string> postData = new Dictionary<string, string>() {
                {"username", username},
                { "password", userpwd}
            };

            // Token-error handling is switched off for sign-in: no access_token is sent with this
            // request, so a token failure here would leave nothing to renew before calling back.
            PublicElement.submit("index/login", postData, true, cbMethod, true, moreData, newThread, isHandleTokenErr:false, EmptyResultIsCallback: EmptyResultIsCallback);
        }


        /*=================================================================
        | 函数名: register
        | 功  能：用户注册
        |         
        | 参  数：[string] username 用户名
        |         [string] password 密码
        |         [string] password2 确认密码
        |         [string] mobile 手机号
        |         [string] phonecode 验证码
        |         [function] cbMethod 回调函数
        |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
        |         [object] moreData 用于回调函数的更多参数信息

        | 返  回：(Callback) 返回数据对象
        =================================================================*/
        public static void register(string username, string password, string password2, string mobile, string phonecode, Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("username", username);
            postData.Add("password", password);
            postData.Add("password2", password2);
            postData.Add("mobile", mobile);
            postData.Add("phonecode", phonecode);

            PublicElement.submit("index/regist", postData, true, cbMethod, true , moreData, newThread);
        }

        /*=================================================================
        | 函数名: registerQQ
        | 功  能：用户QQ注册
        |         
        | 参  数：[string] username 用户名
        |         [string] password 密码
        |         [string] password2 确认密码
        |         [string] mobile 手机号
        |         [string] phonecode 验证码
        |         [string] unionid QQ登录需要的unionid
        |         [string] openid QQ登录需要的openid
        |         [string] access_token QQ登录需要的access_token
        |         [function] cbMethod 回调函数
        |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
        |         [object] moreData 用于回调函数的更多参数信息

        | 返  回：(Callback) 返回数据对象
        =================================================================*/

        public static void registerQQ(string username, string password, string password2, string mobile, string phonecode, string unionid, string openid, string access_token, Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("username", username);
            postData.Add("password", password);
            postData.Add("password2", password2);
            postData.Add("mobile", mobile);
            postData.Add("phonecode", phonecode);
            postData.Add("unionid", unionid);
            postData.Add("openid", openid);
            postData.Add("access_token", access_token);

            // The QQ unionid, openid and access_token are posted together with the normal sign-up
            // fields, so a new account and its QQ binding are created in one request.
            PublicElement.submit("index/registqq", postData, true, cbMethod, true, moreData, newThread);
        }


        /*=================================================================
        | 函数名: bindQQ
        | 功  能：绑定已有账号
        |         
        | 参  数：[string] username 用户名
        |         [string] password 密码
        |         [string] unionid QQ登录需要的unionid
        |         [function] cbMethod 回调函数
        |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
        |         [object] moreData 用于回调函数的更多参数信息

        | 返  回：(Callback) 返回数据对象
        =================================================================*/
        public static void bindQQ(string username, string password, string unionid, Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("username", username);
            postData.Add("password", password);
            postData.Add("unionid", unionid);

            // Only username, password and unionid are sent, binding QQ to an existing account.
            PublicElement.submit("index/bindqq", postData, true, cbMethod , true , moreData, newThread);
        }


        /*=================================================================
        | 函数名: getMyInfo
        | 功  能：个人用户信息
        |         
        | 参  数：[string] access_token ，传空字符则用MainForm.myUser.xx
        |         [function] cbMethod 回调函数
        |         [object] moreData 用于回调函数的更多参数信息
        |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
        |         [bool] EmptyResultIsCallback 回调返回值为 NULL|空的时候是否也执行回调
        |         [bool] isHandleTokenErr 当 access_token不正确时,先自动重新获取access_token 后再进行回调函数

        | 返  回：(Callback) 返回数据对象
        =================================================================*/
        public void getMyInfo(string uid = "", string username = "", string access_token = "", Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null, AsyncRequest newThread = null, bool EmptyResultIsCallback = false, bool isHandleTokenErr = true)
        {
            if (newThread == null) newThread = new AsyncRequest(false);
            // Each of uid, username and access_token falls back to the signed-in user separately
            // when it is null or empty, so a caller can override just one of them. MainForm.myUser
            // must already be set, or reading its fields fails.
            if (string.IsNullOrEmpty(uid)) uid = MainForm.myUser.uid;
            if (string.IsNullOrEmpty(username)) username = MainForm.myUser.username;
            if (string.IsNullOrEmpty(access_token)) access_token = MainForm.myUser.access_token;

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("uid", uid);
            postData.Add("username", username);
            postData.Add("access_token", access_token);
            // isHandleTokenErr defaults to true here, so a rejected token is renewed before the
            // callback runs. Pass false when calling from token-renewal code to avoid a loop.
            PublicElement.submit("my/myinfo", postData, true, cbMethod, true, moreData, newThread, isHandleTokenErr: isHandleTokenErr, EmptyResultIsCallback: EmptyResultIsCallback);
        }

        /*=================================================================
        | 函数名: editInfo
        | 功  能：编辑个人资料
        |         
        | 参  数：[string] rawpwd 密码
        |         [string] newpwd 新密码
        |         [string] email 邮箱
        |         [string] sex 性别
        |         [string] birthday 生日
        |         [string] mobile 手机
        |         [string] phoneCode 验证码
        |         [string] qqNum QQ号码
        |         [function] cbMethod 回调函数
        |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步

        | 返  回：(Callback) 返回数据对象
        =================================================================*/
        public void editInfo(
            string rawpwd,
            string newpwd,
            string email,
            string sex,
            string birthday,
            string mobile,
            string phoneCode,
            string qqNum,
            Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("rawpwd", rawpwd);
            postData.Add("newpwd", newpwd);
            postData.Add("email", email);
            postData.Add("sex", sex);
            postData.Add("birthday", birthday);
            postData.Add("mobile", mobile);
            postData.Add("phonecode", phoneCode);
            postData.Add("qqnum", qqNum);

            // The old password (rawpwd) is posted next to newpwd; every field is always sent,
            // including empty ones.
            PublicElement.submit("my/editinfo", postData, true, cbMethod, true, null, newThread);

        }


        /*=================================================================
      | 函数名: perfectUserInfo 
      | 功  能：完善用户资料
      |         
      | 参  数：[string] sex 性别
      |         [string] birthday 生日
      |         [string] mobile 手机号
      |         [string] phoneCode 验证码
      |         [string] qqNum QQ号码
      |         [function] cbMethod 回调函数
      |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |         [bool] moreData 回调数据
      |     
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void perfectUserInfo(
           string sex,
           string birthday,
           string mobile,
           string phoneCode,
           string qqNum,
           Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            if (newThread == null) newThread = new AsyncRequest(false);

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("sex", sex);
            postData.Add("birthday", birthday);
            postData.Add("mobile", mobile);
            postData.Add("phonecode", phoneCode);
            postData.Add("qqnum", qqNum);
            // Identity and token always come from MainForm.myUser, not from this instance, so this
            // call needs a signed-in global user even when invoked on another User object.
            postData.Add("uid", MainForm.myUser.uid);
            postData.Add("username", MainForm.myUser.username);
            postData.Add("access_token", MainForm.myUser.access_token);

            PublicElement.submit("my/perfect", postData, true, cbMethod, true, moreData, newThread);

        }


        /*=================================================================
      | 函数名: 获取充值条款
      | 功  能：获取获取充值条款
      |         
      |         
      | 参  数：
      |     [function] cbMethod 回调函数
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |     [bool] moreData 回调数据

      |     
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void depositClause(
          Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {

            // No post data is sent. The reply maps onto DepositClause.
            PublicElement.submit("My/depositptc", null, true, cbMethod, true, moreData, newThread);
        
        }

        public class EditInfo : Json_Errmsg
        {

        }

        /**
         * @类名: DepositClause
         * @用途：获取充值条款 返回的
         */
        public class DepositClause : Json_Errmsg
        {
            public string depositptc { get; set; }  // 网站充值条款

            /// <summary>
            /// Initialised to an empty list, so reading it is safe when the reply carries no pay
            /// array.
            /// </summary>
            public List<List> pay = new List<List>();

            /**
            * @类名: List
            * @用途：获取充值条款 返回的 支付方式对象
            */
            public class List
            {

                /// <summary>
                /// Payment type arrives as a string code: "1", "2" or "3".
                /// </summary>
                public string type { get; set; } //支付方式。1支付宝 2微信 3银行卡
                public string img { get; set; } //充值客服微信二维码
                public string text { get; set; } //客服提示

            }

        }


        public class Express : Json_Errmsg
        {
            public string text { get; set; }
        }//[物流文本]

        public class Cancel : Json_Errmsg { }//[用户取消订单]

        /// <summary>
        /// Unlike most reply types here, this does not derive from Json_Errmsg, so it carries no
        /// error fields of its own.
        /// </summary>
        public class OrderItemList
        {
            public List[] list { get; set; }
            public Pager pager { get; set; }
            /**
             * @类名: List
             * @用途：订单数据
             */
            public class List : ClassData.OrderList { }
        }

        public class DelSoldItem : Json_Errmsg { }//[用户删除订单]
        public class Roger : Json_Errmsg { }//[用户评价订单]
        public class Refund : Json_Errmsg { }//[用户申请退款]
        public class CancelRefund : Json_Errmsg { }//【用户撤销订单】
        public class Buy : Json_Errmsg
        {
            public string redirect { get; set; }
            public double price { get; set; }
        }//[下订单（钱包余额支付）]

        public class Buy2 : Json_Errmsg
        {
            public string redirect { get; set; } // 跳转页面
            
        }//[下订单（在线支付）]

        public class PayCallback : Json_Errmsg { }//[在线支付回调]
        /// <summary>
        /// Does not derive from Json_Errmsg; only the agreement text is mapped.
        /// </summary>
        public class ShopAgreement
        {
            public string regshopptc { get; set; }
        }//[用户开店协议]

        public class CreateShop : Json_Errmsg { }//[用户开店]
        /// <summary>
        /// Does not derive from Json_Errmsg; only the address list is mapped.
        /// </summary>
        public class AddressList
        {
            public ClassData.Address[] list { get; set; }
        }//[用户地址]       

        public class AddAddress : Json_Errmsg { }//[用户添加地址]

        public class EditAddress : Json_Errmsg { }//[用户编辑地址]

        public class DelAddress : Json_Errmsg { }//[用户删除地址]

        public class MsgCheck : Json_Errmsg
        { //检测收到新短信
            /// <summary>
            /// The JSON key "new" is a reserved word in C#, so JsonProperty maps it onto hasNewMsg.
            /// </summary>
            [JsonProperty(PropertyName = "new")]
            public bool hasNewMsg { get; set; }
        }

        public class MsgList : Json_Errmsg
        {
            public List[] list { get; set; }
            public class List : MsgList_List { }
        }//[会话列表]

        public class MsgView : Json_Errmsg
        {
            public List[] list { get; set; }
            public Pager pager { get; set; }
            public class List : MsgView_List { }
        }//[会话查看]

        public class DelMsg : Json_Errmsg { }//[删除会话]
        public class SendMsg : Json_Errmsg { }//[发送会话]
        public class PhotoList : Json_Errmsg
        {
            public List[] list { get; set; }
            public class List : ClassData.PhotoList { }
        }//[相册列表]

        /**
         * @类名: DelPhoto
         * @用途：相册删除
         */
        public class DelPhoto : Json_Errmsg { }

        /**
         * @类名: Region
         * @用途：地区接口
         */
        public class Region : Json_Errmsg
        {
            /**
             * @name: list
             * @desc: 地区列表
             */
            public List[] list { get; set; }

            //返回的json 数据 转数组存储到 DataGridView
            public class List
            {
                public string id { get; set; } //地区id
                public string name { get; set; } //地址名称

               /// <summary>
               /// Returns name, so the region shows by its name when bound to list controls and
               /// grid cells.
               /// </summary>
               public override string ToString() { return name; }
            }


        }

        /**
         * @类名: CancelShopPtc
         * @用途：注销店铺协议
         */
        public class CancelShopPtc : Json_Errmsg
        {
            public string cancelshopptc { get; set; }
        }


        /**
         * @类名: RefreshToken
         * @用途：token返回实体
         */
        public class RefreshToken : Json_Errmsg
        {
            public string access_token { get; set; }
            public long expires { get; set; } //过期时间
        }

        /**
         * @name: getToken
         * @desc：获取授权token
         */
        public void getToken(Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            // This is the call that fetches a fresh access_token, so isHandleTokenErr is false to
            // keep a token error from triggering another token fetch. EmptyResultIsCallback is
            // true, so the callback runs even when the reply is null or empty and the caller must
            // handle that case.
            PublicElement.submit("My/gettoken", null, true, cbMethod, true, null, newThread: new AsyncRequest(false), EmptyResultIsCallback: true, isHandleTokenErr: false);
        }

        /*=================================================================
       | 函数名: bindClientID
       | 功  能：绑定ClientID
       |         
       | 参  数：[string] client_id 客户端ID
       |         [string] type 空或r
       |         [function] cbMethod 回调函数
       |         [bool] isConnectErrSound "访问服务器失败" 时是否弹出提示音

       | 返  回：(Callback) 返回数据对象
       =================================================================*/
        public void bindClientID(string client_id, string type = "", Action<AsyncRequest.CallBackData> cbMethod = null, bool isConnectErrSound = false)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>() {
                { "client_id", client_id },
                { "type", type }
            };
            // Always runs on a fresh AsyncRequest(false) and calls back even on an empty reply.
            // The connection-error sound stays off unless the caller asks for it.
            PublicElement.submit("index/gatewayregist", postData, true, cbMethod, newThread: new AsyncRequest(false), EmptyResultIsCallback: true, isConnectErrSound: isConnectErrSound);
        }

        
        /*=================================================================
       | 函数名: soldItemShipTime
       | 功  能：确认收货倒计时
       |         
       | 参  数：[string] soldItemID 订单ID
       |         [function] cbMethod 回调函数

       | 返  回：(Callback) 返回数据对象
       =================================================================*/
        public void soldItemShipTime(string soldItemID, Action<AsyncRequest.CallBackData> cbMethod = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>() {
                { "solditemid", soldItemID }
            };
            // Always builds its own AsyncRequest(false); callers cannot supply a thread or
            // callback data here.
            PublicElement.submit("My/solditemshiptime", postData, true, cbMethod, newThread: new AsyncRequest(false));
        }

        /*=================================================================
      | 函数名: getExpressInfo
      | 功  能：物流信息
      |         
      | 参  数：soldItemID 订单ID
      |         [function] cbMethod 回调函数
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |     [bool] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getExpressInfo(string solditemid, Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("solditemid", solditemid);
            PublicElement.submit("My/express", postData, true, cbMethod, true, moreData, newThread);
        }

        /*=================================================================
      | 函数名: cancel
      | 功  能：取消订单
      |         
      | 参  数：solditemid 订单ID
      |       [function] cbMethod 回调函数
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |     [bool] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void cancel(string solditemid, Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("solditemid", solditemid);

            PublicElement.submit("My/cancel", postData, true, cbMethod, true, moreData, newThread);
        }
        
        /*=================================================================
      | 函数名: getOrderItemList
      | 功  能：订单列表
      |         
      | 参  数：state 筛选状态，1待支付、2待发货、3待收货、4待评价、5售后/退款
      |         page 页码
      |         [function] cbMethod 回调函数
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |     [bool] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getOrderItemList(string state = "", string page = "", Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();

            // state and page are left out entirely when null or empty, so the server applies its
            // own defaults instead of receiving an empty value. For example, state "2" with page
            // "" posts only state=2.
            if (!string.IsNullOrEmpty(state))
            {
                postData.Add("state", state);
            }

            if (!string.IsNullOrEmpty(page))
            {
                postData.Add("page", page);
            }


            PublicElement.submit("My/itemlist", postData, true, cbMethod, true, moreData, newThread);

        }

        /*=================================================================
      | 函数名: delSoldItem 
      | 功  能：删除订单
      |         
      | 参  数：solditemid 订单ID
      |         [function] cbMethod 回调函数
      |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      | 
      | 
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void delSoldItem(
            string solditemid,
            Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("solditemid", solditemid);

            PublicElement.submit("My/delsolditem", postData, true, cbMethod, true, null, newThread);
        }

        /*=================================================================
      | 函数名: roger 
      | 功  能：用户评论
      |         [string] id 订单ID
      |         [string] service 服务态度 1，2，3，4，5
      |         [string] speed 发货速度 1，2，3，4，5
      |         [string] describe 实物相符 1，2，3，4，5 
      |         [function] cbMethod 回调函数
      |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      | 
      | 
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void roger(
            string id,
            string service,
            string speed,
            string describe,
            string text,
            Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            // The order id is posted under the key "id", unlike the other order calls, which use
            // "solditemid".
            postData.Add("id", id);
            // service, speed and describe are ratings passed as strings from "1" to "5"; they are
            // posted as given, with no range check here.
            postData.Add("service", service);
            postData.Add("speed", speed);
            postData.Add("describe", describe);
            postData.Add("text", text);

            PublicElement.submit("My/roger", postData, true, cbMethod, true, null, newThread);

        }
        /*=================================================================
      | 函数名: refund 
      | 功  能：申请退款
      |         
      | 参  数：
      |         [string] solditemid 订单ID
      |         [string] refund_type 退款方式 1仅退款(未发货的)、 2退货退款
      |         [string] refund_amount 退款金额
      |         [string] refund_reason 退款原因
      |         [function] cbMethod 回调函数
      |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      | 
      | 
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void refund(string solditemid, string refund_type, string refund_amount,string refund_reason,
            Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("solditemid", solditemid);
            // refund_type "1" is a refund only, for unshipped orders; "2" is a return plus refund.
            // The amount is posted as the raw string given.
            postData.Add("refund_type", refund_type);
            postData.Add("refund_amount", refund_amount);
            postData.Add("refund_reason", refund_reason);
            PublicElement.submit("My/refund", postData, true, cbMethod, true, null, newThread);

        }

        /*=================================================================
      | 函数名: cancelRefund 
      | 功  能：用户撤销退款申请
      |         
      | 参  数：
      |         [string] solditemid 订单ID
      |         [function] cbMethod 回调函数
      |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步


      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void cancelRefund(string solditemid,
            Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("solditemid", solditemid);
            PublicElement.submit("My/cancelrefund", postData, true, cbMethod, true, null, newThread);

        }


        /*=================================================================
      | 函数名: buyItem 
      | 功  能：下订单，使用钱包余额支付
      |         
      | 参  数：
      | [二选一] [string] solditemid 下单的时候传递过去的订单ID，用来检测用户下订单操作是否使用过余额支付
      |
      | [二选一] 
      |     [string] [name=itemid] 商品ID
      |     [string] [name=itemnum] 商品购买数量
      |     [string] [name=additional] 订单备注
      |     [string] [name=addressid] 收货地址ID
      |
      |     [string] pay_type 支付方式
      |     [function] cbMethod 回调函数
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      | 
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void buyItem(
            string solditemid = "",
             string itemid = "",
             string itemnum = "",
             string additional = "",
             string pay_type = "",
             string addressid = "",
             Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            // solditemid and the item fields are alternatives: a non-empty solditemid sends only
            // that id, and itemid, itemnum, additional and addressid are then ignored. Passing
            // both never sends the item fields.
            if (!string.IsNullOrEmpty(solditemid))
            {
                postData.Add("solditemid", solditemid);
            }
            else
            {
                postData.Add("itemid", itemid);
                postData.Add("itemnum", itemnum);
                postData.Add("additional", additional);
                postData.Add("addressid", addressid);
            }
            // pay_type is sent in both branches, as an empty string when left at its default.
            postData.Add("pay_type", pay_type);
            PublicElement.submit("My/buy", postData, true, cbMethod, true, null, newThread);
        }

        /*=================================================================
      | 函数名: getShopAgreement 
      | 功  能：开店协议
      |         
      | 参  数：
      | [function] cbMethod 回调函数
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |     [bool] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getShopAgreement(
             Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {

            PublicElement.submit("My/regshopptc", null, true, cbMethod, true, moreData, newThread);
        }
        /*=================================================================
      | 函数名: createShop
      | 功  能：开店
      |         
      | 参  数：
      |         [string] name 店铺名
      |         [string] desc 店铺描述
      |         [string] mobile 手机号
      |         [string] phoneCode 验证码
      |         [string] qqnum QQ号
      |         [string] location 默认发货地址
      |         [string] idcard 身份证号码
      |         [string] contact 联系方式
      |         [string] domain 经营范围
      |         [string] wxnum 微信号
      |         [string] account 支付宝账号
      |         [function] cbMethod 回调函数
      |         [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |         
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void createShop(
            string name,
            string desc,
            string mobile,
            string phoneCode,
            string qqnum,
            string location,
            string idcard,
            string contact,
            string domain,
            string wxnum,
            string account,
             Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("name", name);
            postData.Add("desc", desc);
            postData.Add("mobile", mobile);
            postData.Add("phonecode", phoneCode);
            postData.Add("qqnum", qqnum);
            postData.Add("location", location);
            postData.Add("idcard", idcard);
            postData.Add("contact", contact);
            postData.Add("domain", domain);
            postData.Add("wxnum", wxnum);
            postData.Add("account", account);

            // All eleven shop fields are always posted, including empty strings.
            PublicElement.submit("My/createshop", postData, true, cbMethod, true, null, newThread);
        }

        /*=================================================================
      | 函数名: getAddressList 
      | 功  能：地址列表
      |         
      | 参  数：
      | [function] cbMethod 回调函数
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步
      |     [bool] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getAddressList(
             Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {

            PublicElement.submit("My/getaddress", null, true, cbMethod, true, moreData, newThread);
        }
        public void addAddress(string fullname,
            string telphone,
            string province,
            string city,
            string county,
            string detail,
             Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("fullname", fullname);
            postData.Add("telphone", telphone);
            postData.Add("province", province);
            postData.Add("city", city);
            postData.Add("county", county);
            postData.Add("detail", detail);

            // province, city and county are posted as given, for example the region ids from
            // getRegion. detail is the rest of the address.
            PublicElement.submit("My/addaddress", postData, true, cbMethod, true, moreData, newThread);
        }
        public void editAddress(string id, string fullname,
            string telphone,
            string province,
            string city,
            string county,
            string detail,
             Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null, object moreData = null)
        {

            Dictionary<string, string> postData = new Dictionary<string, string>();
            // Same fields as addAddress plus id, which picks the address to overwrite.
            postData.Add("id", id);
            postData.Add("fullname", fullname);
            postData.Add("telphone", telphone);
            postData.Add("province", province);
            postData.Add("city", city);
            postData.Add("county", county);
            postData.Add("detail", detail);

            PublicElement.submit("My/editaddress", postData, true, cbMethod, true, moreData, newThread);
        }
        public void delAddress(string id,
             Action<AsyncRequest.CallBackData> cbMethod = null, AsyncRequest newThread = null)
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("id", id);
            // Only the address id is posted.
            PublicElement.submit("My/deladdress", postData, true, cbMethod, true, null, newThread);
        }


        /*=================================================================
      | 函数名: msgCheck
      | 功  能：检查新接收私信
      |         
      |         
      | 参  数：
      |     [function] cbMethod 回调函数
      |   [object] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void msgCheck(Action<AsyncRequest.CallBackData> cbMethod = null, object moreData = null)
        {
            // Uses a fresh AsyncRequest(false) on every check, so repeated polling never shares
            // one request object.
            PublicElement.submit("My/msgcheck", null, true, cbMethod, true, moreData, newThread: new AsyncRequest(false));
        }

        /*=================================================================
      | 函数名: getMsgList
      | 功  能：会话列表（私信）
      |         
      | 参  数：
      |     [function] cbMethod 回调函数
      |   [object] moreData 回调数据
      |   [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getMsgList(
            Action<AsyncRequest.CallBackData> cbMethod = null,
            object moreData = null, AsyncRequest newThread = null)
        {
            // isConnectErrSound is false, so a failed connection while loading the conversation
            // list plays no alert sound.
            PublicElement.submit("My/msglist", null, true, cbMethod, true, moreData, newThread, isConnectErrSound: false);
        }

        /*=================================================================
      | 函数名: getMsgView
      | 功  能：会话查看（私信）
      |         [string] touid 所属用户ID
      |         [string] page 页码
      |         [function] cbMethod 回调函数
      |   [object] moreData 回调数据
      |     [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getMsgView(
            string touid,
            string page = "",
            Action<AsyncRequest.CallBackData> cbMethod = null,
            object moreData = null, AsyncRequest newThread = null)
        {
            if (newThread == null) newThread = new AsyncRequest(false);

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("touid", touid);
            // page is omitted when empty, so the first view of a conversation sends only touid.
            if(!string.IsNullOrEmpty(page))postData.Add("page", page);

            PublicElement.submit("My/msgview", postData, true, cbMethod, true, moreData, newThread);
        }


        /*=================================================================
      | 函数名: delMsg
      | 功  能：删除会话（私信）
      |         
      |         [string] msgid 所属信息ID（情况1）
      |         [string] touid 所属用户ID（情况2，与上面二选一）
      |   [function] cbMethod 回调函数
      |   [object] moreData 回调数据
      |   [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void delMsg(
            string msgid = "",
            string touid = "",
            Action<AsyncRequest.CallBackData> cbMethod = null,
            AsyncRequest newThread = null,
            object moreData = null
            )
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            // msgid and touid are each added only when non-empty. Both may be sent together, and
            // if both are empty the request goes out with no keys.
            if (!string.IsNullOrEmpty(msgid)) postData.Add("msgid", msgid);
            if (!string.IsNullOrEmpty(touid)) postData.Add("touid", touid);

            PublicElement.submit("My/msgdel", postData, true, cbMethod, true, moreData, newThread);
        }

        /*=================================================================
      | 函数名: sendMsg
      | 功  能：发送会话（私信）
      |         
      | 参  数：
      |         [string] touid 所属用户ID
      |         
      |         [string] message 私信内容
      |         [string] subject 消息标题(会话查看时的subject可以为空)
      |   [function] cbMethod 回调函数
      |   [object] moreData 回调数据
      |   [AsyncRequest] newThread 用于当前线程同步，传null时新开线程异步

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void sendMsg(
            string touid,
            string message,
            string subject = "",
            Action<AsyncRequest.CallBackData> cbMethod = null,
            object moreData = null,
            AsyncRequest newThread = null
            )
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("touid", touid);
            postData.Add("message", message);
            // subject is always posted, as an empty string by default, since a reply inside an
            // open conversation needs no title.
            postData.Add("subject", subject);

            PublicElement.submit("My/msgadd", postData, true, cbMethod, true, moreData, newThread);
        }

        /*=================================================================
      | 函数名: getPhotoList
      | 功  能：相册列表
      |         
      | 参  数：
      |         [string] type 相册类型1我的拍卖图片2店铺相册3商品拍卖图片相册
      |         
      |         [string] shopId 店铺ID
      |         [string] itemId 商品ID (可以为空)
      |   [function] cbMethod 回调函数
      |   [object] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getPhotoList(
            string type,
            string shopId = "",
            string itemId = "",
            Action<AsyncRequest.CallBackData> cbMethod = null,
            object moreData = null
            )
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            // The same My/photo endpoint serves listing and deletion; the func value chooses the
            // action, here "list".
            postData.Add("func", "list");
            postData.Add("type", type);
            // shopid and itemid are optional filters and are omitted when empty, so type alone
            // lists the album of that kind.
            if (!string.IsNullOrEmpty(shopId))
                postData.Add("shopid", shopId);
            if (!string.IsNullOrEmpty(itemId))
                postData.Add("itemid", itemId);

            PublicElement.submit("My/photo", postData, true, cbMethod, true, moreData);
        }


        /*=================================================================
      | 函数名: delPhoto
      | 功  能：图片删除
      |         
      | 参  数：
      |         [string] id 图片ID
      |         [string] type 相册类型1我的拍卖图片2店铺相册3商品拍卖图片相册
      |   [function] cbMethod 回调函数
      |   [object] moreData 回调数据

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void delPhoto(
            string id,
            string type,
            object moreData = null,
            Action<AsyncRequest.CallBackData> cbMethod = null
            )
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            // func "delete" chooses deletion on the shared My/photo endpoint. type must name the
            // same album kind used when listing, 1 to 3.
            postData.Add("func", "delete");
            postData.Add("type", type);
            postData.Add("id", id);


            PublicElement.submit("My/photo", postData, true, cbMethod, true, moreData);
        }

        /*=================================================================
      | 函数名: getRegion
      | 功  能：地区
      |         
      | 参  数：
      |         [string] group 地区类型 1省/2市/3区县
      |         [string] id 地区id
      |         
      |   [function] cbMethod 回调函数

      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getRegion(
            string group,
            string id,
            object moreData = null,
            Action<AsyncRequest.CallBackData> cbMethod = null
            )
        {
            Dictionary<string, string> postData = new Dictionary<string, string>();
            // group picks the level: "1" province, "2" city, "3" county. id is the parent region
            // whose children are listed.
            postData.Add("group", group);
            postData.Add("id", id);

            // No thread object is passed, so submit chooses how this request runs.
            PublicElement.submit("My/region", postData, true, cbMethod, true, moreData);
        }

        /*=================================================================
      | 函数名: getCancelShopPtc
      | 功  能：获取店铺注销条款
      | 返  回：(Callback) 返回数据对象
      =================================================================*/
        public void getCancelShopPtc(
            object moreData = null,
            Action<AsyncRequest.CallBackData> cbMethod = null
            )
        {
            PublicElement.submit("My/cancelshopptc", null, true, cbMethod, true, moreData);
        }

    }
}
#endregion
