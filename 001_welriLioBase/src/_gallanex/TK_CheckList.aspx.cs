/*
 * Passes the tablename request value to the CL001 control on every request, postbacks included.
 * Button1 reloads tk_checklist.aspx with the same tablename in the query string.
 */
namespace _gallanex
{
    using System;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class TK_CheckList : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Button Button1;
        protected CheckList CL001;

        protected void Button1_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("tk_checklist.aspx?tablename=" + base.Request["tablename"]);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string str = base.Request["tablename"];
            this.CL001.tablename = str;
        }
    }
}
