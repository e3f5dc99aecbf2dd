/*
 * Code-behind for a form that adds a row to t_ken in the signed-in user's active subject database.
 * Saving first checks that the name is not blank. It then inserts the trimmed bh and name, with
 * the session user as addren and "未审核" in [check], and redirects to ken_List.aspx. Database errors
 * are shown in msg, and the second button goes straight back to the list.
 */
using System;
using System.Data.OleDb;
using _welriLio;

namespace gallanex
{
    public class Ken_Add : MyBasePage
    {
        protected System.Web.UI.WebControls.TextBox bh;
        protected System.Web.UI.WebControls.TextBox name;
        protected System.Web.UI.WebControls.Label msg;

        protected void Button1_Click(object sender, EventArgs e)//保存按钮
        {
            // Only the name is required; an empty bh is inserted as "".
            if (name.Text.Trim() == "")
            {
                msg.Text = "名称不能为空！";
                return;
            }

            Class_welriLio myClass = new Class_welriLio();
            OleDbConnection MyConnection = new OleDbConnection(myClass.Return_Conn(myClass.GetActiveDB()));
            MyConnection.Open();
            // check is in brackets because CHECK is a reserved word in Jet SQL. OLE DB binds the
            // four parameters by position, so the order of the Add calls must match the values
            // list.
            OleDbCommand MyCommand = new OleDbCommand("insert into t_ken(ken_id,ken_name,addren,[check]) values(@ken_id,@ken_name,@addren,@check)", MyConnection);
            MyCommand.Parameters.Add("@ken_id", OleDbType.VarChar, 20).Value = bh.Text.Trim();
            MyCommand.Parameters.Add("@ken_name", OleDbType.VarChar, 255).Value = name.Text.Trim();
            MyCommand.Parameters.Add("@addren", OleDbType.VarChar, 20).Value = Session["admin_name"].ToString();
            MyCommand.Parameters.Add("@check", OleDbType.VarChar, 20).Value = "未审核";
            try
            {
                MyCommand.ExecuteNonQuery();
                msg.Text = "保存成功!";
                Response.Redirect("ken_List.aspx");
            }
            catch (System.Exception Err)
            {
                msg.Text = Err.Message.ToString();
            }
            finally
            {
                MyCommand.Dispose();
                myClass.Dispose();
                MyConnection.Dispose();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)//退出按钮
        {
            Response.Redirect("ken_List.aspx");
        }
    }
}
