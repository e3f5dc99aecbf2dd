/*
 * Displays one T_member record read-only. On the first request with a non-blank "id" query value,
 * that value is passed as a string to BLL.T_member.GetModel. Each model property is copied into
 * the label of the same name, with the number and date properties converted through ToString.
 * Postbacks leave the labels as they were.
 */
using _welriLio_Base.Model;
using _welriLio_Base.BLL;

namespace _welriLio_Base.Web.T_member
{
    /// <summary>
    /// Read-only detail page for a member.
    /// </summary>
    public class Show : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblid;
        protected System.Web.UI.WebControls.Label lblemail;
        protected System.Web.UI.WebControls.Label lblTel;
        protected System.Web.UI.WebControls.Label lbladdress;
        protected System.Web.UI.WebControls.Label lblQx;
        protected System.Web.UI.WebControls.Label lblLastlogin;
        protected System.Web.UI.WebControls.Label lblMark;
        protected System.Web.UI.WebControls.Label lblActiveDB;
        protected System.Web.UI.WebControls.Label lbladdtime;
        protected System.Web.UI.WebControls.Label lblIntegral;
        protected System.Web.UI.WebControls.Label lblpopedom;
        protected System.Web.UI.WebControls.Label lblBh;
        protected System.Web.UI.WebControls.Label lblUserType;
        protected System.Web.UI.WebControls.Label lblLoginCount;
        protected System.Web.UI.WebControls.Label lblpaymode;
        protected System.Web.UI.WebControls.Label lblpayaddress;
        protected System.Web.UI.WebControls.Label lblpaypost;
        protected System.Web.UI.WebControls.Label lblpayname;
        protected System.Web.UI.WebControls.Label lblpaystart;
        protected System.Web.UI.WebControls.Label lblendtime;
        protected System.Web.UI.WebControls.Label lblAbout;
        protected System.Web.UI.WebControls.Label lblClass;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.Label lblphoto;
        protected System.Web.UI.WebControls.Label lblRealName;
        protected System.Web.UI.WebControls.Label lblsex;
        protected System.Web.UI.WebControls.Label lblPwd;
        protected System.Web.UI.WebControls.Label lblzj_type;
        protected System.Web.UI.WebControls.Label lblzj_bh;
        protected System.Web.UI.WebControls.Label lblqq;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing or whitespace-only id shows nothing; the blank test trims, but the
                // value is passed on untrimmed.
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                {
                    string Bh = Request.Params["id"];
                    ShowInfo(Bh);
                }
            }
        }
      
        #region ShowInfo
        /// <summary>
        /// The string key goes to GetModel unchanged, and each label is filled from the returned
        /// model.
        /// </summary>
        private void ShowInfo(string Bh)
        {
            _welriLio_Base.BLL.T_member bll=new _welriLio_Base.BLL.T_member();
            _welriLio_Base.Model.T_member model=bll.GetModel(Bh);
            // id is numeric and is converted to text for its label.
            this.lblid.Text=  model.id.ToString(); 
            this.lblemail.Text=  model.email; 
            this.lblTel.Text=  model.Tel; 
            this.lbladdress.Text=  model.address; 
            this.lblQx.Text=  model.Qx; 
            // The DateTime fields use the default ToString format of the current culture.
            this.lblLastlogin.Text=  model.Lastlogin.ToString(); 
            this.lblMark.Text=  model.Mark; 
            this.lblActiveDB.Text=  model.ActiveDB; 
            this.lbladdtime.Text=  model.addtime.ToString(); 
            // Integral is a float and LoginCount an int, so both are converted to text.
            this.lblIntegral.Text=  model.Integral.ToString(); 
            this.lblpopedom.Text=  model.popedom; 
            this.lblBh.Text=  model.Bh; 
            this.lblUserType.Text=  model.UserType; 
            this.lblLoginCount.Text=  model.LoginCount.ToString(); 
            this.lblpaymode.Text=  model.paymode; 
            this.lblpayaddress.Text=  model.payaddress; 
            this.lblpaypost.Text=  model.paypost; 
            this.lblpayname.Text=  model.payname; 
            this.lblpaystart.Text=  model.paystart; 
            this.lblendtime.Text=  model.endtime.ToString(); 
            this.lblAbout.Text=  model.About; 
            this.lblClass.Text=  model.Class; 
            this.lblName.Text=  model.Name; 
            this.lblphoto.Text=  model.photo; 
            this.lblRealName.Text=  model.RealName; 
            this.lblsex.Text=  model.sex; 
            // Pwd is shown exactly as stored in the model.
            this.lblPwd.Text=  model.Pwd; 
            this.lblzj_type.Text=  model.zj_type; 
            this.lblzj_bh.Text=  model.zj_bh; 
            this.lblqq.Text=  model.qq; 
        }
        #endregion
    }
}
