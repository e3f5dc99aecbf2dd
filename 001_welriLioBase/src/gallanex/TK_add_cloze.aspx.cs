/*
 * Lets an editor add a cloze passage. On the first request it sets the rich editor's security
 * policy from the user's role, fills the knowledge-point and exam-class lists, proposes the next
 * option id, and restores the last chosen exam class from a cookie. Saving encrypts the passage
 * text, inserts it as unreviewed, and returns to the cloze list page.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio;
using CuteEditor;

namespace gallanex
{
    /// <summary>
    /// TK_add_cloze 的摘要说明。
    /// </summary>
    public class TK_add_cloze : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList ken;
        protected CuteEditor.Editor question;
        protected System.Web.UI.WebControls.TextBox optionid;
        protected System.Web.UI.WebControls.TextBox reason;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                string _sql = "";
                Class_welriLio cs = new Class_welriLio();
                string dbname = cs.GetActiveDB();

                // Superadmins get the Admin.config editor policy and see every list entry. System
                // admins get Guest.config and see everything. Any other user gets Guest.config,
                // and the lists are limited to rows where addren is their own name, with quotes
                // doubled.
                if (cs.GetUserType() == "超级管理员")
                {
                    question.SecurityPolicyFile = "Admin.config";
                    _sql = "";
                }
                else if (cs.GetUserType() == "系统管理员")
                {
                    question.SecurityPolicyFile = "Guest.config";
                    _sql = "";
                }
                else
                {
                    question.SecurityPolicyFile = "Guest.config";
                    _sql = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }
                cs.SetUserFolder(question);
                // The same role filter is appended to both lookups.
                cs.combobox(cs.Return_Conn(dbname), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + _sql, this.ken);
                // A blank first item means nothing is chosen yet.
                ken.Items.Insert(0, "");
                cs.combobox(cs.Return_Conn(dbname), "select  bh,name from T_ExamClass where 1=1" + _sql, this.examclass);
                examclass.Items.Insert(0, "");

                string _sql2 = "";
                // The proposed option id is the table's highest optionid plus 1, or 1 when the
                // table is empty. For example, a max of 41 proposes 42.
                _sql2 = " select  iif(MAX(optionid) is null,0,max(optionid)) +1 from question_cloze";
                optionid.Text = cs.SearchID(cs.Return_Conn(dbname), _sql2);
                cs.Dispose();

                // Reuses the exam class saved by the previous save.
                if (Request.Cookies["examclass"] != null)
                {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
            }
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            // Only the passage text is required; the knowledge point and exam class may stay
            // blank.
            if (question.Text.Trim() == "")
            {
                msg.Text = "题目不能为空！";
                return;
            }
            // The exam class is remembered in a cookie so the next new passage starts with the
            // same class.
            if (examclass.SelectedIndex >= 0)
            {
                Response.Cookies["examclass"].Value = examclass.SelectedValue.ToString();
            }
            Class_welriLio cs = new Class_welriLio();
            string dbname = cs.GetActiveDB();
            OleDbConnection myConn = new OleDbConnection(cs.Return_Conn(dbname));
            myConn.Open();
            string _sql = "";

            // OleDb binds these parameters by position, so the Add calls must follow the column
            // order.
            _sql = "insert into question_cloze(question,ken,reason,addren,[check],examclass,optionid) values(@question,@ken,@reason,@addren,@check,@examclass,@optionid)";
          
            OleDbCommand myCmd = new OleDbCommand(_sql, myConn);
            myCmd.Parameters.Add("@question", OleDbType.LongVarChar);
            // The passage is stored encrypted with the same key string that the list pages' myfun
            // uses to decrypt.
            myCmd.Parameters["@question"].Value = cs.Encrypt(question.Text.Trim(), "CHANGEME");
            myCmd.Parameters.Add("@ken", OleDbType.VarChar, 10);
            myCmd.Parameters["@ken"].Value = ken.SelectedValue.Trim();
            myCmd.Parameters.Add("@reason", OleDbType.LongVarChar);
            myCmd.Parameters["@reason"].Value = reason.Text.Trim();
            myCmd.Parameters.Add("@addren", OleDbType.VarChar, 20);
            myCmd.Parameters["@addren"].Value = Session["admin_name"].ToString();
            myCmd.Parameters.Add("@check", OleDbType.VarChar, 20);
            // New passages start unreviewed. The list pages refuse to edit or delete rows marked
            // reviewed.
            myCmd.Parameters["@check"].Value = "未审核";
            myCmd.Parameters.Add("@examclass", OleDbType.VarChar, 20);
            myCmd.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
            myCmd.Parameters.Add("@optionid", OleDbType.Integer);
            // The option id goes in as text into an Integer parameter and is converted when the
            // command runs. It is the value shown on the form, which may have been edited.
            myCmd.Parameters["@optionid"].Value = optionid.Text.Trim();
          
            try
            {
                myCmd.ExecuteNonQuery();
                msg.Text = "保存成功!";
                // After a successful insert the user is sent back to the cloze list.
                Response.Redirect("TK_add_cloze_select.aspx");
                Button2_Click(sender, e);
            }
            catch (Exception ex)
            {
                // On an insert error, the database message is shown in the label.
                msg.Text = ex.Message.ToString();
            }
            finally
            {
                myCmd.Dispose();
                cs.Dispose();
                myConn.Dispose();
                
            }
        }

        /// <summary>
        /// Clears the editor fields, then leaves for the list page.
        /// </summary>
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            question.Text = "";
            reason.Text = "";
            Response.Redirect("TK_add_cloze_select.aspx");
        }


    }
}
