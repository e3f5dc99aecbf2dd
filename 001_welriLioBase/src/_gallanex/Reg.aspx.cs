/*
 * Handles member sign-up into T_member. The first load fills the zj_type dropdown from T_zjlb and,
 * when the URL carries bh, greets the visitor with the inviting member's name. Button1 only
 * reports whether the typed account code is taken. Button2 validates the form and repeats that
 * check, then inserts the member with an encrypted password and values taken from system settings.
 * On success it sends the browser to admin_login.aspx.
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

namespace _gallanex
{
    public class Reg : System.Web.UI.Page
    {
        protected HeadBanner Banner1;
        protected HtmlForm Form1;
        protected Label show_msg;
        protected Label Label1;
        protected TextBox bh;
        protected Button Button1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox pwd;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox pwd2;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox name;
        protected TextBox email;
        protected TextBox qq;
        protected Label msg;
        protected Button Button2;
        protected DropDownList sex;
        protected DropDownList zj_type;
        protected TextBox zj_bh;
        protected TextBox Tel;
        protected TextBox address;
        protected DownBanner Banner2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Class_welriLio c = new Class_welriLio();
                OleDbDataAdapter myCommand = new OleDbDataAdapter("select * from T_zjlb", c.Return_Conn());
                DataSet myDataSet = new DataSet();
                myCommand.Fill(myDataSet, "T_zjlb");
                zj_type.DataSource = myDataSet.Tables["T_zjlb"].DefaultView;
                // Each dropdown item shows the Name column and carries Bh as its value.
                zj_type.DataTextField = "Name";
                zj_type.DataValueField = "Bh";
                zj_type.DataBind();
                myDataSet.Dispose();
                c.Dispose();
                myCommand.Dispose();

                // A bh in the query string picks an existing member, whose looked-up name is
                // HTML-encoded into the invitation text.
                String Tj_bh = Request["bh"];
                if (Tj_bh != null)
                {
                    show_msg.Visible = true;
                    show_msg.Text = "HI,我是" + Server.HtmlEncode(c.SearchID(c.Return_Conn(), "select name from T_member where bh='" + Tj_bh.Replace("'", "''") + "'")) + "，邀请你注册，嘿嘿!";
                    show_msg.Font.Size = 20;

                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure: empty account, empty
            // password, then a confirmation that differs after trimming.
            if (bh.Text.Trim() == "")
            {
                msg.Text = "账号不能为空！"; return;
            }
            if (pwd.Text.Trim() == "")
            {
                msg.Text = "密码不能空！";
                pwd.Focus();
                return;
            }
            if (pwd.Text.Trim() != pwd2.Text.Trim())
            {
                msg.Text = "密码不一致！";
                pwd.Focus();
                return;
            }

            Class_welriLio c = new Class_welriLio();
            OleDbConnection myConnection = new OleDbConnection(c.Return_Conn());
            myConnection.Open();
            // The account counts as taken only when the count comes back as the string "1".
            if (c.SearchID(c.Return_Conn(), "select count(*) from  T_member where bh='" + bh.Text.Trim().Replace("'", "''") + "'") == "1")
            {
                msg.Text = "账号" + Server.HtmlEncode(bh.Text.Trim()) + "已存在，请换个名称！";
                c.Dispose();
                myConnection.Dispose();
            }
            else
            {
                String strcom = "";
                // OleDb matches parameters by position, so the Add calls below must follow the
                // column order bh, name, Pwd, qq, email, mark, Integral, popedom, endtime; the @
                // names are labels only.
                strcom = "insert into T_member(bh,name,Pwd,qq,email,mark,Integral,popedom,endtime) values(@bh,@name,@Pwd,@qq,@email,@mark,@Integral,@popedom,@endtime)";
                OleDbCommand myCommand = new OleDbCommand(strcom, myConnection);
                myCommand.Parameters.Add("@bh", OleDbType.VarChar, 20);
                myCommand.Parameters["@bh"].Value = bh.Text.Trim();

                myCommand.Parameters.Add("@name", OleDbType.VarChar, 20);
                myCommand.Parameters["@name"].Value = name.Text.Trim();

                myCommand.Parameters.Add("@Pwd", OleDbType.VarChar, 50);
                // The stored password is the output of c.Encrypt with a fixed key, not the typed
                // text.
                myCommand.Parameters["@Pwd"].Value = c.Encrypt(pwd.Text.Trim(), "YOURKEY2");

                myCommand.Parameters.Add("@qq", OleDbType.VarChar, 30);
                myCommand.Parameters["@qq"].Value = qq.Text.Trim();

                myCommand.Parameters.Add("@email", OleDbType.VarChar, 50);
                myCommand.Parameters["@email"].Value = email.Text.Trim();

                myCommand.Parameters.Add("@mark", OleDbType.VarChar, 4);
                myCommand.Parameters["@mark"].Value = "有效";

                myCommand.Parameters.Add("@Integral", OleDbType.Integer);
                // The starting Integral is read from the TK000010 setting.
                myCommand.Parameters["@Integral"].Value = c.GetSysSet("TK000010");

                myCommand.Parameters.Add("@popedom", OleDbType.VarChar, 20);
                myCommand.Parameters["@popedom"].Value = "用户";

                // The end time is now plus the days in setting SET00003, e.g. 30 gives a date 30
                // days ahead; int.Parse throws if the setting is not a whole number.
                int days = int.Parse(c.GetSysSet("SET00003"));
                myCommand.Parameters.Add("@endtime", OleDbType.Date);
                myCommand.Parameters["@endtime"].Value = DateTime.Now.AddDays(days);

                try
                {
                    myCommand.ExecuteNonQuery();
                    msg.Text = "保存成功!";
                    // location.replace swaps out the page, so the back button does not return to
                    // the filled-in form.
                    Response.Write("<script>alert('注册完成，现在登录');window.location.replace('admin_login.aspx')</script>");


                }
                catch (Exception ex)
                {
                    // An insert error is shown HTML-encoded in msg and leaves the form in place;
                    // finally still runs.
                    msg.Text = Server.HtmlEncode(ex.Message.ToString()); return;
                }
                finally
                {
                    // These disposals run on success, on error and on the early return.
                    myCommand.Dispose();
                    c.Dispose();
                    myConnection.Dispose();
                }









            }


            




        }
        protected void pwd2_TextChanged(object sender, EventArgs e)
        {

        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Availability check only: it reports the result in Label1 and writes nothing to the
        /// database.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (bh.Text.Trim() == "")
            {
                Label1.Text = "账号不能为空！"; return;
            }

            Class_welriLio c = new Class_welriLio();
            if (c.SearchID(c.Return_Conn(), "select count(*) from  T_member where bh='" + bh.Text.Trim().Replace("'", "''") + "'") == "1")
            {
                Label1.Text = "抱歉！账号 已被占用，请重新选择一个";
            }
            else
            {
                Label1.Text = "账号 可用！";
            }
            c.Dispose();
        }
    }
}
