/*
 * Shows the news items whose title_id matches the request value in DataList1. Page_Load calls
 * Dbind only when title_id is present and non-empty, so with no title_id the list is never bound
 * and renders empty.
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

public class News : System.Web.UI.Page
{
    #region 成员变量
    protected System.Web.UI.WebControls.DataList DataList1;
    #endregion

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (Request["title_id"] != null && Request["title_id"].ToString() != "")
        {
            Dbind();
        }
    }
    public void Dbind()
    {
        Class_welriLio tool = new Class_welriLio();
        OleDbConnection conn = new OleDbConnection(tool.Return_Conn());
        conn.Open();
        DataSet Ds1 = new DataSet();
        long titleId;
        // TryParse leaves titleId at 0 when the value is not a whole number, so "abc" becomes a
        // query for title_id=0.
        long.TryParse(Request["title_id"].ToString(), out titleId);
        string myhref = "select * from T_News where title_id=" + titleId;
        OleDbDataAdapter newsda = new OleDbDataAdapter(myhref, conn);
        newsda.Fill(Ds1, "T_News");
        newsda.Fill(Ds1);//执行数据库操作
        
        conn.Close();
        // With no DataMember set, the DataList binds to the DataSet's first table, which is
        // "T_News", the one filled first.
        DataList1.DataSource = Ds1;
        DataList1.DataBind();
    }

}
