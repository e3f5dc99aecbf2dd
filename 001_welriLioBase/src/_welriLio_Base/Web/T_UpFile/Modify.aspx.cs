/*
 * Edits one T_UpFile record. The first request loads the record named by the id request parameter
 * into text boxes through BLL.T_UpFile.GetModel. The update button validates all seven boxes and
 * reports every failure together. Otherwise it builds a Model.T_UpFile from the edited text and
 * passes it to BLL.T_UpFile.Update.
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

namespace _welriLio_Base.Web.T_UpFile
{
    public class Modify : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtid;
        protected System.Web.UI.WebControls.TextBox txtFileFrom;
        protected System.Web.UI.WebControls.TextBox txtreason;
        protected System.Web.UI.WebControls.TextBox txtfilename;
        protected System.Web.UI.WebControls.TextBox txtaddtime;
        protected System.Web.UI.WebControls.TextBox txtaddren;
        protected System.Web.UI.WebControls.TextBox txtcheck;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;
    
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Loading happens only on the first request and only when id is present and
                // non-blank, so postbacks keep the user's edits instead of reloading the stored
                // values.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    ShowInfo(int.Parse(id));
                }
            }
        }
        #region 显示数据======================================
        /// <summary>
        /// The id box is filled too, and btnAdd_Click reads the record key back from that box
        /// rather than from the request. The key sent to Update is therefore whatever the box
        /// holds.
        /// </summary>
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_UpFile bll = new _welriLio_Base.BLL.T_UpFile();
            _welriLio_Base.Model.T_UpFile model = bll.GetModel(id);
            this.txtid.Text = model.id.ToString();
            this.txtFileFrom.Text = model.FileFrom;
            this.txtreason.Text = model.reason;
            this.txtfilename.Text = model.filename;
            // addtime is shown through ToString and on save must pass IsDateTime and
            // DateTime.Parse, so the stored time makes a round trip through its text form.
            this.txtaddtime.Text = model.addtime.ToString();
            this.txtaddren.Text = model.addren;
            this.txtcheck.Text = model.check;
        }
        #endregion
      
        #region 修改操作======================================
        /// <summary>
        /// 修改数据库中的数据
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string Msgbox = "";
            // Every check runs, and the failures are joined into one message in field order.
            if (!LTP.Common.PageValidate.IsNumber(this.txtid.Text))
            {
                Msgbox =Msgbox + "id不是数字！\\n";
            }
            if (this.txtFileFrom.Text == "")
            {
                Msgbox =Msgbox + "FileFrom不能为空！\\n";
            }
            if (this.txtreason.Text == "")
            {
                Msgbox =Msgbox + "reason不能为空！\\n";
            }
            if (this.txtfilename.Text == "")
            {
                Msgbox =Msgbox + "filename不能为空！\\n";
            }
            if (!LTP.Common.PageValidate.IsDateTime(this.txtaddtime.Text))
            {
                Msgbox =Msgbox + "addtime不是时间格式！\\n";
            }
            if (this.txtaddren.Text == "")
            {
                Msgbox =Msgbox + "addren不能为空！\\n";
            }
            if (this.txtcheck.Text == "")
            {
                Msgbox =Msgbox + "check不能为空！\\n";
            }

            //验证是否正确
            if (Msgbox != "")
            {
                // Stops before parsing when any check failed, so nothing is updated and the boxes
                // keep the entered text.
                LTP.Common.MessageBox.Show(this, Msgbox);
                return;
            }
            //转换类型
            int id = int.Parse(this.txtid.Text);
            string FileFrom = this.txtFileFrom.Text;
            string reason = this.txtreason.Text;
            string filename = this.txtfilename.Text;
            DateTime addtime = DateTime.Parse(this.txtaddtime.Text);
            string addren = this.txtaddren.Text;
            string check = this.txtcheck.Text;
            //调用修改方法
            _welriLio_Base.Model.T_UpFile model=new _welriLio_Base.Model.T_UpFile();
            // The model is built entirely from the boxes as typed, not from the record loaded
            // earlier, so Update receives every field, including unchanged ones.
            model.id=id;
            model.FileFrom=FileFrom;
            model.reason=reason;
            model.filename=filename;
            model.addtime=addtime;
            model.addren=addren;
            model.check=check;
		

            _welriLio_Base.BLL.T_UpFile  bll=new _welriLio_Base.BLL.T_UpFile();
            bll.Update(model);
             
        }
        #endregion 修改操作==================================
    }
}
