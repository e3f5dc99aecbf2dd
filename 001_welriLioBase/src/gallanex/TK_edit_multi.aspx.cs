/*
 * Edits one multi-answer question, chosen by the id request value, and returns to the caller's
 * url. Page_Load sets the editor policy and user folder by user type and fills the knowledge and
 * exam class lists from the user's active database. Load_Data then fills the form from the row.
 * Users who are neither super nor system administrator can only load and save rows whose addren
 * matches their session name. Button1_Click checks the required fields, rewrites every column,
 * marks the question reviewed and redirects only to a local relative url.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio;

namespace gallanex
{
	public class TK_edit_multi : _welriLio.MyBasePage
	{
	
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
	
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.DropDownList examclass;
	
	
		protected System.Web.UI.WebControls.DropDownList ken;
		protected System.Web.UI.WebControls.DropDownList diff;
	
		protected System.Web.UI.WebControls.RadioButtonList type;
		protected CuteEditor.Editor question;
		protected System.Web.UI.WebControls.TextBox A;
		protected System.Web.UI.WebControls.TextBox B;
		protected System.Web.UI.WebControls.TextBox C;
		protected System.Web.UI.WebControls.TextBox D;
		protected System.Web.UI.WebControls.TextBox E;
		protected System.Web.UI.WebControls.TextBox F;
		protected System.Web.UI.WebControls.CheckBox cba;
		protected System.Web.UI.WebControls.CheckBox cbb;
		protected System.Web.UI.WebControls.CheckBox cbc;
		protected System.Web.UI.WebControls.CheckBox cbd;
		protected System.Web.UI.WebControls.CheckBox cbe;
		protected System.Web.UI.WebControls.CheckBox cbf;
		protected System.Web.UI.WebControls.TextBox score;
		protected System.Web.UI.WebControls.TextBox reason;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;

	
		/// <summary>
		/// Loads the row into the controls. The id is turned into an integer first, so a
		/// non-numeric id throws. When no row matches, because it is missing or belongs to someone
		/// else, the method returns and leaves the form empty.
		/// </summary>
		private void Load_Data(string id)
		{	
			Class_welriLio M_Class=new Class_welriLio();
			DataSet myds=new DataSet();
			string sql=" select * from question_multi  where id="+Convert.ToInt32(id);
			if (M_Class.GetUserType()!="超级管理员" && M_Class.GetUserType()!="系统管理员")
				sql+=" and addren='"+Session["admin_name"].ToString().Replace("'", "''")+"'";

            // The active database name is read from the session user's T_member row through the
            // default connection, and is then used to open the question database.
            string activeDB = M_Class.SearchID(M_Class.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");           

            OleDbConnection myConn = new OleDbConnection(M_Class.Return_Conn(activeDB));
			myConn.Open();
	
			OleDbDataAdapter myda=new OleDbDataAdapter(sql,myConn);
			myds.Clear();
			myda.Fill(myds,"question_multi");
			if (myds.Tables["question_multi"].Rows.Count==0)
			{
				M_Class.Dispose();
				myds.Dispose();
				myConn.Dispose();
				myda.Dispose();
				return;
			}
			
			// The lists must already hold these values, which is why Page_Load fills them before
			// calling this method.
			examclass.SelectedValue=myds.Tables["question_multi"].Rows[0]["examclass"].ToString();
			ken.SelectedValue=myds.Tables["question_multi"].Rows[0]["ken"].ToString();
			diff.SelectedValue=myds.Tables["question_multi"].Rows[0]["diff"].ToString().Trim();
			// Decrypted with the same fixed key Button1_Click encrypts with.
			question.Text=M_Class.Decrypt(myds.Tables["question_multi"].Rows[0]["question"].ToString(),"CHANGEME");
			A.Text=myds.Tables["question_multi"].Rows[0]["A"].ToString();
			B.Text=myds.Tables["question_multi"].Rows[0]["B"].ToString();
			C.Text=myds.Tables["question_multi"].Rows[0]["C"].ToString();
			D.Text=myds.Tables["question_multi"].Rows[0]["D"].ToString();
			E.Text=myds.Tables["question_multi"].Rows[0]["E"].ToString();
			F.Text=myds.Tables["question_multi"].Rows[0]["F"].ToString();
            // The stored answer is the comma-joined letters that Button1_Click writes. Each item
            // equal to a letter ticks that letter's box, other items are ignored, and boxes are
            // never cleared here.
            string[] listAnswer = M_Class.StringToList(myds.Tables["question_multi"].Rows[0]["answer"].ToString());
			for (int i=0;i<listAnswer.Length;i++)
			{
				if (listAnswer[i]=="A") cba.Checked=true;
				if (listAnswer[i]=="B") cbb.Checked=true;
				if (listAnswer[i]=="C") cbc.Checked=true;
				if (listAnswer[i]=="D") cbd.Checked=true;
				if (listAnswer[i]=="E") cbe.Checked=true;
				if (listAnswer[i]=="F") cbf.Checked=true;
			}
			
			reason.Text=myds.Tables["question_multi"].Rows[0]["reason"].ToString();
			score.Text=myds.Tables["question_multi"].Rows[0]["score"].ToString();
			M_Class.Dispose();
			myds.Dispose();
			myConn.Dispose();
			myda.Dispose();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{ 
				string strWhere="";
				// An id value is required in the request; it is read before anything else.
				string id=Request["id"].ToString();//试题在备选题库中的ID
				Class_welriLio M_Class=new Class_welriLio();



				// Super administrators get Admin.config, while system administrators and everyone
				// else get Guest.config. Only the last group gets the addren filter, which here
				// also limits the knowledge and exam class lists to entries that user added.
				if (M_Class.GetUserType()=="超级管理员")
				{
					question.SecurityPolicyFile="Admin.config";
					strWhere="";
				}
                else if (M_Class.GetUserType() == "系统管理员")
                {
                    question.SecurityPolicyFile = "Guest.config";
                    strWhere = "";
                }
				else
				{
					question.SecurityPolicyFile="Guest.config";
					strWhere=" and addren='"+Session["admin_name"].ToString().Replace("'", "''")+"'";

				}
                M_Class.SetUserFolder(question);

                string activeDB = M_Class.SearchID(M_Class.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
                
				// Both lists get a blank first item, so a column with no value still has an entry
				// to select.
				M_Class.combobox(M_Class.Return_Conn(activeDB),"select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+strWhere,ken);
				ken.Items.Insert(0,"");

                M_Class.combobox(M_Class.Return_Conn(activeDB), "select  bh,name from T_ExamClass where 1=1" + strWhere,examclass);
				examclass.Items.Insert(0,"");
				M_Class.Dispose();
				// Runs last, after the lists exist, so Load_Data can select the saved values.
				Load_Data(id);
			}
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Only the question and the score are required. The choices and answer boxes may be
			// empty, which gives an empty answer string.
			if(question.Text.Trim()=="")
			{
				msg.Text="题目不能为空！";
				return ;
			}

			if(score.Text.Trim()=="")
			{
				msg.Text="分数不能为空！";
				return ;
			}
			
			Class_welriLio M_Class=new Class_welriLio();

            string activeDB = M_Class.SearchID(M_Class.Return_Conn(), "select activedb from T_member where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            OleDbConnection Conn = new OleDbConnection(M_Class.Return_Conn(activeDB));
			Conn.Open();
			
			string strSql="";
		

			// Every save sets [check] to reviewed, whoever saves. For restricted users the addren
			// condition is added, so rows they do not own are not updated.
			strSql="update question_multi set question=@question,a=@a,b=@b,c=@c,d=@d,e=@e,f=@f,answer=@answer,ken=@ken,reason=@reason,[check]=@check,examclass=@examclass,score=@score,diff=@diff where id=@id";
			bool ownOnly=(M_Class.GetUserType()!="超级管理员" && M_Class.GetUserType()!="系统管理员");
			if (ownOnly) strSql+=" and addren=@addren";
			// OleDb binds parameters by position, so the Add calls follow the placeholder order in
			// the SET list, then @id, then @addren when it is present.
			OleDbCommand myCommand=new OleDbCommand(strSql, Conn);
			myCommand.Parameters.Add("@question", System.Data.OleDb.OleDbType.LongVarChar);
			myCommand.Parameters["@question"].Value=M_Class.Encrypt(question.Text.Trim(),"CHANGEME");

			myCommand.Parameters.Add("@a", System.Data.OleDb.OleDbType.VarChar, 255);
			myCommand.Parameters["@a"].Value=A.Text.Trim();

			myCommand.Parameters.Add("@b", System.Data.OleDb.OleDbType.VarChar, 255);
			myCommand.Parameters["@b"].Value=B.Text.Trim();

			myCommand.Parameters.Add("@c", System.Data.OleDb.OleDbType.VarChar, 255);
			myCommand.Parameters["@c"].Value=C.Text.Trim();

			myCommand.Parameters.Add("@d", System.Data.OleDb.OleDbType.VarChar, 255);
			myCommand.Parameters["@d"].Value=D.Text.Trim();

			myCommand.Parameters.Add("@e", System.Data.OleDb.OleDbType.VarChar, 255);
			myCommand.Parameters["@e"].Value=E.Text.Trim();

			myCommand.Parameters.Add("@f", System.Data.OleDb.OleDbType.VarChar, 255);
			myCommand.Parameters["@f"].Value=F.Text.Trim();

			// Uses the format Load_Data expects: checked letters in A to F order joined by commas.
			// For example, B and D give "B,D".
			System.Text.StringBuilder strAnswer=new System.Text.StringBuilder();
			if (cba.Checked==true) strAnswer.Append("A");
			if (cbb.Checked==true)
			{
				if (strAnswer.Length>0) strAnswer.Append(",B"); else strAnswer.Append("B");
			}
			if (cbc.Checked==true)
			{
				if (strAnswer.Length>0) strAnswer.Append(",C"); else strAnswer.Append("C");
			}
			if (cbd.Checked==true)
			{
				if (strAnswer.Length>0) strAnswer.Append(",D"); else strAnswer.Append("D");
			}
			if (cbe.Checked==true)
			{
				if (strAnswer.Length>0) strAnswer.Append(",E"); else strAnswer.Append("E");
			}
			if (cbf.Checked==true)
			{
				if (strAnswer.Length>0) strAnswer.Append(",F"); else strAnswer.Append("F");
			}
			myCommand.Parameters.Add("@answer", System.Data.OleDb.OleDbType.VarChar, 50);
			myCommand.Parameters["@answer"].Value=strAnswer.ToString();

			
			myCommand.Parameters.Add("@ken", System.Data.OleDb.OleDbType.VarChar, 10);
			myCommand.Parameters["@ken"].Value=ken.SelectedValue.Trim();

			myCommand.Parameters.Add("@reason", System.Data.OleDb.OleDbType.LongVarChar);
			myCommand.Parameters["@reason"].Value=reason.Text.Trim();

			myCommand.Parameters.Add("@check", System.Data.OleDb.OleDbType.VarChar, 20);
			myCommand.Parameters["@check"].Value="已审核";

			
			myCommand.Parameters.Add("@examclass", System.Data.OleDb.OleDbType.VarChar, 20);
			myCommand.Parameters["@examclass"].Value=examclass.SelectedValue.ToString();

			myCommand.Parameters.Add("@score", System.Data.OleDb.OleDbType.Numeric);
			myCommand.Parameters["@score"].Value=score.Text.Trim();

			myCommand.Parameters.Add("@diff", System.Data.OleDb.OleDbType.VarChar, 20);
			myCommand.Parameters["@diff"].Value=diff.SelectedValue.ToString();

			myCommand.Parameters.Add("@id", System.Data.OleDb.OleDbType.VarChar, 20);
			myCommand.Parameters["@id"].Value=Request["id"].ToString();
			if (ownOnly) myCommand.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
			try
			{
				// Zero affected rows means the id matched nothing or, for a restricted user, the
				// row is not theirs. The form then stays on the page with a message.
				if (myCommand.ExecuteNonQuery()==0)
				{
					msg.Text="无权修改该试题！";
					return ;
				}
				msg.Text="保存成功!";
				// Returns only to a url that IsLocalUrl accepts; otherwise the page stays put with
				// the success message.
				if (IsLocalUrl(Request["url"])) Response.Redirect(Request["url"].ToString());//影响备选试题默认页面，所以采用了这样的方式
				
			}
			catch (Exception ex)
			{
				msg.Text=ex.Message.ToString();
				return ;
			}
			finally
			{
				myCommand.Dispose();
				M_Class.Dispose();
				Conn.Dispose();
			}

		}

		/// <summary>
		/// Accepts only relative references. Null, empty, and anything starting with //, with a
		/// slash followed by a backslash, or with a backslash are rejected first. Uri.TryCreate
		/// with UriKind.Relative then rejects absolute addresses that carry a scheme. A plain page
		/// name such as "list.aspx?page=2" passes.
		/// </summary>
		private static bool IsLocalUrl(string url)
		{
			if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
				return false;
			Uri parsed;
			return Uri.TryCreate(url, UriKind.Relative, out parsed);
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			// Cancel leaves without saving, under the same local-url rule.
			if (IsLocalUrl(Request["url"])) Response.Redirect(Request["url"].ToString());//影响备选试题默认页面，所以采用了这样的方式
		}

		protected void type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Uses the same preset mapping as the add page; a value that matches none of the
			// labels changes nothing.
			if (type.SelectedValue.ToString().Trim()=="全部")
			{
				question.AutoConfigure=CuteEditor.AutoConfigure.Full;
			}
			else if (type.SelectedValue.ToString().Trim()=="通用型")
			{
				question.AutoConfigure=CuteEditor.AutoConfigure.Medium;
			}
			else if (type.SelectedValue.ToString().Trim()=="精简版")
			{
				question.AutoConfigure=CuteEditor.AutoConfigure.LitServiceMin;
			}
			else if (type.SelectedValue.ToString().Trim()=="简约型")
			{
				question.AutoConfigure=CuteEditor.AutoConfigure.LitServiceMid;
			}
			else if (type.SelectedValue.ToString().Trim()=="迷你型")
			{
				question.AutoConfigure=CuteEditor.AutoConfigure.Mid;
			}
			else if (type.SelectedValue.ToString().Trim()=="无菜单")
			{
				question.AutoConfigure=CuteEditor.AutoConfigure.NoToolsPlease;
			}
		}

		protected void question_TextChanged(object sender, System.EventArgs e)
		{

		}
	}
}
