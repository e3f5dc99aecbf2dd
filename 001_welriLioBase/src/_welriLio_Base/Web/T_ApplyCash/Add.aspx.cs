/*
 * Adds a T_ApplyCash record from a form. The add button validates all eight text boxes and gathers
 * every error into one shown message. Otherwise it parses the values into a Model.T_ApplyCash and
 * passes that to BLL.T_ApplyCash.Add.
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

namespace _welriLio_Base.Web.T_ApplyCash
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtID;
        protected System.Web.UI.WebControls.TextBox txtbh;
        protected System.Web.UI.WebControls.TextBox txtcash;
        protected System.Web.UI.WebControls.TextBox txtIntegral;
        protected System.Web.UI.WebControls.TextBox txtMark;
        protected System.Web.UI.WebControls.TextBox txtaddtime;
        protected System.Web.UI.WebControls.TextBox txtupdatebh;
        protected System.Web.UI.WebControls.TextBox txtupdatetime;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region 添加操作======================================
        /// <summary>
        /// 向数据库中添加数据
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string Msgbox = "";
            // Every check runs, so the message lists all failing fields at once rather than only
            // the first. Each entry ends with a backslash and an n as two characters, not a real
            // newline.
            if (!LTP.Common.PageValidate.IsNumber(this.txtID.Text))
            {
                Msgbox =Msgbox + "ID不是数字！\\n";
            }
            if (this.txtbh.Text == "")
            {
                Msgbox =Msgbox + "bh不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsNumber(this.txtcash.Text))
            {
                Msgbox =Msgbox + "cash不是数字！\\n";
            }
            if (!LTP.Common.PageValidate.IsNumber(this.txtIntegral.Text))
            {
                Msgbox =Msgbox + "Integral不是数字！\\n";
            }
            if (this.txtMark.Text == "")
            {
                Msgbox =Msgbox + "Mark不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsDateTime(this.txtaddtime.Text))
            {
                Msgbox =Msgbox + "addtime不是时间格式！\\n";
            }
            if (this.txtupdatebh.Text == "")
            {
                Msgbox =Msgbox + "updatebh不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsDateTime(this.txtupdatetime.Text))
            {
                Msgbox =Msgbox + "updatetime不是时间格式！\\n";
            }

            //验证是否正确
            if (Msgbox != "")
            {
                // Any error stops the add before parsing, so int.Parse and DateTime.Parse below
                // only see text that passed the IsNumber and IsDateTime checks.
                LTP.Common.MessageBox.Show(this, Msgbox);
                return;
            }
            //转换类型
            int ID = int.Parse(this.txtID.Text);
            string bh = this.txtbh.Text;
            int cash = int.Parse(this.txtcash.Text);
            int Integral = int.Parse(this.txtIntegral.Text);
            string Mark = this.txtMark.Text;
            DateTime addtime = DateTime.Parse(this.txtaddtime.Text);
            string updatebh = this.txtupdatebh.Text;
            DateTime updatetime = DateTime.Parse(this.txtupdatetime.Text);
            //调用添加方法
            _welriLio_Base.Model.T_ApplyCash model=new _welriLio_Base.Model.T_ApplyCash();
            // The ID typed by the user is set on the model along with the other fields. Text
            // fields are stored untrimmed.
            model.ID=ID;
            model.bh=bh;
            model.cash=cash;
            model.Integral=Integral;
            model.Mark=Mark;
            model.addtime=addtime;
            model.updatebh=updatebh;
            model.updatetime=updatetime;
		

            _welriLio_Base.BLL.T_ApplyCash  bll=new _welriLio_Base.BLL.T_ApplyCash();
            // Add receives the fully populated model; this handler shows no message after it
            // returns.
            bll.Add(model);
        }
        #endregion  添加操作=================================
    }
}
