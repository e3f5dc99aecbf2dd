/*
 * Shows one test-info record. Load_Data reads the row with the requested id from T_TestInfo in the
 * database named by read_dbname, binds it to DataList1 and copies its title into the public title
 * field, and it runs only on first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio;
namespace _gallanex
{
	/// <summary>
	/// ExamInFoShow_Html 的摘要说明。
	/// </summary>
	public class ExamInFoShow_Html : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected HeadBanner Banner1;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected DownBanner Banner2;
		public string title="";
		private void Load_Data()
		{

			string id=Request["id"].ToString();
			string read_dbname=Request["read_dbname"].ToString();

			Class_welriLio S=new Class_welriLio();
			DataSet DataSet1=new DataSet();
			// OleDb matches the ? placeholder by position, so the name @id is only a label.
			string sql=" select * from T_TestInfo  where id=?";
			OleDbConnection Conn=new OleDbConnection(S.Return_Conn(read_dbname));
			Conn.Open();
            OleDbDataAdapter DBConn = new OleDbDataAdapter(sql, Conn);
            DBConn.SelectCommand.Parameters.Add("@id", OleDbType.Integer).Value = id;
            DataSet1.Clear();
            DBConn.Fill(DataSet1, "T_TestInfo");
            DataList1.DataSource = DataSet1;
            DataList1.DataBind();

            // Rows[0] needs the id to exist; an unknown id leaves the table empty and this line
            // throws.
            title=DataSet1.Tables["T_TestInfo"].Rows[0]["title"].ToString();

			S.Dispose();
			DataSet1.Dispose();
			Conn.Dispose();
			DBConn.Dispose();
			
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
            
			if (!this.Page.IsPostBack)
			{      
				Load_Data();
			}
		}
	}
}
