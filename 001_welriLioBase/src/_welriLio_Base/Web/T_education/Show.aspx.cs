/*
 * Shows one education entry read-only. On the first request, Page_Load passes the id query
 * parameter unchanged as a string key to ShowInfo, which copies the entry's id and name into two
 * labels.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;
using LTP.Common;
using _welriLio_Base.DBUtility;
using _welriLio_Base;
namespace _welriLio_Base.Web.T_education
{
   public class Show : Page
	{
        protected Label lblid;
        protected Label lblname;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
            if (!Page.IsPostBack) 
            {

				if(Request.Params["id"]!=null && Request.Params["id"].Trim()!="")
				{
                    string _id=Request.Params["id"];

					// The id is not parsed, so any non-blank query value is sent to GetModel as
					// is.
					ShowInfo(_id);
                    
				}
			}
		}
			
		#region 赋值操作
		private void ShowInfo(string id)
		{
			_welriLio_Base.BLL.T_education bll=new _welriLio_Base.BLL.T_education();
			_welriLio_Base.Model.T_education model=bll.GetModel(id);
			
            this.lblid.Text=model.id;
            this.lblname.Text=model.name;
		}
		#endregion

	}
}
