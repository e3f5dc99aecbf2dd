/*
 * Creates a T_zjlb record from a form. The click handler checks all nine inputs and gathers every
 * problem into one message for the user. Only when no problem remains does it parse the values
 * into a model and pass it to the business layer's Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;
using LTP.Common;
namespace _welriLio_Base.Web.T_zjlb
{
    public partial class Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
		// Messages are appended rather than reported one at a time, so a form with three problems
		// reports all three together. The doubled backslash leaves a literal backslash-n pair
		// between them.
		string strErr="";
		if(!PageValidate.IsNumber(txtId.Text))
		{
			strErr+="Id不是数字！\\n";	
		}
		if(this.txtBh.Text=="")
		{
			strErr+="Bh不能为空！\\n";	
		}
		if(this.txtName.Text=="")
		{
			strErr+="Name不能为空！\\n";	
		}
		if(this.txtT9C1.Text=="")
		{
			strErr+="T9C1不能为空！\\n";	
		}
		if(this.txtT9C2.Text=="")
		{
			strErr+="T9C2不能为空！\\n";	
		}
		if(this.txtT9C3.Text=="")
		{
			strErr+="T9C3不能为空！\\n";	
		}
		if(!PageValidate.IsNumber(txtT9N1.Text))
		{
			strErr+="T9N1不是数字！\\n";	
		}
		if(!PageValidate.IsNumber(txtT9N2.Text))
		{
			strErr+="T9N2不是数字！\\n";	
		}
		if(!PageValidate.IsNumber(txtT9N3.Text))
		{
			strErr+="T9N3不是数字！\\n";	
		}
		
		// Any message at all stops the save here, before any value is parsed.
		if(strErr!="")
		{
			MessageBox.Show(this,strErr);
			return;
		}
		int Id=int.Parse(this.txtId.Text);
		string Bh=this.txtBh.Text;
		string Name=this.txtName.Text;
		string T9C1=this.txtT9C1.Text;
		string T9C2=this.txtT9C2.Text;
		string T9C3=this.txtT9C3.Text;
		int T9N1=int.Parse(this.txtT9N1.Text);
		int T9N2=int.Parse(this.txtT9N2.Text);
		int T9N3=int.Parse(this.txtT9N3.Text);

// Id comes from the form rather than being generated, so the typed value is the one handed to Add.
_welriLio_Base.Model.T_zjlb Model=new _welriLio_Base.Model.T_zjlb();
Model.Id=Id;
Model.Bh=Bh;
Model.Name=Name;
Model.T9C1=T9C1;
Model.T9C2=T9C2;
Model.T9C3=T9C3;
Model.T9N1=T9N1;
Model.T9N2=T9N2;
Model.T9N3=T9N3;

_welriLio_Base.BLL.T_zjlb BLL=new _welriLio_Base.BLL.T_zjlb();
BLL.Add(Model);
        }  
    }
}
