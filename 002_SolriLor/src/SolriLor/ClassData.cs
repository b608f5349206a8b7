/*
 * Data classes nested in ClassData, shaped to be filled from the service's JSON replies and shown
 * in list controls. Nearly every member is a property with a public setter. Shop and
 * WXCallback_json extend Json_Errmsg, so one object carries both the error fields and the payload.
 * Item nests Good, Contacts, Cate and Shop, and OrderList nests Refund, so one object graph holds
 * a whole record. The two enums attach Chinese display text to fixed integer codes through
 * Description attributes.
 */
using System.ComponentModel;

namespace SolriLor {
  public class ClassData {
	  public class PaymentMode {
	  	/// <summary>
	  	/// Both default to empty strings, but the constructor overwrites them with whatever it is
	  	/// given, null included.
	  	/// </summary>
	  	public string name { get; set; } = "";
	  	public string pay_type { get; set; } = "";
	  	public PaymentMode(string name, string pay_type) {
	  		this.name = name;
	  		this.pay_type = pay_type;
	  	}
	  	/// <summary>
	  	/// Returning only name means a ComboBox or ListBox holding these shows the name, while
	  	/// pay_type stays reachable through the selected item.
	  	/// </summary>
	  	public override string ToString() {
	  		return this.name;
	  	}
	  }
	  public class Contact {
		  public string uid { get; set; }
		  public string username { get; set; }
		  public string mobile { get; set; }
		  public string qqnum { get; set; }
		  public string wxnum { get; set; }
	  }
	  public class PhotoList {
		  public string id { get; set; }
		  public string desc { get; set; }
		  public string url { get; set; }
	  }
	  public class OrderList {
		  public string id { get; set; }
		  public string serial { get; set; }
		  public string uid { get; set; }
		  public string username { get; set; }
		  public string shopid { get; set; }
		  public string shopname { get; set; }
		  public string itemid { get; set; }
		  public string itemname { get; set; }
		  public int itemnum { get; set; }
		  public double price { get; set; }
		  /// <summary>
		  /// Defaults to -1, so an order whose data never sets totalprice can be told apart from
		  /// one with a real total of zero.
		  /// </summary>
		  public double totalprice { get; set; } = -1;
		  public long pay_timeout { get; set; }
		  public string state { get; set; }
		  public string state_str { get; set; }
		  public string address { get; set; }
		  public string payopts { get; set; }
		  public string additional { get; set; }
		  public string express { get; set; }
  		  /// <summary>
  		  /// These two are public fields, not properties; Json.NET still fills public fields, but
  		  /// anything that reflects over properties only, such as data binding, will not see them.
  		  /// </summary>
  		  public long shiptime_start;
  		  public long shiptime_end;
		  public string sellerdel { get; set; }
		  public string buyerdel { get; set; }
		  public long pubtime { get; set; }
		  public string trade_no { get; set; }
		  public string pay_type { get; set; }
		  public string refund_before_state { get; set; }
		  public string shopuid { get; set; }
		  /// <summary>
		  /// Stays null unless the source data supplies a refund object.
		  /// </summary>
		  public Refund refund {
			  get;set;
		  }
	  }

	  /// <summary>
	  /// Values are fixed explicitly, so reordering the members does not change the integers they
	  /// convert to and from; the Description text is reachable only through reflection.
	  /// </summary>
	  public enum ItemAuditStatus { 
		  [Description("等待审核")]
		  pendingReview=0,
  		  [Description("审核通过")]
  		  approved=1,
  		  [Description("审核拒绝")]
  		  refusal=2,
  		  [Description("已经编辑")]
  		  editorialReview=3,
  		  [Description("编辑驳回")]
  		  editorialrefusal=4
	  }
	  /// <summary>
	  /// Lower is capitalised unlike upper, and Enum.Parse is case-sensitive by default, so names
	  /// parsed from text must match exactly.
	  /// </summary>
	  public enum ItemStop { 
		  [Description("已上架")]
		  upper=0,
  		  [Description("已下架")]
  		  Lower=1
	  }

