/*
 * Lists test entries for one sub-category, pulled from several separate databases and shown in
 * DataGrid1. Load_Data reads the logged-in name from session, loads that user's details through
 * Class_welriLio, and picks a [check] filter from the user's integral and end time. It then reads
 * every View_DBList row for the sub-category and turns each row into a TOP-limited select against
 * that database's T_TestInfo. The selects are joined with UNION ALL, sorted, and bound to the
 * grid. Data loads on the first request and again when the grid changes page or ListBox3 changes
 * selection; ItemDataBound makes each row's link open a modal dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Data.OleDb;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace _gallanex
{
    public class PaperInFoList : System.Web.UI.UserControl
    {
        public string classname="";
        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        /// <summary>
        /// Bound as the subBH query parameter and used in the session key; a null value is sent as
        /// an empty string.
        /// </summary>
        private string ClassBh;
        /// <summary>
        /// 大类别号码．
        /// </summary>
        public string classbh
        {
            set { ClassBh = value; }
            get { return ClassBh; }
        }
        /// <summary>
        /// Goes into the TOP clause of every per-database branch, so it caps the rows taken from
        /// each database rather than the total; e.g. 10 with three databases gives up to 30 rows.
        /// </summary>
        private int RecordCount;
        /// <summary>
        /// 显示记录数．
        /// </summary>
        public int recordcount
        {
            set { RecordCount = value; }
            get { return RecordCount; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Load_Data();
            }
        }
        protected void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        protected void ListBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        protected void Load_Data()
        {

            _welriLio.Class_welriLio _09soft = new _welriLio.Class_welriLio();
            OleDbConnection conn = new OleDbConnection(_09soft.Return_Conn());
            conn.Open();
            String admin_name="";
            // A missing session entry yields an empty name, which is still passed to UserMessage.
            if(Session["admin_name"]==null)
                admin_name = "";
            else
                admin_name = Session["admin_name"].ToString();
            _09soft.UserMessage(admin_name);

            string _sql = "";

            //有积分或仍在有效期内的用户才能查看密卷.
            if (_09soft.F_Integral > 0 || Convert.ToDateTime(_09soft.F_endtime) >= DateTime.Now)
            {
                _sql = " [check]='已审核' or [check]='密卷' ";
            }
            else
            {
                _sql = " [check]='已审核'";
            }




            DataSet ds = new DataSet();
            string sql = " select * from View_DBList WHERE subBH=?";

            OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
            da.SelectCommand.Parameters.AddWithValue("@subBH", ClassBh ?? "");
            ds.Clear();
            da.Fill(ds, "View_DBList");
            string sqlstr = "";


            // Each View_DBList row names one database; its path is resolved and one branch for it
            // is appended to sqlstr.
            for (int k = 0; k < ds.Tables["View_DBList"].Rows.Count; k++)
            {
                string dbname = ds.Tables["View_DBList"].Rows[k]["dbname"].ToString();
                string kmname = ds.Tables["View_DBList"].Rows[k]["kmname"].ToString();
                string dbpath = Convert.ToString(_09soft.Return_dir(dbname));
                // The path is placed inside [ ] in the branch, so a path containing ']' would end
                // the bracket early; such databases are left out of the union.
                if (dbpath.IndexOf(']') >= 0)
                {
                    continue;
                }

                if (sqlstr != "")
                {
                    sqlstr = sqlstr + " UNION ALL  ";
                }
                // dbname and kmname are written in as quoted literals, with QuoteText doubling any
                // single quote, so every row carries its source; titles whose content is empty are
                // wrapped in bold with a leading '*'.
                sqlstr = sqlstr + " select top " + RecordCount + "  * ,'" + QuoteText(dbname) + "' AS dbname,'" + QuoteText(kmname) + "' AS kmname ,iif(content='','<b>*'+title+'</b>',title) as title_ok   from  [" + dbpath + "].T_TestInfo where " + _sql + " order by infoid asc";

            }
            
            if (ds.Tables["View_DBList"].Rows.Count > 0)
            {
                // Stores "classname->subname" from the first row under a key per ClassBh, even
                // when every database was skipped and nothing is bound.
                Session["classname" + ClassBh] = ds.Tables["View_DBList"].Rows[0]["classname"].ToString() + "->" + ds.Tables["View_DBList"].Rows[0]["subname"].ToString();
                if (sqlstr != "")
                {
                    // The outer select re-sorts the combined rows by database name and then
                    // infoid, since each branch's own ORDER BY only decides which TOP rows it
                    // takes.
                    sqlstr = "select * from ("+sqlstr+") as  temp_table order by dbname,infoid asc";
                    _09soft.select(_09soft.Return_Conn(), sqlstr, DataGrid1);
                }
            }





            ds.Dispose();
            da.Dispose();
            conn.Dispose();
            _09soft.Dispose();



        }
        private static string QuoteText(string value)
        {
            return value.Replace("'", "''");
        }
        protected void ListBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Load_Data();

        }
        #region grid操作
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before reloading so that the rebind shows that page.
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.Load_Data();

        }
        protected void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        #endregion

        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType != ListItemType.Header) && (e.Item.ItemType != ListItemType.Footer))
            {
              
                HyperLink Hy1;
                Hy1 = (HyperLink)e.Item.FindControl("Hyperlink4");

                string examinfo = ((System.Web.UI.WebControls.Label)e.Item.FindControl("ExamInFo")).Text; 

                // The ExamInFo label's text is used as the dialog URL; header and footer rows are
                // skipped above because they don't hold these controls.
                Hy1.Attributes.Add("onclick", "window.showModalDialog('" + examinfo + "','help','dialogWidth:1000px;dialogHeight:650px;status:no;help:no;scroll:yes;')");


              


            }
        }
    }
}
