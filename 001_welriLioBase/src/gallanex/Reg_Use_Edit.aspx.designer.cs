namespace gallanex
{
    public partial class Reg_Use_Edit
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox bh;
        protected System.Web.UI.WebControls.TextBox name;
        protected System.Web.UI.WebControls.DropDownList sex;
        protected System.Web.UI.WebControls.TextBox email;
        protected System.Web.UI.WebControls.TextBox qq;
        protected System.Web.UI.WebControls.DropDownList zj_type;
        protected System.Web.UI.WebControls.TextBox zj_bh;
        protected System.Web.UI.WebControls.TextBox Tel;
        protected System.Web.UI.WebControls.TextBox photopath;
        protected System.Web.UI.WebControls.TextBox address;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.TextBox About;
        protected System.Web.UI.WebControls.TextBox pwd;
        protected System.Web.UI.WebControls.DropDownList popedom;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected Meta.Web.Controls.DropDownCalendar endtime;
        protected System.Web.UI.WebControls.DropDownList Mark;
        protected System.Web.UI.WebControls.DropDownList usertype;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.TextBox Integral;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button Button1;
    }
}
