/*
 * Edits one T_EmailList record. The first GET loads the record named by the id parameter into two
 * text boxes. btnAdd_Click validates those boxes and saves them through the BLL Update call.
 */
using System; 
using System.Web; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using LTP.Common; 
using _welriLio_Base.Model; 

namespace _welriLio_Base.Web.T_EmailList 
{ 
	public partial class Modify : System.Web.UI.Page 
	{ 
		protected void Page_Load(object sender, EventArgs e) 
		{ 
			if (!Page.IsPostBack) 
			{ 
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != string.Empty) 
				{ 
					string id = Request.Params["id"]; 
					// int.Parse throws on a non-numeric id; a missing or blank id leaves the boxes
					// empty.
					ShowInfo(int.Parse(id));
				} 
			} 
		} 
				#region ShowInfo
		private void ShowInfo(int id)
		{
		_welriLio_Base.BLL.T_EmailList bll=new _welriLio_Base.BLL.T_EmailList();
		_welriLio_Base.Model.T_EmailList model=bll.GetModel(id);
		txtid.Text=model.id.ToString();
		txtEmail.Text=model.Email; 
		}
		#endregion ShowInfo
		
		#region btnAdd_Click
		protected void btnAdd_Click(object sender, EventArgs e)
		{
			string strErr="";
			if(!PageValidate.IsNumber(txtid.Text))
			{ strErr+="id不是数字！\\n";	}
			if(this.txtEmail.Text=="")
			{ strErr+="Email不能为空！\\n";	}

			if(strErr!="")
			{
				MessageBox.Show(this,strErr);
				return;
			}
		// The saved id is whatever txtid holds, not the query-string id, so the update targets the
		// row that number names.
		int id=int.Parse(this.txtid.Text);
		string Email=this.txtEmail.Text;

		_welriLio_Base.Model.T_EmailList model=new _welriLio_Base.Model.T_EmailList();
		model.id=id;
		model.Email=Email;

		_welriLio_Base.BLL.T_EmailList bll=new _welriLio_Base.BLL.T_EmailList();
		bll.Update(model);
		}
		#endregion  btnAdd_Click


	} 
} 
