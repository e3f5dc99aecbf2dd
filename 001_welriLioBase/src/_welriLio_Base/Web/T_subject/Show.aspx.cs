/*
 * Shows one T_subject record read-only. On the first request, the id parameter is passed to the
 * business layer's GetModel, and the fields are written into labels, with ID and show turned into
 * text. Nothing is saved, and postbacks do not reload the record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LTP.Common;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;



namespace _welriLio_Base.Web.T_subject
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblID;
        protected Label lblbh;
        protected Label lblname;
        protected Label lbldbname;
        protected Label lblshow;
        protected Label lbltopbh;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing or blank id skips GetModel entirely and leaves every label at its
                // markup default.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string bh = Request.Params["id"];
                    ShowInfo(bh);
                }
            }
        }
			
	/// <summary>
	/// Labels only display text, so this is the record's whole life on the page. No values are read
	/// back from them.
	/// </summary>
	private void ShowInfo(string bh)
	{
		_welriLio_Base.BLL.T_subject bll=new _welriLio_Base.BLL.T_subject();
		_welriLio_Base.Model.T_subject model=bll.GetModel(bh);
		this.lblID.Text=model.ID.ToString();
		this.lblbh.Text=model.bh;
		this.lblname.Text=model.name;
		this.lbldbname.Text=model.dbname;
		this.lblshow.Text=model.show.ToString();
		this.lbltopbh.Text=model.topbh;
		
	}
   }
}
