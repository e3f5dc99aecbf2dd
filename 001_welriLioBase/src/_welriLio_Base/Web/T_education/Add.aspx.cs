/*
 * Creates an education entry whose id and name are both free text. btnAdd_Click only rejects empty
 * boxes, reports both problems together if both are empty, and otherwise passes a new model to the
 * business layer's Add.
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
namespace _welriLio_Base.Web.T_education
{
   public class Add : Page
	{
        protected TextBox txtid;
        protected TextBox txtname;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
		}

        #region 增加操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_education bll = new _welriLio_Base.BLL.T_education();
            _welriLio_Base.Model.T_education model = new _welriLio_Base.Model.T_education();
            string strErr="";
            // The id is kept as a string and never parsed, so the only requirement is that it is
            // not empty.
            if(this.txtid.Text =="")
	        {
		        strErr+="id不能为空！\\n";	
	        }
            if(this.txtname.Text =="")
	        {
		        strErr+="name不能为空！\\n";	
	        }

            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            // No conversion is needed, because both fields are stored as the raw text from the
            // boxes.
            string _id=this.txtid.Text;
            string _name=this.txtname.Text;

            model.id=_id;
            model.name=_name;

            bll.Add(model);
        }
        #endregion

	}
}
