/*
 * Edits one reading question from question_read, chosen by the id in the query string. Page_Load
 * picks the editor's security policy and the visible knowledge points and exam classes by user
 * type, then Load_Data fills the controls from the row, decrypting the question text.
 * Button1_Click saves the fields back encrypted, limited to the user's own rows unless they are an
 * administrator. Both buttons return to the url parameter only when IsLocalUrl accepts it.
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
namespace gallanex
{
public class TK_edit_Read : _welriLio.MyBasePage
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DropDownList examclass;
    protected System.Web.UI.WebControls.DropDownList ken;
    protected System.Web.UI.WebControls.DropDownList diff;
    protected System.Web.UI.WebControls.RadioButtonList type;
    protected CuteEditor.Editor question;
    protected System.Web.UI.WebControls.TextBox optionid;
    protected System.Web.UI.WebControls.TextBox reason;
    protected System.Web.UI.WebControls.Label msg;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    
    private void Load_Data(string id)
    {
        _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();

        string strSQL;
        // The row is selected through a parameter, and the id must match a row, since Rows[0]
        // throws when the table is empty.
        strSQL = " select * from question_read  where id=@id";
        DataSet ds = new DataSet();

         string dbn = cbbsoft.GetActiveDB();
  
  

        OleDbConnection objConn;
      objConn=new OleDbConnection(cbbsoft.Return_Conn(dbn));

        objConn.Open();

        OleDbDataAdapter sqldat = new OleDbDataAdapter(strSQL, objConn);
        sqldat.SelectCommand.Parameters.AddWithValue("@id", id.ToString());
        ds.Clear();
        sqldat.Fill(ds, "question_read");

        examclass.SelectedValue = ds.Tables["question_read"].Rows[0]["examclass"].ToString();
        ken.SelectedValue = ds.Tables["question_read"].Rows[0]["ken"].ToString();
        this.diff.SelectedValue=ds.Tables["question_read"].Rows[0]["diff"].ToString().Trim();
        // Question text is stored encrypted and is decrypted here with the same key Button1_Click
        // uses to encrypt it.
        question.Text = cbbsoft.Decrypt(ds.Tables["question_read"].Rows[0]["question"].ToString(),"CHANGEME");
      reason.Text= ds.Tables["question_read"].Rows[0]["reason"].ToString();

optionid.Text=ds.Tables["question_read"].Rows[0]["optionid"].ToString();

        cbbsoft.Dispose();
        ds.Dispose();
        objConn.Dispose();
        sqldat.Dispose();
    }



    protected void Page_Load(object sender, EventArgs e)
    {

        
        if (!IsPostBack)
        {
string typestr;
typestr="";
              string submitid;
             submitid = Request["id"].ToString(); //得到传送过来的试题id


  _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();
      if (cbbsoft.GetUserType()=="超级管理员")
      {
      // Super administrators get the Admin.config editor policy and everyone else gets
      // Guest.config; non-administrators also see only their own knowledge points and exam
      // classes.
      question.SecurityPolicyFile="Admin.config"; 
    typestr="";
      }else  if (cbbsoft.GetUserType()=="系统管理员")
      {
      question.SecurityPolicyFile = "Guest.config";
    typestr="";
      }else{
    question.SecurityPolicyFile = "Guest.config";
      typestr=" and addren='"+Session["admin_name"].ToString().Replace("'", "''")+"'";
      }
       cbbsoft.SetUserFolder(question);

      string dbn = cbbsoft.GetActiveDB();
      cbbsoft.combobox(cbbsoft.Return_Conn(dbn),"select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+typestr,ken);
    ken.Items.Insert(0,"");

  
   cbbsoft.combobox(cbbsoft.Return_Conn(dbn),"select  bh,name from T_ExamClass where 1=1"+typestr,examclass);
      
    examclass.Items.Insert(0,"");
 

    cbbsoft.Dispose();
            // Load_Data runs after the lists are filled, so the saved examclass and ken values can
            // be selected.
            Load_Data(submitid); //载入试题
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
       
        if (this.question.Text.Trim() == "")
        {
            this.msg.Text = "题目不能为空！";
        }
        else
        {
               _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();

 
 string dbname;
 dbname=cbbsoft.GetActiveDB();
 OleDbConnection objConn;
 objConn = new OleDbConnection(cbbsoft.Return_Conn(dbname));
   objConn.Open();
    
  string strSQL; 
  strSQL = "";
     
   strSQL = "update question_read set question=@question,ken=@ken,reason=@reason,[check]=@check,examclass=@examclass,optionid=@optionid,diff=@diff where id=@id";
   // Users other than the two administrator types may update only rows they added; for anyone
   // else's question the extra condition matches no row.
   bool limitToOwner = cbbsoft.GetUserType() != "超级管理员" && cbbsoft.GetUserType() != "系统管理员";
   if (limitToOwner)
   {
    strSQL += " and addren=@addren";
   }
   
 

   // OleDb binds parameters by position, so the Add calls follow the placeholder order, and
   // @addren is added last to match the appended condition.
   OleDbCommand objCmd = new OleDbCommand(strSQL, objConn);
 

     objCmd.Parameters.Add("@question", OleDbType.LongVarChar);
     objCmd.Parameters["@question"].Value = cbbsoft.Encrypt(question.Text.Trim(),"CHANGEME");
     objCmd.Parameters.Add("@ken", OleDbType.VarChar,10);
     objCmd.Parameters["@ken"].Value = ken.SelectedValue.Trim();
      objCmd.Parameters.Add("@reason", OleDbType.LongVarChar);
     
     objCmd.Parameters["@reason"].Value = reason.Text.Trim();
	  objCmd.Parameters.Add("@check", OleDbType.VarChar,20);
     // Saving always marks the question as approved.
     objCmd.Parameters["@check"].Value = "已审核";

	   objCmd.Parameters.Add("@examclass", OleDbType.VarChar,20);
     objCmd.Parameters["@examclass"].Value =examclass.SelectedValue.ToString(); 


             objCmd.Parameters.Add("@optionid", OleDbType.Integer);
     // The optionid text is converted to an integer when the command runs; non-numeric text ends
     // up in the catch with its message.
     objCmd.Parameters["@optionid"].Value =optionid.Text.ToString();
     objCmd.Parameters.Add("@diff", OleDbType.VarChar, 20);
     objCmd.Parameters["@diff"].Value = diff.SelectedValue.ToString();
 objCmd.Parameters.Add("@id", OleDbType.VarChar, 20);
     objCmd.Parameters["@id"].Value = Request["id"].ToString();
     if (limitToOwner)
     {
      objCmd.Parameters.AddWithValue("@addren", Session["admin_name"].ToString());
     }
   try
   {
    objCmd.ExecuteNonQuery();
    // The number of affected rows is not checked, so an update that matched no row also shows the
    // success message.
    this.msg.Text="保存成功!";

    // After saving, the page returns to the caller only when url is a local relative address;
    // otherwise it stays and shows the message.
    if (IsLocalUrl(Request["url"]))
    {
    Response.Redirect(Request["url"].ToString());
    }
    }
   catch(Exception err)
   {
    msg.Text=err.Message.ToString();
    return;
   }

   finally
   {
    objCmd.Dispose();
    cbbsoft.Dispose();
    objConn.Dispose();
   }
           

        }

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (IsLocalUrl(Request["url"]))
        {
        Response.Redirect( Request["url"].ToString());
        }
    }

    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url)) return false;
        foreach (char c in url)
        {
            if (char.IsControl(c)) return false;
        }
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
        Uri parsed;
        return Uri.TryCreate(url, UriKind.Relative, out parsed);
    }
    protected void type_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Maps the chosen label to a CuteEditor toolbar preset; a label not listed leaves the
        // current setting unchanged.
        if (type.SelectedValue.ToString().Trim()=="全部")
        {
            question.AutoConfigure=CuteEditor.AutoConfigure.Full;
        }
        else if (type.SelectedValue.ToString().Trim()=="通用型")
        {
          question.AutoConfigure=CuteEditor.AutoConfigure.Default;
        }
        else if (type.SelectedValue.ToString().Trim()=="精简版")
        {
            question.AutoConfigure=CuteEditor.AutoConfigure.Compact;
        }
        else if (type.SelectedValue.ToString().Trim()=="简约型")
        {
            question.AutoConfigure=CuteEditor.AutoConfigure.Simple;
        }
        else if (type.SelectedValue.ToString().Trim()=="迷你型")
        {
            question.AutoConfigure=CuteEditor.AutoConfigure.Minimal;
        }

       
        else if (type.SelectedValue.ToString().Trim()=="无菜单")
        {
            question.AutoConfigure=CuteEditor.AutoConfigure.None;
        }
    }
}
}
