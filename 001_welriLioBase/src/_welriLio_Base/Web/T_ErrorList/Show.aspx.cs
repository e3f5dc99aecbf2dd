/*
 * Shows one T_ErrorList record read-only: on the first request the query-string id is parsed as an
 * integer, the record is fetched through the business layer, and each field is written into a
 * label.
 */
using System;

namespace _welriLio_Base.Web.T_ErrorList
{
	public class Show:System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblid;
		protected System.Web.UI.WebControls.Label lblbh;
		protected System.Web.UI.WebControls.Label lblquestionID;
		protected System.Web.UI.WebControls.Label lbltablename;
		protected System.Web.UI.WebControls.Label lbldbname;
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.Label lbladdtime;
		protected System.Web.UI.WebControls.Label lblcheck;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!Page.IsPostBack)
            {
                // Without a non-blank id nothing is loaded and the labels keep their markup
                // values; a non-integer id makes int.Parse throw.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(int.Parse(id));
                }
            }
		}
		
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_ErrorList bll = new _welriLio_Base.BLL.T_ErrorList();
            _welriLio_Base.Model.T_ErrorList model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.lblbh.Text = model.bh;
            this.lblquestionID.Text = model.questionID.ToString();
            this.lbltablename.Text = model.tablename;
            this.lbldbname.Text = model.dbname;
            this.lblMsg.Text = model.Msg;
            // addtime is shown in the default DateTime format of the current culture.
            this.lbladdtime.Text = model.addtime.ToString();
            this.lblcheck.Text = model.check;
        }
	}
}
