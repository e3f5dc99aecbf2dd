/*
 * Lists the reading-option questions for one option id and lets the user add, edit or delete them.
 * Page_Load keeps the optionid query value in session and the url query value in a cookie.
 * Load_Data then fills the grid with the rows for that session id, newest first. Delete and edit
 * first look up the review status of the parent question_read row and stop ordinary users once it
 * is reviewed. Button3_Click goes back to the url held in the cookie.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio;

namespace gallanex
{
	public class TK_add_ReadOption_select : _welriLio.MyBasePage
	{
		
		

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		/// <summary>
		/// Decrypts a stored question with the same fixed key TK_add_ReadOption encrypts with. Any
		/// decryption failure becomes a fixed error message instead of an exception, so the caller
		/// gets text in either case.
		/// </summary>
		public string myfun(string str)
		{
			Class_welriLio M_Class=new Class_welriLio();
			string strDecrypt="";
			try{
				strDecrypt=M_Class.Decrypt(str,"CHANGEME");
			}
			catch{
				strDecrypt="题目读取出现异常，请检查是否包含非法字符！"; 
			}
			finally{
				M_Class.Dispose();
			}
			return(strDecrypt);
		}

		
		private void Load_Data()
		{
			Class_welriLio MS=new Class_welriLio();
			string activeDB = MS.GetActiveDB();
			string Conn;
			Conn=MS.Return_Conn(activeDB);
			OleDbConnection myConn=new OleDbConnection(Conn);
			myConn.Open();
			DataSet myDataSet=new DataSet();
			string strwhere="";

			// Convert.ToInt32 turns the id into a number before it is joined into the SQL, so a
			// non-numeric session value throws here.
			string optionid=Session["optionid"].ToString();
			strwhere+=" and a.optionid= "+Convert.ToInt32(optionid);
			string strSql=" select a.id,a.question,a.a,a.b,a.c,a.d,a.e,a.f,a.answer,a.reason,a.addtime,a.score,a.optionid  from question_ReadOption a where  1=1 "+strwhere+"   order by a.id desc";
			OleDbDataAdapter myDataAdapter=new OleDbDataAdapter(strSql,myConn);
			myDataSet.Clear();
			myDataAdapter.Fill(myDataSet,"question_ReadOption");
			// When all rows fit on one page, the page index goes back to 0, so an index left over
			// from a larger result cannot point past the data.
			if(myDataSet.Tables["question_ReadOption"].Rows.Count<=DataGrid1.PageSize)
			{
				DataGrid1.CurrentPageIndex=0;
			}
			// Delete and edit read the row id through DataKeys, which depends on this key field.
			DataGrid1.DataKeyField = "id";
			DataGrid1.DataSource=myDataSet.Tables["question_ReadOption"].DefaultView;
			DataGrid1.DataBind();
			DataGrid1.Height=0;
			MS.Dispose();
			myConn.Dispose();
			myDataSet.Dispose();
			myDataAdapter.Dispose();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Query values are only read on the first request; postbacks reuse the values
				// already held in session and in the cookie.
				if (Request.QueryString["url"]!=null)
				{
					Response.Cookies["url"].Value = Request.QueryString["url"].ToString();
				}
				if (Request.QueryString["optionid"]!=null)
				{
					Session["optionid"]=Request.QueryString["optionid"].ToString();
				}
				Load_Data();
			}
		}

		protected void DataGrid1_EditOpenCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		}

		protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Maps the clicked row's index to its id through DataKeys.
			string idv=DataGrid1.DataKeys[(int)e.Item.ItemIndex].ToString();

            //读取试题状态，如果已经审核，则用户不能再删
            Class_welriLio M_Class = new Class_welriLio();
            string activeDB = M_Class.GetActiveDB();
            // The review status comes from the question_read row that shares this option's
            // optionid, so all options under a reviewed parent are locked together.
            string Check = M_Class.SearchID(M_Class.Return_Conn(activeDB), "SELECT [check] from question_read where optionid=(select optionid from question_ReadOption where id= " + idv + ")");
            string usertype = M_Class.GetUserType();

            // Only the ordinary user type is blocked; any other user type deletes whatever the
            // status. Response.End stops the request, so the delete below does not run.
            if (usertype == "用户")
            {
                if (Check == "已审核")
                {
                    Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='TK_add_ReadOption_select.aspx'</script>");
                    Response.End();
                }
            }

			M_Class.Execsql(M_Class.Return_Conn(activeDB),"delete from question_ReadOption where id="+idv.ToString());
			M_Class.Dispose();
			Response.Write("<script language='javascript'>alert('删除成功！');</script>");
			Response.Write("<script language='javascript'>self.location.href='TK_add_ReadOption_select.aspx'</script>");
		}

		protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
		{
            
		}

		//----------start 单击编辑
		protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if( e.CommandName=="Edit_Button" )
			{
				string idv=(DataGrid1.DataKeys[(int)e.Item.ItemIndex]).ToString();

                //读取试题状态，如果已经审核，则不能再修改
                Class_welriLio M_Class1 = new Class_welriLio();
                string activeDB = M_Class1.GetActiveDB();
                string Check = M_Class1.SearchID(M_Class1.Return_Conn(activeDB), "SELECT [check] from question_read where optionid=(select optionid from question_ReadOption where id= " + idv + ")");
                string usertype = M_Class1.GetUserType();
                M_Class1.Dispose();
                // Same rule as delete: ordinary users cannot edit once the parent question is
                // reviewed.
                if (usertype == "用户")
                {
                    if (Check == "已审核")
                    {
                        Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
                        Response.Write("<script language='javascript'>self.location.href='TK_add_ReadOption_select.aspx'</script>");
                        Response.End();
                    }
                }

				// The current page's file name is passed as url so the edit page can return here.
				string url=HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length-1];
				Response.Redirect("TK_edit_ReadOption.aspx?id="+idv+"&url="+url);
				
			}
		}
		//------------end

		protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Attaches a browser confirm to the first cell; cancelling the confirm stops the
			// click.
			e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
		}
	

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("TK_add_ReadOption.aspx");
		}

		protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Negative indexes are ignored; otherwise Load_Data rebinds the grid at the new page.
			if(e.NewPageIndex>=0)
			{
				DataGrid1.CurrentPageIndex=e.NewPageIndex;
				this.Load_Data();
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
			string url=Request.Cookies["url"].Value.ToString();
			// Follows the cookie url only when it parses as relative, does not begin with // and
			// contains no backslash; otherwise the click does nothing.
			if (Uri.IsWellFormedUriString(url, UriKind.Relative) && !url.StartsWith("//") && url.IndexOf('\\') < 0)
			{
				Response.Redirect(url);
			}
		}
	}
}
