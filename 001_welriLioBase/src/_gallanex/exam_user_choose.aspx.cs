/*
 * User control for picking an exam subject through three linked list boxes. ListBox1 lists
 * categories from T_Class; ListBox2 lists T_ClassSub rows under the chosen category; ListBox3
 * lists visible T_subject rows under the chosen subcategory. Button1 opens Exam.aspx in a modal
 * dialog for the chosen subject.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace _gallanex
{
    public class Exam_User_Choose : System.Web.UI.UserControl
    {
        protected ListBox ListBox1;
        protected ListBox ListBox2;
        protected ListBox ListBox3;
        protected Label msg;
        protected Button Button1;

        private static string JsString(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in s ?? "")
            {
                if (ch == '\\' || ch == '\'' || ch == '"' || ch == '<' || ch == '>' || ch == '&' || ch < ' ')
                    sb.Append("\\u").Append(((int)ch).ToString("x4"));
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page .IsPostBack ) {
                Class_welriLio c = new Class_welriLio();
              
               c.listbox(c.Return_Conn(), "select * from T_Class", ListBox1);
               c.Dispose();
            }

        }
        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the third list stops a subject from the earlier category path from staying
            // selectable.
            ListBox3.Items.Clear();
            Class_welriLio c = new Class_welriLio();
            c.listbox(c.Return_Conn(), "select * from T_ClassSub where topbh='" + ListBox1.SelectedValue.Replace("'", "''") + "'", ListBox2);
            c.Dispose();
        }
        protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Class_welriLio c = new Class_welriLio();
            // Only subjects with show=1 are queried, and dbname comes back under the column name
            // bh.
            c.listbox(c.Return_Conn(), "select dbname as bh,name from T_subject where show=1 and topbh='" + ListBox2.SelectedValue.Replace("'", "''") + "'", ListBox3);
            c.Dispose();
        }

        protected void ListBox3_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no subject is chosen.
            if (ListBox3.SelectedIndex < 0)
            {
                msg.Text = "提示：请选择分类！";
                return;
            }
            String str_value = ListBox3.SelectedValue.ToString();

             // The subject's value is escaped with JsString before it goes into the dialog URL
             // inside the script literal.
             Response.Write("<script language='javascript'>window.showModalDialog('Exam.aspx?dbname=" + JsString(str_value) + "','help','dialogWidth:960px;dialogHeight:650px;status:no;help:no;scroll:yes;');</script>");
        }
    }
}
