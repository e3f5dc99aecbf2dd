/*
 * Edit form for one T_Integral record. The first load fills the text boxes from the record named
 * by the numeric "id" request value. The save button re-validates the boxes, rebuilds a full model
 * from them and passes it to the business layer's Update. The two steps share nothing but the text
 * boxes, so whatever the boxes hold at save time is what gets written.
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
    public class Modify : System.Web.UI.Page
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
            // Loading only on the first request keeps a post back from overwriting the user's
            // edits with stored values before the click handler reads them.
            if (!this.Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    // A non-numeric id makes int.Parse throw FormatException before any lookup.
                    ShowInfo(int.Parse(id));
                }
            }
        }

        #region 显示资料=============================
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_Integral bll=new _welriLio_Base.BLL.T_Integral();
            _welriLio_Base.Model.T_Integral model=bll.GetModel(id);
            this.txtid.Text=model.id.ToString();
            this.txtbh.Text=model.bh;
            this.txtintegral.Text=model.integral.ToString();
            // addtime is written in the current culture's format, the same culture DateTime.Parse
            // uses when saving, so an unedited value reads back.
            this.txtaddtime.Text=model.addtime.ToString();
            this.txtreason.Text=model.reason;

        }
        #endregion

        #region 修改数据=================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            #region 验证资料是否填写完整=====================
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
 
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            #endregion
			
			// The id comes from the editable box, not the request, so the id in the box at save
			// time is the one the model carries.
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
			// Every field is copied into the model, so Update receives the whole record and not
			// only the changed fields.
			bll.Update(model);
        }

        #endregion
    }
}
