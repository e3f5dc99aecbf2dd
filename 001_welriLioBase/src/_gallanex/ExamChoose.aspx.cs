/*
 * Lets a user pick a subject through three cascading lists and shows the exam papers in that
 * subject's database. ListBox1 holds top classes; choosing one fills ListBox2 with its
 * sub-classes, and choosing one of those fills ListBox3 with visible subjects whose values are
 * database names. Load_Data queries T_ExamClass in the chosen database, filtered by the check
 * values the current user may see, and binds a paged grid. The buttons pass the chosen database
 * name on to Exam.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using _welriLio;
using LTP.Common;

namespace _gallanex
{
    /// <summary>
    /// ExamChoose 的摘要说明。
    /// </summary>
    public class ExamChoose : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HeadBanner Banner1;
        protected System.Web.UI.WebControls.ListBox ListBox1;
        protected System.Web.UI.WebControls.ListBox ListBox2;
        protected System.Web.UI.WebControls.ListBox ListBox3;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected Exam_User_Choose Banner4;
        protected DownBanner Banner2;

        /// <summary>
        /// Holds the database name last used by Load_Data; the button handlers read the selection
        /// into locals of the same name instead.
        /// </summary>
        string dbname="";
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Any Banner value in the request hides both the header and the footer banner.
            if (Request["Banner"] != null)
            { 
                Banner1.Visible = false;
                Banner2.Visible = false;
            }         
            if (!this.Page.IsPostBack)
            {
                _welriLio.Class_welriLio S2 = new _welriLio.Class_welriLio();
                S2.listbox(S2.Return_Conn(), "select * from T_Class", this.ListBox1);
                S2.Dispose();
                Load_Data();
            }
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            if (ListBox3.SelectedIndex < 0)
            {
                return;
            }
            else
            {
                string dbname = this.ListBox3.SelectedValue.ToString();
                Response.Redirect("Exam.aspx?dbname=" + dbname);
            }
        }

        protected void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A new top class empties the subject list. Doubling single quotes keeps the selected
            // value inside the SQL string literal.
            this.ListBox3.Items.Clear();
            _welriLio.Class_welriLio S2 = new _welriLio.Class_welriLio();
            S2.listbox(S2.Return_Conn(), "select * from T_ClassSub where topbh='" + this.ListBox1.SelectedValue.Replace("'", "''") + "'", this.ListBox2);
            S2.Dispose();
        }
        protected void ListBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _welriLio.Class_welriLio S3 = new _welriLio.Class_welriLio();
            // Only subjects with show=1 are listed. dbname is returned as bh, so ListBox3's values
            // are database names.
            S3.listbox(S3.Return_Conn(), "select dbname as bh,name from T_subject where show=1 and topbh='" + this.ListBox2.SelectedValue.Replace("'", "''") + "'", this.ListBox3);
            S3.Dispose();

        }
         protected void Load_Data()
        {
            string my_no = "";
            if (Session["admin_name"] == null)
            { my_no = ""; }
            else
            { my_no = Session["admin_name"].ToString(); }
            _welriLio.Class_welriLio S3 = new _welriLio.Class_welriLio();
            S3.UserMessage(my_no);
            string which = "";           
            // Users with points, or whose end time has not yet passed, see papers checked as 已审核
            // or 密卷. Others see only the check values listed in system setting TK010049. Because
            // || short-circuits, the end time is converted only when F_Integral is 0 or less.
            if (S3.F_Integral > 0 || Convert.ToDateTime(S3.F_endtime) >= DateTime.Now)
            {

               which = " [check]='已审核' or [check]='密卷' ";
            }
            else
            {
               which = " [check] in (" + S3.GetSysSet("TK010049") + ")";
            }

            string sql = "";
            // With no subject chosen, the query runs on a default database with where 1=2, which
            // binds an empty grid.
            if (ListBox3.SelectedIndex < 0)
            {
                dbname = "KM0001.asax";
                sql = "select *, iif( ( instr(name,'模拟')>0 or  instr(name,'真题')>0  )and instr(name,'00')=0 ,cstr(year(now())+1)+'年'+name,name) as name_ok  from T_ExamClass where 1=2";
            }
            else
            {            
                dbname = ListBox3.SelectedValue.ToString();
                // Names containing 模拟 or 真题 but not 00 get the current year and 年 prefixed in
                // name_ok. They also sort by showsort+9999, so in descending order one with
                // showsort 5 (10004) comes before an ordinary paper with showsort 100.
                sql = "select *, iif( ( instr(name,'模拟')>0 or  instr(name,'真题')>0  )and instr(name,'00')=0 ,cstr(year(now())+1-1)+'年'+name,name) as name_ok  from T_ExamClass where " + which + " order by iif(  (instr(name,'模拟')>0  or  instr(name,'真题')>0) and instr(name,'00')=0 ,showsort+9999,showsort) desc";
            }
            S3.select(S3.Return_Conn(dbname), sql, this.DataGrid1);
            S3.Dispose();

        }

        protected void ListBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A different subject may have fewer pages, so the old page index could lie past the
            // end of the new data.
            this.DataGrid1.CurrentPageIndex = 0; //当改变学科时出现错误
            Load_Data();
        }
        
        protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Each data row's link opens the address held in its PaperName4 label in a 1000 by 650
            // modal dialog.
            if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
            {
                HyperLink Hyperlink4 = (HyperLink)e.Item.FindControl("Hyperlink4");
                string PaperName = ((Label)e.Item.FindControl("PaperName4")).Text; //当列字段明与类有冲突时在字段名后加4
                Hyperlink4.Attributes.Add("onclick", "window.showModalDialog('" + PaperName + "','help','dialogWidth:1000px;dialogHeight:650px;status:no;help:no;scroll:yes;')");  //加入属性         
            }

        }

        /// <summary>
        /// Unlike Button1_Click, this handler warns when no subject is chosen. It also opens
        /// Exam.aspx in a modal dialog through a written script instead of redirecting, so this
        /// page stays loaded.
        /// </summary>
        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            if (ListBox3.SelectedIndex < 0)
            {
                msg.Text = "提示：请选择分类！";
                MessageBox.Show(this, "请选择分类！");
                return;
            }
            else
            {
                string dbname = this.ListBox3.SelectedValue.ToString();
                Response.Write("<script language='javascript'>window.showModalDialog('Exam.aspx?dbname=" + dbname + "','help','dialogWidth:960px;dialogHeight:650px;status:no;help:no;scroll:yes;');</script>");
            }
        }
    }
}
