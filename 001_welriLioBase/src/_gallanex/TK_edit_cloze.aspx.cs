/*
 * Edits one row of question_cloze, identified by the id query-string value. On the first GET, the
 * user's role picks the editor's policy file. Anyone outside the two administrator roles also gets
 * a filter that limits the ken and examclass lists to rows they added. Then the row is loaded into
 * the filled lists. Saving writes the fields back with a parameterized UPDATE, limited the same
 * way for non-administrators, and resets the check column. The question text is stored encrypted
 * and is decrypted on load.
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
using _welriLio;

namespace _gallanex
{
    public partial class TK_edit_cloze : MyBasePage
    {
        /// <summary>
        /// Copies the row into the form. The dropdowns must already be filled, and if no row has
        /// this id, Rows[0] throws.
        /// </summary>
        private void Load_Data(string id)
        {
            Class_welriLio classSoft = new Class_welriLio();
            DataSet ds = new DataSet();
            string strsql = " select * from question_cloze  where id=@id";
           string ActiveDB = classSoft.GetActiveDB();
            OleDbConnection myconn = new OleDbConnection(classSoft.Return_Conn(ActiveDB));
            myconn.Open();
            OleDbDataAdapter adapter = new OleDbDataAdapter(strsql, myconn);
            adapter.SelectCommand.Parameters.Add("@id", OleDbType.VarChar, 20).Value = id;
            ds.Clear();
            adapter.Fill(ds, "question_cloze");
            examclass.SelectedValue = ds.Tables["question_cloze"].Rows[0]["examclass"].ToString();
            ken.SelectedValue = ds.Tables["question_cloze"].Rows[0]["ken"].ToString();
            // Decrypt takes the same key string as the Encrypt call in Button1_Click. The two must
            // match for saved questions to read back.
            question.Text = classSoft.Decrypt(ds.Tables["question_cloze"].Rows[0]["question"].ToString(), "CHANGEME");
            reason.Text = ds.Tables["question_cloze"].Rows[0]["reason"].ToString();
            optionid.Text = ds.Tables["question_cloze"].Rows[0]["optionid"].ToString();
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
                // The id parameter is required; if it is missing, ToString throws on null.
                string id = Request["id"].ToString();
                
                Class_welriLio classSoft = new Class_welriLio();
                if (classSoft.GetUserType() == "超级管理员")
                {
                    //权限代码
                    question.SecurityPolicyFile = "Admin.config";
                    strwhere = "";
                }
                else if(classSoft.GetUserType() == "系统管理员")
                {
                    //权限代码
                    question.SecurityPolicyFile = "Guest.config";
                    strwhere = "";
                }
                else
                {
                    //权限代码
                question.SecurityPolicyFile = "Guest.config";
                // For other roles, this filter is appended to both dropdown queries, so only rows
                // whose addren is the session user are listed.
                strwhere = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }
                classSoft.SetUserFolder(question);

                string ActiveDB = classSoft.GetActiveDB();
                classSoft.combobox(classSoft.Return_Conn(ActiveDB), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + strwhere, ken);
                // The blank first item gives an empty stored value something to match when
                // Load_Data sets SelectedValue.
                ken.Items.Insert(0, "");
                classSoft.combobox(classSoft.Return_Conn(ActiveDB), "select  bh,name from T_ExamClass where 1=1" + strwhere, examclass);
                examclass.Items.Insert(0, "");
                classSoft.Dispose();

                // This must follow the list fills above, so the stored ken and examclass values
                // are among the items.
                Load_Data(id);

            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Empty question text stops the save before any database work.
            if (question.Text.Trim() == "")
            {
                msg.Text = "题目不能为空！";
                return;
            }
            Class_welriLio classSoft = new Class_welriLio();
            string ActiveDB = classSoft.GetActiveDB();
            OleDbConnection myconn = new OleDbConnection(classSoft.Return_Conn(ActiveDB));
            myconn.Open();
            string sql = "";

            sql = "update question_cloze set question=@question,ken=@ken,reason=@reason,[check]=@check,examclass=@examclass,optionid=@optionid where id=@id";
            // Every role except the two administrator roles can update only rows it added, through
            // the extra addren condition.
            bool limitToOwner = classSoft.GetUserType() != "超级管理员" && classSoft.GetUserType() != "系统管理员";
            if (limitToOwner)
            {
                sql += " and addren=@addren";
            }
            OleDbCommand cmdUpdate = new OleDbCommand(sql, myconn);

            // OLE DB binds parameters by position, not by name. They are therefore added in the
            // same order as the placeholders in sql, with @addren last to match the clause
            // appended at the end.
            cmdUpdate.Parameters.Add("@question", OleDbType.LongVarChar);
            cmdUpdate.Parameters["@question"].Value = classSoft.Encrypt(question.Text.Trim(), "CHANGEME");
            cmdUpdate.Parameters.Add("@ken", OleDbType.VarChar, 10);
            cmdUpdate.Parameters["@ken"].Value = ken.SelectedValue.Trim();
            cmdUpdate.Parameters.Add("@reason", OleDbType.LongVarChar);
            cmdUpdate.Parameters["@reason"].Value = reason.Text.Trim();
            cmdUpdate.Parameters.Add("@check", OleDbType.VarChar, 20);
            // Each save sets the check column back to this fixed status string.
            cmdUpdate.Parameters["@check"].Value = "未审核";
            cmdUpdate.Parameters.Add("@examclass", OleDbType.VarChar, 20);
            cmdUpdate.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
            cmdUpdate.Parameters.Add("@optionid", OleDbType.Integer);
            cmdUpdate.Parameters["@optionid"].Value = optionid.Text.ToString();
            cmdUpdate.Parameters.Add("@id", OleDbType.VarChar, 20);
            cmdUpdate.Parameters["@id"].Value = Request["id"].ToString();
            if (limitToOwner)
            {
                cmdUpdate.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
            }
            // Any exception from the update, such as a value the provider cannot convert for
            // @optionid, is shown in msg. On success, the page redirects only when IsLocalUrl
            // accepts url; otherwise it stays and shows the success text.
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
    }

}
