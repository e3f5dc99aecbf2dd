/*
 * Lists question_multi rows for review in DataGrid1, joined with t_ken and T_ExamClass. Load_Data
 * is the one path that builds the filtered query and rebinds the grid. The filter events, paging
 * and both buttons all end in it, and it saves the filters to cookies that Page_Load reads back on
 * a first visit. Grid commands either redirect to TK_edit_multi.aspx, delete the row, or go
 * through check_state, which writes the review result, adds Integral points and e-mails the
 * author. After a delete or a review, a client script reloads the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio;  //引用包含自定义连接类的命名空间

namespace _gallanex
{
    public partial class TK_check_multi : MyBasePage
    {
        /// <summary>
        /// Returns str decrypted with the fixed key. Any exception from Decrypt is swallowed and
        /// the fixed error text is returned instead, and cl0 is disposed either way.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio cl0 = new Class_welriLio();
            string b = "";
            
            try
            {
                b = cl0.Decrypt(str, "CHANGEME");
            }
            catch
            {
                b = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                cl0.Dispose();
            }
           
            return b;
            
        }
        //绑定数据的方法
        private void Load_Data()
        {
            // Collects SQL fragments that are appended after "where 1=1". Each starts with " and",
            // so any number of them chain onto that always-true condition, and an ORDER BY, when
            // added, comes last.
            string pw_value = "";
      
            Class_welriLio cl0 = new Class_welriLio();
            //连接数据库并绑定数据
            string myid;
            myid = cl0.GetActiveDB();
            OleDbConnection m_conn0 = new OleDbConnection(cl0.Return_Conn(myid));
            m_conn0.Open();
            
            DataSet myds0 = new DataSet();
            Response.Cookies["_key"].Value = Server.UrlEncode(key.Text);
            Response.Cookies["DDList1"].Value = Server.UrlEncode(DDList1.SelectedValue);
            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);
            // Index 0 means no filter. For examclass, index 0 is the blank item that Page_Load
            // inserts.
            if (DDList1.SelectedIndex > 0)
            {
                // Doubling single quotes keeps the value inside the string literal; like '%v%'
                // matches v anywhere in the column.
                pw_value = pw_value + " and a.check like '%" + DDList1.SelectedValue.Trim().ToString().Replace("'", "''") + "%'";
            }
           
            if (examclass.SelectedIndex > 0)
            {
                pw_value = pw_value + " and a.examclass like '%" + examclass.SelectedValue.Trim().ToString().Replace("'", "''") + "%'";
            }
            int keyId;
            // The id filter applies only when key parses as an integer. The operator is the text
            // of SearchType's selected item, so key "25" with ">" adds " and a.id > @key".
            if (int.TryParse(key.Text.Trim(), out keyId))
            {
                pw_value = pw_value + " and a.id " + SearchType.SelectedItem.Text.Trim() + " @key";
            }

            // "超级管理员" sees every row, highest id first. "系统管理员" sees only rows not yet "已审核" and
            // not added by itself, in Rnd order. Any other user type gets no extra condition and
            // no ORDER BY.
            if (cl0.GetUserType() == "超级管理员")
            {
                pw_value+="  order by a.id desc";
            }
            else if (cl0.GetUserType() == "系统管理员")
            {
                pw_value = pw_value + " and a.check<>'已审核' and a.addren<>'" + Session["admin_name"].ToString().Replace("'", "''") + "'   order by Rnd(a.id)";
            }

            // Left joins keep a question whose ken or examclass has no match, leaving ken_name or
            // examclassname null.
            string mm_value = " select   a.id,a.check,a.question,a.a,a.b,a.c,a.d,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score  from ( ( question_multi a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1  " + pw_value;
            OleDbDataAdapter myDataAdapter0 = new OleDbDataAdapter(mm_value, m_conn0);
            // The same parse decides whether @key was written into the SQL, so the parameter is
            // added exactly when the placeholder exists. OLE DB binds parameters by position, and
            // @key is the only one.
            if (int.TryParse(key.Text.Trim(), out keyId))
            {
                myDataAdapter0.SelectCommand.Parameters.Add("@key", OleDbType.Integer);
                myDataAdapter0.SelectCommand.Parameters["@key"].Value = keyId;
            }

            myds0.Clear();
            myDataAdapter0.Fill(myds0, "question_multi");
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = myds0.Tables["question_multi"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            if (cl0.GetUserType() == "系统管理员")
            {
                // Hides the first two grid columns for "系统管理员"; column 0 is the cell that gets the
                // confirm script in ItemDataBound.
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[1].Visible = false;
     
            }
            cl0.Dispose();
            m_conn0.Dispose();
            myds0.Dispose();
            myDataAdapter0.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Filters are restored and the list is bound only on the first request. examclass is
            // bound before its cookie value is applied, so the restored value can match an item.
            if (!IsPostBack)
            {
                if (Request.Cookies["_key"] != null)
                    key.Text = Server.UrlDecode(Request.Cookies["_key"].Value);
                if (Request.Cookies["DDList1"] != null)
                    DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);
                Class_welriLio cl0 = new Class_welriLio();
               
                //-----绑定考试类别-------
                string myid;
                myid = cl0.GetActiveDB();
                cl0.combobox(cl0.Return_Conn(myid), "select  bh,name from T_ExamClass where 1=1", examclass);
                examclass.Items.Insert(0, "");
                cl0.Dispose();
                if (Request.Cookies["examclass"]!=null)
                {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
                Load_Data();
            }
        }



        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {

        }
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // Header and footer items have ItemIndex -1 and no data key, so they are ignored.
            if (e.Item.ItemIndex < 0) return;
            String ID = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            string myid;
            Class_welriLio cl0 = new Class_welriLio();
            myid = cl0.GetActiveDB();
            cl0.Execsql(cl0.Return_Conn(myid), "delete from question_multi where id=" + ID);

            cl0.Dispose();

            // The script reloads the page in the browser, so the grid is rebuilt by the first-load
            // path with the filters taken from the cookies.
            Response.Write("<script language='javascript'>self.location.href='TK_check_multi.aspx'</script>");
        }
        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }
        //审核操作
        private void check_state(string State, string id, int rowindex)
        {
            // Writes State to the question, then reads the author from cell 16 and the text of
            // cell 12 in the clicked row. Cell text of 10 characters or fewer uses setting
            // TK000004 as the author's points and longer text uses TK000003, so a 6-character cell
            // gives TK000004. Only "已审核" adds those points to the author and TK000013 points to
            // the reviewer; the e-mail goes out for both outcomes.
            string myid;
            Class_welriLio cl0 = new Class_welriLio();
            myid = cl0.GetActiveDB();
            cl0.Execsql(cl0.Return_Conn(myid), "update question_multi set [check]='" + State + "' where id=" + id);
            // Cell indexes follow the grid's column order, so reordering the columns in the markup
            // changes which values are read here.
            string m_mem = DataGrid1.Items[rowindex].Cells[16].Text.ToString();
            //为出题者增加积分
            string m_num = DataGrid1.Items[rowindex].Cells[12].Text.Trim();
            string Integral = "";
            if (m_num.Length <= 10)
            {
                Integral = cl0.GetSysSet("TK000004");
            }
            else
            {
                 Integral = cl0.GetSysSet("TK000003");
            }
            
            if (State == "已审核")
            {
                // Integral is inserted as a literal number, so the setting must hold a number. The
                // member updates use Return_Conn() without the active-database id.
                cl0.Execsql(cl0.Return_Conn(), "update T_member set Integral=Integral+" + Integral + " where bh='" + m_mem.Replace("'", "''") + "'");
                string Integral1;
                Integral1 = cl0.GetSysSet("TK000013");
                cl0.Execsql(cl0.Return_Conn(), "update T_member set Integral=Integral+" + Integral1 + " where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            }
            string myemail;
            myemail = cl0.SearchID(cl0.Return_Conn(), "select email from T_member where bh='" + m_mem.Replace("'", "''") + "'");
            if (myemail != "")
            {
                string email_content = "尊敬的" + m_mem + "：\n　　你好！\n　　你的试题" + State + "！（试题编号：" + id + "，审批人：" + Session["admin_name"].ToString() + "）\n";
                email_content = email_content + "　　" + cl0.GetSysSet("TK010001");
                cl0.SendEmail(myemail, m_mem + "你好！你的试题" + State + "！", email_content);
            }
            cl0.Dispose();
            Response.Write("<script language='javascript'>self.location.href='TK_check_multi.aspx'</script>");

        }
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;
            String ID = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            if (e.CommandName == "Edit_Button")
            {
                string url;
                // The last URL segment, such as "TK_check_multi.aspx" from
                // "/a/TK_check_multi.aspx", is passed as url so the edit page can come back here.
                url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];//获取页面地址
                Response.Redirect("TK_edit_multi.aspx?id=" + ID+"&url="+url);
            }
            if (e.CommandName == "check_ok_Button")
            {
                check_state("已审核", ID, e.Item.ItemIndex);
            }
            if (e.CommandName == "check_no_Button")
            {
                check_state("审核退回", ID, e.Item.ItemIndex);
            }

        }
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // The item type isn't checked, so every item's first cell gets the confirm. Cancelling
            // it returns false and stops the click.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
        }

        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button2_Click(sender, e);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // DDList1 goes to index 1 rather than the no-filter index 0, so a check filter still
            // applies. SelectedIndex -1 clears examclass, which then fails the > 0 test in
            // Load_Data.
            this.DDList1.SelectedIndex = 1;
            this.key.Text = "";
            this.examclass.SelectedIndex = -1;
            Load_Data();
        }



    }

}
