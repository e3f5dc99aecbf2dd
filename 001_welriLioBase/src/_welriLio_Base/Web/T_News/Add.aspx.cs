/*
 * Creates a news record from a blank form. Page_Load does nothing, so the page opens empty.
 * btnAdd_Click checks the six boxes, reports every failure in one message, and otherwise converts
 * the text into a new model and passes it to the business layer's Add.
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
namespace _welriLio_Base.Web.T_News
{
   public class Add : Page
	{
        protected TextBox txttitle_id;
        protected TextBox txttype_id;
        protected TextBox txttitle_name;
        protected TextBox txtcontent;
        protected TextBox txtpublishtime;
        protected TextBox txtpublisher;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
		}

        #region 增加操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_News bll = new _welriLio_Base.BLL.T_News();
            _welriLio_Base.Model.T_News model = new _welriLio_Base.Model.T_News();
            string strErr="";
            // title_id is typed by the user, not generated here, so the form supplies the key of
            // the new record.
            if(!PageValidate.IsNumber(this.txttitle_id.Text))
	        {
		        strErr+="title_id不是数字！\\n";	
	        }
            if(!PageValidate.IsNumber(this.txttype_id.Text))
	        {
		        strErr+="type_id不是数字！\\n";	
	        }
            if(this.txttitle_name.Text =="")
	        {
		        strErr+="title_name不能为空！\\n";	
	        }
            if(this.txtcontent.Text =="")
	        {
		        strErr+="content不能为空！\\n";	
	        }
            if(!PageValidate.IsDateTime(this.txtpublishtime.Text))
	        {
		        strErr+="publishtime不是时间格式！\\n";	
	        }
            if(this.txtpublisher.Text =="")
	        {
		        strErr+="publisher不能为空！\\n";	
	        }

            // Any validation message stops the handler before parsing, which keeps int.Parse and
            // DateTime.Parse from seeing rejected text.
            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            int _title_id=int.Parse(this.txttitle_id.Text);
            int _type_id=int.Parse(this.txttype_id.Text);
            string _title_name=this.txttitle_name.Text;
            string _content=this.txtcontent.Text;
            // The publish time is taken from the form as typed and parsed under the current
            // culture. It is not set from the server clock.
            DateTime _publishtime=DateTime.Parse(this.txtpublishtime.Text);
            string _publisher=this.txtpublisher.Text;

            model.title_id=_title_id;
            model.type_id=_type_id;
            model.title_name=_title_name;
            model.content=_content;
            model.publishtime=_publishtime;
            model.publisher=_publisher;

            // The model is sent to Add only after every field has been filled in from the form.
            bll.Add(model);
        }
        #endregion

	}
}
