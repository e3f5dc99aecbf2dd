/*
 * Creates one T_menu record from a form. On save, target, English, Chinese, Level, TopLevel,
 * Filename and Use must be non-empty, and ShowSort, Add3 and Add4 must pass the number check. Any
 * failures are collected and shown together, and nothing is saved. Otherwise the boxes are copied
 * into a new model, handed to the business layer's Add, and a script closes the window.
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


namespace _welriLio_Base.Web.T_menu
{
    public class Add : System.Web.UI.Page
    {
        protected TextBox txttarget;
        protected TextBox txtShowSort;
        protected TextBox txtEnglish;
        protected TextBox txtChinese;
        protected TextBox txtLevel;
        protected TextBox txtTopLevel;
        protected TextBox txtFilename;
        protected TextBox txtUse;
        protected TextBox txtOutspread;
        protected TextBox txtAdd1;
        protected TextBox txtAdd2;
        protected TextBox txtAdd3;
        protected TextBox txtAdd4;
        protected TextBox txtAdd5;
        protected TextBox txtAdd6;
        protected Button btnAdd;
        protected Button btnCancel;
       
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Add1, Add2, Add5, Add6 and Outspread have no check, so they can be stored as empty
        /// strings.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string strErr="";
		if(this.txttarget.Text=="")
		{
			strErr+="target不能为空！\\n";	
		}
		// ShowSort is read with int.Parse below, so it gets the number check instead of the
		// emptiness test.
		if(!PageValidate.IsNumber(this.txtShowSort.Text))
		{
			strErr+="ShowSort不是数字！\\n";	
		}
		if(this.txtEnglish.Text=="")
		{
			strErr+="English不能为空！\\n";	
		}
		if(this.txtChinese.Text=="")
		{
			strErr+="Chinese不能为空！\\n";	
		}
		if(this.txtLevel.Text=="")
		{
			strErr+="Level不能为空！\\n";	
		}
		if(this.txtTopLevel.Text=="")
		{
			strErr+="TopLevel不能为空！\\n";	
		}
		if(this.txtFilename.Text=="")
		{
			strErr+="Filename不能为空！\\n";	
		}
		if(this.txtUse.Text=="")
		{
			strErr+="Use不能为空！\\n";	
		}

		// Add3 and Add4 are checked because they are read with int.Parse. With the early return, a
		// value such as "abc" stops the handler before any parsing.
		if(!PageValidate.IsNumber(this.txtAdd3.Text))
		{
			strErr+="Add3不是数字！\\n";
		}
		if(!PageValidate.IsNumber(this.txtAdd4.Text))
		{
			strErr+="Add4不是数字！\\n";
		}
		if(strErr!="")
		{
			MessageBox.Show(this,strErr);
			return;
		}
		// The locals are read in a different order from the checks. This has no effect, because
		// every check has already passed by this point.
		string target=this.txttarget.Text;
		string Add1=this.txtAdd1.Text;
		string Add2=this.txtAdd2.Text;
		int Add3=int.Parse(this.txtAdd3.Text);
		int Add4=int.Parse(this.txtAdd4.Text);
		string Add5=this.txtAdd5.Text;
		string Add6=this.txtAdd6.Text;
		int ShowSort=int.Parse(this.txtShowSort.Text);
		string English=this.txtEnglish.Text;
		string Chinese=this.txtChinese.Text;
		string Level=this.txtLevel.Text;
		string TopLevel=this.txtTopLevel.Text;
		string Filename=this.txtFilename.Text;
		string Use=this.txtUse.Text;
		string Outspread=this.txtOutspread.Text;

		_welriLio_Base.Model.T_menu model=new _welriLio_Base.Model.T_menu();
		model.target=target;
		model.Add1=Add1;
		model.Add2=Add2;
		model.Add3=Add3;
		model.Add4=Add4;
		model.Add5=Add5;
		model.Add6=Add6;
		model.ShowSort=ShowSort;
		model.English=English;
		model.Chinese=Chinese;
		model.Level=Level;
		model.TopLevel=TopLevel;
		model.Filename=Filename;
		model.Use=Use;
		model.Outspread=Outspread;

		_welriLio_Base.BLL.T_menu bll=new _welriLio_Base.BLL.T_menu();
		bll.Add(model);
        // The close script is written only after Add returns, so when validation fails the window
        // stays open and shows the message.
        Response.Write("<script language=javascript>window.close();</SCRIPT>");
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes the same close script without saving anything.
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
           
        }
      }
}
