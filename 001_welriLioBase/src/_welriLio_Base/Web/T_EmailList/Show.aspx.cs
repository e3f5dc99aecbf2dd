/*
 * Shows one T_EmailList record: on the first load, a non-blank id parameter is parsed as an
 * integer and looked up through the business layer, and the record's id and email fill two labels.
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

namespace _welriLio_Base.Web.T_EmailList
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblid;
        protected Label lblEmail;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    // int.Parse throws FormatException when the id is not numeric.
                    ShowInfo(int.Parse(id));
                }
            }
        }
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_EmailList bll = new _welriLio_Base.BLL.T_EmailList();
            _welriLio_Base.Model.T_EmailList model = bll.GetModel(id);
            lblid.Text = model.id.ToString();
            lblEmail.Text=model.Email;
        }


}
}
