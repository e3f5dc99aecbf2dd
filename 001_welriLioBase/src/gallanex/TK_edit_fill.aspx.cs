/*
 * Edits one fill-in question in question_fill, chosen by the id in the query string, and returns
 * to the page named by the url parameter. Page_Load sets the editor's security policy by user type
 * and fills the ken and subject lists from the user's active database. It then calls Load_Data to
 * fill the form; the lists must be filled first so the stored values can be selected. Button1
 * validates the input, encrypts the question text and updates the row, marking it reviewed.
 * Non-administrators can update only rows they added, and redirects go only to URLs that
 * IsLocalUrl accepts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CuteEditor;

namespace gallanex
{
    public class TK_edit_fill : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList ken;
        protected System.Web.UI.WebControls.DropDownList diff;
        protected System.Web.UI.WebControls.RadioButtonList type;
        protected CuteEditor.Editor question;
        protected System.Web.UI.WebControls.TextBox answer;
        protected System.Web.UI.WebControls.TextBox score;
        protected System.Web.UI.WebControls.TextBox reason;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        private void Load_Data(string id)
        {
            //加载数据
            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
            DataSet Mydataset = new DataSet();
            String SqlStr = "";
            SqlStr = " select * from question_fill  where id=@id";

            string NetActiveDB = "";//读取服务器用户激活的数据库
            // Looks up the active database name from T_member by the session name, then builds the
            // connection to that database.
            NetActiveDB = Class1.SearchID(Class1.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");

            System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(Class1.Return_Conn(NetActiveDB));


            MyConnection.Open();
            System.Data.OleDb.OleDbDataAdapter MyAdapter = new System.Data.OleDb.OleDbDataAdapter(SqlStr, MyConnection);
            MyAdapter.SelectCommand.Parameters.Add("@id", System.Data.OleDb.OleDbType.VarChar, 20).Value = id;
            Mydataset.Clear();
            //激活连接
            MyAdapter.Fill(Mydataset, "question_fill");

            // If no row has this id, Rows[0] throws. A stored value that is not in its list also
            // makes the assignment throw.
            examclass.SelectedValue = Mydataset.Tables["question_fill"].Rows[0]["examclass"].ToString();
            ken.SelectedValue = Mydataset.Tables["question_fill"].Rows[0]["ken"].ToString();
            diff.SelectedValue = Mydataset.Tables["question_fill"].Rows[0]["diff"].ToString().Trim();
           
            // The question is stored encrypted with the same key that Button1 uses, so the two
            // calls must use matching keys.
            question.Text = Class1.Decrypt(Mydataset.Tables["question_fill"].Rows[0]["question"].ToString(), "CHANGEME");
            answer.Text = Mydataset.Tables["question_fill"].Rows[0]["answer"].ToString();


            reason.Text = Mydataset.Tables["question_fill"].Rows[0]["reason"].ToString();

            score.Text = Mydataset.Tables["question_fill"].Rows[0]["score"].ToString();

            Class1.Dispose();

            Mydataset.Dispose();
            MyConnection.Dispose();
            MyAdapter.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                String sqlstr = "";
                String id = Request["id"].ToString();

                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();

                if (Class1.GetUserType() == "超级管理员")
                {
                    // Super administrators get the Admin.config editor policy and everyone else
                    // gets Guest.config. For users below system administrator, the lists are also
                    // limited to rows they added.
                    question.SecurityPolicyFile = "Admin.config";

                    sqlstr = "";
                }
                else if (Class1.GetUserType() == "系统管理员")
                {
                    question.SecurityPolicyFile = "Guest.config";

                    sqlstr = "";
                }
                else
                {
                    question.SecurityPolicyFile = "Guest.config";

                    sqlstr = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }


                Class1.SetUserFolder(question);

                //下拉列表绑定数据
                string NetActiveDB = "";//读取服务器用户激活的数据库
                // The same active-database lookup is used by Load_Data and Button1, so all three
                // reach the same database.
                NetActiveDB = Class1.SearchID(Class1.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");

                Class1.combobox(Class1.Return_Conn(NetActiveDB), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + sqlstr, ken);
                // The blank first entry lets a question with an empty ken or subject still match
                // an item when Load_Data selects it.
                ken.Items.Insert(0, "");

                Class1.combobox(Class1.Return_Conn(NetActiveDB), "select  bh,name from T_ExamClass where 1=1" + sqlstr, examclass);
                examclass.Items.Insert(0, "");

                Class1.Dispose();

                Load_Data(id);
            }

        }
        protected void Button1_Click(object sender, EventArgs e)
        {

            // The checks run in order and stop at the first failure. The question must contain the
            // marker 111 where the text to be filled in goes: "The capital is 111." passes, while
            // "The capital is Paris." is rejected.
            if (question.Text.Trim() == "")
            {
                msg.Text = "题目不能为空！";
            }
            else if (question.Text.Trim().IndexOf("111") < 0)
            {
                msg.Text = "请设置填写内容，需要填写的内容用111替换！";
            }
            else if (score.Text.Trim() == "")
            {
                msg.Text = "分数不能为空！";
            }
            else
            {
                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();

                string NetActiveDB = "";//读取服务器用户激活的数据库
                NetActiveDB = Class1.SearchID(Class1.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");


                System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(Class1.Return_Conn(NetActiveDB));

                MyConnection.Open();

                //试题分类
                String kenstr = "";
                kenstr = "update question_fill set question=@question,answer=@answer,ken=@ken,reason=@reason,[check]=@check,examclass=@examclass,score=@score,diff=@diff where id=@id";
                // Only super and system administrators may update any row. For every other type,
                // the extra condition limits the update to rows whose addren is the session name.
                bool ownerOnly = Class1.GetUserType() != "超级管理员" && Class1.GetUserType() != "系统管理员";
                if (ownerOnly)
                {
                    kenstr += " and addren=@addren";
                }

                // OleDb binds by position, so @addren, when present, must be added last to match
                // its place at the end of the where clause.
                System.Data.OleDb.OleDbCommand comd = new System.Data.OleDb.OleDbCommand(kenstr, MyConnection);

                //添加参数
                comd.Parameters.Add("@question", System.Data.OleDb.OleDbType.LongVarChar);
                comd.Parameters["@question"].Value = Class1.Encrypt(question.Text.Trim(), "CHANGEME");
             
                comd.Parameters.Add("@answer", System.Data.OleDb.OleDbType.LongVarChar);
                // Full-width commas in the answer are turned into ASCII commas, so "a，b" is stored
                // as "a,b".
                comd.Parameters["@answer"].Value = answer.Text.ToString().Replace("，",",");

                comd.Parameters.Add("@ken", System.Data.OleDb.OleDbType.VarChar, 10);
                comd.Parameters["@ken"].Value = ken.SelectedValue.Trim();

                comd.Parameters.Add("@reason", System.Data.OleDb.OleDbType.LongVarChar);
                comd.Parameters["@reason"].Value = reason.Text.Trim();

                comd.Parameters.Add("@check", System.Data.OleDb.OleDbType.VarChar, 20);
                // Saving always sets the review state to approved, whatever it was before.
                comd.Parameters["@check"].Value = "已审核";

                comd.Parameters.Add("@examclass", System.Data.OleDb.OleDbType.VarChar, 20);
                comd.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();

                comd.Parameters.Add("@score", System.Data.OleDb.OleDbType.Numeric);
                comd.Parameters["@score"].Value = score.Text.Trim();

                comd.Parameters.Add("@diff", System.Data.OleDb.OleDbType.VarChar, 20);
                comd.Parameters["@diff"].Value = diff.SelectedValue.ToString();

                comd.Parameters.Add("@id", System.Data.OleDb.OleDbType.VarChar, 20);
                // The id comes from the request again instead of the form, so it matches the row
                // that Load_Data showed.
                comd.Parameters["@id"].Value = Request["id"].ToString();
                if (ownerOnly)
                {
                    // When ownerOnly is true and the row belongs to someone else, no row matches.
                    // The command still succeeds and the success message is shown.
                    comd.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
                }
                try
                {
                    comd.ExecuteNonQuery();
                    msg.Text = "保存成功!";
                    // A missing or non-local url leaves the user on this page with the success
                    // message.
                    if (IsLocalUrl(Request["url"]))
                    {
                        Response.Redirect(Request["url"].ToString());
                    }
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
        protected void Button2_Click(object sender, EventArgs e)
        {
            // The back button does nothing when url is missing or not local.
            if (IsLocalUrl(Request["url"]))
            {
                Response.Redirect(Request["url"].ToString());
            }
        }
        /// <summary>
        /// Accepts only relative targets. It rejects null or empty input, any control character, a
        /// leading // once backslashes become slashes, or a colon before the first ? or #.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            foreach (char c in url)
            {
                // Any character below a space, such as a tab or a line break, rejects the URL.
                if (c < ' ') return false;
            }
            string u = url.Trim().Replace('\\', '/');
            // Example: "\\host/x" becomes "//host/x" and is rejected here.
            if (u.StartsWith("//")) return false;
            int q = u.IndexOfAny(new char[] { '?', '#' });
            string path = q >= 0 ? u.Substring(0, q) : u;
            return path.IndexOf(':') < 0;
        }
        protected void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Six item texts map to the editor presets Full, Full_noform, Simple, Compact, Minimal
            // and None. Any other value leaves the current preset unchanged.
            if (type.SelectedValue.ToString().Trim() == "全部")
            {
                question.AutoConfigure = AutoConfigure.Full;
            }
            else if (type.SelectedValue.ToString().Trim() == "通用型")
            {
                question.AutoConfigure = AutoConfigure.Full_noform;
            }
            else if (type.SelectedValue.ToString().Trim() == "精简版")
            {
                question.AutoConfigure = AutoConfigure.Simple;
            }
            else if (type.SelectedValue.ToString().Trim() == "简约型")
            {
                question.AutoConfigure = AutoConfigure.Compact;
            }
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
            {
                question.AutoConfigure = AutoConfigure.Minimal;
            }
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
            {
                question.AutoConfigure = AutoConfigure.None;
            }
        }
    }
}
