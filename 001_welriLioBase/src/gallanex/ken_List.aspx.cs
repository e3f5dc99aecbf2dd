/*
 * Lists T_ken rows in a paged DataGrid and handles the row commands and buttons that delete, edit
 * or review them. Load_Data builds the query from the search box, which is remembered in the _key
 * cookie. For user type "用户" it also limits rows to those whose addren equals the session
 * admin_name. It rebinds the grid on first load, on search, on page change and on dropdown change.
 * Delete and edit are refused for rows whose state cell reads "已审核" unless the user type is
 * "超级管理员". Review requests go through check_state, which opens a modal dialog and then reloads the
 * page.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Security.Cryptography;
using _welriLio;

namespace gallanex
{
	/// <summary>
	/// ken_List 的摘要说明。
	/// </summary>
	public class Ken_List : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox key;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button2;

		
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Edit_Button = new Button();
		/// <summary>
		/// Decrypts str through a Class_welriLio instance using a fixed key, and disposes the
		/// helper before returning.
		/// </summary>
		public string myfun(string str)
		{
			Class_welriLio s = new Class_welriLio();
			string str_decode=s.Decrypt(str , "<DECRYPT_KEY>" );
			s.Dispose();
			return str_decode;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
		/// becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		private void Load_Data()
		{
			Class_welriLio s = new Class_welriLio();
			string DBstr=s.GetActiveDB();
			OleDbConnection Conn=new OleDbConnection(s.Return_Conn(DBstr));
			Conn.Open(); 
			
			
			string SQL;
			DataSet myDataSet =new DataSet();
			
			// Stores the raw search text so Page_Load can restore it into the box on the next
			// first visit.
			Response.Cookies["_key"].Value =this.key.Text;

			string key="";
			
			// A blank or whitespace-only keyword adds no filter; the "where 1=1" base lets every
			// optional clause start with " and".
			if (this.key.Text.Trim() != "") 
			{ 
				key=key+ " and [ken_name] like '%"+SqlQuote(this.key.Text)+"%'";
			}
            if (s.GetUserType() == "用户")
            {
                // Convert.ToString turns a missing session value into an empty string, so the
                // filter still gets a literal to match.
                key = key + " and addren='"+SqlQuote(Convert.ToString(Session["admin_name"]))+"'";
            }
			SQL=" select * from T_ken  where  1=1  " +key +"  order by id desc";
			
			
			OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(SQL,Conn);
			myDataSet.Clear();
			myDataAdapter.Fill(myDataSet,"T_ken");
			// Resets paging when the current page starts past the result set, e.g. PageSize 10,
			// page 3 gives 30, and with 25 rows 30 < 25 fails so the index returns to 0.
			if (DataGrid1.CurrentPageIndex * DataGrid1.PageSize < myDataSet.Tables["T_ken"].Rows.Count ) {} else {DataGrid1.CurrentPageIndex=0;}
			// Makes DataKeys[index] return the row's id, which the delete and item commands read.
			DataGrid1.DataKeyField = "id";
			DataGrid1.DataSource = myDataSet.Tables["T_ken"].DefaultView;
			DataGrid1.DataBind(); 
			this.DataGrid1.Height = 0;

            if (s.GetUserType() == "用户")
            {
                // Hides Button7, the bulk review button, for the "用户" user type.
                this.Button7.Visible = false;
            }

            s.Dispose();
			Conn.Dispose();
			myDataSet.Dispose();
			myDataAdapter.Dispose();
        }

        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button6;
        protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button7;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{   
				if(Request.Cookies["_key"] !=null)
					key.Text = Request.Cookies["_key"].Value;
				
				Load_Data();

			}
		}
		protected void DataGrid1_EditOpenCommand(Object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
				
		}
		/// <summary>
		/// Callers pass State already URL-encoded; the script reloads document.URL after the dialog
		/// closes so the grid shows the new state.
		/// </summary>
		private void check_state(string State,string id)
		{
			Response.Write("<SCRIPT language='javascript'> window.showModalDialog('ExamPaperList_Check.aspx?id="+id+"&State="+State+"','help','dialogWidth:360px;dialogHeight:250px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>");
		}
		protected void DataGrid1_DeleteCommand(Object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The state to compare with "已审核" is read from the second column's rendered text.
			string bh   = DataGrid1.Items[e.Item.ItemIndex].Cells[1].Text.ToString();
			string id=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			
			Class_welriLio s = new Class_welriLio();
			if ( bh!="已审核" || s.GetUserType()=="超级管理员")
			{
                string DBstr = s.GetActiveDB();
                // The key from DataKeys is concatenated into the delete as a bare number, not a
                // quoted literal.
                s.Execsql(s.Return_Conn(DBstr), "delete from T_ken where id=" + id);
                s.Dispose();
                Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
			}
			else
			{
				s.Dispose();
				Response.Write("<script language='javascript'>alert('已审核 不能删除！');</script>");
				Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
				// Ends the response so nothing else renders after the alert and redirect scripts.
				Response.End();				
			}
			
		}
		protected void DataGrid1_ItemCreated(Object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	   
		
		}
		protected void DataGrid1_ItemCommand(Object source,  System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{   
			// Header, footer and pager items have a negative ItemIndex and carry no data key.
			if (e.Item.ItemIndex < 0) return;
			
			string bh=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			
			string state   = DataGrid1.Items[e.Item.ItemIndex].Cells[3].Text.ToString();
			// The last URL segment, e.g. "ken_List.aspx" from "/gallanex/ken_List.aspx", is passed
			// so the edit page can return here.
			string url=System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length -1 ];
			if (e.CommandName == "Edit_Button" )
			{
				Class_welriLio s = new Class_welriLio();
				if ( state!="已审核" || s.GetUserType()=="超级管理员")
				{
					s.Dispose();
					Response.Redirect("ExamPaperEdit.aspx?id="+bh+ "&url="+url);
				}
				else
				{
					s.Dispose();
					Response.Write("<script language='javascript'>alert('已审核不能再修改！');</script>");
					Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
					Response.End();				
				
				}
			}
			// Opens the review dialog for this row's key with its state from the fourth column.
			if (e.CommandName == "check_ok_Button" )
			{
				check_state(Server.UrlEncode(state),bh);
			}
		}
		protected void DataGrid1_ItemDataBound(Object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{   
		}
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ken_Add.aspx");

		}
		protected void DataGrid1_PageIndexChanged(Object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// A negative index is ignored so the grid keeps its current page.
			if (e.NewPageIndex >= 0) 
				{
					DataGrid1.CurrentPageIndex=e.NewPageIndex;
					Load_Data();
				}
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		protected void DDList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		protected void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ExamPaperList_State.aspx");
		}

		/// <summary>
		/// Deletes every checked row by ken_id, taken from the third column and trimmed. Rows in
		/// state "已审核" are skipped with one alert each, unless the user is "超级管理员". The page
		/// reloads after the loop.
		/// </summary>
		protected void Button4_Click(object sender, System.EventArgs e)
		{
			CheckBox chk;
			ArrayList audit_list=new ArrayList();
			Class_welriLio s = new Class_welriLio();
			string DBstr=s.GetActiveDB();
			
			foreach(System.Web.UI.WebControls.DataGridItem gridrow in DataGrid1.Items)
			{   
				chk=(CheckBox)gridrow.FindControl("chkid");
				if(chk.Checked)
				{	
					string state   = DataGrid1.Items[gridrow.ItemIndex].Cells[1].Text.ToString();
					string id   = DataGrid1.Items[gridrow.ItemIndex].Cells[2].Text.ToString().Trim();
					string chkid=chk.Text;												
					// GetUserType is called again for each checked row.
					if ( state!="已审核" || s.GetUserType()=="超级管理员")
					{
						s.Execsql(s.Return_Conn(DBstr),"delete from T_ken where ken_id='"+ SqlQuote(id) +"'");
					}
					else
					{
						Response.Write("<script language='javascript'>alert('编号："+id+" 已审核 不能删除！');</script>");
					}
				}
			}
			s.Dispose();
			Response.Write("<script language='javascript'>self.location.href='ken_List.aspx'</script>");



			
		}

		protected void Button5_Click(object sender, System.EventArgs e)
		{
			CheckBox chk; 
			string Url=System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length -1 ];

			foreach(System.Web.UI.WebControls.DataGridItem gridrow in DataGrid1.Items)
			{   
				chk=(CheckBox)gridrow.FindControl("chkid");
				if(chk.Checked)
				{	
					string state   = DataGrid1.Items[gridrow.ItemIndex].Cells[1].Text.ToString();
					string id   = DataGrid1.Items[gridrow.ItemIndex].Cells[2].Text.ToString();
					string chkid=chk.Text;
					// Response.Redirect ends the request, so only the first checked row is used.
					Response.Redirect("ExamPaperStyle.aspx?bh="+ id );
				}
			}

		}

		protected void Button6_Click(object sender, System.EventArgs e)
		{
			CheckBox chk;
			string Url=System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length -1 ];
			foreach(System.Web.UI.WebControls.DataGridItem gridrow in DataGrid1.Items)
			{   
				chk=(CheckBox)gridrow.FindControl("chkid");
				if(chk.Checked)
				{	
					string state   = DataGrid1.Items[gridrow.ItemIndex].Cells[1].Text.ToString();
					string id   = DataGrid1.Items[gridrow.ItemIndex].Cells[2].Text.ToString();
					string chkid=chk.Text;
					Class_welriLio s = new Class_welriLio();
					string userid=s.GetUserType();
					s.Dispose();
					if (state!="已审核" || userid=="超级管理员")
					{
						// Passes the checkbox Text as the id, not the third-column value; as with
						// Button5, the redirect stops at the first checked row.
						Response.Redirect("ken_Edit.aspx?id="+chkid+"&url="+Url);
					}
					else
					{
						Response.Write("<script language='javascript'>alert('编号："+id+" 已审核 不能再修改！');</script>");
						Response.Write("<script language='javascript'>self.location.href='ken_List.aspx'</script>");
						Response.End();				
					}
				}
			}

		}

		protected void Button7_Click(object sender, System.EventArgs e)
		{
			CheckBox chk;
			string Url=System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length -1 ];

			foreach(System.Web.UI.WebControls.DataGridItem gridrow in DataGrid1.Items)
			{   
				chk=(CheckBox)gridrow.FindControl("chkid");
				if(chk.Checked)
				{	
					string state   = DataGrid1.Items[gridrow.ItemIndex].Cells[1].Text.ToString();
					string id   = DataGrid1.Items[gridrow.ItemIndex].Cells[2].Text.ToString();
					string chkid=chk.Text;
					// Each checked row writes its own dialog-and-reload script into the response.
					check_state(Server.UrlEncode(state),chkid);
				}
			}
		}
	}
}
