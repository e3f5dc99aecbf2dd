/*
 * Drives a three-level picker of exam papers. ListBox1 lists classes from T_Class, picking one
 * fills ListBox2 with its subclasses, and picking one of those fills ListBox3 with shown subjects
 * whose values are database names. Load_Data then reads approved T_ExamClass rows from that
 * subject's database into DataGrid1, ordered by showsort. It runs again when the subject changes
 * or the grid changes page.
 */
namespace _gallanex
{
    using _welriLio;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class Exam_Paper : UserControl
    {
        protected ListBox ListBox1;
        protected ListBox ListBox2;
        protected ListBox ListBox3;
        protected DataGrid DataGrid1;
        /// <summary>
        /// Name of the subject database that Load_Data reads; it is reset on every call.
        /// </summary>
        private string dbname = "";  

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
                file.listbox(file.Return_Conn(), "select * from T_Class", this.ListBox1);
                file.Dispose();
                this.Load_Data();
            }
        }

        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ListBox3.Items.Clear();
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            // Quotes are doubled so the selected value stays inside its SQL string literal;
            // ListBox3 is cleared first because its subjects belong to the previous class.
            file.listbox(file.Return_Conn(), "select * from T_ClassSub where topbh='" + this.ListBox1.SelectedValue.Replace("'", "''") + "'", this.ListBox2);
            file.Dispose(); 
        }

        protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            file.listbox(file.Return_Conn(), "select dbname as bh,name from T_subject where show=1 and topbh='" + this.ListBox2.SelectedValue.Replace("'", "''") + "'", this.ListBox3);
            file.Dispose();
        }

        protected void Load_Data()
        {
            string select_sql;
            if (this.ListBox3.SelectedIndex < 0)
            {
                // With no subject picked, the grid binds to a default database with a 1=2 filter,
                // which gives an empty grid that still has its columns.
                this.dbname = "KM0001.asax";
                select_sql = "select * from T_ExamClass where 1=2";
            }
            else
            {
                this.dbname = this.ListBox3.SelectedValue.ToString();
                // The value comes from T_subject.dbname, which is listed as bh.
                select_sql = "select * from T_ExamClass where [check]='已审核' order by showsort desc";
            }
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            file.select(file.Return_Conn(this.dbname), select_sql, this.DataGrid1);
            file.Dispose(); 
        }

        protected void ListBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Load_Data();
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index is set before rebinding so that the data is bound on the
            // requested page.
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.Load_Data();
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
