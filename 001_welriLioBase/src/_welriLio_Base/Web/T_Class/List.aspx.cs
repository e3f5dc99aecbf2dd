/*
 * Lists T_Class rows in DataGrid1, newest id first, and lets the user add, edit or delete them.
 * Add and edit open Add.aspx or Modify.aspx in a modal dialog and reload the page afterwards.
 * Delete acts on every checked row, and each action reads the row id from the grid's second cell.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio_Base.DBUtility;//Please add references

namespace _welriLio_Base.Web.T_Class
{
	/// <summary>
	/// List 的摘要说明。
	/// </summary>
	public class List : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				 ShowInfo();
			}
		}

		/// <summary>
		/// Passes a condition that matches every row and orders by id descending, so the newest
		/// class is on top.
		/// </summary>
		private void ShowInfo()
		{ 
			_welriLio_Base.BLL.T_Class bll = new _welriLio_Base.BLL.T_Class();
			DataSet ds = new DataSet();
			ds = bll.GetList("1=1 order by id desc");
			DataGrid1.DataSource=ds;//班级介绍
			DataGrid1.DataBind();
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			//添加
			string js="<SCRIPT language='javascript'> window.showModalDialog('Add.aspx','help','dialogWidth:660px;dialogHeight:350px;status:no;help:no;scroll:no;');window.location.href=document.URL;</SCRIPT>";
			// The script waits for the modal dialog to close, then reloads the page so the grid
			// shows the added row.
			ClientScript.RegisterStartupScript(this.GetType(), "SELF",js);
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			//修改
			foreach(DataGridItem   ItemX   in   DataGrid1.Items)  
			{ 
				CheckBox C1=(CheckBox)ItemX.FindControl("chkid");
				if (C1.Checked==true)	
				{
					// The id is read from the row's second cell, so the grid's column layout must
					// keep the id there.
					string ID   =   DataGrid1.Items[ItemX.ItemIndex].Cells[1].Text.ToString();
					string js="<SCRIPT language='javascript'> window.showModalDialog('Modify.aspx?id="+ID+"','help','dialogWidth:660px;dialogHeight:350px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>";
					// Every checked row registers under the same type and key NEW, and only the
					// first registration with a given key is kept, so only the first checked row
					// gets an edit dialog.
					ClientScript.RegisterStartupScript(this.GetType(), "NEW",js);
				}
			}

		}

		protected void Button3_Click(object sender, System.EventArgs e)
		{
			//删除
			foreach(DataGridItem   ItemX   in   DataGrid1.Items)  
			{ 
				CheckBox C1=(CheckBox)ItemX.FindControl("chkid");
				if (C1.Checked==true)	
				{
					string ID   =   DataGrid1.Items[ItemX.ItemIndex].Cells[1].Text.ToString();
					_welriLio_Base.BLL.T_Class bll = new _welriLio_Base.BLL.T_Class();
					// Every checked row is deleted, while the reload script is registered only
					// once under the key NEW, however many rows are removed.
					bll.Delete(ID);
					string js="<SCRIPT language='javascript'> window.location.href=document.URL; </SCRIPT>";
				    ClientScript.RegisterStartupScript(this.GetType(), "NEW",js);
				}
			}
			
		}

		protected void Button4_Click(object sender, System.EventArgs e)
		{
			//首页

			Response.Redirect("../dbmanage.aspx"); 
		}

	}
}
