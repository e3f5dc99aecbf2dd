/*
 * Validates the five text boxes, builds a T_SysSet model from them and stores it through the BLL,
 * then closes the browser window. All validation messages are collected first and shown together
 * in one message.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace _welriLio_Base.Web.T_SysSet
{
	/// <summary>
	/// Add 的摘要说明。
	/// </summary>
	public class Add : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtbh;
		protected System.Web.UI.WebControls.TextBox txtname;
		protected System.Web.UI.WebControls.TextBox txtrl;
		protected System.Web.UI.WebControls.TextBox txtsort;
		protected System.Web.UI.WebControls.TextBox txtgroup;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnCancel;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected void btnAdd_Click(object sender, System.EventArgs e)
		{

			string strErr="";
			if(txtbh.Text == "")
			{
				// The doubled backslash keeps a literal backslash-n in the text, which works as a
				// line-break escape once it lands inside a script string.
				strErr+="bh不能为空！\\n";	
			}
			if(txtname.Text == "")
			{
				strErr+="name不能为空！\\n";	
			}
			if(txtrl.Text == "")
			{
				strErr+="rl不能为空！\\n";	
			}
			if(!LTP.Common.PageValidate.IsNumber(txtsort.Text))
			{
				strErr+="sort不是数字！\\n";	
			}
			if(txtgroup.Text == "")
			{
				strErr+="group不能为空！\\n";	
			}
			
			if(strErr!="")
			{
				LTP.Common.MessageBox.Show(this,strErr);
				return;
			}
			string bh=txtbh.Text;
			string name=txtname.Text;
			string rl=txtrl.Text;
			// sort is parsed only after the IsNumber check above has passed.
			int sort=int.Parse(txtsort.Text);
			string group=txtgroup.Text;
			

			
			_welriLio_Base.Model.T_SysSet model=new _welriLio_Base.Model.T_SysSet();
			model.id=0;
			model.bh=bh;
			model.name=name;
			model.rl=rl;
			model.sort=sort;
			model.group=group;
			
			_welriLio_Base.BLL.T_SysSet bll=new _welriLio_Base.BLL.T_SysSet();
			bll.Add(model);

			// Closes the window after saving; cancel does the same without saving.
			Response.Write("<script language=javascript>window.close();</SCRIPT>");
		}

		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script language=javascript>window.close();</SCRIPT>");
		}

	}
}
