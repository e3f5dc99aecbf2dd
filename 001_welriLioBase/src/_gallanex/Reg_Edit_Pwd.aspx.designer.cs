namespace _gallanex
{
    public partial class Reg_Edit_Pwd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox bh;
        protected global::System.Web.UI.WebControls.TextBox oldpwd;
        protected global::System.Web.UI.WebControls.TextBox pwd;
        protected global::System.Web.UI.WebControls.TextBox pwd2;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
