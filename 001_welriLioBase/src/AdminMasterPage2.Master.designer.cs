public partial class AdminMasterPage2
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.WebControls.Button Button4;
    protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder2;
    protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder3;
    protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder4;
}
