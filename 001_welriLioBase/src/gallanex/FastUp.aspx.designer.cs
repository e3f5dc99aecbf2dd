namespace gallanex
{
    public partial class FastUp
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        protected System.Web.UI.WebControls.TextBox From;
        protected System.Web.UI.WebControls.TextBox reason;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
    }
}
