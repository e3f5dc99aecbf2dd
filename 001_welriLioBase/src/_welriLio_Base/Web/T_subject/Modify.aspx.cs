/*
 * Edits one T_subject record in a pop-up window. On the first GET with an id parameter, ShowInfo
 * loads the record through the BLL and copies its fields into the text boxes and the show
 * drop-down. On save, btnAdd_Click checks the inputs, gathers every error into one message, then
 * builds a new model from the form and passes it to the BLL Update. Both save and cancel end by
 * writing a script that closes the browser window.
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


namespace _welriLio_Base.Web.T_subject
{
    public class Modify : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtID;
        protected System.Web.UI.WebControls.TextBox txtbh;
        protected System.Web.UI.WebControls.TextBox txtname;
        protected System.Web.UI.WebControls.TextBox txtdbname;
        protected System.Web.UI.WebControls.DropDownList txtshow;
        protected System.Web.UI.WebControls.TextBox txtFilePath;
        protected System.Web.UI.WebControls.TextBox txttopbh;
        protected System.Web.UI.WebControls.TextBox txttopname;
        protected System.Web.UI.WebControls.Button btnOpen;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Loading happens only on the first request, so the user's edits are not
                // overwritten by the stored values on postback.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string strID = Request.Params["id"];
                    ShowInfo(strID);
                }
            }
        }

        /// <summary>
        /// The bh argument is the raw id query value, handed straight to GetModel.
        /// </summary>
        private void ShowInfo(string bh)
        {
            _welriLio_Base.BLL.T_subject bll = new _welriLio_Base.BLL.T_subject();
            _welriLio_Base.Model.T_subject model = bll.GetModel(bh);
            this.txtID.Text = model.ID.ToString();
            this.txtbh.Text = model.bh;
            this.txtname.Text = model.name;
            this.txtdbname.Text = model.dbname;
            // Setting SelectedValue requires a list item whose value equals model.show as text,
            // for example "1".
            this.txtshow.SelectedValue = model.show.ToString();
            this.txttopbh.Text = model.topbh;
            // The hidden ID field carries the key back on save, so Update identifies the record
            // from txtID rather than from the query string.
            this.txtFilePath.Text = model.filepath;
        }

        /// <summary>
        /// All failed checks are appended before anything is shown, so one message box can list
        /// several problems. The doubled backslash puts a literal \n into each message.
        /// </summary>
        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            string strErr = "";
            if (!PageValidate.IsNumber(txtID.Text))
            {
                strErr += "ID不是数字！\\n";
            }
            if (this.txtbh.Text == "")
            {
                strErr += "bh不能为空！\\n";
            }
            if (this.txtname.Text == "")
            {
                strErr += "name不能为空！\\n";
            }
            if (this.txtdbname.Text == "")
            {
                strErr += "dbname不能为空！\\n";
            }
            // For a DropDownList, Text returns the selected value, so this checks the same value
            // that is parsed below.
            if (!PageValidate.IsNumber(txtshow.Text))
            {
                strErr += "show不是数字！\\n";
            }

            if (strErr != "")
            {
                MessageBox.Show(this, strErr);
                return;
            }

            // Parsing is safe here only because the IsNumber checks above passed for ID and show.
            int ID = int.Parse(this.txtID.Text);
            string bh = this.txtbh.Text;
            string name = this.txtname.Text;
            string dbname = this.txtdbname.Text;
            int show = int.Parse(this.txtshow.SelectedValue.ToString());
            string topbh = this.txttopbh.Text;
            string filepath = this.txtFilePath.Text;

            // The model is built from the form alone; topbh and filepath may be empty because they
            // are not validated.
            _welriLio_Base.Model.T_subject model = new _welriLio_Base.Model.T_subject();
            model.ID = ID;
            model.bh = bh;
            model.name = name;
            model.dbname = dbname;
            model.show = show;
            model.topbh = topbh;
            model.filepath = filepath;

            _welriLio_Base.BLL.T_subject bll = new _welriLio_Base.BLL.T_subject();
            bll.Update(model);
            // The window closes only after Update returns; if Update throws, no script is written.
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
          }
          protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            Response.Write("<script language=javascript>window.close();</SCRIPT>");
          }

    }
}
