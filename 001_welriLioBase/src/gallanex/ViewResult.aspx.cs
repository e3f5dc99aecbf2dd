/*
 * Renders a read-only review of a finished exam and saves the same HTML to a file. On the first
 * request, Page_Load reads question ids and the user's answers from session arrays, one pair per
 * question type. For each type present, it queries that type's table in the session's order and
 * writes every question with its options, the correct answer, the user's answer, a reference
 * explanation and an error-report link into one StringBuilder. The result fills lalTestText and is
 * also written, with a title and style block, to html_Db/<admin_name>.htm. Button1_Click later
 * opens that file, so it depends on Page_Load having run first for the same admin_name.
 */
using System;
using System.Text;
using System.Data;
namespace gallanex
{
	/// <summary>
	/// All input comes from Session and the query string. Session["admin_name"], ["dbname"],
	/// ["paperbh"] and ["showpapername"] must be set before this page loads, because each is read
	/// with ToString and a missing key throws NullReferenceException.
	/// </summary>
	public class ViewResult : System.Web.UI.Page
	{
        /// <summary>
        /// Control fields matched by name to server controls in the page markup. Page_Load fills
        /// show_km_name and lalTestText and shows or hides Button1, Submit_ok and close_ok.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl show_km_name;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lalTestText;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit_ok;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit close_ok;
        protected global::System.Web.UI.WebControls.TextBox TextBox_html;
		protected void Page_Load(object sender, EventArgs e)
		{
            // The whole review is built only on the first GET. A postback, such as Button1's
            // click, skips it and reuses the file this branch already wrote.
            if (!IsPostBack)
            {
                string paperyear = Request["time"].ToString();
                // When the page is opened from the exam history, the submit button is swapped for
                // a close button. Every other caller keeps the default visibility from the markup.
                if (Request["From"] == "VIEW_MY_HISTORY_EXAM")
                {
                    Submit_ok.Visible = false;
                    close_ok.Visible = true;
                }
                _welriLio.Class_welriLio cs = new _welriLio.Class_welriLio();
                // admin_name names the output file and is passed to the error-report links. dbname
                // selects the connection and system settings. km, trimmed, is the t_style class
                // used to pick the section headings.
                string admin_name = Session["admin_name"].ToString();
                string dbname = Session["dbname"].ToString();
                string km = Session["paperbh"].ToString().Trim();
                show_km_name.InnerText = Session["showpapername"].ToString();
                // Return_Conn returns the sentinel "NODB" when dbname has no connection string.
                // The page then alerts, steps the browser back, and Response.End stops the request
                // before a connection is built from that sentinel.
                if (cs.Return_Conn(dbname) == "NODB")
                {
                    Response.Write("<script>alert('题库不存在！')</script>");
                    Response.Write("<script> window.history.go(-1)</script>"); Response.End();
                }
                // This one connection is shared by every query below, including the per-question
                // option queries in the cloze and reading sections. It is released only in the
                // cleanup block at the end.
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(cs.Return_Conn(dbname));
                conn.Open();

                string usertype = cs.GetUserType();
                string adminkk0026 = cs.GetSysSet("EXAM0026", dbname);
                // System setting EXAM0026 set to "0" hides Button1, the export of the saved file,
                // for the user type "用户". Any other user type keeps the button.
                if (adminkk0026 == "0")
                {
                    if (usertype == "用户") { Button1.Visible = false; }
                }
                string adminkk0027 = cs.GetSysSet("EXAM0027", dbname);
                // EXAM0027 set to "0" stops the user type "用户" from seeing the review at all. It
                // alerts, closes the window, and Response.End ends the request, so none of the
                // HTML below is built or saved.
                if (adminkk0027 == "0")
                {
                    if (usertype == "用户")
                    {
                        Response.Write("<script language=javascript>alert('设置了不能查看试卷详情！');window.close();</SCRIPT>");
                        Response.End();
                    }
                }

                // ds receives one table per question type (_truefalse, _dan, _multi, _fill,
                // _cloze, _read, _simple) plus the two option tables reused across loop
                // iterations.
                DataSet ds = new DataSet();

                // The same variable is reassigned for every query below, so it holds only the last
                // adapter built when cleanup runs.
                System.Data.OleDb.OleDbDataAdapter myDataAdapter = null;
                string sqlstr = "";

                DataSet ds_style = new DataSet();
                // Takes at most six heading rows, either for this paper's class or the shared
                // class '-1'. Sorting by cint(class) descending puts a paper-specific class (any
                // value above -1) ahead of the shared rows, then sort orders within a class.
                // Rows[0] through Rows[5] become the headings for true/false, single, multi, fill,
                // reading and simple sections in that order. A section that is present needs its
                // row to exist, or the index throws.
                sqlstr = "select top 6 * from t_style where class=? or class='-1' order by cint(class) desc,sort asc";
                myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                // OleDb binds ? placeholders by position, so only the order of added parameters
                // matters; the "@class" name is not used for matching.
                myDataAdapter.SelectCommand.Parameters.AddWithValue("@class", km);
                myDataAdapter.Fill(ds_style, "t_style");

                // Sections are appended in a fixed order: true/false, single choice, multiple
                // choice, fill-in, cloze, reading, short answer. The on-screen numbering restarts
                // at 1 in each section.
                StringBuilder sb = new StringBuilder(1000);

                //生成HTML文件
                string[] save_truefalse_id = (string[])Session["save_truefalse_id"];//题号
                // This array is parallel to save_truefalse_id: answer k belongs to id k, and,
                // after the ordered query, to row k as well.
                string[] result_truefalse_user = (string[])Session["result_truefalse_User"];//用户的答案
                // A type with no id array in session is skipped entirely, heading included.
                if (save_truefalse_id != null)
                {
                    StringBuilder sbIDS = new StringBuilder();
                    string ids = "";
                    string ids_tm = "";
                    if (save_truefalse_id != null)
                    {
                        for (int i = 0; i < save_truefalse_id.Length; i++)
                        {
                            // Each id is parsed and re-formatted as an integer before it is joined
                            // into the IN list. A non-numeric id throws FormatException here.
                            sbIDS.Append(int.Parse(save_truefalse_id[i]) + ",");
                            // ReturnOrderValue turns each id into the token placed in ids_tm. The
                            // ORDER BY below searches for these tokens to restore the session's
                            // order.
                            string ss = cs.ReturnOrderValue(save_truefalse_id[i].ToString());
                            ids_tm += ss + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得判断题题号");
                    }
                    // Drops the trailing comma from both lists, e.g. "5,12," becomes "5,12". The
                    // id array must be non-empty, because an empty builder makes the length
                    // argument -1 and Substring throws.
                    ids = sbIDS.ToString().Substring(0, sbIDS.Length - 1);
                    ids_tm = ids_tm.ToString().Substring(0, ids_tm.Length - 1);
                    // The IN list returns rows in arbitrary order, so ORDER BY ranks each row by
                    // instr, the position of its id in ids_tm. The id is padded to three digits
                    // for the search: 7 becomes "007", 42 becomes "042", and 123 stays "123". If
                    // ids_tm were "042,007,123", positions 1, 5 and 9 would return ids 42, 7, 123,
                    // matching the session order.
                    sqlstr = "select  * from question_TrueFalse where id in(" + ids.ToString() + ")  order by instr(" + '"' + ids_tm.ToString() + '"' + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";
                    myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                    myDataAdapter.Fill(ds, "_truefalse");
                    // Opens the section table. The heading text is concatenated from the first
                    // t_style row, outside the format arguments.
                    sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    sb.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">" + ds_style.Tables["t_style"].Rows[0]["Explain"].ToString() + "</font></b></td></tr>");
                    // Row i is paired with session answer i. This assumes the query returned
                    // exactly one row per id, in session order. Repeated ids collapse in IN and
                    // leave fewer rows than the loop expects.
                    for (int i = 0; i < save_truefalse_id.Length; i++)
                    {
                        StringBuilder sb_Temp = new StringBuilder(1000);
                        sb_Temp.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");
                        // Question text is stored encrypted and is decrypted with the key string
                        // passed to cs.Decrypt before display. The visible number is i + 1, so the
                        // first question shows as 1.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", (i + 1), cs.Decrypt(ds.Tables["_truefalse"].Rows[i]["question"].ToString(), "CHANGEME"));
                        // The √/× radios are written unchecked. The user's choice appears only as
                        // text in the answer row below.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\" name=\"truefalse{0}\" value=\"Y\">{1}</td></tr>", i, "√");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"truefalse{0}\" value=\"N\">{1}</td></tr>", i, "×");
                        // The answer row shows the stored correct answer and the user's answer
                        // through Server.HtmlEncode. ShowDialog receives the question id, the type
                        // name, dbname and admin_name; the last three are wrapped in single quotes
                        // so the script sees string literals.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;正确答案：{0}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：{1}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<A href=javascript:ShowDialog({2},{3},{4},{5});>我要纠错</a> </td></tr>", ds.Tables["_truefalse"].Rows[i]["answer"], Server.HtmlEncode(result_truefalse_user[i]), ds.Tables["_truefalse"].Rows[i]["id"].ToString(), "'truefalse'", "'" + dbname + "'", "'" + admin_name + "'");
                        // The reference explanation is inserted as stored, without encoding.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", ds.Tables["_truefalse"].Rows[i]["reason"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        sb_Temp.AppendFormat("</table>");
                        // Each question is built in its own table in sb_Temp and then appended, so
                        // a question's markup is added whole to the section.
                        sb.Append(sb_Temp);
                    }
                }

                string[] save_single_id = (string[])Session["save_single_id"];//题号
                // Single-choice answers are parallel to save_single_id, index for index, just like
                // the true/false arrays.
                string[] result_dan_user = (string[])Session["result_dan_User"];//用户的答案

                // Same id-list, ordering and row-pairing rules as the true/false section. Rows go
                // into _dan and the heading comes from t_style Rows[1].
                if (save_single_id != null)
                {
                    StringBuilder sbIDS = new StringBuilder();
                    string ids = "";
                    string ids_tm = "";
                    if (save_single_id != null)
                    {
                        for (int i = 0; i < save_single_id.Length; i++)
                        {
                            sbIDS.Append(int.Parse(save_single_id[i]) + ",");
                            string ss = cs.ReturnOrderValue(save_single_id[i].ToString());
                            ids_tm += ss + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得单选题题号");
                    }
                    ids = sbIDS.ToString().Substring(0, sbIDS.Length - 1);
                    ids_tm = ids_tm.ToString().Substring(0, ids_tm.Length - 1);
                    sqlstr = "select  * from question_single where id in(" + ids.ToString() + ")  order by instr(" + '"' + ids_tm.ToString() + '"' + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";
                    myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                    myDataAdapter.Fill(ds, "_dan");
                    sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    sb.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">" + ds_style.Tables["t_style"].Rows[1]["Explain"].ToString() + "</font></b></td></tr>");
                    for (int i = 0; i < save_single_id.Length; i++)
                    {
                        StringBuilder sb_Temp = new StringBuilder(1000);
                        sb_Temp.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", (i + 1), cs.Decrypt(ds.Tables["_dan"].Rows[i]["question"].ToString(), "CHANGEME"));
                        // Options A to D are always rendered, and all radios of one question share
                        // the name Dan{i}.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\" name=\"Dan{0}\" value=\"A\">A、{1}</td></tr>", i, ds.Tables["_dan"].Rows[i]["a"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\" value=\"B\">B、{1}</td></tr>", i, ds.Tables["_dan"].Rows[i]["b"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"C\">C、{1}</td></tr>", i, ds.Tables["_dan"].Rows[i]["c"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"D\">D、{1}</td></tr>", i, ds.Tables["_dan"].Rows[i]["d"]);
                        // Options E and F are optional. Each is shown only when its column is
                        // non-blank after trimming, so a question can show four, five or six
                        // choices.
                        if (ds.Tables["_dan"].Rows[i]["e"].ToString().Trim() != "")
                        {
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"E\">E、{1}</td></tr>", i, ds.Tables["_dan"].Rows[i]["e"]);
                        }
                        if (ds.Tables["_dan"].Rows[i]["f"].ToString().Trim() != "")
                        {
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"F\">F、{1}</td></tr>", i, ds.Tables["_dan"].Rows[i]["f"]);
                        }
                        // The type name 'single' tells ShowDialog which table the reported id
                        // belongs to.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;正确答案：{0}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：{1}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<A href=javascript:ShowDialog({2},{3},{4},{5});>我要纠错</a> </td></tr>", ds.Tables["_dan"].Rows[i]["answer"], Server.HtmlEncode(result_dan_user[i]), ds.Tables["_dan"].Rows[i]["id"].ToString(), "'single'", "'" + dbname + "'", "'" + admin_name + "'");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", ds.Tables["_dan"].Rows[i]["reason"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        sb_Temp.AppendFormat("</table>");
                        sb.Append(sb_Temp);
                    }
                }

