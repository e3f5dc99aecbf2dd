/*
 * Edits one option row of question_clozeOption, chosen by the "id" request value. On a first visit
 * Load_Data copies the row into the A–D boxes, answer, reason, score and optionid. Button1
 * requires a score and writes the fields back with a parameterized update. After saving, or on
 * Button2, it goes to the "url" request value only if IsLocalUrl accepts it.
 */
namespace _gallanex {
    using System;
    using System.Data;
    using System.Data.OleDb;
    using _welriLio;

    public partial class TK_edit_clozeOption : MyBasePage {

        private void Load_Data(string id) {
            Class_welriLio soft = new Class_welriLio();
            DataSet ds = new DataSet();
            string sql = " select * from question_clozeOption  where id=@id";
            string activeDb = soft.GetActiveDB();
            OleDbConnection conn = new OleDbConnection(soft.Return_Conn(activeDb));
            conn.Open();
            OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn);
            // A single placeholder, so OleDb's binding by position has only one slot to fill.
            adapter.SelectCommand.Parameters.AddWithValue("@id", id);
            ds.Clear();
            adapter.Fill(ds, "question_clozeOption");
            // Reads the first returned row; if no row matches the id, Rows[0] throws.
            DataRow row = ds.Tables["question_clozeOption"].Rows[0];
            A.Text = row["A"].ToString();
            B.Text = row["B"].ToString();
            C.Text = row["C"].ToString();
            D.Text = row["D"].ToString();
            // The stored answer must be one of the answer list's values for this assignment to
            // select it.
            answer.SelectedValue = row["answer"].ToString();
            reason.Text = row["reason"].ToString();
            score.Text = row["score"].ToString();
            optionid.Text = row["optionid"].ToString();
            soft.Dispose();
            ds.Dispose();
            conn.Dispose();
            adapter.Dispose();
        }

        /// <summary>
        /// Accepts only relative addresses. It rejects null or blank input, anything starting with
        /// "//", "/\" or "\", and any control character. Otherwise it accepts the value only if
        /// Uri.TryCreate can parse it as relative. So "TK_list.aspx?page=2" passes, while an
        /// absolute address with a scheme fails the relative parse and returns false.
        /// </summary>
        private static bool IsLocalUrl(string url) {
            if (string.IsNullOrEmpty(url)) return false;
            string u = url.Trim();
            if (u.Length == 0 || u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\")) return false;
            foreach (char ch in u) {
                if (char.IsControl(ch)) return false;
            }
            Uri parsed;
            return Uri.TryCreate(u, UriKind.Relative, out parsed);
        }

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                // Request["id"] searches the query string, form, cookies and server variables; if
                // no "id" exists, ToString throws.
                string id = Request["id"].ToString();
                Load_Data(id);
            }
        }

        protected void Button1_Click(object sender, EventArgs e) {
            if (score.Text.Trim() == "") {
                msg.Text = "分数不能为空！";
                return;
            }
            Class_welriLio soft = new Class_welriLio();
            string activeDb = soft.GetActiveDB();
            OleDbConnection conn = new OleDbConnection(soft.Return_Conn(activeDb));
            conn.Open();
            // The parameters below are added in placeholder order, because OleDb binds them by
            // position and id comes last.
            string sql = "update question_clozeOption set a=@a,b=@b,c=@c,d=@d,answer=@answer,reason=@reason,score=@score,optionid=@optionid where id=@id";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.Add("@a", OleDbType.VarChar, 200).Value = A.Text.Trim();
            cmd.Parameters.Add("@b", OleDbType.VarChar, 200).Value = B.Text.Trim();
            cmd.Parameters.Add("@c", OleDbType.VarChar, 200).Value = C.Text.Trim();
            cmd.Parameters.Add("@d", OleDbType.VarChar, 200).Value = D.Text.Trim();
            cmd.Parameters.Add("@answer", OleDbType.VarChar, 50).Value = answer.SelectedValue.ToString();
            cmd.Parameters.Add("@reason", OleDbType.LongVarChar).Value = reason.Text.Trim();
            cmd.Parameters.Add("@score", OleDbType.Numeric).Value = score.Text.Trim();
            cmd.Parameters.Add("@optionid", OleDbType.Integer).Value = optionid.Text.Trim();
            cmd.Parameters.Add("@id", OleDbType.VarChar, 20).Value = Request["id"].ToString();
            try {
                cmd.ExecuteNonQuery();
                msg.Text = "保存成功!";
                string returnUrl = Request["url"].ToString();
                // If the return address is not accepted, the page stays where it is and shows the
                // success message.
                if (IsLocalUrl(returnUrl)) Response.Redirect(returnUrl);
            } catch (Exception ex) {
                msg.Text = ex.Message.ToString();
            } finally {
                cmd.Dispose();
                soft.Dispose();
                conn.Dispose();
            }
        }

        protected void Button2_Click(object sender, EventArgs e) {
            string returnUrl = Request["url"].ToString();
            // Without an accepted return address, the button does nothing.
            if (IsLocalUrl(returnUrl)) Response.Redirect(returnUrl);
        }
    }
}
