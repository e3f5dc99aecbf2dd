/*
 * Review grid for true/false questions. Load_Data builds a filtered query over question_TrueFalse
 * joined to t_ken and T_ExamClass, binds the result to DataGrid1, and saves the search key, state
 * and exam class in cookies that Page_Load restores on the next first request. Row commands go to
 * the edit page, to deletion, or to check_state. check_state sets the state, awards points based
 * on settings and cell contents, emails the author when an address is found, and reloads the page.
 * '超级管理员' sees all rows, newest first; '系统管理员' sees only unapproved rows added by others, in
 * random order.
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

namespace gallanex
{
    public partial class TK_check_truefalse : MyBasePage  
    {
        /// <summary>
        /// Returns the decrypted question text. If Decrypt throws, it returns a fixed error message
        /// instead, so the caller always gets a string.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio myClass = new Class_welriLio();
            string abc = "";
            try
            {
                abc = myClass.Decrypt(str, "CHANGEME");
            }
            catch
            {
                abc = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                myClass.Dispose();               
            }
            return abc;
        }

        //加载数据的过程
        void Load_Data()
        {
            string mywhere = "";

            Class_welriLio myClass = new Class_welriLio();

            string activedb = myClass.GetActiveDB();

            System.Data.OleDb.OleDbConnection MyConnection;

            MyConnection = new System.Data.OleDb.OleDbConnection(myClass.Return_Conn(activedb));

            MyConnection.Open();

            System.Data.DataSet MyDataSet = new System.Data.DataSet();

            System.Data.OleDb.OleDbCommand selectCommand = new System.Data.OleDb.OleDbCommand();
            selectCommand.Connection = MyConnection;

            // The filters are stored in cookies on every load, before the query runs, so that
            // Page_Load can restore them on a later visit.
            Response.Cookies["_key"].Value = Server.UrlEncode(key.Text);

            Response.Cookies["DDList1"].Value = Server.UrlEncode(DDList1.SelectedValue);

            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);


            // Index 0 in DDList1 and examclass means no filter. Any later item adds a LIKE test
            // with % on both sides, so the value X matches any text that contains X.
            if (DDList1.SelectedIndex > 0)
            {
                // Each ? is filled by the next AddWithValue in order, so each clause and its
                // parameter must be appended together.
                mywhere = mywhere + " and a.check like ?";
                selectCommand.Parameters.AddWithValue("?", "%" + DDList1.SelectedValue.Trim().ToString() + "%");
            }

            if (examclass.SelectedIndex > 0)
            {
                mywhere = mywhere + " and a.examclass like ?";
                selectCommand.Parameters.AddWithValue("?", "%" + examclass.SelectedValue.Trim().ToString() + "%");
            }

            long keyId;
            // The key filters by id only when it parses as a long. The comparison operator is the
            // text of the selected SearchType item; for example, '>' with key 100 gives ' and a.id
            // > 100'.
            if (key.Text.Trim() != "" && long.TryParse(key.Text.Trim(), out keyId))
            {

                mywhere = mywhere + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyId.ToString();

            }

            // '超级管理员' gets the newest id first. '系统管理员' gets rows that are not '已审核' and were not
            // added by that user, shuffled by Rnd(a.id). Any other user type gets no extra clause
            // and no ordering.
            if (myClass.GetUserType() == "超级管理员")
            {
                mywhere = mywhere + "  order by a.id desc";
            }
            else if (myClass.GetUserType() == "系统管理员")
            {
                mywhere = mywhere + " and a.check<>'已审核' and a.addren<>?   order by Rnd(a.id)";
                // This parameter is added last because its ? is the last placeholder in the query
                // text.
                selectCommand.Parameters.AddWithValue("?", Session["admin_name"].ToString());
            }

            // The parentheses around the two LEFT JOINs are the nesting that Access-style SQL
            // through OleDb needs for more than one join.
            string mySelectQuery = " select  a.id,a.check,a.question,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score  from ( ( question_TrueFalse a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1  " + mywhere;
            selectCommand.CommandText = mySelectQuery;
            System.Data.OleDb.OleDbDataAdapter myCommand = new System.Data.OleDb.OleDbDataAdapter(selectCommand);

            MyDataSet.Clear();
            myCommand.Fill(MyDataSet, "question_TrueFalse");

            // DataKeyField = id is what lets the row handlers read DataKeys[ItemIndex] as the
            // row's id.
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = MyDataSet.Tables["question_TrueFalse"].DefaultView;
            DataGrid1.DataBind();
            //更改数据网格高度  
            DataGrid1.Height = 0;
            // The column indexes follow the grid markup, so reordering columns there changes which
            // columns are hidden.
            if (myClass.GetUserType() == "系统管理员")
            {
                //隐藏编辑列和删除列
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[1].Visible = false;
            }


            myClass.Dispose();
            MyConnection.Dispose();
            MyDataSet.Dispose();
            myCommand.Dispose();
            selectCommand.Dispose();

        }

        /// <summary>
        /// Runs one statement with its values bound in order to the ? placeholders, on a new
        /// connection that the using blocks close.
        /// </summary>
        private void ExecWithParams(string connString, string sql, params object[] values)
        {
            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString))
            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, conn))
            {
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("?", value);
                }
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Works like ExecWithParams but returns the first column of the first row as text. No row
        /// and a database null both become "".
        /// </summary>
        private string ScalarWithParams(string connString, string sql, params object[] values)
        {
            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString))
            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, conn))
            {
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("?", value);
                }
                conn.Open();
                object result = cmd.ExecuteScalar();
                return (result == null || result == DBNull.Value) ? "" : result.ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // These values are URL-decoded because Load_Data encodes them when it stores them.
                if (Request.Cookies["_key"] != null) key.Text = Server.UrlDecode(Request.Cookies["_key"].Value);
                if (Request.Cookies["DDList1"] != null) DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);

                Class_welriLio myClass = new Class_welriLio();
                string activedb = myClass.GetActiveDB();
                myClass.combobox(myClass.Return_Conn(activedb), "select  bh,name from T_ExamClass where 1=1", examclass);
                examclass.Items.Insert(0, "");
                myClass.Dispose();

                if (Request.Cookies["examclass"] != null)
                {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
                // The grid is filled here only on the first request. Later requests keep their
                // view state until a handler calls Load_Data.
                Load_Data();
            }
        }


        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {

        }

        //删除操作
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // Header and footer items have ItemIndex -1 and no entry in DataKeys.
            if (e.Item.ItemIndex < 0) return;//去除标题行
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            Class_welriLio myClass = new Class_welriLio();
            string activedb = myClass.GetActiveDB();

            // Deletes the row by its key from DataKeys, then reloads the page by script so the
            // grid is rebuilt from the database.
            myClass.Execsql(myClass.Return_Conn(activedb), "delete from question_TrueFalse where id=" + id);
            myClass.Dispose();
            Response.Write("<script language='javascript'>self.location.href='TK_check_truefalse.aspx'</script>");
        }



        //显示表格
        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {

        }

        //审核题目
        private void check_state(string State, string id, int rowindex)
        {
            //审核题目

            Class_welriLio myClass = new Class_welriLio();

            string activedb = myClass.GetActiveDB();

            // State is always one of the two literal values passed in by DataGrid1_ItemCommand.
            myClass.Execsql(myClass.Return_Conn(activedb), "update question_TrueFalse set [check]='" + State + "' where id=" + id);

            // The author and the content are read from cells 12 and 8 of the clicked row as
            // rendered, so they depend on the grid's column order.
            string addren = DataGrid1.Items[rowindex].Cells[12].Text.ToString();

            string mycontext = DataGrid1.Items[rowindex].Cells[8].Text.Trim();

            string MyIntegral = "";
            //积分管理
            if (mycontext.Length <= 10)
            {
                MyIntegral = myClass.GetSysSet("TK000006");
            }
            else
            {
                #region 题库(核实)

                MyIntegral = myClass.GetSysSet("TK000005");



                #endregion

            }

            //审核通过后给添加的用户增加积分
            if (State == "已审核")
            {
                //增加发布者积分
                ExecWithParams(myClass.Return_Conn(), "update T_member set Integral=Integral+" + MyIntegral + " where bh=?", addren);
                //增加审核者积分
                string checkerIntegral = "";
                //审核/刪除試題
                checkerIntegral = myClass.GetSysSet("TK000013");
                //会员积分
                ExecWithParams(myClass.Return_Conn(), "update T_member set Integral=Integral+" + checkerIntegral + " where bh=?", Session["admin_name"].ToString());
            }

            string msgemail;

            // The email lookup runs for both outcomes, so the author is told about a return as
            // well as an approval.
            msgemail = ScalarWithParams(myClass.Return_Conn(), "select email from T_member where bh=?", addren);

            // An empty result, whether from a missing member row or a null email, skips the mail.
            if (msgemail != "")
            {
                //发送邮件
                string body;
                body = "尊敬的" + addren + "：\n　　你好！\n　　你的试题" + State + "！（试题编号：" + id + "，审批人：" + Session["admin_name"].ToString() + "）\n";
                body = body + "　　" + myClass.GetSysSet("TK010001");

                myClass.SendEmail(msgemail, addren + "你好！你的试题" + State + "！", body);
            }


            myClass.Dispose();

            // Reloading by script rebuilds the grid so it shows the new state.
            Response.Write("<script language='javascript'>self.location.href='TK_check_truefalse.aspx'</script>");
        }


        //操作内容
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;//去除标题行
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            //编辑
            if (e.CommandName == "Edit_Button")
            {
                // The last path segment of the current URL, for example TK_check_truefalse.aspx,
                // is passed on as the url query value.
                string PagesUrl = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
                this.Response.Redirect("TK_edit_truefalse.aspx?id=" + id + "&url=" + PagesUrl);
            }

            //审核通过
            if (e.CommandName == "check_ok_Button")
            {
                // Only the two check command names change the state. Any command name other than
                // these and Edit_Button does nothing.
                check_state("已审核", id, e.Item.ItemIndex);
            }
            //审核退回
            if (e.CommandName == "check_no_Button")
            {
                check_state("审核退回", id, e.Item.ItemIndex);
            }

        }



        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Cell 0 gets a confirm prompt on every item, including the header. Cancelling the
            // prompt stops the click from posting back.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // CurrentPageIndex is set before Load_Data so that the new binding shows the requested
            // page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex; Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the search again with the newly chosen exam class.
            Button2_Click(sender, e);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Resets the filters: DDList1 to its second item, the key cleared, and examclass to no
            // selection, so Load_Data applies no exam class filter.
            DDList1.SelectedIndex = 1;
            key.Text = "";
            examclass.SelectedIndex = -1;
            Load_Data();
        }
    }
}
