/*
 * Edits one cash-application record through a web form. On the first request, Page_Load reads the
 * id query parameter and ShowInfo copies the stored record into the text boxes. When the save
 * button posts back, btnAdd_Click checks every box and gathers all complaints into one message.
 * Only when there are none does it build a fresh model from the box contents and hand it to the
 * business layer's Update. The record loaded for display is not kept between requests, so every
 * value written back comes from what the boxes hold on submit.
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
namespace _welriLio_Base.Web.T_ApplyCash
{
   public class Modify : Page
	{
        /// <summary>
        /// There is one box per stored field. ID is posted back like the others, so the key that
        /// Update receives is whatever text this box holds when the form is submitted.
        /// </summary>
        protected TextBox txtID;
        protected TextBox txtbh;
        protected TextBox txtcash;
        protected TextBox txtIntegral;
        protected TextBox txtMark;
        protected TextBox txtaddtime;
        protected TextBox txtupdatebh;
        protected TextBox txtupdatetime;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
            if (!Page.IsPostBack) 
            {

				// This is reached only on the first request, because of the postback test above.
				// On a postback the boxes keep the user's edits through view state, and reloading
				// here would overwrite them before btnAdd_Click reads them.
				if(Request.Params["id"]!=null && Request.Params["id"].Trim()!="")
				{
                    string _id=Request.Params["id"];
                    // int.Parse throws for an id such as "abc" or one beyond the int range, so
                    // such a query string fails the request instead of showing an empty form.
                    ShowInfo(int.Parse(_id));
				}
			}
		}
			
		#region 赋值操作
		/// <summary>
		/// Numbers and dates are turned into text with ToString, so the boxes hold
		/// culture-formatted text that the save path later parses back.
		/// </summary>
		private void ShowInfo(int ID)
		{
			_welriLio_Base.BLL.T_ApplyCash bll=new _welriLio_Base.BLL.T_ApplyCash();
			_welriLio_Base.Model.T_ApplyCash model=bll.GetModel(ID);
			
            this.txtID.Text=model.ID.ToString();
            this.txtbh.Text=model.bh;
            this.txtcash.Text=model.cash.ToString();
            this.txtIntegral.Text=model.Integral.ToString();
            this.txtMark.Text=model.Mark;
            this.txtaddtime.Text=model.addtime.ToString();
            this.txtupdatebh.Text=model.updatebh;
            this.txtupdatetime.Text=model.updatetime.ToString();
		}
		#endregion

        #region 修改操作
        /// <summary>
        /// Every check runs, even after one fails, so the user sees all problems at once. For
        /// example, an empty bh and a cash of "1a" give two lines in a single message.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_ApplyCash bll = new _welriLio_Base.BLL.T_ApplyCash();
            _welriLio_Base.Model.T_ApplyCash model = new _welriLio_Base.Model.T_ApplyCash();
            string strErr="";
            if(!PageValidate.IsNumber(this.txtID.Text))
	        {
		        // The literal holds a backslash followed by n, not a line break, and
		        // MessageBox.Show receives it as is.
		        strErr+="ID不是数字！\\n";	
	        }
            if(this.txtbh.Text =="")
	        {
		        strErr+="bh不能为空！\\n";	
	        }
            if(!PageValidate.IsNumber(this.txtcash.Text))
	        {
		        strErr+="cash不是数字！\\n";	
	        }
            if(!PageValidate.IsNumber(this.txtIntegral.Text))
	        {
		        strErr+="Integral不是数字！\\n";	
	        }
            if(this.txtMark.Text =="")
	        {
		        strErr+="Mark不能为空！\\n";	
	        }
            if(!PageValidate.IsDateTime(this.txtaddtime.Text))
	        {
		        strErr+="addtime不是时间格式！\\n";	
	        }
            if(this.txtupdatebh.Text =="")
	        {
		        strErr+="updatebh不能为空！\\n";	
	        }
            if(!PageValidate.IsDateTime(this.txtupdatetime.Text))
	        {
		        strErr+="updatetime不是时间格式！\\n";	
	        }

            // Any complaint ends the handler here, so the parsing below only sees text that passed
            // its check, and nothing reaches Update.
            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            int _id=int.Parse(this.txtID.Text);
            string _bh=this.txtbh.Text;
            int _cash=int.Parse(this.txtcash.Text);
            int _integral=int.Parse(this.txtIntegral.Text);
            string _mark=this.txtMark.Text;
            // DateTime.Parse follows the current culture, as ToString does in ShowInfo, so a date
            // loaded and saved unchanged reads back as the same value.
            DateTime _addtime=DateTime.Parse(this.txtaddtime.Text);
            string _updatebh=this.txtupdatebh.Text;
            DateTime _updatetime=DateTime.Parse(this.txtupdatetime.Text);

            model.ID=_id;
            model.bh=_bh;
            model.cash=_cash;
            model.Integral=_integral;
            model.Mark=_mark;
            model.addtime=_addtime;
            model.updatebh=_updatebh;
            model.updatetime=_updatetime;

            // A model built from scratch is sent rather than the one loaded for display, so every
            // field, including ID, is taken from the form.
            bll.Update(model);
        }
        #endregion

	}
}
