/*
 * Shows the result summary for one finished exam record identified by the id query value. It loads
 * that T_Score row, fills the labels, and counts how many records share its subject database and
 * paper and how many of those scored at least as high. Two settings for the subject database can
 * replace the score and the rank with a "not shown" text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio;

namespace gallanex
{
    public class completed : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label km;
        protected System.Web.UI.WebControls.Label bh;
        protected System.Web.UI.WebControls.Label testcount;
        protected System.Web.UI.WebControls.Label score;
        protected System.Web.UI.WebControls.Label addtime;
        protected System.Web.UI.WebControls.Label examcount;
        protected System.Web.UI.WebControls.Label RecordCount;
        protected System.Web.UI.WebControls.Label ScoreSort;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Class_welriLio tool = new Class_welriLio();
                OleDbConnection conn = new OleDbConnection(tool.Return_Conn());
                conn.Open();
                DataSet ds = new DataSet();
                string strsql;
                string paperbh;
                string dbname;
                long idValue;
                // A missing or non-numeric id parses to 0, so the query looks for id=0.
                long.TryParse(Request["id"], out idValue);
                string id = idValue.ToString();
                strsql = "  SELECT * from T_Score  where  id=" + id;
                OleDbDataAdapter myda = new OleDbDataAdapter(strsql, conn);
                ds.Clear();
                myda.Fill(ds, "t_score");
                // Every value below is read from the first returned row.
                dbname = ds.Tables["t_score"].Rows[0]["dbname"].ToString().Trim();
                paperbh = ds.Tables["t_score"].Rows[0]["paperbh"].ToString().Trim();
                score.Text = ds.Tables["t_score"].Rows[0]["score"].ToString();
                bh.Text = ds.Tables["t_score"].Rows[0]["bh"].ToString();
                testcount.Text = ds.Tables["t_score"].Rows[0]["testcount"].ToString();
                addtime.Text = ds.Tables["t_score"].Rows[0]["addtime"].ToString();
                // RecordCount is the number of records taken on the same subject database and
                // paper.
                RecordCount.Text = tool.SearchID(tool.Return_Conn(), "SELECT Count(*) FROM t_score WHERE dbname='"
                    + dbname + "' and paperbh='" + paperbh + "'");
                // The rank is the count of records on the same paper scoring at least this score,
                // so scores 90, 85 and 70 put an 85 in second place. iif turns a count of 0 into
                // 1.
                ScoreSort.Text = tool.SearchID(tool.Return_Conn(), "SELECT  iif(count(*)=0,1,count(*)) FROM t_score where  dbname='"
                    + dbname + "' and  paperbh='" + paperbh + "' and  score>=" + score.Text + "");
                // The subject name and paper name are joined with spaces; iif turns a missing
                // paper name into an empty string so the join is not NULL.
                km.Text = tool.SearchID(tool.Return_Conn(), "select b.name+'     '+iif(a.papername is null,'',a.papername)  from t_score as a left join T_subject as b on a.dbname=b.dbname where a.id=" + id);
                string  mytest;
                mytest = tool.GetSysSet("EXAM0025", dbname);
                // A setting value of "0" replaces the shown score with the "not shown" text; the
                // rank setting below works the same way.
                if (mytest == "0")
                {
                    score.Text = "不显示";
                }
                mytest = tool.GetSysSet("EXAM0029", dbname);
                if (mytest == "0")
                {
                    ScoreSort.Text = "不显示";
                }
              
                conn.Dispose();
                ds.Dispose();
                myda.Dispose();
                tool.Dispose();
            }
        }
    }
}
