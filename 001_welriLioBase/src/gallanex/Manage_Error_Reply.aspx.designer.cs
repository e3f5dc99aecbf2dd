namespace gallanex
{
    public partial class Manage_Error_Reply
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox content;
        protected System.Web.UI.WebControls.TextBox reply;
        protected System.Web.UI.WebControls.TextBox Integral;
        protected System.Web.UI.WebControls.CheckBox chk1;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
    }
}
