/*
 * Adds a T_ErrorList record from eight text boxes. The add button runs every field check, shows
 * the combined messages and stops if any check failed. Otherwise it parses id, questionID and
 * addtime, fills a Model.T_ErrorList and passes it to BLL.T_ErrorList.Add.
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

namespace _welriLio_Base.Web.T_ErrorList
{
    public class Add : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txtbh;
        protected System.Web.UI.WebControls.TextBox txtquestionID;
        protected System.Web.UI.WebControls.TextBox txttablename;
        protected System.Web.UI.WebControls.TextBox txtdbname;
        protected System.Web.UI.WebControls.TextBox txtMsg;
        protected System.Web.UI.WebControls.TextBox txtaddtime;
        protected System.Web.UI.WebControls.TextBox txtcheck;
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
            // Fields are checked in form order and each failure appends its own entry, so the
            // shown message lists the failures in that same order. id and questionID must be
            // numbers and addtime a date; the other five need only be non-empty.
            if (!LTP.Common.PageValidate.IsNumber(this.txtid.Text))
            {
                Msgbox =Msgbox + "id不是数字！\\n";
            }
            if (this.txtbh.Text == "")
            {
                Msgbox =Msgbox + "bh不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsNumber(this.txtquestionID.Text))
            {
                Msgbox =Msgbox + "questionID不是数字！\\n";
            }
            if (this.txttablename.Text == "")
            {
                Msgbox =Msgbox + "tablename不能为空！\\n";
            }
            if (this.txtdbname.Text == "")
            {
                Msgbox =Msgbox + "dbname不能为空！\\n";
            }
            if (this.txtMsg.Text == "")
            {
                Msgbox =Msgbox + "Msg不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsDateTime(this.txtaddtime.Text))
            {
                Msgbox =Msgbox + "addtime不是时间格式！\\n";
            }
            if (this.txtcheck.Text == "")
            {
                Msgbox =Msgbox + "check不能为空！\\n";
            }

            //验证是否正确
            if (Msgbox != "")
            {
                // MessageBox.Show gets the whole accumulated message, and returning here keeps the
                // parse calls below from seeing rejected text.
                LTP.Common.MessageBox.Show(this, Msgbox);
                return;
            }
            //转换类型
            int id = int.Parse(this.txtid.Text);
            string bh = this.txtbh.Text;
            // id and questionID are parsed only after passing IsNumber. Text fields such as
            // tablename and dbname are copied untrimmed.
            int questionID = int.Parse(this.txtquestionID.Text);
            string tablename = this.txttablename.Text;
            string dbname = this.txtdbname.Text;
            string Msg = this.txtMsg.Text;
            DateTime addtime = DateTime.Parse(this.txtaddtime.Text);
            string check = this.txtcheck.Text;
            //调用添加方法
            _welriLio_Base.Model.T_ErrorList model=new _welriLio_Base.Model.T_ErrorList();
            model.id=id;
            model.bh=bh;
            model.questionID=questionID;
            model.tablename=tablename;
            model.dbname=dbname;
            model.Msg=Msg;
            model.addtime=addtime;
            model.check=check;
		

            _welriLio_Base.BLL.T_ErrorList  bll=new _welriLio_Base.BLL.T_ErrorList();
            // The model carries every field from the form, including the user-entered id.
            bll.Add(model);
        }
        #endregion  添加操作=================================
    }
}
