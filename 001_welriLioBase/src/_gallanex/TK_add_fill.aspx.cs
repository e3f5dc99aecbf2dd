/*
 * Saves one fill-in-the-blank question, typed in a rich-text editor, into question_fill of the
 * user's publishing bank. Page_Load picks the editor security policy by user type and fills the
 * subject and knowledge-point lists, limited to the user's own rows for ordinary users. It also
 * restores last-used choices from cookies. Button1_Click validates the input, writes the current
 * choices back into those cookies, inserts the row with positional parameters and redirects to the
 * selection page. type_SelectedIndexChanged switches the editor's toolbar preset.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using _welriLio;   
namespace _gallanex
{
    public class TK_add_fill : _welriLio.MyBasePage
    {
        protected HtmlForm form1;
        protected DropDownList examclass;
        protected DropDownList ken;
        protected DropDownList diff;
        protected RadioButtonList type;
        protected CuteEditor.Editor question;
        protected TextBox answer;
        protected TextBox score;
        protected TextBox reason;
        protected Label msg;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string qx = ""; //权限 

                Class_welriLio soft = new Class_welriLio();
                string activedb = soft.GetActiveDB();  //发布题库 

                // Only the first administrator type gets the Admin.config editor policy; the
                // second shares Guest.config with ordinary users but, unlike them, sees unfiltered
                // lists.
                if (soft.GetUserType() == "超级管理员")
                {
                    question.SecurityPolicyFile = "Admin.config";
                    qx = "";
                }
                else if (soft.GetUserType() == "系统管理员")
                {
                    question.SecurityPolicyFile = "Guest.config";
                    qx = "";
                }
                else
                {
                    question.SecurityPolicyFile = "Guest.config";
                    // Ordinary users' lists are limited to rows whose addren is their session
                    // name, with quotes doubled for the concatenated SQL.
                    qx = " and addren='" + Session["admin_name"].ToString().Replace("'", "''")+"'";
                }
                
                soft.SetUserFolder(question);

                soft.combobox(soft.Return_Conn(activedb), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + qx, ken);    //知识点 
                // A blank first item allows the lists to start with no selection.
                ken.Items.Insert(0, "");

                soft.combobox(soft.Return_Conn(activedb), "select  bh,name from T_ExamClass where 1=1" + qx, examclass);    //考试科目 
                examclass.Items.Insert(0, "");

                soft.Dispose();

                // Cookies written by Button1_Click preselect the last subject, knowledge point,
                // difficulty and score.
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
            // Blanks are marked by the literal text "111" in the question; a question without it
            // is rejected before anything is saved.
            if (question.Text.Trim().IndexOf("111") <0)
            {
                msg.Text = "请设置填写内容，需要填写的内容用111替换！";
                return;
            }
            if (score.Text.Trim() == "")
            {
                msg.Text = "分数不能为空！";
                return;
            }

            // These cookies are written on every save, blank selections included, and no expiry is
            // set, so they last for the browser session; Page_Load here and in TK_BatchAdd_simple
            // reads them.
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
            if (score.Text.Trim() != "")
            {
                Response.Cookies["score"].Value = score.Text.Trim();
            }

            Class_welriLio soft = new Class_welriLio();    
            // The publishing bank name is read from the user's T_member row, whereas Page_Load
            // uses GetActiveDB for the lists.
            string activedb = soft.SearchID(soft.Return_Conn(),"select activedb from T_member where bh='"+Session["admin_name"].ToString().Replace("'", "''")+"'");   //选择发布数据库
            OleDbConnection Conn = new OleDbConnection(soft.Return_Conn(activedb));   //发布库Conn

            Conn.Open();

            string strSqlAdd = "";

            strSqlAdd = "insert into question_fill(question,answer,ken,reason,addren,[check],examclass,score,diff) " +
                "values(@question,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";

            OleDbCommand OleDbCommandAdd = new OleDbCommand(strSqlAdd, Conn);

            // OleDb binds by position, so parameters must be added in the same order as the VALUES
            // list.
            OleDbCommandAdd.Parameters.Add("@question", OleDbType.LongVarChar);
            // The question HTML goes through Encrypt before storage; the answer and reason are
            // stored as entered.
            OleDbCommandAdd.Parameters["@question"].Value = soft.Encrypt(question.Text.Trim(), "CHANGEME");
            OleDbCommandAdd.Parameters.Add("@answer", OleDbType.LongVarChar);
            // Full-width commas in the answer become ASCII commas, so both comma forms are stored
            // as the ASCII one.
            OleDbCommandAdd.Parameters["@answer"].Value = answer.Text.ToString().Replace("，", ",");              
            OleDbCommandAdd.Parameters.Add("@ken", OleDbType.VarChar,10);
            OleDbCommandAdd.Parameters["@ken"].Value = ken.SelectedValue.Trim();
            OleDbCommandAdd.Parameters.Add("@reason", OleDbType.LongVarChar);
            OleDbCommandAdd.Parameters["@reason"].Value = reason.Text.Trim();
            OleDbCommandAdd.Parameters.Add("@addren", OleDbType.VarChar,20);
            OleDbCommandAdd.Parameters["@addren"].Value = Session["admin_name"].ToString();
            OleDbCommandAdd.Parameters.Add("@check", OleDbType.VarChar, 20);
            OleDbCommandAdd.Parameters["@check"].Value = "已审核";      
            OleDbCommandAdd.Parameters.Add("@examclass", OleDbType.VarChar,20);
            OleDbCommandAdd.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
            OleDbCommandAdd.Parameters.Add("@score", OleDbType.Numeric);
            // The score text is bound to a Numeric parameter; a value that cannot convert fails at
            // execution and is shown by the catch.
            OleDbCommandAdd.Parameters["@score"].Value = score.Text.Trim();
            OleDbCommandAdd.Parameters.Add("@diff", OleDbType.VarChar, 20);
            OleDbCommandAdd.Parameters["@diff"].Value = diff.SelectedValue.ToString();

            try
            {
                OleDbCommandAdd.ExecuteNonQuery();
                msg.Text = "保存成功!";
                // On success the browser is sent to the selection page, while the finally block
                // still disposes the command, helper and connection.
                Response.Redirect("TK_add_fill_select.aspx");
                Button2_Click(sender, e);
            }
            catch (Exception ex)
            {
                // An insert error shows the driver message and leaves the form filled in for
                // correction.
                msg.Text = ex.Message.ToString();
            }
            finally
            {
                OleDbCommandAdd.Dispose();
                soft.Dispose();
                Conn.Dispose();
            }
            
        }
        /// <summary>
        /// Clears the editor and reason box, then leaves for the selection page.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            question.Text = "";
            reason.Text = "";
            Response.Redirect("TK_add_fill_select.aspx");
        }
        /// <summary>
        /// Maps the radio choice to an editor toolbar preset; a value matching none of the six
        /// names leaves the current preset unchanged.
        /// </summary>
        protected void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (type.SelectedValue.ToString().Trim() == "全部")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Full;
            }
            else if (type.SelectedValue.ToString().Trim() == "通用型")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Office2003;
            }
            else if (type.SelectedValue.ToString().Trim() == "精简版")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.OfficeXP;
            }
            else if (type.SelectedValue.ToString().Trim() == "简约型")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.SimpleOL;
            }
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.Mini;
            }
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
            {
                question.AutoConfigure = CuteEditor.AutoConfigure.None;
            }
        }
    }
}
