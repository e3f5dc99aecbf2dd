/*
 * Lists questions from question_read in the user's active database for review. Filters cover
 * review state, subject and id, and grid commands edit, approve, return, delete, or open the
 * question's options. Load_Data saves the filters to cookies, builds the query and binds
 * DataGrid1; Page_Load restores those cookies, fills the subject list and calls Load_Data, and
 * each filter control calls it again. Approving or returning goes through check_state, which
 * updates the state, adds points through AddIntegral in the member database and mails the author.
 * Grid cells are read by fixed index, so they must match the column order in markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace gallanex
{
    public class TK_check_Read : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DropDownList DDList1;
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList SearchType;
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        /// <summary>
        /// Decrypts a stored question with the same key the edit pages use to encrypt. If
        /// decryption throws, the row shows a warning text instead of failing the whole page.
        /// </summary>
        public string myfun(string str)
        {
            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
            String str1 = "";

            try
            {

                // Any exception raised here is turned into the warning text by the catch.
                str1 = Class1.Decrypt(str, "CHANGEME");
            
            

            }
            catch
            {
                str1 = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                Class1.Dispose();
            }
            return str1;
        }
        /// <summary>
        /// Each call first writes the current filter values to cookies, then appends one " and"
        /// clause per active filter to the "where 1=1" base.
        /// </summary>
        private void Load_Data()
        {
            String sqlstr = "";

            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();

            string NetActiveDB = "";//读取服务器用户激活的数据库
            NetActiveDB = Class1.GetActiveDB();

            System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(Class1.Return_Conn(NetActiveDB));

            MyConnection.Open();

            DataSet Mydataset = new DataSet();

            //保存条件
            Response.Cookies["_key"].Value = Server.UrlEncode(key.Text);
            // Values are URL-encoded before they go into cookies; Page_Load decodes key and
            // DDList1 when it restores them.
            Response.Cookies["DDList1"].Value = Server.UrlEncode(DDList1.SelectedValue);
            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);



            // An index above 0 skips the first entry; for examclass that is the blank row inserted
            // in Page_Load.
            if (DDList1.SelectedIndex > 0)
            {
                sqlstr = sqlstr + " and a.check like '%" + DDList1.SelectedValue.Trim().ToString() + "%'";
            }

            if (examclass.SelectedIndex > 0)
            {
                sqlstr = sqlstr + " and a.examclass like '%" + examclass.SelectedValue.Trim().ToString() + "%'";
            }


            int keyId;
            // The id filter applies only when the key parses as an integer. The comparison
            // operator is the text of the selected SearchType item, and the id value itself goes
            // through @key.
            if (int.TryParse(key.Text.Trim(), out keyId))
            {
                sqlstr = sqlstr + " and a.id " + SearchType.SelectedItem.Text.Trim() + " @key";
            }

            if (Class1.GetUserType() == "超级管理员")
            {
                sqlstr = sqlstr + "  order by a.id desc";
            }
            else if (Class1.GetUserType() == "系统管理员")
            {
                // System administrators see only questions not yet reviewed and not added by
                // themselves, ordered by Rnd(a.id). Super administrators see all rows, newest
                // first. Other user types get no extra clause and no ordering.
                sqlstr = sqlstr + " and a.check<>'已审核' and a.addren<>'" + Session["admin_name"].ToString().Replace("'", "''") + "'   order by Rnd(a.id)";
            }

            String SqlStr = "";
            // The left joins keep questions whose ken or examclass has no match; those rows show
            // empty ken_name and examclassname.
            SqlStr = " select  a.id,a.check,a.question,a.optionid,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname  from ( ( question_read a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1  " + sqlstr;

            System.Data.OleDb.OleDbDataAdapter MyAdapter = new System.Data.OleDb.OleDbDataAdapter(SqlStr, MyConnection);
            // The parse is repeated so that the parameter exists exactly when the @key placeholder
            // was added above.
            if (int.TryParse(key.Text.Trim(), out keyId))
            {
                MyAdapter.SelectCommand.Parameters.Add("@key", System.Data.OleDb.OleDbType.Integer).Value = keyId;
            }
            Mydataset.Clear();
            //激活连接
            MyAdapter.Fill(Mydataset, "question_read");

            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = Mydataset.Tables["question_read"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            //取消管理员权限

            if (Class1.GetUserType() == "系统管理员")
            {
                // System administrators lose columns 0 and 1; ItemDataBound links column 0 to the
                // delete confirmation.
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[1].Visible = false;
            }


            Class1.Dispose();
            MyConnection.Dispose();
            Mydataset.Dispose();
            MyAdapter.Dispose();
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                //加载Cookie
                if (Request.Cookies["_key"] != null) key.Text = Server.UrlDecode(Request.Cookies["_key"].Value);
                // Key and review filters come from cookies before the first load, so the list
                // opens with the last filters used.
                if (Request.Cookies["DDList1"] != null) DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);

                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();

                string NetActiveDB = "";//读取服务器用户激活的数据库
                NetActiveDB = Class1.GetActiveDB();

                //加载科目
                Class1.combobox(Class1.Return_Conn(NetActiveDB), "select  bh,name from T_ExamClass where 1=1", examclass);

                //加载一个空白行
                examclass.Items.Insert(0, "");

                Class1.Dispose();

                //加载条件
                if (Request.Cookies["examclass"] != null)
                {
                    // The subject selection is applied only after combobox has filled the list and
                    // the blank row is in place. Before that the value has no item to match.
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }

                Load_Data();
            }
        }

        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {

        }
        /// <summary>
        /// Removes the question's options through its optionid, then removes the question itself.
        /// </summary>
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;
            string strpid = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();

            string NetActiveDB = "";//读取服务器用户激活的数据库
            NetActiveDB = Class1.GetActiveDB();

            // This must run before the question row is deleted, because the subquery reads
            // optionid from that row. Swapping the two deletes would leave the options behind.
            Class1.Execsql(Class1.Return_Conn(NetActiveDB),"delete from question_ReadOption where optionid=(select optionid from question_Read where id=" + strpid + ")");


            Class1.Execsql(Class1.Return_Conn(NetActiveDB), "delete from question_read where id=" + strpid);
            Class1.Dispose();

            Response.Write("<script language='javascript'>self.location.href='TK_check_Read.aspx'</script>");

        }


        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {

        }
        //审核状态


        private void check_state(string State, string id, int rowindex)
        {

            // Sets the review state of one question. Only for an approval does it add points to
            // the author and the reviewer; in both cases it mails the author if T_member has an
            // address. rowindex is the item index on the current grid page, used to read the
            // author from cell 12 and the question text from cell 9.
            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
            string NetActiveDB = "";

            NetActiveDB = Class1.GetActiveDB();



            Class1.Execsql(Class1.Return_Conn(NetActiveDB), "update question_read set [check]='" + State + "' where id=" + id);

            //给出题人增加积分

            String UserBh = DataGrid1.Items[rowindex].Cells[12].Text.ToString();

            //根据题目字数的多少给与不同的分值


            String myquestion = DataGrid1.Items[rowindex].Cells[9].Text.Trim();

            string Integral = "";

            // Example: question text of 11 characters gets the amount from setting TK000017, while
            // 10 characters or fewer gets TK000018.
            if (myquestion.Length > 10)
            {
                //超过10个字符
                Integral = Class1.GetSysSet("TK000017");
            }
            else
            {
                //不超过10个字符
                Integral = Class1.GetSysSet("TK000018");
            }




            string Email = "";
            // Points and email are stored in the database given by Return_Conn() with no name.
            // That is separate from the active question database used for the state update above.
            System.Data.OleDb.OleDbConnection MemberConnection = new System.Data.OleDb.OleDbConnection(Class1.Return_Conn());
            MemberConnection.Open();
            try
            {
                if (State == "已审核")
                {
                    // Points are added only when the new state is the approved value. A return to
                    // the author changes no points.
                    AddIntegral(MemberConnection, Integral, UserBh);


                    //给审核人增加积分
                    string Integral1 = Class1.GetSysSet("TK000013");
                    // The reviewer is credited under the session name, which is used as the
                    // member's bh.
                    AddIntegral(MemberConnection, Integral1, Session["admin_name"].ToString());

                }





                //根据编号发送邮件给用户
                System.Data.OleDb.OleDbCommand EmailComd = new System.Data.OleDb.OleDbCommand("select email from T_member where bh=@bh", MemberConnection);
                EmailComd.Parameters.Add("@bh", System.Data.OleDb.OleDbType.VarChar, 20).Value = UserBh;
                try
                {
                    object EmailValue = EmailComd.ExecuteScalar();
                    // A missing member row or a null email leaves Email empty, which skips the
                    // mail below.
                    if (EmailValue != null && EmailValue != DBNull.Value)
                    {
                        Email = EmailValue.ToString();
                    }
                }
                finally
                {
                    EmailComd.Dispose();
                }
            }
            finally
            {
                MemberConnection.Dispose();
            }
            if (Email != "")
            {

                // The mail names the author's bh, the new state, the question id and the reviewer,
                // then adds the closing text from setting TK010001.
                String aa = "尊敬的" + UserBh + "：\n　　你好！\n　　你的试题" + State + "！（试题编号：" + id + "，审批人：" + Session["admin_name"].ToString() + "）\n";

                aa = aa + "　　" + Class1.GetSysSet("TK010001");

                Class1.SendEmail(Email, UserBh + "你好！你的试题" + State + "！", aa);
            }



            Class1.Dispose();



            Response.Write("<script language='javascript'>self.location.href='TK_check_Read.aspx'</script>");
        }

        /// <summary>
        /// Adds Integral to the member's Integral column. The amount is written into the SQL text
        /// and only bh is a parameter, so Integral must hold a number. If no member has that bh, no
        /// row changes.
        /// </summary>
        private void AddIntegral(System.Data.OleDb.OleDbConnection MyConnection, string Integral, string bh)
        {
            System.Data.OleDb.OleDbCommand comd = new System.Data.OleDb.OleDbCommand("update T_member set Integral=Integral+" + Integral + " where bh=@bh", MyConnection);
            comd.Parameters.Add("@bh", System.Data.OleDb.OleDbType.VarChar, 20).Value = bh;
            try
            {
                comd.ExecuteNonQuery();
            }
            finally
            {
                comd.Dispose();
            }
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Rows with a negative index, such as header and footer, raise no command here.
            if (e.Item.ItemIndex < 0) return;
            String guid = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();


            String url = System.Web.HttpContext.Current.Request.Url.Segments[(System.Web.HttpContext.Current.Request.Url.Segments.Length) - 1];

            // Cell 5's text is passed as optionid to the option page, so that column must stay at
            // index 5 in markup.
            string txt_score = DataGrid1.Items[e.Item.ItemIndex].Cells[5].Text.ToString();


            //修改
            if (e.CommandName == "Edit_Button")
            {
                Response.Redirect("TK_edit_Read.aspx?id=" + guid + "&url=" + url);
            }


            //审核
            if (e.CommandName == "check_ok_Button")
            {
                check_state("已审核", guid, e.Item.ItemIndex);
            }

            //审核退回
            if (e.CommandName == "check_no_Button")
            {
                check_state("审核退回", guid, e.Item.ItemIndex);
            }



            if (e.CommandName == "ReadOption_Button")
            {
                // The option page gets the option id and the current page name, so it can return
                // to this list.
                Response.Redirect("TK_add_ReadOption_select.aspx?optionid=" + txt_score + "&url=" + url);
            }








        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Every bound item gets a browser confirm on cell 0, so a delete posts back only if
            // the user accepts.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        //分页
        protected void DataGrid1_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
        {
            // The index is set before reloading, because Load_Data binds against CurrentPageIndex.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button2_Click(sender, e);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Resets the filters: DDList1 goes to its second entry, the key is cleared and
            // examclass has no selection. Load_Data then saves these reset values to the cookies.
            DDList1.SelectedIndex = 1;
            key.Text = "";
            examclass.SelectedIndex = -1;

            Load_Data();
        }
    }
}
