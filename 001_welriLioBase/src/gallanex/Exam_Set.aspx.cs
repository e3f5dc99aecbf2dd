/*
 * Loads and saves exam settings stored as T_SysSet rows, each addressed by a bh code with its
 * value in rl. On the first request Page_Load calls Load_Data. Load_Data fills the class and ken
 * drop-downs for six question kinds, copies the rl of each known code into its control, then reads
 * three SET codes through GetSysSet. Button2_Click walks the same code-to-control mapping in
 * reverse, with one UPDATE per code, so both methods must change together when a setting is added.
 * view_error_SelectedIndexChanged ties export_paper to view_error, and Load_Data calls it last so
 * the loaded choice takes effect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Security.Cryptography;
using _welriLio;

namespace gallanex
{
	/// <summary>
	/// Exam_Set 的摘要说明。
	/// </summary>
	public class Exam_Set : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox exam_time;

		/// <summary>
		/// Each question kind has one count box and class, ken and diff drop-downs. The six groups
		/// share one layout, so their bh codes step by six: TrueFalse uses EXAM0001, 0007, 0013 and
		/// 0019, and single uses 0002, 0008, 0014 and 0020.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox count_question_TrueFalse;
		protected System.Web.UI.WebControls.DropDownList class_question_TrueFalse;
		protected System.Web.UI.WebControls.DropDownList ken_question_TrueFalse;
		protected System.Web.UI.WebControls.DropDownList diff_question_TrueFalse;

		protected System.Web.UI.WebControls.TextBox count_question_single;
		protected System.Web.UI.WebControls.DropDownList class_question_single;
		protected System.Web.UI.WebControls.DropDownList ken_question_single;
		protected System.Web.UI.WebControls.DropDownList diff_question_single;

		protected System.Web.UI.WebControls.TextBox count_question_multi;
		protected System.Web.UI.WebControls.DropDownList class_question_multi;
		protected System.Web.UI.WebControls.DropDownList ken_question_multi;
		protected System.Web.UI.WebControls.DropDownList diff_question_multi;

		protected System.Web.UI.WebControls.TextBox count_question_fill;
		protected System.Web.UI.WebControls.DropDownList class_question_fill;
		protected System.Web.UI.WebControls.DropDownList ken_question_fill;
		protected System.Web.UI.WebControls.DropDownList diff_question_fill;

		protected System.Web.UI.WebControls.TextBox count_question_Read;
		protected System.Web.UI.WebControls.DropDownList class_question_Read;
		protected System.Web.UI.WebControls.DropDownList ken_question_Read;
		protected System.Web.UI.WebControls.DropDownList diff_question_Read;

        protected System.Web.UI.WebControls.TextBox count_question_simple;
        protected System.Web.UI.WebControls.DropDownList class_question_simple;
        protected System.Web.UI.WebControls.DropDownList ken_question_simple;
        protected System.Web.UI.WebControls.DropDownList diff_question_simple;

        /// <summary>
        /// The drop-downs in this block and the diff drop-downs are not filled by this code. Each
        /// rl stored for them must match one of their item values, or Load_Data fails when it
        /// selects that value.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox LoginExamCount;
		protected System.Web.UI.WebControls.DropDownList show_score;
		protected System.Web.UI.WebControls.DropDownList show_sort;
		protected System.Web.UI.WebControls.DropDownList view_error;
		protected System.Web.UI.WebControls.DropDownList export_paper;
		protected System.Web.UI.WebControls.DropDownList ReadType;
        protected System.Web.UI.WebControls.DropDownList reg_yesno;
        protected System.Web.UI.WebControls.TextBox reg_day;
        protected System.Web.UI.WebControls.DropDownList mess_yesno;

        protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button Edit_Button = new Button();
		/// <summary>
		/// Builds a Class_welriLio, passes the string and a fixed key to its Decrypt, disposes the
		/// instance and returns the decrypted text.
		/// </summary>
		public string myfun(string str)
		{
			Class_welriLio s = new Class_welriLio();
			string str_decode=s.Decrypt(str , "<DECRYPT_KEY>" );
			s.Dispose();
			return str_decode;
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
		/// O'Neil becomes O''Neil. A null value becomes an empty string, so the update still runs
		/// and stores an empty rl.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Fills all lists first and reads settings second. A DropDownList that already holds items
		/// throws ArgumentOutOfRangeException when SelectedValue is set to a value it lacks, so the
		/// items must exist before the loop selects from them.
		/// </summary>
		private void Load_Data()
		{
			Class_welriLio s = new Class_welriLio();
			string DBstr=s.GetActiveDB();
			OleDbConnection Conn=new OleDbConnection(s.Return_Conn(DBstr));
			Conn.Open(); 
			string key="";
			
			// Each class and ken list gets its rows from combobox and then an empty item at index
			// 0. A setting saved as an empty string therefore selects that blank entry and does
			// not throw.
			s.combobox(s.Return_Conn(DBstr),"select  bh,name from T_ExamClass where 1=1" + key,  class_question_TrueFalse);
			this.class_question_TrueFalse.Items.Insert(0,"");
			s.combobox(s.Return_Conn(DBstr),"select trim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+ key,  ken_question_TrueFalse);
			this.ken_question_TrueFalse.Items.Insert(0,"");

			s.combobox(s.Return_Conn(DBstr),"select  bh,name from T_ExamClass where 1=1" + key,  class_question_single);
			this.class_question_single.Items.Insert(0,"");
			s.combobox(s.Return_Conn(DBstr),"select trim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+ key,  ken_question_single);
			this.ken_question_single.Items.Insert(0,"");

			s.combobox(s.Return_Conn(DBstr),"select  bh,name from T_ExamClass where 1=1" + key,  class_question_multi);
			this.class_question_multi.Items.Insert(0,"");
			s.combobox(s.Return_Conn(DBstr),"select trim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+ key,  ken_question_multi);
			this.ken_question_multi.Items.Insert(0,"");

			s.combobox(s.Return_Conn(DBstr),"select  bh,name from T_ExamClass where 1=1" + key,  class_question_fill);
			this.class_question_fill.Items.Insert(0,"");
			s.combobox(s.Return_Conn(DBstr),"select trim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+ key,  ken_question_fill);
			this.ken_question_fill.Items.Insert(0,"");

			s.combobox(s.Return_Conn(DBstr),"select  bh,name from T_ExamClass where 1=1" + key,  class_question_Read);
			this.class_question_Read.Items.Insert(0,"");
			s.combobox(s.Return_Conn(DBstr),"select trim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+ key,  ken_question_Read);
			this.ken_question_Read.Items.Insert(0,"");


            s.combobox(s.Return_Conn(DBstr), "select  bh,name from T_ExamClass where 1=1" + key, class_question_simple);
            this.class_question_simple.Items.Insert(0, "");
            s.combobox(s.Return_Conn(DBstr), "select trim(ken_id) as bh,ken_name as name from t_ken where 1=1 " + key, ken_question_simple);
            this.ken_question_simple.Items.Insert(0, "");
			
			string SQL;
			DataSet myDataSet =new DataSet();

			
			// Rows come back in ascending id. If two rows share a bh, the later one overwrites the
			// control, so the row with the higher id wins.
			SQL=" select * from T_SysSet  where  1=1  " +key +"  order by id asc";
			
			OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(SQL,Conn);
			myDataSet.Clear();
			myDataAdapter.Fill(myDataSet,"T_SysSet");
			
			// Each row is tested against every code. A bh that matches none of them is ignored,
			// and a code with no row leaves its control at its default.
			for (int i=0;i<myDataSet.Tables[0].Rows.Count;i++)
            {
				string bh = myDataSet.Tables[0].Rows[i]["bh"].ToString(); 
				string rl = myDataSet.Tables[0].Rows[i]["rl"].ToString(); 
				if (bh=="EXAM0001")
				{
					this.count_question_TrueFalse.Text=rl;
				}
				if (bh=="EXAM0002")
				{
					this.count_question_single.Text=rl;
				}
				if (bh=="EXAM0003")
				{
					this.count_question_multi.Text=rl;
				}
				if (bh=="EXAM0004")
				{
					this.count_question_fill.Text=rl;
				}
				if (bh=="EXAM0005")
				{
					this.count_question_Read.Text=rl;
				}
                if (bh == "EXAM0006")
                {
                    this.count_question_simple.Text = rl;
                }
				// Codes 0007 to 0024 set SelectedValue, so each stored rl has to be the bh of a
				// loaded class or ken row, one of the diff items, or empty.
				if (bh=="EXAM0007")
				{
					this.class_question_TrueFalse.SelectedValue=rl;
				}
				if (bh=="EXAM0008")
				{
					this.class_question_single.SelectedValue=rl;
				}
				if (bh=="EXAM0009")
				{
					this.class_question_multi.SelectedValue=rl;
				}
				if (bh=="EXAM0010")
				{
					this.class_question_fill.SelectedValue=rl;
				}
				if (bh=="EXAM0011")
				{
					this.class_question_Read.SelectedValue=rl;
				}
                if (bh == "EXAM0012")
                {
                    this.class_question_simple.SelectedValue = rl;
                }
				if (bh=="EXAM0013")
				{
					this.ken_question_TrueFalse.SelectedValue=rl;
				}
				if (bh=="EXAM0014")
				{
					this.ken_question_single.SelectedValue=rl;
				}
				if (bh=="EXAM0015")
				{
					this.ken_question_multi.SelectedValue=rl;
				}
				if (bh=="EXAM0016")
				{
					this.ken_question_fill.SelectedValue=rl;
				}
				if (bh=="EXAM0017")
				{
					this.ken_question_Read.SelectedValue=rl;
				}
                if (bh == "EXAM0018")
                {
                    this.ken_question_simple.SelectedValue = rl;
                }
				if (bh=="EXAM0019")
				{
					this.diff_question_TrueFalse.SelectedValue=rl;
				}
				if (bh=="EXAM0020")
				{
					this.diff_question_single.SelectedValue=rl;
				}
				if (bh=="EXAM0021")
				{
					this.diff_question_multi.SelectedValue=rl;
				}
				if (bh=="EXAM0022")
				{
					this.diff_question_fill.SelectedValue=rl;
				}
				if (bh=="EXAM0023")
				{
					this.diff_question_Read.SelectedValue=rl;
				}
                if (bh == "EXAM0024")
                {
                    this.diff_question_simple.SelectedValue = rl;
                }
                if (bh == "EXAM0024")
                {
                    this.diff_question_simple.SelectedValue = rl;
                }
                // Codes 0025 to 0031 hold the general options. exam_time and LoginExamCount take
                // the raw text, and the other codes select an item.
                if (bh == "EXAM0025")
                {
                    this.show_score.SelectedValue = rl;
                }
                if (bh == "EXAM0026")
                {
                    this.export_paper.SelectedValue = rl;
                }
                if (bh == "EXAM0027")
                {
                    this.view_error.SelectedValue = rl;
                }
                if (bh == "EXAM0028")
                {
                    this.exam_time.Text = rl;
                }
                if (bh == "EXAM0029")
                {
                    this.show_sort.SelectedValue = rl;
                }
                if (bh == "EXAM0030")
                {
                    this.LoginExamCount.Text = rl;
                }
                if (bh == "EXAM0031")
                {
                    this.ReadType.SelectedValue = rl;
                }
				
			}
            // The three SET codes are read one at a time through GetSysSet rather than from the
            // DataSet loop, and Button2_Click writes them back through Return_Conn() with no
            // argument.
            string SET00001 = s.GetSysSet("SET00001");
            this.reg_yesno.SelectedValue = SET00001;
            string SET00002 = s.GetSysSet("SET00002");
            this.mess_yesno.SelectedValue = SET00002;
            string SET00003 = s.GetSysSet("SET00003");
            this.reg_day.Text = SET00003;

            s.Dispose();
			Conn.Dispose();
			myDataSet.Dispose();
			myDataAdapter.Dispose();

			// Calling the handler directly applies the loaded view_error value to export_paper.
			// Setting SelectedValue in code raises no change event, and the handler ignores its
			// arguments, so null is fine.
			view_error_SelectedIndexChanged(null, null);

        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Loads only on the first request. On a postback the controls keep their values from
			// view state and the posted form, so a save stores what the user edited rather than
			// the database values.
			if (!IsPostBack)
			{
				Load_Data();
			}
		}
		protected void DataGrid1_EditOpenCommand(Object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
				
		}
		private void check_state(string State,string id)
		{
			// Writes a script that opens ExamPaperList_Check.aspx as a modal dialog, passing id
			// and State in the query string. When the dialog closes, the script reloads the
			// current URL.
			Response.Write("<SCRIPT language='javascript'> window.showModalDialog('ExamPaperList_Check.aspx?id="+id+"&State="+State+"','help','dialogWidth:360px;dialogHeight:250px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>");
		}
		protected void DataGrid1_DeleteCommand(Object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		}
		protected void DataGrid1_ItemCreated(Object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	   
		
		}
		protected void DataGrid1_ItemCommand(Object source,  System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{   
		}
		protected void DataGrid1_ItemDataBound(Object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{   
		}
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the current response, so nothing after it in this handler
			// runs.
			Response.Redirect("ExamPaperAdd.aspx");

		}
		protected void DataGrid1_PageIndexChanged(Object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			Class_welriLio s = new Class_welriLio();
			string DBstr=s.GetActiveDB();
			OleDbConnection Conn=new OleDbConnection(s.Return_Conn(DBstr));
			Conn.Open(); 
			// Each setting is written by its own UPDATE keyed on bh. An UPDATE only changes rows
			// that already exist, so a code with no T_SysSet row is silently not saved.
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.count_question_TrueFalse.Text.Trim())+"' where bh='EXAM0001'");
			// On a DropDownList, Text returns SelectedValue, so this saves the bh of the chosen
			// item. Choosing the blank entry saves an empty string.
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.class_question_TrueFalse.Text.Trim())+"' where bh='EXAM0007'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.ken_question_TrueFalse.Text.Trim())+"' where bh='EXAM0013'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.diff_question_TrueFalse.Text.Trim())+"' where bh='EXAM0019'");

			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.count_question_single.Text.Trim())+"' where bh='EXAM0002'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.class_question_single.Text.Trim())+"' where bh='EXAM0008'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.ken_question_single.Text.Trim())+"' where bh='EXAM0014'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.diff_question_single.Text.Trim())+"' where bh='EXAM0020'");

			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.count_question_multi.Text.Trim())+"' where bh='EXAM0003'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.class_question_multi.Text.Trim())+"' where bh='EXAM0009'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.ken_question_multi.Text.Trim())+"' where bh='EXAM0015'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.diff_question_multi.Text.Trim())+"' where bh='EXAM0021'");

			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.count_question_fill.Text.Trim())+"' where bh='EXAM0004'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.class_question_fill.Text.Trim())+"' where bh='EXAM0010'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.ken_question_fill.Text.Trim())+"' where bh='EXAM0016'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.diff_question_fill.Text.Trim())+"' where bh='EXAM0022'");

			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.count_question_Read.Text.Trim())+"' where bh='EXAM0005'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.class_question_Read.Text.Trim())+"' where bh='EXAM0011'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.ken_question_Read.Text.Trim())+"' where bh='EXAM0017'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.diff_question_Read.Text.Trim())+"' where bh='EXAM0023'");

            s.Execsql(s.Return_Conn(DBstr), "update T_SysSet set rl='" + SqlQuote(this.count_question_simple.Text.Trim()) + "' where bh='EXAM0006'");
            s.Execsql(s.Return_Conn(DBstr), "update T_SysSet set rl='" + SqlQuote(this.class_question_simple.Text.Trim()) + "' where bh='EXAM0012'");
            s.Execsql(s.Return_Conn(DBstr), "update T_SysSet set rl='" + SqlQuote(this.ken_question_simple.Text.Trim()) + "' where bh='EXAM0018'");
            s.Execsql(s.Return_Conn(DBstr), "update T_SysSet set rl='" + SqlQuote(this.diff_question_simple.Text.Trim()) + "' where bh='EXAM0024'");

			// If view_error is "0", export_paper is disabled and its value is not posted. View
			// state still holds the "0" set by the handler, so EXAM0026 is saved as "0".
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.show_score.SelectedValue.Trim())+"' where bh='EXAM0025'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.export_paper.SelectedValue.Trim())+"' where bh='EXAM0026'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.view_error.SelectedValue.Trim())+"' where bh='EXAM0027'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.exam_time.Text.Trim())+"' where bh='EXAM0028'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.show_sort.SelectedValue.Trim())+"' where bh='EXAM0029'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.LoginExamCount.Text.Trim())+"' where bh='EXAM0030'");
			s.Execsql(s.Return_Conn(DBstr),"update T_SysSet set rl='"+SqlQuote(this.ReadType.SelectedValue.Trim())+"' where bh='EXAM0031'");
            s.Execsql(s.Return_Conn(), "update T_SysSet set rl='" + SqlQuote(this.reg_yesno.SelectedValue.Trim()) + "' where bh='SET00001'");
            s.Execsql(s.Return_Conn(), "update T_SysSet set rl='" + SqlQuote(this.mess_yesno.SelectedValue.Trim()) + "' where bh='SET00002'");
            s.Execsql(s.Return_Conn(), "update T_SysSet set rl='" + SqlQuote(this.reg_day.Text.Trim()) + "' where bh='SET00003'");

            
            // This runs only after every UPDATE call has returned, and it reports success through
            // LTP.Common.MessageBox.Show.
            LTP.Common.MessageBox.Show(this, "设置成功！");


		
		}

		protected void DDList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reloads every list and setting from the database, so unsaved edits on the page are
			// replaced.
			Load_Data();
		}

		protected void Button3_Click(object sender, System.EventArgs e)
		{
			// Like Button1_Click, this leaves the page without saving anything.
			Response.Redirect("ExamPaperList_State.aspx");
		}

		protected void Button4_Click(object sender, System.EventArgs e)
		{
			
		}

		protected void Button5_Click(object sender, System.EventArgs e)
		{
		
		}

		protected void Button6_Click(object sender, System.EventArgs e)
		{
		
		}

		protected void Button7_Click(object sender, System.EventArgs e)
		{
   		}

        protected void view_error_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A view_error value of "0" forces export_paper to "0" and locks it. Any other value
            // unlocks it but keeps its current selection.
            if (view_error.SelectedValue == "0")
            {
                export_paper.SelectedValue = "0";
                export_paper.Enabled = false;
            }
            else
            {
                export_paper.Enabled = true;
            }
        }
	}
}
