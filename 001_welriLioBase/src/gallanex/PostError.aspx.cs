/*
 * Records a user's error report: on button click it takes id, type, dbname and bh from the
 * request, inserts them with the typed message into T_ErrorList over OleDb, and on success closes
 * the window.
 */
using System;
using _welriLio;
using System.Data.OleDb;
namespace gallanex
{
    public   partial class PostError : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Request[...] returns null for a missing key, so calling ToString on it throws before
            // the content check.
            string id = Request["id"].ToString();
            string tablename = Request["type"].ToString();
            string dbname = Request["dbname"].ToString();
            string bh = Request["bh"].ToString();
            
            if (this.TextBox1.Text.Trim() == "")
            {
                msg.Text = "内容不能为空！";
                return;
            }


            _welriLio.Class_welriLio fs = new Class_welriLio();
                       OleDbConnection oleDbcon = new System.Data.OleDb.OleDbConnection(fs.Return_Conn());

            oleDbcon.Open();
            string sql1 = "";

            sql1 = "insert into T_ErrorList(bh,questionID,tablename,dbname,Msg) values(@bh,@questionID,@tablename,@dbname,@Msg)";

            // OleDb binds parameters by position, not by name, so the Add calls must stay in the
            // same order as the placeholders in the insert.
            OleDbCommand cmd1 = new OleDbCommand(sql1, oleDbcon);
            cmd1.Parameters.Add("@bh", OleDbType.VarChar, 20);
            cmd1.Parameters["@bh"].Value = bh;
            cmd1.Parameters.Add("@questionID", OleDbType.Integer);
            cmd1.Parameters["@questionID"].Value = id;
            cmd1.Parameters.Add("@tablename", OleDbType.VarChar, 50);
            cmd1.Parameters["@tablename"].Value = tablename;

            cmd1.Parameters.Add("@dbname", OleDbType.VarChar, 50);
            cmd1.Parameters["@dbname"].Value = dbname;

            cmd1.Parameters.Add("@Msg", OleDbType.VarChar, 1000);
            cmd1.Parameters["@Msg"].Value = this.TextBox1.Text.Trim();


            // The finally block runs on both paths, even after the return in catch, so both
            // outcomes dispose the objects; the closing alert runs only after a successful insert.
            try
            {
                cmd1.ExecuteNonQuery();
                msg.Text = "保存成功!";
            }
            catch (Exception)
            {
                msg.Text = "保存失败!";
                return;
            }
            finally
            {
                cmd1.Dispose();
                fs.Dispose();
                oleDbcon.Dispose();
            }
            Response.Write("<script language=javascript>alert('错误举报成功！');window.close();</SCRIPT>");


        }


        protected void TextBox1_TextChanged(object sender, EventArgs e)
        {
            // Counts the untrimmed text, which can exceed the trimmed length that is saved.
            Label1.Text = this.TextBox1.Text.Length.ToString();
        }
    }
}
