/*
 * Adds one option row (choices A to D, answer, reason and score) to question_clozeOption in the
 * user's active database. Page_Load fills optionid from Session["optionid"], which must already be
 * set, and restores the last score from a cookie. Button1 validates the input, writes the score
 * cookie back and inserts the row. Both buttons end by redirecting to
 * TK_add_clozeOption_select.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using ADODB;
using ADOX;

namespace gallanex
{
    public class TK_add_clozeOption : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox optionid;
        protected System.Web.UI.WebControls.TextBox A;
        protected System.Web.UI.WebControls.TextBox B;
        protected System.Web.UI.WebControls.TextBox C;
        protected System.Web.UI.WebControls.TextBox D;
        protected System.Web.UI.WebControls.RadioButtonList answer;
        protected System.Web.UI.WebControls.TextBox score;
        protected System.Web.UI.WebControls.TextBox reason;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                String sqlstr = "";

                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
                string NetActiveDB = Class1.GetActiveDB();


                //激活当前机构
                if (Class1.GetUserType() == "超级管理员")
                {
                    sqlstr = "";
                }
                else
                {
                    sqlstr = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }

                Class1.Dispose();

                //获得Cookies
                if (Request.Cookies["score"] != null)
                {
                    // The cookie carries the last score between entries, so each new option starts
                    // with the score used before.
                    score.Text = Request.Cookies["score"].Value.ToString();
                }

                //试题编号
                optionid.Text = Session["optionid"].ToString();

            }
        }
        /// <summary>
        /// Only choice A and the score are required; B, C and D may be left empty.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (A.Text.Trim() == "")
            {
                msg.Text = "选项A不能为空！";
            }
            else if (score.Text.Trim() == "")
            {
                msg.Text = "分数不能为空！";
            }
            else
            {
                //保存父条件Cookies值
                if (score.Text.Trim() != null)
                {
                    // This cookie is what Page_Load reads on the next first visit.
                    Response.Cookies["score"].Value = score.Text.Trim();
                }

                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
                string NetActiveDB = "";//读取服务器用户激活的数据库
                // The active database name returned here picks the connection, so the insert goes
                // to that database.
                NetActiveDB = Class1.GetActiveDB();

                System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(Class1.Return_Conn(NetActiveDB));

                MyConnection.Open();
                String SqlStr = "";


                // OleDb binds the parameters below by position, so they are added in the same
                // order as these placeholders.
                SqlStr = "insert into question_clozeOption(a,b,c,d,answer,reason,score,optionid) values(@a,@b,@c,@d,@answer,@reason,@score,@optionid)";
                System.Data.OleDb.OleDbCommand comd = new System.Data.OleDb.OleDbCommand(SqlStr, MyConnection);
                //添加参数

                comd.Parameters.Add("@a", System.Data.OleDb.OleDbType.VarChar, 200);
                comd.Parameters["@a"].Value = A.Text.Trim();

                comd.Parameters.Add("@b", System.Data.OleDb.OleDbType.VarChar, 200);
                comd.Parameters["@b"].Value = B.Text.Trim();

                comd.Parameters.Add("@c", System.Data.OleDb.OleDbType.VarChar, 200);
                comd.Parameters["@c"].Value = C.Text.Trim();

                comd.Parameters.Add("@d", System.Data.OleDb.OleDbType.VarChar, 200);
                comd.Parameters["@d"].Value = D.Text.Trim();


                comd.Parameters.Add("@answer", System.Data.OleDb.OleDbType.VarChar, 50);
                comd.Parameters["@answer"].Value = answer.SelectedValue.ToString();

                comd.Parameters.Add("@reason", System.Data.OleDb.OleDbType.LongVarChar);
                comd.Parameters["@reason"].Value = reason.Text.Trim();

                comd.Parameters.Add("@score", System.Data.OleDb.OleDbType.Numeric);
                // Score and optionid are passed as text and converted to Numeric and Integer when
                // the command runs. A value that cannot be converted raises an exception, which
                // the catch shows in msg.
                comd.Parameters["@score"].Value = score.Text.Trim();

                comd.Parameters.Add("@optionid", System.Data.OleDb.OleDbType.Integer);
                comd.Parameters["@optionid"].Value = optionid.Text.Trim();
                try
                {
                    comd.ExecuteNonQuery();
                    msg.Text = "保存成功!";
                    // The redirect goes straight back to the option list after a successful
                    // insert.
                    Response.Redirect("TK_add_clozeOption_select.aspx");

                    Button2_Click(sender, e);
                }
                catch (Exception ex)
                {
                    msg.Text = ex.Message.ToString();
                }
                finally
                {
                    comd.Dispose();
                    Class1.Dispose();
                    MyConnection.Dispose();
                }

            }

        }
        /// <summary>
        /// Clears the four choices and the reason, then returns to the option list. The score,
        /// answer and optionid are left as they are.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            A.Text = "";
            B.Text = "";
            C.Text = "";
            D.Text = "";

            reason.Text = "";

            Response.Redirect("TK_add_clozeOption_select.aspx");

           
           
        }
    }
}
