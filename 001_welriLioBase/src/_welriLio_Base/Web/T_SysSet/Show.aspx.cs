/*
 * Shows one T_SysSet record, looked up through the id request parameter, in read-only labels.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace _welriLio_Base.Web.T_SysSet
{
	public class Show : System.Web.UI.Page
	{
		protected Label lblid;
		protected Label lblbh;
		protected Label lblname;
		protected Label lblrl;
		protected Label lblsort;
		protected Label lblgroup;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				// Request.Params searches the query string, form, cookies and server variables. A
				// missing or blank id leaves every label at its markup value.
				if(this.Request.Params["id"]!=null && this.Request.Params["id"].Trim()!="")
				{
					string id=this.Request.Params["id"];
					ShowInfo(id);
				}
			}
		}
		
		private void ShowInfo(string bh)
		{
			_welriLio_Base.BLL.T_SysSet bll=new _welriLio_Base.BLL.T_SysSet();
			// The id value is passed to GetModel as its bh argument, and each label receives one
			// property of the returned model.
			_welriLio_Base.Model.T_SysSet model=bll.GetModel(bh);
			this.lblid.Text=model.id.ToString();
			this.lblbh.Text=model.bh;
			this.lblname.Text=model.name;
			this.lblrl.Text=model.rl;
			this.lblsort.Text=model.sort.ToString();
			this.lblgroup.Text=model.group;			
		}
	}
}
