/*
 * Entry form for a new T_Electron record. The add button validates every text box and reports all
 * problems together. Only when there are none does it convert the text into a T_Electron model and
 * hand it to the business layer's Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;
using LTP.Common;

namespace _welriLio_Base.Web.T_Electron
{
    public class Add : System.Web.UI.Page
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

        }
       

        #region 增加一条数据=================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            #region 验证资料是否填写完整=====================
            // Errors are appended instead of returned early, so one message lists every bad field;
            // each "\\n" is a literal backslash and n, not a newline character.
            string strErr = "";
            if (!PageValidate.IsNumber(txtid.Text))
            {
                strErr += "id不是数字！\\n";	
            }
            if (this.txtchargetype.Text == "")
            {
                strErr += "chargetype不能为空！\\n";	
            }
            if (this.txtElectron.Text == "")
            {
                strErr += "Electron不能为空！\\n";	
            }
            if (this.txtDayOrIntegral.Text == "")
            {
                strErr += "DayOrIntegral不能为空！\\n";	
            }
            else
            {
                float dayOrIntegralValue;
                // TryParse here and float.Parse below use the same current culture, so text like
                // "3.5" that passes this check also parses later, while "abc" is reported instead.
                if (!float.TryParse(this.txtDayOrIntegral.Text, out dayOrIntegralValue))
                {
                    strErr += "DayOrIntegral不是数字！\\n";	
                }
            }
            if (!PageValidate.IsDateTime(txtEndTime.Text))
            {
                strErr += "EndTime不是时间格式！\\n";	
            }
            if (!PageValidate.IsNumber(txtUse.Text))
            {
                strErr += "Use不是数字！\\n";	
            }
 
            // Any message stops the save, so nothing below runs with text that failed a check.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            #endregion
			
			// These conversions assume the checks passed; int.Parse and DateTime.Parse still throw
			// FormatException or OverflowException on text they cannot convert.
			int id=int.Parse(this.txtid.Text);
			string chargetype=this.txtchargetype.Text;
			string Electron=this.txtElectron.Text;
			float DayOrIntegral=float.Parse(this.txtDayOrIntegral.Text);
			DateTime EndTime=DateTime.Parse(this.txtEndTime.Text);
			int Use=int.Parse(this.txtUse.Text);
			
			_welriLio_Base.Model.T_Electron model=new _welriLio_Base.Model.T_Electron();
			model.id=id;
			model.chargetype=chargetype;
			model.Electron=Electron;
			model.DayOrIntegral=DayOrIntegral;
			model.EndTime=EndTime;
			model.Use=Use;
			
			_welriLio_Base.BLL.T_Electron bll=new _welriLio_Base.BLL.T_Electron();
			// No redirect follows Add, so the page re-renders with the entered text still in the
			// boxes.
			bll.Add(model);
        }

        #endregion
    }
}
