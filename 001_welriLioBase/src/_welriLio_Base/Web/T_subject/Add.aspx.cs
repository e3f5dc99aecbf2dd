/*
 * Creates a T_subject record together with its own database file copied from ../../db/demo.asax.
 * On first load it proposes the next id and derives the bh code and file name from it. On add it
 * checks the fields, stores the record with RCount 0 and copies the template under the chosen
 * name, using the same KM plus four-digit naming as BatchCreateDB.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace _welriLio_Base.Web.T_subject
{
	/// <summary>
	/// Add 的摘要说明。
	/// </summary>
	public class Add : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label txtid;
		protected System.Web.UI.WebControls.TextBox txtbh;
		protected System.Web.UI.WebControls.TextBox txtname;
		protected System.Web.UI.WebControls.TextBox txtdbname;
		protected System.Web.UI.WebControls.DropDownList txtshow;
		protected System.Web.UI.WebControls.TextBox txtFilePath;
		protected System.Web.UI.WebControls.TextBox txttopbh;
		protected System.Web.UI.WebControls.TextBox txttopname;
		protected System.Web.UI.WebControls.Button btnOpen;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnCancel;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				ShowInfo();
			}
		}

		private void ShowInfo()
		{ 
			_welriLio_Base.BLL.T_subject bll = new _welriLio_Base.BLL.T_subject();
			DataSet ds = new DataSet();
			ds = bll.GetList("1=1 order by id desc");
			// Rows come ordered by id descending, so row 0 holds the largest id; an empty table
			// counts as 0, giving 1 as the first proposed id.
			int lastId = ds.Tables[0].Rows.Count > 0 ? int.Parse(ds.Tables[0].Rows[0]["id"].ToString()) : 0;
			txtid.Text=Convert.ToString(lastId+1);
            string tempid="0000"+txtid.Text.Trim();//得到6位英文和数字混合
            // The code is the last four characters of the zero-padded id: id 7 gives 00007, then
            // 0007, so bh is KM0007 and dbname KM0007.asax. Ids above 9999 keep only their last
            // four digits.
            txtbh.Text="KM" + tempid.Substring(tempid.Length - 4, 4);
            txtdbname.Text = txtbh.Text + ".asax";
		}

        protected void btnAdd_Click(object sender, System.EventArgs e)
		{
			string strErr="";
			if(txtbh.Text == "")
			{
				strErr+="bh不能为空！\\n";	
			}
			if(txtname.Text == "")
			{
				strErr+="name不能为空！\\n";	
			}
			// dbname checks stop at the first failure. It must not be empty. It must be a bare
			// file name, which GetFileName leaves unchanged, so it has no folder part, and it must
			// not consist only of dots. Finally, it must not already exist under ../../db.
			if(txtdbname.Text == "")
			{
				strErr+="dbname不能为空！\\n";	
			}
			else if(System.IO.Path.GetFileName(txtdbname.Text.Trim()) != txtdbname.Text.Trim() || txtdbname.Text.Trim().Trim('.') == "")
			{
				strErr+="dbname无效！\\n";	
			}
			else if(System.IO.File.Exists(Server.MapPath("../../db/" + txtdbname.Text.Trim())))
			{
				strErr+="dbname已存在！\\n";	
			}
			// txtshow is a DropDownList, so Text is its selected value, the same value int.Parse
			// reads below.
			if(!LTP.Common.PageValidate.IsNumber(txtshow.Text))
			{
				strErr+="show不是数字！\\n";	
			}
			
			if(strErr!="")
			{
				LTP.Common.MessageBox.Show(this,strErr);
				return;
			}
			string bh=txtbh.Text;
			string name=txtname.Text;
			string dbname=txtdbname.Text;
			int show=int.Parse(txtshow.SelectedValue.ToString());
			string topbh=txttopbh.Text;
			string filepath=txtFilePath.Text;
			

			
			_welriLio_Base.Model.T_subject model=new _welriLio_Base.Model.T_subject();
			model.bh=bh;
			model.name=name;
			model.dbname=dbname;
			model.show=show;
			model.topbh=topbh;
			model.filepath=filepath;
            model.RCount = 0;
            _welriLio_Base.BLL.T_subject bll = new _welriLio_Base.BLL.T_subject();
			// The record is added before the file is copied, so a failed copy leaves the record in
			// place without its file.
			bll.Add(model);
            //从模版库中新导入演示库

            string  sourceFrom="../../db/demo.asax";
            string  destFrom="../../db/" + txtdbname.Text.Trim();
            // Overwrite is true here, but the exists check above already turned away names whose
            // file is present.
            System.IO.File.Copy(Server.MapPath(sourceFrom), Server.MapPath(destFrom), true);
           
			// Closes the window after saving; cancel closes it without saving.
			Response.Write("<script language=javascript>window.close();</SCRIPT>");
		}

		
		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script language=javascript>window.close();</SCRIPT>");
		}

	}
}
