/*
 * Splits one pasted block of numbered questions into separate simple questions and, unless
 * preview-only is ticked, inserts each into question_simple in the active bank. Page_Load fills
 * the subject and knowledge-point lists and restores last-used choices from cookies; the lists are
 * limited to the user's own rows unless the user is one of two administrator types. Button1_Click
 * normalises the numbering and cuts the text between consecutive numbers. It then splits each
 * piece at the optional answer and reason keywords, writes an HTML preview, and inserts each
 * question over its own connection.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using _welriLio;
namespace _gallanex
{
    public class TK_BatchAdd_simple : _welriLio.MyBasePage
    {
        protected HtmlForm form1;
        protected DropDownList examclass;
        protected DropDownList ken;
        protected DropDownList diff;
        protected TextBox question;
        protected TextBox score;
        protected TextBox firstmark;
        protected TextBox idfrom;
        protected TextBox idto;
        protected DropDownList answerKey;
        protected TextBox answer;
        protected DropDownList ReasonKey;
        protected Label msg;
        protected CheckBox CheckBox1;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Extra WHERE clause appended to both list queries; it stays empty for the two
                // administrator user types, so their lists are not narrowed by addren.
                string qx = ""; //权限 

                Class_welriLio soft = new Class_welriLio();
                string activedb = soft.GetActiveDB();  //发布题库 

                if (soft.GetUserType() == "超级管理员")
                {
                    qx = "";
                }
                else if (soft.GetUserType() == "系统管理员")
                {
                    qx = "";
                }
                else
                {
                    // Other users only see knowledge points and subjects whose addren matches
                    // their session name; single quotes are doubled because the name is
                    // concatenated into the SQL text.
                    qx = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }

                soft.combobox(soft.Return_Conn(activedb), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + qx, ken);    //知识点 
                // A blank first item lets the page open with no selection; Button1_Click stores
                // whatever is selected, blank included.
                ken.Items.Insert(0, "");

                soft.combobox(soft.Return_Conn(activedb), "select  bh,name from T_ExamClass where 1=1" + qx, examclass);    //考试科目 
                examclass.Items.Insert(0, "");

                soft.Dispose();

                // Restores the last subject, knowledge point, difficulty and score from cookies
                // written by the add pages, such as the save button of TK_add_fill.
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
        /// Maps a true/false mark to a stored flag: "√" or "对" give "Y", anything else, including
        /// an empty string, gives "N".
        /// </summary>
        protected string GetAnswer(string str)
        {
            string mystr = "";
            if (str == "√")
                mystr = "Y";
            else if (str == "对")
                mystr = "Y";
            else
                mystr = "N";
            return mystr;
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Both numbers come straight from text boxes, and Convert.ToInt32 throws
            // FormatException on non-numeric or empty input. iTo is one past the last question so
            // it can act as the end marker; a range of 1 to 3 gives iTo 4.
            int iFrom = Convert.ToInt32(idfrom.Text.ToString()); //开始题号
            int iTo = Convert.ToInt32(idto.Text.ToString()) + 1;  //结束题号
            string strFirstFix = firstmark.Text.Trim();  //题号前缀

            // Full-width periods become ASCII periods, and the loop below turns "n、" into "n."
            // when "n." is absent, so each number ends up in the single form prefix + number +
            // ".".
            question.Text = question.Text.Replace("．", ".");
            for (int i = iFrom; i < iTo; i++)
            {
                if (question.Text.IndexOf(strFirstFix + i.ToString() + ".") < 0)
                {
                    question.Text = question.Text.Replace(strFirstFix + i.ToString() + "、", strFirstFix + i.ToString() + ".");
                }
            }
            // Appends a sentinel number after the last question so the last one also has a
            // following marker to cut at; with no prefix and a range of 1 to 3, "4." is appended.
            if (question.Text.IndexOf(strFirstFix + iTo.ToString() + ".") < 0)
            {
                question.Text = question.Text + strFirstFix + iTo.ToString() + ".";   //在最后补一个号
            }
            // One slot per question in the range, indexed by i - iFrom.
            string[] Strs = new string[iTo - iFrom];   //定义试题变量

            Response.Write("试题分析：<br>");
            for (int i = iFrom; i < iTo; i++)
            {
                int iFirst, iSecond, iThird;
                int iFirstLeng;
                string qs, ana, reason;
                iFirst = -1;
                iFirst = question.Text.IndexOf(strFirstFix + i.ToString() + ".");   //当前题目开始位置
                Class_welriLio soft = new Class_welriLio();
                // Counts this question's marker in the trimmed text minus its last
                // idto.Text.Length + 1 characters. With no prefix and the same digit count, that
                // is exactly the appended sentinel; idto 3 drops the trailing "4.".
                int n = soft.GetStrCount(question.Text.Trim().Substring(0, question.Text.Trim().Length - idto.Text.Length - 1), strFirstFix + i + ".");
                soft.Dispose();
                // A count other than one means the marker is missing or repeated ("1." also
                // matches inside "11."), so the question is reported in red and skipped.
                if (n != 1)    //检查符号“数字．”是否只出现了一次
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + i.ToString() + "分解后：------------------<br>");
                    Response.Write("题号“" + i.ToString() + ".”出现了" + n + " 次，请修改!");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                iSecond = -1;
                iSecond = question.Text.IndexOf(strFirstFix + (i + 1).ToString() + ".");   //第二题开始位置           
                // A missing next marker ends the whole loop, not just this question; later
                // questions are neither previewed nor inserted.
                if (iSecond == -1)
                { break; }
                // The next number was found before this one, which happens when its marker text
                // also occurs earlier; the message suggests a prefix to make markers unique.
                if (iSecond <= iFirst)
                {
                    Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                    Response.Write("试题" + i.ToString() + "分解后：------------------<br>");
                    Response.Write("无法分析出 题目，在试题" + i.ToString() + "的前面找到了试题" + (i + 1).ToString() + "，可在题号前加前缀。");
                    Response.Write("</td></tr></table>");
                    Response.Write("<br>");
                    continue;
                }
                // Takes the text after the marker up to the next marker. With an empty prefix and
                // i = 1 in "1.abc2.", the start is 0+0+1+1 = 2 and the length is 5-0-0-1-1 = 3,
                // giving "abc".
                Strs[i - iFrom] = question.Text.Substring(iFirst + strFirstFix.Length + (i.ToString()).Length + 1, iSecond - iFirst - strFirstFix.Length - (i.ToString()).Length - 1).Trim();//取当前试题的完整内容
                Response.Write("原试题" + i.ToString() + "整个试题开始----------------------------------<br>");
                Response.Write(Server.HtmlEncode(Strs[i - iFrom].ToString()) + "<br>");
                Response.Write("原试题整个试题结束----------------------------------<br><br>");
                // answerKey.Text is the list's selected value; index 0 means no answer keyword, so
                // this position is only checked when SelectedIndex > 0.
                iThird = Strs[i - iFrom].IndexOf(answerKey.Text.Trim());   //在当前整个试题中找到答案的开始位置
                ////判断是否包含“答案”、“试题解析”关键字
                if (answerKey.SelectedIndex > 0)
                {
                    if (iThird < 0)
                    {
                        Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                        Response.Write("试题" + i.ToString() + "分解后：------------------<br>");
                        Response.Write("无法分析出 " + "答案");
                        Response.Write("</td></tr></table>");
                        Response.Write("<br>");
                        continue;
                    }
                }
                // Same lookup for the reason keyword, which is only required when a reason keyword
                // is selected.
                iFirstLeng = Strs[i - iFrom].IndexOf(ReasonKey.Text.Trim());  //试题解析开始位置
                if (ReasonKey.SelectedIndex > 0)
                {
                    if (iFirstLeng < 0)
                    {
                        Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                        Response.Write("试题" + i.ToString() + "分解后：------------------<br>");
                        Response.Write("无法分析出 " + "试题解析");
                        Response.Write("</td></tr></table>");
                        Response.Write("<br>");
                        continue;
                    }
                }

                // The question ends at the answer keyword if one is chosen, else at the reason
                // keyword, else it is the whole entry.
                qs = Strs[i - iFrom].Substring(0, answerKey.SelectedIndex > 0 ? iThird : (ReasonKey.SelectedIndex > 0 ? iFirstLeng : Strs[i - iFrom].Length)).Trim();  //题目

                ana = "";
                if (answerKey.SelectedIndex > 0)
                {
                    if (ReasonKey.SelectedIndex > 0)
                    {
                        // The answer runs from just after the answer keyword up to the reason
                        // keyword, so the answer keyword must precede the reason keyword in each
                        // question.
                        ana = Strs[i - iFrom].Substring(iThird + answerKey.Text.Length, iFirstLeng - iThird - answerKey.Text.Length).Trim();//答案
                    }
                    else
                    {
                        ana = Strs[i - iFrom].Substring(iThird + answerKey.Text.Length, Strs[i - iFrom].Length - iThird - answerKey.Text.Length).Trim();//答案
                    }
                }
                else
                {
                    // Without an answer keyword, every question in the batch gets the same answer
                    // typed into the answer box.
                    ana = answer.Text.Trim();
                }

                reason = "";
                if (ReasonKey.SelectedIndex > 0)
                {
                    // The reason is everything after the reason keyword to the end of the entry.
                    reason = Strs[i - iFrom].Substring(iFirstLeng + ReasonKey.Text.Length, Strs[i - iFrom].Length - iFirstLeng - ReasonKey.Text.Length).Trim();  //试题解析
                }
                else
                {
                    reason = "";
                }
                //输出到页面插入数据库
                Response.Write("<table><tr><td  bgcolor='#CCCCCC'>");
                Response.Write("试题" + i.ToString() + "分解后将要导入的数据：------------------<br>");
                Response.Write("题目：" + Server.HtmlEncode(qs) + "<br>");
                Response.Write("<br>");
                Response.Write("答案：" + Server.HtmlEncode(ana) + "<br>");
                Response.Write("<br>");
                Response.Write("试题解析：" + Server.HtmlEncode(reason) + "<br>");
                Response.Write("</td></tr></table>");
                Response.Write("<br>");
                // Preview-only mode skips the insert and, after the loop, the redirect, so the
                // analysis stays on screen.
                if (CheckBox1.Checked)
                { continue; }
                Class_welriLio classsoft = new Class_welriLio();
                string activedb = classsoft.GetActiveDB();   //发布题库名称
                // Each question opens and disposes its own connection to the active bank.
                OleDbConnection Conn = new OleDbConnection(classsoft.Return_Conn(activedb));   //发布库Conn

                Conn.Open();

                string strSqlAdd = "";
                strSqlAdd = "insert into question_simple(question,answer,ken,reason,addren,[check],examclass,score,diff) " +
                    "values(@question,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
                OleDbCommand OleDbCommandAdd = new OleDbCommand(strSqlAdd, Conn);

                // OleDb binds parameters by position, not by name, so the Add order must match the
                // column order of the VALUES list.
                OleDbCommandAdd.Parameters.Add("@question", OleDbType.LongVarChar);
                // Only the question text goes through Encrypt; the answer and reason are stored as
                // parsed.
                OleDbCommandAdd.Parameters["@question"].Value = classsoft.Encrypt(qs, "CHANGEME"); 
                OleDbCommandAdd.Parameters.Add("@answer", OleDbType.LongVarChar);
                OleDbCommandAdd.Parameters["@answer"].Value = ana;
                OleDbCommandAdd.Parameters.Add("@ken", OleDbType.VarChar,10);
                OleDbCommandAdd.Parameters["@ken"].Value = ken.SelectedValue.Trim();
                OleDbCommandAdd.Parameters.Add("@reason", OleDbType.LongVarChar);
                OleDbCommandAdd.Parameters["@reason"].Value = reason;
                OleDbCommandAdd.Parameters.Add("@addren", OleDbType.VarChar,20);
                OleDbCommandAdd.Parameters["@addren"].Value = Session["admin_name"].ToString();
                OleDbCommandAdd.Parameters.Add("@check", OleDbType.VarChar, 20);
                // Rows are inserted already carrying a fixed check status.
                OleDbCommandAdd.Parameters["@check"].Value = "已审核";       
                OleDbCommandAdd.Parameters.Add("@examclass", OleDbType.VarChar,20);
                OleDbCommandAdd.Parameters["@examclass"].Value = examclass.SelectedValue.ToString();
                OleDbCommandAdd.Parameters.Add("@score", OleDbType.Numeric);
                // The score is passed as text to a Numeric parameter; a value that cannot convert
                // makes the insert fail and ends up in the catch below.
                OleDbCommandAdd.Parameters["@score"].Value = score.Text.Trim();
                OleDbCommandAdd.Parameters.Add("@diff", OleDbType.VarChar,20);
                OleDbCommandAdd.Parameters["@diff"].Value = diff.SelectedValue.ToString();

                try
                {
                    OleDbCommandAdd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    msg.Text = ex.Message.ToString();
                    return;
                }
                finally
                {
                    OleDbCommandAdd.Dispose();
                    classsoft.Dispose();
                    Conn.Dispose();
                }
            }
            // Only a completed, non-preview run returns the user to the selection page.
            if (!CheckBox1.Checked)
                Response.Redirect("TK_add_simple_select.aspx");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            question.Text = "";
            Response.Redirect("TK_add_simple_select.aspx");
        }
        protected void Button3_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Index 0 is the no-keyword entry, in which case Button1_Click reads answer.Text for every
        /// question.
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
