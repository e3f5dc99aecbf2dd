/*
 * Edits one row of question_simple, identified by the id query-string value, using two rich
 * editors plus the diff, score and reason fields. On the first GET, the user's role picks both
 * editors' policy file. For anyone outside the two administrator roles, the ken and examclass
 * lists are limited to rows that user added; the row is loaded after the lists are filled. The
 * database name is read from the activedb column of the T_member row whose bh is the session's
 * admin_name, both on load and on save. Saving needs question and score text and writes every
 * field with a positional parameterized UPDATE. The type list switches both editors' toolbar
 * preset.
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
using System.Data.OleDb;
using CuteEditor;
using _welriLio;

namespace _gallanex
{
    public partial class TK_edit_simple : MyBasePage
    {
        

        /// <summary>
        /// Fills the form from the row. Callers must fill ken and examclass first so SelectedValue
        /// can match, and a missing row makes Rows[0] throw.
        /// </summary>
        private void Load_Data(string id)
        {
            Class_welriLio classSoft = new Class_welriLio();
            DataSet ds = new DataSet();
            string strsql = " select * from question_simple  where id=@id";
            // Looks up the session user's database name in T_member. Quotes in admin_name are
            // doubled, so a'b is sent as a''b.
            string ActiveDB = classSoft.SearchID(classSoft.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            OleDbConnection myconn = new OleDbConnection(classSoft.Return_Conn(ActiveDB));
            myconn.Open();
            OleDbDataAdapter adapter = new OleDbDataAdapter(strsql, myconn);
            adapter.SelectCommand.Parameters.Add("@id", OleDbType.VarChar, 20).Value = id;
            ds.Clear();
            adapter.Fill(ds, "question_simple");
            examclass.SelectedValue = ds.Tables["question_simple"].Rows[0]["examclass"].ToString();
            ken.SelectedValue = ds.Tables["question_simple"].Rows[0]["ken"].ToString();
            // The stored diff value is trimmed before matching, so a padded value such as '3  '
            // still selects the item '3'.
            diff.SelectedValue = ds.Tables["question_simple"].Rows[0]["diff"].ToString().Trim();
            // Decrypt and the Encrypt call in Button1_Click take the same key string. Only
            // question is stored encrypted; answer and reason are read and written as plain text.
            question.Text = classSoft.Decrypt(ds.Tables["question_simple"].Rows[0]["question"].ToString(), "CHANGEME");
            answer.Text = ds.Tables["question_simple"].Rows[0]["answer"].ToString();
            reason.Text = ds.Tables["question_simple"].Rows[0]["reason"].ToString();
            score.Text = ds.Tables["question_simple"].Rows[0]["score"].ToString();
            classSoft.Dispose();
            ds.Dispose();
            myconn.Dispose();
            adapter.Dispose();
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strwhere="";

                // The id query-string value is required; if it is missing, ToString throws.
                string id = Request["id"].ToString();

                Class_welriLio classSoft = new Class_welriLio();
                if (classSoft.GetUserType() == "超级管理员")
                {
                    //权限代码
                    question.SecurityPolicyFile = "Admin.config";
                    answer.SecurityPolicyFile = "Admin.config";

                    strwhere = "";
                }
                else if(classSoft.GetUserType() == "系统管理员")
                {
                    //权限代码
                    question.SecurityPolicyFile = "Guest.config";
                    answer.SecurityPolicyFile = "Guest.config";

                    strwhere = "";
                }
                else
                {
                    //权限代码
                    question.SecurityPolicyFile = "Guest.config";
                    answer.SecurityPolicyFile = "Guest.config";

                    // For roles other than the two administrator roles, this addren filter for the
                    // session user is appended to both dropdown queries.
                    strwhere = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }
                // Both editors get their user folder set after their policy files are chosen.
                classSoft.SetUserFolder(question);
                classSoft.SetUserFolder(answer);

                string ActiveDB = classSoft.SearchID(classSoft.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
                classSoft.combobox(classSoft.Return_Conn(ActiveDB), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + strwhere, ken);
                // The blank first item lets an empty stored ken or examclass match in Load_Data.
                ken.Items.Insert(0, "");
                classSoft.combobox(classSoft.Return_Conn(ActiveDB), "select  bh,name from T_ExamClass where 1=1" + strwhere, examclass);
                examclass.Items.Insert(0, "");
                classSoft.Dispose();

                Load_Data(id);

            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (question.Text.Trim() == "")
            {
                msg.Text = "题目不能为空！";
                return;
            }
            // Both required fields are checked before a connection opens. Score is bound as
            // OleDbType.Numeric, so non-numeric text fails only at ExecuteNonQuery and the message
            // ends up in msg.
            if (score.Text.Trim() == "")
            {
                msg.Text = "分数不能为空！";
                return;
            }
            Class_welriLio classSoft = new Class_welriLio();
            string ActiveDB = classSoft.SearchID(classSoft.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            OleDbConnection myconn = new OleDbConnection(classSoft.Return_Conn(ActiveDB));
            myconn.Open();
            string sql = "";

            sql = "update question_simple set question=@question,answer=@answer,ken=@ken,reason=@reason,[check]=@check,examclass=@examclass,score=@score,diff=@diff where id=@id";
            // Non-administrators can update only rows whose addren equals their session name.
            bool limitToOwner = classSoft.GetUserType() != "超级管理员" && classSoft.GetUserType() != "系统管理员";
            if (limitToOwner)
            {
                sql += " and addren=@addren";
            }
            OleDbCommand cmdUpdate = new OleDbCommand(sql, myconn);

            // OLE DB binds parameters by position, so this order must follow the placeholders in
            // sql, ending with @addren when the owner clause is appended.
            cmdUpdate.Parameters.Add("@question", OleDbType.LongVarChar);
            cmdUpdate.Parameters["@question"].Value = classSoft.Encrypt(question.Text.Trim(), "CHANGEME");
            cmdUpdate.Parameters.Add("@answer", OleDbType.LongVarChar);
            cmdUpdate.Parameters["@answer"].Value = answer.Text.Trim();
            cmdUpdate.Parameters.Add("@ken", OleDbType.VarChar, 10);
            cmdUpdate.Parameters["@ken"].Value = ken.SelectedValue.Trim();
            cmdUpdate.Parameters.Add("@reason", OleDbType.LongVarChar);
            cmdUpdate.Parameters["@reason"].Value = reason.Text.Trim();
            cmdUpdate.Parameters.Add("@check", OleDbType.VarChar, 20);
            // Each save sets the check column to this fixed status string.
            cmdUpdate.Parameters["@check"].Value = "已审核";
            cmdUpdate.Parameters.Add("@examclass", OleDbType.VarChar, 20);
            cmdUpdate.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
            cmdUpdate.Parameters.Add("@score", OleDbType.Numeric);
            cmdUpdate.Parameters["@score"].Value = score.Text.Trim();
            cmdUpdate.Parameters.Add("@diff", OleDbType.VarChar, 20);
            cmdUpdate.Parameters["@diff"].Value = diff.SelectedValue.ToString();
            cmdUpdate.Parameters.Add("@id", OleDbType.VarChar, 20);
            cmdUpdate.Parameters["@id"].Value = Request["id"].ToString();
            if (limitToOwner)
            {
                cmdUpdate.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
            }
            // On success, the page redirects only to a url that IsLocalUrl accepts; otherwise it
            // stays and shows the success text. The command, helper and connection are disposed
            // whether or not the update throws.
            try
            {
                cmdUpdate.ExecuteNonQuery();
                msg.Text = "保存成功!";
                string url = Request["url"];
                if (IsLocalUrl(url))
                {
                    Response.Redirect(url);
                }
            }
            catch (Exception ex)
            {
                msg.Text = ex.Message.ToString();
            }
            finally
            {
                cmdUpdate.Dispose();
                classSoft.Dispose();
                myconn.Dispose();
            }

        }


        protected void Button2_Click(object sender, EventArgs e)
        {
            string url = Request["url"];
            if (IsLocalUrl(url))
            {
                Response.Redirect(url);
            }
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            string target = url.Trim();
            if (target.StartsWith("//") || target.StartsWith("/\\") || target.StartsWith("\\"))
            {
                return false;
            }
            Uri uri;
            return Uri.TryCreate(target, UriKind.Relative, out uri);
        }





        /// <summary>
        /// Maps the chosen type label to an AutoConfigure preset, applied to both editors alike. A
        /// value matching none of the six labels leaves both editors unchanged.
        /// </summary>
        protected void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (type.SelectedValue.ToString().Trim() == "全部")
            {
                question.AutoConfigure = AutoConfigure.Full;
                answer.AutoConfigure = AutoConfigure.Full;
            }
            else if (type.SelectedValue.ToString().Trim() == "通用型")
            {
                question.AutoConfigure = AutoConfigure.Full_noform;
                answer.AutoConfigure = AutoConfigure.Full_noform;
            }
            else if (type.SelectedValue.ToString().Trim() == "精简版")
            {
                question.AutoConfigure = AutoConfigure.Simple;
                answer.AutoConfigure = AutoConfigure.Simple;
            }
            else if (type.SelectedValue.ToString().Trim() == "简约型")
            {
                question.AutoConfigure = AutoConfigure.Compact;
                answer.AutoConfigure = AutoConfigure.Compact;
            }
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
            {
                question.AutoConfigure = AutoConfigure.Minimal;
                answer.AutoConfigure = AutoConfigure.Minimal;
            }
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
            {
                question.AutoConfigure = AutoConfigure.None;
                answer.AutoConfigure = AutoConfigure.None;
            }
        }
    }

}
