namespace gallanex
{
    public partial class ExamPaperEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox bh;
        protected global::System.Web.UI.WebControls.TextBox name;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox showsort;
        protected global::System.Web.UI.WebControls.DropDownList Integral;
        protected global::System.Web.UI.WebControls.TextBox testcount;
        protected global::System.Web.UI.WebControls.TextBox testtime;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.TextBox reason;
    }
}
