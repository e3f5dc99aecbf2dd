/*
 * Shows one T_Guest record read-only. On the first request, a non-blank id request parameter is
 * parsed, and ShowInfo loads the record through BLL.T_Guest.GetModel and copies its fields into
 * labels.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace _welriLio_Base.Web.T_Guest
{
    public class Show : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblid;
        protected System.Web.UI.WebControls.Label lbltitle;
        protected System.Web.UI.WebControls.Label lblcontent;
        protected System.Web.UI.WebControls.Label lbladdren;
        protected System.Web.UI.WebControls.Label lbladdtime;
        protected System.Web.UI.WebControls.Label lblip;
        protected System.Web.UI.WebControls.Label lblreply;
        protected System.Web.UI.WebControls.Label lblreplyTime;
        protected System.Web.UI.WebControls.Label lblreplyRen;
    
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Request.Params looks up id in the query string, form, cookies and server
                // variables. A missing or blank id leaves all labels empty, and a present id must
                // parse as an int.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(int.Parse(id));
                }
            }
        }
        #region 显示数据======================================
        /// <summary>
        /// Copies each model field into its label. id, addtime and replyTime are converted with
        /// ToString; the other fields are assigned as strings.
        /// </summary>
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_Guest bll = new _welriLio_Base.BLL.T_Guest();
            _welriLio_Base.Model.T_Guest model = bll.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.lbltitle.Text = model.title;
            this.lblcontent.Text = model.content;
            this.lbladdren.Text = model.addren;
            this.lbladdtime.Text = model.addtime.ToString();
            this.lblip.Text = model.ip;
            this.lblreply.Text = model.reply;
            this.lblreplyTime.Text = model.replyTime.ToString();
            this.lblreplyRen.Text = model.replyRen;
        }
        #endregion
    }
}
