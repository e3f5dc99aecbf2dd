/*
 * Creates an intro record from four boxes. btnAdd_Click requires a numeric id, non-empty bh and
 * Intro_Bh values, and a date. It shows every failure in one message, or otherwise parses the
 * values and passes a new model to the business layer's Add.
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
namespace _welriLio_Base.Web.T_intro
{
   public class Add : Page
	{
        protected TextBox txtid;
        protected TextBox txtbh;
        protected TextBox txtIntro_Bh;
        protected TextBox txtaddtime;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
		}

        #region 增加操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_intro bll = new _welriLio_Base.BLL.T_intro();
            _welriLio_Base.Model.T_intro model = new _welriLio_Base.Model.T_intro();
            string strErr="";
            // The id is entered by the user and must pass IsNumber, because int.Parse below relies
            // on that check.
            if(!PageValidate.IsNumber(this.txtid.Text))
	        {
		        strErr+="id不是数字！\\n";	
	        }
            if(this.txtbh.Text =="")
	        {
		        strErr+="bh不能为空！\\n";	
	        }
            if(this.txtIntro_Bh.Text =="")
	        {
		        strErr+="Intro_Bh不能为空！\\n";	
	        }
            // addtime is typed by the user and checked as a date. It is not taken from the server
            // clock.
            if(!PageValidate.IsDateTime(this.txtaddtime.Text))
	        {
		        strErr+="addtime不是时间格式！\\n";	
	        }

            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            // This line is reached only when strErr stayed empty, so each Parse here works on text
            // that passed its own check.
            int _id=int.Parse(this.txtid.Text);
            string _bh=this.txtbh.Text;
            string _intro_bh=this.txtIntro_Bh.Text;
            DateTime _addtime=DateTime.Parse(this.txtaddtime.Text);

            model.id=_id;
            model.bh=_bh;
            model.Intro_Bh=_intro_bh;
            model.addtime=_addtime;

            bll.Add(model);
        }
        #endregion

	}
}
