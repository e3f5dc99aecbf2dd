using _gallanex;
namespace gallanex
{
    public partial class ExamChoose_Create
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected HeadBanner Banner1;
        protected global::System.Web.UI.WebControls.ListBox ListBox1;
        protected global::System.Web.UI.WebControls.ListBox ListBox2;
        protected global::System.Web.UI.WebControls.ListBox ListBox3;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected DownBanner Banner2;
    }
}
