using System.Web.UI;

namespace LTP.Common
{
	/// <summary>
	/// 显示消息提示对话框
	/// </summary>
	public static class MessageBox
	{
		/// <summary>
		/// Shows msg in a browser alert when the page loads. msg goes into the script as written,
		/// so a "\n" in it becomes a line break in the popup.
		/// </summary>
		public static void Show(Page page, string msg)
		{
			page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script language='javascript' defer>alert('" + msg + "');</script>");
		}
	}
}
