/*
 * Read-only detail page: on first load it takes the "id" request value, asks the T_Class business
 * object for that record and copies its id, bh and name into labels.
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

namespace _welriLio_Base.Web.T_Class
{
    public class Show : System.Web.UI.Page
    {
        protected Label lblid;
        protected Label lblbh;
        protected Label lblname;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // A missing id, an empty id or one of only whitespace skips the lookup, so the
                // labels keep their markup text.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(id);
                }
            }
        }

        #region 赋值=====================================
        /// <summary>
        /// The id string goes to GetModel unchanged, with no numeric conversion.
        /// </summary>
        private void ShowInfo(string bh) 
        {
            _welriLio_Base.BLL.T_Class bll=new _welriLio_Base.BLL.T_Class();
            _welriLio_Base.Model.T_Class model=bll.GetModel(bh);
            this.lblid.Text=model.id.ToString();
            this.lblbh.Text=model.bh;
            this.lblname.Text=model.name;

        }
        #endregion
    }
}
