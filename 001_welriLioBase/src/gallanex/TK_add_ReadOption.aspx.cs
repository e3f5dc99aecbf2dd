/*
 * Adds one reading-option question under the option id that the list page stored in session. The
 * question has up to six choice texts, a multi-letter answer, an explanation and a score.
 * Page_Load picks the rich editor's security policy by user type, points the editor at the user's
 * folder and refills the score from a cookie. Button1_Click checks the required fields, encrypts
 * the question text with the fixed key that the list page decrypts with, inserts the row and
 * returns to the list. type_SelectedIndexChanged only changes the editor's toolbar preset.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio;

namespace gallanex
{
	public class TK_add_ReadOption : _welriLio.MyBasePage
	{
	

		protected System.Web.UI.HtmlControls.HtmlForm form1;
	
		protected System.Web.UI.WebControls.TextBox optionid;
		protected System.Web.UI.WebControls.RadioButtonList type;
		/// <summary>
		/// Rich text editor for the question body. Its text is stored encrypted, while the choice
		/// and reason fields are stored as plain text.
		/// </summary>
		protected CuteEditor.Editor question;
		protected System.Web.UI.WebControls.TextBox A;
		protected System.Web.UI.WebControls.TextBox B;
		protected System.Web.UI.WebControls.TextBox C;
		protected System.Web.UI.WebControls.TextBox D;
		protected System.Web.UI.WebControls.TextBox E;
		protected System.Web.UI.WebControls.TextBox F;
		/// <summary>
		/// There is one checkbox per choice, A to F, and Button1_Click joins the ticked ones into
		/// the stored answer string.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox cba;
		protected System.Web.UI.WebControls.CheckBox cbb;
		protected System.Web.UI.WebControls.CheckBox cbc;
		protected System.Web.UI.WebControls.CheckBox cbd;
		protected System.Web.UI.WebControls.CheckBox cbe;
		protected System.Web.UI.WebControls.CheckBox cbf;
		/// <summary>
		/// The score is carried from one addition to the next through the score cookie, so repeated
		/// entries keep the last value.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox score;
		protected System.Web.UI.WebControls.TextBox reason;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				string strWhere="";
				Class_welriLio M_Class=new Class_welriLio();
                string activeDB = M_Class.GetActiveDB();

				// Only the super administrator user type gets the Admin.config editor policy;
				// every other user type gets Guest.config.
				if (M_Class.GetUserType()=="超级管理员")
				{
					question.SecurityPolicyFile="Admin.config";
					strWhere="";
				}
				else
				{
					question.SecurityPolicyFile="Guest.config";
					strWhere=" and addren='"+Session["admin_name"].ToString().Replace("'", "''")+"'";
				}
				M_Class.SetUserFolder(question);
				M_Class.Dispose();

				// Restores the score that Button1_Click wrote on an earlier save, so a run of
				// questions can share one score.
				if(Request.Cookies["score"]!=null)
				{
					score.Text=Request.Cookies["score"].Value.ToString();

				}

				// This session entry must exist: the list page's Page_Load sets it from its
				// optionid query value.
				optionid.Text=Session["optionid"].ToString();



			}
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Only the question text, choice A and the score are required. Choices B to F, the
			// answer boxes and the reason may be left empty.
			if(question.Text.Trim()=="")
			{
				msg.Text="题目不能为空！";
				return ;
			}
			if(A.Text.Trim()=="")
			{
				msg.Text="选项A不能为空！";
				return ;
			}
	
			if(score.Text.Trim()=="")
			{
				msg.Text="分数不能为空！";
				return ;
			}
			
			if(score.Text.Trim()!=null)
			{
				Response.Cookies["score"].Value=score.Text.Trim();//页面刷新后，取出本次输入的考试分数值

			}

			Class_welriLio M_Class=new Class_welriLio();
            string activeDB = M_Class.GetActiveDB();
            // Opens a connection to the database whose connection string Return_Conn builds from
            // the active database name.
            OleDbConnection Conn = new OleDbConnection(M_Class.Return_Conn(activeDB));
			Conn.Open();
			
			string strSql="";
		

			// OleDb binds parameters by position, not by name, so the Add calls below must follow
			// the order of the placeholders in this column list.
			strSql="insert into question_ReadOption(question,a,b,c,d,e,f,answer,reason,score,optionid) values(@question,@a,@b,@c,@d,@e,@f,@answer,@reason,@score,@optionid)";
			OleDbCommand myCommand=new OleDbCommand(strSql, Conn);
			myCommand.Parameters.Add("@question", System.Data.OleDb.OleDbType.LongVarChar);
			// The text is encrypted with a fixed key, and TK_add_ReadOption_select.myfun decrypts
			// with the same key, so the two must change together.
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

			// Builds the answer from the checked letters in A to F order, joined by commas. For
			// example, A and C checked gives "A,C", and nothing checked gives an empty string. A
			// comma is only added once a letter is already there.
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

			
			myCommand.Parameters.Add("@reason", System.Data.OleDb.OleDbType.LongVarChar);
			myCommand.Parameters["@reason"].Value=reason.Text.Trim();
			
			// The score text is passed as it is. If the provider cannot turn it into a number,
			// execution throws and the catch shows the error in msg; the optionid text goes into
			// its Integer parameter the same way.
			myCommand.Parameters.Add("@score", System.Data.OleDb.OleDbType.Numeric);
			myCommand.Parameters["@score"].Value=score.Text.Trim();
			

            myCommand.Parameters.Add("@optionid", System.Data.OleDb.OleDbType.Integer);
            myCommand.Parameters["@optionid"].Value = optionid.Text.Trim();

			try
			{
				myCommand.ExecuteNonQuery();
				msg.Text="保存成功!";
				// Leaves for the list page, which reloads the rows for the option id held in
				// session.
				Response.Redirect("TK_add_ReadOption_select.aspx");
				Button2_Click(sender,e);

			}
			catch (Exception ex)
			{
				msg.Text=ex.Message.ToString();
				return ;
			}
			finally
			{
				// Disposal runs on success and on failure alike, closing the connection opened
				// above.
				myCommand.Dispose();
				M_Class.Dispose();
				Conn.Dispose();
			}
		}

		/// <summary>
		/// Clears the entry fields and returns to the list without saving.
		/// </summary>
		protected void Button2_Click(object sender, System.EventArgs e)
		{
			question.Text="";
			A.Text="";
			B.Text="";
			C.Text="";
			D.Text="";
			E.Text="";
			F.Text="";
			reason.Text="";

			Response.Redirect("TK_add_ReadOption_select.aspx");
		
		}

		protected void type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Maps the chosen preset label to an editor toolbar configuration. A value that
			// matches none of the six labels leaves the editor as it was.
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
	}
}
