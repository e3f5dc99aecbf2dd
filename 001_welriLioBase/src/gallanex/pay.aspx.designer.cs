namespace gallanex
{
    public partial class Pay
    {
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
    }
}
