namespace _welriLio_Base.Web.T_office
{
    public partial class Show
    {
        protected System.Web.UI.WebControls.Label lblId;
        protected System.Web.UI.WebControls.Label lblT7N1;
        protected System.Web.UI.WebControls.Label lblT7N2;
        protected System.Web.UI.WebControls.Label lblT7N3;
        protected System.Web.UI.WebControls.Label lblBmbh;
        protected System.Web.UI.WebControls.Label lblBmname;
        protected System.Web.UI.WebControls.Label lblHead;
        protected System.Web.UI.WebControls.Label lblTelephone;
        protected System.Web.UI.WebControls.Label lblAddress;
        protected System.Web.UI.WebControls.Label lblT7C1;
        protected System.Web.UI.WebControls.Label lblT7C2;
        protected System.Web.UI.WebControls.Label lblT7C3;
    }
}
