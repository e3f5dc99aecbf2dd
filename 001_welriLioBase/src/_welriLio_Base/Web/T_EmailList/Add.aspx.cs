/*
 * Adds a T_EmailList record. The add button checks that id is numeric and Email is not empty, and
 * shows all errors together if any fail. Otherwise it passes a Model.T_EmailList holding both
 * values to BLL.T_EmailList.Add.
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

namespace _welriLio_Base.Web.T_EmailList
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txtEmail;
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
            // Both checks always run, so one message can name both fields. Email is only tested
            // for being empty, not for its format, and whitespace-only text passes.
            if (!LTP.Common.PageValidate.IsNumber(this.txtid.Text))
            {
                Msgbox =Msgbox + "id不是数字！\\n";
            }
            if (this.txtEmail.Text == "")
            {
                Msgbox =Msgbox + "Email不能为空！\\n";
            }

            //验证是否正确
            if (Msgbox != "")
            {
                LTP.Common.MessageBox.Show(this, Msgbox);
                return;
            }
            //转换类型
            int id = int.Parse(this.txtid.Text);
            string Email = this.txtEmail.Text;
            //调用添加方法
            _welriLio_Base.Model.T_EmailList model=new _welriLio_Base.Model.T_EmailList();
            // id comes from the form, so the user chooses the key value that Add stores.
            model.id=id;
            model.Email=Email;
		

            _welriLio_Base.BLL.T_EmailList  bll=new _welriLio_Base.BLL.T_EmailList();
            bll.Add(model);
        }
        #endregion  添加操作=================================
    }
}
