/*
 * Adds a T_UpFile record from seven text boxes. Every field is checked first, and all failure
 * messages are joined and shown in one box. Only when no check fails are the values parsed into a
 * model and passed to the BLL Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;
namespace _welriLio_Base.Web.T_UpFile
{
    public class Add : System.Web.UI.Page
    {
        protected TextBox txtid;
        protected TextBox txtFileFrom;
        protected TextBox txtreason;
        protected TextBox txtfilename;
        protected TextBox txtaddtime;
        protected TextBox txtaddren;
        protected TextBox txtcheck;
        protected Button btnAdd;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {

            // Each message ends with an escaped \n, so the alert shows every message on its own
            // line.
            string strErr="";
            if(!LTP.Common.PageValidate.IsNumber(txtid.Text))
            {
                strErr+="id不是数字！\\n";	
            }
            if(this.txtFileFrom.Text=="")
            {
                strErr+="FileFrom不能为空！\\n";	
            }
            if(this.txtreason.Text=="")
            {
                strErr+="reason不能为空！\\n";	
            }
            if(this.txtfilename.Text=="")
            {
                strErr+="filename不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsDateTime(txtaddtime.Text))
            {
                strErr+="addtime不是时间格式！\\n";	
            }
            if(this.txtaddren.Text=="")
            {
                strErr+="addren不能为空！\\n";	
            }
            if(this.txtcheck.Text=="")
            {
                strErr+="check不能为空！\\n";	
            }
            if(strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }
            // Runs only after the checks above have passed, which int.Parse and DateTime.Parse
            // rely on to get well-formed text.
            int _id=int.Parse(this.txtid.Text);
            string _FileFrom=this.txtFileFrom.Text;
            string _reason=this.txtreason.Text;
            string _filename=this.txtfilename.Text;
            DateTime _addtime=DateTime.Parse(this.txtaddtime.Text);
            string _addren=this.txtaddren.Text;
            string _check=this.txtcheck.Text;

            _welriLio_Base.Model.T_UpFile model=new _welriLio_Base.Model.T_UpFile();
            model.id=_id;
            model.FileFrom=_FileFrom;
            model.reason=_reason;
            model.filename=_filename;
            model.addtime=_addtime;
            model.addren=_addren;
            model.check=_check;

            _welriLio_Base.BLL.T_UpFile bll=new _welriLio_Base.BLL.T_UpFile();
            // No message or redirect follows, so the page just posts back with the boxes still
            // filled.
            bll.Add(model);

        }


    }
}
