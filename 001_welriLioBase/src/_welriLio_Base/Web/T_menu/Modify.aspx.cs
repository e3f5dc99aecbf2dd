/*
 * Edit form for a T_menu record. The first load fetches the record keyed by the "id" request value
 * and fills sixteen text boxes. The save button validates them, builds a full T_menu model, sends
 * it to the business layer's Update and then writes a script that closes the browser window.
 * Cancel closes the window without saving. Nothing is cached between requests; the text boxes are
 * the only state carried from load to save.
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


namespace _welriLio_Base.Web.T_menu
{
    public class Modify : System.Web.UI.Page
    {
        protected TextBox txtid;
        protected TextBox txttarget;
        protected TextBox txtShowSort;
        protected TextBox txtEnglish;
        protected TextBox txtChinese;
        protected TextBox txtLevel;
        protected TextBox txtTopLevel;
        protected TextBox txtFilename;
        protected TextBox txtUse;
        protected TextBox txtOutspread;
        protected TextBox txtAdd1;
        protected TextBox txtAdd2;
        protected TextBox txtAdd3;
        protected TextBox txtAdd4;
        protected TextBox txtAdd5;
        protected TextBox txtAdd6;
        protected Button btnAdd;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    // The request's "id" value is kept as a string and used as the GetModel key
                    // without numeric conversion.
                    string English = Request.Params["id"];
                    ShowInfo(English);
                }
            }
        }

        #region 显示资料=============================
        private void ShowInfo(string English)
        {
            _welriLio_Base.BLL.T_menu bll=new _welriLio_Base.BLL.T_menu();
            _welriLio_Base.Model.T_menu model=bll.GetModel(English);
            this.txtid.Text=model.id.ToString();
            this.txttarget.Text=model.target;
            this.txtAdd1.Text=model.Add1;
            this.txtAdd2.Text=model.Add2;
            // Add3, Add4 and ShowSort are converted with ToString; every other field is assigned
            // as a string.
            this.txtAdd3.Text=model.Add3.ToString();
            this.txtAdd4.Text=model.Add4.ToString();
            this.txtAdd5.Text=model.Add5;
            this.txtAdd6.Text=model.Add6;
            this.txtShowSort.Text=model.ShowSort.ToString();
            this.txtEnglish.Text=model.English;
            this.txtChinese.Text=model.Chinese;
            this.txtLevel.Text=model.Level;
            this.txtTopLevel.Text=model.TopLevel;
            this.txtFilename.Text=model.Filename;
            this.txtUse.Text=model.Use;
            this.txtOutspread.Text=model.Outspread;

        }
        #endregion

        #region 修改数据=================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            #region 验证资料是否填写完整=====================
            string strErr = "";
            // Only target, English, Chinese, Level, TopLevel, Filename and Use must be non-empty,
            // and id, Add3, Add4 and ShowSort must pass IsNumber. Add1, Add2, Add5, Add6 and
            // Outspread are never checked, so an empty box is saved as an empty string.
            if (!PageValidate.IsNumber(txtid.Text))
            {
                strErr += "id不是数字！\\n";	
            }
            if (this.txttarget.Text == "")
            {
                strErr += "target不能为空！\\n";	
            }
            if (!PageValidate.IsNumber(txtAdd3.Text))
            {
                strErr += "Add3不是数字！\\n";	
            }
            if (!PageValidate.IsNumber(txtAdd4.Text))
            {
                strErr += "Add4不是数字！\\n";	
            }
            if (!PageValidate.IsNumber(txtShowSort.Text))
            {
                strErr += "ShowSort不是数字！\\n";	
            }
            if (this.txtEnglish.Text == "")
            {
                strErr += "English不能为空！\\n";	
            }
            if (this.txtChinese.Text == "")
            {
                strErr += "Chinese不能为空！\\n";	
            }
            if (this.txtLevel.Text == "")
            {
                strErr += "Level不能为空！\\n";	
            }
            if (this.txtTopLevel.Text == "")
            {
                strErr += "TopLevel不能为空！\\n";	
            }
            if (this.txtFilename.Text == "")
            {
                strErr += "Filename不能为空！\\n";	
            }
            if (this.txtUse.Text == "")
            {
                strErr += "Use不能为空！\\n";	
            }
 
            // On any error the message is shown, no update happens and no close script is written,
            // so the window stays open.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            #endregion
			
			int id=int.Parse(this.txtid.Text);
			string target=this.txttarget.Text;
			string Add1=this.txtAdd1.Text;
			string Add2=this.txtAdd2.Text;
			// int.Parse throws OverflowException for digit strings past the Int32 range, and that
			// exception leaves the handler.
			int Add3=int.Parse(this.txtAdd3.Text);
			int Add4=int.Parse(this.txtAdd4.Text);
			string Add5=this.txtAdd5.Text;
			string Add6=this.txtAdd6.Text;
			int ShowSort=int.Parse(this.txtShowSort.Text);
			string English=this.txtEnglish.Text;
			string Chinese=this.txtChinese.Text;
			string Level=this.txtLevel.Text;
			string TopLevel=this.txtTopLevel.Text;
			string Filename=this.txtFilename.Text;
			string Use=this.txtUse.Text;
			string Outspread=this.txtOutspread.Text;

			// The model is built from every box, so Update gets all sixteen fields, including the
			// unchecked ones.
			_welriLio_Base.Model.T_menu model=new _welriLio_Base.Model.T_menu();
			model.id=id;
			model.target=target;
			model.Add1=Add1;
			model.Add2=Add2;
			model.Add3=Add3;
			model.Add4=Add4;
			model.Add5=Add5;
			model.Add6=Add6;
			model.ShowSort=ShowSort;
			model.English=English;
			model.Chinese=Chinese;
			model.Level=Level;
			model.TopLevel=TopLevel;
			model.Filename=Filename;
			model.Use=Use;
			model.Outspread=Outspread;

			_welriLio_Base.BLL.T_menu bll=new _welriLio_Base.BLL.T_menu();
			bll.Update(model);
			// The close script is written only after Update returns, so if Update throws the
			// window stays open; the script text goes into the response ahead of the rendered
			// page.
			Response.Write("<script language=javascript>window.close();</SCRIPT>");
			
		}
		#endregion

        #region 取消修改
        /// <summary>
        /// Cancel reads no boxes and writes the same close script, so nothing is saved.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
        }
        #endregion
    }
}
