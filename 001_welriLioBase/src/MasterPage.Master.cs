/*
 * Runs on every request, postbacks included: reads the first T_NewsType row by ascending type_sort
 * over the connection string from Class_welriLio.Return_Conn and binds it to DataList1.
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
using _welriLio;  //引用包含自定义连接类的命名空间

public partial class MasterPage : System.Web.UI.MasterPage
{
    protected void Page_Load(Object sender, System.EventArgs e)
    {
        Dbind();
    }

    private void Dbind()
    {
        Class_welriLio cl0 = new Class_welriLio();
        OleDbConnection m_conn1 = new OleDbConnection(cl0.Return_Conn());
        m_conn1.Open();
        DataSet oDataSet1 = new DataSet();
        string sqlstr = "select top 1 * from T_NewsType  order by type_sort asc";

        OleDbDataAdapter iDataAdaper = new OleDbDataAdapter(sqlstr, m_conn1);
        iDataAdaper.Fill(oDataSet1, "T_NewsType");
        iDataAdaper.Fill(oDataSet1);
        m_conn1.Close();
        // Tables[0] is the table named T_NewsType because the first Fill created it. If the query
        // returns no row, the DataList renders no items.
        DataList1.DataSource = oDataSet1.Tables[0].DefaultView;
        DataList1.DataBind();
    }
}
