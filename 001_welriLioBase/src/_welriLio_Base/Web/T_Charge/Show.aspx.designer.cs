namespace _welriLio_Base.Web.T_Charge
{
    public partial class Show
    {
        protected System.Web.UI.WebControls.Label lblid;
        protected System.Web.UI.WebControls.Label lbladdtime;
        protected System.Web.UI.WebControls.Label lblreason;
        protected System.Web.UI.WebControls.Label lblstate;
        protected System.Web.UI.WebControls.Label lblElectron;
        protected System.Web.UI.WebControls.Label lblbh;
        protected System.Web.UI.WebControls.Label lblcharge;
        protected System.Web.UI.WebControls.Label lblchargetype;
        protected System.Web.UI.WebControls.Label lblold_endtime;
        protected System.Web.UI.WebControls.Label lblold_Integral;
        protected System.Web.UI.WebControls.Label lbladd_endtime;
        protected System.Web.UI.WebControls.Label lbladd_Integral;
        protected System.Web.UI.WebControls.Label lbladdren;
    }
}
