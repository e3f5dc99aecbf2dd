/*
 * Edits one message record. On the first request, Page_Load parses the id query parameter and
 * ShowInfo fills nine boxes from the stored record. A postback from the save button runs
 * btnAdd_Click, which validates each box, shows all errors together, or builds a new model from
 * the box text and calls Update. The ip box is validated only as non-empty.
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
using _welriLio_Base.DBUtility;
using _welriLio_Base;
namespace _welriLio_Base.Web.T_message
{
   public class Modify : Page
	{
        protected TextBox txtid;
        protected TextBox txtbh;
        protected TextBox txtmsg;
        protected TextBox txtmark;
        protected TextBox txttype;
        protected TextBox txtaddtime;
        protected TextBox txtaddren;
        protected TextBox txtip;
        protected TextBox txtReason;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
            if (!Page.IsPostBack) 
            {

				// This runs only on the first request, because of the postback test. On postback
				// the boxes keep the user's edits for btnAdd_Click to read.
				if(Request.Params["id"]!=null && Request.Params["id"].Trim()!="")
				{
                    string _id=Request.Params["id"];

					// A non-numeric id such as "a7" makes int.Parse throw, which ends the request
					// before anything is shown.
					ShowInfo(int.Parse(_id));
                    
				}
			}
		}
			
		#region 赋值操作
		/// <summary>
		/// Only id and addtime need ToString; every other field is already a string.
		/// </summary>
		private void ShowInfo(int id)
		{
			_welriLio_Base.BLL.T_message bll=new _welriLio_Base.BLL.T_message();
			_welriLio_Base.Model.T_message model=bll.GetModel(id);
			
            this.txtid.Text=model.id.ToString();
            this.txtbh.Text=model.bh;
            this.txtmsg.Text=model.msg;
            this.txtmark.Text=model.mark;
            this.txttype.Text=model.type;
            this.txtaddtime.Text=model.addtime.ToString();
            this.txtaddren.Text=model.addren;
            this.txtip.Text=model.ip;
            this.txtReason.Text=model.Reason;
		}
		#endregion

        #region 修改操作
        /// <summary>
        /// Eight of the nine checks are emptiness tests. Only id is checked as a number and addtime
        /// as a date.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_message bll = new _welriLio_Base.BLL.T_message();
            _welriLio_Base.Model.T_message model = new _welriLio_Base.Model.T_message();
            string strErr="";
            if(!PageValidate.IsNumber(this.txtid.Text))
	        {
		        strErr+="id不是数字！\\n";	
	        }
            if(this.txtbh.Text =="")
	        {
		        strErr+="bh不能为空！\\n";	
	        }
            if(this.txtmsg.Text =="")
	        {
		        strErr+="msg不能为空！\\n";	
	        }
            if(this.txtmark.Text =="")
	        {
		        strErr+="mark不能为空！\\n";	
	        }
            if(this.txttype.Text =="")
	        {
		        strErr+="type不能为空！\\n";	
	        }
            if(!PageValidate.IsDateTime(this.txtaddtime.Text))
	        {
		        strErr+="addtime不是时间格式！\\n";	
	        }
            if(this.txtaddren.Text =="")
	        {
		        strErr+="addren不能为空！\\n";	
	        }
            if(this.txtip.Text =="")
	        {
		        strErr+="ip不能为空！\\n";	
	        }
            if(this.txtReason.Text =="")
	        {
		        strErr+="Reason不能为空！\\n";	
	        }

            // Any complaint stops the handler here, so int.Parse and DateTime.Parse below only see
            // accepted text.
            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            // The id comes from the editable box, so the record that Update targets is whatever id
            // was submitted.
            int _id=int.Parse(this.txtid.Text);
            string _bh=this.txtbh.Text;
            string _msg=this.txtmsg.Text;
            string _mark=this.txtmark.Text;
            string _type=this.txttype.Text;
            DateTime _addtime=DateTime.Parse(this.txtaddtime.Text);
            string _addren=this.txtaddren.Text;
            string _ip=this.txtip.Text;
            string _reason=this.txtReason.Text;

            model.id=_id;
            model.bh=_bh;
            model.msg=_msg;
            model.mark=_mark;
            model.type=_type;
            model.addtime=_addtime;
            model.addren=_addren;
            model.ip=_ip;
            model.Reason=_reason;

            // Every field in the model, including ip and addren, holds the text submitted in the
            // form.
            bll.Update(model);
        }
        #endregion

	}
}