                string[] save_multi_id = (string[])Session["save_multi_id"];//题号
                // Multiple-choice answers are parallel to save_multi_id, index for index.
                string[] result_multi_user = (string[])Session["result_multi_User"];//用户的答案

                // Same pattern as the single-choice section, but rows go into _multi, the heading
                // uses Rows[2], and options are checkboxes because more than one may be chosen.
                if (save_multi_id != null)
                {
                    StringBuilder sbIDS = new StringBuilder();
                    string ids = "";
                    string ids_tm = "";
                    if (save_multi_id != null)
                    {
                        for (int i = 0; i < save_multi_id.Length; i++)
                        {
                            sbIDS.Append(int.Parse(save_multi_id[i]) + ",");
                            string ss = cs.ReturnOrderValue(save_multi_id[i].ToString());
                            ids_tm += ss + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得多选题题号");
                    }
                    ids = sbIDS.ToString().Substring(0, sbIDS.Length - 1);
                    ids_tm = ids_tm.ToString().Substring(0, ids_tm.Length - 1);
                    sqlstr = "select  * from question_multi where id in(" + ids.ToString() + ")  order by instr(" + '"' + ids_tm.ToString() + '"' + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";
                    myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                    myDataAdapter.Fill(ds, "_multi");
                    sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    sb.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">" + ds_style.Tables["t_style"].Rows[2]["Explain"].ToString() + "</font></b></td></tr>");
                    for (int i = 0; i < save_multi_id.Length; i++)
                    {
                        StringBuilder sb_Temp = new StringBuilder(1000);
                        sb_Temp.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", (i + 1), cs.Decrypt(ds.Tables["_multi"].Rows[i]["question"].ToString(), "CHANGEME"));
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\" name=\"multi{0}\" value=\"A\">A、{1}</td></tr>", i, ds.Tables["_multi"].Rows[i]["a"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\" value=\"B\">B、{1}</td></tr>", i, ds.Tables["_multi"].Rows[i]["b"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"C\">C、{1}</td></tr>", i, ds.Tables["_multi"].Rows[i]["c"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"D\">D、{1}</td></tr>", i, ds.Tables["_multi"].Rows[i]["d"]);
                        // As in the single-choice section, E and F appear only when non-blank.
                        if (ds.Tables["_multi"].Rows[i]["e"].ToString().Trim() != "")
                        {
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"E\">E、{1}</td></tr>", i, ds.Tables["_multi"].Rows[i]["e"]);
                        }
                        if (ds.Tables["_multi"].Rows[i]["f"].ToString().Trim() != "")
                        {
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"F\">F、{1}</td></tr>", i, ds.Tables["_multi"].Rows[i]["f"]);
                        }
                        // The user's answer is shown as one encoded string. Several chosen letters
                        // are displayed exactly as they were stored in the session array.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;正确答案：{0}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：{1}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<A href=javascript:ShowDialog({2},{3},{4},{5});>我要纠错</a> </td></tr>", ds.Tables["_multi"].Rows[i]["answer"], Server.HtmlEncode(result_multi_user[i]), ds.Tables["_multi"].Rows[i]["id"].ToString(), "'multi'", "'" + dbname + "'", "'" + admin_name + "'");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", ds.Tables["_multi"].Rows[i]["reason"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        sb_Temp.AppendFormat("</table>");
                        sb.Append(sb_Temp);
                    }
                }

