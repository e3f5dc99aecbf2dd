namespace _gallanex
{
    public partial class TK_edit_single
    {
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList ken;
        protected System.Web.UI.WebControls.DropDownList diff;
        protected System.Web.UI.WebControls.RadioButtonList type;
        protected CuteEditor.Editor question;
        protected System.Web.UI.WebControls.TextBox A;
        protected System.Web.UI.WebControls.TextBox B;
        protected System.Web.UI.WebControls.TextBox C;
        protected System.Web.UI.WebControls.TextBox D;
        protected System.Web.UI.WebControls.TextBox E;
        protected System.Web.UI.WebControls.TextBox F;
        protected System.Web.UI.WebControls.RadioButtonList answer;
        protected System.Web.UI.WebControls.TextBox score;
        protected System.Web.UI.WebControls.TextBox reason;
        protected System.Web.UI.WebControls.Label msg;
    }
}
