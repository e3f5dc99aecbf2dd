/*
 * Shows one T_mz record read-only. On the first load, a non-blank id parameter is parsed as an
 * integer, and the model from the business-layer GetModel fills nine labels. The three text fields
 * are copied directly, and the id and three numeric fields go through ToString.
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

namespace _welriLio_Base.Web.T_mz
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblid;
        protected Label lblBh;
        protected Label lblName;
        protected Label lblT6C1;
        protected Label lblT6C2;
        protected Label lblT6C3;
        protected Label lblT6N1;
        protected Label lblT6N2;
        protected Label lblT6N3;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    // int.Parse throws FormatException for a non-numeric id, while a missing or
                    // blank id leaves the labels empty.
                    ShowInfo(int.Parse(id));
                }
            }
        }
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_mz bll = new _welriLio_Base.BLL.T_mz();
            _welriLio_Base.Model.T_mz model = bll.GetModel(id);
            lblid.Text = model.id.ToString();
            lblBh.Text=model.Bh;
			lblName.Text=model.Name;
			lblT6C1.Text=model.T6C1;
			lblT6C2.Text=model.T6C2;
			lblT6C3.Text=model.T6C3;
			lblT6N1.Text=model.T6N1.ToString();
			lblT6N2.Text=model.T6N2.ToString();
			lblT6N3.Text=model.T6N3.ToString();
        }


}
}
