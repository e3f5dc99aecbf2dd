/*
 * Edits one news record identified by title_id. On the first request, Page_Load parses the id
 * query parameter and ShowInfo loads that record into the boxes. A postback from the save button
 * runs btnAdd_Click, which validates the boxes, shows all errors at once, and otherwise builds a
 * new model from them and calls Update. The same six checks as the add page apply here.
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
   public class Modify : Page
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
            if (!Page.IsPostBack) 
            {

				// Because of the postback test above, this runs only on the first request. On
				// postback the boxes hold the user's edits, which a reload here would overwrite.
				if(Request.Params["id"]!=null && Request.Params["id"].Trim()!="")
				{
                    string _title_id=Request.Params["id"];

					// An id that int.Parse cannot read, such as "x1", throws and ends the request.
					ShowInfo(int.Parse(_title_id));
                    
				}
			}
		}
			
		#region 赋值操作
		private void ShowInfo(int title_id)
		{
			_welriLio_Base.BLL.T_News bll=new _welriLio_Base.BLL.T_News();
			_welriLio_Base.Model.T_News model=bll.GetModel(title_id);
			
            // title_id is loaded into an editable box and posted back, so the key passed to Update
            // is whatever that box holds on submit.
            this.txttitle_id.Text=model.title_id.ToString();
            this.txttype_id.Text=model.type_id.ToString();
            this.txttitle_name.Text=model.title_name;
            this.txtcontent.Text=model.content;
            this.txtpublishtime.Text=model.publishtime.ToString();
            this.txtpublisher.Text=model.publisher;
		}
		#endregion

        #region 修改操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_News bll = new _welriLio_Base.BLL.T_News();
            _welriLio_Base.Model.T_News model = new _welriLio_Base.Model.T_News();
            string strErr="";
            // Validation collects every failing field into strErr, so two bad fields give two
            // lines in a single message.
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

            // A non-empty strErr means a field failed. The message is shown and the method returns
            // before any parsing.
            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            int _title_id=int.Parse(this.txttitle_id.Text);
            int _type_id=int.Parse(this.txttype_id.Text);
            string _title_name=this.txttitle_name.Text;
            string _content=this.txtcontent.Text;
            DateTime _publishtime=DateTime.Parse(this.txtpublishtime.Text);
            string _publisher=this.txtpublisher.Text;

            model.title_id=_title_id;
            model.type_id=_type_id;
            model.title_name=_title_name;
            model.content=_content;
            model.publishtime=_publishtime;
            model.publisher=_publisher;

            // A fresh model filled only from the form is passed to Update; the instance loaded in
            // ShowInfo is not reused.
            bll.Update(model);
        }
        #endregion

	}
}
