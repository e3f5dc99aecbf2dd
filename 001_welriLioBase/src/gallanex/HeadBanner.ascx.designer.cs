namespace _gallanex
{
    public partial class HeadBanner
    {
        protected System.Web.UI.WebControls.Label welcome;
    }
}
