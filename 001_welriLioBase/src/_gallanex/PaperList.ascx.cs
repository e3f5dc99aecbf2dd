/*
 * Binds the shown subjects from T_subject (show=1, newest id first) to DataGrid1 on the first load
 * and again on every page change. Load_Data also loads the session user's details and picks a
 * check filter and page size. It uses the paid branch when F_Integral is positive or F_endtime has
 * not passed. During data binding, each row's link is given a click handler that opens the row's
 * label text in a modal dialog.
 */
namespace _gallanex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using _welriLio;
	using Sellafen.Web.UI.WebControls; 
    
	public class PaperList : System.Web.UI.UserControl
	{
		
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		public string classname="";
		private string ClassBh;
		private string ClassMin;
		private int RecordCount;

		public string classbh
		{
			get {return ClassBh;}
			set {ClassBh = value;}
		}

		public string classmin
		{
			get {return ClassMin;}
			set {ClassMin = value;}
		}    

		public int recordcount
		{
			get {return RecordCount;}
			set {RecordCount = value;}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.Page.IsPostBack)
			{
				Load_Data();
			}
		}

		protected void ListBox1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
		}

		protected void ListBox2_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
		}

		protected void Load_Data()
		{
			Class_welriLio helper=new Class_welriLio();
			System.Data.OleDb.OleDbConnection my_conn=new System.Data.OleDb.OleDbConnection(helper.Return_Conn());
			my_conn.Open();

			string dbname="";
			// A missing session name is passed to UserMessage as an empty string.
			if (Session["admin_name"]==null) dbname=""; else dbname=Session["admin_name"].ToString();

			helper.UserMessage(dbname);
			string strwhere="";

			string pagesize;

			// Example: F_Integral 0 and an end time of yesterday take the else branch, which turns
			// paging off.
			if(helper.F_Integral>0 || System.Convert.ToDateTime(helper.F_endtime) >=DateTime.Now)
			{
				strwhere=" [check]='已审核' or [check]='密卷' ";
				RecordCount=20;
				pagesize="100";
			}
			else
			{
				// The allowed check values come from system setting TK010049, placed as they are
				// inside IN (...).
				strwhere=" [check] in ("+helper.GetSysSet("TK010049")+")";
				DataGrid1.AllowPaging=false;
				pagesize="40";
			}

			DataSet MyDataSet004=new DataSet();

			string sql="select id,bh,name as kmname,dbname from T_subject where show=1 order by id desc";
			
            helper.select(helper.Return_Conn(),sql,DataGrid1);

			MyDataSet004.Dispose();
			my_conn.Dispose();
			helper.Dispose();
		}

		protected void ListBox3_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			Load_Data();
		}

		protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index is set before Load_Data rebinds, so the grid renders that page.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			Load_Data();
		}

		protected void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header and footer rows have no PaperName4 or Hyperlink4 controls, so they are
			// skipped.
			if( e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer )
			{
                // The label text is placed inside a single-quoted script string, so it is
                // encoded for script before use in the onclick handler.
                string filename = HttpUtility.JavaScriptStringEncode(((Label)(e.Item.FindControl("PaperName4"))).Text);
                HyperLink mydelHyperLink4 = (HyperLink)(e.Item.FindControl("Hyperlink4"));
                // The encoded label text is used as the dialog's URL, shown at 1000 by 650 pixels
                // with scrolling.
                mydelHyperLink4.Attributes.Add("onclick", "window.showModalDialog('" + filename + "','help','dialogWidth:1000px;dialogHeight:650px;status:no;help:no;scroll:yes;')");
            }
		}

		protected void DataGrid1_SelectedIndexChanged1(object sender, System.EventArgs e)
		{
			
		}
	}
}
