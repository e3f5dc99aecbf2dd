/*
 * Creates member accounts, either one at a time or as a numbered batch. Page_Load fills zj_type
 * from T_zjlb and sets a default expiry date, once only. Button1_Click just checks whether the
 * typed account is free. Button2_Click validates the form and inserts up to UserCount accounts,
 * each with its own Class_welriLio and connection, stepping a numeric account name by one after
 * each insert.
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
    public class BatchReg : System.Web.UI.Page
    {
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
        protected CheckBox chb_name;
        protected TextBox UserCount;
        protected DropDownList UserType;
        protected Meta.Web.Controls.DropDownCalendar endtime;
        protected Label msg;
        protected Button Button2;
        protected Button Button3;
        protected TextBox EndTime1;
        protected Sellafen.Web.UI.WebControls.DateControl EndTime2;
        protected TextBox email;
        protected DropDownList sex;
        protected DropDownList zj_type;
        protected TextBox zj_bh;
        protected TextBox Tel;
        protected TextBox address;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Class_welriLio my07Soft = new Class_welriLio();

                OleDbDataAdapter da = new OleDbDataAdapter("select * from T_zjlb", my07Soft.Return_Conn());
                DataSet ds = new DataSet();
                da.Fill(ds, "T_zjlb");
                zj_type.DataSource = ds.Tables["T_zjlb"].DefaultView;
                zj_type.DataTextField = "Name";
                zj_type.DataValueField = "Bh";
                zj_type.DataBind();
                ds.Dispose();
                my07Soft.Dispose();
                da.Dispose();

                // The SET00003 setting must parse as an integer, or int.Parse throws. It is used
                // as a number of days, so the default expiry is today plus that many days.
                int regdate = int.Parse(my07Soft.GetSysSet("SET00003"));
                endtime.Value = DateTime.Now.AddDays(regdate);

            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (bh.Text.Trim() == "")
                msg.Text = "账号不能为空！";
            else if (pwd.Text.Trim() == "")
            {
                msg.Text = "密码不能空！";
                pwd.Focus();
            }
            else if (pwd.Text.Trim() != pwd2.Text.Trim())
            {
                msg.Text = "密码不一致！";
                pwd.Focus();
            }
            else
            {
                int count;
                // A non-numeric count stops here. Zero or a negative count passes this check, the
                // loop then inserts nothing, and msg is left unchanged.
                if (!int.TryParse(UserCount.Text, out count))
                {
                    msg.Text = "数量必须为数字！";
                    return;
                }
                for (int i = 0; i < count; i++)
                {
                    Class_welriLio my07Soft = new Class_welriLio();
                    OleDbConnection conn = new OleDbConnection(my07Soft.Return_Conn());
                    conn.Open();

                    //判断是否已存在
                    if (my07Soft.SearchID(my07Soft.Return_Conn(), "select count(*) from  T_member where bh='" + bh.Text.Trim().Replace("'", "''") + "'") == "1")
                    {
                        // Accounts inserted in earlier passes remain in the table when a later
                        // account already exists; the batch simply stops at this point.
                        msg.Text = "账号" + bh.Text.Trim() + "已存在，请换个名称！";
                        my07Soft.Dispose();
                        conn.Dispose();
                        return;
                    }

                    string auto;
                    // OleDb binds parameters by position, not by name, so the Add calls below must
                    // stay in the same order as the placeholders in this statement.
                    auto = "insert into T_member(bh,name,Pwd,endtime,email,mark,Integral,popedom) values(@bh,@name,@Pwd,@endtime,@email,@mark,@Integral,@popedom)";

                    OleDbCommand thecmd = new OleDbCommand(auto, conn);
                    thecmd.Parameters.Add("@bh", OleDbType.VarChar, 20);
                    thecmd.Parameters["@bh"].Value = bh.Text.Trim();
                    thecmd.Parameters.Add("@name", OleDbType.VarChar, 20);
                    if (chb_name.Checked)
                        thecmd.Parameters["@name"].Value = bh.Text.Trim();
                    else
                        thecmd.Parameters["@name"].Value = name.Text.Trim();

                    thecmd.Parameters.Add("@Pwd", OleDbType.VarChar, 50);
                    // The password is stored encrypted with Encrypt and a fixed key, so anything
                    // that checks stored passwords has to use the same key.
                    thecmd.Parameters["@Pwd"].Value = my07Soft.Encrypt(pwd.Text.Trim(), "YOURKEY2");

                    thecmd.Parameters.Add("@endtime", OleDbType.Date);
                    thecmd.Parameters["@endtime"].Value = endtime.Value;

                    thecmd.Parameters.Add("@email", OleDbType.VarChar, 50);
                    thecmd.Parameters["@email"].Value = email.Text.Trim();

                    thecmd.Parameters.Add("@mark", OleDbType.VarChar, 4);
                    thecmd.Parameters["@mark"].Value = "有效";

                    thecmd.Parameters.Add("@Integral", OleDbType.Integer);
                    // Every new account starts with the value of the TK000010 setting.
                    thecmd.Parameters["@Integral"].Value = my07Soft.GetSysSet("TK000010");

                    thecmd.Parameters.Add("@popedom", OleDbType.VarChar, 20);
                    // DropDownList.Text returns the selected value, so popedom receives the chosen
                    // UserType value.
                    thecmd.Parameters["@popedom"].Value = UserType.Text.Trim();

                    try
                    {
                        thecmd.ExecuteNonQuery();
                        msg.Text = "保存成功!";

                        // A non-numeric account can be created only once, so the batch ends after
                        // its first insert no matter what UserCount says.
                        if (!my07Soft.IsNumberic(bh.Text.Trim()))
                            break;
                    }
                    catch (Exception ex)
                    {
                        // When an insert fails, its error text is shown and the batch stops. The
                        // finally block still disposes the command, the helper and the connection.
                        msg.Text = ex.Message.ToString();
                        return;
                    }
                    finally
                    {
                        // 释放Command
                        thecmd.Dispose();
                        my07Soft.Dispose();
                        conn.Dispose();
                    }

                    // Steps the account name for the next pass. With bh 1001 and a count of 3, the
                    // loop creates 1001, 1002 and 1003 and leaves 1004 in the box. Leading zeros
                    // are lost, so 007 becomes 8.
                    bh.Text = Convert.ToString(Convert.ToInt32(bh.Text) + 1);

                }//for

            }
        }
        protected void pwd2_TextChanged(object sender, EventArgs e)
        {

        }
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {

            if (bh.Text.Trim() == "")
            {
                Label1.Text = "账号不能为空！";
            }
            else
            {
                Class_welriLio my07Soft = new Class_welriLio();
                // SearchID's result is compared with the text 1, so the account counts as taken
                // only when exactly one row matches.
                if (my07Soft.SearchID(my07Soft.Return_Conn(), "select count(*) from  T_member where bh='" + bh.Text.Trim().Replace("'", "''") + "'") == "1")
                {
                    Label1.Text = "抱歉！账号 已被占用，请重新选择一个";
                }
                else
                {
                    Label1.Text = "账号 可用！";
                }
                my07Soft.Dispose();

            }
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            bh.Text = "";
            pwd.Text = "";
            pwd2.Text = "";
            name.Text = "";
            Response.Redirect("../Reg_Select.aspx");
        }
        protected void chb_name_CheckedChanged(object sender, EventArgs e)
        {
            // Copies whatever account is typed at that moment. Later edits to bh do not follow
            // into name unless the box is toggled again.
            if (chb_name.Checked)
                name.Text = bh.Text;
            else
                name.Text = "";
        }
    }
}
