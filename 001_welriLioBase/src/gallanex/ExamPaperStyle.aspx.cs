/*
 * Shows and edits the T_Style rows of the class named by the "bh" request value, and deals with
 * related records and question tables. If a class has no style rows, the defaults stored under
 * class '-1' are copied in first. Each database action creates its own _welriLio.Class_welriLio
 * helper, takes the active database's connection string from it and disposes it afterwards.
 * Load_Data fills DataGrid1 on the first request and after paging or filter events; other
 * postbacks work on the grid state already rendered. Rows whose state cell reads "已审核" can only be
 * edited or deleted when GetUserType returns "超级管理员".
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace gallanex
{ 
	/// <summary>
	/// ExamPaperStyle 的摘要说明。
	/// </summary>
	public class ExamPaperStyle : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.Button Button1;


        //解密函数
        public string myfun(string str)
        {
            // The helper is created only for this one decryption and disposed before the plain
            // text is returned, so each call is independent.
            _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
            string str1 = cls.Decrypt(str, "CHANGEME");

            cls.Dispose();
            return str1;
        }


        //加载数据，显示到DataGrid
        private void Load_Data()
        {
            _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
            string ActiveDB = cls.GetActiveDB();
            // Return_Conn's result for the active database is used as the OleDb connection string,
            // so the page queries whichever database GetActiveDB picks.
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(cls.Return_Conn(ActiveDB));
            Conn.Open();
            DataSet oDataSet = new DataSet();
            //判断是否查询
            string where_str = "";
            // "bh" is the class whose styles are listed; it is also passed back in the redirect
            // below so the page reloads on the same class.
            string qclass = Request["bh"];
            string oSQLCommText = " select * from T_Style  where  class=  '"+ qclass + "'  order by sort asc";
            System.Data.OleDb.OleDbDataAdapter DataAdapter = new OleDbDataAdapter(oSQLCommText, Conn);
            oDataSet.Clear();
            DataAdapter.Fill(oDataSet, "T_Style");

            //判断数据库中是否有此样式，没有则生成默认样式
            if (oDataSet.Tables["T_Style"].Rows.Count <= 0)
            {
                // Copies every template row stored under class '-1' into the requested class,
                // keeping definition, Style, Explain, type and sort, so a new class starts with
                // the full default style set.
                string str_sql = "insert into  t_style(Class,definition,Style,Explain,type,sort) select "+ qclass + ",definition,Style,Explain,type,sort from t_style where class='-1'";
                cls.Execsql(cls.Return_Conn(ActiveDB), str_sql);
                // Response.Redirect ends the current response, so the empty result is never bound;
                // the reloaded request then finds the copied rows.
                Response.Redirect("ExamPaperStyle.aspx?bh=" + qclass + "");
            }
            // When every row fits on one page, only page 0 exists; for example PageSize 10 with 7
            // rows means an earlier page index of 1 would point past the data, so it is reset.
            if (oDataSet.Tables["T_Style"].Rows.Count <= DataGrid1.PageSize)//设置datagrid的当前页索引
            {
                DataGrid1.CurrentPageIndex = 0;
            }

            // The id column becomes the grid's data key, which the command handlers read through
            // DataKeys to address single rows.
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = oDataSet.Tables["T_Style"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;



            cls.Dispose();
            Conn.Dispose();
            oDataSet.Dispose();
            DataAdapter.Dispose();
        }


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
				// Loading only on the first request keeps the user's edits in the grid's text
				// boxes on postback; the bulk update handler reads those edited values.
				Load_Data();
			}

		}

        protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();

        protected void DataGrid1_EditOpenCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
        }

        //更改题库的审核状态
        private void check_state(string State,string  id)
        {
            // Opens the check page as a modal dialog with the row id and state, and then reloads
            // the current document so the grid shows any state change made in the dialog.
            Response.Write("<SCRIPT language='javascript'> window.showModalDialog('ExamPaperList_Check.aspx?id=" + id + "&State=" + State + "','help','dialogWidth:360px;dialogHeight:250px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>");
        }

        //执行删除DataGrid中的一条记录
        protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {         

                // Cell 3 holds the state text here; a row already marked "已审核" is protected from
                // deletion unless the user is a super administrator.
                string State = DataGrid1.Items[e.Item.ItemIndex].Cells[3].Text.ToString();
                string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

                _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
                if ((State != "已审核") || (cls.GetUserType() == "超级管理员"))
                {
                    string ActiveDB = cls.GetActiveDB();
                    //删除样式记录
                    cls.Execsql(cls.Return_Conn(ActiveDB), "delete from T_Style where id=" + id);


                    cls.Dispose();
                    // After the delete, the browser is sent to the exam paper list and not back to
                    // this page.
                    Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
                }
                else
                {
                    cls.Dispose();
                    Response.Write("<script language='javascript'>alert('已审核 不能删除！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
                    // Response.End stops the page, so only the alert and the redirect script reach
                    // the browser.
                    Response.End();
                }


             


        }

        protected void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
          





        }
        //datagrid中按钮的点击事件
        protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Header, footer and pager items have a negative ItemIndex and no data key, so
            // commands from them are ignored.
            if (e.Item.ItemIndex < 0) return;

            string bh = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            string State = DataGrid1.Items[e.Item.ItemIndex].Cells[3].Text.ToString();
            // The last URL segment is this page's file name, for example "ExamPaperStyle.aspx";
            // the edit page receives it as the url parameter.
            string url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];

            //编辑按钮
            if (e.CommandName == "Edit_Button")
            {
                _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();

                if ((State != "已审核") || (cls.GetUserType() == "超级管理员"))
                {
                    cls.Dispose();
                    // Only unapproved rows, or any row for a super administrator, reach the edit
                    // page; the redirect ends the request here.
                    Response.Redirect("ExamPaperEdit.aspx?id=" + bh + "&url=" + url);
                }
                else
                {
                    cls.Dispose();
                    Response.Write("<script language='javascript'>alert('已审核不能再修改！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
                    Response.End();
                }


            }
            //审核按钮
            if (e.CommandName == "check_ok_Button")
            {
                // The state is URL-encoded because it becomes a query value inside the dialog's
                // address.
                check_state(Server.UrlEncode(State), bh);

            }








        }

        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {


        }

        //按钮-增加记录
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("ExamPaperAdd.aspx");
        }

 

        //执行翻页
        protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            if (e.NewPageIndex >= 0)
            {
                // The new index is set before the reload so that DataBind shows the requested
                // page; Load_Data then resets it to 0 when the data fits on one page.
                DataGrid1.CurrentPageIndex = e.NewPageIndex;
                Load_Data();
            }
        }

        protected void Button2_Click(object sender, System.EventArgs e)
        {
         
            // Rebinds the grid from the database and discards any unsaved edits shown in it.
            Load_Data();

        }

        protected void DDList1_SelectedIndexChanged(object sender, System.EventArgs e)
        { 
            Load_Data();
        }

        protected void Button3_Click(object sender, System.EventArgs e)
        {



            // Opens the state list page in place of this one.
            Response.Redirect("ExamPaperList_State.aspx");

        }

        protected void Button4_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridItem di in DataGrid1.Items)
            {              
                // Every grid row is expected to contain a CheckBox with the id "chkid"; the cast
                // fails if a row lacks one.
                CheckBox chkid = (CheckBox)di.FindControl("chkid");
                if (chkid.Checked)
                {
                    // In this handler cell 1 is read as the state and cell 3 as the class number
                    // used in every delete below.
                    string State = DataGrid1.Items[di.ItemIndex].Cells[1].Text.ToString();
                    // Single quotes are doubled so the value can sit inside the quoted SQL
                    // literals.
                    string name = DataGrid1.Items[di.ItemIndex].Cells[3].Text.ToString().Replace("'", "''");
                    string id = DataGrid1.DataKeys[di.ItemIndex].ToString();

                    _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
                    if ((State != "已审核") || (cls.GetUserType() == "超级管理员"))
                    {
                        string txt = ((CheckBox)di.FindControl("chkid")).Text;
                        string ActiveDB = cls.GetActiveDB();
                        //删除题库记录
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from T_ExamClass where bh='" + name + "'");
                        //删除题库样式
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from T_Style where Class='" + name + "'");
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_TrueFalse where examclass='" + name + "'");
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_single where examclass='" + name + "'");
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_simple where examclass='" + name + "'");
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_multi where examclass='" + name + "'");
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_fill where examclass='" + name + "'");
                        // Option rows are removed before their parent read questions, because the
                        // subquery finds option ids through question_Read; in the reverse order it
                        // would match nothing and the options would stay.
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_ReadOption where optionid in (select optionid from question_Read where examclass='" + name + "')");
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_Read where examclass='" + name + "'");
                        // The cloze options follow the same rule and are deleted before
                        // question_cloze.
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_clozeOption where optionid in (select optionid from question_cloze where examclass='" + name + "')");
                        cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_cloze where examclass='" + name + "'");


                        cls.Dispose();                    
                    }
                    else
                    {
                        cls.Dispose();
                        // Each approved row that is checked adds its own alert, so several blocked
                        // rows produce several alerts before the final redirect.
                        Response.Write("<script language='javascript'>alert('编号：" + name + " 已审核 不能删除！');</script>");
                        
                    }
                }
            }
            // A single redirect to the list is written after the loop, whatever the outcome for
            // each row.
            Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
        
        }

        protected void Button5_Click(object sender, System.EventArgs e)
        {
            
        }

        protected void Button6_Click(object sender, System.EventArgs e)
        {

            _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
            string ActiveDB = cls.GetActiveDB();
            // One connection is opened for the whole loop and shared by each row's update command,
            // then disposed in the finally block.
            OleDbConnection Conn = new OleDbConnection(cls.Return_Conn(ActiveDB));
            Conn.Open();

            try
            {
            foreach (DataGridItem di in DataGrid1.Items)
            {
                CheckBox chkid = (CheckBox)di.FindControl("chkid");
                TextBox Style = (TextBox)di.FindControl("Style");
                TextBox Explain = (TextBox)di.FindControl("Explain");
               
                if (chkid.Checked)
                {

                    // OleDb binds the ? placeholders by position, so the three parameters must be
                    // added in the order Style, Explain, id; their names are ignored.
                    OleDbCommand Cmd = new OleDbCommand("update  T_Style set Style=?,Explain=? where id=?", Conn);
                    try
                    {
                        Cmd.Parameters.AddWithValue("@Style", Style.Text.Trim());
                        Cmd.Parameters.AddWithValue("@Explain", Explain.Text.Trim());
                        // The row id is taken from the checkbox's Text, which the grid template is
                        // expected to fill with the record's id.
                        Cmd.Parameters.AddWithValue("@id", chkid.Text.Trim());
                        Cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        Cmd.Dispose();
                    }

                }

            }
            }
            finally
            {
                Conn.Dispose();
            }

            cls.Dispose();

        }

        protected void Button7_Click(object sender, System.EventArgs e)
        {

            foreach (DataGridItem di in DataGrid1.Items)
            {
                CheckBox chkid = (CheckBox)di.FindControl("chkid");               
                if (chkid.Checked)
                {
                     string url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
                    string State = DataGrid1.Items[di.ItemIndex].Cells[1].Text.ToString();
                    string name= DataGrid1.Items[di.ItemIndex].Cells[3].Text.ToString();
                    string id = DataGrid1.DataKeys[di.ItemIndex].ToString();

                    // A dialog script is written for each checked row, so checking several rows
                    // opens one dialog after another in the browser.
                    check_state(Server.UrlEncode(State),id);
                   



                }

            }

        }

        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            // Goes back to the exam paper list without saving changes made in the grid.
            Response.Redirect("ExamPaperList.aspx");
        }



    }
}
