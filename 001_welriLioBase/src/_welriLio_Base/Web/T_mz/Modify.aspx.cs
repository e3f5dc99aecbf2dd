/*
 * Edit form for a T_mz record. On first load the numeric "id" request value selects the record,
 * and its nine fields are copied into text boxes. The save button checks every box and reports all
 * failures at once. Otherwise it builds a new T_mz model from the box text and passes it to the
 * business layer's Update, and the key written is whatever the txtid box holds at save time.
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

namespace _welriLio_Base.Web.T_mz
{
    public class Modify : System.Web.UI.Page
    {
        protected TextBox txtid;
        protected TextBox txtBh;
        protected TextBox txtName;
        protected TextBox txtT6C1;
        protected TextBox txtT6C2;
        protected TextBox txtT6C3;
        protected TextBox txtT6N1;
        protected TextBox txtT6N2;
        protected TextBox txtT6N3;
        protected Button btnAdd;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Skipping the fill on post back keeps the user's edits in the boxes for the click
            // handler.
            if (!this.Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string id = Request.Params["id"];
                    // A non-numeric id such as "x1" makes int.Parse throw FormatException before
                    // GetModel runs.
                    ShowInfo(int.Parse(id));
                }
            }
        }

        #region 显示资料=============================
        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_mz bll=new _welriLio_Base.BLL.T_mz();
            _welriLio_Base.Model.T_mz model=bll.GetModel(id);
            this.txtid.Text=model.id.ToString();
            this.txtBh.Text=model.Bh;
            this.txtName.Text=model.Name;
            this.txtT6C1.Text=model.T6C1;
            this.txtT6C2.Text=model.T6C2;
            this.txtT6C3.Text=model.T6C3;
            // T6N1 to T6N3 are shown through ToString, and the save handler parses them back with
            // int.Parse.
            this.txtT6N1.Text=model.T6N1.ToString();
            this.txtT6N2.Text=model.T6N2.ToString();
            this.txtT6N3.Text=model.T6N3.ToString();

        }
        #endregion

        #region 修改数据=================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            #region 验证资料是否填写完整=====================
            string strErr = "";
            // Every field is required here: Bh, Name and T6C1 to T6C3 must be non-empty, and id
            // and T6N1 to T6N3 must pass IsNumber.
            if (!PageValidate.IsNumber(txtid.Text))
            {
                strErr += "id不是数字！\\n";	
            }
            if (this.txtBh.Text == "")
            {
                strErr += "Bh不能为空！\\n";	
            }
            if (this.txtName.Text == "")
            {
                strErr += "Name不能为空！\\n";	
            }
            if (this.txtT6C1.Text == "")
            {
                strErr += "T6C1不能为空！\\n";	
            }
            if (this.txtT6C2.Text == "")
            {
                strErr += "T6C2不能为空！\\n";	
            }
            if (this.txtT6C3.Text == "")
            {
                strErr += "T6C3不能为空！\\n";	
            }
            if (!PageValidate.IsNumber(txtT6N1.Text))
            {
                strErr += "T6N1不是数字！\\n";	
            }
            if (!PageValidate.IsNumber(txtT6N2.Text))
            {
                strErr += "T6N2不是数字！\\n";	
            }
            if (!PageValidate.IsNumber(txtT6N3.Text))
            {
                strErr += "T6N3不是数字！\\n";	
            }
 
            // One combined message lists each failed field; an empty Name and a blank T6N2, for
            // example, give two entries, and the method returns without saving.
            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }
            #endregion
			
			int id=int.Parse(this.txtid.Text);
			string Bh=this.txtBh.Text;
			string Name=this.txtName.Text;
			string T6C1=this.txtT6C1.Text;
			string T6C2=this.txtT6C2.Text;
			string T6C3=this.txtT6C3.Text;
			// These parses throw OverflowException for digit strings outside the Int32 range, and
			// this handler does not catch it.
			int T6N1=int.Parse(this.txtT6N1.Text);
			int T6N2=int.Parse(this.txtT6N2.Text);
			int T6N3=int.Parse(this.txtT6N3.Text);

			_welriLio_Base.Model.T_mz model=new _welriLio_Base.Model.T_mz();
			model.id=id;
			model.Bh=Bh;
			model.Name=Name;
			model.T6C1=T6C1;
			model.T6C2=T6C2;
			model.T6C3=T6C3;
			model.T6N1=T6N1;
			model.T6N2=T6N2;
			model.T6N3=T6N3;

			_welriLio_Base.BLL.T_mz bll=new _welriLio_Base.BLL.T_mz();
			// Nothing follows Update, so the page re-renders with the edited values.
			bll.Update(model);
        }

        #endregion
    }
}
