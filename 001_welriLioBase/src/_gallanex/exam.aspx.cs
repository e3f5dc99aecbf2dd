/*
 * Shows the self-assembled exam page for the subject database named in the dbname request value,
 * which it keeps in a hidden field. The subject's name is found by dropping the .asax suffix and
 * looking up the rest in T_subject. If show_copyright returns "no", the page writes a notice,
 * opens zc.aspx in a new window and ends the response.
 */
namespace _gallanex
{
    using _welriLio;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class exam : _welriLio.MyBasePage
    {
        protected HeadBanner Banner1;
        protected Label Label_kmname;
        protected HtmlInputHidden read_dbname;
        protected Label msg;
        protected Label Label1;
        protected HyperLink HyperLink1;
        protected DownBanner Banner2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                read_dbname.Value = Request["dbname"];
                _welriLio_Base.BLL.T_subject subjectBll = new _welriLio_Base.BLL.T_subject();
                // For example, dbname KM0001.asax looks up subject KM0001 and shows its name after
                // the fixed prefix.
                Label_kmname.Text = "自已组卷\u3000\u3000  " + subjectBll.GetModel(read_dbname.Value.Replace(".asax", "")).name;
                _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
                if (file.show_copyright(Label1, HyperLink1) == "no")
                {
                    Response.Write("您使用的是试用版，请注册正版!");
                    Response.Write("<script> window.open('zc.aspx','_blank','left=100,top=100,height=300,width=520,status=no,toolbar=no,menubar=no,location=no');</script>");
                    Response.End();
                }
                file.Dispose();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }
    }
}