                string[] save_fill_id = (string[])Session["save_fill_id"];//题号
                // Fill-in answers are parallel to save_fill_id, index for index.
                string[] result_fill_user = (string[])Session["result_fill_User"];//用户的答案

                // The fill-in section puts its blanks inside the question text and has no option
                // rows. The heading uses Rows[3].
                if (save_fill_id != null)
                {
                    StringBuilder sbIDS = new StringBuilder();
                    string ids = "";
                    string ids_tm = "";

                    if (save_fill_id != null)
                    {
                        for (int i = 0; i < save_fill_id.Length; i++)
                        {
                            sbIDS.Append(int.Parse(save_fill_id[i]) + ",");
                            string ss = cs.ReturnOrderValue(save_fill_id[i].ToString());
                            ids_tm += ss + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得填空题题号");
                    }
                    ids = sbIDS.ToString().Substring(0, sbIDS.Length - 1);
                    ids_tm = ids_tm.ToString().Substring(0, ids_tm.Length - 1);
                    sqlstr = "select  * from question_fill where id in(" + ids.ToString() + ")  order by instr(" + '"' + ids_tm.ToString() + '"' + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";
                    myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                    myDataAdapter.Fill(ds, "_fill");
                    sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    sb.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">" + ds_style.Tables["t_style"].Rows[3]["Explain"].ToString() + "</font></b></td></tr>");
                    for (int i = 0; i < save_fill_id.Length; i++)
                    {
                        StringBuilder sb_Temp = new StringBuilder(1000);
                        sb_Temp.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");
                        // After decryption, every "111" marker in the question becomes a text
                        // input named fill{i}. Its class css is styled in the saved file as a
                        // bottom-border blank.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", (i + 1), cs.Decrypt(ds.Tables["_fill"].Rows[i]["question"].ToString(), "CHANGEME").Replace("111", "<input type=text class=css name=fill" + i.ToString() + "  size=15>"));
                        // Both the correct and the user's fill-in answers pass through cs.tohtml,
                        // unlike the other types, which use Server.HtmlEncode on the user's answer
                        // only.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;正确答案：{0}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：{1}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<A href=javascript:ShowDialog({2},{3},{4},{5});>我要纠错</a> </td></tr>", cs.tohtml(ds.Tables["_fill"].Rows[i]["answer"].ToString()), cs.tohtml(result_fill_user[i]), ds.Tables["_fill"].Rows[i]["id"].ToString(), "'fill'", "'" + dbname + "'", "'" + admin_name + "'");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", ds.Tables["_fill"].Rows[i]["reason"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        sb_Temp.AppendFormat("</table>");
                        sb.Append(sb_Temp);
                    }
                }

