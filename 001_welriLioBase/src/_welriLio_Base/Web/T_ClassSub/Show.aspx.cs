/*
 * Shows one T_ClassSub record read-only: on a first, non-postback request with a non-blank id
 * parameter, Page_Load hands that value to ShowInfo, which loads the model through the business
 * layer and copies its fields into four labels.
 */
namespace _welriLio_Base.Web.T_ClassSub
{
    using _welriLio_Base.BLL;
    using _welriLio_Base.Model;
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using LTP.Common;

    public class Show : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblID;
        protected System.Web.UI.WebControls.Label lblbh;
        protected System.Web.UI.WebControls.Label lblname;
        protected System.Web.UI.WebControls.Label lbltopbh;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Request.Params merges query string, form, cookie and server variables; Trim is used
            // only for the blank test, and the untrimmed value is what gets passed on.
            if (!this.Page.IsPostBack && ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != "")))
            {
                string str = Request.Params["id"];
                this.ShowInfo(str);
            }
        }

        private void ShowInfo(string bh)
        {
            // The incoming id value is used as the bh key for GetModel, and its ID, bh, name and
            // topbh are each shown as text.
            Model.T_ClassSub model = new BLL.T_ClassSub().GetModel(bh);
            this.lblID.Text = model.ID.ToString();
            this.lblbh.Text = model.bh;
            this.lblname.Text = model.name;
            this.lbltopbh.Text = model.topbh;
        }
    }
}
