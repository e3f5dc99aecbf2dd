/*
 * Lists the cloze questions added by the logged-in admin, filtered by check value, exam class and
 * an id comparison, and lets the user edit a question, delete it, open its options or add a new
 * one. Page_Load fills the exam-class list, restores the last filters from cookies and calls
 * Load_Data. Load_Data queries at most 100 rows and binds them to DataGrid1. The search,
 * filter-change and paging events all run Load_Data again, and Load_Data writes the current
 * filters back to cookies so that the next first load reopens with them. Grid cells 2 and 3 hold
 * the values that the delete and item-command handlers read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;

namespace _gallanex
{
	public class TK_add_cloze_select : _welriLio.MyBasePage
	{
   protected System.Web.UI.WebControls.Button Edit_Button=new System.Web.UI.WebControls.Button ();
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DropDownList DDList1;
		protected System.Web.UI.WebControls.DropDownList examclass;
		protected System.Web.UI.WebControls.DropDownList SearchType;
		protected System.Web.UI.WebControls.TextBox key;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		
		//解密题目内容
		public string myfun(string str)
		{
			string fun_info;
			_welriLio.Class_welriLio ZD=  new _welriLio.Class_welriLio();
			try
			{
			 fun_info=ZD.Decrypt(str,"CHANGEME");
			}
			catch
			{
			 fun_info="题目读取出现异常，请检查是否包含非法字符！";
			}
			finally
			{
			 ZD.Dispose();
			}
			return fun_info;
		}
		#region 动态加载数据函数
		private void Load_Data()
				{

					_welriLio.Class_welriLio ZD=  new _welriLio.Class_welriLio();
					string mystr=ZD.GetActiveDB();//取当前数据库名?url=============
					OleDbConnection Conn=new OleDbConnection (ZD.Return_Conn(mystr));
					Conn.Open ();

		     DataSet ds = new DataSet();
		      
						// The cookies are added to the response before the query runs, so the
						// chosen filters are saved even if Fill later throws.
						Response.Cookies["_key"].Value=key.Text;
						Response.Cookies["DDList1"].Value=DDList1.SelectedValue;
            Response.Cookies["examclass"].Value=Server.UrlEncode(examclass.SelectedValue);

						string sqlwhere="";
						// OleDb parameters are positional: each ? is bound in the order values are
						// added to this list. The list must therefore follow the order of the
						// clauses in sqlstr, with the addren value added last.
						ArrayList sqlparams=new ArrayList();

						// Index 0 means no filter; for examclass it is the blank item that
						// Page_Load inserts.
						if(DDList1.SelectedIndex>0)
						{
						sqlwhere= " and a.check like ?";
						// The % on each side makes LIKE match the value anywhere in the column, so
						// a value of 1 becomes %1% and also matches 10 or 21.
						sqlparams.Add("%"+DDList1.SelectedValue.Trim().ToString()+"%");
						}
            if(examclass.SelectedIndex>0)
            {
            sqlwhere=sqlwhere+" and a.examclass like ?";
            sqlparams.Add("%"+examclass.SelectedValue.Trim().ToString()+"%");
            }

						if(key.Text.Trim()!="")
						{
					// The comparison operator is the text of the selected SearchType item, placed
					// into the SQL as written, and a.id is compared with the key.
					sqlwhere=sqlwhere+" and a.id "+SearchType.SelectedItem.Text.Trim()+" ?";
					int keyid;
					// A numeric key such as 42 is bound as an int; any other key is bound as the
					// trimmed string.
					if(int.TryParse(key.Text.Trim(),out keyid))sqlparams.Add(keyid);
					else sqlparams.Add(key.Text.Trim());
						}

							string sqlstr;

							sqlstr=   " select top 100 a.id,a.check,a.question,a.optionid,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname " +
								" from ( ( question_cloze a left join t_ken b on a.ken=b.ken_id )  "+
                " left join T_ExamClass c on a.examclass=c.bh) where  1=1 "+sqlwhere+
									"   and  a.addren=? order by a.id desc";
							// Limits the rows to those whose addren equals the session's
							// admin_name; Convert.ToString turns a missing session value into an
							// empty string.
							sqlparams.Add(Convert.ToString(Session ["admin_name"]));

							OleDbDataAdapter MyAdapter=new OleDbDataAdapter (sqlstr,Conn);
							foreach(object sqlparam in sqlparams)
							MyAdapter.SelectCommand.Parameters.AddWithValue("?",sqlparam);
							
							ds.Clear();
							MyAdapter.Fill(ds,"question_cloze");
							// Jumps back to page 0 when the current page lies past the last page,
							// so a stale page index cannot point past the end.
							if(DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables["question_cloze"].Rows.Count )
  							DataGrid1.CurrentPageIndex=0;

							// DataKeyField is set before DataBind so that DataKeys holds each
							// row's id for the delete and item-command handlers.
							DataGrid1.DataKeyField = "id";
							DataGrid1.DataSource=ds.Tables["question_cloze"].DefaultView ;
							DataGrid1.DataBind();
							DataGrid1.Height=0;
							ZD.Dispose();
							Conn.Dispose();
                            ds.Dispose();
							MyAdapter.Dispose();

				}//Load_Data结束
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			if (!IsPostBack)
			{


  
 
				// Filters are restored only on the first request; on postbacks the controls keep
				// their posted values.
				if(Request.Cookies ["_key"]!=null)key.Text=Request.Cookies ["_key"].Value;
				if(Request.Cookies ["DDList1"]!=null)DDList1.SelectedValue=Server.UrlDecode(Request.Cookies ["DDList1"].Value);

				//绑定用户科目组合框
				_welriLio.Class_welriLio  ZD=new _welriLio.Class_welriLio (); 
				string mystr=ZD.GetActiveDB();//取当前数据库名?url=============
				// The blank item inserted at index 0 after filling stands for no class filter.
				ZD.combobox(ZD.Return_Conn(mystr),"select  bh,name from T_ExamClass where 1=1",examclass);
        examclass.Items.Insert(0,"");
				ZD.Dispose();
				// The saved class is applied only after the list is filled, because SelectedValue
				// can only select a value that is already among the items.
				if(Request.Cookies ["examclass"]!=null)
				{
				examclass.SelectedValue=Request.Cookies ["examclass"].Value.ToString();
				}


			 Load_Data();

			}
		}

		#region 数据表格状态更新===================
		protected void DataGrid1_EditOpenCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//编辑连接按钮事件	
		}
	 	protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//删除 	
		 //获取题目状态
			string zt=DataGrid1.Items[e.Item.ItemIndex].Cells [2].Text.ToString();
			// A row whose cell 2 reads 已审核 is refused, and Response.End stops the request so the
			// deletes below never run.
			if (zt=="已审核")
			{
			Response.Write ("<script language='javascript'>alert('已审核试题不能删除！');</script>");
			Response.Write("<script language='javascript'>self.location.href='TK_add_cloze_select.aspx'</script>");
			 Response.End ();
			}
			//======删除选中的记录
						 string sid=Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]).ToString();
						_welriLio.Class_welriLio ZD=  new _welriLio.Class_welriLio();
						string mystr=ZD.GetActiveDB();//取当前数据库名?url=============
						// The option rows are deleted first because this subquery reads optionid
						// from the question row, which the next statement removes.
						ZD.Execsql(ZD.Return_Conn(mystr),"delete from question_clozeOption where optionid=(select optionid from question_cloze where id="+sid+")");
						ZD.Execsql(ZD.Return_Conn(mystr),"delete from question_cloze where id="+sid+"");
						ZD.Dispose();
					
					Response.Write("<script language='javascript'>alert('删除成功！');</script>");
					Response.Write("<script language='javascript'>self.location.href='TK_add_cloze_select.aspx'</script>");
		}

		protected void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

		}
        #endregion

		protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//定义要处理的两个按钮事件   
			if(e.Item.ItemIndex<0) return;
			string sid=DataGrid1.DataKeys[e.Item.ItemIndex].ToString(); //记录
            // Takes the last segment of the current request path, for example
            // TK_add_cloze_select.aspx, and passes it to the target page as the url parameter.
            string url= System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length-1]; 
            string optionid=DataGrid1.Items[ e.Item.ItemIndex].Cells [3].Text.ToString (); //记录optionid
 
		//修改
		if(e.CommandName =="Edit_Button")
		{
             //获取题目状态
             string zt=DataGrid1.Items[e.Item.ItemIndex].Cells [2].Text.ToString();
			// Uses the same check-state test as delete; Response.End keeps the redirect below from
			// running.
			if (zt=="已审核")
			{
			Response.Write ("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
			Response.Write("<script language='javascript'>self.location.href='TK_add_cloze_select.aspx'</script>");
			 Response.End ();
			}
 		// Response.Redirect with one argument ends the current response, so the ReadOption check
 		// is not reached after an edit.
 		Response.Redirect("TK_edit_cloze.aspx?id="+sid+"&url="+url+"");
		}

		//找出选项
		if(e.CommandName =="ReadOption_Button")
		{
		Response.Redirect("TK_add_clozeOption_select.aspx?optionid="+optionid+"&url="+url+"");			
	
		}

		}

		protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
           //加载时添加删除确认提示
                 e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");  
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
           //试题数量达到上限时不允许再添加
            _welriLio.Class_welriLio ZD=  new _welriLio.Class_welriLio();
					// Adding is blocked only when the count is strictly greater than the limit.
					// With a limit of 500, a count of 500 still redirects and 501 shows the
					// message. int.Parse throws if the setting is not an integer.
					int really_usage=ZD.GetTableCount("question_cloze");//统计数据量
           int double950=int.Parse(ZD.GetSysSet("TK000026"));
            ZD.Dispose();
           if (really_usage>double950)
           {
           msg.Text="提示：此科目试题库数量已满(限制试题数："+double950.ToString()+")，暂停接收试题，请转操作其它科目！如有问题请与管理员联系！";
			}
           else
		 Response.Redirect("TK_add_cloze.aspx");
		}

		protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
					//每页显示记录数改动函数
					 if(e.NewPageIndex >= 0)
					 {
					 // The new index is stored before reloading because Load_Data rebinds from the
					 // database and the grid then shows the page at CurrentPageIndex.
					 DataGrid1.CurrentPageIndex = e.NewPageIndex;
				   Load_Data();
					 }		
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
       //进行查询 条件查询此科目下的所有年份   
				Load_Data();
		}

		protected void DDList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
				Load_Data();
		}

    protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
    {
     // Changing the class runs the same search as the query button.
     Button2_Click(sender,e);
    }
	}
}
