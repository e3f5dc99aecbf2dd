/*
 * Creates a new T_Guest record from a form. The page does nothing on load. Pressing btnAdd checks
 * every field and either shows all failures together and stops, or parses the text boxes into a
 * model and passes it to the business layer's Add.
 */
using System;

namespace _welriLio_Base.Web.T_Guest
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txttitle;
        protected System.Web.UI.WebControls.TextBox txtcontent;
        protected System.Web.UI.WebControls.TextBox txtaddren;
        protected System.Web.UI.WebControls.TextBox txtaddtime;
        protected System.Web.UI.WebControls.TextBox txtip;
        protected System.Web.UI.WebControls.TextBox txtreply;
        protected System.Web.UI.WebControls.TextBox txtreplyTime;
        protected System.Web.UI.WebControls.TextBox txtreplyRen;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        /// <summary>
        /// No data is loaded, so the form starts with whatever the markup holds.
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
            // Every field is required, including the reply text and reply time, so a record cannot
            // be added without a reply; the id comes from the user rather than being generated.
            string strErr="";
            if(!LTP.Common.PageValidate.IsNumber(txtid.Text))
            {
                strErr+="id不是数字！\\n";	
            }
            if(this.txttitle.Text=="")
            {
                strErr+="title不能为空！\\n";	
            }
            if(this.txtcontent.Text=="")
            {
                strErr+="content不能为空！\\n";	
            }
            if(this.txtaddren.Text=="")
            {
                strErr+="addren不能为空！\\n";	
            }
            // Two fields are date-checked, addtime and replyTime, because both are later read with
            // DateTime.Parse.
            if(!LTP.Common.PageValidate.IsDateTime(txtaddtime.Text))
            {
                strErr+="addtime不是时间格式！\\n";	
            }
            if(this.txtip.Text=="")
            {
                strErr+="ip不能为空！\\n";	
            }
            if(this.txtreply.Text=="")
            {
                strErr+="reply不能为空！\\n";	
            }
            if(!LTP.Common.PageValidate.IsDateTime(txtreplyTime.Text))
            {
                strErr+="replyTime不是时间格式！\\n";	
            }
            if(this.txtreplyRen.Text=="")
            {
                strErr+="replyRen不能为空！\\n";	
            }

            // Any message stops the save before parsing, so a failed check never reaches int.Parse
            // or DateTime.Parse.
            if (strErr!="")
            {
                LTP.Common.MessageBox.Show(this,strErr);
                return;
            }
            int id=int.Parse(this.txtid.Text);
            string title=this.txttitle.Text;
            string content=this.txtcontent.Text;
            string addren=this.txtaddren.Text;
            DateTime addtime=DateTime.Parse(this.txtaddtime.Text);
            string ip=this.txtip.Text;
            string reply=this.txtreply.Text;
            DateTime replyTime=DateTime.Parse(this.txtreplyTime.Text);
            string replyRen=this.txtreplyRen.Text;


            _welriLio_Base.Model.T_Guest model=new _welriLio_Base.Model.T_Guest();
            model.id=id;
            model.title=title;
            model.content=content;
            model.addren=addren;
            model.addtime=addtime;
            model.ip=ip;
            model.reply=reply;
            model.replyTime=replyTime;
            model.replyRen=replyRen;

            // The model is passed to Add with all nine fields set from the form.
            _welriLio_Base.BLL.T_Guest bll=new _welriLio_Base.BLL.T_Guest();
            bll.Add(model);
        }
        #endregion
    }
}
