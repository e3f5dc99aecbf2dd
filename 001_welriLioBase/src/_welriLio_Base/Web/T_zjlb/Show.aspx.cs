/*
 * Shows one T_zjlb record read-only. On the first load, a non-blank id parameter is parsed as an
 * integer and passed to the business-layer GetModel. The resulting model's Id, Bh, Name and three
 * text fields fill labels directly or through ToString, and the three numeric fields go through
 * ToString.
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

namespace _welriLio_Base.Web.T_zjlb
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblId;
        protected Label lblBh;
        protected Label lblName;
        protected Label lblT9C1;
        protected Label lblT9C2;
        protected Label lblT9C3;
        protected Label lblT9N1;
        protected Label lblT9N2;
        protected Label lblT9N3;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    // int.Parse throws FormatException for a non-numeric id, while a missing or
                    // blank id leaves every label empty.
                    ShowInfo(int.Parse(id));
                }
            }
        }
        private void ShowInfo(int Id)
        {
            _welriLio_Base.BLL.T_zjlb bll = new _welriLio_Base.BLL.T_zjlb();
            _welriLio_Base.Model.T_zjlb model = bll.GetModel(Id);
            lblId.Text = model.Id.ToString();
            lblBh.Text=model.Bh;
			lblName.Text=model.Name;
			lblT9C1.Text=model.T9C1;
			lblT9C2.Text=model.T9C2;
			lblT9C3.Text=model.T9C3;
			lblT9N1.Text=model.T9N1.ToString();
			lblT9N2.Text=model.T9N2.ToString();
			lblT9N3.Text=model.T9N3.ToString();
        }


}
}
