/*
 * Edits one T_ErrorList record. On the first request the id from the query string is parsed as an
 * integer and the record's fields are copied into text boxes. On save, btnAdd_Click checks every
 * box, shows all errors in one message box, and only when there are none builds a model from the
 * boxes and passes it to the business layer's Update.
 */
using System;

namespace _welriLio_Base.Web.T_ErrorList
{
	public class Modify:System.Web.UI.Page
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

		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!Page.IsPostBack)
            {
                // An id made only of spaces counts as missing, leaving the form empty; anything
                // else goes to int.Parse, which throws if it isn't an integer.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(int.Parse(id));
                }
            }
		}
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_ErrorList bll = new _welriLio_Base.BLL.T_ErrorList();
            _welriLio_Base.Model.T_ErrorList model = bll.GetModel(id);
            this.txtid.Text = model.id.ToString();
            this.txtbh.Text = model.bh;
            this.txtquestionID.Text = model.questionID.ToString();
            this.txttablename.Text = model.tablename;
            this.txtdbname.Text = model.dbname;
            this.txtMsg.Text = model.Msg;
            // Dates and numbers are shown as text here and read back with int.Parse and
            // DateTime.Parse on save, so the edited text must keep a parsable form.
            this.txtaddtime.Text = model.addtime.ToString();
            this.txtcheck.Text = model.check;
        }

        #region  转换数据类型
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {//修改一条数据
            // Messages are collected rather than stopping at the first one, so one box lists every
            // problem; each ends with the two characters backslash and n, not a real line break.
            string strErr = "";
            if (!LTP.Common.PageValidate.IsNumber(this.txtid.Text))
            {
                strErr += "id不是数字！\\n";
            }
            if (this.txtbh.Text == "")
            {
                strErr += "bh不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsNumber(this.txtquestionID.Text))
            {
                strErr += "questionID不是数字！\\n";
            }
            if (this.txttablename.Text == "")
            {
                strErr += "tablename不能为空！\\n";
            }
            if (this.txtdbname.Text == "")
            {
                strErr += "dbname不能为空！\\n";
            }
            if (this.txtMsg.Text == "")
            {
                strErr += "Msg不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsDateTime(txtaddtime.Text))
            {
                strErr += "addtime不是时间格式！\\n";
            }
            if (this.txtcheck.Text == "")
            {
                strErr += "check不能为空！\\n";
            }

            // Returning here keeps the Parse calls below from running on input that failed its
            // check.
            if (strErr != "")
            {
                LTP.Common.MessageBox.Show(this, strErr);
                return;
            }
            int id = int.Parse(this.txtid.Text);
            string bh = this.txtbh.Text;
            int questionID = int.Parse(this.txtquestionID.Text);
            string tablename = this.txttablename.Text;
            string dbname = this.txtdbname.Text;
            string Msg = this.txtMsg.Text;
            DateTime addtime = DateTime.Parse(this.txtaddtime.Text);
            string check = this.txtcheck.Text;


            // A new model is filled with every field, so Update receives the id typed in txtid
            // alongside the edited values.
            _welriLio_Base.Model.T_ErrorList model = new _welriLio_Base.Model.T_ErrorList();
            model.id = id;
            model.bh = bh;
            model.questionID = questionID;
            model.tablename = tablename;
            model.dbname = dbname;
            model.Msg = Msg;
            model.addtime = addtime;
            model.check = check;

            _welriLio_Base.BLL.T_ErrorList bll = new _welriLio_Base.BLL.T_ErrorList();
            bll.Update(model);
        }
        #endregion
	}
}
