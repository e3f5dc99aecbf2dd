/*
 * Shows one menu record read-only in sixteen labels. On the first request, Page_Load passes the id
 * query parameter to ShowInfo, which looks the record up by its English value and copies each
 * field into its label, converting the numeric ones with ToString.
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
namespace _welriLio_Base.Web.T_menu
{
   public class Show : Page
	{
        protected Label lblid;
        protected Label lbltarget;
        protected Label lblAdd1;
        protected Label lblAdd2;
        protected Label lblAdd3;
        protected Label lblAdd4;
        protected Label lblAdd5;
        protected Label lblAdd6;
        protected Label lblShowSort;
        protected Label lblEnglish;
        protected Label lblChinese;
        protected Label lblLevel;
        protected Label lblTopLevel;
        protected Label lblFilename;
        protected Label lblUse;
        protected Label lblOutspread;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
            if (!Page.IsPostBack) 
            {

				if(Request.Params["id"]!=null && Request.Params["id"].Trim()!="")
				{
                    string id=Request.Params["id"];
                    // The query value named id is used as the English key, not as the numeric id
                    // shown in lblid.
                    ShowInfo(id);
				}
			}
		}
			
		#region 赋值操作
		/// <summary>
		/// The parameter is passed to GetModel as a string, so the lookup is by English text and
		/// not by number.
		/// </summary>
		private void ShowInfo(string English)
		{
			_welriLio_Base.BLL.T_menu bll=new _welriLio_Base.BLL.T_menu();
			_welriLio_Base.Model.T_menu model=bll.GetModel(English);
			
            // Only id, Add3, Add4 and ShowSort need ToString; the other fields are assigned as
            // strings directly.
            this.lblid.Text=model.id.ToString();
            this.lbltarget.Text=model.target;
            this.lblAdd1.Text=model.Add1;
            this.lblAdd2.Text=model.Add2;
            this.lblAdd3.Text=model.Add3.ToString();
            this.lblAdd4.Text=model.Add4.ToString();
            this.lblAdd5.Text=model.Add5;
            this.lblAdd6.Text=model.Add6;
            this.lblShowSort.Text=model.ShowSort.ToString();
            this.lblEnglish.Text=model.English;
            this.lblChinese.Text=model.Chinese;
            this.lblLevel.Text=model.Level;
            this.lblTopLevel.Text=model.TopLevel;
            this.lblFilename.Text=model.Filename;
            this.lblUse.Text=model.Use;
            this.lblOutspread.Text=model.Outspread;
		}
		#endregion

	}
}
