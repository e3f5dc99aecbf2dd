/*
 * Edit form for a T_id record. On the first request the id query value is parsed and ShowInfo
 * copies all thirteen model fields into text boxes. btnAdd_Click checks them, parses Id and the
 * three T4N values as ints, and sends a new model holding every field to the BLL Update. The key
 * used for the update is whatever txtId holds at submit time, not the query value.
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
namespace _welriLio_Base.Web.T_id{
public class Modify : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.TextBox txtId;
    protected System.Web.UI.WebControls.TextBox txtT4C3;
    protected System.Web.UI.WebControls.TextBox txtT4N1;
    protected System.Web.UI.WebControls.TextBox txtT4N2;
    protected System.Web.UI.WebControls.TextBox txtT4N3;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.TextBox txtIdbh;
    protected System.Web.UI.WebControls.TextBox txtJm;
    protected System.Web.UI.WebControls.TextBox txtCol008;
    protected System.Web.UI.WebControls.TextBox txtYzbm;
    protected System.Web.UI.WebControls.TextBox txtAddress;
    protected System.Web.UI.WebControls.TextBox txtT4C1;
    protected System.Web.UI.WebControls.TextBox txtT4C2;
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
      _welriLio_Base.BLL.T_id bll=new _welriLio_Base.BLL.T_id();
      // The model's numeric fields are written with ToString and its string fields are assigned
      // directly.
      _welriLio_Base.Model.T_id model=bll.GetModel(Id);
      //Id
      

      txtId.Text=model.Id.ToString();
      //T4C3
      

      txtT4C3.Text=model.T4C3;
      //T4N1
      

      txtT4N1.Text=model.T4N1.ToString();
      //T4N2
      

      txtT4N2.Text=model.T4N2.ToString();
      //T4N3
      

      txtT4N3.Text=model.T4N3.ToString();
      //Name
      

      txtName.Text=model.Name;
      //Idbh
      

      txtIdbh.Text=model.Idbh;
      //Jm
      

      txtJm.Text=model.Jm;
      //Col008
      

      txtCol008.Text=model.Col008;
      //Yzbm
      

      txtYzbm.Text=model.Yzbm;
      //Address
      

      txtAddress.Text=model.Address;
      //T4C1
      

      txtT4C1.Text=model.T4C1;
      //T4C2
      

      txtT4C2.Text=model.T4C2;
      

    }
    protected void btnAdd_Click(object sender, EventArgs e)
  {
    string strErr="";
      // Four checks test for numbers (Id, T4N1, T4N2, T4N3) and nine test for empty text. Every
      // failure appends a message, so all of them are reported together.
      if(!PageValidate.IsNumber(txtId.Text))
      {
          strErr+="Id不是数字！\\n";	
      }
      if(txtT4C3.Text=="")
      { 
         strErr+="T4C3不能为空！\\n";   
      }
      if(!PageValidate.IsNumber(txtT4N1.Text))
      {
          strErr+="T4N1不是数字！\\n";	
      }
      if(!PageValidate.IsNumber(txtT4N2.Text))
      {
          strErr+="T4N2不是数字！\\n";	
      }
      if(!PageValidate.IsNumber(txtT4N3.Text))
      {
          strErr+="T4N3不是数字！\\n";	
      }
      if(txtName.Text=="")
      { 
         strErr+="Name不能为空！\\n";   
      }
      if(txtIdbh.Text=="")
      { 
         strErr+="Idbh不能为空！\\n";   
      }
      if(txtJm.Text=="")
      { 
         strErr+="Jm不能为空！\\n";   
      }
      if(txtCol008.Text=="")
      { 
         strErr+="Col008不能为空！\\n";   
      }
      if(txtYzbm.Text=="")
      { 
         strErr+="Yzbm不能为空！\\n";   
      }
      if(txtAddress.Text=="")
      { 
         strErr+="Address不能为空！\\n";   
      }
      if(txtT4C1.Text=="")
      { 
         strErr+="T4C1不能为空！\\n";   
      }
      if(txtT4C2.Text=="")
      { 
         strErr+="T4C2不能为空！\\n";   
      }
      if(strErr!="")
      {
        // Returning here means the int.Parse calls below run only after every numeric check
        // passed.
        MessageBox.Show(this,strErr);        
        return;
      }
      
    int Id=int.Parse(this.txtId.Text);
    string T4C3=this.txtT4C3.Text;
    int T4N1=int.Parse(this.txtT4N1.Text);
    int T4N2=int.Parse(this.txtT4N2.Text);
    int T4N3=int.Parse(this.txtT4N3.Text);
    string Name=this.txtName.Text;
    string Idbh=this.txtIdbh.Text;
    string Jm=this.txtJm.Text;
    string Col008=this.txtCol008.Text;
    string Yzbm=this.txtYzbm.Text;
    string Address=this.txtAddress.Text;
    string T4C1=this.txtT4C1.Text;
    string T4C2=this.txtT4C2.Text;


    
    // The model is built from scratch, so every column is overwritten with the form's text,
    // including fields the user left unchanged.
    _welriLio_Base.Model.T_id model=new _welriLio_Base.Model.T_id();
      
      model.Id=Id;
      model.T4C3=T4C3;
      model.T4N1=T4N1;
      model.T4N2=T4N2;
      model.T4N3=T4N3;
      model.Name=Name;
      model.Idbh=Idbh;
      model.Jm=Jm;
      model.Col008=Col008;
      model.Yzbm=Yzbm;
      model.Address=Address;
      model.T4C1=T4C1;
      model.T4C2=T4C2;
      

    _welriLio_Base.BLL.T_id bll=new _welriLio_Base.BLL.T_id();
    // No confirmation or redirect follows the update.
    bll.Update(model);
  }
}
}
