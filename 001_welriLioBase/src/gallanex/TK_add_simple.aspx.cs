/*
 * Form for adding a simple question. On the first request, it picks the editor policy files and a
 * row filter by user type, fills the ken and examclass lists from the active database, and
 * restores the last examclass, ken, diff and score from cookies. Button1_Click validates the
 * input, stores those four choices back into cookies, encrypts the question text with
 * myClass.Encrypt, and inserts a question_simple row already set to '已审核'. It then redirects to
 * TK_add_simple_select.aspx. type_SelectedIndexChanged switches the toolbar layout of both
 * editors.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace gallanex
{
    public partial class TK_add_simple : MyBasePage   
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string mystring = "";


                Class_welriLio myClass = new Class_welriLio();

                string activedb = myClass.GetActiveDB();

                // '超级管理员' gets Admin.config for both editors and no row filter. '系统管理员' gets
                // Guest.config and no filter. Any other user gets Guest.config and sees only list
                // rows whose addren equals their session name.
                if (myClass.GetUserType() == "超级管理员")
                {
                    question.SecurityPolicyFile = "Admin.config";
                    answer.SecurityPolicyFile = "Admin.config";

                    mystring = "";
                }
                else if (myClass.GetUserType() == "系统管理员")
                {
                    question.SecurityPolicyFile = "Guest.config";
                    answer.SecurityPolicyFile = "Guest.config";

                    mystring = "";
                }
                else
                {
                    question.SecurityPolicyFile = "Guest.config";
                    answer.SecurityPolicyFile = "Guest.config";

                    // Single quotes in the name are doubled so that it stays inside the quoted
                    // literal; for example, a'b becomes a''b.
                    mystring = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }

                myClass.SetUserFolder(question);

                myClass.SetUserFolder(answer);


                // Both queries end in 'where 1=1', so mystring can be appended as an ' and ...'
                // clause or left empty with the same SQL shape.
                myClass.combobox(myClass.Return_Conn(activedb), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + mystring, ken);
                // Inserting a blank item at index 0 after binding gives each list a first choice
                // with no value.
                ken.Items.Insert(0, "");
                myClass.combobox(myClass.Return_Conn(activedb), "select  bh,name from T_ExamClass where 1=1" + mystring, examclass);
                examclass.Items.Insert(0, "");
                myClass.Dispose();

                // Cookie values go straight into SelectedValue, so they are expected to match an
                // item in the list as it was filtered by mystring for this user.
                if (Request.Cookies["examclass"] != null)
                {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
                if (Request.Cookies["ken"] != null)
                {
                    ken.SelectedValue = Request.Cookies["ken"].Value.ToString();
                }
                if (Request.Cookies["diff"] != null)
                {
                    diff.SelectedValue = Request.Cookies["diff"].Value.ToString();
                }
                if (Request.Cookies["score"] != null)
                {
                    score.Text = Request.Cookies["score"].Value.ToString();
                }
            }
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            if (question.Text.Trim() == "")
            {
                msg.Text = "题目不能为空！";
                return;
            }
            // Only emptiness is checked here. The text goes into a Numeric parameter, so a
            // non-numeric score fails at ExecuteNonQuery, and the error message is shown in msg.
            if (score.Text.Trim()=="")
            {
                msg.Text = "分数不能为空！";
                return;
            }
             // SelectedIndex is -1 only when nothing is selected. The blank first item counts as a
             // selection, so an empty value can be stored in the cookie.
             if (examclass.SelectedIndex>-1)
            {
                Response.Cookies["examclass"].Value = examclass.SelectedValue.ToString();
            }
            if (ken.SelectedIndex>-1)
            {
                Response.Cookies["ken"].Value = ken.SelectedValue.ToString();
            }
            if (diff.SelectedIndex>-1)
            {
                Response.Cookies["diff"].Value = diff.SelectedValue.ToString();
            }
            if (score.Text.Trim()!=null)
            {
                Response.Cookies["score"].Value = score.Text.Trim();
            }

            Class_welriLio myClass = new Class_welriLio();
            // The target database is looked up on each click from the session user's activedb in
            // T_member, not through GetActiveDB as in Page_Load.
            string activedb = myClass.SearchID(myClass.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");

            System.Data.OleDb.OleDbConnection MyConnection;
            MyConnection = new System.Data.OleDb.OleDbConnection(myClass.Return_Conn(activedb));
            MyConnection.Open();
            string sqlstr = "";

            // Placeholders are bound by position, so the Parameters.Add calls below must keep this
            // column order.
            sqlstr = "insert into question_simple(question,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";

            System.Data.OleDb.OleDbCommand MyCommand;
            MyCommand = new System.Data.OleDb.OleDbCommand(sqlstr, MyConnection);
            MyCommand.Parameters.Add("@question", System.Data.OleDb.OleDbType.LongVarChar);
            // Only the question text is encrypted. The answer, reason and other fields are stored
            // as entered; the answer is not trimmed.
            MyCommand.Parameters["@question"].Value = myClass.Encrypt(question.Text.Trim(), "CHANGEME");
            MyCommand.Parameters.Add("@answer", System.Data.OleDb.OleDbType.LongVarChar);
            MyCommand.Parameters["@answer"].Value = answer.Text.ToString();
            MyCommand.Parameters.Add("@ken", System.Data.OleDb.OleDbType.VarChar, 10);
            MyCommand.Parameters["@ken"].Value = ken.SelectedValue.Trim();
            MyCommand.Parameters.Add("@reason", System.Data.OleDb.OleDbType.LongVarChar);
            MyCommand.Parameters["@reason"].Value = reason.Text.Trim();
            MyCommand.Parameters.Add("@addren", System.Data.OleDb.OleDbType.VarChar, 20);
            MyCommand.Parameters["@addren"].Value = Session["admin_name"].ToString();
            MyCommand.Parameters.Add("@check", System.Data.OleDb.OleDbType.VarChar, 20);
            // The check state is fixed to '已审核' here, whatever the user type.
            MyCommand.Parameters["@check"].Value = "已审核";

            MyCommand.Parameters.Add("@examclass", System.Data.OleDb.OleDbType.VarChar, 20);
            MyCommand.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
            MyCommand.Parameters.Add("@score", System.Data.OleDb.OleDbType.Numeric);
            MyCommand.Parameters["@score"].Value = score.Text.Trim();
            MyCommand.Parameters.Add("@diff", System.Data.OleDb.OleDbType.VarChar, 20);
            MyCommand.Parameters["@diff"].Value = diff.SelectedValue.ToString();



            try
            {
                MyCommand.ExecuteNonQuery();
                msg.Text = "保存成功!";

                this.Response.Redirect("TK_add_simple_select.aspx");
                Button2_Click(sender, e);
               
            }
            catch (System.Exception Err)
            {
                msg.Text = Err.Message.ToString();
            }
            finally//加上 finally
            {
                // The finally block disposes the command, the helper and the connection whether
                // the insert succeeded or threw.
                MyCommand.Dispose();
                myClass.Dispose();
                MyConnection.Dispose();
            }



        }

        /// <summary>
        /// Clears the question and reason editors, then sends the browser to the selection page.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            question.Text = "";
            reason.Text = "";
            Response.Redirect("TK_add_simple_select.aspx");
        }

        /// <summary>
        /// Each listed value of type maps to one CuteEditor.AutoConfigure layout, applied to both
        /// editors; for example, '全部' selects Full_noform. A value not listed here leaves the
        /// current layout unchanged.
        /// </summary>
        protected void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (type.SelectedValue.ToString().Trim() == "全部")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Full_noform;
                answer.AutoConfigure = CuteEditor.AutoConfigure.Full_noform;
            }
            else if (type.SelectedValue.ToString().Trim() == "通用型")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Full;
                answer.AutoConfigure = CuteEditor.AutoConfigure.Full;
            }
            else if (type.SelectedValue.ToString().Trim() == "精简版")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Compact;
                answer.AutoConfigure = CuteEditor.AutoConfigure.Compact;
            }
            else if (type.SelectedValue.ToString().Trim() == "简约型")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Minimal;
                answer.AutoConfigure = CuteEditor.AutoConfigure.Minimal;
            }
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Simple;
                answer.AutoConfigure = CuteEditor.AutoConfigure.Simple;
            }
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.None;
                answer.AutoConfigure = CuteEditor.AutoConfigure.None;
            }

        }
    }
}
