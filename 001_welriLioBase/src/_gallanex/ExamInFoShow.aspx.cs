/*
 * On first load, reads the T_TestInfo row whose id comes from the query, from the database that
 * read_dbname selects, and binds it to DataList1 and title. It then passes the helper the same URL
 * with the page swapped for ExamInFoShow_Html.aspx and a file name under Html_InFo.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb; //需要导入的空间名


namespace _gallanex
{
    public partial class ExamInFoShow : _welriLio.MyBasePage
    {
        /// <summary>
        /// Stays empty until Load_Data sets it to the row's title field.
        /// </summary>
        public string title = "";

        /// <summary>
        /// 显示数据
        /// </summary>
        private void Load_Data()
        {
            string id = Request["id"].ToString();
            string read_dbname = Request["read_dbname"].ToString();

            _welriLio.Class_welriLio _07 = new _welriLio.Class_welriLio();
            DataSet ds = new DataSet();
            string sql_list = " select * from T_TestInfo  where id=?"; //查询数据
            OleDbConnection conn1 = new OleDbConnection(_07.Return_Conn(read_dbname));
            conn1.Open();
            OleDbCommand cmd1 = new OleDbCommand(sql_list, conn1);
            // OleDb binds the ? placeholder by position, so the name is not used; int.Parse throws
            // on a non-numeric id.
            cmd1.Parameters.AddWithValue("@id", int.Parse(id));
            OleDbDataAdapter odda1 = new OleDbDataAdapter(cmd1); //定义适配器
            ds.Clear();
            odda1.Fill(ds, "T_TestInfo"); //把视图中拿到的数据放到数据集中一张视图
            DataList1.DataSource = ds; //绑定显示数据
            DataList1.DataBind();

            // Throws when no row matches, which also skips the Dispose calls below.
            title = ds.Tables["T_TestInfo"].Rows[0]["title"].ToString();

            _07.Dispose();
            ds.Dispose();
            conn1.Dispose();
            odda1.Dispose();
            cmd1.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
                string id = Request["id"].ToString();
                string read_dbname = Request["read_dbname"].ToString().Replace(".", "_");
                _welriLio.Class_welriLio _07 = new _welriLio.Class_welriLio();
                // For example, read_dbname a.mdb and id 5 give Html_InFo/a_mdb_5.html.
                string str = _07.OutHtml(Request.Url.ToString().Replace("ExamInFoShow.aspx", "ExamInFoShow_Html.aspx"), "Html_InFo/" + read_dbname + "_" + id + ".html");
                _07.Dispose();

            }
        }
    }
}
