/*
 * Imports true/false questions in bulk from one pasted block of text. Page_Load fills the
 * knowledge-point and exam-class lists and restores earlier choices from cookies. Button1_Click
 * normalises the question numbers and cuts the text into one body per number between the start and
 * end numbers. It then splits each body into stem, answer and explanation by the keywords chosen
 * in answerKey and ReasonKey and writes a preview. Unless CheckBox1 is ticked, each question is
 * inserted as its own row in question_TrueFalse, and GetAnswer turns the answer text into Y or N.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using  _welriLio;
using System.Data.OleDb;
namespace gallanex
{
public class TK_BatchAdd_truefalse : _welriLio.MyBasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DropDownList examclass;
    protected System.Web.UI.WebControls.DropDownList ken;
    protected System.Web.UI.WebControls.DropDownList diff;
    protected System.Web.UI.WebControls.TextBox question;
    protected System.Web.UI.WebControls.TextBox score;
    /// <summary>
    /// Optional prefix written before every question number, so each marker reads prefix + number +
    /// ".".
    /// </summary>
    protected System.Web.UI.WebControls.TextBox firstmark;
    /// <summary>
    /// First and last question numbers; Button1_Click converts both with Convert.ToInt32, so empty
    /// or non-numeric text throws before any parsing starts.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox idfrom;
    protected System.Web.UI.WebControls.TextBox idto;
    /// <summary>
    /// Keyword that marks the answer inside each question body; index 0 means no keyword, and the
    /// answer textbox value is then used for every question.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList answerKey;
    protected System.Web.UI.WebControls.TextBox answer;
    protected System.Web.UI.WebControls.DropDownList ReasonKey;
    protected System.Web.UI.WebControls.Label msg;
    /// <summary>
    /// When ticked, Button1_Click only previews the split questions and writes nothing to the
    /// database.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox CheckBox1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;

 protected void Page_Load(object sender, EventArgs e)
{


  if (!IsPostBack)
 {
  string typestr;
  typestr="";
  _welriLio.Class_welriLio cbbsoft=new _welriLio.Class_welriLio();
  string dbn = cbbsoft.GetActiveDB();

      // Both administrator types see every knowledge point and exam class; any other user sees
      // only rows whose addren is their own session name, with single quotes doubled so the name
      // stays inside the SQL literal.
      if (cbbsoft.GetUserType()=="超级管理员")
      {
    typestr="";
      }else  if (cbbsoft.GetUserType()=="系统管理员")
      {
    typestr="";
      }else{
      typestr=" and addren='"+Session["admin_name"].ToString().Replace("'", "''")+"'";
      }

      cbbsoft.combobox(cbbsoft.Return_Conn(dbn),"select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 "+typestr,ken);
    // The blank first entry gives each list a "nothing selected" choice.
    ken.Items.Insert(0,"");

  
   cbbsoft.combobox(cbbsoft.Return_Conn(dbn),"select  bh,name from T_ExamClass where 1=1"+typestr,examclass);
      
    examclass.Items.Insert(0,"");
 

    cbbsoft.Dispose();
// Restores the choices stored under these cookie names, so repeated imports keep the same class,
// knowledge point, difficulty and score.
if (Request.Cookies["examclass"] !=null) 
 {
 
 this.examclass.SelectedValue=  Request.Cookies["examclass"].Value.ToString();
 
}

 if (Request.Cookies["ken"] !=null) 
 {
 
 this.ken.SelectedValue=  Request.Cookies["ken"].Value.ToString();
 
}
 
  if (Request.Cookies["diff"] !=null) 
 {
 
 this.diff.SelectedValue=  Request.Cookies["diff"].Value.ToString();
 
}

   if (Request.Cookies["score"] !=null) 
 {
 
 this.score.Text=  Request.Cookies["score"].Value.ToString();
 
}
    
 }
}
    /// <summary>
    /// Only the three exact strings √, 对 and 正确 count as true; everything else, including an empty
    /// string, gives N.
    /// </summary>
    protected string GetAnswer(string str)
   {
    string temp;
    temp="";
    
    if (str=="√") 
    temp="Y";
    else if (str=="对") 
    temp="Y";
    else if  (str=="正确") 
    temp="Y";
    else
    temp="N";
    
    return temp;
   }

  protected void Button1_Click(object sender, EventArgs e)
   {
      int idf,idt;
      string firstmarktemp;
      idf=Convert.ToInt32(idfrom.Text.ToString());
      // idt is one past the last number and serves both as the exclusive loop bound and as the
      // number of the end marker; for idfrom 1 and idto 3, idt is 4.
      idt=Convert.ToInt32(idto.Text.ToString())+1;
      firstmarktemp=firstmark.Text.Trim(); 
      // Full-width periods become ASCII ones, so both styles of numbering match the prefix +
      // number + "." markers searched below.
      question.Text=question.Text.Replace("．",".");
      int i;
      i=idf;
      for(;i<idt;i++)
      {
        // A number written with the enumeration comma, such as 2、, is rewritten to 2. only when no
        // 2. marker exists yet.
        if (question.Text.IndexOf(firstmarktemp+i.ToString()+".")<0)
         
		   {
            question.Text=question.Text.Replace(firstmarktemp+i.ToString()+"、",firstmarktemp+i.ToString()+".");
         }
      }
      //如果最后一题的“.”不存在，就加上
       if (question.Text.IndexOf(firstmarktemp+idt.ToString()+".")<0)
         {
            // With idto 3 and no prefix this appends 4., which gives the last question an end
            // boundary for the substring cut below.
            question.Text=question.Text+firstmarktemp+idt.ToString()+".";
         }



      // One slot per question, indexed by k - idf.
      string[] imar=new string[idt-idf];

      Response.Write("试题分析：<br>");
      for(int k=idf;k<idt;k++)
      { 

              //------------------------分解试题
             int  start;
             start=-1;
             start=question.Text.IndexOf(firstmarktemp+k.ToString()+"."); //试题开始判断

             //判断此题是否有特殊字符
             int m;
             _welriLio.Class_welriLio cbbsoft5=new _welriLio.Class_welriLio();
             // Counts the marker in the trimmed text minus its last idto.Text.Length + 1
             // characters, which leaves out the appended end marker; a question goes on only when
             // its marker occurs exactly once, otherwise it is reported in red and skipped.
             m= cbbsoft5.GetStrCount(question.Text.Trim().Substring(0, question.Text.Trim().Length-idto.Text.Length-1),firstmarktemp+k+".");
             cbbsoft5.Dispose();

           
             if (m!=1)
             {
                 Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                  Response.Write("试题"+k.ToString()+"分解后："+"------------------<br>");
                  
                  Response.Write("题号“"+k.ToString()+".”出现了"+m.ToString()+" 次，请修改!");
                 
                 Response.Write("</td></tr></table>");
 
                 Response.Write("<br>");
                  continue;
             }
             
             //如果最后只有一题此题判断  
             //判断是否后面有此题
              int syjs;
             syjs=-1;
             // The next question's marker bounds this one; because the end marker was appended, it
             // is normally found even for the last question.
             syjs=question.Text.IndexOf(firstmarktemp+(k+1).ToString()+"."); //试题开始判断
            if (syjs==-1)
            {
              // A missing next marker stops the whole loop, so later numbers are neither previewed
              // nor inserted.
              break;
            }
            //判断是否后面有此题done...
            //判断后面是否为下一题
            if (!(syjs>start))
             {
                 Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                  Response.Write("试题"+k.ToString()+"分解后："+"------------------<br>");
                  
                  Response.Write("无法分析出 题目，在试题"+k.ToString()+"的前面找到了试题"+(k+1).ToString()+"，可在题号前加前缀。");
                 
                 Response.Write("</td></tr></table>");
 
                 Response.Write("<br>");
                  continue;
            }
            //判断如果结束试题和开始试题是否为下一题done...

            imar[k-idf]=question.Text.Substring(start+firstmarktemp.Length+k.ToString().Length+1,syjs-start-firstmarktemp.Length-k.ToString().Length-1).Trim();
           
 
            Response.Write("原试题"+k.ToString()+"整个试题开始----------------------------------<br>");
            Response.Write(Server.HtmlEncode(imar[k-idf].ToString())+"<br>");
            Response.Write("原试题整个试题结束----------------------------------<br><br>");
            //------------------------分解试题done


            //-------------------------题目分解截取
            int answerkeylocation;
            int reasonkeylocation;
            answerkeylocation=imar[k-idf].IndexOf(answerKey.Text.Trim());
            // The keyword check applies only when a keyword is chosen; with index 0 the location
            // found above is never used.
            if (answerKey.SelectedIndex>0)
            {
               if (answerkeylocation<0)
               {
                 Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                  Response.Write("试题"+k.ToString()+"分解后："+"------------------<br>");
                  
                  Response.Write("无法分析出 答案");
                 
                 Response.Write("</td></tr></table>");
 
                 Response.Write("<br>");
                                   continue;
               }
            }
            
            reasonkeylocation=imar[k-idf].IndexOf(ReasonKey.Text.Trim());
            if (ReasonKey.SelectedIndex>0)
            {
               if (reasonkeylocation<0)
               {
                 Response.Write("<table><tr><td  bgcolor='#FF0000'>");
                  Response.Write("试题"+k.ToString()+"分解后："+"------------------<br>");
                  
                  Response.Write("无法分析出 试题解析");
                 
                 Response.Write("</td></tr></table>");
 
                 Response.Write("<br>");
                                   continue;
               }
            }
             // The stem ends at the answer keyword, or at the explanation keyword when no answer
             // keyword is chosen, or else at the end of the body.
             string quesbak,answerbak,rebak;
             quesbak=imar[k-idf].Substring(0,answerKey.SelectedIndex>0?answerkeylocation:(ReasonKey.SelectedIndex>0?reasonkeylocation:imar[k-idf].Length)).Trim();
             
            
          
             
             answerbak="";
             if (answerKey.SelectedIndex>0)
             {
                if (ReasonKey.SelectedIndex>0)
                {
             
                  // With both keywords chosen, the answer is the text between them, which assumes
                  // the answer keyword comes before the explanation keyword in every body.
                  answerbak=GetAnswer(imar[k-idf].Substring(answerkeylocation+answerKey.Text.Length,reasonkeylocation-answerkeylocation-answerKey.Text.Length).Trim());
              }else
              {
              answerbak=GetAnswer(imar[k-idf].Substring(answerkeylocation+answerKey.Text.Length,imar[k-idf].Length-answerkeylocation-answerKey.Text.Length).Trim());
              }
             }else
             {
              // With no answer keyword, the same typed answer applies to every question in the
              // batch.
              answerbak=GetAnswer(answer.Text.Trim());
             }
            
             rebak="";
             if (ReasonKey.SelectedIndex>0)
             {
              // The explanation is everything after the explanation keyword up to the end of the
              // body.
              rebak=imar[k-idf].Substring(reasonkeylocation+ReasonKey.Text.Length,imar[k-idf].Length-reasonkeylocation-ReasonKey.Text.Length).Trim();
              }
              else
              {
              rebak="";
              }
            //--------------------------分解截取done           

            Response.Write("<table><tr><td  bgcolor='#CCCCCC'>");


            Response.Write("试题"+k.ToString()+"分解后将要导入的数据："+"------------------<br>");
            Response.Write("题目："+Server.HtmlEncode(quesbak)+"<br>");
            Response.Write("答案："+Server.HtmlEncode(answerbak)+"<br>");
            Response.Write("试题解析："+Server.HtmlEncode(rebak)+"<br>");
            Response.Write("</td></tr></table>");
            Response.Write("<br>");

                  // In preview mode the loop moves on without touching the database.
                  if (CheckBox1.Checked==true)
                  {
                                   continue;
                  };

 //------------------------------------
               _welriLio.Class_welriLio cbbsoft2=new _welriLio.Class_welriLio();
 
 string dbname2;
 dbname2=cbbsoft2.GetActiveDB();
 System.Data.OleDb.OleDbConnection objConn2;
 // Each question opens its own connection, so rows inserted before a failing one stay saved when
 // the loop stops.
 objConn2 = new System.Data.OleDb.OleDbConnection(cbbsoft2.Return_Conn(dbname2));
   objConn2.Open();
    
  string strSQL2; 
  strSQL2= "";
     
   
   // OleDb binds these parameters by position, so the order of the Add calls below must follow the
   // order of the placeholders.
   strSQL2="insert into question_TrueFalse(question,answer,ken,reason,addren,[check],examclass,score,diff) values(@question,@answer,@ken,@reason,@addren,@check,@examclass,@score,@diff)";
   


 
   System.Data.OleDb.OleDbCommand objCmd2 = new OleDbCommand(strSQL2, objConn2);
 
   objCmd2.Parameters.Add("@question",OleDbType.LongVarChar);   
     // The stem is stored encrypted; the other pages here read question text back with Decrypt and
     // the same key.
     objCmd2.Parameters["@question"].Value =cbbsoft2.Encrypt(quesbak,"CHANGEME"); 
     objCmd2.Parameters.Add("@answer",OleDbType.VarChar,50);   
     objCmd2.Parameters["@answer"].Value =answerbak; 
    
     objCmd2.Parameters.Add("@ken",OleDbType.VarChar,10);   
     objCmd2.Parameters["@ken"].Value =ken.SelectedValue.Trim(); 


      objCmd2.Parameters.Add("@reason",OleDbType.LongVarChar);   
     
     objCmd2.Parameters["@reason"].Value = rebak; 
     objCmd2.Parameters.Add("@addren",OleDbType.VarChar,20);   
     objCmd2.Parameters["@addren"].Value = Session["admin_name"].ToString(); 
	  objCmd2.Parameters.Add("@check",OleDbType.VarChar,20);   
     // Imported questions are stored already marked as approved.
     objCmd2.Parameters["@check"].Value ="已审核"; 

	   objCmd2.Parameters.Add("@examclass",OleDbType.VarChar,20);   
     objCmd2.Parameters["@examclass"].Value =examclass.SelectedValue.ToString(); 
     objCmd2.Parameters.Add("@score",OleDbType.Numeric);   
    // The score text is passed as is and converted to a number only when the command runs, so a
    // non-numeric score ends up in the catch below.
    objCmd2.Parameters["@score"].Value =score.Text.Trim(); 

  		 objCmd2.Parameters.Add("@diff",OleDbType.VarChar,20);   
     objCmd2.Parameters["@diff"].Value =diff.SelectedValue.ToString(); 
   try
   {
    objCmd2.ExecuteNonQuery();
    }
   catch(Exception a)
   {
    // The return ends the whole import at the first failed insert and shows the error in msg;
    // finally still disposes the command, helper and connection.
    msg.Text=a.Message.ToString();
    return;
   }

   finally
   {
    objCmd2.Dispose();
    cbbsoft2.Dispose();
    objConn2.Dispose();
   }         

        //------------------------------

  }


// After a real import the page moves to the selection page; in preview mode it stays, so the
// written analysis can be read.
if (CheckBox1.Checked==false)
{

 Response.Redirect("TK_add_truefalse_select.aspx");
 }
 }

    protected void Button2_Click(object sender, EventArgs e)
    {
      question.Text="";
        Response.Redirect("TK_add_truefalse_select.aspx");
    }
 protected void Button3_Click(object sender, System.EventArgs e)
    {
     
    }

  protected void answerKey_SelectedIndexChanged(object sender, EventArgs e)
  {
    // The textbox is shown only when no answer keyword is chosen, because only then is its value
    // used.
    if (answerKey.SelectedIndex==0)
    answer.Visible=true;
    else
    answer.Visible=false;
  }
    protected void question_TextChanged(object sender, EventArgs e)
    {

    }
}
}
