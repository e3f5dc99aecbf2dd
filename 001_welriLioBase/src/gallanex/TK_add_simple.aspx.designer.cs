namespace gallanex
{
    public partial class TK_add_simple
    {
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList ken;
        protected System.Web.UI.WebControls.DropDownList diff;
        protected System.Web.UI.WebControls.RadioButtonList type;
        protected CuteEditor.Editor question;
        protected CuteEditor.Editor answer;
        protected System.Web.UI.WebControls.TextBox score;
        protected System.Web.UI.WebControls.TextBox reason;
        protected System.Web.UI.WebControls.Label msg;
    }
}
