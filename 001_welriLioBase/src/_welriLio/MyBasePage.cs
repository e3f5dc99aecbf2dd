/*
 * Base page for the admin screens: before any page logic runs, a session whose LoginIn value is
 * not "YES" is redirected to the login page. The current URL is passed encoded in the url
 * parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using _welriLio;

namespace _welriLio
{
	public class MyBasePage:System.Web.UI.Page
{
    /// <summary>
    /// 权限检查
    /// </summary>
    /// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
      if ((Session["LoginIn"] as string) != "YES")
      {
            string returnURL = Server.UrlEncode(Request.Url.ToString());
            Response.Redirect("~/admin_login.aspx" + "?url=" + returnURL);
        }
      
    }
     
}
}
