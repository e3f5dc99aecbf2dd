/*
 * Edits one T_Class record in a page that closes its own browser window when it is done. On the
 * first request, the id request parameter goes to the business layer's GetModel, and the returned
 * fields fill the text boxes. When Save posts back, the boxes are checked, copied into a new model
 * and passed to Update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LTP.Common;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;


namespace _welriLio_Base.Web.T_Class
{
    public class Modify : System.Web.UI.Page
    {
        protected TextBox txtid;
        protected TextBox txtbh;
        protected TextBox txtname;
        protected Button btnAdd;
        protected Button btnCancel;
    
        /// <summary>
        /// ShowInfo runs only on the initial request. On postbacks the text boxes take their values
        /// from the posted form, so reloading here would replace what the user typed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() !="")
                {
                    string bh = Request.Params["id"];
                    ShowInfo(bh);
                }
            }
        }
			
	private void ShowInfo(string bh)
	{
		_welriLio_Base.BLL.T_Class bll=new _welriLio_Base.BLL.T_Class();
		_welriLio_Base.Model.T_Class model=bll.GetModel(bh);
		this.txtid.Text=model.id.ToString();
		this.txtbh.Text=model.bh;
		this.txtname.Text=model.name;
		
	}

         
        /// <summary>
        /// Each check appends to the same string before anything returns. If both bh and name are
        /// empty, the user sees both messages in one box instead of fixing them one at a time.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string strErr="";
		if(this.txtbh.Text=="")
		{
			// The doubled backslash leaves the two characters backslash and n in the text, not a
			// newline.
			strErr+="bh不能为空！\\n";	
		}
		if(this.txtname.Text=="")
		{
			strErr+="name不能为空！\\n";	
		}

		if(strErr!="")
		{
			MessageBox.Show(this,strErr);
			return;
		}
		// txtid holds the value ShowInfo wrote on the first load, and this is what tells Update
		// which record to change.
		int id=int.Parse(this.txtid.Text);
		string bh=this.txtbh.Text;
		string name=this.txtname.Text;

		_welriLio_Base.Model.T_Class model=new _welriLio_Base.Model.T_Class();
		model.id=id;
		model.bh=bh;
		model.name=name;

		_welriLio_Base.BLL.T_Class bll=new _welriLio_Base.BLL.T_Class();
		bll.Update(model);
        // The script is written straight into the response, so the browser closes the window only
        // after Update has returned.
        Response.Write("<script language=javascript>window.close();</SCRIPT>");
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
           
        }
   }
}
