/*
 * Shows one member record in labels and lets the user open a modal message dialog for it. The
 * record is chosen by the "bh" request parameter on the first load. Button1_Click reads the key
 * back from lblBh, so it depends on ShowInfo having filled that label, with the text kept across
 * the postback by view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace _gallanex
{
	public class TeacherInFoShow : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label lblphoto;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblBh;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label lbladdtime;
		protected System.Web.UI.WebControls.Label lblAbout;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
                // A missing key, or one that is only whitespace, skips loading and leaves every
                // label empty.
                if (Request.Params["bh"] != null && Request.Params["bh"].Trim() != "")
                {
                    string bh = Request.Params["bh"];
                    this.ShowInfo(bh);
                }
			}
		}
		private void ShowInfo(string bh)
		{
			_welriLio_Base.BLL.T_member bll=new _welriLio_Base.BLL.T_member ();
            _welriLio_Base.Model.T_member model=bll.GetModel(bh);
			this.lbladdtime.Text=model.addtime.ToString();
			this.lblBh.Text=Server.HtmlEncode(model.Bh);
			this.lblName.Text=Server.HtmlEncode(model.Name);
			this.lblAbout.Text=Server.HtmlEncode(model.About);
            // The photo name is HTML-encoded before going into the src attribute, and the image
            // resolves under the UpFile/photo folder at a fixed 300 by 300 size.
            this.lblphoto.Text = "<img width=300 height=300 src=\"UpFile/photo/" + Server.HtmlEncode(model.photo) + "\"  />";
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
            // The "NEW" key means only one script with this key is registered for the page per
            // render.
            ClientScript.RegisterStartupScript(this.GetType(), "NEW", "<SCRIPT language='javascript'> window.showModalDialog('manage/message_select.aspx?bh=" + lblBh.Text + "','help','dialogWidth:860px;dialogHeight:580px;status:no;help:no;scroll:no;'); </SCRIPT>");
		}
	}
}
