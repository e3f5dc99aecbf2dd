namespace _welriLio_Base.Web.T_Score 
{ 
	public partial class Modify 
	{ 
		protected global::System.Web.UI.WebControls.TextBox txtid;
		protected global::System.Web.UI.WebControls.TextBox txtmulti_user;
		protected global::System.Web.UI.WebControls.TextBox txtfill_id;
		protected global::System.Web.UI.WebControls.TextBox txtfill_user;
		protected global::System.Web.UI.WebControls.TextBox txtread_id;
		protected global::System.Web.UI.WebControls.TextBox txtread_user;
		protected global::System.Web.UI.WebControls.TextBox txtcloze_id;
		protected global::System.Web.UI.WebControls.TextBox txtcloze_user;
		protected global::System.Web.UI.WebControls.TextBox txtsimple_id;
		protected global::System.Web.UI.WebControls.TextBox txtsimple_user;
		protected global::System.Web.UI.WebControls.TextBox txtscore;
		protected global::System.Web.UI.WebControls.TextBox txtbh;
		protected global::System.Web.UI.WebControls.TextBox txtscore_simple;
		protected global::System.Web.UI.WebControls.TextBox txttestcount;
		protected global::System.Web.UI.WebControls.TextBox txtaddtime;
		protected global::System.Web.UI.WebControls.TextBox txtreason;
		protected global::System.Web.UI.WebControls.TextBox txtpaperbh;
		protected global::System.Web.UI.WebControls.TextBox txtpapername;
		protected global::System.Web.UI.WebControls.TextBox txtdbname;
		protected global::System.Web.UI.WebControls.TextBox txtexamcount;
		protected global::System.Web.UI.WebControls.TextBox txttruefalse_id;
		protected global::System.Web.UI.WebControls.TextBox txttruefalse_user;
		protected global::System.Web.UI.WebControls.TextBox txtsingle_id;
		protected global::System.Web.UI.WebControls.TextBox txtsingle_user;
		protected global::System.Web.UI.WebControls.TextBox txtmulti_id;
		protected global::System.Web.UI.WebControls.Button btnAdd;
		protected global::System.Web.UI.WebControls.Button btnCancel;
	} 
} 
