/*
 * Makes numbered copies of ../db/demo.asax, each named KM followed by a four-digit number; Button2
 * returns to dbmanage.aspx.
 */
namespace _gallanex.manage
{
    using System;
    using System.Data.OleDb;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class BatchCreateDB : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox start;
        protected TextBox end;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The loop runs from start up to end minus one and names each file with i + 1, so
            // start 3 and end 5 create KM0004.asax and KM0005.asax.
            for (int i = int.Parse(this.start.Text); i < int.Parse(this.end.Text); i++)
            {
                string sourceFileName = "../db/demo.asax";
                string destFileName = "../db/KM" + (i + 1).ToString("0000") + ".asax";
                // Overwrite is false, so an existing target makes File.Copy throw and ends the
                // loop; copies made before it remain.
                File.Copy(base.Server.MapPath(sourceFileName), base.Server.MapPath(destFileName), false);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("dbmanage.aspx");
        }
    }
}
