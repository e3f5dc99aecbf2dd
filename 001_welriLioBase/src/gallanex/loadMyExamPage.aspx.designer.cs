namespace gallanex
{
    public partial class LoadMyExamPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
