/*
 * Adds one T_Class record from two text boxes. Both values must be non-empty; every failing check
 * is reported in one message before anything is saved. A successful save, or a cancel, closes the
 * browser window.
 */
using _welriLio_Base.Model;
using _welriLio_Base.BLL;

namespace _welriLio_Base.Web.T_Class
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtbh;
        protected System.Web.UI.WebControls.TextBox txtname;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Messages accumulate so the user sees every missing field at once; "\\n" leaves a
            // backslash-n sequence in the message text.
            string strErr="";
            if(this.txtbh.Text == "")
            {
                strErr+="bh不能为空！\\n";	
            }
            if(this.txtname.Text == "")
            {
                strErr+="name不能为空！\\n";	
            }
            
            if(strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }

            string bh=this.txtbh.Text;
            string name=this.txtname.Text;

            _welriLio_Base.Model.T_Class model=new _welriLio_Base.Model.T_Class();
            model.bh=bh;
            model.name=name;

            _welriLio_Base.BLL.T_Class bll=new _welriLio_Base.BLL.T_Class();
            // The record is saved first, and only after that is the closing script written.
            bll.Add(model);
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
        }        
    }
}
