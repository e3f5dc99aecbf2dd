/*
 * Grades a submitted exam and stores the result. The question counts, the correct answers, the
 * per-question points and the question ids all come from session values that an earlier page must
 * have set. The submitted answers are read from request fields named after each question's
 * position. Each question type that has questions adds an HTML table of per-question results to
 * one buffer, adds up its points, and keeps the user's answers in session. Simple-answer questions
 * are the exception: they are only collected. Totals and serialised id and answer lists are then
 * inserted as one T_Score row. The user is sent on to completed.aspx with the id of their newest
 * score row.
 */
using System;
using System.Text;
using System.Web;
using System.Threading;
using System.Data.OleDb;
using System.Web.UI;
using _welriLio;
using System.Web.UI.WebControls;

namespace gallanex
{
    public class Result : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl lalResultText;

        //用于生成响应输出结果
        private string SetResult(int i, string resultper, string yesorno, string result_true)
        {
            // Builds one result row whose columns match the header row: 1-based number (i=0 shows
            // "1"), the user's answer, the correct answer, then the mark. Only the user's answer
            // is HTML-encoded; the correct answer and the mark are written in as they are.
            StringBuilder myBuff = new StringBuilder(1000);
            myBuff.AppendFormat(" <tr><td width=\"88\">{0}</td><td width=\"123\">{1}</td><td width=\"577\">{2}</td><td width=\"123\">{3}</td></tr>", i + 1, HttpUtility.HtmlEncode(resultper), result_true, yesorno);
            return myBuff.ToString();
        }

        /// <summary>
        /// Two-level variant for cloze and reading items: passage and blank are both shown 1-based,
        /// so i=0, j=2 prints "1.3".
        /// </summary>
        private string SetResult(int i, int j, string resultper, string yesorno, string result_true)
        {
            StringBuilder myBuff = new StringBuilder(1000);
            myBuff.AppendFormat(" <tr><td width=\"88\">{0}.{1}</td><td width=\"123\">{2}</td><td width=\"577\">{3}</td><td width=\"123\">{4}</td></tr>", i + 1, j + 1, HttpUtility.HtmlEncode(resultper), result_true, yesorno);
            return myBuff.ToString();
        }

        /// <summary>
        /// Grading runs only on the first request. The page redirects at the end, so no postback of
        /// this page is expected.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                #region  获取考试数据
                // These session entries must exist: calling ToString on a missing entry throws
                // before anything is graded.
                string dbname = Session["dbname"].ToString();
                string username = Session["admin_name"].ToString();
                double score_truefalse = 0, score_single = 0, score_multi = 0, score_fill = 0, score_cloze = 0, score_read = 0, score_simple = 0;

                // Convert.ToInt32 turns a missing (null) session value into 0, so a question type
                // the paper lacks is skipped entirely.
                int judgecount = Convert.ToInt32(Session["judgecount"]);
                int singlecount = Convert.ToInt32(Session["singlecount"]);
                int multicount = Convert.ToInt32(Session["multicount"]);
                int fillcount = Convert.ToInt32(Session["fillcount"]);
                int clozecount = Convert.ToInt32(Session["clozecount"]);
                int readcount = Convert.ToInt32(Session["readcount"]);
                int simplecount = Convert.ToInt32(Session["simplecount"]);

                string paperbh = Session["paperbh"].ToString().Trim();
                string papername = Session["papername"].ToString();

                // Sum of the maximum points of every question seen, whether answered correctly or
                // not. It is stored as testcount next to the earned score.
                double testcount = 0;


                // Each id and answer list starts empty, so a section with no questions writes ""
                // into its two T_Score columns.
                string single_id = "";
                string single_user = "";
                string truefalse_id = "";
                string truefalse_user = "";
                string multi_id = "";
                string multi_user = "";
                string fill_id = "";
                string fill_user = "";
                string read_id = "";
                string read_user = "";
                string cloze_id = "";
                string cloze_user = "";
                string simple_id = "";
                string simple_user = "";

                Class_welriLio cs = new Class_welriLio();

