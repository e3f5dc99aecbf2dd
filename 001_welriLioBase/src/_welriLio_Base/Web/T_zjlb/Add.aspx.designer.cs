namespace _welriLio_Base.Web.T_zjlb
{
    public partial class Add
    {
        protected System.Web.UI.WebControls.TextBox txtId;
        protected System.Web.UI.WebControls.TextBox txtBh;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtT9C1;
        protected System.Web.UI.WebControls.TextBox txtT9C2;
        protected System.Web.UI.WebControls.TextBox txtT9C3;
        protected System.Web.UI.WebControls.TextBox txtT9N1;
        protected System.Web.UI.WebControls.TextBox txtT9N2;
        protected System.Web.UI.WebControls.TextBox txtT9N3;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnCancel;
    }
}
