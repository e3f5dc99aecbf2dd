/*
 * Adds an exam class row (table T_ExamClass) to the logged-in administrator's active database. On
 * first load, Load_Data looks up that database from T_member and proposes the next free id and
 * sort order. Button1_Click validates the name, looks up the same database again and inserts the
 * row through a parameterised command, then sends the user to ExamPaperList.aspx. Button2_Click
 * goes back to that list without saving.
 */
using System;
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
    public class ExamPaperAdd : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox bh;
        protected System.Web.UI.WebControls.TextBox name;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox showsort;
        protected System.Web.UI.WebControls.DropDownList Integral;
        protected System.Web.UI.WebControls.TextBox testcount;
        protected System.Web.UI.WebControls.TextBox testtime;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox reason;

        /// <summary>
        /// Both proposed values are the current maximum plus one, and iif turns the NULL maximum of
        /// an empty table into 0, so an empty table gives 1 and a maximum of 7 gives 8.
        /// </summary>
        private void Load_Data()
        {
            Class_welriLio mytool = new Class_welriLio();
            string str1 = " select  iif(MAX(id) is null,0,max(id)) +1 from T_ExamClass";
            // The member's bh is the session's admin_name, with single quotes doubled so a name
            // like O'Neil stays inside the SQL literal.
            string dbname = mytool.SearchID(mytool.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            bh.Text = mytool.SearchID(mytool.Return_Conn(dbname), str1);
            str1 = " select  iif(MAX(showsort) is null,0,max(showsort)) +1 from T_ExamClass";
            showsort.Text = mytool.SearchID(mytool.Return_Conn(dbname), str1);
            mytool.Dispose();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
            }
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            // Only the name is required; the other fields go to the insert as typed.
            if (name.Text.Trim() == "")
            {
                msg.Text = "分类名称不能为空！";
                return;
            }

            Class_welriLio mytool = new Class_welriLio();
            string dbname = mytool.SearchID(mytool.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            OleDbConnection cn = new OleDbConnection(mytool.Return_Conn(dbname));
            cn.Open();
            string strsql;

            // OLE DB binds parameters by position, not by name, so the Add calls below must stay
            // in the same order as the VALUES list. check is bracketed in the column list to set
            // it apart from an SQL keyword.
            strsql = "insert into T_ExamClass(bh,name,testcount,testtime,reason,showsort,addren,[check],Integral) values(@bh,@name,@testcount,@testtime,@reason,@showsort,@addren,@check,@Integral)";
            OleDbCommand cmd = new OleDbCommand(strsql, cn);
            cmd.Parameters.Add("@bh", OleDbType.VarChar, 20);
            cmd.Parameters["@bh"].Value = bh.Text.Trim();
            cmd.Parameters.Add("@name", OleDbType.VarChar, 255);
            cmd.Parameters["@name"].Value = name.Text.Trim();
            cmd.Parameters.Add("@testcount", OleDbType.Numeric);
            cmd.Parameters["@testcount"].Value = testcount.Text.Trim();
            cmd.Parameters.Add("@testtime", OleDbType.Numeric);
            cmd.Parameters["@testtime"].Value = testtime.Text.Trim();
            cmd.Parameters.Add("@reason", OleDbType.VarChar, 255);
            cmd.Parameters["@reason"].Value = reason.Text.Trim();
            cmd.Parameters.Add("@showsort", OleDbType.Integer);
            cmd.Parameters["@showsort"].Value = showsort.Text.Trim();
            cmd.Parameters.Add("@addren", OleDbType.VarChar, 20);
            // The session user is stored as the adder of the row.
            cmd.Parameters["@addren"].Value = Session["admin_name"].ToString();
            cmd.Parameters.Add("@check", OleDbType.VarChar, 20);
            // New exam classes are stored with the status text for approved, not left for review.
            cmd.Parameters["@check"].Value = "已审核";
            cmd.Parameters.Add("@Integral", OleDbType.VarChar, 20);
            cmd.Parameters["@Integral"].Value = Integral.SelectedValue.ToString();
            try
            {
                cmd.ExecuteNonQuery();
                msg.Text = "保存成功!";
                Response.Redirect("ExamPaperList.aspx");
                Button2_Click(sender, e);
            }
            catch (Exception ex)
            {
                // On failure the database error text is shown in the msg label and the user stays
                // on the form.
                msg.Text = ex.Message.ToString();
            }
            finally
            {
                // The finally block releases the command, the helper and the connection whether or
                // not the insert succeeded.
                cmd.Dispose();
                mytool.Dispose();
                cn.Dispose();
            }
        }
        
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("ExamPaperList.aspx");
        }
    }
}
