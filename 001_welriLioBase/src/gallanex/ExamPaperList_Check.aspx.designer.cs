namespace gallanex
{
    public partial class ExamPaperList_Check
    {
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
    }
}
