/*
 * Edit form for one T_Guest record. On the first request ShowInfo copies the record named by the
 * id query value into text boxes. btnAdd_Click checks every box, builds a new model from them and
 * passes it to the BLL Update. Only the text boxes link the two steps, so the record updated is
 * the one whose id is in txtid when the button is pressed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;
using LTP.Common;
namespace _welriLio_Base.Web.T_Guest{
public class Modify : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.TextBox txtid;
    protected System.Web.UI.WebControls.TextBox txttitle;
    protected System.Web.UI.WebControls.TextBox txtcontent;
    protected System.Web.UI.WebControls.TextBox txtaddren;
    protected System.Web.UI.WebControls.TextBox txtaddtime;
    protected System.Web.UI.WebControls.TextBox txtip;
    protected System.Web.UI.WebControls.TextBox txtreply;
    protected System.Web.UI.WebControls.TextBox txtreplyTime;
    protected System.Web.UI.WebControls.TextBox txtreplyRen;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
    if (!Page.IsPostBack)
    {
      if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
      {
        string id = Request.Params["id"];        
        // int.Parse throws for a non-numeric id such as abc, so such a request fails instead of
        // showing an empty form.
        ShowInfo(int.Parse(id));
      }
    }
    }
    
    private void ShowInfo(int id)
    {
      // Each model field is copied into its own box, and the id and the two time fields go through
      // ToString.
      _welriLio_Base.BLL.T_Guest bll=new _welriLio_Base.BLL.T_Guest();
      _welriLio_Base.Model.T_Guest model=bll.GetModel(id);
      //id
      

      txtid.Text=model.id.ToString();
      //title
      

      txttitle.Text=model.title;
      //content
      

      txtcontent.Text=model.content;
      //addren
      

      txtaddren.Text=model.addren;
      //addtime
      

      txtaddtime.Text=model.addtime.ToString();
      //ip
      

      txtip.Text=model.ip;
      //reply
      

      txtreply.Text=model.reply;
      //replyTime
      

      txtreplyTime.Text=model.replyTime.ToString();
      //replyRen
      

      txtreplyRen.Text=model.replyRen;
      

    }
    protected void btnAdd_Click(object sender, EventArgs e)
  {
    // Each failed check appends its own message so the user sees every problem at once; the
    // doubled backslash leaves a literal \n between messages.
    string strErr="";
      if(!PageValidate.IsNumber(txtid.Text))
      {
          strErr+="id不是数字！\\n";	
      }
      if(txttitle.Text=="")
      { 
         strErr+="title不能为空！\\n";   
      }
      if(txtcontent.Text=="")
      { 
         strErr+="content不能为空！\\n";   
      }
      if(txtaddren.Text=="")
      { 
         strErr+="addren不能为空！\\n";   
      }
      if(!PageValidate.IsDateTime(txtaddtime.Text))
      {
          strErr+="addtime不是时间格式！\\n";	
      }
      if(txtip.Text=="")
      { 
         strErr+="ip不能为空！\\n";   
      }
      if(txtreply.Text=="")
      { 
         strErr+="reply不能为空！\\n";   
      }
      if(!PageValidate.IsDateTime(txtreplyTime.Text))
      {
          strErr+="replyTime不是时间格式！\\n";	
      }
      if(txtreplyRen.Text=="")
      { 
         strErr+="replyRen不能为空！\\n";   
      }
      if(strErr!="")
      {
        // Returning here means the int.Parse and DateTime.Parse calls below run only after all the
        // checks passed.
        MessageBox.Show(this,strErr);        
        return;
      }
      
    int id=int.Parse(this.txtid.Text);
    string title=this.txttitle.Text;
    string content=this.txtcontent.Text;
    string addren=this.txtaddren.Text;
    DateTime addtime=DateTime.Parse(this.txtaddtime.Text);
    string ip=this.txtip.Text;
    string reply=this.txtreply.Text;
    DateTime replyTime=DateTime.Parse(this.txtreplyTime.Text);
    string replyRen=this.txtreplyRen.Text;


    
    // The model is built from scratch out of every box, so each column is written back with the
    // box's text, including fields the user did not touch.
    _welriLio_Base.Model.T_Guest model=new _welriLio_Base.Model.T_Guest();
      
      model.id=id;
      model.title=title;
      model.content=content;
      model.addren=addren;
      model.addtime=addtime;
      model.ip=ip;
      model.reply=reply;
      model.replyTime=replyTime;
      model.replyRen=replyRen;
      

    _welriLio_Base.BLL.T_Guest bll=new _welriLio_Base.BLL.T_Guest();
    // After Update the handler shows no message and does not redirect.
    bll.Update(model);
  }
}
}
