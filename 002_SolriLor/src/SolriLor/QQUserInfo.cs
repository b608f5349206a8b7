/*
 * Classes for a QQ login result: QQUserResult wraps error fields around a QQUserInfo profile,
 * which carries its OAuth identifiers in QQUserInfo_Oauth. Every profile value except ret, is_lost
 * and Oauth is a string.
 */
namespace SolriLor
{
	public class QQUserInfo
	{
		public int ret { get; set; }
		public string msg { get; set; }
		public int is_lost { get; set; }
		public string nickname { get; set; }
		public string gender { get; set; }
		public string province { get; set; }
		public string city { get; set; }
		public string year { get; set; }
		public string figureurl { get; set; }
		public string figureurl_1 { get; set; }
		public string figureurl_2 { get; set; }
		public string figureurl_qq_1 { get; set; }
		public string figureurl_qq_2 { get; set; }
		public string is_yellow_vip { get; set; }
		public string vip { get; set; }
		public string yellow_vip_level { get; set; }
		public string level { get; set; }
		public string is_yellow_year_vip { get; set; }
		public QQUserInfo_Oauth Oauth { get; set; }
	}
	public class QQUserInfo_Oauth
	{
		public string unionid { get; set; }
		public string openid { get; set; }
		public string access_token { get; set; }
	}
	public class QQUserResult
	{
		/// <summary>
		/// Starts at -3, so a result that is never filled holds a nonzero errno instead of 0.
		/// </summary>
		public int errno { get; set; } = -3;
		public string errmsg { get; set; }
		public QQUserInfo qqUserInfo { get; set; }
	}
}
