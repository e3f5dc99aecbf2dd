/*
 * Lists the members whose UserType equals the fixed type text and whose Class equals classbh, and
 * makes each row's link open the URL held in its TeacherInFo label in a modal dialog. Load_Data
 * runs on first load and again after each page change of DataGrid1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using _welriLio;

namespace _gallanex
{
    public class TeacherList : System.Web.UI.UserControl
    {
        protected DataGrid DataGrid1;

        private string ClassBh;
        private int RecordCount;
        public string classname = "";

        public string classbh
        {
            get { return ClassBh; }
            set { ClassBh = value; }
        }

        public int recordcount
        {
            get { return RecordCount; }
            set { RecordCount = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Load_Data();
            }
        }


        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        protected void ListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void Load_Data()
        {


            DataSet ds = new DataSet();
            _welriLio_Base.BLL.T_member cls_j = new _welriLio_Base.BLL.T_member();
            // A null classbh becomes an empty string, and single quotes are doubled before the
            // value is placed in the filter text passed to GetList.
            ds = cls_j.GetList("UserType='名人名师' and Class='" + (ClassBh ?? "").Replace("'", "''") + "'");
       

            DataGrid1.DataSource = ds;

            DataGrid1.DataBind();
            DataGrid1.Height = 0;
        }

        protected void ListBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            //设置当前页

            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            // The new page index is set before Load_Data so that the rebind shows that page.
            Load_Data();
        }
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            // Header and footer items are skipped. Every other item gets an onclick that opens its
            // TeacherInFo label text in an 800x650 modal dialog.
            if (e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
            {
                HyperLink Hyperlink1 = (HyperLink)e.Item.FindControl("Hyperlink4");

                Label teacherid = (Label)e.Item.FindControl("TeacherInFo");

                //为Hyperlink1添加属性
                Hyperlink1.Attributes.Add("onclick", "window.showModalDialog('" + teacherid.Text + "','help','dialogWidth:800px;dialogHeight:650px;status:no;help:no;scroll:yes;')");
            }
       
        }
    }
}
