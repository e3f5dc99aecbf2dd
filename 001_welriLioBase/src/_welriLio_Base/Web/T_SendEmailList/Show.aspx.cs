/*
 * Shows one T_SendEmailList record read-only. On the first GET, a non-blank id parameter is parsed
 * and each model field is copied into its matching lbl label.
 */
using System; 
using System.Web; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using _welriLio_Base.Model; 

namespace _welriLio_Base.Web.T_SendEmailList 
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
		_welriLio_Base.BLL.T_SendEmailList bll=new _welriLio_Base.BLL.T_SendEmailList();
		_welriLio_Base.Model.T_SendEmailList model=bll.GetModel(id);

		lblid.Text=model.id.ToString();
		lblemail.Text=model.email; 
		lblTel.Text=model.Tel; 
		lbladdress.Text=model.address; 
		lblQx.Text=model.Qx; 
		// Date and numeric fields go through ToString, so their text follows the server's current
		// culture; string fields are assigned directly.
		lblLastlogin.Text=model.Lastlogin.ToString();
		lblMark.Text=model.Mark; 
		lblActiveDB.Text=model.ActiveDB; 
		lbladdtime.Text=model.addtime.ToString();
		lblIntegral.Text=model.Integral.ToString();
		lblpopedom.Text=model.popedom; 
		lblBh.Text=model.Bh; 
		lblscore.Text=model.score.ToString();
		lblexamcount.Text=model.examcount.ToString();
		lblpaymode.Text=model.paymode; 
		lblpayaddress.Text=model.payaddress; 
		lblpaypost.Text=model.paypost; 
		lblpayname.Text=model.payname; 
		lblpaystart.Text=model.paystart; 
		lblendtime.Text=model.endtime.ToString();
		lblName.Text=model.Name; 
		lblRealName.Text=model.RealName; 
		lblsex.Text=model.sex; 
		lblPwd.Text=model.Pwd; 
		lblzj_type.Text=model.zj_type; 
		lblzj_bh.Text=model.zj_bh; 
		lblqq.Text=model.qq; 		
		}
		#endregion ShowInfo
 
	} 

} 
