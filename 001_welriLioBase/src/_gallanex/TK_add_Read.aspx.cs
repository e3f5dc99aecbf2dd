/*
 * Adds a reading-type question to question_read. On a first visit Page_Load picks the editor
 * security policy and a row filter by user type. It fills the ken and examclass lists, where
 * non-administrators see only rows they added, and prefills the next optionid. It then restores
 * the last selections from cookies. Button1 checks the input, saves the selections to cookies and
 * encrypts the question text. It inserts the row as "已审核" and redirects to the selection list,
 * while type_SelectedIndexChanged switches the editor toolbar preset.
 */
namespace _gallanex {
    using System;
    using System.Data.OleDb;
    using CuteEditor;
    using _welriLio;

    public partial class TK_add_Read : MyBasePage {

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                string filter = "";
                Class_welriLio soft = new Class_welriLio();
                string activeDb = soft.GetActiveDB();
                // "超级管理员" gets Admin.config and all other users get Guest.config. The addren
                // filter applies only to users who are neither "超级管理员" nor "系统管理员".
                if (soft.GetUserType() == "超级管理员") {
                    question.SecurityPolicyFile = "Admin.config";
                    filter = "";
                } else if (soft.GetUserType() == "系统管理员") {
                    question.SecurityPolicyFile = "Guest.config";
                    filter = "";
                } else {
                    question.SecurityPolicyFile = "Guest.config";
                    filter = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }
                soft.SetUserFolder(question);
                soft.combobox(soft.Return_Conn(activeDb), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + filter, ken);
                // Inserts the blank entry at index 0 after combobox has filled the list, so the
                // first choice is "none".
                ken.Items.Insert(0, "");
                soft.combobox(soft.Return_Conn(activeDb), "select  bh,name from T_ExamClass where 1=1" + filter, examclass);
                examclass.Items.Insert(0, "");
                // The next optionid is the highest existing value plus one. iif turns the NULL
                // from an empty table into 0, so the first id is 1; with a maximum of 7 the box
                // shows 8.
                string sql = " select  iif(MAX(optionid) is null,0,max(optionid)) +1 from question_read";
                optionid.Text = soft.SearchID(soft.Return_Conn(activeDb), sql);
                soft.Dispose();
                // Runs after the lists are filled, because SelectedValue can only pick an item
                // that already exists.
                if (Request.Cookies["examclass"] != null) {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
                if (Request.Cookies["ken"] != null) {
                    ken.SelectedValue = Request.Cookies["ken"].Value.ToString();
                }
                if (Request.Cookies["diff"] != null) {
                    diff.SelectedValue = Request.Cookies["diff"].Value.ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e) {
            if (question.Text.Trim() == "") {
                msg.Text = "题目不能为空！";
                return;
            }
            if (examclass.SelectedIndex >= 0) {
                // Cookies are written before the insert, so the next add starts with these choices
                // even if saving fails.
                Response.Cookies["examclass"].Value = examclass.SelectedValue.ToString();
            }
            if (ken.SelectedIndex >= 0) {
                Response.Cookies["ken"].Value = ken.SelectedValue.ToString();
            }
            if (diff.SelectedIndex >= 0) {
                Response.Cookies["diff"].Value = diff.SelectedValue.ToString();
            }
            Class_welriLio soft = new Class_welriLio();
            string activeDb = soft.GetActiveDB();
            OleDbConnection conn = new OleDbConnection(soft.Return_Conn(activeDb));
            conn.Open();
            // OleDb matches parameters by position, so the Add calls below follow the order of the
            // VALUES list.
            string sql = "insert into question_read(question,ken,reason,addren,[check],examclass,optionid,diff) values(@question,@ken,@reason,@addren,@check,@examclass,@optionid,@diff)";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            // The question is stored encrypted with a fixed key, and any code that reads it back
            // must decrypt it with the same key.
            cmd.Parameters.Add("@question", OleDbType.LongVarChar).Value = soft.Encrypt(question.Text.Trim(), "CHANGEME");
            cmd.Parameters.Add("@ken", OleDbType.VarChar, 10).Value = ken.SelectedValue.Trim();
            cmd.Parameters.Add("@reason", OleDbType.LongVarChar).Value = reason.Text.Trim();
            cmd.Parameters.Add("@addren", OleDbType.VarChar, 20).Value = Session["admin_name"].ToString();
            // Rows added here are stored as "已审核" straight away, with no review step.
            cmd.Parameters.Add("@check", OleDbType.VarChar, 20).Value = "已审核";
            cmd.Parameters.Add("@examclass", OleDbType.VarChar, 20).Value = examclass.SelectedValue.ToString();
            // Uses the optionid prefilled in Page_Load, which a user can change in the box before
            // saving.
            cmd.Parameters.Add("@optionid", OleDbType.Integer).Value = optionid.Text.Trim();
            cmd.Parameters.Add("@diff", OleDbType.VarChar, 20).Value = diff.SelectedValue.ToString();
            try {
                cmd.ExecuteNonQuery();
                msg.Text = "保存成功!";
                // Leaves the page after a successful insert, so the success text above is not
                // shown.
                Response.Redirect("TK_add_read_select.aspx");
            } catch (Exception ex) {
                msg.Text = ex.Message.ToString();
            } finally {
                cmd.Dispose();
                soft.Dispose();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Clears the editor and goes back to the list without saving anything.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e) {
            question.Text = "";
            reason.Text = "";
            Response.Redirect("TK_add_read_select.aspx");
        }

        /// <summary>
        /// Maps each toolbar label to a CuteEditor AutoConfigure preset; a value that matches none
        /// of them leaves the current preset as it is.
        /// </summary>
        protected void type_SelectedIndexChanged(object sender, EventArgs e) {
            string selected = type.SelectedValue.ToString().Trim();
            if (selected == "全部") {
                question.AutoConfigure = AutoConfigure.Full;
            } else if (selected == "通用型") {
                question.AutoConfigure = AutoConfigure.Full_noform;
            } else if (selected == "精简版") {
                question.AutoConfigure = AutoConfigure.Simple;
            } else if (selected == "简约型") {
                question.AutoConfigure = AutoConfigure.Compact;
            } else if (selected == "迷你型") {
                question.AutoConfigure = AutoConfigure.Minimal;
            } else if (selected == "无菜单") {
                question.AutoConfigure = AutoConfigure.None;
            }
        }
    }
}
