namespace _welriLio_Base.Web.T_ClassSub
{
    public partial class Add
    {
        protected System.Web.UI.WebControls.Label txtid;
        protected System.Web.UI.WebControls.TextBox txtbh;
        protected System.Web.UI.WebControls.TextBox txtname;
        protected System.Web.UI.WebControls.TextBox txttopbh;
        protected System.Web.UI.WebControls.TextBox txttopname;
        protected System.Web.UI.WebControls.Button btnOpen;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;
    }
}
