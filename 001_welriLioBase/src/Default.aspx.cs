/*
 * Lists T_News rows ten per page, newest title_id first, and shows a second list filtered by
 * type_id in place of the first when the request carries a non-empty type_id. Each list reads the
 * table into a DataSet and wraps its default view in a PagedDataSource. It binds one page, hides
 * the previous or next button at either end, and fills four count labels. Both lists share one
 * page index kept in ViewState, which the button handlers move down or up by one before rebinding.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using _welriLio;

public class _Default : System.Web.UI.Page
{
    protected Panel Panel1;
    protected DataList DataList1;
    protected Label Label2;
    protected Label Label4;
    protected Label Label5;
    protected Label Label3;
    protected Button Button1;
    protected Button Button2;
    protected Panel Panel2;
    protected DataList DataList2;
    protected Label Label6;
    protected Label Label7;
    protected Label Label8;
    protected Label Label9;
    protected Button Button3;
    protected Button Button4;

    /// <summary>
    /// Zero-based page shared by both lists, kept in ViewState across postbacks; it reads as 0
    /// until it is first set.
    /// </summary>
    private int pageIndex
    {
        get { return ViewState["pageIndex"] == null ? 0 : (int)ViewState["pageIndex"]; }
        set { ViewState["pageIndex"] = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The unfiltered list is bound on every request; a type_id swaps the panels so that the
        // filtered list is the one shown.
        Dbind1();
        Panel1.Visible = true;
        Panel2.Visible = false;
        if (Request["type_id"] != null && Request["type_id"].ToString() != "")
        {
            Dbind();
            Panel1.Visible = false;
            Panel2.Visible = true;
        }
    }

    private void Dbind1()
    {
        Class_welriLio c = new Class_welriLio();
        OleDbConnection conn = new OleDbConnection(c.Return_Conn());
        conn.Open();
        DataSet ds = new DataSet();
        String strcom = "select * from T_News order by title_id desc";
        OleDbDataAdapter odda = new OleDbDataAdapter(strcom, conn);
        odda.Fill(ds, "T_News");
        // This second Fill adds another table to the set; Tables[0] below is still the T_News
        // table filled first.
        odda.Fill(ds);
        conn.Close();

        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = ds.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 10;
        pds.CurrentPageIndex = pageIndex;
        Button1.Visible = true;
        Button2.Visible = true;
        if (pds.IsFirstPage)
        {
            Button1.Visible = false;
        }
        // Example: with 25 rows and PageSize 10, PageCount is 3; on pageIndex 2 IsLastPage is
        // true, so Button2 hides and the labels read page 3 of 3.
        if (pds.IsLastPage)
        {
            Button2.Visible = false;
        }
        DataList1.DataSource = pds;
        DataList1.DataBind();
        // Label2 gets the total row count, Label3 the page size, Label4 the one-based page number
        // and Label5 the page count.
        Label2.Text = pds.DataSourceCount.ToString();
        Label3.Text = pds.PageSize.ToString();
        Label4.Text = Convert.ToString(pageIndex + 1);
        Label5.Text = pds.PageCount.ToString();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Button1 is hidden on the first page, so stepping back through it keeps the index at 0 or
        // above.
        pageIndex--;
        Dbind1();
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        pageIndex++;
        Dbind1();
    }

    private void Dbind()
    {
        Class_welriLio c = new Class_welriLio();
        OleDbConnection conn = new OleDbConnection(c.Return_Conn());
        conn.Open();
        DataSet ds = new DataSet();
        String strcom = "select * from T_News where type_id=? order by title_id desc";
        OleDbDataAdapter odda = new OleDbDataAdapter(strcom, conn);
        // OleDb binds the ? placeholder by position, so the parameter name is only a label.
        odda.SelectCommand.Parameters.AddWithValue("@type_id", Request["type_id"].ToString());
        odda.Fill(ds, "T_News");
        odda.Fill(ds);
        conn.Close();

        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = ds.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 10;
        pds.CurrentPageIndex = pageIndex;
        Button3.Visible = true;
        Button4.Visible = true;
        if (pds.IsFirstPage)
        {
            Button3.Visible = false;
        }
        if (pds.IsLastPage)
        {
            Button4.Visible = false;
        }
        DataList2.DataSource = pds;
        DataList2.DataBind();
        Label6.Text = pds.DataSourceCount.ToString();
        Label9.Text = pds.PageSize.ToString();
        Label8.Text = Convert.ToString(pageIndex + 1);
        Label7.Text = pds.PageCount.ToString();
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        pageIndex--;
        Dbind();
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        pageIndex++;
        Dbind();
    }
}
