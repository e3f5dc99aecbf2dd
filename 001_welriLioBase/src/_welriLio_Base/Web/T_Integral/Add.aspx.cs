/*
 * Entry form for T_Integral records: the add button checks id, bh, integral, addtime and reason
 * and shows the collected errors if there are any. Otherwise it builds a T_Integral model from the
 * text and passes it to the business layer's Add.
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


namespace _welriLio_Base.Web.T_Integral
{
    public class Add : System.Web.UI.Page
    {	
        protected TextBox txtid;
        protected TextBox txtbh;
        protected TextBox txtintegral;
        protected TextBox txtaddtime;
        protected TextBox txtreason;
        protected Button btnAdd;
        protected Button btnCancel;

		protected void Page_Load(object sender, EventArgs e)
        {

        }
       

        #region 增加一条数据=================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            #region 验证资料是否填写完整=====================
            // Each failed check appends its own entry, so several empty or malformed fields are
            // reported in a single message.
            string strErr = "";
            if (!PageValidate.IsNumber(txtid.Text))
            {
                strErr += "id不是数字！\\n";	
            }
            if (this.txtbh.Text == "")
            {
                strErr += "bh不能为空！\\n";	
            }
            if (!PageValidate.IsNumber(txtintegral.Text))
            {
                strErr += "integral不是数字！\\n";	
            }
            if (!PageValidate.IsDateTime(txtaddtime.Text))
            {
                strErr += "addtime不是时间格式！\\n";	
            }
            if (this.txtreason.Text == "")
            {
                strErr += "reason不能为空！\\n";	
            }
 
            // Returning here means a form with any failed check never reaches the parsing below.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            #endregion
			
			// Parsing relies on the checks above; int.Parse still throws OverflowException for a
			// digit string beyond the Int32 range, such as "99999999999".
			int id=int.Parse(this.txtid.Text);
			string bh=this.txtbh.Text;
			int integral=int.Parse(this.txtintegral.Text);
			DateTime addtime=DateTime.Parse(this.txtaddtime.Text);
			string reason=this.txtreason.Text;
			
			_welriLio_Base.Model.T_Integral model=new _welriLio_Base.Model.T_Integral();
			model.id=id;
			model.bh=bh;
			model.integral=integral;
			model.addtime=addtime;
			model.reason=reason;
			
			_welriLio_Base.BLL.T_Integral bll=new _welriLio_Base.BLL.T_Integral();
			// The page stays as posted after Add, with the entered text still in the boxes.
			bll.Add(model);
        }

        #endregion
    }
}