                string[] save_cloze_id = (string[])Session["save_cloze_id"];//题号
                // Cloze answers are two-dimensional: [i, j] is the user's answer for sub-item j of
                // cloze question i.
                string[,] result_cloze_user = (string[,])Session["result_cloze_User"];//用户的答案
                // Each cloze passage has sub-items stored in question_clozeOption, linked by the
                // passage row's optionid.
                if (save_cloze_id != null)
                {
                    StringBuilder sbIDS = new StringBuilder();
                    string ids = "";
                    string ids_tm = "";
                    if (save_cloze_id != null)
                    {
                        for (int i = 0; i < save_cloze_id.Length; i++)
                        {
                            sbIDS.Append(int.Parse(save_cloze_id[i]) + ",");
                            string ss = cs.ReturnOrderValue(save_cloze_id[i].ToString());
                            ids_tm += ss + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得完形填空题题号");
                    }
                    ids = sbIDS.ToString().Substring(0, sbIDS.Length - 1);
                    ids_tm = ids_tm.ToString().Substring(0, ids_tm.Length - 1);
                    sqlstr = "select  * from question_cloze where id in(" + ids.ToString() + ")  order by instr(" + '"' + ids_tm.ToString() + '"' + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";
                    myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                    myDataAdapter.Fill(ds, "_cloze");
                    sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    // The cloze heading is fixed text and uses no t_style row. That is why the
                    // reading section takes Rows[4] and short answer takes Rows[5].
                    sb.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">完形填空题</font></b></td></tr>");
                    for (int i = 0; i < save_cloze_id.Length; i++)
                    {
                        // optionid links this passage to its sub-item rows and is parsed as an
                        // integer before it is placed in the sub-item query.
                        string ssid = ds.Tables["_cloze"].Rows[i]["optionid"].ToString();
                        StringBuilder sb_Temp = new StringBuilder(1000);
                        sb_Temp.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", (i + 1), cs.Decrypt(ds.Tables["_cloze"].Rows[i]["question"].ToString(), "CHANGEME"));
                        sqlstr = "select  * from question_clozeOption where optionid=" + int.Parse(ssid) + " order by id asc";
                        myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                        // Fill appends to an existing table of the same name, so this table grows
                        // with every passage unless it is cleared after use.
                        myDataAdapter.Fill(ds, "_question_clozeOption");
                        for (int j = 0; j < ds.Tables["_question_clozeOption"].Rows.Count; j++)
                        {
                            // Sub-items are numbered question.item, e.g. "2.3" for the third
                            // sub-item of the second passage.
                            sb_Temp.AppendFormat(
"<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEG\" height=\"20\">&nbsp;&nbsp;&nbsp;&nbsp;<b>{0}</b></td></tr>", Convert.ToString(i + 1) + '.' + Convert.ToString(j + 1));
                            sb_Temp.AppendFormat(
"<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\" name=\"ReadOption{0}{1}\" value=\"A\">A、{2}</td></tr>", i, j, ds.Tables["_question_clozeOption"].Rows[j]["a"]);
                            sb_Temp.AppendFormat(
"<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"ReadOption{0}{1}\" value=\"B\">B、{2}</td></tr>", i, j, ds.Tables["_question_clozeOption"].Rows[j]["b"]);
                            sb_Temp.AppendFormat(
"<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"ReadOption{0}{1}\"  value=\"C\">C、{2}</td></tr>", i, j, ds.Tables["_question_clozeOption"].Rows[j]["c"]);
                            sb_Temp.AppendFormat(
"<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"ReadOption{0}{1}\"  value=\"D\">D、{2}</td></tr>", i, j, ds.Tables["_question_clozeOption"].Rows[j]["d"]);
                            // The second dimension of result_cloze_user must be at least this
                            // passage's sub-item count, or indexing [i, j] throws.
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;正确答案：{0}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：{1}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<A href=javascript:ShowDialog({2},{3},{4},{5});>我要纠错</a> </td></tr>", ds.Tables["_question_clozeOption"].Rows[j]["answer"], Server.HtmlEncode(result_cloze_user[i, j]), ds.Tables["_question_clozeOption"].Rows[j]["id"].ToString(), "'clozeOption'", "'" + dbname + "'", "'" + admin_name + "'");
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", ds.Tables["_question_clozeOption"].Rows[j]["reason"]);
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        }
                        // Clearing after each passage keeps j aligned with this passage's rows
                        // only. Without it, the next Fill would add its rows after the earlier
                        // ones and the loop would render previous sub-items again.
                        ds.Tables["_question_clozeOption"].Clear();
                        sb_Temp.AppendFormat("</table>");
                        sb.Append(sb_Temp);
                    }
                }

