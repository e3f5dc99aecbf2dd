/*
 * Lets the signed-in member change their own password. Load_Data reads the member row with a
 * parameterized query and decrypts its pwd with cl.Decrypt and a fixed key string. Button2_Click
 * compares the decrypted value with the typed old password and checks that the two new entries
 * match. It then stores cl.Encrypt of the new password under the same key string, so both calls
 * must keep one key for Load_Data to read the value back.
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
using _welriLio;
using System.Data.OleDb; 
using LTP.Common; 

namespace _gallanex
{
    public partial class Reg_Edit_Pwd : MyBasePage
    {
      
        private string Load_Data()
        {
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
            DataSet ds = new DataSet();
            string ls_sql = " select * from T_member  where bh=@bh";
            OleDbConnection MyCon = new OleDbConnection(cl.Return_Conn());
            MyCon.Open();
            OleDbDataAdapter MyCom = new OleDbDataAdapter(ls_sql, MyCon);
            MyCom.SelectCommand.Parameters.Add("@bh", OleDbType.VarChar, 20);
            MyCom.SelectCommand.Parameters["@bh"].Value = Session["admin_name"].ToString();
            ds.Clear();
            MyCom.Fill(ds, "T_member");
            // Rows[0] throws if no T_member row matches the session account.
            string Line = cl.Decrypt(ds.Tables["T_member"].Rows[0]["pwd"].ToString(), "YOURKEY2");
            cl.Dispose();
            ds.Dispose();
            MyCon.Dispose();
            MyCom.Dispose();
            return Line;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
          
            if (!IsPostBack)
            {
                // The account box is filled from the session only on the first request. The update
                // below uses bh.Text, not the session value.
                bh.Text = Session["admin_name"].ToString();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            if (bh.Text.Trim() == "")
            {
                msg.Text = "登录名不能为空！";
 
            }
            else if (Load_Data() != oldpwd.Text.Trim())
            {
                msg.Text = "旧密码不对！";
       
            }
            else if (pwd.Text.Trim() == "")
            {
                msg.Text = "新密码不能空！";
                pwd.Focus();
            }

            else if (pwd.Text.Trim() != pwd2.Text.Trim())
            {
                msg.Text = "新密码不一致！";
                pwd.Focus();
            }
            else
            {
                _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
                OleDbConnection MyCon;
                MyCon = new OleDbConnection(cl.Return_Conn());
                MyCon.Open();
                string sqlstr; 
                // OleDb parameters bind by position, so @Pwd must be added before @bh to match the
                // statement.
                sqlstr = "update T_member set Pwd=@Pwd   where bh=@bh"; 
                OleDbCommand MyCom = new OleDbCommand(sqlstr, MyCon);
                MyCom.Parameters.Add("@Pwd", OleDbType.VarChar, 50); 
                MyCom.Parameters["@Pwd"].Value = cl.Encrypt(pwd.Text.Trim(), "YOURKEY2"); 
                MyCom.Parameters.Add("@bh", OleDbType.VarChar, 20);
                MyCom.Parameters["@bh"].Value = bh.Text.Trim(); 
                try
                {
                    MyCom.ExecuteNonQuery();
                    msg.Text = "密码修改成功!";
                }
                catch (Exception exc)
                {
                    msg.Text = exc.Message.ToString();
                }
                finally
                {
                    MyCom.Dispose();
                    cl.Dispose();
                    MyCon.Dispose();
                }
            }
        }

       
    }
}
