/*
 * Edits one record that the business layer looks up by its Electron value. Page_Load passes the id
 * query parameter to ShowInfo as that string key, and ShowInfo fills six boxes from the result.
 * btnAdd_Click validates the boxes, shows all errors together or, if there are none, builds a new
 * model from the parsed text and calls Update.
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
namespace _welriLio_Base.Web.T_Electron
{
   public class Modify : Page
	{
        protected TextBox txtid;
        protected TextBox txtchargetype;
        protected TextBox txtElectron;
        protected TextBox txtDayOrIntegral;
        protected TextBox txtEndTime;
        protected TextBox txtUse;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
		{
			//在此处放置用户代码以初始化页面
            if (!Page.IsPostBack) 
            {

				if(Request.Params["id"]!=null && Request.Params["id"].Trim()!="")
				{
                    // The query value is used as a string key, not parsed to int, so any non-empty
                    // text reaches GetModel unchanged.
                    string _electron=Request.Params["id"];
                    ShowInfo(_electron);
                    ShowInfo(_electron);
				}
			}
		}
			
		#region 赋值操作
		private void ShowInfo(string Electron)
		{
			_welriLio_Base.BLL.T_Electron bll=new _welriLio_Base.BLL.T_Electron();
			_welriLio_Base.Model.T_Electron model=bll.GetModel(Electron);
			
            // Only some fields need conversion: id and Use are ints, DayOrIntegral a float, and
            // EndTime a date. All are rendered through ToString.
            this.txtid.Text=model.id.ToString();
            this.txtchargetype.Text=model.chargetype;
            this.txtElectron.Text=model.Electron;
            this.txtDayOrIntegral.Text=model.DayOrIntegral.ToString();
            this.txtEndTime.Text=model.EndTime.ToString();
            this.txtUse.Text=model.Use.ToString();
		}
		#endregion

        #region 修改操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            _welriLio_Base.BLL.T_Electron bll = new _welriLio_Base.BLL.T_Electron();
            _welriLio_Base.Model.T_Electron model = new _welriLio_Base.Model.T_Electron();
            string strErr="";
            if(!PageValidate.IsNumber(this.txtid.Text))
	        {
		        strErr+="id不是数字！\\n";	
	        }
            if(this.txtchargetype.Text =="")
	        {
		        strErr+="chargetype不能为空！\\n";	
	        }
            if(this.txtElectron.Text =="")
	        {
		        strErr+="Electron不能为空！\\n";	
	        }
            // Unlike the other fields, DayOrIntegral allows a fractional value. The else branch
            // runs the float check only on non-empty text, so an empty box yields only the
            // emptiness message.
            if(this.txtDayOrIntegral.Text =="")
	        {
		        strErr+="DayOrIntegral不能为空！\\n";	
	        }
            else
            {
                float _dayCheck;
                if(!float.TryParse(this.txtDayOrIntegral.Text, out _dayCheck))
                {
                    strErr+="DayOrIntegral不是数字！\\n";
                }
            }
            if(!PageValidate.IsDateTime(this.txtEndTime.Text))
	        {
		        strErr+="EndTime不是时间格式！\\n";	
	        }
            // Use is checked with PageValidate.IsNumber and later parsed with int.Parse, which
            // requires a whole number.
            if(!PageValidate.IsNumber(this.txtUse.Text))
	        {
		        strErr+="Use不是数字！\\n";	
	        }

            if(strErr!="")
	        {
		        MessageBox.Show(this,strErr);
		        return;
	        }
            
            // Every Parse below depends on the early return above. Reaching here means each
            // converted field passed its own check.
            int _id=int.Parse(this.txtid.Text);
            string _chargetype=this.txtchargetype.Text;
            string _electron=this.txtElectron.Text;
            float _dayorintegral=float.Parse(this.txtDayOrIntegral.Text);
            DateTime _endtime=DateTime.Parse(this.txtEndTime.Text);
            int _use=int.Parse(this.txtUse.Text);

            model.id=_id;
            model.chargetype=_chargetype;
            model.Electron=_electron;
            model.DayOrIntegral=_dayorintegral;
            model.EndTime=_endtime;
            model.Use=_use;

            // The key sent in the model is whatever the boxes hold now, including Electron, which
            // was the lookup key on load.
            bll.Update(model);
        }
        #endregion

	}
}
