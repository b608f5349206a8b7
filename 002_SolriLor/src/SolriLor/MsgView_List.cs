/*
 * One message in a view, with its subject, body, dateline, and sender and recipient ids and names.
 */
namespace SolriLor
{
	public class MsgView_List
	{
		public string id { get; set; }
		public string subject { get; set; }
		public string message { get; set; }
		public string msgfromid { get; set; }
		public string msgfrom { get; set; }
		public string msgtoid { get; set; }
		public string msgto { get; set; }
		public string dateline { get; set; }
	}
}
