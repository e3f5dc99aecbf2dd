/*
 * Read-only detail page for a T_id record. On first load the "id" request value is converted to an
 * int and the business layer's GetModel fetches the record. Each of its thirteen fields is then
 * shown in its own label.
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
using LTP.Common;

namespace _welriLio_Base.Web.T_id
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblId;
        protected Label lblT4C3;
        protected Label lblT4N1;
        protected Label lblT4N2;
        protected Label lblT4N3;
        protected Label lblName;
        protected Label lblIdbh;
        protected Label lblJm;
        protected Label lblCol008;
        protected Label lblYzbm;
        protected Label lblAddress;
        protected Label lblT4C1;
        protected Label lblT4C2;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The fill runs only on the first request; a post back keeps the labels' existing
            // text.
            if (!this.Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    // int.Parse throws FormatException for an id such as "abc", so only numeric
                    // ids reach the lookup.
                    ShowInfo(int.Parse(id));
                }
            }
        }

        #region 赋值=====================================
        private void ShowInfo(int Id)
        {
            _welriLio_Base.BLL.T_id bll=new _welriLio_Base.BLL.T_id();
            _welriLio_Base.Model.T_id model=bll.GetModel(Id);
            // The numeric fields Id, T4N1, T4N2 and T4N3 go through ToString; the rest are
            // assigned directly as strings.
            this.lblId.Text=model.Id.ToString();
            this.lblT4C3.Text=model.T4C3;
            this.lblT4N1.Text=model.T4N1.ToString();
            this.lblT4N2.Text=model.T4N2.ToString();
            this.lblT4N3.Text=model.T4N3.ToString();
            this.lblName.Text=model.Name;
            this.lblIdbh.Text=model.Idbh;
            this.lblJm.Text=model.Jm;
            this.lblCol008.Text=model.Col008;
            this.lblYzbm.Text=model.Yzbm;
            this.lblAddress.Text=model.Address;
            this.lblT4C1.Text=model.T4C1;
            this.lblT4C2.Text=model.T4C2;

        }
        #endregion
    }
}
