/*
 * Shows, in random order, the databases listed in View_DBList whose table named by tablename still
 * holds unreviewed rows, with a count for each one, and lets the user pick one as their active
 * database. Load_Data builds a single UNION ALL query over at most 49 databases and binds it to
 * DataGrid1. Selecting a row saves the choice for the session's user and closes the dialog window.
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
using System.Data.SqlClient;

namespace _gallanex
{
    public class CheckList : System.Web.UI.UserControl
    {
        protected DataGrid DataGrid1;

        private string _tablename;
        private int _RecordCount;
        public string classname = "";

        public string  tablename
        {
           get { return _tablename; }
           set { _tablename=value; }
        }

        public int recordcount
        {
            get { return _RecordCount; }
            set { _RecordCount = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Load_Data();
            }
        }


        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void Load_Data()
        {
            Class_welriLio my07Soft = new Class_welriLio();

            OleDbConnection conn = new OleDbConnection(my07Soft.Return_Conn());
            conn.Open();

            string subname = "";
            // A missing session value becomes an empty name instead of throwing.
            if (Session["admin_name"] == null) subname = ""; else subname = Session["admin_name"].ToString();
            my07Soft.UserMessage(subname);

            string sql_txt = "";

            string rcount = "";

            sql_txt = " [check]='未审核'";

            rcount = "9999"; 

            // Random.Next(1, 9999) yields 1 to 9998. Each row's sort key is Jet's Rnd of that
            // value negated and multiplied by the row's rndsort column. Rnd with a negative
            // argument returns a value fixed by that argument, so the row order changes only when
            // mdb_order changes.
            Random ro = new Random(unchecked((int)DateTime.Now.Ticks * 111));
            int mdb_order = ro.Next(1, 9999); 
         
            DataSet ds11 = new DataSet();
            string ssql = "";
            ssql = " select  * from View_DBList  order by  Rnd(" + -1 * mdb_order + "*rndsort)";
            OleDbDataAdapter da11 = new OleDbDataAdapter(ssql, conn);
            ds11.Clear();
            da11.Fill(ds11, "View_DBList");

            string ssql1 = "";
            int j = 0;
            while (j < ds11.Tables["View_DBList"].Rows.Count)
            {
                string dbname = ds11.Tables["View_DBList"].Rows[j]["dbname"].ToString();
                string subname1 = ds11.Tables["View_DBList"].Rows[j]["kmname"].ToString();

                Random rdd11 = new Random(unchecked((int)DateTime.Now.Ticks * j));
                int nnd11 = rdd11.Next(1, 9999);
                // Each row adds a count of matching rows from its own database file, located
                // through Return_dir. The count is tagged with dbname, kmname and a random sort
                // key.
                ssql1 = ssql1 + " select count(*) as Rcount ,'" + dbname + "' AS dbname,'" + subname1 + "' AS kmname," + nnd11 + " as Rnd_Sort from  [" + my07Soft.Return_dir(dbname) + "]."+tablename+" where " + sql_txt;
                j = j + 1;
                // j is incremented first, so the loop stops right after the 49th subquery. UNION
                // ALL is appended only when another row will follow, which leaves no trailing
                // operator.
                if (j > 48)
                {
                    break;
                }
                if (j < ds11.Tables["View_DBList"].Rows.Count)
                {
                    ssql1 = ssql1 + " UNION ALL  ";
                }
            }
            // The outer query drops databases with nothing to count, orders the rest by their
            // random keys and returns at most 9999 rows.
            ssql1 = "select  top " + rcount + " *  from (" + ssql1 + ") as  temp_table  where Rcount>0 order by Rnd_Sort desc";
            // The query runs only when at least one row fed the union.
            if (ds11.Tables["View_DBList"].Rows.Count > 0)
            {
                string subname22 = "";
                subname22 = ds11.Tables["View_DBList"].Rows[0]["classname"].ToString() + "->" + ds11.Tables["View_DBList"].Rows[0]["subname"].ToString();
                my07Soft.select(my07Soft.Return_Conn(), ssql1, DataGrid1);
            }
            ds11.Dispose();
            da11.Dispose();
            conn.Dispose();
            my07Soft.Dispose();

        }

        protected void ListBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            //设置当前页

            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
        }
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cells 1 and 2 are read by position, so the grid's column order must keep dbname in
            // the second column.
            string dbname = DataGrid1.SelectedItem.Cells[1].Text.ToString();
            string kmname = DataGrid1.SelectedItem.Cells[2].Text.ToString();

            Class_welriLio my07Soft = new Class_welriLio();
            my07Soft.Execsql(my07Soft.Return_Conn(), "update T_member set activedb='" + dbname.Replace("'", "''") + "' where bh='" + Convert.ToString(Session["admin_name"]).Replace("'", "''") + "'");
            my07Soft.Dispose();

            // Sets window.returnValue to an array holding 'ok' and closes the window, which hands
            // that result back to a showModalDialog caller.
            Response.Write("<script language=javascript> var   rt   =   new   Array(1);    rt[0]   =  'ok';     window.returnValue   =   rt; window.close();</script>");
        }

        protected void DataGrid1_SelectedIndexChanged1(object sender, EventArgs e)
        {
      
        }
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            // Header and footer items are skipped. Every other item's link gets an onclick that
            // opens its PaperName4 label text in a 1000x650 modal dialog.
            if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
            {
                HyperLink Hyperlink1 = (HyperLink)e.Item.FindControl("Hyperlink4");

                Label filepath = (Label)e.Item.FindControl("PaperName4");

                //为Hyperlink1添加属性
                Hyperlink1.Attributes.Add("onclick", "window.showModalDialog('" + filepath.Text + "','help','dialogWidth:1000px;dialogHeight:650px;status:no;help:no;scroll:yes;')");
            }
        
        }
    }
}