                string[] save_read_id = (string[])Session["save_read_id"];//题号
                // Reading answers are two-dimensional in the same way as cloze: [passage,
                // sub-question].
                string[,] result_read_user = (string[,])Session["result_read_User"];//用户的答案
                // Reading passages follow the cloze structure, with sub-questions in
                // question_ReadOption, and use Rows[4] for the heading.
                if (save_read_id != null)
                {
                    StringBuilder sbIDS = new StringBuilder();
                    string ids = "";
                    string ids_tm = "";
                    if (save_read_id != null)
                    {
                        for (int i = 0; i < save_read_id.Length; i++)
                        {
                            sbIDS.Append(int.Parse(save_read_id[i]) + ",");
                            string ss = cs.ReturnOrderValue(save_read_id[i].ToString());
                            ids_tm += ss + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得阅读理解题题号");
                    }
                    ids = sbIDS.ToString().Substring(0, sbIDS.Length - 1);
                    ids_tm = ids_tm.ToString().Substring(0, ids_tm.Length - 1);
                    sqlstr = "select  * from question_read where id in(" + ids.ToString() + ")  order by instr(" + '"' + ids_tm.ToString() + '"' + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";
                    myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                    myDataAdapter.Fill(ds, "_read");
                    sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    sb.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">" + ds_style.Tables["t_style"].Rows[4]["Explain"].ToString() + "</font></b></td></tr>");
                    for (int i = 0; i < save_read_id.Length; i++)
                    {
                        string ssid = ds.Tables["_read"].Rows[i]["optionid"].ToString();
                        StringBuilder sb_Temp = new StringBuilder(1000);
                        sb_Temp.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");
                        // The passage is decrypted first and then passed through cs.HtmlCode. The
                        // true/false, single, multi, fill and cloze questions are only decrypted.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", (i + 1), cs.HtmlCode(cs.Decrypt(ds.Tables["_read"].Rows[i]["question"].ToString(), "CHANGEME")));
                        sqlstr = "select  * from question_ReadOption where optionid=" + int.Parse(ssid) + " order by id asc";
                        myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                        myDataAdapter.Fill(ds, "_question_ReadOption");
                        for (int j = 0; j < ds.Tables["_question_ReadOption"].Rows.Count; j++)
                        {
                            // Each sub-question has its own encrypted text, decrypted here and
                            // numbered passage.item.
                            sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEG\" height=\"20\">&nbsp;&nbsp;&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", Convert.ToString(i + 1) + '.' + Convert.ToString(j + 1), cs.Decrypt(ds.Tables["_question_ReadOption"].Rows[j]["question"].ToString(), "CHANGEME"));
                            sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\" name=\"ReadOption{0}{1}\" value=\"A\">A、{2}</td></tr>", i, j, ds.Tables["_question_ReadOption"].Rows[j]["a"]);
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\" value=\"B\">B、{2}</td></tr>", i, j, ds.Tables["_question_ReadOption"].Rows[j]["b"]);
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"C\">C、{2}</td></tr>", i, j, ds.Tables["_question_ReadOption"].Rows[j]["c"]);
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"D\">D、{2}</td></tr>", i, j, ds.Tables["_question_ReadOption"].Rows[j]["d"]);
                            // As in the other choice types, E and F appear only when their columns
                            // are non-blank.
                            if (ds.Tables["_question_ReadOption"].Rows[j]["e"].ToString().Trim() != "")
                            {
                                sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"E\">E、{2}</td></tr>", i, j, ds.Tables["_question_ReadOption"].Rows[j]["e"]);
                            }
                            if (ds.Tables["_question_ReadOption"].Rows[j]["f"].ToString().Trim() != "")
                            {
                                sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"F\">F、{2}</td></tr>", i, j, ds.Tables["_question_ReadOption"].Rows[j]["f"]);
                            }
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;正确答案：{0}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;你的答案：{1}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<A href=javascript:ShowDialog({2},{3},{4},{5});>我要纠错</a> </td></tr>", ds.Tables["_question_ReadOption"].Rows[j]["answer"], Server.HtmlEncode(result_read_user[i, j]), ds.Tables["_question_ReadOption"].Rows[j]["id"].ToString(), "'ReadOption'", "'" + dbname + "'", "'" + admin_name + "'");
                            // Sub-question explanations go through cs.HtmlCode, whereas the
                            // earlier sections insert reason as stored.
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", cs.HtmlCode(ds.Tables["_question_ReadOption"].Rows[j]["reason"].ToString()));
                            sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        }
                        // Cleared for the same reason as the cloze option table: the next
                        // passage's Fill must start from an empty table.
                        ds.Tables["_question_ReadOption"].Clear();
                        // After all sub-questions, the passage's own overall explanation is shown
                        // from row i of _read.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEi\" >&nbsp;&nbsp;<b>总体解析：{0}</b></td></tr>", cs.HtmlCode(ds.Tables["_read"].Rows[i]["reason"].ToString()));
                        // Reading tables end with a <br>, which spaces passages further apart than
                        // other question tables.
                        sb_Temp.AppendFormat("</table><br>");
                        sb.Append(sb_Temp);
                    }
                }

                string[] save_simple_id = (string[])Session["save_simple_id"];//题号
                // Short-answer answers are parallel to save_simple_id, index for index.
                string[] result_simple_user= (string[])Session["result_simple_User"];//用户的答案
                // Same id-list and ordering pattern. The heading uses the last t_style row,
                // Rows[5], so this section needs all six heading rows to exist.
                if (save_simple_id != null)
                {
                    StringBuilder sbIDS = new StringBuilder();
                    string ids = "";
                    string ids_tm = "";
                    if (save_simple_id != null)
                    {
                        for (int i = 0; i < save_simple_id.Length; i++)
                        {
                            sbIDS.Append(int.Parse(save_simple_id[i]) + ",");
                            string ss = cs.ReturnOrderValue(save_simple_id[i].ToString());
                            ids_tm += ss + ",";
                        }
                    }
                    else
                    {
                        Response.Write("没有取得简答题题号");
                    }
                    ids = sbIDS.ToString().Substring(0, sbIDS.Length - 1);
                    ids_tm = ids_tm.ToString().Substring(0, ids_tm.Length - 1);

                    sqlstr = "select  * from question_simple where id in(" + ids.ToString() + ")  order by instr(" + '"' + ids_tm.ToString() + '"' + ", iif(id<=9,'00'+cstr(id),iif(id<=99 and id>9,'0'+cstr(id),cstr(id)) ) )";

                    myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlstr, conn);
                    myDataAdapter.Fill(ds, "_simple");
                    sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");
                    sb.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">" + ds_style.Tables["t_style"].Rows[5]["Explain"].ToString() + "</font></b></td></tr>");
                    for (int i = 0; i < save_simple_id.Length; i++)
                    {
                        StringBuilder sb_Temp = new StringBuilder(1000);
                        sb_Temp.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");
                        // Question text is decrypted and then passed through cs.HtmlCode, as in
                        // the reading section.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", (i + 1), cs.HtmlCode(cs.Decrypt(ds.Tables["_simple"].Rows[i]["question"].ToString(), "CHANGEME")));
                        // The correct answer is shown through cs.HtmlCode. The user's answer is
                        // HtmlEncoded into a textarea, so its text stays inside the textarea
                        // rather than being parsed as markup.
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>正确答案：</b><br>&nbsp;&nbsp;&nbsp;&nbsp;{0}<br>&nbsp;&nbsp;&nbsp;&nbsp;<b>你的答案：</b><br>&nbsp;&nbsp;&nbsp;&nbsp;<textarea cols=\"80\" rows=\"6\" >{1}</textarea><br>&nbsp;&nbsp;&nbsp;&nbsp;<A href=javascript:ShowDialog({2},{3},{4},{5});>我要纠错</a> </td></tr>", cs.HtmlCode(ds.Tables["_simple"].Rows[i]["answer"].ToString()), Server.HtmlEncode(result_simple_user[i].ToString()), ds.Tables["_simple"].Rows[i]["id"].ToString(), "'simple'", "'" + dbname + "'", "'" + admin_name + "'");
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<b>参考解析：</b>{0}</td></tr>", ds.Tables["_simple"].Rows[i]["reason"]);
                        sb_Temp.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;</td></tr>");
                        sb_Temp.AppendFormat("</table>");
                        sb.Append(sb_Temp);
                    }
                }
                // The combined sections are shown on the page exactly as they will be saved, apart
                // from the changes made to the file text below.
                lalTestText.InnerHtml = sb.ToString();
                // One file per admin_name. It is rewritten on every first load, so it always holds
                // the most recently viewed review for that name.
                string filenameTm = "html_Db/" + Session["admin_name"].ToString() + ".htm";
                System.Text.Encoding code = System.Text.Encoding.GetEncoding("utf-8");//不加utf-8会不能写入中文
                System.IO.StreamWriter SW = null;
                string text = "";//文件内容
                try
                {
                    // The style block carries the .css rule used by the fill-in blanks, so the
                    // saved file renders them the same way as the page.
                    text += "<style TYPE='text/css'> #floater { position: absolute; left: 400;top: 20; width: 120;visibility:visible;z-index: 10;} .css  {    border:0;border-bottom:1  solid  black;background:transparent  }  </style>";
                    // The paper name serves as both the document title and a centered heading
                    // above the sections.
                    text += "<title>" + show_km_name.InnerText.ToString() + "</title><div align=center><br><br>" + show_km_name.InnerText.ToString() + "<br><br>" + sb.ToString();
                    // In the saved copy, every error-report link label is replaced by a newline,
                    // so the ShowDialog anchors show no clickable text.
                    text = text.Replace("我要纠错", "\n");
                    // The file lives in the html_Db subfolder, so image paths written as
                    // src=Uploads/ are rewritten one level up. Only that exact unquoted form is
                    // changed.
                    text = text.Replace("src=Uploads/", "src=../Uploads/");
                    // Server.MapPath resolves html_Db relative to this page's folder on the
                    // server.
                    SW = new System.IO.StreamWriter(Server.MapPath(filenameTm), false, code);//false不追加添加(追加绝对不正确)
                    SW.Write(text);//写入
                    SW.Flush();//释放缓存 
                }
                catch (Exception ex)
                {
                    // Write errors propagate to the caller. The finally block still closes the
                    // writer first.
                    throw ex;
                }
                finally
                {
                    // SW stays null when the StreamWriter constructor fails, e.g. if the folder is
                    // missing, so there is nothing to close.
                    if (SW != null)
                    {
                        SW.Close();
                    }
                }
                 
                try
                {
                    // Releases the data objects and the shared connection. Any failure here is
                    // ignored so that the already-built page is still sent.
                    ds.Dispose();
                    ds_style.Dispose();
                    myDataAdapter.Dispose();
                    conn.Dispose();
                    cs.Dispose();
                }
                catch
                {
                }
            }
			
		}
        /// <summary>
        /// Opens the file Page_Load saved for the current admin_name, using a path relative to this
        /// page, then closes the current window. If Page_Load never wrote the file, the new window
        /// has nothing to show.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string file_url_db = "html_Db/" + Session["admin_name"].ToString() + ".htm";
            string jsString1 = "<script language=JavaScript>window.open('" + file_url_db + "');window.close();</script>";
            // The script is registered under the key "New" for this page type. Registering the
            // same key and type again in one request adds nothing.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "New", jsString1);
        }
        protected void Button2_Click(object sender, EventArgs e)
        {

        }
	}
}
