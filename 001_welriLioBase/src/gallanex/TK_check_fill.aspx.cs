/*
 * Review page for fill-in questions (question_fill) in the active database. Load_Data builds a
 * filtered, role-dependent query joined to knowledge points and exam classes, binds it to
 * DataGrid1, and saves the filters to cookies that Page_Load reads back on the next visit. Grid
 * commands delete a question, open it in the edit page, or approve or return it through
 * check_state. check_state also awards points to the author and reviewer and emails the author.
 * Most handlers end by reloading the page or calling Load_Data again.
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
using _welriLio;

namespace gallanex
{
    public class TK_check_fill : _welriLio.MyBasePage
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
       /// Decrypts stored question text with a fixed key; any exception yields a fixed warning
       /// message instead, and the helper is disposed in either case.
       /// </summary>
       public string myfun(string str)
        {
            Class_welriLio tool = new Class_welriLio();
            string ss = "";
            try
            {
                ss = tool.Decrypt(str, "CHANGEME");
            }
            catch
            {
                ss = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                tool.Dispose();
            }
            return ss;
        }
        private void Load_Data()
        {
            string strwhere = "";
            Class_welriLio mytool = new Class_welriLio();
            string dbname = mytool.GetActiveDB();
            OleDbConnection conn = new OleDbConnection(mytool.Return_Conn(dbname));
            conn.Open();
            DataSet ds = new DataSet();
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            // The current filters are written to cookies here, URL-encoded, so Page_Load can
            // restore them on a later GET.
            Response.Cookies["_key"].Value = Server.UrlEncode(key.Text);
            Response.Cookies["DDList1"].Value = Server.UrlEncode(DDList1.SelectedValue);
            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);
            // Index 0 is treated as "no filter" in both lists, so only a real choice adds a
            // condition.
            if (DDList1.SelectedIndex > 0)
            {
                // The ? placeholders are bound in the order the parameters are added: check, then
                // examclass, then addren. Any new filter must keep that order in step with the SQL
                // text.
                strwhere = strwhere + " and a.check like ?";
                cmd.Parameters.AddWithValue("@check", "%" + DDList1.SelectedValue.Trim().ToString() + "%");
            }
            if (examclass.SelectedIndex > 0)
            {
                strwhere = strwhere + " and a.examclass like ?";
                cmd.Parameters.AddWithValue("@examclass", "%" + examclass.SelectedValue.Trim().ToString() + "%");
            }
            int keyId;
            // The key filter applies only when the text is a whole number. The chosen SearchType
            // item's text becomes the comparison operator, so an item text of ">" with key 25 adds
            // " and a.id > 25".
            if (key.Text.Trim() != "" && int.TryParse(key.Text.Trim(), out keyId))
            {
                strwhere = strwhere + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyId;
            }
            // Super administrators see every matching question, newest first. System
            // administrators see only questions not yet approved and not added by themselves,
            // shuffled by Rnd. Any other user type gets no ordering clause.
            if (mytool.GetUserType() == "超级管理员")
            {
                strwhere += "  order by a.id desc";
            }
            else if (mytool.GetUserType() == "系统管理员")
            {
                strwhere = strwhere + " and a.check<>'已审核' and a.addren<>?   order by Rnd(a.id)";
                cmd.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
            }
            // "where 1=1" lets every filter above start with " and" whether or not earlier filters
            // were added.
            string strsql = " select   a.id,a.check,a.question,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score  from ( ( question_fill a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1  " + strwhere;
            cmd.CommandText = strsql;
            OleDbDataAdapter a2 = new OleDbDataAdapter(cmd);
            ds.Clear();
            a2.Fill(ds, "question_fill");
            // DataKeyField makes each row's id available in DataKeys, which the delete and command
            // handlers read by item index.
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = ds.Tables["question_fill"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            // For system administrators the first two grid columns are hidden after binding.
            if (mytool.GetUserType() == "系统管理员")
            {
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[1].Visible = false;
            }
            mytool.Dispose();
            conn.Dispose();
            ds.Dispose();
            a2.Dispose();
            cmd.Dispose();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Cookies are restored before Load_Data runs so the first listing uses the saved
                // key and status filter.
                if (Request.Cookies["_key"] != null)
                    key.Text = Server.UrlDecode(Request.Cookies["_key"].Value);
                if (Request.Cookies["DDList1"] != null)
                    DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);

                Class_welriLio mytool = new Class_welriLio();
                string dbname = mytool.GetActiveDB();
                // The exam class list is filled from the database first and a blank item is then
                // inserted at index 0, which Load_Data reads as "all classes".
                mytool.combobox(mytool.Return_Conn(dbname), "select  bh,name from T_ExamClass where 1=1", examclass);
                examclass.Items.Insert(0, "");
                mytool.Dispose();
                if (Request.Cookies["examclass"] != null)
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
            // A negative ItemIndex means a header or footer row, which has no data key.
            if (e.Item.ItemIndex < 0) return;
            string bh = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            Class_welriLio mytool = new Class_welriLio();
            string dbname = mytool.GetActiveDB();
            mytool.Execsql(mytool.Return_Conn(dbname), "delete from question_fill where id=" + bh);
            mytool.Dispose();
            Response.Write("<script language='javascript'>self.location.href='TK_check_fill.aspx'</script>");
        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }

        /// <summary>
        /// Sets the review status of question id, then uses cells of the grid row at rowindex. Cell
        /// 12 holds the author's member number, and the length of cell 8's text picks the award
        /// setting: 10 characters or fewer uses TK000046, longer uses TK000045.
        /// </summary>
        private void check_state(string State, string id, int rowindex)
        {
            string s;
            Class_welriLio mytool = new Class_welriLio();
            string dbname = mytool.GetActiveDB();
            // The status update is written to the active database, while the point updates and the
            // email lookup below use the default connection.
            mytool.Execsql(mytool.Return_Conn(dbname), "update question_fill set [check]='" + State + "' where id=" + id);

            string UserBh = DataGrid1.Items[rowindex].Cells[12].Text.ToString();
            string du = DataGrid1.Items[rowindex].Cells[8].Text.Trim();
            string score;
            if (du.Length <= 10)
            {
                score = mytool.GetSysSet("TK000046");
            }
            else
            {
                score = mytool.GetSysSet("TK000045");
            }
            // Points are added only on approval: the author gets the chosen score and the reviewer
            // in the session gets the TK000013 amount. A returned question changes no points.
            if (State == "已审核")
            {
                mytool.Execsql(mytool.Return_Conn(), "update T_member set Integral=Integral+" + score + " where bh='" + UserBh.Replace("'", "''") + "'");
                string jfsc = mytool.GetSysSet("TK000013");
                mytool.Execsql(mytool.Return_Conn(), "update T_member set Integral=Integral+" + jfsc + " where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            }
           string email = mytool.SearchID(mytool.Return_Conn(), "select email from T_member where bh='" + UserBh.Replace("'", "''") + "'");
           // An email goes out only when the author has a non-empty address; the body adds the
           // TK010001 setting text after the status line.
           if (email != "")
           {
               s = "尊敬的" + UserBh + "：\n　　你好！\n　　你的试题" + State + "！（试题编号：" + id + "，审批人：" + Session["admin_name"].ToString() + "）\n";
               s = s + "　　" + mytool.GetSysSet("TK010001");
               mytool.SendEmail(email, UserBh + "你好！你的试题" + State + "！", s);
           }
            mytool.Dispose();
            // The page reloads itself through script so the grid is rebuilt from the database.
            Response.Write("<script language='javascript'>self.location.href='TK_check_fill.aspx'</script>");
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;
            string bh = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            if (e.CommandName == "Edit_Button")
            {
                // The last URL segment is the current page's file name, for example
                // TK_check_fill.aspx, and is passed to the edit page as url.
                string url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
                Response.Redirect("TK_edit_fill.aspx?id=" + bh + "&url=" + url);
            }
            // The two review buttons differ only in the status text handed to check_state.
            if (e.CommandName == "check_ok_Button")
            {
                check_state("已审核", bh, e.Item.ItemIndex);
            }
            if (e.CommandName == "check_no_Button")
            {
                check_state("审核退回", bh, e.Item.ItemIndex);
            }
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // The delete cell's click runs a confirm dialog; returning false there stops the
            // postback, so the delete only fires after the user confirms.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        protected void Button2_Click(object sender, System.EventArgs e)
        {
            Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Load_Data();
        }

        protected void examclass_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Button2_Click(sender, e);
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // A negative page index is ignored, so the grid keeps its current page.
            if (e.NewPageIndex >= 0)
            {
                DataGrid1.CurrentPageIndex = e.NewPageIndex;
                Load_Data();
            }
        }
        /// <summary>
        /// Resets the filters: the status list moves to its second item, the key is cleared, and
        /// clearing the class selection makes its index read as 0, so no class filter applies.
        /// </summary>
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            DDList1.SelectedIndex = 1;
            key.Text = "";
            examclass.SelectedIndex = -1;
            Load_Data();
        }
    }
}
