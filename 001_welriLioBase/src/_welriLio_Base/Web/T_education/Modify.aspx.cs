/*
 * Edit form for a T_education record keyed by a string id. The first request loads the record
 * named by the id query value into txtid and txtname. btnAdd_Click requires both boxes to be
 * non-empty, then sends a model built from them to the BLL Update.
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
namespace _welriLio_Base.Web.T_education{
public class Modify : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.TextBox txtid;
    protected System.Web.UI.WebControls.TextBox txtname;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
    if (!Page.IsPostBack)
    {
      if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
      {
        string id = Request.Params["id"];        
        // The id stays a string here, so any non-blank query value is passed on without parsing.
        ShowInfo(id);
      }
    }
    }
    
    private void ShowInfo(string id)
    {
      _welriLio_Base.BLL.T_education bll=new _welriLio_Base.BLL.T_education();
      _welriLio_Base.Model.T_education model=bll.GetModel(id);
      //id
      

      txtid.Text=model.id;
      //name
      

      txtname.Text=model.name;
      

    }
    protected void btnAdd_Click(object sender, EventArgs e)
  {
    string strErr="";
      // Both fields are only tested against the empty string, so a value of one space passes.
      if(txtid.Text=="")
      { 
         strErr+="id不能为空！\\n";   
      }
      if(txtname.Text=="")
      { 
         strErr+="name不能为空！\\n";   
      }
      if(strErr!="")
      {
        MessageBox.Show(this,strErr);        
        return;
      }
      
    string id=this.txtid.Text;
    string name=this.txtname.Text;


    
    _welriLio_Base.Model.T_education model=new _welriLio_Base.Model.T_education();
      
      // The update uses the id in the text box, which can differ from the query value if the user
      // edited it.
      model.id=id;
      model.name=name;
      

    _welriLio_Base.BLL.T_education bll=new _welriLio_Base.BLL.T_education();
    bll.Update(model);
  }
}
}
