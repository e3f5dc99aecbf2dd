namespace _gallanex
{
    public partial class ExamInFoShow
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected HeadBanner Banner1;

        protected System.Web.UI.WebControls.DataList DataList1;

        protected DownBanner Banner2;
    }
}
