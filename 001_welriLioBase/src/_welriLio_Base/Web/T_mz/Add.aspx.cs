/*
 * Creates a new T_mz record from a form. Nothing is loaded on the first request. On btnAdd the
 * handler checks every field and either shows all failures in one message box and stops, or parses
 * the boxes into a model and passes it to the business layer's Add.
 */
using System;

namespace _welriLio_Base.Web.T_mz
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txtBh;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtT6C1;
        protected System.Web.UI.WebControls.TextBox txtT6C2;
        protected System.Web.UI.WebControls.TextBox txtT6C3;
        protected System.Web.UI.WebControls.TextBox txtT6N1;
        protected System.Web.UI.WebControls.TextBox txtT6N2;
        protected System.Web.UI.WebControls.TextBox txtT6N3;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        /// <summary>
        /// An empty handler, so the form opens with its markup defaults.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        #region  转换数据类型
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            // id and the three T6N fields must pass IsNumber; Bh, Name and the three T6C fields
            // must be non-empty.
            string strErr="";
            if(!LTP.Common.PageValidate.IsNumber(txtid.Text))
            {
                strErr+="id不是数字！\\n";	
            }
            if(this.txtBh.Text=="")
            {
                strErr+="Bh不能为空！\\n";	
            }
            if(this.txtName.Text=="")
            {
                strErr+="Name不能为空！\\n";	
            }
            if(this.txtT6C1.Text=="")
            {
                strErr+="T6C1不能为空！\\n";	
            }
            if(this.txtT6C2.Text=="")
            {
                strErr+="T6C2不能为空！\\n";	
            }
            if(this.txtT6C3.Text=="")
            {
                strErr+="T6C3不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(txtT6N1.Text))
            {
                strErr+="T6N1不是数字！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(txtT6N2.Text))
            {
                strErr+="T6N2不是数字！\\n";	
            }
            if(!LTP.Common.PageValidate.IsNumber(txtT6N3.Text))
            {
                strErr+="T6N3不是数字！\\n";	
            }

            // Any message stops here, so the int.Parse calls below run only on text that passed
            // IsNumber.
            if (strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }
            // id comes from the form rather than being generated here, and is passed to Add as
            // typed.
            int id=int.Parse(this.txtid.Text);
            string Bh=this.txtBh.Text;
            string Name=this.txtName.Text;
            string T6C1=this.txtT6C1.Text;
            string T6C2=this.txtT6C2.Text;
            string T6C3=this.txtT6C3.Text;
            int T6N1=int.Parse(this.txtT6N1.Text);
            int T6N2=int.Parse(this.txtT6N2.Text);
            int T6N3=int.Parse(this.txtT6N3.Text);

            _welriLio_Base.Model.T_mz model=new _welriLio_Base.Model.T_mz();
            model.id=id;
            model.Bh=Bh;
            model.Name=Name;
            model.T6C1=T6C1;
            model.T6C2=T6C2;
            model.T6C3=T6C3;
            model.T6N1=T6N1;
            model.T6N2=T6N2;
            model.T6N3=T6N3;

            // Add receives the model with all nine fields set.
            _welriLio_Base.BLL.T_mz bll=new _welriLio_Base.BLL.T_mz();
            bll.Add(model);
        }
        #endregion
    }
}
