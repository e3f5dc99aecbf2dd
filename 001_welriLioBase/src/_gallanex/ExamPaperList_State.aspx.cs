/*
 * Lists T_ExamClass rows from every database that shares the active database's class number and
 * binds them to DataGrid1. It builds one SELECT per database and joins them with UNION ALL. The
 * search text and dropdown choice are written to cookies on each load, and read back on the first
 * request, so they carry over to later visits. A grid command either deletes a row from the
 * database named in that row, or stores that database as the member's activedb and reloads the
 * parent frame. Paging, search and dropdown events all rebuild the grid through Load_Data.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio;
namespace _gallanex
{
	public class ExamPaperList_State : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DropDownList DDList1;
		protected System.Web.UI.WebControls.TextBox key;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();

		//方法：解密函数
		public string myfun(string str)
		{
			Class_welriLio helper = new Class_welriLio();
			string temp =  helper.Decrypt(str,"KEY_HERE" );
			helper.Dispose();
			return temp;
		}
		/// <summary>
		/// Looks up the class number of the active database, then reads every View_DBList row with
		/// that number. Each row adds one union branch over that database's T_ExamClass, and the
		/// union is bound to the grid.
		/// </summary>
		private void Load_Data() 
		{
			Class_welriLio helper = new Class_welriLio();
			string dbname =helper.GetActiveDB();
			System.Data.OleDb.OleDbConnection my_conn=new System.Data.OleDb.OleDbConnection(helper.Return_Conn());
			my_conn.Open();
			DataSet ds=new DataSet();
			
			// The cookies are set before the query runs, so Page_Load can restore the same filters
			// on the next non-postback request.
			Response.Cookies["_key"].Value=key.Text;
			Response.Cookies["DDList1"].Value=Server.UrlEncode(DDList1.SelectedValue);

			string strwhere="";
				
			// Each filter starts with " and ", so it can follow "where 1=1" in every union branch.
			// Single quotes are doubled, so a key of ab'c gives " and [name] like '%ab''c%'".
			if (key.Text.Trim()!="") 
			{
				strwhere=strwhere+" and [name] like '%"+key.Text.Replace("'","''")+"%'";
			}
				// Index 0 is taken as no filter.
				if(DDList1.SelectedIndex>0) 
				{
					strwhere=strwhere+" and [check] like '%"+DDList1.SelectedValue.Replace("'","''")+"%'";
				}
				// Users whose type is "用户" only see rows whose addren equals the session's
				// admin_name.
				if(helper.GetUserType()=="用户")  
				{
					strwhere=strwhere+" and addren='"+Convert.ToString(Session["admin_name"]).Replace("'","''")+"'";
				}
			// The class number of the active database decides which databases go into the union.
			string classbh=helper.SearchID(helper.Return_Conn(),"select classbh from View_DBList where dbname='"+Convert.ToString(dbname).Replace("'","''")+"'");
			string classname=helper.SearchID(helper.Return_Conn(),"select classname from View_DBList where dbname='"+Convert.ToString(dbname).Replace("'","''")+"'");
		
			string sql=" select * from View_DBList where classbh='"+Convert.ToString(classbh).Replace("'","''")+"'";

			OleDbDataAdapter my_da=new OleDbDataAdapter(sql,my_conn);
			ds.Clear();
			my_da.Fill(ds,"View_DBList");
			string temp_sql="";
				
			// Each database row adds a branch tagged with its dbname and kmname, and only the last
			// branch has no UNION ALL after it. For example, three rows give three branches joined
			// by two UNION ALL.
			for(int i=0;i<ds.Tables["View_DBList"].Rows.Count;i++)
			{
				string dbname1=ds.Tables["View_DBList"].Rows[i]["dbname"].ToString();
				string kmname=ds.Tables["View_DBList"].Rows[i]["kmname"].ToString();

				temp_sql=temp_sql+" select   * ,'"+dbname1.Replace("'","''")+"' AS dbname,'"+kmname.Replace("'","''")+"' AS kmname from  ["+helper.Return_dir(dbname1)+"].T_ExamClass  where 1=1 "+strwhere;

				if (i<(ds.Tables["View_DBList"].Rows.Count-1))
				{
					temp_sql=temp_sql+" UNION ALL  ";
				}
			}
			// The outer ORDER BY sets the final order: by database, then showsort descending.
			temp_sql="select * from ("+temp_sql+") as  temp_table    order by dbname,showsort desc";
			
			// With no matching databases, temp_sql holds no branches, so no query runs and the
			// grid is not rebound.
			if (ds.Tables["View_DBList"].Rows.Count>0)
			{
				helper.select(helper.Return_Conn(),temp_sql,DataGrid1); 
			}

			DataGrid1.Height = Unit.Empty;

			helper.Dispose();

			my_conn.Dispose();
			ds.Dispose();
			my_da.Dispose();
		}
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack) 
			{
					
				// The saved filters are restored before the first Load_Data, so the first query
				// already uses them.
				if(Request.Cookies["_key"]!=null)
					key.Text = Request.Cookies["_key"].Value;
				if(Request.Cookies["DDList1"]!=null)
					DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);
					// This call is outside both ifs, so it runs on every non-postback request,
					// whether or not any cookie exists.
					Load_Data();
			}
		}

		protected void DataGrid1_EditOpenCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
	
		}
        /// <summary>
        /// Writes dbname into the current member's activedb, then emits script that reloads the
        /// parent window's contents frame so it picks up the new database.
        /// </summary>
        void setdb(string dbname)
        {
            Class_welriLio helper = new Class_welriLio();
            helper.Execsql(helper.Return_Conn(), "update T_member set activedb='" + dbname.Replace("'", "''") + "' where bh='" + Convert.ToString(Session["admin_name"]).Replace("'", "''") + "'");
            helper.Dispose();
            Response.Write("<script language='javascript'>window.parent.contents.location.reload();</script>");
        }
        /// <summary>
        /// Reads the check status from cell 3 and the database name from cell 4, so it depends on
        /// the grid's column order. The delete runs against that row's own database, using the
        /// grid's data key as id.
        /// </summary>
        protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string  check= DataGrid1.Items[e.Item.ItemIndex].Cells[3].Text.ToString();
			object id=DataGrid1.DataKeys[e.Item.ItemIndex];
			Class_welriLio helper = new Class_welriLio();
			// A row whose check is "已审核" can only be deleted by the "超级管理员" user type.
			if (check!="已审核" ||helper.GetUserType()=="超级管理员") 
			{
				string dbname =DataGrid1.Items[e.Item.ItemIndex].Cells[4].Text.ToString();
				using (OleDbConnection del_conn = new OleDbConnection(helper.Return_Conn(dbname)))
				{
					OleDbCommand del_cmd = new OleDbCommand("delete from T_ExamClass where id=?", del_conn);
					del_cmd.Parameters.AddWithValue("?", id);
					del_conn.Open();
					del_cmd.ExecuteNonQuery();
				}
				helper.Dispose();
				
				Response.Write ("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
			}
			else
			{
				helper.Dispose();

                Response.Write("<script language='javascript'>alert('已审核 不能删除！');</script>");

                Response.Write ("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
				// Ends the response at once, so nothing after the script is rendered.
				Response.End();
			}
		}
		protected void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}

		/// <summary>
		/// Only the check_ok_Button command does anything here, and it makes the row's database the
		/// active one.
		/// </summary>
		protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//e.item.itemtype="selectitem"则当前索引大于0。e.item.ItemIndex 选中行的序号,我们通过e.item.ItemIndex可以进行  进一步的操作
			
			if (e.Item.ItemIndex < 0) return; //For Header and Pager and Footer etc

			string PaperName = DataGrid1.Items[e.Item.ItemIndex].Cells[1].Text.ToString(); 
			string dbname = DataGrid1.Items[e.Item.ItemIndex].Cells[4].Text.ToString();

			string PageName=HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments .Length-1];

			if (e.CommandName == "check_ok_Button")
			{
                setdb(dbname);
			}
		}

		protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			
			Response.Redirect("ExamPaperList.aspx");
		}

		protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// A negative index is ignored, and the current page stays as it is.
			if(e.NewPageIndex>=0)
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

		 
		protected void state_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Load_Data();
		}

		
	}
}
