/*
 * Creates one T_SendEmailList record from a form with one text box per model field. Page_Load does
 * nothing, so the form starts empty on each first request. On save, every box is checked in turn,
 * and all failure messages are gathered into one string. If any check failed, that string is shown
 * and the handler stops before anything is parsed. Otherwise each box is converted to the model's
 * type, copied into a new model and passed to the business layer's Add.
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
namespace _welriLio_Base.Web.T_SendEmailList
{
    public class Add : System.Web.UI.Page
    {
        protected TextBox txtid;
        protected TextBox txtemail;
        protected TextBox txtTel;
        protected TextBox txtaddress;
        protected TextBox txtQx;
        protected TextBox txtLastlogin;
        protected TextBox txtMark;
        protected TextBox txtActiveDB;
        protected TextBox txtaddtime;
        protected TextBox txtIntegral;
        protected TextBox txtpopedom;
        protected TextBox txtBh;
        protected TextBox txtscore;
        protected TextBox txtexamcount;
        protected TextBox txtpaymode;
        protected TextBox txtpayaddress;
        protected TextBox txtpaypost;
        protected TextBox txtpayname;
        protected TextBox txtpaystart;
        protected TextBox txtendtime;
        protected TextBox txtName;
        protected TextBox txtRealName;
        protected TextBox txtsex;
        protected TextBox txtPwd;
        protected TextBox txtzj_type;
        protected TextBox txtzj_bh;
        protected TextBox txtqq;
        protected Button btnAdd;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// There are three kinds of check: IsNumber for id and examcount, IsDateTime for Lastlogin,
        /// addtime and endtime, and a plain empty-string test for the rest. Each check adds its own
        /// message, so an empty email and a non-date addtime give two lines in the one box.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string strErr="";
		// Unlike the edit pages, this form takes id from the user. It has to pass the number check
		// because it is read with int.Parse below.
		if(!PageValidate.IsNumber(this.txtid.Text))
		{
			strErr+="id不是数字！\\n";	
		}
		if(this.txtemail.Text=="")
		{
			strErr+="email不能为空！\\n";	
		}
		if(this.txtTel.Text=="")
		{
			strErr+="Tel不能为空！\\n";	
		}
		if(this.txtaddress.Text=="")
		{
			strErr+="address不能为空！\\n";	
		}
		if(this.txtQx.Text=="")
		{
			strErr+="Qx不能为空！\\n";	
		}
		// Lastlogin, addtime and endtime later go to DateTime.Parse, so they get IsDateTime
		// instead of an emptiness test.
		if(!PageValidate.IsDateTime(txtLastlogin.Text))
		{
			strErr+="Lastlogin不是时间格式！\\n";	
		}
		if(this.txtMark.Text=="")
		{
			strErr+="Mark不能为空！\\n";	
		}
		if(this.txtActiveDB.Text=="")
		{
			strErr+="ActiveDB不能为空！\\n";	
		}
		if(!PageValidate.IsDateTime(txtaddtime.Text))
		{
			strErr+="addtime不是时间格式！\\n";	
		}
		if(this.txtIntegral.Text=="")
		{
			strErr+="Integral不能为空！\\n";	
		}
		if(this.txtpopedom.Text=="")
		{
			strErr+="popedom不能为空！\\n";	
		}
		if(this.txtBh.Text=="")
		{
			strErr+="Bh不能为空！\\n";	
		}
		if(this.txtscore.Text=="")
		{
			strErr+="score不能为空！\\n";	
		}
		// examcount is the second integer field and is read with int.Parse below, so it gets the
		// number check too.
		if(!PageValidate.IsNumber(this.txtexamcount.Text))
		{
			strErr+="examcount不是数字！\\n";	
		}
		if(this.txtpaymode.Text=="")
		{
			strErr+="paymode不能为空！\\n";	
		}
		if(this.txtpayaddress.Text=="")
		{
			strErr+="payaddress不能为空！\\n";	
		}
		if(this.txtpaypost.Text=="")
		{
			strErr+="paypost不能为空！\\n";	
		}
		if(this.txtpayname.Text=="")
		{
			strErr+="payname不能为空！\\n";	
		}
		if(this.txtpaystart.Text=="")
		{
			strErr+="paystart不能为空！\\n";	
		}
		if(!PageValidate.IsDateTime(txtendtime.Text))
		{
			strErr+="endtime不是时间格式！\\n";	
		}
		if(this.txtName.Text=="")
		{
			strErr+="Name不能为空！\\n";	
		}
		if(this.txtRealName.Text=="")
		{
			strErr+="RealName不能为空！\\n";	
		}
		if(this.txtsex.Text=="")
		{
			strErr+="sex不能为空！\\n";	
		}
		if(this.txtPwd.Text=="")
		{
			strErr+="Pwd不能为空！\\n";	
		}
		if(this.txtzj_type.Text=="")
		{
			strErr+="zj_type不能为空！\\n";	
		}
		if(this.txtzj_bh.Text=="")
		{
			strErr+="zj_bh不能为空！\\n";	
		}
		if(this.txtqq.Text=="")
		{
			strErr+="qq不能为空！\\n";	
		}

		// This early return is what keeps the Parse calls below from seeing a value that failed
		// its check.
		if(strErr!="")
		{
			MessageBox.Show(this,strErr);
			return;
		}
		// Parsing happens only after every check has passed. Each local then maps one-to-one onto
		// the model property with the same name.
		int id=int.Parse(this.txtid.Text);
		string email=this.txtemail.Text;
		string Tel=this.txtTel.Text;
		string address=this.txtaddress.Text;
		string Qx=this.txtQx.Text;
		DateTime Lastlogin=DateTime.Parse(this.txtLastlogin.Text);
		string Mark=this.txtMark.Text;
		string ActiveDB=this.txtActiveDB.Text;
		DateTime addtime=DateTime.Parse(this.txtaddtime.Text);
		float Integral=float.Parse(this.txtIntegral.Text);
		string popedom=this.txtpopedom.Text;
		string Bh=this.txtBh.Text;
		float score=float.Parse(this.txtscore.Text);
		int examcount=int.Parse(this.txtexamcount.Text);
		string paymode=this.txtpaymode.Text;
		string payaddress=this.txtpayaddress.Text;
		string paypost=this.txtpaypost.Text;
		string payname=this.txtpayname.Text;
		string paystart=this.txtpaystart.Text;
		DateTime endtime=DateTime.Parse(this.txtendtime.Text);
		string Name=this.txtName.Text;
		string RealName=this.txtRealName.Text;
		string sex=this.txtsex.Text;
		string Pwd=this.txtPwd.Text;
		string zj_type=this.txtzj_type.Text;
		string zj_bh=this.txtzj_bh.Text;
		string qq=this.txtqq.Text;

		_welriLio_Base.Model.T_SendEmailList model=new _welriLio_Base.Model.T_SendEmailList();
		model.id=id;
		model.email=email;
		model.Tel=Tel;
		model.address=address;
		model.Qx=Qx;
		model.Lastlogin=Lastlogin;
		model.Mark=Mark;
		model.ActiveDB=ActiveDB;
		model.addtime=addtime;
		model.Integral=Integral;
		model.popedom=popedom;
		model.Bh=Bh;
		model.score=score;
		model.examcount=examcount;
		model.paymode=paymode;
		model.payaddress=payaddress;
		model.paypost=paypost;
		model.payname=payname;
		model.paystart=paystart;
		model.endtime=endtime;
		model.Name=Name;
		model.RealName=RealName;
		model.sex=sex;
		model.Pwd=Pwd;
		model.zj_type=zj_type;
		model.zj_bh=zj_bh;
		model.qq=qq;


		// Add receives the fully populated model. No id lookup or existing record is involved,
		// unlike the Modify pages.
		_welriLio_Base.BLL.T_SendEmailList bll=new _welriLio_Base.BLL.T_SendEmailList();
		// Nothing is written to the response after Add, so the page posts back and renders again
		// with the entered values still in the boxes.
		bll.Add(model);
        }
        }
}
