namespace gallanex.Help
{
    public partial class Help_integral
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
