/*
 * Logs the user out on every load by clearing the LoginIn and admin_name session entries, then
 * redirects to the site's default page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace _gallanex
{
	public class Quit : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Session["LoginIn"]=null;
			Session["admin_name"]=null;
			Response.Redirect ("../Default.aspx");
		}
	}
}
