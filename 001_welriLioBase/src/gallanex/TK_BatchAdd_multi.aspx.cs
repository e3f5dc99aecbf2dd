/*
 * Batch-imports multiple-choice questions pasted as one block of text. Page_Load fills the
 * knowledge-point and exam-class lists and restores earlier choices from cookies; users who are
 * not one of the two administrator types see only their own rows. Button1_Click splits the text on
 * markers built from firstmark plus each number from idfrom to idto. It then cuts each piece into
 * stem, options A to D, answer and explanation, writing a red error block for a piece it cannot
 * parse and a grey preview for one it can. Unless CheckBox1 is checked, each parsed question is
 * inserted into question_multi straight away, and GetLetter reduces the raw answer text to the
 * stored letter list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace gallanex
{
    public class TK_BatchAdd_multi : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList ken;
        protected System.Web.UI.WebControls.DropDownList diff;
        protected System.Web.UI.WebControls.TextBox question;
        protected System.Web.UI.WebControls.TextBox score;
        protected System.Web.UI.WebControls.TextBox firstmark;
        protected System.Web.UI.WebControls.TextBox idfrom;
        protected System.Web.UI.WebControls.TextBox idto;
        protected System.Web.UI.WebControls.DropDownList answerKey;
        protected System.Web.UI.WebControls.TextBox answer;
        protected System.Web.UI.WebControls.DropDownList ReasonKey;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        /// <summary>
        /// The lists and cookie values are set only on the first request, so choices made before a
        /// postback are kept.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // sql_power is appended to both list queries. It is empty for the two
                // administrator user types; for anyone else it limits rows to those whose addren
                // equals the session's admin_name, with single quotes doubled so the name stays
                // inside the SQL string literal.
                string sql_power="";
                _welriLio.Class_welriLio my = new _welriLio.Class_welriLio();
                string mypath = my.GetActiveDB();
                string myconstr = my.Return_Conn(mypath);

                if (my.GetUserType() == "超级管理员")
                {
                    sql_power = "";
                }
                else if (my.GetUserType() == "系统管理员")
                {
                    sql_power = "";
                }
                else
                {
                    sql_power = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }



                my.combobox(myconstr, "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + sql_power, ken);
                // Each list gets a blank first item, so SelectedIndex 0 means no choice.
                // Button1_Click stores SelectedValue as it is, so a blank choice is stored as an
                // empty string.
                ken.Items.Insert(0, "");
                my.combobox(myconstr, "select  bh,name from T_ExamClass where 1=1" + sql_power, examclass);
                examclass.Items.Insert(0, "");
                my.Dispose();

                // Restores the last exam class, knowledge point, difficulty and score from cookies
                // of those names. The examclass and ken cookies are also written by
                // TK_add_fill_select.Load_Data.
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

        /// <summary>
        /// Keeps only the letters A to F (either case) from str, upper-cased, in their original
        /// order with repeats kept, and joined with commas. For example, "x: b d" gives "B,D" and
        /// "Bad" gives "B,A,D", so any such letter in surrounding words counts too. Text without
        /// those letters returns an empty string, which Button1_Click reports as an unparsable
        /// answer.
        /// </summary>
        protected string GetLetter(string str)
        {
            string neirong = "";
            string s = "";
            // The bound i <= str.Length is paired with the break at i == str.Length, so each index
            // from 0 to Length - 1 is read once.
            for (int i = 0; i <= str.Length; i++)
            {
                if (i >= str.Length)
                {
                    break;
                }
                else
                {
                    s = str.Substring(i, 1);
                    if (s.ToUpper().IndexOfAny(new char[] { 'A', 'B', 'C', 'D', 'E', 'F' }) >= 0)
                    {
                        neirong = neirong + s.ToUpper() + ",";
                    }

                }
            }
            // Drops the comma left after the last letter.
            if (neirong.Length > 0)
                neirong = neirong.Substring(0, neirong.Length - 1);
            return neirong;

        }

        /// <summary>
        /// Handles each question number on its own. A failed check writes a red block naming the
        /// question and continues with the next one, so one bad question does not stop the rest. A
        /// missing marker for the following number ends the loop altogether.
        /// </summary>
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            int id_from = System.Convert.ToInt32(idfrom.Text.ToString());
            // id_to is one past the last number, so the loops below cover idfrom through idto
            // inclusive. For example, idfrom 1 and idto 5 give numbers 1 to 5 with id_to = 6.
            // Non-numeric input makes Convert.ToInt32 throw before any work is done.
            int id_to = System.Convert.ToInt32(idto.Text.ToString()) + 1;
            string fm=firstmark.Text.Trim();
            // Full-width periods become ASCII periods so that markers written either way match fm
            // + number + ".".
            this.question.Text = this.question.Text.Replace("．", ".");
            // A number whose dotted marker is absent has its marker written with 、 rewritten to
            // use a period. Numbers that already have a dotted marker are left alone.
            for (int i = id_from; i < id_to; i++)
            {
                //替换－sz：数字不与．间距时添加
                if (this.question.Text.IndexOf(fm + i.ToString() + ".") < 0)
                {
                    this.question.Text = this.question.Text.Replace(fm + i.ToString() + "、", fm + i.ToString() + ".");
                }
            }
            // Appends a marker for id_to when the text lacks one, so the last question always has
            // a following marker to end it. For example, with fm "Q" and idto 5, the text gains
            // "Q6.".
            if (this.question.Text.IndexOf(fm + id_to.ToString() + ".") < 0)
            {
                this.question.Text = this.question.Text + fm + id_to.ToString() + ".";
            }
            // One slot per question number: slot k - id_from holds question k's text and is
            // reworked in place as the checks go on.
            string[] anal_question = new string[id_to - id_from];
            Response.Write("试题分析：<br>");

            for (int k = id_from; k < id_to; k++)
            {
                //如果后面的题号序列出现在前面则出现异常
                int primary = -1;
                primary = question.Text.IndexOf(fm + k.ToString() + ".");

                _welriLio.Class_welriLio dd = new _welriLio.Class_welriLio();
                // GetStrCount is given the marker and the trimmed text with its last
                // idto.Text.Length + 1 characters cut off. Any count other than exactly 1 is
                // reported and the question is skipped.
                int a_number = dd.GetStrCount(question.Text.Trim().Substring(0,question.Text.Trim().Length-idto.Text.Length-1), fm + k.ToString() + ".");
                dd.Dispose();
                if (a_number != 1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("题号“" + k.ToString() + ".”出现了" + a_number.ToString() + " 次，请修改!");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                
                int follower = -1;
                // If the marker for k + 1 is missing, the break ends the whole loop, so later
                // numbers are not examined either.
                follower = question.Text.IndexOf(fm + (k + 1).ToString() + ".");
                if (follower == -1)
                {
                    break;
                }
                // A next-number marker at or before this one leaves no span to cut between them.
                if (follower <= primary)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("无法分析出 题目，在试题"+k.ToString()+"的前面找到了试题"+(k+1).ToString()+"，可在题号前加前缀。");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }

                //试题解析后保存在数组里
                anal_question[k - id_from] = question.Text.Substring(primary + fm.Length + k.ToString().Length+1, follower - primary - fm.Length - k.ToString().Length-1).Trim();

                Response.Write("原试题" + k.ToString() + "整个试题开始----------------------------------<br>");
                Response.Write(anal_question[k - id_from].ToString() + "<br>");
                Response.Write("原试题整个试题结束----------------------------------<br><br>");


                //将A、B、C、D前面的顿号改为.，方便处理
                anal_question[k - id_from] = anal_question[k - id_from].Replace("A、", "A.").Replace("B、", "B.").Replace("C、", "C.").Replace("D、", "D.");

                // op to op3 are the first positions of "A." to "D.". The order checks run before
                // the missing-option checks, so with A present and B absent (op1 = -1) the
                // question is reported as B found before A rather than as B missing.
                int op = anal_question[k - id_from].IndexOf("A.");
                int op1 = anal_question[k - id_from].IndexOf("B.");
                int op2 = anal_question[k - id_from].IndexOf("C.");
                int op3 = anal_question[k - id_from].IndexOf("D.");
                if (op > op1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("在选项A前面发现了选项B");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (op1 > op2)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("在选项B前面发现了选项C");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (op2 > op3)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("在选项C前面发现了选项D");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (op == -1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("无法分析出 选项A");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (op1 == -1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("无法分析出 选项B");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (op2 == -1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("无法分析出 选项C");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (op3 == -1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("无法分析出 选项D");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }

                //判断选项A、B、C、D出现是否唯一且存在，否则无法分析
                _welriLio.Class_welriLio dd1 = new _welriLio.Class_welriLio();
                // The counts cover the whole question text, so a stray "A." in the stem, answer or
                // explanation also fails here even after the order checks passed.
                int c_anser = dd1.GetStrCount(anal_question[k - id_from], "A.");
                int c_answer1 = dd1.GetStrCount(anal_question[k - id_from], "B.");
                int c_answer2 = dd1.GetStrCount(anal_question[k - id_from], "C.");
                int c_answer3 = dd1.GetStrCount(anal_question[k - id_from], "D.");
                dd1.Dispose();
                if (c_anser != 1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("选项 “A.”出现了" + c_anser.ToString() + " 次，请修改!");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (c_answer1 != 1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("选项 “B.”出现了" + c_answer1.ToString() + " 次，请修改!");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (c_answer2 != 1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("选项 “C.”出现了" + c_answer2.ToString() + " 次，请修改!");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                if (c_answer3 != 1)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("选项 “D.”出现了" + c_answer3.ToString() + " 次，请修改!");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }


                int answer_vital;
                // answerKey.Text is the selected item's value. It is searched for even when no
                // marker is chosen, but answer_vital is used only when SelectedIndex > 0.
                answer_vital = anal_question[k - id_from].IndexOf(answerKey.Text.Trim());
                if (answerKey.SelectedIndex > 0)//有选答案
                {
                    if (answer_vital < 0)
                    {
                        Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                        Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                        Response.Write("无法分析出 答案");
                        Response.Write("</td></tr></table>");
                        Response.Write("<br>");
                        continue;
                    }
                }

                int reason_vital;
                // The explanation marker follows the same rule: a chosen marker that is absent
                // from the text skips the question.
                reason_vital = anal_question[k - id_from].IndexOf(ReasonKey.Text.Trim());
                if (ReasonKey.SelectedIndex > 0)
                {
                    if (reason_vital < 0)
                    {
                        Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                        Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                        Response.Write("无法分析出 试题解析");
                        Response.Write("</td></tr></table>");
                        Response.Write("<br>");
                        continue;
                    }
                }


                string question_one;
                // The stem is everything before "A.". Each option is the text between its marker
                // and the next one, skipping the marker's two characters. For example, in "Q? A.x
                // B.y", op = 3 and op1 = 7 give Substring(5, 2), which trims to "x".
                question_one = anal_question[k - id_from].Substring(0, op).Trim();
                string question_a;
                question_a = anal_question[k - id_from].Substring(op + 2, op1 - op - 2).Trim();
                string question_b;
                question_b = anal_question[k - id_from].Substring(op1 + 2, op2 - op1 - 2).Trim();
                string question_c;
                question_c = anal_question[k - id_from].Substring(op2 + 2, op3 - op2 - 2).Trim();
                string question_d;
                // Option D runs to the end of the text when no answer marker is chosen, otherwise
                // only up to the answer marker. The explanation marker is not used as a bound
                // here.
                if (answerKey.SelectedIndex <= 0)
                {
                    question_d = anal_question[k - id_from].Substring(op3 + 2, anal_question[k - id_from].Length - op3 - 2).Trim();
                }
                else
                {
                    question_d = anal_question[k - id_from].Substring(op3 + 2, answer_vital - op3 - 2).Trim();
                }


                string question_answer;
                // With an answer marker, the answer text runs from just after the marker to the
                // explanation marker if one is chosen, otherwise to the end, and GetLetter keeps
                // only its A to F letters. Without a marker, the answer comes from the answer box
                // and applies to every question in the batch.
                if (answerKey.SelectedIndex > 0)
                {
                    if (ReasonKey.SelectedIndex > 0)
                    {
                        question_answer = GetLetter(anal_question[k - id_from].Substring(answer_vital + answerKey.Text.Length, reason_vital - answer_vital - answerKey.Text.Length).Trim()).ToUpper();//小写转换成大小
                    }
                    else
                    {
                        question_answer = GetLetter(anal_question[k - id_from].Substring(answer_vital + answerKey.Text.Length, anal_question[k - id_from].Length - answer_vital - answerKey.Text.Length).Trim()).ToUpper();//小写转换成大小
                    }
                }
                else
                {
                    question_answer = GetLetter(answer.Text.Trim()).ToUpper();
                }

                //判断题目数据是否符合录入标准
                if (question_answer == "")
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + k.ToString() + "分解后：------------------<br>");
                    Response.Write("无法分析出 试题答案");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }

                string question_reason = "";
                // The explanation is everything after its marker to the end of the question text,
                // or empty when no explanation marker is chosen.
                if (ReasonKey.SelectedIndex > 0)
                {
                    question_reason = anal_question[k - id_from].Substring(reason_vital + ReasonKey.Text.Length, anal_question[k - id_from].Length - reason_vital - ReasonKey.Text.Length).Trim();
                }
                else
                {
                    question_reason = "";
                }



                // Grey block with the values to be stored. It is written before any insert, so
                // preview mode produces the same report.
                Response.Write("<table><tr><td  bgcolor='#CCCCCC'>");
                Response.Write("试题" + k.ToString() + "分解后将要导入的数据：------------------<br>");
                Response.Write("题目：" + question_one + "<br>");
                Response.Write("选项A." + question_a + "<br>");
                Response.Write("选项B." + question_b + "<br>");
                Response.Write("选项C." + question_c + "<br>");
                Response.Write("选项D." + question_d + "<br>");
                Response.Write("答案：" + question_answer + "<br>");
                Response.Write("试题解析：" + question_reason + "<br>");
                Response.Write("</td></tr></table>");
                Response.Write("<br>");


                //判断题目数据是否符合录入标准
                if (CheckBox1.Checked == true)
                {
                    // Preview mode: when CheckBox1 is checked, nothing is written and the page
                    // stays on the report.
                    continue;
                }

               
                //执行添加数据
                _welriLio.Class_welriLio my = new _welriLio.Class_welriLio();
                // Each question opens and disposes its own connection, so questions inserted
                // before a later failure stay stored.
                string mypath = my.GetActiveDB();
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(my.Return_Conn(mypath));
                conn.Open();
                string sqlstr = "";
                // OleDb binds parameters by position, not by name, so the Parameters.Add calls
                // below must follow the order of the VALUES list. check is bracketed so the column
                // name is not read as the SQL keyword.
                sqlstr = "insert into question_multi(question,a,b,c,d,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@a,@b,@c,@d,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
                System.Data.OleDb.OleDbCommand objcmd = new System.Data.OleDb.OleDbCommand(sqlstr, conn);

                objcmd.Parameters.Add("@question", System.Data.OleDb.OleDbType.LongVarChar);
                // Only the stem goes through Class_welriLio.Encrypt with a key literal; options,
                // answer and explanation are stored as entered.
                objcmd.Parameters["@question"].Value = my.Encrypt(question_one, "CHANGEME");
                objcmd.Parameters.Add("@a", System.Data.OleDb.OleDbType.VarChar, 200);
                objcmd.Parameters["@a"].Value = question_a;
                objcmd.Parameters.Add("@b", System.Data.OleDb.OleDbType.VarChar, 200);
                objcmd.Parameters["@b"].Value = question_b;
                objcmd.Parameters.Add("@c", System.Data.OleDb.OleDbType.VarChar, 200);
                objcmd.Parameters["@c"].Value = question_c;
                objcmd.Parameters.Add("@d", System.Data.OleDb.OleDbType.VarChar, 200);
                objcmd.Parameters["@d"].Value = question_d;
                objcmd.Parameters.Add("@answer", System.Data.OleDb.OleDbType.VarChar, 50);
                objcmd.Parameters["@answer"].Value = question_answer;
                objcmd.Parameters.Add("@ken", System.Data.OleDb.OleDbType.VarChar, 10);
                objcmd.Parameters["@ken"].Value = ken.SelectedValue.Trim();
                objcmd.Parameters.Add("@reason", System.Data.OleDb.OleDbType.LongVarChar);
                objcmd.Parameters["@reason"].Value = question_reason;
                objcmd.Parameters.Add("@addren", System.Data.OleDb.OleDbType.VarChar, 20);
                // addren records the session's admin_name, the same value Page_Load uses to limit
                // the lists for non-administrators.
                objcmd.Parameters["@addren"].Value = Session["admin_name"].ToString();
                objcmd.Parameters.Add("@check", System.Data.OleDb.OleDbType.VarChar, 20);
                // Every row added here gets the same fixed reviewed-state value in check.
                objcmd.Parameters["@check"].Value = "已审核";
                objcmd.Parameters.Add("@examclass", System.Data.OleDb.OleDbType.VarChar, 20);
                objcmd.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();

                objcmd.Parameters.Add("@score", System.Data.OleDb.OleDbType.Numeric);
                // score is passed as trimmed text into a Numeric parameter; conversion to the
                // column type happens when the command runs.
                objcmd.Parameters["@score"].Value = score.Text.Trim();
                objcmd.Parameters.Add("@diff", System.Data.OleDb.OleDbType.VarChar, 20);
                objcmd.Parameters["@diff"].Value = diff.SelectedValue.ToString();
                // Any insert error shows its message in msg and leaves the handler. Questions
                // before it stay inserted, later ones are not processed and the redirect is
                // skipped; finally still disposes the command, helper and connection.
                try
                {
                    objcmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    msg.Text = ex.Message.ToString();
                    return;
                }
                finally
                {
                    objcmd.Dispose();
                    my.Dispose();
                    conn.Dispose();

                }

            }

            // After a real import the page moves to the multi-choice list; in preview mode it
            // stays on the report.
            if (CheckBox1.Checked == false)
            {
                Response.Redirect("TK_add_multi_select.aspx");
            }

        }

        /// <summary>
        /// Clears the pasted text and leaves for the multi-choice list without saving.
        /// </summary>
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            question.Text = "";
            Response.Redirect("TK_add_multi_select.aspx");
        }

        protected void Button3_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The answer box is shown only when no answer marker is chosen (index 0). This matches
        /// Button1_Click, which reads answer.Text only in that case.
        /// </summary>
        protected void answerKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (answerKey.SelectedIndex == 0)
                answer.Visible = true;
            else
                answer.Visible = false;
        }
        protected void question_TextChanged(object sender, EventArgs e)
        {
  
        }
    }
}
