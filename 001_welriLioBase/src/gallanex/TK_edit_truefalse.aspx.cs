/*
 * Edits one true/false question from question_TrueFalse. The first request picks the rich-text
 * editor's policy file and a row filter from the current user type, fills the ken and examclass
 * lists, and then loads the question. The save button writes the fields back and marks the
 * question reviewed. Question data goes through the connection that Return_Conn builds from the
 * member's activedb value, which is itself looked up through the default connection. Users who are
 * neither administrator type can load and update only rows whose addren equals their admin_name
 * session value.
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
using CuteEditor;

using _welriLio;

namespace gallanex
{
    public partial class TK_edit_truefalse : MyBasePage
    {
        /// <summary>
        /// On the first request only, the list filters and editor policy are set up before
        /// Load_Data, so that its SelectedValue assignments find matching items.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {        
            if (!IsPostBack)
            {
                //判断权限
                string id = Request["id"].ToString();
                Class_welriLio cs = new Class_welriLio();
                //设置个人目录空间
                string gl;
                // Both administrator types get an empty filter but different policy files.
                // Everyone else gets Guest.config and lists limited to their own rows.
                if (cs.GetUserType() == "超级管理员")
                {
                    question.SecurityPolicyFile = "Admin.config";
                    gl = "";
                }
                else if (cs.GetUserType() == "系统管理员")
                {
                    question.SecurityPolicyFile = "Guest.config";
                    gl = "";
                }
                else
                {
                    question.SecurityPolicyFile = "Guest.config";
                    // Single quotes in the name are doubled so it stays one SQL literal: a'b
                    // becomes 'a''b'.
                    gl = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }
                cs.SetUserFolder(question);
                string con = cs.SearchID(cs.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
                cs.combobox(cs.Return_Conn(con), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + gl, ken);
                // A blank first item is added to both lists after binding, so a question stored
                // with an empty ken or examclass still finds a match.
                ken.Items.Insert(0, "");
                cs.combobox(cs.Return_Conn(con), "select  bh,name from T_ExamClass where 1=1" + gl, examclass);
                examclass.Items.Insert(0, "");
                cs.Dispose();
                Load_Data(id);
            }
        }
        /// <summary>
        /// Loads the row by id into the controls. For non-administrators the extra addren condition
        /// makes another user's question return no row, so Rows[0] throws.
        /// </summary>
        private void Load_Data(string id)
        {
            Class_welriLio cs = new Class_welriLio();
            DataSet Myds = new DataSet();
            string viewsql = " select * from question_TrueFalse  where id=@id";
            bool own = !IsAdminUser(cs);
            if (own)
            {
                viewsql += " and addren=@addren";
            }
            //判断数据库
            string con = cs.SearchID(cs.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            OleDbConnection myconn = new OleDbConnection(cs.Return_Conn(con));
            myconn.Open();
            OleDbDataAdapter myda = new OleDbDataAdapter(viewsql, myconn);
            // @id is added before @addren because OleDb binds by position and that is their order
            // in the SQL.
            myda.SelectCommand.Parameters.AddWithValue("@id", id.ToString());
            if (own)
            {
                myda.SelectCommand.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
            }
            Myds.Clear();
            myda.Fill(Myds, "question_TrueFalse");

            examclass.SelectedValue = Myds.Tables["question_TrueFalse"].Rows[0]["examclass"].ToString();
            ken.SelectedValue = Myds.Tables["question_TrueFalse"].Rows[0]["ken"].ToString();
            // diff is trimmed before matching, so a stored value with trailing spaces still
            // selects its item.
            diff.SelectedValue = Myds.Tables["question_TrueFalse"].Rows[0]["diff"].ToString().Trim();
            // Uses the same key string as the Encrypt call in Button1_Click; the two must match
            // for saved questions to read back.
            question.Text = cs.Decrypt(Myds.Tables["question_TrueFalse"].Rows[0]["question"].ToString(), "CHANGEME");
            answer.SelectedValue = Myds.Tables["question_TrueFalse"].Rows[0]["answer"].ToString();
            reason.Text = Myds.Tables["question_TrueFalse"].Rows[0]["reason"].ToString();
            score.Text = Myds.Tables["question_TrueFalse"].Rows[0]["score"].ToString();
            cs.Dispose();
            Myds.Dispose();
            myconn.Dispose();
            myda.Dispose();
        }
        /// <summary>
        /// Checks that question and score are not blank, then updates the row. Every save sets
        /// [check] to reviewed, whatever it was before. A non-numeric score fails at
        /// ExecuteNonQuery, and the message shows in msg.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //保存数据	
            if (question.Text.Trim() == "")
            {
                msg.Text = "题目不能为空！";
                return;
            }
            if (score.Text.Trim() == "")
            {
                msg.Text = "分数不能为空！";
                return;
            }
            Class_welriLio cs = new Class_welriLio();
            //判断数据库
            string con = cs.SearchID(cs.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            OleDbConnection myconn = new OleDbConnection(cs.Return_Conn(con));
            myconn.Open();
            string insertsql = "";
            // Parameters are added in placeholder order, with @addren last to match the condition
            // appended below.
            insertsql = "update question_TrueFalse set question=@question,answer=@answer,ken=@ken,reason=@reason,[check]=@check,examclass=@examclass,score=@score,diff=@diff where id=@id";
            bool own = !IsAdminUser(cs);
            if (own)
            {
                insertsql += " and addren=@addren";
            }
            OleDbCommand insertcommand = new OleDbCommand(insertsql, myconn);
            insertcommand.Parameters.Add("@question", OleDbType.LongVarChar);
            insertcommand.Parameters["@question"].Value = cs.Encrypt(question.Text.Trim(), "CHANGEME");
            insertcommand.Parameters.Add("@answer", OleDbType.VarChar, 50);
            insertcommand.Parameters["@answer"].Value = answer.SelectedValue.ToString();
            insertcommand.Parameters.Add("@ken", OleDbType.VarChar, 10);
            insertcommand.Parameters["@ken"].Value = ken.SelectedValue.Trim();
            insertcommand.Parameters.Add("@reason", OleDbType.LongVarChar);
            insertcommand.Parameters["@reason"].Value = reason.Text.Trim();
            insertcommand.Parameters.Add("@check", OleDbType.VarChar, 20);
            insertcommand.Parameters["@check"].Value = "已审核";
            insertcommand.Parameters.Add("@examclass", OleDbType.VarChar, 20);
            insertcommand.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
            insertcommand.Parameters.Add("@score", OleDbType.Numeric);
            insertcommand.Parameters["@score"].Value = score.Text.Trim();
            insertcommand.Parameters.Add("@diff", OleDbType.VarChar, 20);
            insertcommand.Parameters["@diff"].Value = diff.SelectedValue.ToString();
            insertcommand.Parameters.Add("@id", OleDbType.VarChar, 20);
            // The id is read again from the request, so the save targets the row Load_Data showed.
            // For a non-administrator whose addren does not match, the update affects no rows and
            // raises no error.
            insertcommand.Parameters["@id"].Value = Request["id"].ToString();
            if (own)
            {
                insertcommand.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
            }
            try
            {
                insertcommand.ExecuteNonQuery();
                msg.Text = "保存成功!";
                if (IsLocalUrl(Request["url"])) Response.Redirect(Request["url"].ToString());
            }
            catch (Exception ex)
            {
                msg.Text = ex.Message.ToString();
            }
            finally
            {
                insertcommand.Dispose();
                cs.Dispose();
                myconn.Dispose();
            }
        }
        /// <summary>
        /// Checks the same two user types that Page_Load treats as administrators. Any other value,
        /// including an empty one, counts as a non-administrator.
        /// </summary>
        private bool IsAdminUser(Class_welriLio cs)
        {
            string t = cs.GetUserType();
            return t == "超级管理员" || t == "系统管理员";
        }
        /// <summary>
        /// Same relative-URL rule as the error reply page. Empty values and starts of "//", "/\" or
        /// a backslash are refused, and then only text that parses as a relative URI passes.
        /// </summary>
        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            Uri parsed;
            return Uri.TryCreate(url, UriKind.Relative, out parsed);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Cancel leaves only for a local url; otherwise the page stays.
            if (IsLocalUrl(Request["url"])) Response.Redirect(Request["url"].ToString());
        }

        /// <summary>
        /// Maps the type choice to a CuteEditor toolbar preset, for example 全部 (all) to
        /// FullFunction and 无菜单 (no menu) to Disabled. A value matching none of the six leaves the
        /// editor unchanged.
        /// </summary>
        protected void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (type.SelectedValue.ToString().Trim() == "全部")
            {
                question.AutoConfigure = AutoConfigure.FullFunction;
            }
            else if (type.SelectedValue.ToString().Trim() == "通用型")
            {
                question.AutoConfigure = AutoConfigure.GeneralUser;
            }
            else if (type.SelectedValue.ToString().Trim() == "精简版")
            {
                question.AutoConfigure = AutoConfigure.RestrictedUser;
            }
            else if (type.SelectedValue.ToString().Trim() == "简约型")
            {
                question.AutoConfigure = AutoConfigure.AboveNormalUser;
            }
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
            {
                question.AutoConfigure = AutoConfigure.MinimumUser;
            }
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
            {
                question.AutoConfigure = AutoConfigure.Disabled;
            }
        }
     }
}
