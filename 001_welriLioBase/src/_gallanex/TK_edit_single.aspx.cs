/*
 * Edits one question_single row chosen by the id request value. On first load, Page_Load picks the
 * question editor's security policy by user type and fills the ken and examclass lists, limited to
 * the user's own entries for non-admin users. Load_Data then fills the form from the row and
 * decrypts the question. Button1_Click writes the form back through a positional parameterized
 * UPDATE, encrypting the question and limiting non-admin users to their own rows. Both buttons
 * return to the calling page only when IsLocalUrl accepts the url value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using _welriLio;

namespace _gallanex
{
    public partial class TK_edit_single : MyBasePage
    {
        /// <summary>
        /// If no row has this id, Rows[0] throws. Otherwise each control is set from the first
        /// row's columns.
        /// </summary>
        private void Load_Data(string id)
        {
            Class_welriLio cl0 = new Class_welriLio();
            DataSet ds = new DataSet();
            string Sqlstr = " select * from question_single  where id=@id";
            string myid;
            myid = cl0.GetActiveDB();
            OleDbConnection conn;
            conn = new OleDbConnection(cl0.Return_Conn(myid));
            conn.Open();

            OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(Sqlstr, conn);
            // The id is sent as a VarChar(20) parameter rather than written into the SQL text.
            myDataAdapter.SelectCommand.Parameters.Add("@id", OleDbType.VarChar, 20);
            myDataAdapter.SelectCommand.Parameters["@id"].Value = id;
            ds.Clear();
            myDataAdapter.Fill(ds, "question_single");

            // Setting SelectedValue needs the value to be among the items Page_Load bound before
            // calling Load_Data; the blank first item matches an empty column.
            examclass.SelectedValue = ds.Tables["question_single"].Rows[0]["examclass"].ToString();
            ken.SelectedValue = ds.Tables["question_single"].Rows[0]["ken"].ToString();
            // The question column holds text encrypted with the same fixed key that Button1_Click
            // uses to store it. The options and reason are stored as plain text.
            question.Text = cl0.Decrypt(ds.Tables["question_single"].Rows[0]["question"].ToString(), "CHANGEME");
            diff.SelectedValue = ds.Tables["question_single"].Rows[0]["diff"].ToString().Trim();
            A.Text = ds.Tables["question_single"].Rows[0]["A"].ToString();
            B.Text = ds.Tables["question_single"].Rows[0]["B"].ToString();
            C.Text = ds.Tables["question_single"].Rows[0]["C"].ToString();
            D.Text = ds.Tables["question_single"].Rows[0]["D"].ToString();
            E.Text = ds.Tables["question_single"].Rows[0]["E"].ToString();
            F.Text = ds.Tables["question_single"].Rows[0]["F"].ToString();
            answer.SelectedValue = ds.Tables["question_single"].Rows[0]["answer"].ToString();
            reason.Text = ds.Tables["question_single"].Rows[0]["reason"].ToString();
            score.Text = ds.Tables["question_single"].Rows[0]["score"].ToString();
            cl0.Dispose();
            ds.Dispose();
            conn.Dispose();
            myDataAdapter.Dispose();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (! IsPostBack)
            {
                string pw_value="";
                // Request["id"] also searches form, cookie and server variables; with no id at
                // all, ToString on null throws.
                string id = Request["id"].ToString();
                // The user type picks the editor's policy file, with Admin.config only for
                // "超级管理员". For users that are neither admin type, it adds an addren filter so the
                // lists show only their own ken and exam classes.
                Class_welriLio cl0 = new Class_welriLio();
                //-----超级管理员----
                if (cl0.GetUserType() == "超级管理员")
                {
                    question.SecurityPolicyFile = "Admin.config";
                    pw_value = "";
                }
                else if (cl0.GetUserType() == "系统管理员")
                {
                    question.SecurityPolicyFile = "Guest.config";
                    pw_value = "";
                }
                else
                {
                    question.SecurityPolicyFile = "Guest.config";
                    pw_value = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }
                cl0.SetUserFolder(question);
                //------绑定知识点----

                string myid;
                // The database id here is the activedb column of the signed-in member's T_member
                // row.
                myid = cl0.SearchID(cl0.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''")  + "'");

                // Both list queries return bh and name; the ken query aliases rtrim(ken_id) and
                // ken_name to that shape.
                cl0.combobox(cl0.Return_Conn(myid), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + pw_value, ken);
                ken.Items.Insert(0, "");
                //-----绑定考试类别----
                cl0.combobox(cl0.Return_Conn(myid), "select  bh,name from T_ExamClass where 1=1" + pw_value, examclass);
                examclass.Items.Insert(0, "");
                cl0.Dispose();
                // Load_Data runs last because it selects values in the lists bound above.
                Load_Data(id);
            }
           
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // A blank question or score, after trimming, stops the save with a message and no
            // database access.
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
 
            string SqlStr="";           //SQL语句
			
            OleDbConnection m_conn;
            Class_welriLio cl0 = new Class_welriLio();
            string myid;
            myid = cl0.SearchID(cl0.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''")  + "'");
            m_conn = new OleDbConnection(cl0.Return_Conn(myid));
            m_conn.Open();

            // OLE DB binds parameters by position, so the Add calls below follow the placeholder
            // order, with @addren last to match the appended clause.
            SqlStr = "update question_single set question=@question,a=@a,b=@b,c=@c,d=@d,e=@e,f=@f,answer=@answer,ken=@ken," +
                     "reason=@reason,[check]=@check,examclass=@examclass,score=@score,diff=@diff where id=@id";
            // Users other than the two admin types can change only rows whose addren is their
            // session name; any other id then matches no row.
            bool limitToOwner = cl0.GetUserType() != "超级管理员" && cl0.GetUserType() != "系统管理员";
            if (limitToOwner)
            {
                SqlStr += " and addren=@addren";
            }

            OleDbCommand myCommand = new OleDbCommand(SqlStr,m_conn);
            myCommand.Parameters.Add("@question", OleDbType.LongVarChar);
            // Encrypted with the same key that Load_Data decrypts with.
            myCommand.Parameters["@question"].Value = cl0.Encrypt(question.Text.Trim(), "CHANGEME");
            myCommand.Parameters.Add("@a", OleDbType.VarChar, 255);
            myCommand.Parameters["@a"].Value = A.Text.Trim();
            myCommand.Parameters.Add("@b", OleDbType.VarChar, 255);
            myCommand.Parameters["@b"].Value = B.Text.Trim();
            myCommand.Parameters.Add("@c", OleDbType.VarChar, 255);
            myCommand.Parameters["@c"].Value = C.Text.Trim();
            myCommand.Parameters.Add("@d", OleDbType.VarChar, 255);
            myCommand.Parameters["@d"].Value = D.Text.Trim();
            myCommand.Parameters.Add("@e", OleDbType.VarChar, 255);
            myCommand.Parameters["@e"].Value = E.Text.Trim();
            myCommand.Parameters.Add("@f", OleDbType.VarChar, 255);
            myCommand.Parameters["@f"].Value = F.Text.Trim();
            myCommand.Parameters.Add("@answer", OleDbType.VarChar, 50);
            myCommand.Parameters["@answer"].Value = answer.SelectedValue.ToString();
            myCommand.Parameters.Add("@ken", OleDbType.VarChar, 10);
            myCommand.Parameters["@ken"].Value = ken.SelectedValue.Trim();
            myCommand.Parameters.Add("@reason", OleDbType.LongVarChar);
            myCommand.Parameters["@reason"].Value = reason.Text.Trim();
            myCommand.Parameters.Add("@check", OleDbType.VarChar, 20);
            // Every save marks the question "已审核", whatever its earlier state.
            myCommand.Parameters["@check"].Value = "已审核";
            myCommand.Parameters.Add("@examclass", OleDbType.VarChar, 20);
            myCommand.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
            myCommand.Parameters.Add("@score", OleDbType.Numeric);
            myCommand.Parameters["@score"].Value = score.Text.Trim();
            myCommand.Parameters.Add("@diff", OleDbType.VarChar, 20);
            myCommand.Parameters["@diff"].Value = diff.SelectedValue.ToString();
            myCommand.Parameters.Add("@id", OleDbType.VarChar, 20);
            // The id is read from the request again on postback, so it must still be in the query
            // string or form.
            myCommand.Parameters["@id"].Value = Request["id"].ToString();
            if (limitToOwner)
            {
                myCommand.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
            }
           
			try
			{
				myCommand.ExecuteNonQuery();
                msg.Text = "保存成功!";
                // Redirects only when url is a relative path; otherwise the page stays with the
                // success message.
                if (IsLocalUrl(Request["url"]))
                    Response.Redirect(Request["url"]);
            }
			catch (Exception ex)
			{
                msg.Text = ex.Message.ToString();
				return;
			}
            finally
            {
                // Disposes the command, cl0 and the connection on success, on failure, and after
                // the early return in catch.
                myCommand.Dispose();
                cl0.Dispose();
                m_conn.Dispose();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            if (IsLocalUrl(Request["url"]))
                Response.Redirect(Request["url"]);
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            url = url.Trim();
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            Uri u;
            return !Uri.TryCreate(url, UriKind.Absolute, out u);
        }

        protected void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the type list text to a CuteEditor AutoConfigure preset; any other text leaves
            // the editor's setting unchanged.
            if (type.SelectedValue.ToString().Trim() == "全部")
            {
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Full;
            }
            else if (type.SelectedValue.ToString().Trim() == "通用型")
            {
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Full_noform;
            }
            else if (type.SelectedValue.ToString().Trim() == "精简版")
            {
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Simple;
            }
            else if (type.SelectedValue.ToString().Trim() == "简约型")
            {
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Compact;
            }
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
            {
                this.question.AutoConfigure = CuteEditor.AutoConfigure.Minimal;
            }
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
            {
                this.question.AutoConfigure = CuteEditor.AutoConfigure.None;
            }
            
        }
    }
}
