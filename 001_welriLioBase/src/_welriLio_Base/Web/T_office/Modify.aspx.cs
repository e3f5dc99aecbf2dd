/*
 * Edit form for a T_office record. The first request loads the record named by the id query value
 * into twelve text boxes. btnAdd_Click checks them, parses Id and T7N1 to T7N3 as ints, and passes
 * a new model holding every field to the BLL Update. The record written is the one whose id is in
 * txtId when the button is pressed.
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
namespace _welriLio_Base.Web.T_office{
public class Modify : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.TextBox txtId;
    protected System.Web.UI.WebControls.TextBox txtT7N1;
    protected System.Web.UI.WebControls.TextBox txtT7N2;
    protected System.Web.UI.WebControls.TextBox txtT7N3;
    protected System.Web.UI.WebControls.TextBox txtBmbh;
    protected System.Web.UI.WebControls.TextBox txtBmname;
    protected System.Web.UI.WebControls.TextBox txtHead;
    protected System.Web.UI.WebControls.TextBox txtTelephone;
    protected System.Web.UI.WebControls.TextBox txtAddress;
    protected System.Web.UI.WebControls.TextBox txtT7C1;
    protected System.Web.UI.WebControls.TextBox txtT7C2;
    protected System.Web.UI.WebControls.TextBox txtT7C3;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
    if (!Page.IsPostBack)
    {
      if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
      {
        string Id = Request.Params["id"];        
        // The query key is the lowercase id; a non-numeric value makes int.Parse throw before any
        // box is filled.
        ShowInfo(int.Parse(Id));
      }
    }
    }
    
    private void ShowInfo(int Id)
    {
      _welriLio_Base.BLL.T_office bll=new _welriLio_Base.BLL.T_office();
      // The model's numeric fields are written with ToString and its string fields are assigned
      // directly.
      _welriLio_Base.Model.T_office model=bll.GetModel(Id);
      //Id
      

      txtId.Text=model.Id.ToString();
      //T7N1
      

      txtT7N1.Text=model.T7N1.ToString();
      //T7N2
      

      txtT7N2.Text=model.T7N2.ToString();
      //T7N3
      

      txtT7N3.Text=model.T7N3.ToString();
      //Bmbh
      

      txtBmbh.Text=model.Bmbh;
      //Bmname
      

      txtBmname.Text=model.Bmname;
      //Head
      

      txtHead.Text=model.Head;
      //Telephone
      

      txtTelephone.Text=model.Telephone;
      //Address
      

      txtAddress.Text=model.Address;
      //T7C1
      

      txtT7C1.Text=model.T7C1;
      //T7C2
      

      txtT7C2.Text=model.T7C2;
      //T7C3
      

      txtT7C3.Text=model.T7C3;
      

    }
    protected void btnAdd_Click(object sender, EventArgs e)
  {
    string strErr="";
      // Four checks test for numbers and eight test for empty text. Each failure appends a message
      // ending in a literal \n, so all failures appear in one message.
      if(!PageValidate.IsNumber(txtId.Text))
      {
          strErr+="Id不是数字！\\n";	
      }
      if(!PageValidate.IsNumber(txtT7N1.Text))
      {
          strErr+="T7N1不是数字！\\n";	
      }
      if(!PageValidate.IsNumber(txtT7N2.Text))
      {
          strErr+="T7N2不是数字！\\n";	
      }
      if(!PageValidate.IsNumber(txtT7N3.Text))
      {
          strErr+="T7N3不是数字！\\n";	
      }
      if(txtBmbh.Text=="")
      { 
         strErr+="Bmbh不能为空！\\n";   
      }
      if(txtBmname.Text=="")
      { 
         strErr+="Bmname不能为空！\\n";   
      }
      if(txtHead.Text=="")
      { 
         strErr+="Head不能为空！\\n";   
      }
      if(txtTelephone.Text=="")
      { 
         strErr+="Telephone不能为空！\\n";   
      }
      if(txtAddress.Text=="")
      { 
         strErr+="Address不能为空！\\n";   
      }
      if(txtT7C1.Text=="")
      { 
         strErr+="T7C1不能为空！\\n";   
      }
      if(txtT7C2.Text=="")
      { 
         strErr+="T7C2不能为空！\\n";   
      }
      if(txtT7C3.Text=="")
      { 
         strErr+="T7C3不能为空！\\n";   
      }
      if(strErr!="")
      {
        // Returning here means the int.Parse calls below run only after every numeric check
        // passed.
        MessageBox.Show(this,strErr);        
        return;
      }
      
    int Id=int.Parse(this.txtId.Text);
    int T7N1=int.Parse(this.txtT7N1.Text);
    int T7N2=int.Parse(this.txtT7N2.Text);
    int T7N3=int.Parse(this.txtT7N3.Text);
    string Bmbh=this.txtBmbh.Text;
    string Bmname=this.txtBmname.Text;
    string Head=this.txtHead.Text;
    string Telephone=this.txtTelephone.Text;
    string Address=this.txtAddress.Text;
    string T7C1=this.txtT7C1.Text;
    string T7C2=this.txtT7C2.Text;
    string T7C3=this.txtT7C3.Text;


    
    // The model is built from scratch, so every column is overwritten with the form's text,
    // including fields the user left unchanged.
    _welriLio_Base.Model.T_office model=new _welriLio_Base.Model.T_office();
      
      model.Id=Id;
      model.T7N1=T7N1;
      model.T7N2=T7N2;
      model.T7N3=T7N3;
      model.Bmbh=Bmbh;
      model.Bmname=Bmname;
      model.Head=Head;
      model.Telephone=Telephone;
      model.Address=Address;
      model.T7C1=T7C1;
      model.T7C2=T7C2;
      model.T7C3=T7C3;
      

    _welriLio_Base.BLL.T_office bll=new _welriLio_Base.BLL.T_office();
    // No confirmation or redirect follows the update.
    bll.Update(model);
  }
}
}
