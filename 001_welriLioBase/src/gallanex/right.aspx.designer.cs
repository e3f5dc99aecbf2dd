using _gallanex;
namespace gallanex
{
    public partial class right
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label label_bh;
        protected System.Web.UI.WebControls.Label label_name;
        protected System.Web.UI.WebControls.Label Label_usertype;
        protected System.Web.UI.WebControls.Label label_message;
        protected System.Web.UI.WebControls.Label Label_logincount;
        protected System.Web.UI.WebControls.Label Label_addtime;
        protected System.Web.UI.WebControls.Label Label_EndTime;
        protected PaperList CL001;
        protected NewsList NewsType0;
    }
}
