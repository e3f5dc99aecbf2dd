/*
 * Splits a block of pasted single-choice questions into numbered items, checks each one's layout
 * and, unless preview-only is ticked, inserts it into question_single. Button1_Click first
 * normalizes the number and option punctuation and appends a terminator after the last number. For
 * each number from idfrom to idto it then cuts the text between that number and the next, finds
 * the A to D options, the answer and the explanation, and writes either a red error table or a
 * grey preview table to the response. The ken, examclass, diff and score values that Page_Load
 * fills and restores from cookies are stored with every inserted row. FindNumber finds a number
 * marker without matching the tail of a longer number.
 */
namespace _gallanex
{
    using _welriLio;
    using System;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class TK_BatchAdd_single : MyBasePage
    {
        protected DropDownList answerKey;
        protected TextBox answer;
        protected DropDownList ReasonKey;
        protected HtmlForm form1;
        protected TextBox question;
        protected DropDownList examclass;
        protected TextBox firstmark;
        protected DropDownList ken;
        protected DropDownList diff;
        protected TextBox score;
        protected TextBox idfrom;
        protected TextBox idto;
        protected Label msg;
        protected CheckBox CheckBox1;
        protected Button Button1;
        protected Button Button2;

        /// <summary>
        /// At its first entry answerKey means no answer marker is searched in the text, so the
        /// answer box is shown for one typed answer used for every question; any other entry hides
        /// it.
        /// </summary>
        protected void answerKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.answerKey.SelectedIndex == 0)
            {
                this.answer.Visible = true;
            }
            else
            {
                this.answer.Visible = false;
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // idto is inclusive: endId is one past it, so idfrom 1 and idto 3 process numbers 1, 2
            // and 3. Non-numeric input makes Convert.ToInt32 throw before anything is parsed.
            int startId = Convert.ToInt32(this.idfrom.Text.ToString());
            int endId = Convert.ToInt32(this.idto.Text.ToString()) + 1;
            string mark = this.firstmark.Text.Trim();
            // Full-width periods become ASCII periods, so number and option markers can both be
            // searched with a plain period.
            this.question.Text = this.question.Text.Replace("．", ".");
            for (int i = startId; i < endId; i++)
            {
                // A number written with the enumeration comma, such as 5、, is rewritten as 5. only
                // when no 5. marker exists yet, so text already using periods is left alone.
                if (this.question.Text.IndexOf(mark + i + ".") < 0)
                {
                    this.question.Text = this.question.Text.Replace(mark + i + "、", mark + i + ".");
                }
            }
            // Appends a marker for the number after idto so the last question in range also has a
            // following marker to end its slice; with idto 3 and an empty firstmark the text gains
            // a trailing 4.
            if (this.question.Text.IndexOf(mark + endId + ".") < 0)
            {
                this.question.Text = this.question.Text + mark + endId + ".";
            }
            // One slot per number in range, indexed by j - startId.
            string[] items = new string[endId - startId];
            base.Response.Write("试题分析：<br>");
            for (int j = startId; j < endId; j++)
            {
                int pos = -1;
                // pos is where this question's marker starts, skipping places where the marker is
                // only the end of a longer number.
                pos = FindNumber(this.question.Text, mark + j + ".");
                Class_welriLio counter = new Class_welriLio();
                // Counts this marker in the trimmed text minus its last idto-length-plus-one
                // characters. With an empty firstmark and an endId as long as idto, those
                // characters are exactly the appended terminator. Any count other than 1 is
                // reported and the question is skipped.
                int count = counter.GetStrCount(this.question.Text.Trim().Substring(0, this.question.Text.Trim().Length - this.idto.Text.Length - 1), mark + j + ".");
                counter.Dispose();
                if (count != 1)
                {
                    base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    base.Response.Write("试题" + j + "分解后：------------------<br>");
                    base.Response.Write("题号“" + j + ".”出现了" + count + " 次，请修改!");
                    base.Response.Write("</td></tr></table>");
                    base.Response.Write("<br>");
                }
                else
                {
                    // The next question's marker bounds this one; it is found with a plain
                    // IndexOf, not with FindNumber.
                    int nextPos = this.question.Text.IndexOf(mark + (j + 1) + ".");
                    if (nextPos == -1)
                    {
                        // Without a next marker the loop ends here, so numbers after this one are
                        // not analysed at all.
                        break;
                    }
                    // A next marker at or before this one means the numbering is out of order, so
                    // no slice can be cut.
                    if (nextPos <= pos)
                    {
                        base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                        base.Response.Write("试题" + j + "分解后：------------------<br>");
                        base.Response.Write("无法分析出 题目，在试题" + j + "的前面找到了试题" + (j + 1));
                        base.Response.Write("</td></tr></table>");
                        base.Response.Write("<br>");
                    }
                    else
                    {
                        // Cuts from just after this marker up to the next one. Example: empty
                        // firstmark, j 3, pos 10 and nextPos 40 give start 10+0+1+1 = 12 and
                        // length 40-10-0-1-1 = 28, covering characters 12 to 39.
                        items[j - startId] = this.question.Text.Substring(pos + mark.Length + j.ToString().Length + 1, ((nextPos - pos) - mark.Length) - j.ToString().Length - 1).Trim();
                        base.Response.Write("原试题" + j + "整个试题开始----------------------------------<br>");
                        base.Response.Write(items[j - startId].ToString() + "<br>");
                        base.Response.Write("原试题整个试题结束----------------------------------<br><br>");
                        int itemIndex = j - startId;
                        // Option markers written with 、 are normalized to A. through D. before
                        // their positions are taken.
                        items[itemIndex] = items[itemIndex].Replace("A、", "A.").Replace("B、", "B.").Replace("C、", "C.").Replace("D、", "D.");
                        int posA = items[j - startId].IndexOf("A.");
                        int posB = items[j - startId].IndexOf("B.");
                        int posC = items[j - startId].IndexOf("C.");
                        int posD = items[j - startId].IndexOf("D.");
                        // Option positions must rise from A to D. These checks run before the -1
                        // checks, so when A is present, a missing B, C or D is reported through
                        // one of these order messages.
                        if (posA > posB)
                        {
                            base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                            base.Response.Write("试题" + j + "分解后：------------------<br>");
                            base.Response.Write("在选项A前面发现了选项B");
                            base.Response.Write("</td></tr></table>");
                            base.Response.Write("<br>");
                        }
                        else if (posB > posC)
                        {
                            base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                            base.Response.Write("试题" + j + "分解后：------------------<br>");
                            base.Response.Write("在选项B前面发现了选项C");
                            base.Response.Write("</td></tr></table>");
                            base.Response.Write("<br>");
                        }
                        else if (posC > posD)
                        {
                            base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                            base.Response.Write("试题" + j + "分解后：------------------<br>");
                            base.Response.Write("在选项C前面发现了选项D");
                            base.Response.Write("</td></tr></table>");
                            base.Response.Write("<br>");
                        }
                        else if (posA == -1)
                        {
                            base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                            base.Response.Write("试题" + j + "分解后：------------------<br>");
                            base.Response.Write("无法分析出 选项A");
                            base.Response.Write("</td></tr></table>");
                            base.Response.Write("<br>");
                        }
                        else if (posB == -1)
                        {
                            base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                            base.Response.Write("试题" + j + "分解后：------------------<br>");
                            base.Response.Write("无法分析出 选项B");
                            base.Response.Write("</td></tr></table>");
                            base.Response.Write("<br>");
                        }
                        else if (posC == -1)
                        {
                            base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                            base.Response.Write("试题" + j + "分解后：------------------<br>");
                            base.Response.Write("无法分析出 选项C");
                            base.Response.Write("</td></tr></table>");
                            base.Response.Write("<br>");
                        }
                        else if (posD == -1)
                        {
                            base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                            base.Response.Write("试题" + j + "分解后：------------------<br>");
                            base.Response.Write("无法分析出 选项D");
                            base.Response.Write("</td></tr></table>");
                            base.Response.Write("<br>");
                        }
                        else
                        {
                            // Each option marker must appear exactly once in the item; otherwise
                            // the first option with a different count is reported.
                            Class_welriLio optionCounter = new Class_welriLio();
                            int countA = optionCounter.GetStrCount(items[j - startId], "A.");
                            int countB = optionCounter.GetStrCount(items[j - startId], "B.");
                            int countC = optionCounter.GetStrCount(items[j - startId], "C.");
                            int countD = optionCounter.GetStrCount(items[j - startId], "D.");
                            optionCounter.Dispose();
                            if (countA != 1)
                            {
                                base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                                base.Response.Write("试题" + j + "分解后：------------------<br>");
                                base.Response.Write("选项 “A.”出现了" + countA + " 次，请修改!");
                                base.Response.Write("</td></tr></table>");
                                base.Response.Write("<br>");
                            }
                            else if (countB != 1)
                            {
                                base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                                base.Response.Write("试题" + j + "分解后：------------------<br>");
                                base.Response.Write("选项 “B.”出现了" + countB + " 次，请修改!");
                                base.Response.Write("</td></tr></table>");
                                base.Response.Write("<br>");
                            }
                            else if (countC != 1)
                            {
                                base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                                base.Response.Write("试题" + j + "分解后：------------------<br>");
                                base.Response.Write("选项 “C.”出现了" + countC + " 次，请修改!");
                                base.Response.Write("</td></tr></table>");
                                base.Response.Write("<br>");
                            }
                            else if (countD != 1)
                            {
                                base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                                base.Response.Write("试题" + j + "分解后：------------------<br>");
                                base.Response.Write("选项 “D.”出现了" + countD + " 次，请修改!");
                                base.Response.Write("</td></tr></table>");
                                base.Response.Write("<br>");
                            }
                            else
                            {
                                // answerKey.Text is the selected marker. The lookup only matters
                                // when SelectedIndex is above 0, and then a marker missing from
                                // the item skips the question.
                                int answerPos = items[j - startId].IndexOf(this.answerKey.Text.Trim());
                                if (this.answerKey.SelectedIndex > 0)
                                {
                                    if (answerPos < 0)
                                    {
                                        base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                                        base.Response.Write("试题" + j + "分解后：------------------<br>");
                                        base.Response.Write("无法分析出 答案");
                                        base.Response.Write("</td></tr></table>");
                                        base.Response.Write("<br>");
                                        continue;
                                    }
                                }
                                // The explanation marker follows the same rule: when ReasonKey is
                                // past its first entry, the marker must be in the item or the
                                // question is skipped.
                                int reasonPos = items[j - startId].IndexOf(this.ReasonKey.Text.Trim());
                                if (this.ReasonKey.SelectedIndex > 0)
                                {
                                    if (reasonPos < 0)
                                    {
                                        base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                                        base.Response.Write("试题" + j + "分解后：------------------<br>");
                                        base.Response.Write("无法分析出 试题解析");
                                        base.Response.Write("</td></tr></table>");
                                        base.Response.Write("<br>");
                                        continue;
                                    }
                                }
                                // The stem is everything before A. Each option runs from two
                                // characters past its marker, skipping the letter and the period,
                                // up to the next option's marker.
                                string title = items[j - startId].Substring(0, posA).Trim();
                                string optionA = items[j - startId].Substring(posA + 2, (posB - posA) - 2).Trim();
                                string optionB = items[j - startId].Substring(posB + 2, (posC - posB) - 2).Trim();
                                string optionC = items[j - startId].Substring(posC + 2, (posD - posC) - 2).Trim();
                                string optionD = "";
                                // With an answer marker, D ends where that marker starts, so the
                                // text is expected to put the answer after D. Without one, D runs
                                // to the end of the item, which then also holds any explanation
                                // text.
                                if (this.answerKey.SelectedIndex > 0)
                                {
                                    optionD = items[j - startId].Substring((posD + 2), (answerPos - posD) - 2).Trim();
                                }
                                else
                                {
                                    optionD = items[j - startId].Substring(posD + 2, (items[j - startId].Length - posD) - 2).Trim();
                                }
                                string answerText = "";
                                if (this.answerKey.SelectedIndex > 0)
                                {
                                    // The answer is the single character right after the answer
                                    // marker, upper-cased; a marker of length 3 at position 50
                                    // gives character 53. If that character is whitespace, Trim
                                    // leaves an empty answer and the question is reported below.
                                    answerText = items[j - startId].Substring(answerPos + this.answerKey.Text.Length, 1).Trim().ToUpper();
                                }
                                else
                                {
                                    // Without an answer marker, every question gets the value
                                    // typed in the answer box.
                                    answerText = this.answer.Text.Trim().ToUpper();
                                }
                                if (answerText == "")
                                {
                                    base.Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                                    base.Response.Write("试题" + j + "分解后：------------------<br>");
                                    base.Response.Write("无法分析出 试题答案");
                                    base.Response.Write("</td></tr></table>");
                                    base.Response.Write("<br>");
                                }
                                else
                                {
                                    string reasonText = "";
                                    if (this.ReasonKey.SelectedIndex > 0)
                                    {
                                        // The explanation is everything after the reason marker up
                                        // to the end of the item.
                                        reasonText = items[j - startId].Substring(reasonPos + this.ReasonKey.Text.Length, (items[j - startId].Length - reasonPos) - this.ReasonKey.Text.Length).Trim();
                                    }
                                    else
                                    {
                                        reasonText = "";
                                    }
                                    // The grey table previews exactly the values about to be
                                    // stored.
                                    base.Response.Write("<table><tr><td  bgcolor='#CCCCCC'>");
                                    base.Response.Write("试题" + j + "分解后将要导入的数据：------------------<br>");
                                    base.Response.Write("题目：" + title + "<br>");
                                    base.Response.Write("选项A." + optionA + "<br>");
                                    base.Response.Write("选项B." + optionB + "<br>");
                                    base.Response.Write("选项C." + optionC + "<br>");
                                    base.Response.Write("选项D." + optionD + "<br>");
                                    base.Response.Write("答案：" + answerText + "<br>");
                                    base.Response.Write("试题解析：" + reasonText + "<br>");
                                    base.Response.Write("</td></tr></table>");
                                    base.Response.Write("<br>");
                                    // Preview mode stops here, so nothing is written and, further
                                    // down, no redirect happens.
                                    if (this.CheckBox1.Checked)
                                    {
                                        continue;
                                    }
                                    Class_welriLio soft = new Class_welriLio();
                                    // Each question opens its own connection, using the connection
                                    // string Return_Conn builds for the database GetActiveDB
                                    // returns.
                                    string activeDB = soft.GetActiveDB();
                                    OleDbConnection connection = new OleDbConnection(soft.Return_Conn(activeDB));
                                    connection.Open();
                                    string cmdText = "";
                                    cmdText = "insert into question_single(question,a,b,c,d,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@a,@b,@c,@d,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
                                    OleDbCommand command = new OleDbCommand(cmdText, connection);
                                    // OleDb binds these by the order they are added, so the Add
                                    // calls must follow the column order in the values list.
                                    command.Parameters.Add("@question", OleDbType.LongVarChar);
                                    // Only the stem goes through soft.Encrypt with a fixed key
                                    // string; the options, answer and explanation are stored as
                                    // they are.
                                    command.Parameters["@question"].Value = soft.Encrypt(title, "CHANGEME");
                                    command.Parameters.Add("@a", OleDbType.VarChar, 200);
                                    command.Parameters["@a"].Value = optionA;
                                    command.Parameters.Add("@b", OleDbType.VarChar, 200);
                                    command.Parameters["@b"].Value = optionB;
                                    command.Parameters.Add("@c", OleDbType.VarChar, 200);
                                    command.Parameters["@c"].Value = optionC;
                                    command.Parameters.Add("@d", OleDbType.VarChar, 200);
                                    command.Parameters["@d"].Value = optionD;
                                    command.Parameters.Add("@answer", OleDbType.VarChar, 50);
                                    command.Parameters["@answer"].Value = answerText;
                                    command.Parameters.Add("@ken", OleDbType.VarChar, 10);
                                    command.Parameters["@ken"].Value = this.ken.SelectedValue.Trim();
                                    command.Parameters.Add("@reason", OleDbType.LongVarChar);
                                    command.Parameters["@reason"].Value = reasonText;
                                    command.Parameters.Add("@addren", OleDbType.VarChar, 20);
                                    // addren is the session's admin name, the same value Page_Load
                                    // uses to filter the dropdowns for ordinary users.
                                    command.Parameters["@addren"].Value = base.Session["admin_name"].ToString();
                                    command.Parameters.Add("@check", OleDbType.VarChar, 20);
                                    // Every imported question is stored with check set to 已审核
                                    // (reviewed).
                                    command.Parameters["@check"].Value = "已审核";
                                    command.Parameters.Add("@examclass", OleDbType.VarChar, 20);
                                    command.Parameters["@examclass"].Value = this.examclass.SelectedValue.ToString();
                                    command.Parameters.Add("@score", OleDbType.Numeric);
                                    // The score box string is handed to a Numeric parameter, so it
                                    // is converted only when the command runs.
                                    command.Parameters["@score"].Value = this.score.Text.Trim();
                                    command.Parameters.Add("@diff", OleDbType.VarChar, 20);
                                    command.Parameters["@diff"].Value = this.diff.SelectedValue.ToString();
                                    try
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception exception)
                                    {
                                        // A failed insert stops the whole batch and shows the
                                        // error text in msg; rows inserted for earlier numbers
                                        // stay in the table.
                                        this.msg.Text = exception.Message.ToString();
                                        return;
                                    }
                                    finally
                                    {
                                        // Runs on both the return above and the normal path, so
                                        // each question's connection is released before the next
                                        // one opens.
                                        command.Dispose();
                                        soft.Dispose();
                                        connection.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // After a real import the page moves on to the selection page; in preview mode it
            // stays to show the tables written above.
            if (!this.CheckBox1.Checked)
            {
                base.Response.Redirect("TK_add_single_select.aspx");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Clears the pasted text and goes back to the selection page without importing.
            this.question.Text = "";
            base.Response.Redirect("TK_add_single_select.aspx");
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                string str = "";
                Class_welriLio soft = new Class_welriLio();
                string activeDB = soft.GetActiveDB();
                // Users whose type is 超级管理员 or 系统管理员 get no filter. Everyone else only sees ken
                // and examclass rows whose addren is their own session name, with quotes doubled
                // so the name stays inside the SQL string literal.
                if (soft.GetUserType() == "超级管理员")
                {
                    str = "";
                }
                else if (soft.GetUserType() == "系统管理员")
                {
                    str = "";
                }
                else
                {
                    str = " and addren='" + base.Session["admin_name"].ToString().Replace("'", "''") + "'";
                }
                soft.combobox(soft.Return_Conn(activeDB), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + str, this.ken);
                // A blank first item lets each list start with no choice.
                this.ken.Items.Insert(0, "");
                soft.combobox(soft.Return_Conn(activeDB), "select  bh,name from T_ExamClass where 1=1" + str, this.examclass);
                this.examclass.Items.Insert(0, "");
                soft.Dispose();
                // Choices remembered in cookies are restored on first load; this page only reads
                // these cookies.
                if (base.Request.Cookies["examclass"] != null)
                {
                    this.examclass.SelectedValue = base.Request.Cookies["examclass"].Value.ToString();
                }
                if (base.Request.Cookies["ken"] != null)
                {
                    this.ken.SelectedValue = base.Request.Cookies["ken"].Value.ToString();
                }
                if (base.Request.Cookies["diff"] != null)
                {
                    this.diff.SelectedValue = base.Request.Cookies["diff"].Value.ToString();
                }
                if (base.Request.Cookies["score"] != null)
                {
                    this.score.Text = base.Request.Cookies["score"].Value.ToString();
                }
            }
        }

        protected void question_TextChanged(object sender, EventArgs e)
        {
        }

        private static int FindNumber(string text, string key)
        {
            // Finds key, but while key starts with a digit and the match follows a digit, it
            // searches again from the next position. Example: key 1. in 11.xx 1.yy first matches
            // at 1 inside 11., then at 6. A match at position 0 is accepted, and -1 means none.
            int p = text.IndexOf(key);
            while (p > 0 && char.IsDigit(key[0]) && char.IsDigit(text[p - 1]))
            {
                p = text.IndexOf(key, p + 1);
            }
            return p;
        }
    }
}
