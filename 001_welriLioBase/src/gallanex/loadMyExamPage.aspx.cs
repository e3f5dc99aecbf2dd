/*
 * Runs on every request to reload a finished exam for viewing: it reads one T_Score row chosen by
 * the query-string id, copies that row's subject, paper and per-question-type data into session
 * state, and then redirects to ViewResult.aspx. Load_Data does all of this, and Page_Load only
 * calls it. The session keys are the only hand-off to the result page. For each question type, the
 * stored id list and the user's answer list are split into arrays through the Class_welriLio
 * helpers.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;
namespace gallanex
{
    public  partial class LoadMyExamPage : System.Web.UI.Page
    {
        /// <summary>
        /// Opens its own OleDb connection from fs.Return_Conn(). The connection, data set and
        /// adapter are disposed only when every step before the redirect succeeds.
        /// </summary>
        private  void Load_Data() 
        {

            _welriLio.Class_welriLio fs = new Class_welriLio();
            OleDbConnection oleDbcon = new System.Data.OleDb.OleDbConnection(fs.Return_Conn());
                        oleDbcon.Open();
            
            DataSet dset3 = new DataSet();
            string strsql1;

            // Parsing and reformatting means only an integer's text is joined into the SQL. A
            // missing or non-numeric id throws here, before any query runs.
            string id = int.Parse(Request["id"]).ToString();
            strsql1 = "  SELECT * from T_Score  where  id=" + id;
            // For the user type given by this literal, the query also requires that bh matches the
            // logged-in name, so such users can load only their own records. Doubling single
            // quotes keeps the name inside the SQL string literal.
            if (fs.GetUserType() == "用户")
                strsql1 = strsql1 + " and bh = '" + Session["admin_name"].ToString().Replace("'", "''") + "'";
            OleDbDataAdapter cmd2 = new OleDbDataAdapter(strsql1, oleDbcon);
            dset3.Clear();
            cmd2.Fill(dset3, "t_score");

            // Rows[0] throws IndexOutOfRangeException when no row matches, for example when a
            // restricted user asks for someone else's id.
            Session["dbname"]=dset3.Tables["t_score"].Rows[0]["dbname"].ToString();
            Session["paperbh"]=dset3.Tables["t_score"].Rows[0]["paperbh"].ToString();
            // Builds the display title from the subject name, five spaces and the paper name. iif
            // turns a null paper name into an empty string so that the concatenation is not null.
            Session["showpapername"] =fs.SearchID(fs.Return_Conn(), "select b.name+'     '+iif(a.papername is null,'',a.papername)  from t_score as a left join T_subject as b on a.dbname=b.dbname where a.id=" + id);

            // The id-list keys are cleared first, so a question type that is empty in this record
            // leaves null rather than arrays from an earlier load.
            Session["save_truefalse_id"] = null;
            Session["save_single_id"] = null;
            Session["save_multi_id"] = null;
            Session["save_fill_id"] = null;
            Session["save_cloze_id"] = null;
            Session["save_read_id"] = null;
            Session["save_simple_id"] = null;
            //判断
            string str_truefalse_id = dset3.Tables["t_score"].Rows[0]["truefalse_id"].ToString();
                // An empty id column means the paper had no questions of this type, and that
                // section is skipped.
                if (str_truefalse_id.Length > 0)
            {
                // Drops the last character before splitting. For example, a 6-character stored
                // value is split as its first 5 characters.
                str_truefalse_id = str_truefalse_id.Substring(0, str_truefalse_id.Length - 1);
                string[] save_truefalse_id = fs.StringToList(str_truefalse_id);
                Session["save_truefalse_id"] = save_truefalse_id;
                string str_truefalse_User = dset3.Tables["t_score"].Rows[0]["truefalse_User"].ToString();
                // The answer column is trimmed the same way. If it is empty while the id column is
                // not, Substring gets length -1 and throws.
                str_truefalse_User = str_truefalse_User.Substring(0, str_truefalse_User.Length - 1);
                string[] result_truefalse_User = fs.StringToList(str_truefalse_User);
                Session["result_truefalse_User"] = result_truefalse_User;
            }
            //单选
            string str_single_id = dset3.Tables["t_score"].Rows[0]["single_id"].ToString();
            if (str_single_id.Length > 0)
            {
                str_single_id = str_single_id.Substring(0, str_single_id.Length - 1);
                string[] save_single_id = fs.StringToList(str_single_id);
                Session["save_single_id"] = save_single_id;
                string result_dan_User1 = dset3.Tables["t_score"].Rows[0]["single_User"].ToString();
                result_dan_User1 = result_dan_User1.Substring(0, result_dan_User1.Length - 1);
                string[] result_dan_User = fs.StringToList(result_dan_User1);
                Session["result_dan_User"] = result_dan_User;
            }
            //多选
            string str_multi_id = dset3.Tables["t_score"].Rows[0]["multi_id"].ToString();
            if (str_multi_id.Length > 0)
            {
                str_multi_id = str_multi_id.Substring(0, str_multi_id.Length - 1);
                string[] save_multi_id = fs.StringToList(str_multi_id);
                Session["save_multi_id"] = save_multi_id;
                string result_multi_User1 = dset3.Tables["t_score"].Rows[0]["multi_User"].ToString();
                result_multi_User1 = result_multi_User1.Substring(0, result_multi_User1.Length - 1);
                // Multiple-choice answers are split with StringToList2, not StringToList like the
                // id lists.
                string[] result_multi_User = fs.StringToList2(result_multi_User1);
                Session["result_multi_User"] = result_multi_User;
            }
            //填空
            string str_fill_id = dset3.Tables["t_score"].Rows[0]["fill_id"].ToString();
            if (str_fill_id.Length > 0)
            {
                str_fill_id = str_fill_id.Substring(0, str_fill_id.Length - 1);
                string[] save_fill_id = fs.StringToList(str_fill_id);
                Session["save_fill_id"] = save_fill_id;
                string result_fill_User1 = dset3.Tables["t_score"].Rows[0]["fill_User"].ToString();
                result_fill_User1 = result_fill_User1.Substring(0, result_fill_User1.Length - 1);
                string[] result_fill_User = fs.StringToList2(result_fill_User1);
                Session["result_fill_User"] = result_fill_User;
            }
            //完形
            string str_cloze_id = dset3.Tables["t_score"].Rows[0]["cloze_id"].ToString();
            if (str_cloze_id.Length > 0)
            {
                str_cloze_id = str_cloze_id.Substring(0, str_cloze_id.Length - 1);
                string[] save_cloze_id = fs.StringToList(str_cloze_id);
                Session["save_cloze_id"] = save_cloze_id;
                string result_cloze_User1 = dset3.Tables["t_score"].Rows[0]["cloze_User"].ToString();
                // Cloze answers are passed untrimmed to StringToList3, which returns a
                // two-dimensional array.
                string[,] result_cloze_User = fs.StringToList3(result_cloze_User1);
                Session["result_cloze_User"] = result_cloze_User;
            }
            //阅读
            string str_read_id = dset3.Tables["t_score"].Rows[0]["read_id"].ToString();
            if (str_read_id.Length > 0)
            {
                str_read_id = str_read_id.Substring(0, str_read_id.Length - 1);
                string[] save_read_id = fs.StringToList(str_read_id);
                Session["save_read_id"] = save_read_id;
                string result_read_User1 = dset3.Tables["t_score"].Rows[0]["read_User"].ToString();
                // Reading answers also keep their last character and are split into a
                // two-dimensional array by StringToList4.
                string[,] result_read_User = fs.StringToList4(result_read_User1);
                Session["result_read_User"] = result_read_User;
            }
            //简答
            string str_simple_id = dset3.Tables["t_score"].Rows[0]["simple_id"].ToString();
            if (str_simple_id.Length > 0)
            {
                str_simple_id = str_simple_id.Substring(0, str_simple_id.Length - 1);
                string[] save_simple_id = fs.StringToList(str_simple_id);
                Session["save_simple_id"] = save_simple_id;
                string result_simple_User1 = dset3.Tables["t_score"].Rows[0]["simple_User"].ToString();
                result_simple_User1 = result_simple_User1.Substring(0, result_simple_User1.Length - 1);
                string[] result_simple_User = fs.StringToList2(result_simple_User1);
                Session["result_simple_User"] = result_simple_User;
            }

            // Disposal runs after all column reads and before the redirect, because
            // Response.Redirect ends the response.
            oleDbcon.Dispose();
            dset3.Dispose();
            cmd2.Dispose();

            fs.Dispose();
            // The from value tells ViewResult.aspx which view to show. The current time makes each
            // redirect URL different.
            Response.Redirect("ViewResult.aspx?From=VIEW_MY_HISTORY_EXAM&time=" + System.DateTime.Now.ToString());
        }


        /// <summary>
        /// Reloads and redirects on every request, including postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Load_Data();
        }
    }
}
