/*
 * Adds one T_member record from thirty text boxes, each checked by one of four rules. id and
 * LoginCount must pass PageValidate.IsNumber, and Lastlogin, addtime and endtime must pass
 * PageValidate.IsDateTime. Integral must parse as a float, and the remaining fields must be
 * non-empty. All failures are reported together through MessageBox and stop the save. Otherwise
 * the texts are converted to int, DateTime or float where the model needs it, copied into
 * Model.T_member and passed to BLL.T_member.Add.
 */
using System;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;

namespace _welriLio_Base.Web.T_member
{
    /// <summary>
    /// Form page for creating a member; every text box maps to the model property of the same name.
    /// </summary>
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txtemail;
        protected System.Web.UI.WebControls.TextBox txtTel;
        protected System.Web.UI.WebControls.TextBox txtaddress;
        protected System.Web.UI.WebControls.TextBox txtQx;
        protected System.Web.UI.WebControls.TextBox txtLastlogin;
        protected System.Web.UI.WebControls.TextBox txtMark;
        protected System.Web.UI.WebControls.TextBox txtActiveDB;
        protected System.Web.UI.WebControls.TextBox txtaddtime;
        protected System.Web.UI.WebControls.TextBox txtIntegral;
        protected System.Web.UI.WebControls.TextBox txtpopedom;
        protected System.Web.UI.WebControls.TextBox txtBh;
        protected System.Web.UI.WebControls.TextBox txtUserType;
        protected System.Web.UI.WebControls.TextBox txtLoginCount;
        protected System.Web.UI.WebControls.TextBox txtpaymode;
        protected System.Web.UI.WebControls.TextBox txtpayaddress;
        protected System.Web.UI.WebControls.TextBox txtpaypost;
        protected System.Web.UI.WebControls.TextBox txtpayname;
        protected System.Web.UI.WebControls.TextBox txtpaystart;
        protected System.Web.UI.WebControls.TextBox txtendtime;
        protected System.Web.UI.WebControls.TextBox txtAbout;
        protected System.Web.UI.WebControls.TextBox txtClass;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtphoto;
        protected System.Web.UI.WebControls.TextBox txtRealName;
        protected System.Web.UI.WebControls.TextBox txtsex;
        protected System.Web.UI.WebControls.TextBox txtPwd;
        protected System.Web.UI.WebControls.TextBox txtzj_type;
        protected System.Web.UI.WebControls.TextBox txtzj_bh;
        protected System.Web.UI.WebControls.TextBox txtqq;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Each failing field appends its own line, so one message covers all errors.
            string strErr="";
            // Numeric fields: id here and LoginCount further down; both are later converted with
            // int.Parse.
            if(!LTP.Common.PageValidate.IsNumber(this.txtid.Text))
            {
                strErr+="id不是数字！\\n";	
            }
            if(this.txtemail.Text == "")
            {
                strErr+="email不能为空！\\n";	
            }
            if(this.txtTel.Text == "")
            {
                strErr+="Tel不能为空！\\n";	
            }
            if(this.txtaddress.Text == "")
            {
                strErr+="address不能为空！\\n";	
            }
            if(this.txtQx.Text == "")
            {
                strErr+="Qx不能为空！\\n";	
            }
            // Date fields: Lastlogin, addtime and endtime are later converted with DateTime.Parse.
            if(!LTP.Common.PageValidate.IsDateTime(txtLastlogin.Text))
            {
                strErr+="Lastlogin不是时间格式！\\n";	
            }
            if(this.txtMark.Text == "")
            {
                strErr+="Mark不能为空！\\n";	
            }
            if(this.txtActiveDB.Text == "")
            {
                strErr+="ActiveDB不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsDateTime(txtaddtime.Text))
            {
                strErr+="addtime不是时间格式！\\n";	
            }
            // Integral is the only field checked with TryParse; its message reports it as empty
            // even when the text is present but not a number, such as "abc".
            float integralValue;
            // float.TryParse and the later float.Parse use the same default style and current
            // culture, so text accepted here also parses below.
            if(!float.TryParse(this.txtIntegral.Text, out integralValue))
            {
                strErr+="Integral不能为空！\\n";	
            }
            // The remaining fields, including paystart, only have to be non-empty; their text is
            // stored unchanged.
            if(this.txtpopedom.Text == "")
            {
                strErr+="popedom不能为空！\\n";	
            }
            if(this.txtBh.Text == "")
            {
                strErr+="Bh不能为空！\\n";	
            }
            if(this.txtUserType.Text == "")
            {
                strErr+="UserType不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(this.txtLoginCount.Text))
            {
                strErr+="LoginCount不是数字！\\n";	
            }
            if(this.txtpaymode.Text == "")
            {
                strErr+="paymode不能为空！\\n";	
            }
            if(this.txtpayaddress.Text == "")
            {
                strErr+="payaddress不能为空！\\n";	
            }
            if(this.txtpaypost.Text == "")
            {
                strErr+="paypost不能为空！\\n";	
            }
            if(this.txtpayname.Text == "")
            {
                strErr+="payname不能为空！\\n";	
            }
            if(this.txtpaystart.Text == "")
            {
                strErr+="paystart不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsDateTime(txtendtime.Text))
            {
                strErr+="endtime不是时间格式！\\n";	
            }
            if(this.txtAbout.Text == "")
            {
                strErr+="About不能为空！\\n";	
            }
            if(this.txtClass.Text == "")
            {
                strErr+="Class不能为空！\\n";	
            }
            if(this.txtName.Text == "")
            {
                strErr+="Name不能为空！\\n";	
            }
            if(this.txtphoto.Text == "")
            {
                strErr+="photo不能为空！\\n";	
            }
            if(this.txtRealName.Text == "")
            {
                strErr+="RealName不能为空！\\n";	
            }
            if(this.txtsex.Text == "")
            {
                strErr+="sex不能为空！\\n";	
            }
            if(this.txtPwd.Text == "")
            {
                strErr+="Pwd不能为空！\\n";	
            }
            if(this.txtzj_type.Text == "")
            {
                strErr+="zj_type不能为空！\\n";	
            }
            if(this.txtzj_bh.Text == "")
            {
                strErr+="zj_bh不能为空！\\n";	
            }
            if(this.txtqq.Text == "")
            {
                strErr+="qq不能为空！\\n";	
            }
            
            // The save is skipped entirely when any check has failed.
            if(strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }

            // The conversions below rely on the checks above having passed for each converted
            // field.
            int id=int.Parse(this.txtid.Text);
            string email=this.txtemail.Text;
            string Tel=this.txtTel.Text;
            string address=this.txtaddress.Text;
            string Qx=this.txtQx.Text;
            // DateTime.Parse reads the text in the current culture.
            DateTime Lastlogin=DateTime.Parse(this.txtLastlogin.Text);
            string Mark=this.txtMark.Text;
            string ActiveDB=this.txtActiveDB.Text;
            DateTime addtime=DateTime.Parse(this.txtaddtime.Text);
            float Integral=float.Parse(this.txtIntegral.Text);
            string popedom=this.txtpopedom.Text;
            string Bh=this.txtBh.Text;
            string UserType=this.txtUserType.Text;
            int LoginCount=int.Parse(this.txtLoginCount.Text);
            string paymode=this.txtpaymode.Text;
            string payaddress=this.txtpayaddress.Text;
            string paypost=this.txtpaypost.Text;
            string payname=this.txtpayname.Text;
            // paystart stays a string in the model and is not converted.
            string paystart=this.txtpaystart.Text;
            DateTime endtime=DateTime.Parse(this.txtendtime.Text);
            string About=this.txtAbout.Text;
            string Class=this.txtClass.Text;
            string Name=this.txtName.Text;
            string photo=this.txtphoto.Text;
            string RealName=this.txtRealName.Text;
            string sex=this.txtsex.Text;
            string Pwd=this.txtPwd.Text;
            string zj_type=this.txtzj_type.Text;
            string zj_bh=this.txtzj_bh.Text;
            string qq=this.txtqq.Text;
          
            // All thirty properties are set, including id, so the key value is the one typed on
            // the form.
            _welriLio_Base.Model.T_member model=new _welriLio_Base.Model.T_member();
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
            model.UserType=UserType;
            model.LoginCount=LoginCount;
            model.paymode=paymode;
            model.payaddress=payaddress;
            model.paypost=paypost;
            model.payname=payname;
            model.paystart=paystart;
            model.endtime=endtime;
            model.About=About;
            model.Class=Class;
            model.Name=Name;
            model.photo=photo;
            model.RealName=RealName;
            model.sex=sex;
            model.Pwd=Pwd;
            model.zj_type=zj_type;
            model.zj_bh=zj_bh;
            model.qq=qq;

            _welriLio_Base.BLL.T_member bll=new _welriLio_Base.BLL.T_member();
            // Nothing is written to the response after the add, so the page just redisplays after
            // the postback.
            bll.Add(model);

        }

      
    }
}
