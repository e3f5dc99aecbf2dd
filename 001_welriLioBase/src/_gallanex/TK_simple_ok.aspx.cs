/*
 * Renders a grading page for one row of T_Score whose numeric id comes from the query string. The
 * page lists each of that row's short-answer questions with the reference answer, the stored user
 * answer and an editable score box. Load_Data runs on the first request only and stores the
 * question count in Session["simplecount"]. Button1_Click reads that count back, sums the posted
 * SimpleScore0..SimpleScore{n-1} boxes and writes the total into score_simple for the same id, so
 * the two methods must agree on the field names and the count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Text;
using System.Linq;

namespace _gallanex
{
    /// <summary>
    /// Grading page: the GET request builds the question list and the postback saves the summed
    /// score.
    /// </summary>
    public class TK_simple_ok : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// show_km_name shows the subject and paper title; lalTestText receives the whole generated
        /// question table.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl show_km_name;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lalTestText;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;

        /// <summary>
        /// Reads the score row, then loads the listed questions from the database named in its
        /// dbname column, and builds one HTML table per question in the order the ids appear in
        /// simple_id.
        /// </summary>
        private void Load_Data()
        {
            StringBuilder strHtml = new StringBuilder(1000);
            DataSet ds = new DataSet();
            OleDbConnection ExcelConn = null;
            string SQL = "";

            _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();

            ExcelConn = new OleDbConnection(cs.Return_Conn());

            ExcelConn.Open();
            // Parsing to int and back turns the id into plain integer text before it is
            // concatenated into the SQL; a missing or non-numeric id throws here.
            string p_id = int.Parse(Request["id"].Trim()).ToString();
      

            //取试卷学生表数据
            SQL = "  SELECT * from T_Score  where  id=" + p_id;
          
            OleDbDataAdapter AdapterEcxel = new OleDbDataAdapter(SQL, ExcelConn);

            ds.Clear();
            AdapterEcxel.Fill(ds, "t_score");
            AdapterEcxel.Dispose();
            // The first connection is closed once the T_Score row is in the DataSet; the question
            // query opens a second one on the database named by that row.
            ExcelConn.Dispose();

            string _dbname = ds.Tables["t_score"].Rows[0]["dbname"].ToString();

          
            // The title is the subject name, five spaces, then the paper name, or an empty string
            // when papername is null.
            string _km_name = cs.SearchID(cs.Return_Conn(), "select b.name+'     '+iif(a.papername is null,'',a.papername)  from t_score as a left join T_subject as b on a.dbname=b.dbname where a.id=" + p_id);
            show_km_name.InnerText = _km_name;

            //简答题----------------------------------------------
            string simple_str = ds.Tables["t_score"].Rows[0]["simple_id"].ToString();
            // An empty simple_id means there are no short-answer questions, and the page body is
            // left unset.
            if (simple_str.Length > 0)
            {
                // Drops the trailing separator, e.g. "3,7,12," becomes "3,7,12", which is also the
                // list used in the IN clause below.
                simple_str = simple_str.Substring(0, simple_str.Length - 1);
                string[] simple_dannan_id_arr = cs.StringToList(simple_str);

                #region 保存总数到 session
             
                // Button1_Click reads this count to know how many SimpleScore fields to sum.
                Session["simplecount"] = simple_dannan_id_arr.Length;
                #endregion

                 string savedSimpleAnswer = ds.Tables["t_score"].Rows[0]["simple_user"].ToString();
                 // The stored answers also end with one extra character, which is cut off before
                 // splitting; index i of simple_user_arr belongs to question i.
                 savedSimpleAnswer = savedSimpleAnswer.Substring(0, savedSimpleAnswer.Length - 1);
                 string[] simple_user_arr = cs.StringToList2(savedSimpleAnswer);

                if (simple_dannan_id_arr != null)
                {
                    string orderStr = "";
                    if (simple_dannan_id_arr != null)
                    {
                        for (int i = 0; i < simple_dannan_id_arr.Length; i++)
                        {

                            // Collects one ReturnOrderValue result per id, comma-joined, to drive
                            // the ORDER BY below.
                            string strOne = cs.ReturnOrderValue(simple_dannan_id_arr[i].ToString());
                            orderStr = orderStr + strOne + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得简答题题号");
                    }

                    string simpleDannanIds = simple_str.ToString();
                    // Removes the comma appended after the last entry.
                    string orderStrValue = orderStr.ToString().Substring(0, orderStr.Length - 1);
                    
                    // Each id is padded to three digits (5 → '005', 42 → '042', 123 → '123') and
                    // rows are ordered by where that text first occurs in orderStrValue, so row i
                    // lines up with id i only when orderStrValue holds the ids in that padded
                    // form.
                    SQL = "select  * from question_simple where id in(" + simpleDannanIds + ")" + "  order by instr(" + (char)(34) + orderStrValue.ToString() + (char)(34) + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";

                    ExcelConn = new OleDbConnection(cs.Return_Conn(_dbname));
                    AdapterEcxel = new OleDbDataAdapter(SQL, ExcelConn);

                    // The adapter opens and closes this connection itself, because it is still
                    // closed here.
                    AdapterEcxel.Fill(ds, "_simple");

                    strHtml.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    strHtml.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">简答题</font></b></td></tr>");


                    // Row i of _simple, simple_user_arr[i] and the field suffix i all refer to the
                    // same question.
                    for (int i = 0; i < simple_dannan_id_arr.Length; i++)
                    {
                        StringBuilder strHtmlSimple = new StringBuilder(1000);

                        strHtmlSimple.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");

                        // The question text goes through Decrypt with the fixed key and then
                        // HtmlCode; the answer and reason columns get only HtmlCode.
                        strHtmlSimple.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i + 1, cs.HtmlCode(cs.Decrypt(ds.Tables["_simple"].Rows[i]["question"].ToString(), "CHANGEME")));


                        // The user's answer is HTML-encoded. SimpleScore{i} starts at the
                        // question's full score, so any box left untouched awards full marks; the
                        // onkeyup handler turns non-numeric input into '0'.
                        strHtmlSimple.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>正确答案：</b><br>&nbsp;&nbsp;&nbsp;&nbsp;{0}<br>&nbsp;&nbsp;&nbsp;&nbsp;<b>你的答案：</b><br>&nbsp;&nbsp;&nbsp;&nbsp;<textarea cols=\"80\" rows=\"6\" name=\"simple{1}\" >{2}</textarea><br>&nbsp;&nbsp;&nbsp;&nbsp;试题分数：<input type=\"text\" size=\"10\" readonly=\"true\"  value={3} name=\"SimpleReadDBScore{4}\"  />&nbsp;&nbsp;&nbsp;&nbsp;得分：<input type=\"text\" size=\"10\" onkeyup=\"if(isNaN(this.value)) this.value='0';\" value={5}  name=\"SimpleScore{6}\" /> </td></tr>",
                            cs.HtmlCode(ds.Tables["_simple"].Rows[i]["answer"].ToString()),i,HttpUtility.HtmlEncode(simple_user_arr[i]),ds.Tables["_simple"].Rows[i]["score"],i,ds.Tables["_simple"].Rows[i]["score"],i);


                        strHtmlSimple.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", cs.HtmlCode(ds.Tables["_simple"].Rows[i]["reason"].ToString()));

                        strHtmlSimple.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        strHtmlSimple.AppendFormat("</table>");

                        strHtml.Append(strHtmlSimple);
                    }

                    // All data objects are released before the HTML is assigned.
                    ExcelConn.Dispose();
                    ds.Dispose();
                    AdapterEcxel.Dispose();
                    cs.Dispose();

                    lalTestText.InnerHtml = strHtml.ToString();
                }
            }

        }

        /// <summary>
        /// On postback the question list is not rebuilt; only Button1_Click runs.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Load_Data();
            }

        }
        /// <summary>
        /// Totals the scores typed in for each question and saves the sum on the T_Score row.
        /// </summary>
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string id = int.Parse(Request["id"]).ToString();
            // This count comes from the session set by Load_Data; if the session is gone, it is 0
            // and the total saved is 0.
            int simplecount = Convert.ToInt32(Session["simplecount"]);

            double total_simple_val = 0;
            for (int i = 0; i < simplecount; i++)
            {
                string simpleScore = Request["SimpleScore"+i.ToString()];
                if (simpleScore == "")
                {
                    simpleScore = "0";
                }
                // For example, boxes "3", "" and "4.5" give a total of 7.5.
                total_simple_val =total_simple_val +Convert.ToDouble(simpleScore);
            }
            _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
            cs.Execsql(cs.Return_Conn(), "update t_score set score_simple=" + total_simple_val + " where id=" + id);
            cs.Dispose();
            // Confirms completion to the grader and closes the window.
            Response.Write("<script language=javascript>alert('阅卷完成！');window.close();</SCRIPT>");
        }
    }
}
