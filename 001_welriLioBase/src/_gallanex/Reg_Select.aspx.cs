/*
 * Lists members in a paged grid filtered by a search key, with delete, edit, Excel export and
 * navigation actions. Load_Data is the one place that queries and binds; Page_Load, the search
 * button, the pager and the sort list set grid state first and then call it. The search key and
 * sort column are kept in the tempsql and orderby cookies: Load_Data writes them and the first
 * page load reads them back. The export reuses Load_Data with paging off and renders the bound
 * grid as the response body.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace _gallanex
{
	public class Reg_Select : MyBasePage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DropDownList orderby;
		protected System.Web.UI.WebControls.TextBox key;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		/// <summary>
		/// Returns str decrypted by Class_welriLio.Decrypt with this page's fixed key; a new helper
		/// is created and disposed on each call.
		/// </summary>
		public string myfun(string str)
		{
			Class_welriLio a_welriLio=new Class_welriLio();
			string s=a_welriLio.Decrypt(str,"YOURKEY2");
			a_welriLio.Dispose ();
			return s;
		}
		/// <summary>
		/// Queries members whose bh, name or email contains the search key, sorts them and binds
		/// the grid. The key and sort column go into cookies before the query, so a later first
		/// visit restores them.
		/// </summary>
		private void Load_Data()
		{
			Class_welriLio a_welriLio=new Class_welriLio();
            System.Data.OleDb.OleDbConnection MyConn = new System.Data.OleDb.OleDbConnection(a_welriLio.Return_Conn());
			MyConn.Open();
			System.Data.OleDb.OleDbDataAdapter da;
			System.Data.DataSet ds=new DataSet ();
			Response.Cookies["tempsql"].Value=key.Text.ToString();
			Response.Cookies["orderby"].Value=orderby.SelectedValue.ToString();
			// Doubling single quotes keeps the key inside the quoted SQL literals below; the
			// cookie keeps the raw text.
			string keyText=key.Text.Replace("'","''");
			string strsql;
			// InStr over LCase on both sides gives a case-insensitive substring test, so key "ab"
			// matches bh "xABy", and an empty key matches every row. The left join keeps members
			// with no matching subject and leaves their kmname null.
			strsql=" select a.*,b.name as kmname from T_member a left join T_subject b on(a.activedb=b.dbname) "
				+" where InStr(1,LCase(a.bh),LCase('"+keyText+"'),0)<>0 "
				+" or InStr(1,LCase(a.name),LCase('"+keyText+"'),0)<>0 "
				+" or InStr(1,LCase(a.email),LCase('"+keyText+"'),0)<>0 "
				+" order by "+orderby.SelectedValue.ToString()+" desc";
			da=new System.Data.OleDb.OleDbDataAdapter(strsql,MyConn);
			ds.Clear();
			da.Fill (ds,"T_member");
			// When all rows fit on one page (for example 7 rows with PageSize 10), the page index
			// is reset to 0 so that an index left from earlier paging can't point past the only
			// page. With more rows the current index is kept.
			if(ds.Tables["T_member"].Rows.Count>DataGrid1.PageSize);
			else DataGrid1.CurrentPageIndex=0;
			// The id column becomes the data key that the edit and delete handlers read.
			DataGrid1.DataKeyField="id";
			DataGrid1.DataSource =ds.Tables["T_member"].DefaultView;
			DataGrid1.DataBind();
			DataGrid1.Height=0;
			a_welriLio.Dispose ();
			MyConn.Dispose ();
			ds.Dispose ();
			da.Dispose();
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first request restores the saved search and binds; on postbacks the event
			// handlers rebind.
			if(!IsPostBack)
			{
				if(Request.Cookies["tempsql"]!=null)
				{
					key.Text=Request.Cookies["tempsql"].Value;
				}
				if(Request.Cookies["orderby"]!=null)
				{
					orderby.SelectedValue=Request.Cookies["orderby"].Value;
				}
				Load_Data();
			}
		}

		protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName=="Edit_Button")
			{
				// The row's id from DataKeys builds the query string for the edit page.
				string sID=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
				
				Response.Redirect  ("Reg_Use_Edit.aspx?id="+sID);
			}
		}

		protected void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// The delete confirmation is added to column 1 of every item, header and footer
			// included.
			e.Item.Cells[1].Attributes.Add("onclick", "return confirm('确定要删除吗？');");

			// Only data rows carry the photo link and the TeacherInFo label. The label text is
			// used as the URL of a modal dialog that opens on click.
			if ((e.Item.ItemType!=ListItemType.Header)&&(e.Item.ItemType!=ListItemType.Footer))
			{
				HyperLink linkbut=(HyperLink)e.Item.FindControl("Hyperlink_photo");
				string s=((Label)e.Item.FindControl("TeacherInFo")).Text;
				
				linkbut.Attributes.Add("onclick",
					"window.showModalDialog('"+s+"','help','dialogWidth:800px;dialogHeight:650px;status:no;help:no;scroll:yes;')") ;
				 
			}
		}

		protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// 删除个人数据
			string sID=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			// Deletes by the row's data key, then writes an alert script and a script that reloads
			// the page, so the grid is rebuilt without the row.
			Class_welriLio a_welriLio=new Class_welriLio();
			a_welriLio.Execsql(a_welriLio.Return_Conn(),"delete from T_member where id="+sID);
			Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            Response.Write(@"<script language='javascript'>self.location.href='Reg_Select.aspx'</script>");
			a_welriLio.Dispose ();
		}

		protected void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Starts a new search on page 0 before reloading, because the old index may exceed the new
		/// result's page count.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// 查询个人数据
			
			DataGrid1.CurrentPageIndex=0;
			Load_Data();
		}
		
		protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// 反向导航翻页器
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			// The index must be set before Load_Data, which binds whichever page the grid
			// currently points at.
			Load_Data();
		}

		protected void orderby_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		// Reloads with the new sort. The current page index is kept unless all rows fit on one
		// page.
		Load_Data();
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect ("sendemail_set.aspx");
		}

		/// <summary>
		/// Left empty so that RenderControl can render the grid outside the server form during
		/// export; the base check would throw otherwise.
		/// </summary>
		public override void VerifyRenderingInServerForm(Control control)
		{
		}

		/// <summary>
		/// Sends the control's rendered HTML as a gb2312-encoded attachment with an Excel content
		/// type, then ends the response, so nothing else from the page is written.
		/// </summary>
		private void ToExcel(System.Web.UI.Control ctl, string FileName)
		{
		    HttpContext.Current.Response.Charset="gb2312";
			HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
			HttpContext.Current.Response.ContentType="application/ms-excel";
			HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename="+FileName);
			ctl.Page.EnableViewState = false;
			System.IO.StringWriter stringWrite = new System.IO.StringWriter();
			System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite);
			ctl.RenderControl(htmlWrite);

			HttpContext.Current.Response.Write(stringWrite.ToString()); 
			HttpContext.Current.Response.End(); 
		}
		
		private void toExcelClk() 
		{ 
			// Paging is switched off before Load_Data so that every matching row, not just one
			// page, is bound and exported. The file name is the current time in yyyyMMddHHmmss
			// form.
			this.DataGrid1.AllowPaging = false; this.DataGrid1.AllowSorting = false; 
			this.Load_Data();
			this.ToExcel(this.DataGrid1,DateTime.Now.ToString("yyyyMMddHHmmss")+".xls");
			this.DataGrid1.AllowPaging = true; this.DataGrid1.AllowSorting = true; 
		}

		protected void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect ("sendemail.aspx");
		}

		protected void Button4_Click(object sender, System.EventArgs e)
		{
			toExcelClk();
		}

		protected void Button5_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("manage/batchreg.aspx");
		}
	}
}
