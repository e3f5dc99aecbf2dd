/*
 * On first load, parses the id query parameter and shows the matching cash-application record.
 * ShowInfo gets the model from the BLL's GetModel and copies each field into its label, converting
 * numbers and times with ToString. A non-numeric id makes int.Parse throw a FormatException. A
 * missing or blank id leaves every label empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;
using System.Data.OleDb;
namespace _welriLio_Base.Web.T_ApplyCash
{
	/// <summary>
	/// 显示页
	/// </summary>
	public class Show : System.Web.UI.Page
	{
        protected Label lblID;
        protected Label lblbh;
        protected Label lblcash;
        protected Label lblIntegral;
        protected Label lblMark;
        protected Label lbladdtime;
        protected Label lblupdatebh;
        protected Label lblupdatetime;

		/// <summary>
		/// Only the first request loads data; postbacks keep the label values from view state.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			 
			// 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id =Request.Params["id"];
                    ShowInfo(int.Parse(id));
                }
            }
		}
		
		#region  显示信息
        private void ShowInfo(int ID )
        {
            _welriLio_Base.BLL.T_ApplyCash bll = new _welriLio_Base.BLL.T_ApplyCash();
            _welriLio_Base.Model.T_ApplyCash model = bll.GetModel(ID);
            this.lblID.Text = model.ID.ToString();
            this.lblbh.Text = model.bh;
            this.lblcash.Text = model.cash.ToString();
            this.lblIntegral.Text = model.Integral.ToString();
            this.lblMark.Text = model.Mark;
            this.lbladdtime.Text = model.addtime.ToString();
            this.lblupdatebh.Text = model.updatebh;
            this.lblupdatetime.Text = model.updatetime.ToString();
        }
        #endregion
    }
}
