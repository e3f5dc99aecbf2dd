namespace _gallanex
{
    public partial class TK_check_multi
    {
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.DropDownList DDList1;
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList SearchType;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
    }
}
