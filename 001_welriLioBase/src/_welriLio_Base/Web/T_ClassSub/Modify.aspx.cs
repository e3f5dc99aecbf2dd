/*
 * Edits one T_ClassSub record in a browser window. On the first request, a non-blank id query
 * parameter is handed to the BLL GetModel call, and the result fills the text boxes. On save, the
 * boxes are validated, copied into a new model and passed to the BLL Update method. Saving and
 * cancelling both end by writing a script that closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LTP.Common;
namespace _welriLio_Base.Web.T_ClassSub
{
	public class Modify : System.Web.UI.Page
	{
    protected System.Web.UI.WebControls.TextBox txtID;
    protected System.Web.UI.WebControls.TextBox txtbh;
    protected System.Web.UI.WebControls.TextBox txtname;
    protected System.Web.UI.WebControls.TextBox txttopbh;
    protected System.Web.UI.WebControls.TextBox txttopname;
    protected System.Web.UI.WebControls.Button btnOpen;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;
    /// <summary>
    /// Only the first request with a non-blank id loads the record, so values typed before a
    /// postback are not overwritten.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    	if (!this.Page.IsPostBack)
    	{
    		if(Request.Params["id"] != null && Request.Params["id"].Trim() != "")
    		{
    			string id=Request.Params["id"];
    			ShowInfo(id);
    		}
    	}
    }
    
		/// <summary>
		/// Fills the edit boxes from the record GetModel returns for the given key; txttopname is
		/// not set here.
		/// </summary>
		private void ShowInfo(string bh)
		{
			_welriLio_Base.BLL.T_ClassSub bll=new _welriLio_Base.BLL.T_ClassSub();
			_welriLio_Base.Model.T_ClassSub model=bll.GetModel(bh);
            this.txtID.Text=model.ID.ToString();
            this.txtbh.Text=model.bh;
            this.txtname.Text=model.name;
            this.txttopbh.Text=model.topbh;
            
		}
    protected void btnAdd_Click(object sender, EventArgs e)
    {
	    // Every failed check appends its message, so all problems show in one MessageBox call.
	    // Each message ends with a backslash-n escape sequence rather than a newline character.
	    string strErr="";
	    if(!PageValidate.IsNumber(txtID.Text))
	    {
	    	strErr+="ID不是数字！\\n";	
	    }
	    if(this.txtbh.Text=="")
	    {
	    	strErr+="bh不能为空！\\n";	
	    }
	    if(this.txtname.Text=="")
	    {
	    	strErr+="name不能为空！\\n";	
	    }
	    if(this.txttopbh.Text=="")
	    {
	    	strErr+="topbh不能为空！\\n";	
	    }
	    if(strErr!="")
	    {
	    	MessageBox.Show(this.Page,strErr);
	    	return;
	    }
	    // int.Parse is reached only after PageValidate.IsNumber accepted txtID.
	    int ID=int.Parse(this.txtID.Text);
       string bh=this.txtbh.Text;
       string name=this.txtname.Text;
       string topbh=this.txttopbh.Text;
       

       _welriLio_Base.Model.T_ClassSub model=new _welriLio_Base.Model.T_ClassSub();
       model.ID=ID;
       model.bh=bh;
       model.name=name;
       model.topbh=topbh;
       

       _welriLio_Base.BLL.T_ClassSub bll=new _welriLio_Base.BLL.T_ClassSub();
       bll.Update(model);
			// The window is closed by script once Update returns.
			Response.Write("<script language=javascript>window.close();</SCRIPT>");

    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
		Response.Write("<script language=javascript>window.close();</SCRIPT>");
    }
}
	}
