namespace _gallanex
{
    public partial class TK_edit_cloze
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList examclass;
        protected global::System.Web.UI.WebControls.DropDownList ken;
        protected global::CuteEditor.Editor question;
        protected global::System.Web.UI.WebControls.TextBox optionid;
        protected global::System.Web.UI.WebControls.TextBox reason;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
