/*
 * Shows a two-level class picker and passes the chosen sub-class to two embedded controls on every
 * request. On the first GET, ListBox1 is filled from T_Class and ListBox2 from the T_ClassSub rows
 * under ListBox1's value. When the query string leaves out either code, defaults are used.
 * Changing either list redirects back here with both codes in the query string, so the selection
 * is carried in the URL and rebuilt by Page_Load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using _welriLio;

namespace _gallanex.App_Code
{
    public partial class ExamInFoList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                  string classmax = Request["classmax"];
                  string classmin = Request["classmin"];
                  if (classmax == null)
                  {
                      classmax = "CL002";
                  }
                  if(classmin==null)
                  {
                      classmin="SUB002";
                  }
                  Class_welriLio classSoft = new Class_welriLio();
                  classSoft.listbox(classSoft.Return_Conn(), "select * from T_Class", ListBox1);
                  ListBox1.SelectedValue = classmax;
                  // ListBox2's query depends on ListBox1's selection, so ListBox1 must be filled
                  // and set first. Single quotes are doubled, so a value like a'b becomes a''b
                  // inside the literal.
                  classSoft.listbox(classSoft.Return_Conn(), "select * from T_ClassSub where topbh='" + ListBox1.SelectedValue.ToString().Replace("'", "''") + "'", ListBox2);
                  ListBox2.SelectedValue = classmin;
                  classSoft.Dispose();
            }
            // This runs on postbacks too, so CL and CL001 always receive the current ListBox2
            // value, with counts of 100 and 5.
            string classbh=ListBox2.SelectedValue.ToString();
            CL.classbh =classbh;
            CL.recordcount = 100;
            CL001.classmin = classbh;
            CL001.recordcount = 5;
        }



        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Class_welriLio classSoft = new Class_welriLio();
            classSoft.listbox(classSoft.Return_Conn(), "select * from T_ClassSub where topbh='" + ListBox1.SelectedValue.ToString().Replace("'", "''") + "'", ListBox2);
            classSoft.Dispose();
            if (ListBox2.Rows > 0)
            {
                ListBox2.SelectedIndex = 0;
            }
            Response.Redirect("ExamInFoList.aspx?classmax=" + ListBox1.SelectedValue.ToString() + "&classmin=" + ListBox2.SelectedValue.ToString());
        }

        protected void class_max_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Response.Redirect("ExamInFoList.aspx?classmax=" + ListBox1.SelectedValue.ToString()+ "&classmin=" + ListBox2.SelectedValue.ToString());
        }
    }
}
