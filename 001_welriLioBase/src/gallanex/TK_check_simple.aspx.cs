/*
 * Lists simple questions from question_simple for review, filtering by review state, exam class
 * and question id, and lets reviewers approve, return, edit or delete them. On every call,
 * Load_Data rebuilds the SQL from the filter controls and the user type, saves the filters in
 * cookies that Page_Load reads back, and binds DataGrid1. The grid's approve and return commands
 * go through check_state, which updates the state, awards points and emails the author before
 * reloading the page. myfun decrypts question text for display.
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
public class TK_check_simple : _welriLio.MyBasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.WebControls.DropDownList DDList1;
    protected System.Web.UI.WebControls.DropDownList examclass;
    protected System.Web.UI.WebControls.DropDownList SearchType;
    protected System.Web.UI.WebControls.TextBox key;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Label msg;
    protected System.Web.UI.WebControls.DataGrid DataGrid1;

    /// <summary>
    /// Any exception from Decrypt is replaced by a fixed warning message, so one unreadable row
    /// does not stop the grid from binding.
    /// </summary>
    public string myfun(string str)
    {

        _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();
        string temp = "";
        try
        {
            temp = cbbsoft.Decrypt(str, "CHANGEME");
        }
        catch
        {
            temp = "题目读取出现异常，请检查是否包含非法字符！";
        }
        finally
        {
            cbbsoft.Dispose();
        }
        return temp;
    }

    private void Load_Data()
    {
        //define parameter
        string strwhere;
        strwhere = "";

        _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();
        string dbname = cbbsoft.GetActiveDB();

        OleDbConnection objConn;
        objConn = new System.Data.OleDb.OleDbConnection(cbbsoft.Return_Conn(dbname));
        objConn.Open();

        DataSet ds = new DataSet();
        // The filters are saved URL-encoded in cookies so Page_Load can restore them on the next
        // visit.
        Response.Cookies["_key"].Value = Server.UrlEncode(this.key.Text);

        Response.Cookies["DDList1"].Value = Server.UrlEncode(this.DDList1.SelectedValue);
        Response.Cookies["examclass"].Value = Server.UrlEncode(this.examclass.SelectedValue);
        if (this.DDList1.SelectedIndex > 0)
        {
            // Both filters use LIKE with wildcards on each side, so a value matches any state or
            // class code that contains it.
            strwhere = strwhere + " and a.check like '%" + this.DDList1.SelectedValue.Trim().ToString() + "%'";

        }

        if (this.examclass.SelectedIndex > 0)
        {
            strwhere = strwhere + " and a.examclass like '%" + this.examclass.SelectedValue.Trim().ToString() + "%'";

        }
        if (this.key.Text.Trim() != "")
        {
            int keyid;
            // The id filter applies only when the key parses as an integer, and non-numeric keys
            // are ignored; SearchType supplies the operator text placed between a.id and the
            // number, as in a.id > 100.
            if (int.TryParse(key.Text.Trim(), out keyid))
            {
                strwhere = strwhere + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyid.ToString();
            }
        }


         //--select 
        if (cbbsoft.GetUserType()=="超级管理员")
      {
        // A super administrator sees every matching question, newest id first.
        strwhere = strwhere+"  order by a.id desc";

         }  else if (cbbsoft.GetUserType()=="系统管理员")
          {
        

           // A system administrator sees only questions not yet approved and not added by
           // themselves, in random order through Rnd; any other user type gets no extra condition
           // and no ORDER BY.
           strwhere=strwhere+" and a.check<>'已审核' and a.addren<>'"+Session["admin_name"].ToString().Replace("'", "''")+"'   order by Rnd(a.id)";
         }

        
  


        string strSQL;
        // Left joins keep questions whose knowledge point or exam class has no matching row,
        // leaving the joined names empty.
        strSQL = " select   a.id,a.check,a.question,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score  from ( ( question_simple a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1  " + strwhere;
      

        OleDbDataAdapter sqldat = new OleDbDataAdapter(strSQL, objConn);
        ds.Clear();
        sqldat.Fill(ds, "question_simple");
        DataGrid1.DataKeyField = "id";
        DataGrid1.DataSource = ds.Tables["question_simple"].DefaultView;
        DataGrid1.DataBind();
        
        DataGrid1.Height=0;

   if (cbbsoft.GetUserType()=="系统管理员")
      {
 // Column 0 is the cell DataGrid1_ItemDataBound gives the delete confirmation to, so hiding
 // columns 0 and 1 removes them for system administrators.
 DataGrid1.Columns[0].Visible=false;
 DataGrid1.Columns[1].Visible=false;
 }
 
   //--end


        cbbsoft.Dispose();
        objConn.Dispose();
        ds.Dispose();
        sqldat.Dispose();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Restores the filters saved by Load_Data before the first load of the grid.
            if (Request.Cookies["_key"] != null) key.Text = Server.UrlDecode(Request.Cookies["_key"].Value);
            if (Request.Cookies["DDList1"] != null) DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);

             _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();
      string dbn = cbbsoft.GetActiveDB();
  
  
   cbbsoft.combobox(cbbsoft.Return_Conn(dbn),"select  bh,name from T_ExamClass where 1=1",examclass);
      
    examclass.Items.Insert(0,"");
 

    cbbsoft.Dispose();

    if (Request.Cookies["examclass"] !=null) 
 {
 
 this.examclass.SelectedValue=  Request.Cookies["examclass"].Value.ToString();
 
}

            Load_Data();
        }

    }

    protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
    {

    }


    protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
    {
        if (e.Item.ItemIndex < 0) return;
        string id;
        // DataKeys holds each row's id because Load_Data sets DataKeyField to id.
        id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
        _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();
       string dbname = cbbsoft.GetActiveDB();
        cbbsoft.Execsql(cbbsoft.Return_Conn(dbname), "delete from question_simple where id=" + id + "");
        cbbsoft.Dispose();
        // The script reloads the page so the grid is rebuilt without the deleted row.
        Response.Write("<script language='javascript'>self.location.href='TK_check_simple.aspx'</script>");
    }
    protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
    {
    }

    void check_state(string State, string id, int rowindex)
    {
 
 
        _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();
               string dbname = cbbsoft.GetActiveDB();
        cbbsoft.Execsql(cbbsoft.Return_Conn(dbname), "update question_simple set [check]='" + State + "' where id=" + id);

        string textbox_addren;
        // The author and the add time are read from fixed cell positions 12 and 8 of the grid row,
        // so a change to the grid's column order changes what these lines read.
        textbox_addren = DataGrid1.Items[rowindex].Cells[12].Text.ToString();

       //发布试题得分
                 string tempaaa;
                 tempaaa=DataGrid1.Items[rowindex].Cells[8].Text.Trim();//获取添加时间


                 string sysintegral;
         sysintegral="";

          // Add-time text of 10 characters or fewer selects setting TK000025 as the author's
          // points; longer text selects TK000024.
          if (tempaaa.Length<=10) 
             {
                 sysintegral=cbbsoft.GetSysSet("TK000025");//取系统设置里面的参数
                }else
                {
                  sysintegral=cbbsoft.GetSysSet("TK000024");
                }

     //发布试题得分判断done

    
        if (State == "已审核")
        {   //审核通过的加分
            // Only approval awards points: the author gets the amount chosen above, and the
            // reviewer in the session gets the amount from TK000013. A return changes the state
            // and sends the email but awards nothing.
            cbbsoft.Execsql(cbbsoft.Return_Conn(), "update T_member set Integral=Integral+" + sysintegral + " where bh='" + textbox_addren.Replace("'", "''") + "'");
             string adddj;
            adddj=cbbsoft.GetSysSet("TK000013");//审核得分多少	
            cbbsoft.Execsql(cbbsoft.Return_Conn(), "update T_member set Integral=Integral+" + adddj + " where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'"); 
        }//审核通过的加分

        //发送邮件
        string email;
        string qfont;
        email = cbbsoft.SearchID(cbbsoft.Return_Conn(), "select email from T_member where bh='" + textbox_addren.Replace("'", "''") + "'");
        // Mail is sent only when the author's member row has a non-empty email.
        if (email != "")
        {
            qfont = "尊敬的" + textbox_addren + "：" + "\n　　你好！" + "\n　　你的试题" + State + "！（试题编号：" + id + "，审批人：" + Session["admin_name"].ToString() + "）" + "\n";
            qfont = qfont + "　　" + cbbsoft.GetSysSet("TK010001");
            cbbsoft.SendEmail(email, textbox_addren + "你好！你的试题" + State + "！", qfont);
        }
        //发送邮件 done!
 cbbsoft.Dispose();
        Response.Write("<script language='javascript'>self.location.href='TK_check_simple.aspx'</script>");
    }
    protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        if (e.Item.ItemIndex < 0) return;
        string id;
        id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

        if (e.CommandName == "Edit_Button")
        {
            string url;
            // The last URL segment is this page's file name, passed as url so the edit page can
            // return here.
            url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];

            Response.Redirect("TK_edit_simple.aspx?id=" + id + "&url=" + url);


        }

        if (e.CommandName == "check_ok_Button")
        {
            check_state("已审核", id, e.Item.ItemIndex);
        }
        if (e.CommandName == "check_no_Button")
        {
            check_state("审核退回", id, e.Item.ItemIndex);
        }
       
       
    }
    protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
    {

        // Every row's first cell asks for confirmation before the delete postback.
        e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");

    }
    protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void Button2_Click(object sender, EventArgs e)
    {


        Load_Data();

    }

    protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Load_Data();
    }
    protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
    {
        Button2_Click(sender, e);
    }
    protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
 {
 
 // Negative page indexes are ignored.
 if(e.NewPageIndex<0)
 {}
 else
 { 
 DataGrid1.CurrentPageIndex = e.NewPageIndex; 
   Load_Data();
  } 
 }
    protected void Button1_Click(object sender, EventArgs e)
    {
        //查看全部
        DDList1.SelectedIndex = 1;
        // Shows all questions: the review filter moves to its second entry, the key is cleared and
        // the exam class selection is removed before reloading.
        key.Text = "";
        examclass.SelectedIndex = -1;
        Load_Data();
    }
}
}
