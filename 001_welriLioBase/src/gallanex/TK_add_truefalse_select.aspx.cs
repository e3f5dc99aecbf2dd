/*
 * Lists up to 100 true/false questions, newest first, with filters for exam class, knowledge item
 * and id. Page_Load fills both drop-downs with a blank first entry, restores the last filters from
 * cookies and loads the grid. Load_Data writes the current filters back to cookies, builds the
 * WHERE clause and binds the grid. Delete and edit are refused when the row's status cell reads
 * reviewed. The other buttons add a question or open DataIn.aspx for this table.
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
	public class TK_add_truefalse_select : _welriLio.MyBasePage
	{
		
		

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();
		protected System.Web.UI.WebControls.DropDownList examclass;
	
	
		protected System.Web.UI.WebControls.DropDownList ken;
	
		protected System.Web.UI.WebControls.DropDownList SearchType;
		protected System.Web.UI.WebControls.TextBox key;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		/// <summary>
		/// Decrypts a stored question with the fixed key used when questions are saved. On failure
		/// it returns a fixed error message, so callers always get a string.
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

            OleDbConnection myConn = new OleDbConnection(MS.Return_Conn(activeDB));
			myConn.Open();
			DataSet myDataSet=new DataSet();
			// Saving the filters here means every reload, from any handler, leaves behind the
			// cookies that Page_Load restores on the next visit.
			Response.Cookies["_key"].Value=key.Text;
			Response.Cookies["examclass"].Value=Server.UrlEncode(examclass.SelectedValue);
			Response.Cookies["ken"].Value=Server.UrlEncode(ken.SelectedValue);
			string strwhere="";



			// Index 0 is the blank entry inserted in Page_Load, so only a real choice adds a
			// filter. The ? placeholders are filled in the same order further down.
			if(examclass.SelectedIndex>0)
			{
				strwhere+=" and a.examclass = ?";
			}

			if(ken.SelectedIndex>0)
			{
				strwhere+=" and a.ken = ?";
			}

			int keyId;
			// The id key must parse as an integer, and the comparison operator comes from the
			// SearchType item text. For example, key 25 with the item ">" adds "and a.id > 25".
			// Text that does not parse adds 1=0, which gives an empty grid rather than an error.
			if (key.Text.Trim()!="")
			{
				if (int.TryParse(key.Text.Trim(), out keyId))
					strwhere+=" and a.id "+SearchType.SelectedItem.Text.Trim()+" "+keyId;
				else
					strwhere+=" and 1=0";
			}
	
			// top 100 caps the rows, so paging never goes beyond the 100 newest ids that match.
			string strSql=" select top 100 a.id,a.check,a.question,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score,a.diff  from ( ( question_TrueFalse a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1 "+strwhere+"    order by a.id desc";
			OleDbDataAdapter myDataAdapter=new OleDbDataAdapter(strSql,myConn);
			// OleDb binds by position, so examclass is added before ken, matching their order in
			// strwhere. Each parameter is added only when its placeholder was added.
			if(examclass.SelectedIndex>0)
			{
				myDataAdapter.SelectCommand.Parameters.Add("@examclass", System.Data.OleDb.OleDbType.VarChar, 20).Value=examclass.SelectedValue.Trim().ToString();
			}
			if(ken.SelectedIndex>0)
			{
				myDataAdapter.SelectCommand.Parameters.Add("@ken", System.Data.OleDb.OleDbType.VarChar, 10).Value=ken.SelectedValue.Trim().ToString();
			}
			myDataSet.Clear();
			myDataAdapter.Fill(myDataSet,"question_truefalse");
			// Resets to the first page when all rows fit on one page, or when the current page now
			// starts past the last row. For example, PageSize 10, 25 rows and index 3 gives 30 >=
			// 25, so the index becomes 0.
			if(myDataSet.Tables["question_truefalse"].Rows.Count<=DataGrid1.PageSize || DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=myDataSet.Tables["question_truefalse"].Rows.Count)
			{
				DataGrid1.CurrentPageIndex=0;
			}
			DataGrid1.DataKeyField = "id";
			DataGrid1.DataSource=myDataSet.Tables["question_truefalse"].DefaultView;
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
				// The id key is restored from its cookie before the lists are filled.
				if(Request.Cookies["_key"]!=null) key.Text=Request.Cookies["_key"].Value;
				Class_welriLio M_Class = new Class_welriLio();
                string activeDB = M_Class.GetActiveDB();

				string strwhere="";
				
                M_Class.combobox(M_Class.Return_Conn(activeDB), "select  bh,name from T_ExamClass where 1=1" + strwhere, examclass);
				// The blank first item stands for no filter, matching the SelectedIndex>0 checks
				// in Load_Data.
				examclass.Items.Insert(0,"");

                M_Class.combobox(M_Class.Return_Conn(activeDB), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + strwhere, ken);
				ken.Items.Insert(0,"");
				
			
				M_Class.Dispose();

				// Selections are restored only after the lists are filled, because SelectedValue
				// needs a matching item to exist.
				if(Request.Cookies["examclass"]!=null)
				{
					examclass.SelectedValue=Request.Cookies["examclass"].Value.ToString();
				}
			

				if(Request.Cookies["ken"]!=null)
				{
					ken.SelectedValue=Request.Cookies["ken"].Value.ToString();
				}
				
				Load_Data();
			}
		}

		protected void DataGrid1_EditOpenCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		}

		protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{

			// The status is read from the third cell of the clicked grid row, not from the
			// database, so this check depends on the grid's column layout. Response.End stops the
			// request before the delete when the cell reads reviewed.
			string Check=DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
			if (Check=="已审核")
			{
				Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
				Response.Write("<script language='javascript'>self.location.href='TK_add_truefalse_select.aspx'</script>");
				Response.End();
			}
			string idv=DataGrid1.DataKeys[(int)e.Item.ItemIndex].ToString();
			Class_welriLio M_Class=new Class_welriLio();
            string activeDB = M_Class.GetActiveDB();
            M_Class.Execsql(M_Class.Return_Conn(activeDB), "delete from question_TrueFalse where id=" + idv.ToString());
			M_Class.Dispose();
			Response.Write("<script language='javascript'>alert('删除成功！');</script>");
			Response.Write("<script language='javascript'>self.location.href='TK_add_truefalse_select.aspx'</script>");
		}

		protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
		{
		}

		//----------start 单击编辑
		protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if( e.CommandName=="Edit_Button" )
			{
                // Uses the same status cell and the same refusal as delete, but here it applies to
                // every user type.
                string Check = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();

				if (Check=="已审核")
				{
					Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
					Response.Write("<script language='javascript'>self.location.href='TK_add_truefalse_select.aspx'</script>");
					Response.End();
				}
                
				string idv=(DataGrid1.DataKeys[(int)e.Item.ItemIndex]).ToString();
				// Passes the current page's file name so the edit page can come back here.
				string url=HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length-1];
				Response.Redirect("TK_edit_truefalse.aspx?id="+idv+"&url="+url);
				
			}
		}
		//------------end

		protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
		}
	

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("TK_add_truefalse.aspx");
		}

		protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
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
			string url=HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length-1];
			// Opens the import page for the question_TrueFalse table, with this page as the way
			// back.
			Response.Redirect("DataIn.aspx?tx=question_TrueFalse&url="+url);
		}

		/// <summary>
		/// Changing either filter reruns the search as if the search button had been clicked.
		/// </summary>
		protected void examclass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Button2_Click(sender,e);
		}

		protected void ken_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Button2_Click(sender,e);
		}

		
	}
}
