/*
 * Displays one T_office record read-only. On the first request, when an id query or form value is
 * present, it loads the record through the business layer and copies each field into its label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;
namespace _welriLio_Base.Web.T_office
{
    public partial class Show : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
               // A missing id and an id made only of spaces both leave every label empty.
               // Postbacks skip loading, so the labels keep their view-state text.
               if ( Request.Params["id"] != null && Request.Params["id"].Trim() != "")
               {  string static_id = Request.Params["id"];
                    // A value such as "12a" makes int.Parse throw before any lookup happens.
                    ShowInfo(int.Parse(static_id));
               }
            }
        }
		
	private void ShowInfo(int Id)
	{	
	    _welriLio_Base.BLL.T_office  BLL = new _welriLio_Base.BLL.T_office ();
		_welriLio_Base.Model.T_office  Model=BLL.GetModel(Id);
		this.lblId.Text=Model.Id.ToString();
		this.lblT7N1.Text=Model.T7N1.ToString();
		this.lblT7N2.Text=Model.T7N2.ToString();
		this.lblT7N3.Text=Model.T7N3.ToString();
		// Text fields are HTML-encoded because a Label writes its Text unescaped, so "<b>" shows
		// as literal characters. The numeric fields above need no encoding.
		this.lblBmbh.Text=HttpUtility.HtmlEncode(Model.Bmbh);
		this.lblBmname.Text=HttpUtility.HtmlEncode(Model.Bmname);
		this.lblHead.Text=HttpUtility.HtmlEncode(Model.Head);
		this.lblTelephone.Text=HttpUtility.HtmlEncode(Model.Telephone);
		this.lblAddress.Text=HttpUtility.HtmlEncode(Model.Address);
		this.lblT7C1.Text=HttpUtility.HtmlEncode(Model.T7C1);
		this.lblT7C2.Text=HttpUtility.HtmlEncode(Model.T7C2);
		this.lblT7C3.Text=HttpUtility.HtmlEncode(Model.T7C3);

	}


    }
}
