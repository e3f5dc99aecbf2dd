/*
 * Edits one row of question_ReadOption, chosen by the id request value. On the first request, the
 * editor's security policy file is chosen from the user type, and Load_Data fills the form.
 * Filling the form decrypts the question text and ticks the A–F boxes from the stored answer.
 * Saving checks that the question and score are not empty, encrypts the question with the same
 * fixed key and rebuilds the answer string from the boxes. It then runs a parameterized update and
 * redirects to the url request value only when IsLocalUrl accepts it. The cancel button uses the
 * same redirect check, and the type list switches the editor's toolbar preset.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using CuteEditor;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace gallanex
{ 
	/// <summary>
	/// TK_edit_ReadOption 的摘要说明。
	/// </summary>
	public class TK_edit_ReadOption : _welriLio.MyBasePage
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.TextBox optionid;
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
	


    //加载数据，显示到表单
    private void Load_Data(string id)
    {

        _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();




        DataSet oDataSet = new DataSet();

        string cmdTreeText = " select * from question_ReadOption  where id=?";

        string ActiveDB = cls.GetActiveDB();
        System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(cls.Return_Conn(ActiveDB));
        Conn.Open();
        System.Data.OleDb.OleDbDataAdapter myCommand = new System.Data.OleDb.OleDbDataAdapter(cmdTreeText, Conn);                       
        myCommand.SelectCommand.Parameters.AddWithValue("@id", id);
        oDataSet.Clear();
        // Only the question column is stored encrypted. It is decrypted with the same key that
        // Button1_Click uses to encrypt, and the other columns are copied as they are.
        myCommand.Fill(oDataSet, "question_ReadOption");
        //设置对应的值
        question.Text = cls.Decrypt(oDataSet.Tables["question_ReadOption"].Rows[0]["question"].ToString(), "CHANGEME");
        A.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["A"].ToString();
        B.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["B"].ToString();
        C.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["C"].ToString();
        D.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["D"].ToString();
        E.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["E"].ToString();
        F.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["F"].ToString();
        // The save routine writes the answer as letters joined by commas, such as "A,C". Each
        // element here that equals a letter ticks that letter's box. Any other element is ignored.
        string[] daanarray = cls.StringToList(oDataSet.Tables["question_ReadOption"].Rows[0]["answer"].ToString());
        for (int i = 0; i < daanarray.Length; i++)
        {
            if (daanarray[i] == "A")
                cba.Checked = true;
            if (daanarray[i] == "B")
                cbb.Checked = true;
            if (daanarray[i] == "C")
                cbc.Checked = true;
            if (daanarray[i] == "D")
                cbd.Checked = true;
            if (daanarray[i] == "E")
                cbe.Checked = true;
            if (daanarray[i] == "F")
                cbf.Checked = true;
        }
        reason.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["reason"].ToString();
        score.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["score"].ToString();
        optionid.Text = oDataSet.Tables["question_ReadOption"].Rows[0]["optionid"].ToString();
        //释放对象
        cls.Dispose();
        oDataSet.Dispose();
        Conn.Dispose();
        myCommand.Dispose();

    }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                string valueClass = "";
                // Request["id"] must be present; a missing id fails at ToString before anything
                // loads.
                string id = Request["id"].ToString();
                _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();

                // Only the super administrator user type gets the Admin policy file for the
                // editor. Every other user type gets Guest.
                if (cls.GetUserType() == "超级管理员")
                { question.SecurityPolicyFile = "Admin.config"; valueClass = ""; }
                else
                { question.SecurityPolicyFile = "Guest.config"; valueClass = ""; }

                cls.SetUserFolder(question);
                cls.Dispose();

                // Loading runs only on the first request, so on a postback the values the user
                // edited are not overwritten by the stored row.
                Load_Data(id);
			}

		}

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            // Only the question and the score are required; the option texts and the answer may be
            // empty.
            if (question.Text.Trim()=="")
            {
                msg.Text = "题目不能为空！";
               
            }
            else if (score.Text.Trim() == "")
            {
                msg.Text = "分数不能为空！";
                
            }
            else
            {

          
            _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
            string ActiveDB = cls.GetActiveDB();
            OleDbConnection Conn = new OleDbConnection(cls.Return_Conn(ActiveDB));
            Conn.Open();
            string str="";

            // OleDb binds parameters by position, not by name. The Parameters.Add calls below must
            // therefore stay in the same order as the placeholders in this statement.
            str = "update question_ReadOption set question=@question,a=@a,b=@b,c=@c,d=@d,e=@e,f=@f,answer=@answer,reason=@reason,score=@score,optionid=@optionid where id=@id";            
      
            OleDbCommand Cmd = new OleDbCommand(str, Conn);
            Cmd.Parameters.Add("@question", System.Data.OleDb.OleDbType.LongVarChar);
            // The question is encrypted with the same key that Load_Data decrypts with, so the two
            // must stay in step.
            Cmd.Parameters["@question"].Value =cls.Encrypt( question.Text.Trim(),"CHANGEME");

            Cmd.Parameters.Add("@a", System.Data.OleDb.OleDbType.VarChar,255);
            Cmd.Parameters["@a"].Value = A.Text.Trim();

            Cmd.Parameters.Add("@b", System.Data.OleDb.OleDbType.VarChar,255);
            Cmd.Parameters["@b"].Value = B.Text.Trim();

            Cmd.Parameters.Add("@c", System.Data.OleDb.OleDbType.VarChar,255);
            Cmd.Parameters["@c"].Value = C.Text.Trim();

            Cmd.Parameters.Add("@d", System.Data.OleDb.OleDbType.VarChar,255);
            Cmd.Parameters["@d"].Value = D.Text.Trim();

            Cmd.Parameters.Add("@e", System.Data.OleDb.OleDbType.VarChar,255);
            Cmd.Parameters["@e"].Value = E.Text.Trim();

            Cmd.Parameters.Add("@f", System.Data.OleDb.OleDbType.VarChar,255);
            Cmd.Parameters["@f"].Value = F.Text.Trim();


            // Builds the answer in fixed A–F order, with commas only between letters. For example,
            // ticking cbb and cbd gives "B,D", and ticking nothing gives an empty string.
            StringBuilder strText = new StringBuilder();
            if (cba.Checked)
                strText.Append("A");
            if (cbb.Checked)
            {
                if (strText.Length > 0)
                    strText.Append(",B");
                else
                    strText.Append("B");
            }
            if (cbc.Checked)
            {
                if (strText.Length > 0)
                    strText.Append(",C");
                else
                    strText.Append("C");
            }
            if (cbd.Checked)
            {
                if (strText.Length > 0)
                    strText.Append(",D");
                else
                    strText.Append("D");
            }
            if (cbe.Checked)
            {
                if (strText.Length > 0)
                    strText.Append(",E");
                else
                    strText.Append("E");
            }
            if (cbf.Checked)
            {
                if (strText.Length > 0)
                    strText.Append(",F");
                else
                    strText.Append("F");
            }
            // The answer parameter is capped at 50 characters, which is enough for all six letters
            // and their commas.
            Cmd.Parameters.Add("@answer",System.Data.OleDb.OleDbType.VarChar,50);
            Cmd.Parameters["@answer"].Value =strText.ToString();

            Cmd.Parameters.Add("@reason", System.Data.OleDb.OleDbType.LongVarChar);
            Cmd.Parameters["@reason"].Value = reason.Text.Trim();

            Cmd.Parameters.Add("@score", System.Data.OleDb.OleDbType.Numeric);
            // The score and optionid text is given to Numeric and Integer parameters. Text that
            // cannot convert fails at ExecuteNonQuery, and the catch shows the error message.
            Cmd.Parameters["@score"].Value = score.Text.Trim();    

            Cmd.Parameters.Add("@optionid", System.Data.OleDb.OleDbType.Integer);
            Cmd.Parameters["@optionid"].Value = optionid.Text.Trim(); 

            Cmd.Parameters.Add("@id", System.Data.OleDb.OleDbType.VarChar, 20);
            // The row key again comes from the id request value, not from a form field.
            Cmd.Parameters["@id"].Value = Request["id"].ToString(); 

            try
            {
                
                Cmd.ExecuteNonQuery();
                msg.Text = "保存成功!";

                // Redirects only after the update succeeds, and only to a url that IsLocalUrl
                // accepts. Otherwise the page stays and shows the success message.
                if (IsLocalUrl(Request["url"].ToString())) Response.Redirect(Request["url"].ToString());

            }
            catch (Exception e1)
            {
                msg.Text = e1.Message.ToString();
                return;
            }
            finally
            {
                Cmd.Dispose();
                cls.Dispose();
                Conn.Dispose();
            }

            }
        
        }

        //判断是否为站内地址
        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in url)
                if (!char.IsControl(ch) && !char.IsWhiteSpace(ch)) sb.Append(ch == '\\' ? '/' : ch);
            string u = sb.ToString();
            if (u.StartsWith("//")) return false;
            int colon = u.IndexOf(':');
            int end = u.IndexOfAny(new char[] { '/', '?', '#' });
            return colon < 0 || (end >= 0 && colon > end);
        }

        protected void Button2_Click(object sender, System.EventArgs e)
        {
            // Cancel returns without saving, and does nothing when the url is rejected.
            if (IsLocalUrl(Request["url"].ToString())) Response.Redirect(Request["url"].ToString());
        }

        protected void type_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Maps each of the six preset labels to a CuteEditor AutoConfigure value; any other
            // value leaves the editor unchanged.
            if (type.SelectedValue.ToString().Trim() == "全部")
            {
                question.AutoConfigure =  AutoConfigure.Full;
            }
            else if (type.SelectedValue.ToString().Trim() == "通用型")
            {
                question.AutoConfigure = AutoConfigure.Full_noform;
            }
            else if (type.SelectedValue.ToString().Trim() == "精简版")
            {
                question.AutoConfigure = AutoConfigure.Simple;
            }
            else if (type.SelectedValue.ToString().Trim() == "简约型")
            {
                question.AutoConfigure = AutoConfigure.Compact;
            }
            else if (type.SelectedValue.ToString().Trim() == "迷你型")
            {
                question.AutoConfigure = AutoConfigure.Minimal;
            }
            else if (type.SelectedValue.ToString().Trim() == "无菜单")
            {
                question.AutoConfigure = AutoConfigure.None;
            }
        }



    }
}
