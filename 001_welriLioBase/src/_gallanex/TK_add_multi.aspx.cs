/*
 * Adds a multiple-answer question to the user's active database. On the first request, Page_Load
 * sets the rich-text editor's policy by user type, fills the knowledge-point and exam-class lists
 * (limited to the user's own rows for non-admin types) and restores the last used choices from
 * cookies. Button1_Click validates the form, saves the choices back to cookies, builds the answer
 * string from the six checkboxes and inserts one parameterized row with the question text
 * encrypted. Button2_Click clears the fields and goes to the question list page, and
 * type_SelectedIndexChanged switches the editor's toolbar preset.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace _gallanex
{
	public class TK_add_multi : MyBasePage
	{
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

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// atype is an extra SQL filter appended to both list queries; it stays empty for
				// the two administrator types.
				string atype="";
				Class_welriLio a_welriLio=new Class_welriLio();
				string dn=a_welriLio.GetActiveDB() ;
				// The two administrator type strings see every list row, and only the first of
				// them gets the Admin.config editor policy. Any other type gets Guest.config and a
				// filter on addren, built from session admin_name with its quotes doubled.
				if(a_welriLio.GetUserType()=="超级管理员")
				{
					question.SecurityPolicyFile="Admin.config";
					atype="";
				}
				else if(a_welriLio.GetUserType()=="系统管理员")
				{
					question.SecurityPolicyFile="Guest.config";//不能修改全局设置
					atype="";
				}
				else
				{
					question.SecurityPolicyFile="Guest.config";//不能修改全局设置
					atype=" and addren='"+Session["admin_name"].ToString().Replace("'","''")+"'";
				}

				a_welriLio.SetUserFolder(question);
				// Both lists are read from the active database dn rather than the main one. Each
				// list gets an empty first item so that no value is preselected.
				a_welriLio.combobox (a_welriLio.Return_Conn(dn),"select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+atype,ken);
				ken.Items.Insert(0,"");
				a_welriLio.combobox(a_welriLio.Return_Conn(dn),"select  bh,name from T_ExamClass where 1=1"+atype,examclass);
				examclass.Items.Insert(0,"");
				a_welriLio.Dispose ();

				// 记住用户输入的数据
				if(Request.Cookies["examclass"]!=null)
				{
					// Cookies saved by the last successful submit preselect the same exam class,
					// knowledge point, difficulty and score.
					examclass.SelectedValue=Request.Cookies["examclass"].Value.ToString() ;
				}
				if(Request.Cookies["ken"]!=null)
				{
					ken.SelectedValue=Request.Cookies["ken"].Value.ToString() ;
				}
				if(Request.Cookies["diff"]!=null)
				{
					diff.SelectedValue=Request.Cookies["diff"].Value.ToString() ;
				}
				if(Request.Cookies["score"]!=null)
				{
					score.Text=Request.Cookies["score"].Value.ToString() ;
				}
			}
		}


		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Checks run in order and stop at the first failure: question text, then option A,
			// then score. Options B to F and the answer checkboxes may be left empty.
			if(question.Text.Trim()=="")
			{
				msg.Text="题目不能为空！";
			}
			else if(A.Text.Trim()=="")
			{
				msg.Text="选项A不能为空！";
			}
			else if(score.Text.Trim()=="")
			{
				msg.Text="分数不能为空！";
			}

			else
			{
				// 记住用户输入的数据
				if (examclass.SelectedIndex >= 0)
				{
					// Choices are stored in cookies only after validation passes, so a rejected
					// form doesn't overwrite the saved defaults.
					Response.Cookies["examclass"].Value=examclass.SelectedValue.ToString() ;
				}
				if (ken.SelectedIndex >= 0)
				{
					Response.Cookies["ken"].Value=ken.SelectedValue.ToString() ;
				}
				if (diff.SelectedIndex >= 0)
				{
					Response.Cookies["diff"].Value=diff.SelectedValue.ToString() ;
				}
				if(score.Text.Trim() !=null)
				{
					Response.Cookies["score"].Value=score.Text.Trim();
				}
				
				// 将用户数据插入数据库
				Class_welriLio a_welriLio=new Class_welriLio();
				// The target database is the activedb column of the T_member row whose bh equals
				// the session user name.
				string dn=a_welriLio.SearchID(a_welriLio.Return_Conn(),"select activedb from T_member where bh='"+Session["admin_name"].ToString().Replace("'","''") +"'") ;

				System.Data.OleDb.OleDbConnection MyConn=new System.Data.OleDb.OleDbConnection(a_welriLio.Return_Conn(dn));
				MyConn.Open();
				string strsql="";
				// OleDb binds parameters by position, not by name, so the Add calls below must
				// stay in the same order as the placeholders in this statement.
				strsql="insert into question_multi(question,a,b,c,d,e,f,answer,ken,reason,addren,[check],examclass,score,diff)"
					+" values(@question,@a,@b,@c,@d,@e,@f,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)" ;
				System.Data.OleDb.OleDbCommand cmd=new System.Data.OleDb.OleDbCommand(strsql,MyConn);
				cmd.Parameters.Add("@question",System.Data.OleDb.OleDbType.LongVarChar);
				// Only the question text is stored encrypted, with this page's fixed key. The
				// options and the explanation are stored as plain trimmed text.
				cmd.Parameters["@question"].Value=a_welriLio.Encrypt(question.Text.Trim(),"CHANGEME");//加密字符串；

				cmd.Parameters.Add("@a",System.Data.OleDb.OleDbType.VarChar,255);
				cmd.Parameters["@a"].Value=A.Text.Trim();			
				cmd.Parameters.Add("@b",System.Data.OleDb.OleDbType.VarChar,255);
				cmd.Parameters["@b"].Value=B.Text.Trim();
				cmd.Parameters.Add("@c",System.Data.OleDb.OleDbType.VarChar,255);
				cmd.Parameters["@c"].Value=C.Text.Trim();
				cmd.Parameters.Add("@d",System.Data.OleDb.OleDbType.VarChar,255);
				cmd.Parameters["@d"].Value=D.Text.Trim();
				cmd.Parameters.Add("@e",System.Data.OleDb.OleDbType.VarChar,255);
				cmd.Parameters["@e"].Value=E.Text.Trim();
				cmd.Parameters.Add("@f",System.Data.OleDb.OleDbType.VarChar,255);
				cmd.Parameters["@f"].Value=F.Text.Trim();

				// Builds the answer from the checked boxes in A-to-F order, comma-separated
				// without spaces: A and C checked give "A,C", and none checked gives an empty
				// string.
				System.Text.StringBuilder danxuan=new System.Text.StringBuilder();
				if(cba.Checked) danxuan.Append("A");
				if(cbb.Checked ) 
				{
					if(danxuan.Length>0) danxuan.Append(",B");
					else danxuan.Append("B");
				}
				if(cbc.Checked )
				{
					if(danxuan.Length>0) danxuan.Append(",C");
					else danxuan.Append("C");
				}
				if(cbd.Checked )
				{
					if(danxuan.Length>0) danxuan.Append(",D");
					else danxuan.Append("D");
				}
				if(cbe.Checked )
				{
					if(danxuan.Length>0) danxuan.Append(",E");
					else danxuan.Append("E");
				}
				if(cbf.Checked )
				{
					if(danxuan.Length>0) danxuan.Append(",F");
					else danxuan.Append("F");
				}

				cmd.Parameters.Add("@answer",System.Data.OleDb.OleDbType.VarChar,50);
				cmd.Parameters["@answer"].Value=danxuan.ToString();
				cmd.Parameters.Add("@ken",System.Data.OleDb.OleDbType.VarChar,10);
				cmd.Parameters["@ken"].Value=ken.SelectedValue.Trim();
				cmd.Parameters.Add("@reason",System.Data.OleDb.OleDbType.LongVarChar);
				cmd.Parameters["@reason"].Value=reason.Text.Trim();
				cmd.Parameters.Add("@addren",System.Data.OleDb.OleDbType.VarChar,20);
				cmd.Parameters["@addren"].Value=Session["admin_name"].ToString();
				cmd.Parameters.Add("@check",System.Data.OleDb.OleDbType.VarChar,20);
				// Every question added here is stored with the check status string 已审核.
				cmd.Parameters["@check"].Value="已审核";
				cmd.Parameters.Add("@examclass",System.Data.OleDb.OleDbType.VarChar,20);
				cmd.Parameters["@examclass"].Value=examclass.SelectedValue.ToString();
				cmd.Parameters.Add("@score",System.Data.OleDb.OleDbType.Numeric );
				// The score text is passed as is, and the provider converts it to Numeric when the
				// command runs. A non-numeric score fails at that point, inside the try, and its
				// message reaches msg.
				cmd.Parameters["@score"].Value=score.Text.Trim();
				cmd.Parameters.Add("@diff",System.Data.OleDb.OleDbType.VarChar,20);
				cmd.Parameters["@diff"].Value=diff.SelectedValue.ToString();

				try
				{
					// On success the browser is sent to the question list page. On an exception
					// its message is shown in msg and the form keeps its input. The finally block
					// disposes the command, helper and connection either way.
					cmd.ExecuteNonQuery () ;
					msg.Text="保存成功!";
					Response.Redirect("TK_add_multi_select.aspx");
					Button2_Click (sender, e);
				}
				catch (Exception ee)
				{
					msg.Text =ee.Message.ToString() ;
					return;
				}
				finally
				{
					cmd.Dispose ();
					a_welriLio.Dispose ();
					MyConn.Dispose () ;
				}
			}
		}

		/// <summary>
		/// Clears the question, the options and the explanation, then sends the browser to the
		/// question list page.
		/// </summary>
		protected void Button2_Click(object sender, System.EventArgs e)
		{
			// 清空
			question.Text="";
			A.Text="";
			B.Text="";
			C.Text="";
			D.Text="";
			E.Text="";
			F.Text="";
			reason.Text="";
			Response.Redirect("TK_add_multi_select.aspx");
		}

		protected void type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Maps each of the six preset names to an editor AutoConfigure level, from Everything
			// down to None. Any other value leaves the editor unchanged.
			if(type.SelectedValue.ToString().Trim()=="全部")
			{
				question.AutoConfigure =CuteEditor.AutoConfigure.Everything  ;
			}
			else if(type.SelectedValue.ToString().Trim()=="通用型")
			{
				question.AutoConfigure =CuteEditor.AutoConfigure.Full  ;
			}
			else if(type.SelectedValue.ToString().Trim()=="精简版")
			{
				question.AutoConfigure =CuteEditor.AutoConfigure.Advanced  ;
			}
			else if(type.SelectedValue.ToString().Trim()=="简约型")
			{
				question.AutoConfigure =CuteEditor.AutoConfigure.Medium  ;
			}
			else if(type.SelectedValue.ToString().Trim()=="迷你型")
			{
				question.AutoConfigure =CuteEditor.AutoConfigure.Tiny  ;
			}
			else if(type.SelectedValue.ToString().Trim()=="无菜单")
			{
				question.AutoConfigure =CuteEditor.AutoConfigure.None  ;
			}

		}

	}
}
