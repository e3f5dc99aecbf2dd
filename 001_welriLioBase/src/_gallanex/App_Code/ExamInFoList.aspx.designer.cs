namespace _gallanex.App_Code
{
    public partial class ExamInFoList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected HeadBanner Banner1;
        protected global::System.Web.UI.WebControls.ListBox ListBox1;
        protected global::System.Web.UI.WebControls.ListBox ListBox2;
        protected PaperInFoList CL;
        protected PaperList CL001;
        protected DownBanner Banner2;
    }
}
