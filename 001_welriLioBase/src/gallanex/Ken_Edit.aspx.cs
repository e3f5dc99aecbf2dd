/*
 * Edits one t_ken row. On the first request, Load_Data reads the row whose id comes from the query
 * string and fills the bh and name boxes; Button1_Click writes both values back to the same id.
 * Both paths first look up the session user's activedb in T_member and connect to that database,
 * so the user's active database decides which t_ken table is used. After a save, the page
 * redirects to the url query value only when IsLocalUrl accepts it.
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
    public partial class Ken_Edit : MyBasePage  
    {

     
        //读入数据
        private void Load_Data(string id)
        {

            Class_welriLio myClass = new Class_welriLio();

            System.Data.DataSet MyDataSet = new System.Data.DataSet();
            string MyStrSql;
            // OleDb ignores the @id name and binds by position, so the single AddWithValue below
            // fills it.
            MyStrSql = " select * from t_ken  where id=@id";

            //读数据库
            string activedb = myClass.SearchID(myClass.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");

            System.Data.OleDb.OleDbConnection MyConnection;
            MyConnection = new System.Data.OleDb.OleDbConnection(myClass.Return_Conn(activedb));
            MyConnection.Open();
            System.Data.OleDb.OleDbDataAdapter MyCommand = new System.Data.OleDb.OleDbDataAdapter(MyStrSql, MyConnection);
            MyCommand.SelectCommand.Parameters.AddWithValue("@id", id);

            MyDataSet.Clear();
            MyCommand.Fill(MyDataSet, "t_ken");

            //赋值
            bh.Text = MyDataSet.Tables["t_ken"].Rows[0]["ken_id"].ToString();
            name.Text = MyDataSet.Tables["t_ken"].Rows[0]["ken_name"].ToString();

          
            myClass.Dispose();
            MyDataSet.Dispose();
            MyConnection.Dispose();
            MyCommand.Dispose();

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Request["id"] must be present. It is passed on as a string and compared with the
                // id column.
                string mybh = Request["id"].ToString();
                Load_Data(mybh);
            }
        }

     


        protected void Button1_Click(object sender, EventArgs e)//保存按钮
        {
            // Only the name is required; an empty bh is saved as it is.
            if (name.Text.Trim() == "")
            {
                msg.Text = "名称不能为空！";
                return;
            }

            Class_welriLio myClass = new Class_welriLio();

            string activedb = myClass.SearchID(myClass.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");

            System.Data.OleDb.OleDbConnection MyConnection;
            MyConnection = new System.Data.OleDb.OleDbConnection(myClass.Return_Conn(activedb));
            MyConnection.Open();
            string sqlstr;
            sqlstr = "update t_ken set ken_id=@ken_id,ken_name=@ken_name where id=@id";
            System.Data.OleDb.OleDbCommand MyCommand;
            MyCommand = new System.Data.OleDb.OleDbCommand(sqlstr, MyConnection);
            // Parameters are added in the same order as their placeholders in sqlstr, and that
            // order is what OleDb binds by. Reordering these calls would swap the values between
            // columns.
            MyCommand.Parameters.Add("@ken_id", System.Data.OleDb.OleDbType.VarChar, 20);
            MyCommand.Parameters["@ken_id"].Value = bh.Text.Trim();
            MyCommand.Parameters.Add("@ken_name", System.Data.OleDb.OleDbType.VarChar, 255);
            MyCommand.Parameters["@ken_name"].Value = name.Text.Trim();
            MyCommand.Parameters.Add("@id", System.Data.OleDb.OleDbType.VarChar, 20);
            // The id is read from the query string again, so the postback must keep the id from
            // the original URL.
            MyCommand.Parameters["@id"].Value = Request["id"].ToString();
            try
            {
                MyCommand.ExecuteNonQuery();
                msg.Text = "保存成功!";
                if (IsLocalUrl(Request["url"])) this.Response.Redirect(Request["url"].ToString());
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
            // Steps back two entries in browser history rather than one.
            Response.Write("<script language=javascript>history.go(-2);</script>");
        }


      

      
        private static bool IsLocalUrl(string url)
        {
            // Rejects empty values and values starting with //, /\ or \, which browsers can read
            // as a reference to another host. For example, "//host/page" returns false.
            if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            Uri parsed;
            // Whatever remains passes only if it parses as a relative URI. "list.aspx?x=1" passes;
            // a value with a scheme fails.
            return Uri.TryCreate(url, UriKind.Relative, out parsed);
        }
    }
}
