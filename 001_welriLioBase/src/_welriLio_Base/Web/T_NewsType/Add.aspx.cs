/*
 * Creates a news type from three boxes: a numeric id, a name and a numeric sort value.
 * btnAdd_Click validates them, shows every failure together, and otherwise parses the two numbers
 * and passes a new model to the business layer's Add.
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
namespace _welriLio_Base.Web.T_NewsType
{
   public class Add : Page
	{
        protected TextBox txttype_id;
        protected TextBox txttype_name;
        protected TextBox txttype_sort;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
		}

        #region 增加操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_NewsType bll = new _welriLio_Base.BLL.T_NewsType();
            _welriLio_Base.Model.T_NewsType model = new _welriLio_Base.Model.T_NewsType();
            string strErr="";
            // Both type_id and type_sort must pass PageValidate.IsNumber before int.Parse runs on
            // them below.
            if(!PageValidate.IsNumber(this.txttype_id.Text))
	        {
		        strErr+="type_id不是数字！\\n";	
	        }
            if(this.txttype_name.Text =="")
	        {
		        strErr+="type_name不能为空！\\n";	
	        }
            if(!PageValidate.IsNumber(this.txttype_sort.Text))
	        {
		        strErr+="type_sort不是数字！\\n";	
	        }

            // Returning here on any complaint is what keeps the int.Parse calls from receiving
            // rejected text.
            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            int _type_id=int.Parse(this.txttype_id.Text);
            string _type_name=this.txttype_name.Text;
            int _type_sort=int.Parse(this.txttype_sort.Text);

            model.type_id=_type_id;
            model.type_name=_type_name;
            model.type_sort=_type_sort;

            // The model is added only after all three fields have been set.
            bll.Add(model);
        }
        #endregion

	}
}
