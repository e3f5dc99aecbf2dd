/*
 * Imports exam questions from an uploaded Excel workbook into the table for one of five question
 * types. On first load the page fills the subject and exam-class lists from the active database,
 * restores earlier picks from cookies and preselects the type from the tx query value. The upload
 * button saves each posted .xls under a time-named UpFile folder and hands the path to the
 * importer for the selected type. Each importer walks the sheet row by row and inserts one
 * parameterized row per record, tagged with the current list selections and the session's admin
 * name. ReturnUrl then decides where the browser goes.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Data.OleDb;
using _welriLio;

namespace _gallanex
{
	/// <summary>
	/// DataIn 的摘要说明。
	/// </summary>
	public class DataIn : _welriLio.MyBasePage 
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form2;
		protected System.Web.UI.WebControls.DropDownList tx_type;
		protected System.Web.UI.WebControls.DropDownList examclass;
		protected System.Web.UI.WebControls.DropDownList ken;
		protected System.Web.UI.WebControls.DropDownList diff;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;	



		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Everything below runs only on the first request. On postback the lists keep their
			// viewstate, so the upload handler reads the user's current choices rather than these
			// defaults.
			if (!this.Page.IsPostBack)
			{		
				
				// root is empty, so both list queries take every row; the where 1=1 prefix keeps
				// the query valid if a condition is appended.
				string root="";
				_welriLio.Class_welriLio S4=new _welriLio.Class_welriLio();
				string DBName="";				
				DBName=S4.GetActiveDB();
				S4.combobox(S4.Return_Conn(DBName),"select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 " +root,ken);
				// A blank first entry is inserted after filling, so the list starts with no choice
				// unless a cookie selects one.
				ken.Items.Insert(0,"");
				S4.combobox(S4.Return_Conn(DBName),"select  bh,name from T_ExamClass where 1=1"+root,examclass);
				examclass.Items.Insert(0,"");			
			
				S4.Dispose();

                // Cookies are applied only after the lists are filled, because a SelectedValue can
                // only match an item that already exists.
                if (Request.Cookies["examclass"] != null)
                {                   
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
                if (Request.Cookies["ken"] != null)
                {
                    ken.SelectedValue = Request.Cookies["ken"].Value.ToString();
                }
                if (Request.Cookies["diff"] != null)   
                {                   
                    diff.SelectedValue = Request.Cookies["diff"].Value.ToString();
                }				
				
				// The page needs a tx query value, since ToString is called on it directly. Each
				// of the five type names selects its matching label in tx_type, and any other
				// value leaves the list's own default selection.
				string tx= Request.QueryString["tx"].ToString();
				if (tx=="question_TrueFalse")
				{
					tx_type.SelectedValue="判断题";
				}
				if (tx=="question_single")
				{
					tx_type.SelectedValue="单选题";
				}
				if (tx=="question_multi")
				{
					tx_type.SelectedValue="多选题";
				}
				if (tx=="question_fill")
				{
					tx_type.SelectedValue="填空题";
				}
				if (tx=="question_simple")
				{
					tx_type.SelectedValue="简答题";
				}

			}
		}

		#region dayinfile

		/// <summary>
		/// Handles every posted file in order and skips entries with no file name. The first file
		/// whose extension is not .xls stops the loop with false, and files imported before it stay
		/// imported. Any exception from saving or importing is caught here, its message is put in
		/// msg, and false is returned. True means every named file was saved and passed to its
		/// importer.
		/// </summary>
		private bool SaveUpFile()
		{
			HttpFileCollection files=HttpContext.Current.Request.Files;
			StringBuilder sb = new StringBuilder();
			sb.Append("up all file is <hr color=red>");
			try
			{
				for(int i=0;i<files.Count;i++)
				{
					HttpPostedFile file=files[i];
					String GetFileName=Path.GetFileName(file.FileName);

					if(GetFileName!="")
					{
						string ext = Path.GetExtension(GetFileName);
						
						sb.Append("up file type"+file.ContentType.ToString()+"<br>");
						sb.Append("client file address"+file.FileName+"<br>");
						sb.Append("up file name"+GetFileName+"<br>");
						sb.Append("up file extenxtion"+ext+"<br><hr>");

						// The comparison ignores case, so .xls and .XLS both pass, but .xlsx is
						// rejected.
						if(ext.ToUpper()!=".XLS")
							
						{	
							msg.Text ="导入失败，导入文件类型只能是：xls";
							return false;
						}
						string destDir;

						// The folder is named from the current time down to the second, so two
						// uploads in the same second share a folder, and SaveAs overwrites a file
						// with the same name there.
						string sj=DateTime.Now.ToString("yyyyMMddhhmmss");
						destDir=HttpContext.Current.Request.MapPath("UpFile/"+sj);
						if (!Directory.Exists(destDir))
						{
							Directory.CreateDirectory(destDir);
						}

						file.SaveAs(destDir + "/" + GetFileName);
						
						// The type comes from the posted tx_type value, not the query string, so
						// changing the list changes the target table. A value outside the five
						// labels saves the file, imports nothing and still returns true.
						string tx_GetValue=tx_type.SelectedValue.ToString();
						
						
						if (tx_GetValue=="判断题")
						{
							To_question_TrueFalse(destDir + "/" + GetFileName);
						}
						if (tx_GetValue=="单选题")
						{
							To_question_single(destDir + "/" + GetFileName);
						}					
						if (tx_GetValue=="多选题")
						{
							To_question_multi(destDir + "/" + GetFileName);
						}
						if (tx_GetValue=="填空题")
						{
							To_question_fill(destDir + "/" + GetFileName);
						}
						if (tx_GetValue=="简答题")
						{
							To_question_simple(destDir + "/" + GetFileName);
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				msg.Text=ex.Message;
				return false;
			}
		
			
		}
		#endregion

       //判断题
		protected void To_question_TrueFalse(string filename)
		{
			// Imports the true/false sheet. ExcelToDS gets the saved path and the type label, and
			// the first table of its result is walked row by row. Each row gets its own connection
			// and command. Nothing wraps the rows in a transaction, so rows inserted before a
			// failing one remain.
			string mystr="";
			_welriLio.Class_welriLio S1=new _welriLio.Class_welriLio();
			DataSet mydataset=new DataSet();
			mydataset=S1.ExcelToDS(filename,"判断题");
						
			for (int i=0;i<mydataset.Tables[0].Rows.Count ;i++)
			{
				// Columns are looked up by header name (题目 question, 答案 answer, 分数 score, 答案解析
				// explanation), so a sheet missing any of them throws on its first row.
				string question=mydataset.Tables[0].Rows[i]["题目"].ToString();
				string answer=mydataset.Tables[0].Rows[i]["答案"].ToString();
				string score=mydataset.Tables[0].Rows[i]["分数"].ToString();
				// A blank score cell becomes "0" so the Numeric parameter still converts; an empty
				// 分数 cell is stored as score 0.
				if (score=="")
				{
					score="0";
				}
				string reason=mydataset.Tables[0].Rows[i]["答案解析"].ToString();

				// The exam class, subject and difficulty come from the page's selections, so every
				// row of one upload gets the same three values. The blank first entry gives an
				// empty string.
				string my_examclass=examclass.SelectedValue.ToString();
				string my_ken=ken.SelectedValue.ToString();
				string my_diff=diff.SelectedValue.ToString();

				string DBName=S1.GetActiveDB();			
				OleDbConnection Conn=new OleDbConnection(S1.Return_Conn(DBName));
				Conn.Open();

				// [check] is bracketed because CHECK is a reserved word. OleDb binds parameters by
				// position, not by name, so the Parameters.Add calls below must follow the
				// placeholder order in this values list.
				mystr="insert into question_TrueFalse(question,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
				
				OleDbCommand objCommand=new OleDbCommand(mystr,Conn);
				objCommand.Parameters.Add("@question", OleDbType.LongVarChar);
                // The question column receives what S1.Encrypt returns for the text with a fixed
                // key string, not the sheet text itself.
                objCommand.Parameters["@question"].Value = S1.Encrypt(question, "CHANGEME");
						
				
				objCommand.Parameters.Add("@answer",OleDbType.VarChar,50);
				objCommand.Parameters["@answer"].Value=answer;				

				objCommand.Parameters.Add("@ken",OleDbType.VarChar,10);
				objCommand.Parameters["@ken"].Value=my_ken;

				objCommand.Parameters.Add("@reason",OleDbType.LongVarChar);
				objCommand.Parameters["@reason"].Value=reason;

				objCommand.Parameters.Add("@addren",OleDbType.VarChar,20);
				// addren is the logged-in admin name from session; without admin_name in session
				// this ToString fails on the first row.
				objCommand.Parameters["@addren"].Value=Session["admin_name"].ToString();

				objCommand.Parameters.Add("@check",OleDbType.VarChar,20);
				objCommand.Parameters["@check"].Value="已审核";

				objCommand.Parameters.Add("@examclass",OleDbType.VarChar,20);
				objCommand.Parameters["@examclass"].Value=my_examclass;

				objCommand.Parameters.Add("@score",OleDbType.Numeric);
				// The score string is converted when the command runs, so a non-numeric cell such
				// as "abc" makes ExecuteNonQuery throw.
				objCommand.Parameters["@score"].Value=score;

				objCommand.Parameters.Add("@diff",OleDbType.VarChar,20);
				objCommand.Parameters["@diff"].Value=my_diff;
					

				try
				{      
					objCommand.ExecuteNonQuery();
				}
				catch (Exception ex) 
				{
					// The message is shown and the exception is rethrown. This stops the import at
					// this row and lets SaveUpFile catch it and return false.
					msg.Text= ex.Message.ToString();
					throw;
				}
						
				finally
				{
					// Runs after every row, whether it succeeded or failed.
					objCommand.Dispose();
					S1.Dispose();
					Conn.Dispose();
				}
			}
		}
        //单选题
		protected void To_question_single(string filename)
		{
			// Follows the same flow as the true/false importer, for the single-choice sheet.
			// Besides question, answer, score and explanation, it reads six option columns A to F
			// into question_single.
			string mystr="";
			_welriLio.Class_welriLio S1=new _welriLio.Class_welriLio();
			DataSet mydataset=new DataSet();
			mydataset=S1.ExcelToDS(filename,"单选题");
						
			for (int i=0;i<mydataset.Tables[0].Rows.Count ;i++)
			{
				string question=mydataset.Tables[0].Rows[i]["题目"].ToString();
				string answer=mydataset.Tables[0].Rows[i]["答案"].ToString();
				string score=mydataset.Tables[0].Rows[i]["分数"].ToString();
				if (score=="")
				{
					score="0";
				}				
				// All six option columns must exist in the sheet even when a question uses fewer
				// options. Empty cells become empty strings.
				string a=mydataset.Tables[0].Rows[i]["A"].ToString();
				string b=mydataset.Tables[0].Rows[i]["B"].ToString();
				string c=mydataset.Tables[0].Rows[i]["C"].ToString();
				string d=mydataset.Tables[0].Rows[i]["D"].ToString();
				string e=mydataset.Tables[0].Rows[i]["E"].ToString();
				string f=mydataset.Tables[0].Rows[i]["F"].ToString();	
				
				
			
				string reason=mydataset.Tables[0].Rows[i]["答案解析"].ToString();

				string my_examclass=examclass.SelectedValue.ToString();
				string my_ken=ken.SelectedValue.ToString();
				string my_diff=diff.SelectedValue.ToString();

				string DBName=S1.GetActiveDB();			
				OleDbConnection Conn=new OleDbConnection(S1.Return_Conn(DBName));
				Conn.Open();

				// The placeholder order is question, the six options, then the fields shared with
				// the other types, and the parameters below are added in that same order.
				mystr="insert into question_single(question,a,b,c,d,e,f,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@a,@b,@c,@d,@e,@f,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
				
				OleDbCommand objCommand=new OleDbCommand(mystr,Conn);
				objCommand.Parameters.Add("@question", OleDbType.LongVarChar);
                objCommand.Parameters["@question"].Value = S1.Encrypt(question, "CHANGEME");
						
				objCommand.Parameters.Add("@a",OleDbType.VarChar,200);
				objCommand.Parameters["@a"].Value=a;

				objCommand.Parameters.Add("@b",OleDbType.VarChar,200);
				objCommand.Parameters["@b"].Value=b;

				objCommand.Parameters.Add("@c",OleDbType.VarChar,200);
				objCommand.Parameters["@c"].Value=c;

				objCommand.Parameters.Add("@d",OleDbType.VarChar,200);
				objCommand.Parameters["@d"].Value=d;

				objCommand.Parameters.Add("@e",OleDbType.VarChar,200);
				objCommand.Parameters["@e"].Value=e;

				objCommand.Parameters.Add("@f",OleDbType.VarChar,200);
				objCommand.Parameters["@f"].Value=f;
				
				
				objCommand.Parameters.Add("@answer",OleDbType.VarChar,50);
				objCommand.Parameters["@answer"].Value=answer;

				
				objCommand.Parameters.Add("@ken",OleDbType.VarChar,10);
				objCommand.Parameters["@ken"].Value=my_ken;

				objCommand.Parameters.Add("@reason",OleDbType.LongVarChar);
				objCommand.Parameters["@reason"].Value=reason;

				objCommand.Parameters.Add("@addren",OleDbType.VarChar,20);
				objCommand.Parameters["@addren"].Value=Session["admin_name"].ToString();

				objCommand.Parameters.Add("@check",OleDbType.VarChar,20);
				objCommand.Parameters["@check"].Value="已审核";

				objCommand.Parameters.Add("@examclass",OleDbType.VarChar,20);
				objCommand.Parameters["@examclass"].Value=my_examclass;

				objCommand.Parameters.Add("@score",OleDbType.Numeric);
				objCommand.Parameters["@score"].Value=score;

				objCommand.Parameters.Add("@diff",OleDbType.VarChar,20);
				objCommand.Parameters["@diff"].Value=my_diff;
					

				try
				{      
					objCommand.ExecuteNonQuery();
				}
				catch (Exception ex) 
				{
					msg.Text= ex.Message.ToString();
					throw;
				}
						
				finally
				{
					objCommand.Dispose();
					S1.Dispose();
					Conn.Dispose();
				}
			}
		}
       //多选题
		protected void To_question_multi(string filename)
		{
			// Identical to the single-choice importer except that it reads the multi-choice sheet
			// and writes question_multi. The answer still goes through a 50-character VarChar
			// parameter.
			string mystr="";
			_welriLio.Class_welriLio S1=new _welriLio.Class_welriLio();
			DataSet mydataset=new DataSet();
			mydataset=S1.ExcelToDS(filename,"多选题");
						
			for (int i=0;i<mydataset.Tables[0].Rows.Count ;i++)
			{
				string question=mydataset.Tables[0].Rows[i]["题目"].ToString();
				string answer=mydataset.Tables[0].Rows[i]["答案"].ToString();
				string score=mydataset.Tables[0].Rows[i]["分数"].ToString();
				if (score=="")
				{
					score="0";
				}				
				string a=mydataset.Tables[0].Rows[i]["A"].ToString();
				string b=mydataset.Tables[0].Rows[i]["B"].ToString();
				string c=mydataset.Tables[0].Rows[i]["C"].ToString();
				string d=mydataset.Tables[0].Rows[i]["D"].ToString();
				string e=mydataset.Tables[0].Rows[i]["E"].ToString();
				string f=mydataset.Tables[0].Rows[i]["F"].ToString();	
				
				
			
				string reason=mydataset.Tables[0].Rows[i]["答案解析"].ToString();

				string my_examclass=examclass.SelectedValue.ToString();
				string my_ken=ken.SelectedValue.ToString();
				string my_diff=diff.SelectedValue.ToString();

				string DBName=S1.GetActiveDB();			
				OleDbConnection Conn=new OleDbConnection(S1.Return_Conn(DBName));
				Conn.Open();

				mystr="insert into question_multi(question,a,b,c,d,e,f,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@a,@b,@c,@d,@e,@f,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
				
				OleDbCommand objCommand=new OleDbCommand(mystr,Conn);
				objCommand.Parameters.Add("@question", OleDbType.LongVarChar);
                objCommand.Parameters["@question"].Value = S1.Encrypt(question, "CHANGEME");
						
				objCommand.Parameters.Add("@a",OleDbType.VarChar,200);
				objCommand.Parameters["@a"].Value=a;

				objCommand.Parameters.Add("@b",OleDbType.VarChar,200);
				objCommand.Parameters["@b"].Value=b;

				objCommand.Parameters.Add("@c",OleDbType.VarChar,200);
				objCommand.Parameters["@c"].Value=c;

				objCommand.Parameters.Add("@d",OleDbType.VarChar,200);
				objCommand.Parameters["@d"].Value=d;

				objCommand.Parameters.Add("@e",OleDbType.VarChar,200);
				objCommand.Parameters["@e"].Value=e;

				objCommand.Parameters.Add("@f",OleDbType.VarChar,200);
				objCommand.Parameters["@f"].Value=f;
				
				
				objCommand.Parameters.Add("@answer",OleDbType.VarChar,50);
				objCommand.Parameters["@answer"].Value=answer;

				
				objCommand.Parameters.Add("@ken",OleDbType.VarChar,10);
				objCommand.Parameters["@ken"].Value=my_ken;

				objCommand.Parameters.Add("@reason",OleDbType.LongVarChar);
				objCommand.Parameters["@reason"].Value=reason;

				objCommand.Parameters.Add("@addren",OleDbType.VarChar,20);
				objCommand.Parameters["@addren"].Value=Session["admin_name"].ToString();

				objCommand.Parameters.Add("@check",OleDbType.VarChar,20);
				objCommand.Parameters["@check"].Value="已审核";

				objCommand.Parameters.Add("@examclass",OleDbType.VarChar,20);
				objCommand.Parameters["@examclass"].Value=my_examclass;

				objCommand.Parameters.Add("@score",OleDbType.Numeric);
				objCommand.Parameters["@score"].Value=score;

				objCommand.Parameters.Add("@diff",OleDbType.VarChar,20);
				objCommand.Parameters["@diff"].Value=my_diff;
					

				try
				{      
					objCommand.ExecuteNonQuery();
				}
				catch (Exception ex) 
				{
					msg.Text= ex.Message.ToString();
					throw;
				}
						
				finally
				{
					objCommand.Dispose();
					S1.Dispose();
					Conn.Dispose();
				}
			}
		}

        //填空题
		protected void To_question_fill(string filename)
		{
			// Fill-in importer with the same columns and flow as the true/false one, except that
			// the answer is passed as LongVarChar and so is not capped at 50 characters.
			string mystr="";
			_welriLio.Class_welriLio S1=new _welriLio.Class_welriLio();
			DataSet mydataset=new DataSet();
			mydataset=S1.ExcelToDS(filename,"填空题");
						
			for (int i=0;i<mydataset.Tables[0].Rows.Count ;i++)
			{
				string question=mydataset.Tables[0].Rows[i]["题目"].ToString();
				string answer=mydataset.Tables[0].Rows[i]["答案"].ToString();
				string score=mydataset.Tables[0].Rows[i]["分数"].ToString();
				if (score=="")
				{
					score="0";
				}				
				
				string reason=mydataset.Tables[0].Rows[i]["答案解析"].ToString();

				string my_examclass=examclass.SelectedValue.ToString();
				string my_ken=ken.SelectedValue.ToString();
				string my_diff=diff.SelectedValue.ToString();

				string DBName=S1.GetActiveDB();			
				OleDbConnection Conn=new OleDbConnection(S1.Return_Conn(DBName));
				Conn.Open();

				mystr="insert into question_fill(question,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
				
				OleDbCommand objCommand=new OleDbCommand(mystr,Conn);
				objCommand.Parameters.Add("@question", OleDbType.LongVarChar);
                objCommand.Parameters["@question"].Value = S1.Encrypt(question, "CHANGEME");
						
				objCommand.Parameters.Add("@answer",OleDbType.LongVarChar);
				objCommand.Parameters["@answer"].Value=answer;

				objCommand.Parameters.Add("@ken",OleDbType.VarChar,10);
				objCommand.Parameters["@ken"].Value=my_ken;

				objCommand.Parameters.Add("@reason",OleDbType.LongVarChar);
				objCommand.Parameters["@reason"].Value=reason;

				objCommand.Parameters.Add("@addren",OleDbType.VarChar,20);
				objCommand.Parameters["@addren"].Value=Session["admin_name"].ToString();

				objCommand.Parameters.Add("@check",OleDbType.VarChar,20);
				objCommand.Parameters["@check"].Value="已审核";

				objCommand.Parameters.Add("@examclass",OleDbType.VarChar,20);
				objCommand.Parameters["@examclass"].Value=my_examclass;

				objCommand.Parameters.Add("@score",OleDbType.Numeric);
				objCommand.Parameters["@score"].Value=score;

				objCommand.Parameters.Add("@diff",OleDbType.VarChar,20);
				objCommand.Parameters["@diff"].Value=my_diff;
					

				try
				{      
					objCommand.ExecuteNonQuery();
				}
				catch (Exception ex) 
				{
					msg.Text= ex.Message.ToString();
					throw;
				}
						
				finally
				{
					objCommand.Dispose();
					S1.Dispose();
					Conn.Dispose();
				}
			}
		}

        //简答题
		protected void To_question_simple(string filename)
		{
			// Short-answer importer, identical to the fill-in one apart from the sheet label and
			// the question_simple table.
			string mystr="";
			_welriLio.Class_welriLio S1=new _welriLio.Class_welriLio();
			DataSet mydataset=new DataSet();
			mydataset=S1.ExcelToDS(filename,"简答题");
						
			for (int i=0;i<mydataset.Tables[0].Rows.Count ;i++)
			{
				string question=mydataset.Tables[0].Rows[i]["题目"].ToString();
				string answer=mydataset.Tables[0].Rows[i]["答案"].ToString();
				string score=mydataset.Tables[0].Rows[i]["分数"].ToString();
				if (score=="")
				{
					score="0";
				}				
				
				string reason=mydataset.Tables[0].Rows[i]["答案解析"].ToString();

				string my_examclass=examclass.SelectedValue.ToString();
				string my_ken=ken.SelectedValue.ToString();
				string my_diff=diff.SelectedValue.ToString();

				string DBName=S1.GetActiveDB();			
				OleDbConnection Conn=new OleDbConnection(S1.Return_Conn(DBName));
				Conn.Open();

				mystr="insert into question_simple(question,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
				
				OleDbCommand objCommand=new OleDbCommand(mystr,Conn);
				objCommand.Parameters.Add("@question", OleDbType.LongVarChar);
                objCommand.Parameters["@question"].Value = S1.Encrypt(question, "CHANGEME");
						
				objCommand.Parameters.Add("@answer",OleDbType.LongVarChar);
				objCommand.Parameters["@answer"].Value=answer;

				objCommand.Parameters.Add("@ken",OleDbType.VarChar,10);
				objCommand.Parameters["@ken"].Value=my_ken;

				objCommand.Parameters.Add("@reason",OleDbType.LongVarChar);
				objCommand.Parameters["@reason"].Value=reason;

				objCommand.Parameters.Add("@addren",OleDbType.VarChar,20);
				objCommand.Parameters["@addren"].Value=Session["admin_name"].ToString();

				objCommand.Parameters.Add("@check",OleDbType.VarChar,20);
				objCommand.Parameters["@check"].Value="已审核";

				objCommand.Parameters.Add("@examclass",OleDbType.VarChar,20);
				objCommand.Parameters["@examclass"].Value=my_examclass;

				objCommand.Parameters.Add("@score",OleDbType.Numeric);
				objCommand.Parameters["@score"].Value=score;

				objCommand.Parameters.Add("@diff",OleDbType.VarChar,20);
				objCommand.Parameters["@diff"].Value=my_diff;
					

				try
				{      
					objCommand.ExecuteNonQuery();
				}
				catch (Exception ex) 
				{
					msg.Text= ex.Message.ToString();
					throw;
				}
						
				finally
				{
					objCommand.Dispose();
					S1.Dispose();
					Conn.Dispose();
				}
			}
		}

		/// <summary>
		/// Only on success does it write an alert and then a script that moves the browser to
		/// ReturnUrl. The URL is JavaScript-string-encoded so it stays inside the quoted href. On
		/// failure nothing is written and the page renders again with the error in msg.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{			
			//上传文件
			if (SaveUpFile()==true)
			{
				Response.Write ("<script language='javascript'>alert('导入完成！');</script>");
				Response.Write ("<script language='javascript'>self.location.href='" + HttpUtility.JavaScriptStringEncode(ReturnUrl()) + "'</script>");
			}
		}

		/// <summary>
		/// Leaves without importing, going to the same checked target a successful import uses.
		/// </summary>
		protected void Button2_Click(object sender, System.EventArgs e)		
		{
			Response.Redirect(ReturnUrl());   
		}

		/// <summary>
		/// Resolves the url request value against the current page address, so relative values such
		/// as ../List.aspx work. The result is used only if it is http or https and on this
		/// request's host, compared ignoring case. Anything else, such as another host or a
		/// javascript: value, falls back to the application root. A url value must be present,
		/// since ToString is called on it directly.
		/// </summary>
		private string ReturnUrl()
		{
			Uri target;
			if (Uri.TryCreate(Request.Url, Request["url"].ToString(), out target)
				&& (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
				&& string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
			{
				return target.AbsoluteUri;
			}
			return ResolveUrl("~/");
		}
	}
}
