/*
 * Lets the current member choose which subject database is active. Page_Load reads the member's
 * activedb from T_member, fills ListBox3 with the subjects whose show flag is 1 and selects the
 * current one. Button1_Click writes the chosen dbname back to T_member and reloads the parent
 * frame named contents.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;
using System.Data.OleDb;
namespace gallanex
{
public class TK_select_KM : _welriLio.MyBasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.ListBox ListBox3;
    protected System.Web.UI.WebControls.Label msg;
    protected System.Web.UI.WebControls.Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {


            _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();


            string dbname;
            dbname = cbbsoft.SearchID(cbbsoft.Return_Conn(), "select activedb from T_member where bh='" + Convert.ToString(Session["admin_name"]).Replace("'", "''") + "'");//第一级菜单地址赋值Done!

            string classsubid;
            classsubid = cbbsoft.SearchID(cbbsoft.Return_Conn(), "select topbh from t_subject where dbname='" + dbname.Replace("'", "''") + "'");//第一级菜单地址赋值Done!

            string topid;
            topid=cbbsoft.SearchID(cbbsoft.Return_Conn(), "select topbh from T_ClassSub where bh='" + classsubid.Replace("'", "''") + "'");//第二级菜单地址赋值Donme!

              // Each item's value is the subject's dbname, which is the value activedb stores.
              cbbsoft.listbox(cbbsoft.Return_Conn(), "select dbname as bh,name from T_subject where show=1", ListBox3);//第四级菜单赋值Done!

            ListBox3.SelectedValue = dbname;


            cbbsoft.Dispose();
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Nothing is saved until a subject is selected.
        if (ListBox3.SelectedIndex < 0)
        {
            this.msg.Text = "请选择科目！";
        }
        else
        {
            _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();



            cbbsoft.Execsql(cbbsoft.Return_Conn(), "update T_member set activedb='" + ListBox3.SelectedValue.Replace("'", "''") + "' where bh='" + Convert.ToString(Session["admin_name"]).Replace("'", "''") + "'");




            // Reloads the contents frame of the parent window so it reflects the new active
            // subject.
            Response.Write("<script language='javascript'>alert('设置成功！');window.parent.contents.location.reload();</script>");




            cbbsoft.Dispose();
        }
    }
    protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
    {
        _welriLio.Class_welriLio cbbsoft = new _welriLio.Class_welriLio();

        // Refills ListBox3 with the same query Page_Load uses.
        cbbsoft.listbox(cbbsoft.Return_Conn(), "select dbname as bh,name from T_subject where show=1", ListBox3);

        cbbsoft.Dispose();
    }
}
}
