/*
 * Lets the user pick a subject through three chained list boxes, then opens Exam.aspx for it.
 * ListBox1 is filled with T_Class rows on first load, and a choice there fills ListBox2 from
 * T_ClassSub by topbh. A choice in ListBox2 fills ListBox3 with shown T_subject rows, and Button1
 * passes the ListBox3 value on as dbname.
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
using System.Data.OleDb;
using LTP.Common;

namespace gallanex
{
    public partial class ExamChoose_Create : System.Web.UI.Page
    {
        private string dbname = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                Class_welriLio cs = new Class_welriLio();
                cs.listbox(cs.Return_Conn(), "select * from T_Class", ListBox1);
                cs.Dispose();
            }

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Without a subject selected, no redirect happens and a prompt appears.
            if (ListBox3.SelectedIndex < 0)
            {
                msg.Text = "提示：请选择分类！";
            }
            else
            {

                string bh = ListBox3.SelectedValue.ToString();

                Response.Redirect("Exam.aspx?dbname=" + bh);
            }
        }
        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ListBox3 is emptied because its subjects belonged to the previously chosen top-level
            // class.
            ListBox3.Items.Clear();
            Class_welriLio cs = new Class_welriLio();
            cs.listbox(cs.Return_Conn(), "select * from T_ClassSub where topbh='" + ListBox1.SelectedValue.Replace("'", "''") + "'", ListBox2);

            cs.Dispose();
        }
        protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {


            Class_welriLio cs = new Class_welriLio();
            // dbname is renamed to bh and only rows with show=1 are listed; quotes in the selected
            // key are doubled to keep it inside the literal.
            cs.listbox(cs.Return_Conn(), "select dbname as bh,name from T_subject where show=1 and topbh='" + ListBox2.SelectedValue.Replace("'", "''") + "'", ListBox3);


            cs.Dispose();
        }
        protected void ListBox3_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {

        }
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {



        }

    }
}