                //构造动态输出
                StringBuilder myBuff = new StringBuilder(1000);

                //判断题处理
                if (judgecount > 0)
                {
                    // The answer, score and id arrays in session are parallel, indexed by question
                    // position. Each needs at least judgecount entries, or the loop throws
                    // IndexOutOfRangeException.
                    string[] results = new string[judgecount];
                    string[] save_truefalse_true = (string[])Session["save_truefalse_true"]; //保存的判断题标准答案
                    string[] save_truefalse_score = (string[])Session["save_truefalse_score"];//保存的判断题分值


                    myBuff.Append("<table border=\"1\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"600px\" cellpadding=\"0\">");
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">判断题(共{0}题)</font></b></td></tr>", judgecount.ToString());
                    myBuff.Append(" <tr><td width=\"88\">题号</td><td width=\"123\">你的答案</td><td width=\"200\">正确答案</td><td width=\"200\">结果</td></tr>");
                    for (int i = 0; i < judgecount; i++)
                    {
                        // The question's points count toward the possible total before grading, so
                        // a wrong answer still raises testcount.
                        testcount += Convert.ToDouble(save_truefalse_score[i]);
                        // Field names are the prefix plus the 0-based position, e.g. truefalse0,
                        // truefalse1. An unanswered question gives null.
                        results[i] = Request["truefalse" + i.ToString()];//用户提交答案
                        string yesorno = "";
                        // Plain string equality: ordinal and case-sensitive, with no trimming. "A"
                        // against "a" is wrong, and null counts as wrong unless the stored answer
                        // is also null.
                        if (results[i] == save_truefalse_true[i])
                        {
                            score_truefalse += Convert.ToDouble(save_truefalse_score[i]);//判断本题得分
                            yesorno = "√";
                        }
                        else 
                        {
                            yesorno = "×";
                        }
                        myBuff.Append(SetResult(i, results[i], yesorno, save_truefalse_true[i]));
                    }
                    // The raw answers stay in session under this key, separate from the serialised
                    // copy that goes into the database.
                    Session["result_truefalse_User"] = results;
                    // The section subtotal uses this section's score only, not the running total.
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">本题得分{0}</font></b></td></tr>", score_truefalse);
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">");
                    myBuff.Append("</table>");


                    // The question ids and the user's answers are serialised by the helper in the
                    // same order, so position k in one list matches position k in the other.
                    truefalse_id = cs.ListToString((string[])Session["save_truefalse_id"]);
                    truefalse_user = cs.ListToString(results);
                }

                //单选题处理
                if (singlecount > 0)
                {
                    // Same flow as the true/false section, reading fields Dan0, Dan1, … and the
                    // save_single_* session arrays.
                    string[] results = new string[singlecount];
                    string[] save_single_true = (string[])Session["save_single_true"];//保存的单选题标准答案
                    string[] save_single_score = (string[])Session["save_single_score"];//保存的单选题分值

                    myBuff.Append("<table border=\"1\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"600px\" cellpadding=\"0\">");
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">单选题(共{0}题)</font></b></td></tr>", singlecount.ToString());
                    myBuff.Append(" <tr><td width=\"88\">题号</td><td width=\"123\">你的答案</td><td width=\"200\">正确答案</td><td width=\"200\">结果</td></tr>");
                    for (int i = 0; i < singlecount; i++)
                    {
                        // Possible points are counted before the answer is compared.
                        testcount += Convert.ToDouble(save_single_score[i]);
                        results[i] = Request["Dan" + i.ToString()];//用户提交答案
                        string yesorno = "";
                        // Exact string match; one selected option must equal the stored key
                        // character for character.
                        if (results[i] == save_single_true[i])
                        {
                            score_single += Convert.ToDouble(save_single_score[i]);//判断本题得分
                            yesorno = "√";
                        }
                        else
                        {
                            yesorno = "×";
                        }
                        myBuff.Append(SetResult(i, results[i], yesorno, save_single_true[i]));
                    }
                    // Kept in session under result_dan_User for later pages.
                    Session["result_dan_User"] = results;
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">本题得分{0}</font></b></td></tr>", score_single);
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">");
                    myBuff.Append("</table>");

                    // The ids use ListToString, as in the other sections.
                    single_id = cs.ListToString((string[])Session["save_single_id"]);
                    single_user = cs.ListToString(results);
                }

                //多选题处理
                if (multicount > 0)
                {
                    // Same flow again, with fields multi0, multi1, … and the save_multi_* session
                    // arrays.
                    string[] results = new string[multicount];
                    string[] save_multi_true = (string[])Session["save_multi_true"];//保存的多选题标准答案
                    string[] save_multi_score = (string[])Session["save_multi_score"];//保存的多选题分值

                    myBuff.Append("<table border=\"1\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"600px\" cellpadding=\"0\">");
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">多选题(共{0}题)</font></b></td></tr>", multicount.ToString());
                    myBuff.Append(" <tr><td width=\"88\">题号</td><td width=\"123\">你的答案</td><td width=\"200\">正确答案</td><td width=\"200\">结果</td></tr>");
                    for (int i = 0; i < multicount; i++)
                    {
                        testcount += Convert.ToDouble(save_multi_score[i]);
                        results[i] = Request["multi" + i.ToString()];//用户提交答案
                        string yesorno = "";
                        // A multiple-choice answer is one string. It scores only if the whole
                        // submitted value equals the stored answer, with no partial credit.
                        if (results[i] == save_multi_true[i])
                        {
                            score_multi += Convert.ToDouble(save_multi_score[i]);//判断本题得分
                            yesorno = "√";
                        }
                        else 
                        {
                            yesorno = "×";
                        }
                        myBuff.Append(SetResult(i, results[i], yesorno, save_multi_true[i]));
                    }
                    Session["result_multi_User"] = results;
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">本题得分{0}</font></b></td></tr>", score_multi);
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">");
                    myBuff.Append("</table>");

                    multi_id = cs.ListToString((string[])Session["save_multi_id"]);
                    // The answers are serialised with ListToString2, not ListToString, so this
                    // column's format can differ from the true/false and single-choice answer
                    // columns.
                    multi_user = cs.ListToString2(results);
                }

                //填空题处理
                if (fillcount > 0)
                {
                    // Same flow, with fields fill0, fill1, … and the save_fill_* session arrays.
                    string[] results = new string[fillcount];
                    string[] save_fill_true = (string[])Session["save_fill_true"];//保存的填空题标准答案
                    string[] save_fill_score = (string[])Session["save_fill_score"];//保存的填空题分值

                    myBuff.Append("<table border=\"1\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"600px\" cellpadding=\"0\">");
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">填空题(共{0}题)</font></b></td></tr>", fillcount.ToString());
                    myBuff.Append(" <tr><td width=\"88\">题号</td><td width=\"123\">你的答案</td><td width=\"200\">正确答案</td><td width=\"200\">结果</td></tr>");

                    for (int i = 0; i < fillcount; i++)
                    {
                        testcount += Convert.ToDouble(save_fill_score[i]);
                        results[i] = Request["fill" + i.ToString()];//用户提交答案
                        string yesorno = "";
                        // A blank scores only on an exact, case-sensitive match; extra spaces
                        // count as wrong.
                        if (results[i] == save_fill_true[i])
                        {
                            score_fill += Convert.ToDouble(save_fill_score[i]);//判断本题得分
                            yesorno = "√";
                        }
                        else
                        {
                            yesorno = "×";
                        }
                        myBuff.Append(SetResult(i, results[i], yesorno, save_fill_true[i]));
                    }
                    Session["result_fill_User"] = results;
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">本题得分{0}</font></b></td></tr>", score_fill);
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">");
                    myBuff.Append("</table>");

                    fill_id = cs.ListToString((string[])Session["save_fill_id"]);
                    // ListToString2 is used here, as for multiple-choice answers.
                    fill_user = cs.ListToString2(results);
                }

                //完形填空处理
                if (clozecount > 0)
                {
                    // Two-dimensional session arrays: the row is the passage and the column is the
                    // blank within it. The column count comes from the answer array, so the score
                    // array must be at least as wide.
                    string[,] save_cloze_true = (string[,])Session["save_cloze_true"];//保存的完形填空标准答案
                    string[,] save_cloze_score = (string[,])Session["save_cloze_score"];//保存的完形填空分值
                    // The results array takes the same shape as the stored answers, so its indexes
                    // line up with save_cloze_true.
                    string[,] results = new string[clozecount, save_cloze_true.GetLength(1)];


                    myBuff.Append("<table border=\"1\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"600px\" cellpadding=\"0\">");
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">完形填空题(共{0}题)</font></b></td></tr>", clozecount.ToString());
                    myBuff.Append(" <tr><td width=\"88\">题号</td><td width=\"123\">你的答案</td><td width=\"200\">正确答案</td><td width=\"200\">结果</td></tr>");

                    for (int i = 0; i < clozecount; i++)
                    {
                        // Every passage is scanned up to the full array width, and a null answer
                        // ends that passage early.
                        for (int y = 0; y < save_cloze_true.GetLength(1); y++)
                        {
                            testcount += Convert.ToDouble(save_cloze_score[i, y]);
                            // The field name joins both indices with no separator: i=1, y=2 reads
                            // clozeOption12.
                            results[i, y] = Request["clozeOption" + i.ToString() + y.ToString()];//用户提交答案
                            string yesorno = "";
                            // A null stored answer marks the end of this passage's blanks. For
                            // example, a width of 5 with 3 real blanks grades y=0..2 and stops at
                            // y=3.
                            if (save_cloze_true[i, y] == null)
                                break;
                            else if (results[i, y] == save_cloze_true[i, y])
                            {
                                score_cloze += Convert.ToDouble(save_cloze_score[i, y]);//判断本题得分
                                yesorno = "√";
                            }
                            else
                            {
                                yesorno = "×";
                            }
                            // Printed with passage.blank numbering through the two-index
                            // SetResult.
                            myBuff.Append(SetResult(i, y, results[i, y], yesorno, save_cloze_true[i, y]));
                    }
                    }
                    // The whole two-dimensional array is stored, including null slots past each
                    // passage's last blank.
                    Session["result_cloze_User"] = results;
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">本题得分{0}</font></b></td></tr>", score_cloze);
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">");
                    myBuff.Append("</table>");

                    // The ids are a one-dimensional array with one id per passage, while the
                    // answers are two-dimensional.
                    cloze_id = cs.ListToString((string[])Session["save_cloze_id"]);
                    // This ListToString call takes the two-dimensional results array.
                    cloze_user = cs.ListToString(results);
                }


                //阅读题处理
                if (readcount > 0)
                {
                    // Same passage-by-blank layout as cloze, with fields ReadOption{i}{j} and the
                    // save_read_* session arrays.
                    string[,] save_read_true = (string[,])Session["save_read_true"];//保存的阅读题标准答案
                    string[,] save_read_score = (string[,])Session["save_read_score"];//保存的阅读题分值
                    string[,] results = new string[readcount, save_read_true.GetLength(1)];

                    myBuff.Append("<table border=\"1\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"600px\" cellpadding=\"0\">");
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">阅读理解题(共{0}题)</font></b></td></tr>", readcount.ToString());
                    myBuff.Append(" <tr><td width=\"88\">题号</td><td width=\"123\">你的答案</td><td width=\"200\">正确答案</td><td width=\"200\">结果</td></tr>");

                    for (int i = 0; i < readcount; i++)
                    {
                        // Each passage is scanned to the full width, and the loop breaks at the
                        // first null stored answer.
                        for (int y = 0; y < save_read_true.GetLength(1); y++)
                        {
                            // As in cloze, the score of the first unused slot is added before the
                            // break.
                            testcount += Convert.ToDouble(save_read_score[i, y]);
                            results[i, y] = Request["ReadOption" + i.ToString() + y.ToString()];//用户提交答案
                            string yesorno = "";
                            // A null stored answer ends this passage; the remaining slots in
                            // results stay null.
                            if (save_read_true[i, y] == null)
                                break;
                            else if (results[i, y] == save_read_true[i, y])
                            {
                                score_read += Convert.ToDouble(save_read_score[i, y]);//判断本题得分
                                yesorno = "√";
                            }
                            else
                            {
                                yesorno = "×";
                            }
                            // Numbered passage.blank, e.g. "2.1" for the first blank of the second
                            // passage.
                            myBuff.Append(SetResult(i, y, results[i, y], yesorno, save_read_true[i, y]));
                        }
                        
                    }
                    Session["result_read_User"] = results;
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">本题得分{0}</font></b></td></tr>", score_read);
                    myBuff.AppendFormat("<tr><td  colspan=\"4\"><b><font size=\"3\" color=\"#000080\">");
                    myBuff.Append("</table>");

                    read_id = cs.ListToString((string[])Session["save_read_id"]);
                    // Reading answers are serialised with ListToString4.
                    read_user = cs.ListToString4(results);
                }

                //简答题处理
                if (simplecount > 0)
                {
                    // Simple-answer questions are collected, not graded: no table is written and
                    // score_simple is never raised.
                    string[] results = new string[simplecount];
                    string[] save_simple_true = (string[])Session["save_simple_true"];//保存的简答题标准答案
                    string[] save_simple_score = (string[])Session["save_simple_score"];//保存的简答题分值

                    for (int i = 0; i < simplecount; i++)
                    {
                        // Their points still count toward testcount, so the possible total exceeds
                        // what can be earned automatically.
                        testcount += Convert.ToDouble(save_simple_score[i]);
                        results[i] = Request["simple" + i.ToString()];//用户提交答案
                    }
                    Session["result_simple_User"] = results;

                    simple_id = cs.ListToString((string[])Session["save_simple_id"]);
                    // Serialised with ListToString2, like the multiple-choice and fill answers.
                    simple_user = cs.ListToString2(results);
                }
                #endregion

                // score_simple is always 0 here, so the total is the sum of the six graded
                // sections. For example, 10 + 20 + 0 + 5 + 6 + 9 + 0 gives 50.
                double score3 = score_truefalse + score_single + score_multi + score_fill + score_cloze + score_read + score_simple;

                int examcount = 0;

                // This counts questions per section. Cloze and reading add one per passage, not
                // one per blank.
                examcount = judgecount + singlecount + multicount + fillcount + clozecount + readcount + simplecount;


                #region 插入成绩信息
                // OleDb binds parameters by position, not by name. The Add calls below must follow
                // the exact column order of this list, or values land in the wrong columns.
                string _sql = "insert into T_Score(bh,dbname,score,examcount,single_id,single_user,testcount,truefalse_id,truefalse_user,multi_id,multi_user,fill_id,fill_user,read_id,read_user,cloze_id,cloze_user,simple_id,simple_user,paperbh,papername) values(@bh,@dbname,@score,@examcount,@single_id,@single_user,@testcount,@truefalse_id,@truefalse_user,@multi_id,@multi_user,@fill_id,@fill_user,@read_id,@read_user,@cloze_id,@cloze_user,@simple_id,@simple_user,@paperbh,@papername)";

                // The connection here uses the helper's default connection string, not a
                // per-database one.
                OleDbConnection myConn = new OleDbConnection(cs.Return_Conn());
                myConn.Open();
                OleDbCommand myCmd = new OleDbCommand(_sql, myConn);
                // The score row is keyed by the session's admin_name, which is also the key the
                // max(id) lookup below uses.
                myCmd.Parameters.Add("@bh", OleDbType.VarChar, 20);
                myCmd.Parameters["@bh"].Value = username;
                myCmd.Parameters.Add("@dbname", OleDbType.VarChar, 50);
                myCmd.Parameters["@dbname"].Value = dbname;
                // The double totals go in as Numeric, so fractional points are kept.
                myCmd.Parameters.Add("@score", OleDbType.Numeric);
                myCmd.Parameters["@score"].Value = score3;
                myCmd.Parameters.Add("@examcount", OleDbType.Numeric);
                myCmd.Parameters["@examcount"].Value = examcount;
                // The serialised lists use LongVarChar because their length grows with the number
                // of questions.
                myCmd.Parameters.Add("@single_id", OleDbType.LongVarChar);
                myCmd.Parameters["@single_id"].Value = single_id;
                myCmd.Parameters.Add("@single_user", OleDbType.LongVarChar);
                myCmd.Parameters["@single_user"].Value = single_user;
                myCmd.Parameters.Add("@testcount", OleDbType.Numeric);
                myCmd.Parameters["@testcount"].Value = testcount;
                myCmd.Parameters.Add("@truefalse_id", OleDbType.LongVarChar);
                myCmd.Parameters["@truefalse_id"].Value = truefalse_id;
                myCmd.Parameters.Add("@truefalse_user", OleDbType.LongVarChar);
                myCmd.Parameters["@truefalse_user"].Value = truefalse_user;
                myCmd.Parameters.Add("@multi_id", OleDbType.LongVarChar);
                myCmd.Parameters["@multi_id"].Value = multi_id;
                myCmd.Parameters.Add("@multi_user", OleDbType.LongVarChar);
                myCmd.Parameters["@multi_user"].Value = multi_user;
                myCmd.Parameters.Add("@fill_id", OleDbType.LongVarChar);
                myCmd.Parameters["@fill_id"].Value = fill_id;
                myCmd.Parameters.Add("@fill_user", OleDbType.LongVarChar);
                myCmd.Parameters["@fill_user"].Value = fill_user;
                myCmd.Parameters.Add("@read_id", OleDbType.LongVarChar);
                myCmd.Parameters["@read_id"].Value = read_id;
                myCmd.Parameters.Add("@read_user", OleDbType.LongVarChar);
                myCmd.Parameters["@read_user"].Value = read_user;
                myCmd.Parameters.Add("@cloze_id", OleDbType.LongVarChar);
                myCmd.Parameters["@cloze_id"].Value = cloze_id;
                myCmd.Parameters.Add("@cloze_user", OleDbType.LongVarChar);
                myCmd.Parameters["@cloze_user"].Value = cloze_user;
                myCmd.Parameters.Add("@simple_id", OleDbType.LongVarChar);
                myCmd.Parameters["@simple_id"].Value = simple_id;
                myCmd.Parameters.Add("@simple_user", OleDbType.LongVarChar);
                myCmd.Parameters["@simple_user"].Value = simple_user;
                // The paper number was trimmed when it was read from session; the paper name was
                // not.
                myCmd.Parameters.Add("@paperbh", OleDbType.VarChar, 20);
                myCmd.Parameters["@paperbh"].Value = paperbh;
                myCmd.Parameters.Add("@papername", OleDbType.VarChar, 255);
                myCmd.Parameters["@papername"].Value = papername;
                try
                {
                    // Insert errors propagate, so the page does not redirect when nothing was
                    // saved.
                    myCmd.ExecuteNonQuery();
                }
                finally
                {
                    // The finally block closes the connection even when the insert throws.
                    myCmd.Dispose();
                    myConn.Close();
                }
                // The grand total is appended after all the section tables.
                myBuff.AppendFormat("总分：{0}", score3);
                // The rendered tables go into the result control as raw HTML.
                lalResultText.InnerHtml = myBuff.ToString();
                // Blocks the request thread for one second before the score row is looked up.
                Thread.Sleep(1000);


                #endregion

                #region 返回主界面
                // Finds the newest score row for this user to pass to the completion page.
                string lsMaxId = cs.SearchID(cs.Return_Conn(), "select max(id) from T_Score where bh='" + username.Replace("'", "''") + "'");
                // The helper is disposed only after its last use in the lookup above.
                cs.Dispose();
                // The newest row id for this user is passed on in the query string.
                Response.Redirect("completed.aspx?id=" + lsMaxId);
                #endregion

            }
        }

    }
}
