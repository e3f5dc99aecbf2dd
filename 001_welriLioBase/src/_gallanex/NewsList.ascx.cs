/*
 * Lists the news items of one type, newest first, in DataGrid1 and exposes that type's name
 * through classname. classbh must hold a number by the time Load_Data runs, which happens on first
 * load and again after each page change of the grid.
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

namespace _gallanex
{
    public class NewsList : System.Web.UI.UserControl
    {

        private string ClassBh;
        private int RecordCount;
        protected DataGrid DataGrid1;
        public string classname = "";
        public string classbh
        {
            get { return ClassBh; }
            set { ClassBh = value; }
        }

        public int recordcount
        {
            get { return RecordCount; }
            set { RecordCount = value; }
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

            Class_welriLio cf = new Class_welriLio();

            OleDbConnection conn = new OleDbConnection(cf.Return_Conn());
            conn.Open();

            DataSet ds = new DataSet();
            // Parsing to long means a null ClassBh throws from Trim and non-numeric text throws
            // FormatException, so only a number ever reaches the SQL text.
            long typeId = long.Parse(ClassBh.Trim());
            string sql_txt = " select a.*,b.type_name from T_NEWS a left join T_NewsType b on (a.type_id=b.type_id)  WHERE a.type_id=" + typeId + " order by a.publishtime desc";


            OleDbDataAdapter da = new OleDbDataAdapter(sql_txt, conn);
            ds.Clear();
            da.Fill(ds, "T_NEWS");

            // With no rows, classname stays empty and DataGrid1 is not rebound. Otherwise the
            // first row supplies the type name, and the same query is handed to select together
            // with the grid.
            if (ds.Tables["T_NEWS"].Rows.Count > 0)
            {
                classname = ds.Tables["T_NEWS"].Rows[0]["type_name"].ToString();
                cf.select(cf.Return_Conn(), sql_txt, DataGrid1);

            }
            ds.Dispose();
            da.Dispose();
            conn.Dispose();
            cf.Dispose();
        }

        protected void ListBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            //设置当前页

            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            // The page index is set before reloading so that the rebind shows the requested page.
            Load_Data();
        }
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