	  public class Refund { 
		  public string serial { get; set; }
		  public int refund_type { get; set; }
		  /// <summary>
		  /// The amount is kept as a string, so any arithmetic needs an explicit parse first.
		  /// </summary>
		  public string refund_amount { get; set; }
		  public string refund_reason { get; set; }
	  }
	  /// <summary>
	  /// Inheriting Json_Errmsg lets a single deserialization read both the error fields and the
	  /// shop fields from the same reply.
	  /// </summary>
	  public class Shop : Json_Errmsg{
		  public string id { get; set; }
		  public string uid { get; set; }
		  public string username { get; set; }
		  public string name { get; set; }
		  public string desc { get; set; }
		  public string level { get; set; }
		  public string location { get; set; }
		  public string mobile { get; set; }
		  public string qqnum { get; set; }
		  public string email { get; set; }
		  public string wxnum { get; set; }
		  public string account { get; set; }
		  public string contact { get; set; }
		  public string idcard { get; set; }
		  public string domain { get; set; }
		  public double deposit { get; set; }
		  public int status { get; set; }
		  public string status_str { get; set; }
		  public string updatetime { get; set; }
		  public string createtime { get; set; }
		  public string scores { get; set; }
		  public string itemCount { get; set; }
		  public string photo { get; set; }
		  public int ensure { get; set; }
		  public string url { get; set; }
	  }
	  public class Address {
		  public string id { get; set; }
		  public string uid { get; set; }
		  public string fullname { get; set; }
		  public string telphone { get; set; }
		  public string address { get; set; }
		  public string province { get; set; }
		  public string city { get; set; }
		  public string county { get; set; }
		  public string detail { get; set; }
		  public string usetime { get; set; }
		  /// <summary>
		  /// Only fullname, telphone and the address field are shown; province, city, county and
		  /// detail are left out, so address must already hold the full text to display.
		  /// </summary>
		  public override string ToString() {
			  return string.Format("收件人： {0}，联系电话： {1}，地址：{2}", this.fullname, this.telphone, this.address);
		  }
	  }

	  public class Cate {
		  public string id { get; set; }
		  public string name { get; set; }
		  public string desc { get; set; }
		  public string sort { get; set; }
		  public string photo { get; set; }
		  public string pubtime { get; set; }
		  public string img { get; set; }
	  }
	  public class Item {
		  public string id { get; set; }
		  public string name { get; set; }
		  public string uid { get; set; }
		  public string shopid { get; set; }
		  public string cateid { get; set; }
		  public string catename { get; set; }
		  public string detail { get; set; }
		  public double price { get; set; }
		  public string costprice { get; set; }
		  public string click { get; set; }
		  public int recommend { get; set; }
		  public string soldnum { get; set; }
		  public int inventory { get; set; }
		  public string sort { get; set; }
		  public string del { get; set; }
		  public string pubtime { get; set; }
		  public string media { get; set; }
		  public int stop { get; set; }
		  public string status_str { get; set; }
		  public int status { get; set; }
		  /// <summary>
		  /// Good, contacts, cate and shop stay null when the source data omits them, so readers
		  /// must check before dereferencing.
		  /// </summary>
		  public Good good { get; set; }
		  public Contacts contacts { get; set; }
		  /// <summary>
		  /// An array of strings, unlike Shop.photo, which is a single string.
		  /// </summary>
		  public string[] photo { get; set; }
		  public Cate cate { get; set; }
		  public string url { get; set; }
		  public Shop shop { get; set; }
		  public int is_spec { get; set; }
		  public string more_spec { get;set; }

		  public string sort_type { get; set; }
		  public int sort_time { get; set; }
		  public int sort_live { get; set; }
		  public long sort_live_time { get; set; }
		  public int live_status { get; set; }
		  public int live_num { get; set; }
          public int is_view { get; set; }
      }

	  public class Good {
		  public string service { get; set; }
		  public string speed { get; set; }
		  public string describe { get; set; }
	  }

	  public class WXCallback_json : Json_Errmsg {
		  public string auth_url { get; set; }
		  public string redirect_url { get; set; }
	  }

	  public class Contacts {
		  public string msaccount { get; set; }
		  public string mobile { get; set; }
		  public string qq { get; set; }
		  public string weixin { get; set; }
	  }

	  /// <summary>
	  /// An implementer only needs a readable and writable type string.
	  /// </summary>
	  public interface ILType {
		  string type { get; set; }
	  }
  }
}
