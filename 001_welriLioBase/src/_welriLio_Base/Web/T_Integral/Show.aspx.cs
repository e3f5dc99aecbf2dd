/*
 * Shows one T_Integral record read-only. On the first GET, a non-blank id parameter is parsed and
 * the model's fields are copied into labels.
 */
using System; 
using System.Web; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using _welriLio_Base.Model; 

namespace _welriLio_Base.Web.T_Integral 
{ 
	public partial class Show : System.Web.UI.Page 
	{ 
		protected void Page_Load(object sender, EventArgs e) 
		{ 
			if (!Page.IsPostBack) 
			{ 
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != string.Empty) 
				{ 
					string id = Request.Params["id"]; 
					// A non-numeric id makes int.Parse throw; a missing or blank id leaves every
					// label empty.
					ShowInfo(int.Parse(id));
				} 
			} 
		} 

				#region ShowInfo
		private void ShowInfo(int id)
		{
		_welriLio_Base.BLL.T_Integral bll=new _welriLio_Base.BLL.T_Integral();
		_welriLio_Base.Model.T_Integral model=bll.GetModel(id);

		lblid.Text=model.id.ToString();
		lblbh.Text=model.bh; 
		lblintegral.Text=model.integral.ToString();
		lbladdtime.Text=model.addtime.ToString();
		lblreason.Text=model.reason; 
		}
		#endregion ShowInfo
 
	} 
} 
