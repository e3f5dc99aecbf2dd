namespace _gallanex
{
    public partial class TK_check_single
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList DDList1;
        protected global::System.Web.UI.WebControls.DropDownList examclass;
        protected global::System.Web.UI.WebControls.DropDownList SearchType;
        protected global::System.Web.UI.WebControls.TextBox key;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
    }
}
