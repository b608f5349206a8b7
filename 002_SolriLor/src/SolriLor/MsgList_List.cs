/*
 * One row of a message list: the other party's id and name, the subject, message and dateline, and
 * two counts.
 */
namespace SolriLor {
	public class MsgList_List
	{
		public string touid { get; set; }
		public string tousername { get; set; }
		public int pmnum { get; set; }
		public string subject { get; set; }
		public string message { get; set; }
		public string dateline { get; set; }
		public int unreadnum { get; set; }
	}
}
