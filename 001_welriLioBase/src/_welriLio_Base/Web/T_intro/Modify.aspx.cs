/*
 * Edit form for a T_intro record. The first load copies id, bh, Intro_Bh and addtime from the
 * record named by the "id" request value into text boxes. The save button checks all four boxes,
 * rebuilds a T_intro model from them and sends it to the business layer's Update.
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

namespace _welriLio_Base.Web.T_intro
{
    public class Modify : System.Web.UI.Page
    {
        protected TextBox txtid;
        protected TextBox txtbh;
        protected TextBox txtIntro_Bh;
        protected TextBox txtaddtime;
        protected Button btnAdd;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // A missing, empty or whitespace-only id leaves the boxes empty, so a later save
                // passes only if the user types every field.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(int.Parse(id));
                }
            }
        }

        #region 显示资料=============================
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_intro bll=new _welriLio_Base.BLL.T_intro();
            _welriLio_Base.Model.T_intro model=bll.GetModel(id);
            this.txtid.Text=model.id.ToString();
            this.txtbh.Text=model.bh;
            this.txtIntro_Bh.Text=model.Intro_Bh;
            // The date text uses the current culture, matching the DateTime.Parse call that reads
            // it back on save.
            this.txtaddtime.Text=model.addtime.ToString();

        }
        #endregion

        #region 修改数据=================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            #region 验证资料是否填写完整=====================
            // All four fields are required: id must pass IsNumber, addtime must pass IsDateTime,
            // and the other two only need to be non-empty.
            string strErr = "";
            if (!PageValidate.IsNumber(txtid.Text))
            {
                strErr += "id不是数字！\\n";	
            }
            if (this.txtbh.Text == "")
            {
                strErr += "bh不能为空！\\n";	
            }
            if (this.txtIntro_Bh.Text == "")
            {
                strErr += "Intro_Bh不能为空！\\n";	
            }
            if (!PageValidate.IsDateTime(txtaddtime.Text))
            {
                strErr += "addtime不是时间格式！\\n";	
            }
 
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            #endregion
			
			// The key sent to Update is read from the txtid box, not from the request.
			int id=int.Parse(this.txtid.Text);
			string bh=this.txtbh.Text;
			string Intro_Bh=this.txtIntro_Bh.Text;
			DateTime addtime=DateTime.Parse(this.txtaddtime.Text);

			_welriLio_Base.Model.T_intro model=new _welriLio_Base.Model.T_intro();
			model.id=id;
			model.bh=bh;
			model.Intro_Bh=Intro_Bh;
			model.addtime=addtime;

			_welriLio_Base.BLL.T_intro bll=new _welriLio_Base.BLL.T_intro();
			bll.Update(model);
        }

        #endregion
    }
}
