/*
 * Lists cloze questions for review and lets reviewers approve, return, edit or delete them. On a
 * fresh GET, Page_Load restores the filter controls from cookies, fills the exam-class list and
 * calls Load_Data. Load_Data writes the current filters back to cookies, builds a WHERE suffix
 * from them and the caller's role, and binds DataGrid1. Grid commands go through
 * DataGrid1_ItemCommand to check_state, which sets the status, awards points on approval, emails
 * the author and reloads the page by script. The filter and button handlers all end in Load_Data.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using _welriLio;

namespace _gallanex

{
    public class TK_check_cloze : _welriLio.MyBasePage
    {
        protected HtmlForm Form1;
        protected DropDownList DDList1;
        protected DropDownList examclass;
        protected DropDownList SearchType;
        protected TextBox key;
        protected Button Button2;
        protected Label msg;
        protected DataGrid DataGrid1;

        #region  路径转换
        /// <summary>
        /// Returns Decrypt's result for str under a fixed key; if Decrypt throws, it returns a
        /// fixed error message instead, so the caller always gets a string, and the helper is
        /// disposed in finally either way.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio MyClass07soft = new Class_welriLio();
            string mystr = "";
            try
            {
                mystr = MyClass07soft.Decrypt(str, "CHANGEME");
            }
            catch
            {
                mystr = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                MyClass07soft.Dispose();
            }
            return (mystr);
        }
        #endregion

        #region  读取数据显示
        private void Load_Data()
        {
            string sql = "";
            // 显示试题列表函数

            Class_welriLio mysoft = new Class_welriLio();
            string Activedb = mysoft.GetActiveDB();
            OleDbConnection conn = new OleDbConnection(mysoft.Return_Conn(Activedb));
            conn.Open();
            DataSet da = new DataSet();
            // Filters are saved on every load so Page_Load can restore them on the next fresh
            // visit; values are URL-encoded here and decoded there.
            Response.Cookies["_key"].Value = Server.UrlEncode(key.Text);
            Response.Cookies["DDList1"].Value = Server.UrlEncode(DDList1.SelectedValue);
            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);

            // Index 0 means "no filter"; for examclass that is the blank item Page_Load inserts.
            // LIKE '%value%' matches substrings, so a class code "1" also matches "12".
            if (DDList1.SelectedIndex > 0)
            {
                sql = sql + " and a.check like '%" + DDList1.SelectedValue.Trim().ToString().Replace("'", "''") + "%'";
            }
            if (examclass.SelectedIndex > 0)
            {
                sql = sql + " and a.examclass like '%" + examclass.SelectedValue.Trim().ToString().Replace("'", "''") + "%'";
            }
            // The key applies only when it parses as an integer, otherwise it is ignored;
            // SearchType's displayed text becomes the operator, e.g. text "=" and key "42" give "
            // and a.id = 42".
            if (key.Text.Trim() != "")
            {
                int keyId;
                if (int.TryParse(key.Text.Trim(), out keyId))
                {
                    sql = sql + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyId;
                }
            }

            // A super administrator sees every row newest first; a system administrator sees only
            // rows not yet approved and not added by themselves, in random order via Rnd(a.id);
            // any other role gets neither extra condition nor ordering.
            if (mysoft.GetUserType() == "超级管理员")
            {
                sql += "  order by a.id desc";
            }
            else if (mysoft.GetUserType() == "系统管理员")
            {
                sql = sql + " and a.check<>'已审核' and a.addren<>'" + Session["admin_name"].ToString().Replace("'", "''") + "'   order by Rnd(a.id)";
            }


            // "where 1=1" lets every condition above start with " and"; the left joins keep
            // questions whose ken or exam class has no match, with null names.
            string sss = " select  a.id,a.check,a.question,a.optionid,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname  from ( ( question_cloze a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1  " + sql;
            OleDbDataAdapter odda = new OleDbDataAdapter(sss, conn);

            da.Clear();
            odda.Fill(da, "question_cloze");
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = da.Tables["question_cloze"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;//不足10条取消滚动条
            // System administrators lose the first two grid columns; column 0 carries the delete
            // confirmation set in ItemDataBound.
            if (mysoft.GetUserType() == "系统管理员")
            {
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[1].Visible = false;
            }
            mysoft.Dispose();
            // Disposing the connection also closes it.
            conn.Dispose();
            da.Dispose();
            odda.Dispose();
        }
        #endregion
        /// <summary>
        /// Runs the load only on the first request; postbacks keep the grid in view state until a
        /// handler calls Load_Data.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.Cookies["_key"] != null) key.Text = Server.UrlDecode(Request.Cookies["_key"].Value);
                if (Request.Cookies["DDList1"] != null) DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);

                Class_welriLio mysoft = new Class_welriLio();
                string Activedb = mysoft.GetActiveDB();
                // The list must be filled before the cookie value is applied below, because
                // SelectedValue has to match an existing item.
                mysoft.combobox(mysoft.Return_Conn(Activedb), "select  bh,name from T_ExamClass where 1=1", examclass);
                // The blank item at index 0 is what Load_Data treats as "all classes".
                examclass.Items.Insert(0, "");
                mysoft.Dispose();
                if (Request.Cookies["examclass"] != null)
                {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
                Load_Data();
            }
        }
        #region  继续增加试题部分
        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {
        }
        #endregion

        #region  操作网格控件事件区

        #region  设置删除核实
        /// <summary>
        /// Negative ItemIndex comes from header, footer or pager rows. Option rows go first because
        /// their subquery finds the optionid through the question row, which is gone after the
        /// second delete. The script redirect then reloads the list.
        /// </summary>
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            Class_welriLio mysoft = new Class_welriLio();
            string Activedb = mysoft.GetActiveDB();
            mysoft.Execsql(mysoft.Return_Conn(Activedb), "delete from question_clozeOption where optionid=(select optionid from question_cloze where id=" + id + ")");
            mysoft.Execsql(mysoft.Return_Conn(Activedb), "delete from question_cloze where id=" + id + "");
            mysoft.Dispose();
            Response.Write("<script language='javascript'>self.location.href='TK_check_cloze.aspx'</script>");
        }
        #endregion
        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }

        /// <summary>
        /// Sets the [check] column to State, reads the author from cell 12 and the optionid from
        /// cell 9 of the rendered row, so these indexes follow the grid's column order. Question
        /// updates use the active database connection, member updates the parameterless
        /// Return_Conn().
        /// </summary>
        private void check_state(string State, string id, int rowindex)
        {
            Class_welriLio mysoft = new Class_welriLio();
            string Activedb = mysoft.GetActiveDB();
            mysoft.Execsql(mysoft.Return_Conn(Activedb), "update question_cloze set [check]='" + State + "' where id=" + id);
            string addren = DataGrid1.Items[rowindex].Cells[12].Text.ToString();
            string addrenSql = addren.Replace("'", "''");
            string optionid = DataGrid1.Items[rowindex].Cells[9].Text.Trim();
            string fenshu = "";

            // The reward setting depends on optionid length: "ABC" (3 characters) takes TK000028,
            // and anything over 10 characters takes TK000027.
            if (optionid.Length <= 10)
                fenshu = mysoft.GetSysSet("TK000028");
            else
                fenshu = mysoft.GetSysSet("TK000027");

            // 审核通过，给考生加分=设置学习试题奖分
            if (State == "已审核")
            {
                mysoft.Execsql(mysoft.Return_Conn(), "update T_member set Integral=Integral+" + fenshu + " where bh='" + addrenSql + "'");
                string fenshu2 = mysoft.GetSysSet("TK000013");
                mysoft.Execsql(mysoft.Return_Conn(), "update T_member set Integral=Integral+" + fenshu2 + " where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            }
            // An empty result means no address, and the mail is skipped.
            string addemail = mysoft.SearchID(mysoft.Return_Conn(), "select email from T_member where bh='" + addrenSql + "'");
            // 判断接收人邮箱是否存在
            if (addemail != "")
            {
                string mailbody = "" + "尊敬的" + addren + "：\n" + "\u3000\u3000你好！\n" + "\u3000\u3000你的试题" + State + "！（试题编号：" + id + "，审批人：" + Session["admin_name"].ToString() + "）\n";

                // 读取审核试题邮件部分设置
                mailbody = mailbody + "\u3000\u3000" + mysoft.GetSysSet("TK010001");

                mysoft.SendEmail(addemail, addren + "你好！你的试题" + State + "！", mailbody);
            }
            mysoft.Dispose();
            Response.Write("<script language='javascript'>self.location.href='TK_check_cloze.aspx'</script>");
        }


        /// <summary>
        /// url is the last path segment of this request (e.g. "TK_check_cloze.aspx"), passed so the
        /// edit and option pages can link back. Response.Redirect ends the response, so later
        /// branches are not reached after a redirect.
        /// </summary>
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;

            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            string url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
            string optionid = DataGrid1.Items[e.Item.ItemIndex].Cells[5].Text.ToString();
            if (e.CommandName == "Edit_Button")
            {
                Response.Redirect("TK_edit_cloze.aspx?id=" + id + "&url=" + url);
            }
            if (e.CommandName == "check_ok_Button")
            {
                check_state("已审核", id, e.Item.ItemIndex);
            }
            if (e.CommandName == "check_no_Button")
            {
                check_state("审核退回", id, e.Item.ItemIndex);
            }
            if (e.CommandName == "ReadOption_Button")
            {
                Response.Redirect("TK_add_clozeOption_select.aspx?optionid=" + optionid + "&url=" + url);
            }
        }

        /// <summary>
        /// Runs for every item, so cell 0 of each row gets a confirm; cancelling it stops the
        /// delete postback.
        /// </summary>
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // 经典删除提示框设置
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }



        #region  分页处理
        /// <summary>
        /// The grid keeps no data source across postbacks, so the new page index needs a fresh
        /// Load_Data.
        /// </summary>
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.Load_Data();
        }
        #endregion

        #endregion

        protected void Button2_Click(object sender, System.EventArgs e)
        {
            Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }

        /// <summary>
        /// Goes through Button2_Click, so it reloads exactly as the search button does.
        /// </summary>
        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button2_Click(sender, e);
        }

    }
}
