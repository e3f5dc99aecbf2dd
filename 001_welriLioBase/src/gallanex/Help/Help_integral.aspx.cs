/*
 * Help page with no load logic. Its single button sends the user to pay.aspx in the parent folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace gallanex.Help
{
    public partial class Help_integral : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The relative path resolves against this Help folder.
            Response.Redirect("../pay.aspx");
        }
    }
}
