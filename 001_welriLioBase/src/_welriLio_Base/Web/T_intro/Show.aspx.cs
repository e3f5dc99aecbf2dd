/*
 * Shows one T_intro record read-only: on the first request an id taken from the query string or
 * form is parsed, and ShowInfo loads the record through the BLL layer and copies four of its
 * fields into labels.
 */
using System;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio;//.文件操作处理类
using _welriLio_Base.BLL;
using _welriLio_Base.Model;
using System.Security.Cryptography;
namespace _welriLio_Base.Web.T_intro
{
	/// <summary>
	/// Show 的摘要说明。
	/// </summary>
	public class Show : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblid;
		protected System.Web.UI.WebControls.Label lblbh;
		protected System.Web.UI.WebControls.Label lblIntro_Bh;
		protected System.Web.UI.WebControls.Label lbladdtime;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		    if (!Page.IsPostBack)
            {
                // Postbacks skip this block, so the labels keep their earlier values from view
                // state. An empty or all-blank id leaves the labels unset.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    // int.Parse throws FormatException for a non-numeric id such as "abc", so only
                    // plain integers reach ShowInfo.
                    ShowInfo(int.Parse(id));
                }
            }
		}
        #region  显示详细信息
		private void ShowInfo(int id)
		{
           
			_welriLio_Base.BLL.T_intro bll=new _welriLio_Base.BLL.T_intro();
			_welriLio_Base.Model.T_intro model=bll.GetModel(id);
			this.lblid.Text=(model.id).ToString();
			this.lblbh.Text=model.bh;
			this.lblIntro_Bh.Text=model.Intro_Bh;
			this.lbladdtime.Text=model.addtime.ToString();
		}
		#endregion
	}
}
