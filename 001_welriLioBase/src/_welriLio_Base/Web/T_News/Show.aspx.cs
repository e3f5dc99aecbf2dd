/*
 * On first load, parses the id query parameter, gets the news item from the BLL's GetModel and
 * copies its fields into labels. A missing or blank id leaves the labels empty, and a non-numeric
 * id makes int.Parse throw a FormatException.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio_Base.Model;
namespace _welriLio_Base.Web.T_News
{
    /// <summary>
    /// 显示新闻详细页。
    /// </summary>
    public class Show : System.Web.UI.Page
    {
        protected Label lbltitle_id;
        protected Label lbltype_id;
        protected Label lbltitle_name;
        protected Label lblcontent;
        protected Label lblpublishtime;
        protected Label lblpublisher;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(int.Parse(id));
                }
            }
        }
        private void ShowInfo(int title_id)
        {
            _welriLio_Base.BLL.T_News bll = new _welriLio_Base.BLL.T_News();
            _welriLio_Base.Model.T_News model = bll.GetModel(title_id);
            lbltitle_id.Text = model.title_id.ToString();
            lbltype_id.Text = model.type_id.ToString();
            lbltitle_name.Text = model.title_name;
            // The content string goes into the label unchanged, so any HTML it holds is rendered
            // as markup.
            lblcontent.Text = model.content;
            lblpublishtime.Text = model.publishtime.ToString();
            lblpublisher.Text = model.publisher;
        }
    }
}
