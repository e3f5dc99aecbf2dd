namespace _welriLio_Base.Web.T_SendEmailList 
{ 
	public partial class Show 
	{ 
		protected global::System.Web.UI.WebControls.Label lblid;
		protected global::System.Web.UI.WebControls.Label lblemail;
		protected global::System.Web.UI.WebControls.Label lblTel;
		protected global::System.Web.UI.WebControls.Label lbladdress;
		protected global::System.Web.UI.WebControls.Label lblQx;
		protected global::System.Web.UI.WebControls.Label lblLastlogin;
		protected global::System.Web.UI.WebControls.Label lblMark;
		protected global::System.Web.UI.WebControls.Label lblActiveDB;
		protected global::System.Web.UI.WebControls.Label lbladdtime;
		protected global::System.Web.UI.WebControls.Label lblIntegral;
		protected global::System.Web.UI.WebControls.Label lblpopedom;
		protected global::System.Web.UI.WebControls.Label lblBh;
		protected global::System.Web.UI.WebControls.Label lblscore;
		protected global::System.Web.UI.WebControls.Label lblexamcount;
		protected global::System.Web.UI.WebControls.Label lblpaymode;
		protected global::System.Web.UI.WebControls.Label lblpayaddress;
		protected global::System.Web.UI.WebControls.Label lblpaypost;
		protected global::System.Web.UI.WebControls.Label lblpayname;
		protected global::System.Web.UI.WebControls.Label lblpaystart;
		protected global::System.Web.UI.WebControls.Label lblendtime;
		protected global::System.Web.UI.WebControls.Label lblName;
		protected global::System.Web.UI.WebControls.Label lblRealName;
		protected global::System.Web.UI.WebControls.Label lblsex;
		protected global::System.Web.UI.WebControls.Label lblPwd;
		protected global::System.Web.UI.WebControls.Label lblzj_type;
		protected global::System.Web.UI.WebControls.Label lblzj_bh;
		protected global::System.Web.UI.WebControls.Label lblqq;
	} 
} 
