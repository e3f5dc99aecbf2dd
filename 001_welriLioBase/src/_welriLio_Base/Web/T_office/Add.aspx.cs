/*
 * Creates an office record from twelve boxes. btnAdd_Click requires four numeric fields, Id and
 * T7N1 to T7N3, and eight non-empty text fields. It shows all failures in one message, or
 * otherwise parses the four numbers and passes a new model to the business layer's Add. Page_Load
 * does nothing, so the form opens blank.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio_Base.BLL;
using LTP.Common;
using _welriLio_Base.DBUtility;
using _welriLio_Base;
namespace _welriLio_Base.Web.T_office
{
   public class Add : Page
	{
        /// <summary>
        /// Id and the three T7N boxes are parsed as ints, while Bmbh through T7C3 are stored as raw
        /// text.
        /// </summary>
        protected TextBox txtId;
        protected TextBox txtT7N1;
        protected TextBox txtT7N2;
        protected TextBox txtT7N3;
        protected TextBox txtBmbh;
        protected TextBox txtBmname;
        protected TextBox txtHead;
        protected TextBox txtTelephone;
        protected TextBox txtAddress;
        protected TextBox txtT7C1;
        protected TextBox txtT7C2;
        protected TextBox txtT7C3;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
		}

        #region 增加操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_office bll = new _welriLio_Base.BLL.T_office();
            _welriLio_Base.Model.T_office model = new _welriLio_Base.Model.T_office();
            string strErr="";
            // Id is supplied by the user and checked like the other numeric boxes before int.Parse
            // runs on it.
            if(!PageValidate.IsNumber(this.txtId.Text))
	        {
		        strErr+="Id不是数字！\\n";	
	        }
            if(!PageValidate.IsNumber(this.txtT7N1.Text))
	        {
		        strErr+="T7N1不是数字！\\n";	
	        }
            if(!PageValidate.IsNumber(this.txtT7N2.Text))
	        {
		        strErr+="T7N2不是数字！\\n";	
	        }
            if(!PageValidate.IsNumber(this.txtT7N3.Text))
	        {
		        strErr+="T7N3不是数字！\\n";	
	        }
            // The eight text fields, from Bmbh to T7C3, are only checked for emptiness, so
            // whitespace or any other text passes.
            if(this.txtBmbh.Text =="")
	        {
		        strErr+="Bmbh不能为空！\\n";	
	        }
            if(this.txtBmname.Text =="")
	        {
		        strErr+="Bmname不能为空！\\n";	
	        }
            if(this.txtHead.Text =="")
	        {
		        strErr+="Head不能为空！\\n";	
	        }
            if(this.txtTelephone.Text =="")
	        {
		        strErr+="Telephone不能为空！\\n";	
	        }
            if(this.txtAddress.Text =="")
	        {
		        strErr+="Address不能为空！\\n";	
	        }
            if(this.txtT7C1.Text =="")
	        {
		        strErr+="T7C1不能为空！\\n";	
	        }
            if(this.txtT7C2.Text =="")
	        {
		        strErr+="T7C2不能为空！\\n";	
	        }
            if(this.txtT7C3.Text =="")
	        {
		        strErr+="T7C3不能为空！\\n";	
	        }

            // With twelve checks, one submission can report up to twelve lines. Any one of them
            // stops the save.
            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            // This is reached only when every check passed, so the four int.Parse calls act on
            // text that IsNumber accepted.
            int _Id=int.Parse(this.txtId.Text);
            int _t7n1=int.Parse(this.txtT7N1.Text);
            int _t7n2=int.Parse(this.txtT7N2.Text);
            int _t7n3=int.Parse(this.txtT7N3.Text);
            string _bmbh=this.txtBmbh.Text;
            string _bmname=this.txtBmname.Text;
            string _head=this.txtHead.Text;
            string _telephone=this.txtTelephone.Text;
            string _address=this.txtAddress.Text;
            string _t7c1=this.txtT7C1.Text;
            string _t7c2=this.txtT7C2.Text;
            string _t7c3=this.txtT7C3.Text;

            model.Id=_Id;
            model.T7N1=_t7n1;
            model.T7N2=_t7n2;
            model.T7N3=_t7n3;
            model.Bmbh=_bmbh;
            model.Bmname=_bmname;
            model.Head=_head;
            model.Telephone=_telephone;
            model.Address=_address;
            model.T7C1=_t7c1;
            model.T7C2=_t7c2;
            model.T7C3=_t7c3;

            // Add receives the model only after all twelve fields have been set from the form.
            bll.Add(model);
        }
        #endregion

	}
}
