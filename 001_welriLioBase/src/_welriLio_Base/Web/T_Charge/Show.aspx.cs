/*
 * Displays one charge record read-only: on the first request it takes the id request parameter,
 * loads the record through the business layer's GetModel and copies each field into its own label;
 * postbacks leave the labels as they are.
 */
using System;

namespace _welriLio_Base.Web.T_Charge
{
    public partial class Show : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                // A missing or blank id skips loading and leaves every label empty; Request.Params
                // also searches form fields, cookies and server variables, not only the query
                // string.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {

                    string id = Request.Params["id"];
                    // A non-numeric id such as "12a" makes int.Parse throw a FormatException.
                    ShowInfo(int.Parse(id));
                }

            }

        }
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_Charge bll = new _welriLio_Base.BLL.T_Charge();
            _welriLio_Base.Model.T_Charge model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.lbladdtime.Text = model.addtime.ToString();
            this.lblreason.Text = model.reason;
            this.lblstate.Text = model.state;
            this.lblElectron.Text = model.Electron;
            this.lblbh.Text = model.bh;
            this.lblcharge.Text = model.charge.ToString();
            this.lblchargetype.Text = model.chargetype;
            this.lblold_endtime.Text = model.old_endtime.ToString();
            this.lblold_Integral.Text = model.old_Integral.ToString();
            this.lbladd_endtime.Text = model.add_endtime.ToString();
            this.lbladd_Integral.Text = model.add_Integral.ToString();
            this.lbladdren.Text = model.addren;
        }

    }
}
