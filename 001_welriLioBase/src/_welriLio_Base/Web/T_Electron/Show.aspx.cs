/*
 * Shows one T_Electron record read-only. On the first load only, a non-blank id from
 * Request.Params (query string, form, cookies or server variables) is passed as a string to the
 * business-layer GetModel. Each model field is then copied into its label, with the numbers and
 * end time converted through ToString.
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

namespace _welriLio_Base.Web.T_Electron
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblid;
        protected Label lblchargetype;
        protected Label lblElectron;
        protected Label lblDayOrIntegral;
        protected Label lblEndTime;
        protected Label lblUse;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing or blank id leaves every label empty, and postbacks never reload the
                // record.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(id);
                }
            }
        }
        private void ShowInfo(string Electron)
        {
            _welriLio_Base.BLL.T_Electron bll = new _welriLio_Base.BLL.T_Electron();
            _welriLio_Base.Model.T_Electron model = bll.GetModel(Electron);
                lblid.Text = model.id.ToString();
            lblchargetype.Text=model.chargetype;
			lblElectron.Text=model.Electron;
			lblDayOrIntegral.Text=model.DayOrIntegral.ToString();
			lblEndTime.Text=model.EndTime.ToString();
			lblUse.Text=model.Use.ToString();
        }

}
}
