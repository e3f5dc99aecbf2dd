namespace gallanex
{
    public partial class Ken_Edit
    {
        protected System.Web.UI.WebControls.TextBox bh;
        protected System.Web.UI.WebControls.TextBox name;
        protected System.Web.UI.WebControls.Label msg;
    }
}
