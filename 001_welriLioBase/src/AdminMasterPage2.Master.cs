/*
 * Shows an admin layout whose four content regions start hidden and are revealed one per button:
 * each ButtonN click makes ContentPlaceHolderN visible, and nothing here hides a region again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class AdminMasterPage2 : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Hiding happens only on the first request, so on postbacks a region revealed by an
        // earlier click keeps the visibility restored from view state.
        if (!IsPostBack)
        {
            ContentPlaceHolder1.Visible  = false;
            ContentPlaceHolder2.Visible = false;
            ContentPlaceHolder3.Visible = false;
            ContentPlaceHolder4.Visible = false;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        ContentPlaceHolder1.Visible  = true;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        ContentPlaceHolder2.Visible = true;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        ContentPlaceHolder3.Visible = true;
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        ContentPlaceHolder4.Visible = true;
    }
}
