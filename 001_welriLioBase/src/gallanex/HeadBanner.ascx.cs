/*
 * User control for the header that greets the session's admin_name with a quit link, or shows a
 * plain greeting when no one is in session. It then passes the name to Class_welriLio.UserMessage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace _gallanex
{
    /// <summary>
    /// HeadBanner 的摘要说明。
    /// </summary>
    public partial class HeadBanner : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string myadmin_name = "";
            if (Session["admin_name"] == null)
            {
                myadmin_name = "";
                welcome.Text = "  欢迎您! ";
            }
            else
            {
                myadmin_name = Session["admin_name"].ToString();
                welcome.Text = myadmin_name + "  欢迎您!  <a href=manage/quit.aspx >安全退出</a> ";
            }
            Class_welriLio myclass = new Class_welriLio();

            // When no session user exists, UserMessage still runs, with an empty string.
            myclass.UserMessage(myadmin_name);
        }
    }
}
