/*
 * Adds a single-choice question to the question bank. On the first load it chooses the rich
 * editor's security policy by user type. For other user types it limits the knowledge-point (ken)
 * and exam-class lists to rows the current user added, then restores the last-used selections from
 * cookies. Button1_Click checks the form, saves those selections back to cookies and inserts the
 * question into question_single, marked as approved. It then redirects to the question list.
 * Button2_Click clears the inputs and redirects there too, and type_SelectedIndexChanged swaps the
 * editor's toolbar preset.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using _welriLio;
using _gallanex;
using System.Data.OleDb;
namespace _gallanex
{
    public class TK_add_single : _welriLio.MyBasePage
    {
        protected HtmlForm form1;
        protected DropDownList examclass;
        protected DropDownList ken;
        protected DropDownList diff;
        protected RadioButtonList type;
        protected CuteEditor.Editor question;
        protected TextBox A;
        protected TextBox B;
        protected TextBox C;
        protected TextBox D;
        protected TextBox E;
        protected TextBox F;
        protected RadioButtonList answer;
        protected TextBox score;
        protected TextBox reason;
        protected Label msg;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string AND = "";
                Class_welriLio a = new Class_welriLio();
                string DBActive = a.GetActiveDB();
                // Both administrator types see every ken and exam-class row, but only the first
                // gets Admin.config. Any other user gets Guest.config and a filter on addren equal
                // to their login, with quotes doubled.
                if (a.GetUserType() == "超级管理员")
                { question.SecurityPolicyFile = "Admin.config"; AND = ""; }
                else if (a.GetUserType() == "系统管理员")
                { question.SecurityPolicyFile = "Guest.config"; AND = ""; }
                else { question.SecurityPolicyFile = "Guest.config"; AND = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'"; }

                //---指定编辑器用户自己的目录-------	
                a.SetUserFolder(question);
                // ken ids are right-trimmed so the list values carry no trailing padding when they
                // are stored in cookies or in the insert.
                a.combobox(a.Return_Conn(DBActive), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+AND, ken);
                // The blank first entry is inserted after binding so it stays at index 0 and lets
                // the user leave the field unset.
                ken.Items.Insert(0, "");

                a.combobox(a.Return_Conn(DBActive), "select  bh,name from T_ExamClass where 1=1"+AND, examclass);
                
                examclass.Items.Insert(0, "");
                
                a.Dispose();

                #region 如果存在COOKIE，就获取上次的值
                // Each cookie restores the previous choice; the saved value has to still be one of
                // the list's items for the selection to apply.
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
                #endregion
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Only the question, option A and the score are required; options B to F and the
            // reason may be left empty.
            if (question.Text.Trim() == "")
            {
                msg.Text = "题目不能为空！";
            }
            else if (A.Text.Trim() == "")
            {
                msg.Text = "选项A不能为空！";
            }
            else if (score.Text.Trim() == "")
            {
                msg.Text = "分数不能为空！";
            }
            else
            {

                #region 创建Cookie
                // These cookies set no expiry, so the browser keeps them only for the current
                // session. Because of the blank first item, an unset choice is saved as an empty
                // value.
                if (examclass.SelectedIndex >= 0)
                {
                    Response.Cookies["examclass"].Value = examclass.SelectedValue.ToString();
                }

                if (ken.SelectedIndex >= 0)
                {
                    Response.Cookies["ken"].Value = ken.SelectedValue.ToString();
                }
                if (diff.SelectedIndex >= 0)
                {
                    Response.Cookies["diff"].Value = diff.SelectedValue.ToString();
                }
                if (score.Text.Trim() != null)
                {
                    Response.Cookies["score"].Value = score.Text.Trim();
                }

                #endregion
                Class_welriLio a = new Class_welriLio();
                string DBActive = a.GetActiveDB();
                OleDbConnection Conn = new OleDbConnection(a.Return_Conn(DBActive));
                Conn.Open();
                string Sql = "";
                // check is bracketed because CHECK is a reserved word in SQL. The values are bound
                // by position, so the Add order below must follow this column list.
                Sql = "insert into question_single(question,a,b,c,d,e,f,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@a,@b,@c,@d,@e,@f,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
                OleDbCommand cmd = new OleDbCommand(Sql, Conn);
                cmd.Parameters.Add("@question", OleDbType.LongVarChar);
                // The question text is stored encrypted with a fixed key, so any code that
                // displays it has to decrypt it with the same key.
                cmd.Parameters["@question"].Value = a.Encrypt(question.Text.Trim(),"CHANGEME");
                cmd.Parameters.Add("@a", OleDbType.VarChar, 255);
                cmd.Parameters["@a"].Value = A.Text.Trim();
                cmd.Parameters.Add("@b", OleDbType.VarChar, 255);
                cmd.Parameters["@b"].Value = B.Text.Trim();
                cmd.Parameters.Add("@c", OleDbType.VarChar, 255);
                cmd.Parameters["@c"].Value = C.Text.Trim();
                cmd.Parameters.Add("@d", OleDbType.VarChar, 255);
                cmd.Parameters["@d"].Value = D.Text.Trim();
                cmd.Parameters.Add("@e", OleDbType.VarChar, 255);
                cmd.Parameters["@e"].Value = E.Text.Trim();
                cmd.Parameters.Add("@f", OleDbType.VarChar, 255);
                cmd.Parameters["@f"].Value = F.Text.Trim();
                cmd.Parameters.Add("@answer", OleDbType.VarChar, 50);
                // If no answer is picked, SelectedValue is empty and that empty string is stored.
                cmd.Parameters["@answer"].Value = answer.SelectedValue.ToString();
                cmd.Parameters.Add("@ken", OleDbType.VarChar, 10);
                cmd.Parameters["@ken"].Value = ken.SelectedValue.Trim();
                cmd.Parameters.Add("@reason", OleDbType.LongVarChar);
                cmd.Parameters["@reason"].Value = reason.Text.Trim();
                cmd.Parameters.Add("@addren", OleDbType.VarChar, 20);
                // addren records the current login; the lists above are filtered on it for
                // non-administrators.
                cmd.Parameters["@addren"].Value = Session["admin_name"].ToString();
                cmd.Parameters.Add("@check", OleDbType.VarChar, 20);
                // New questions are saved as approved straight away, with no separate approval
                // step on this page.
                cmd.Parameters["@check"].Value = "已审核";
                cmd.Parameters.Add("@examclass", OleDbType.VarChar, 20);
                cmd.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
                cmd.Parameters.Add("@score", OleDbType.Numeric);
                // The score text is converted to Numeric when the command runs; non-numeric input
                // fails there, and the catch below shows the error.
                cmd.Parameters["@score"].Value = score.Text.Trim();
                cmd.Parameters.Add("@diff", OleDbType.VarChar, 20);
                cmd.Parameters["@diff"].Value = diff.SelectedValue.ToString();


                try
                {
                    cmd.ExecuteNonQuery();
                    msg.Text = "保存成功!";
                    // Redirect ends the request by aborting the thread, and the finally block
                    // still disposes the command and connection.
                    Response.Redirect("TK_add_single_select.aspx");
                    Button2_Click(sender, e);
                }
                catch (Exception ex) { msg.Text = ex.Message.ToString(); return; }
                finally { cmd.Dispose(); a.Dispose(); Conn.Dispose(); }
            }
        }

        /// <summary>
        /// Clears the question and option fields, then leaves for the question list page.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            question.Text = "";
            A.Text = "";
            B.Text = "";
            C.Text = "";
            D.Text = "";
            E.Text = "";
            F.Text = "";
            reason.Text = "";
            Response.Redirect("TK_add_single_select.aspx");
        }

        /// <summary>
        /// Maps each of the six listed radio values to a CuteEditor AutoConfigure preset for the
        /// question editor; any other value leaves the current preset unchanged.
        /// </summary>
        protected void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (type.SelectedValue.ToString().Trim() == "全部")
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Full;
            else if (type.SelectedValue.ToString().Trim() == "通用型")
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Full_noform;
            else if (type.SelectedValue.ToString().Trim() == "精简版")
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Simple;
            else if (type.SelectedValue.ToString().Trim() == "简约型")
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Compact;
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Minimal;
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
                this.question.AutoConfigure = CuteEditor.AutoConfigure.None;
        }
    }
}
