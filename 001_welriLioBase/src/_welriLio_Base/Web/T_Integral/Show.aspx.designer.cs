namespace _welriLio_Base.Web.T_Integral 
{ 
	public partial class Show 
	{ 
		protected global::System.Web.UI.WebControls.Label lblid;
		protected global::System.Web.UI.WebControls.Label lblbh;
		protected global::System.Web.UI.WebControls.Label lblintegral;
		protected global::System.Web.UI.WebControls.Label lbladdtime;
		protected global::System.Web.UI.WebControls.Label lblreason;
	} 
} 
