/*
 * Shows one T_UpFile record from the BLL class, copying each model field into its label. Page_Load
 * reads id from Request.Params on the first request. A missing or blank id leaves the labels
 * empty, and a non-numeric one makes int.Parse throw a FormatException.
 */
namespace _welriLio_Base.Web.T_UpFile
{
    using _welriLio_Base.BLL;
    using _welriLio_Base.Model;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Show : Page
    {
        protected Label lblid;
        protected Label lblFileFrom;
        protected Label lblreason;
        protected Label lblfilename;
        protected Label lbladdtime;
        protected Label lbladdren;
        protected Label lblcheck;

        private void ShowInfo(int id)
        {
            _welriLio_Base.BLL.T_UpFile upFile= new _welriLio_Base.BLL.T_UpFile();
            // The returned model is used directly, so this assumes a record with that id exists.
            _welriLio_Base.Model.T_UpFile model = upFile.GetModel(id);
            this.lblid.Text = model.id.ToString();
            this.lblFileFrom.Text = model.FileFrom;
            this.lblreason.Text = model.reason;
            this.lblfilename.Text = model.filename;
            this.lbladdtime.Text = model.addtime.ToString();
            this.lbladdren.Text = model.addren;
            this.lblcheck.Text = model.check;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                string str = null;
                if ((base.Request.Params["id"] != null) && (base.Request.Params["id"].Trim() != ""))
                {
                    str = base.Request.Params["id"];
                    ShowInfo(int.Parse(str));
                }
            }
        }


    }
}
