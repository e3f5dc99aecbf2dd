/*
 * Edits one T_ExamClass record picked by the id query value. On first load, Load_Data looks up the
 * logged-in admin's active database in T_member, reads the row from it and fills the form
 * controls. Button1_Click writes the trimmed fields back to the same row in that database. If the
 * url query value passes IsLocalUrl, it then redirects there. Button2_Click sends the browser two
 * steps back in its history.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.WebParts;
using _welriLio;
using System.Data.OleDb;
using LTP.Common;


namespace gallanex
{
    public partial class ExamPaperEdit : _welriLio.MyBasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request, so a postback from Button1 keeps the
            // user's edits instead of reloading the stored values.
            if (!IsPostBack)
            {
                string id = Request["id"].ToString();
                Load_Data(id);
            }
        }
        private void Load_Data(string id)
        {

            Class_welriLio cs = new Class_welriLio();
            DataSet ds = new DataSet();
            string StrSql = " select * from T_ExamClass  where id=@id";


            // Each admin works in its own database. The activedb of the member whose bh equals
            // Session admin_name picks the connection string, and quotes are doubled so the name
            // stays inside the SQL literal.
            string sepdb = cs.SearchID(cs.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            OleDbConnection conn = new OleDbConnection(cs.Return_Conn(sepdb));
            conn.Open();


            OleDbDataAdapter cmd = new OleDbDataAdapter(StrSql, conn);
            cmd.SelectCommand.Parameters.AddWithValue("@id", id.ToString());
            ds.Clear();
            cmd.Fill(ds, "T_ExamClass");

            // The id must match a row; if none does, Rows[0] throws and the form stays empty.
            bh.Text = ds.Tables["T_ExamClass"].Rows[0]["bh"].ToString();
            name.Text = ds.Tables["T_ExamClass"].Rows[0]["name"].ToString();
            showsort.Text = ds.Tables["T_ExamClass"].Rows[0]["showsort"].ToString();
            reason.Text = ds.Tables["T_ExamClass"].Rows[0]["reason"].ToString();

            testtime.Text = ds.Tables["T_ExamClass"].Rows[0]["testtime"].ToString();
            testcount.Text = ds.Tables["T_ExamClass"].Rows[0]["testcount"].ToString();
            // The stored Integral text must equal one of the drop-down's item values, or this
            // assignment throws.
            Integral.SelectedValue = ds.Tables["T_ExamClass"].Rows[0]["Integral"].ToString();

            cs.Dispose();
            ds.Dispose();
            conn.Dispose();
            cmd.Dispose();
        }
        //套卷编辑
        protected void Button1_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only name stops the save and shows a message; the other
            // fields are not checked here.
            if (name.Text.Trim() == "")
            {
                msg.Text = "分类名称不能为空！";
            }
            else
            {
                Class_welriLio cs = new Class_welriLio();
                string sepdb = cs.SearchID(cs.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
                OleDbConnection conn = new OleDbConnection(cs.Return_Conn(sepdb));
                conn.Open();
                string strsql = "";

                // OleDb binds parameters by position, not by name, so the Add calls below must
                // stay in the same order as the placeholders in this statement.
                strsql = "update T_ExamClass set bh=@bh,name=@name,testcount=@testcount,testtime=@testtime,reason=@reason,showsort=@showsort,[check]=@check,Integral=@Integral where id=@id";

                OleDbCommand myCommand = new OleDbCommand(strsql, conn);

                myCommand.Parameters.Add("@bh", OleDbType.VarChar, 20);
                myCommand.Parameters["@bh"].Value = bh.Text.Trim();

                myCommand.Parameters.Add("@name", OleDbType.VarChar, 255);
                myCommand.Parameters["@name"].Value = name.Text.Trim();


                myCommand.Parameters.Add("@testcount", OleDbType.Numeric);
                myCommand.Parameters["@testcount"].Value = testcount.Text.Trim();

                myCommand.Parameters.Add("@testtime", OleDbType.Numeric);
                myCommand.Parameters["@testtime"].Value = testtime.Text.Trim();

                myCommand.Parameters.Add("@reason", OleDbType.VarChar, 255);
                myCommand.Parameters["@reason"].Value = reason.Text.Trim();


                myCommand.Parameters.Add("@showsort", OleDbType.Integer);
                myCommand.Parameters["@showsort"].Value = showsort.Text.Trim();


                myCommand.Parameters.Add("@check", OleDbType.VarChar, 20);
                // Every save sets the check column to this fixed status text, whatever it held
                // before.
                myCommand.Parameters["@check"].Value = "未审核";

                myCommand.Parameters.Add("@Integral", OleDbType.VarChar, 20);
                myCommand.Parameters["@Integral"].Value = Integral.SelectedValue.ToString();


                myCommand.Parameters.Add("@id", OleDbType.VarChar, 20);
                // The row key is read from the query string again, so the postback URL must still
                // carry id.
                myCommand.Parameters["@id"].Value = Request["id"].ToString();



                try
                {
                    myCommand.ExecuteNonQuery();
                    msg.Text = "保存成功!";
                    string url = Request["url"];
                    // Only a URL that IsLocalUrl accepts is followed; otherwise the page stays and
                    // shows the success message.
                    if (IsLocalUrl(url))
                    {
                        Response.Redirect(url);
                    }

                }
                catch (Exception ex)
                {
                    msg.Text = ex.Message.ToString();
                }
                finally
                {
                    myCommand.Dispose();
                    cs.Dispose();

                    conn.Dispose();

                }
            }




        }


        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            {
                return false;
            }
            foreach (char c in url)
            {
                if (char.IsControl(c))
                {
                    return false;
                }
            }
            int end = url.IndexOfAny(new char[] { '/', '?', '#' });
            string head = end < 0 ? url : url.Substring(0, end);
            return head.IndexOf(':') < 0;
        }

        //套卷编辑--第一步返回
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Writes a script that moves the browser two entries back in its history.
            Response.Write("<script language=javascript>history.go(-2);</script>");
        }
    }
}
