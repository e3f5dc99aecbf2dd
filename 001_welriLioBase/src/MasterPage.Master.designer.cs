public partial class MasterPage
{
    protected System.Web.UI.WebControls.DataList DataList1;
}
