namespace _gallanex
{
    public partial class TK_edit_simple
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList examclass;
        protected global::System.Web.UI.WebControls.DropDownList ken;
        protected global::System.Web.UI.WebControls.DropDownList diff;
        protected global::System.Web.UI.WebControls.RadioButtonList type;
        protected global::CuteEditor.Editor question;
        protected global::CuteEditor.Editor answer;
        protected global::System.Web.UI.WebControls.TextBox score;
        protected global::System.Web.UI.WebControls.TextBox reason;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
