namespace _gallanex
{
    public partial class ChargeListSelf
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox bh;
        protected global::System.Web.UI.WebControls.TextBox endtime_read;
        protected global::System.Web.UI.WebControls.TextBox Integral_read;
        protected global::System.Web.UI.WebControls.TextBox Electron;
        protected global::System.Web.UI.WebControls.DropDownList chargetype;
        protected global::System.Web.UI.WebControls.Label L_add_endtime;
        protected global::System.Web.UI.WebControls.TextBox add_endtime;
        protected global::System.Web.UI.WebControls.Label L_add_Integral;
        protected global::System.Web.UI.WebControls.TextBox add_Integral;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
    }
}
