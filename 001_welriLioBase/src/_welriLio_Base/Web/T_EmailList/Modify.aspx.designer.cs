namespace _welriLio_Base.Web.T_EmailList 
{ 
	public partial class Modify 
	{ 
		protected global::System.Web.UI.WebControls.TextBox txtid;
		protected global::System.Web.UI.WebControls.TextBox txtEmail;
		protected global::System.Web.UI.WebControls.Button btnAdd;
		protected global::System.Web.UI.WebControls.Button btnCancel;
	} 
} 
