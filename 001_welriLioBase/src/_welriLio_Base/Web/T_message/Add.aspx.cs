/*
 * Adds one T_message record from nine text boxes. id must pass PageValidate.IsNumber, addtime must
 * pass PageValidate.IsDateTime, and the other seven must be non-empty. All errors are collected
 * into one MessageBox message and stop the save. Otherwise the values are converted, copied into
 * Model.T_message and passed to BLL.T_message.Add.
 */
using System;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;

namespace _welriLio_Base.Web.T_message
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txtbh;
        protected System.Web.UI.WebControls.TextBox txtmsg;
        protected System.Web.UI.WebControls.TextBox txtmark;
        protected System.Web.UI.WebControls.TextBox txttype;
        protected System.Web.UI.WebControls.TextBox txtaddtime;
        protected System.Web.UI.WebControls.TextBox txtaddren;
        protected System.Web.UI.WebControls.TextBox txtip;
        protected System.Web.UI.WebControls.TextBox txtReason;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, System.EventArgs e)
        {        
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Every check runs, so the message lists every bad field, separated by "\\n".
            string strErr="";
            if(!LTP.Common.PageValidate.IsNumber(this.txtid.Text))
            {
                strErr+="id不是数字！\\n";	
            }
            if(this.txtbh.Text == "")
            {
                strErr+="bh不能为空！\\n";	
            }
            if(this.txtmsg.Text == "")
            {
                strErr+="msg不能为空！\\n";	
            }
            if(this.txtmark.Text == "")
            {
                strErr+="mark不能为空！\\n";	
            }
            if(this.txttype.Text == "")
            {
                strErr+="type不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsDateTime(txtaddtime.Text))
            {
                strErr+="addtime不是时间格式！\\n";	
            }
            if(this.txtaddren.Text == "")
            {
                strErr+="addren不能为空！\\n";	
            }
            if(this.txtip.Text == "")
            {
                strErr+="ip不能为空！\\n";	
            }
            if(this.txtReason.Text == "")
            {
                strErr+="Reason不能为空！\\n";	
            }
            
            // Any error blocks the save.
            if(strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }

            // The int.Parse and DateTime.Parse calls rely on the id and addtime checks having
            // passed.
            int id=int.Parse(this.txtid.Text);
            string bh=this.txtbh.Text;
            string msg=this.txtmsg.Text;
            string mark=this.txtmark.Text;
            string type=this.txttype.Text;
            DateTime addtime=DateTime.Parse(this.txtaddtime.Text);
            string addren=this.txtaddren.Text;
            string ip=this.txtip.Text;
            string Reason=this.txtReason.Text;

            // The model's id comes from the form, as typed.
            _welriLio_Base.Model.T_message model=new _welriLio_Base.Model.T_message();
            model.id=id;
            model.bh=bh;
            model.msg=msg;
            model.mark=mark;
            model.type=type;
            model.addtime=addtime;
            model.addren=addren;
            model.ip=ip;
            model.Reason=Reason;

            _welriLio_Base.BLL.T_message bll=new _welriLio_Base.BLL.T_message();
            // After the add, nothing else is written; the page redisplays.
            bll.Add(model);

        }

    }
}
