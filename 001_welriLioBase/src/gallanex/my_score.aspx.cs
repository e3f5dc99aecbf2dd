/*
 * Lists exam score records from View_Score for the current user's role, with single and batch
 * delete, select-all, and export of the grid to an Excel file. Load_Data builds the role filter,
 * runs the query through the shared DbHelperOleDb helper and binds DataGrid1. ItemDataBound hides
 * score columns from ordinary users when the paper's setting says so. The export turns paging and
 * sorting off, reloads, and renders the grid straight into the response.
 */
using System;
using System.Data;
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
    public partial class my_score : MyBasePage  
    {
        /// <summary>
        /// The header's chkAll box, captured in DataGrid1_ItemCreated and read by
        /// chkAll_CheckedChanged.
        /// </summary>
        private CheckBox checkBox;

        //加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
            }
        }


        //加载数据的过程
        void Load_Data()
        {
            string mywhere = "";

            Class_welriLio myClass = new Class_welriLio();

            // Super administrators see all records. System administrators and ordinary users lose
            // the first column and batch delete, and ordinary users see only rows whose bh is
            // their session name.
            if (myClass.GetUserType() == "超级管理员")
            {
                mywhere = " ";
            }
            else if (myClass.GetUserType() == "系统管理员")
            {
                mywhere = "  ";

                //隐藏编辑列和删除列
                DataGrid1.Columns[0].Visible = false;
                Button2.Enabled = false;

            }
            else if (myClass.GetUserType() == "用户")
            {
                mywhere = " and a.bh = '" + Session["admin_name"].ToString().Replace("'", "''") + "'";

                //隐藏编辑列和删除列
                DataGrid1.Columns[0].Visible = false;
                Button2.Enabled = false;

            }

            string mySelectQuery ;
            DataSet MyDataSet = new DataSet();

            // The key is matched anywhere in name, with quotes doubled; an empty key gives "%%".
            mySelectQuery = "select * from View_Score  a  where a.name like '%" + key.Text.Replace("'", "''") + "%'  " + mywhere + " order by a.id desc";

            MyDataSet = Maticsoft.DBUtility.DbHelperOleDb.Query(mySelectQuery);  

            DataGrid1.DataSource = MyDataSet.Tables[0].DefaultView;            

            DataGrid1.DataBind();

            //更改数据网格高度  
            DataGrid1.Height = 0;

            myClass.Dispose();

        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index must be set before rebinding.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Button1_Click(null,null);
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
          
            Class_welriLio myClass = new Class_welriLio();

            //取出一行的ID号
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            string name = DataGrid1.Items[e.Item.ItemIndex].Cells[1].Text.ToString();

            //根据ID删除记录
            myClass.Execsql(myClass.Return_Conn(), "delete from T_Score where id=" + id);
            myClass.Dispose();


            Response.Write("<script language='javascript'>self.location.href='my_score.aspx'</script>");
        }
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows are checked; header and footer rows have no cells 15 or 9 to 11 to
            // use.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Class_welriLio setObj = new Class_welriLio();

                // Cell 15 holds the paper number, which is the key passed with the EXAM0025
                // setting.
                string ExamPaper_bh = e.Item.Cells[15].Text.Trim();


                string myset = setObj.GetSysSet("EXAM0025", ExamPaper_bh);


                string myUserType;
                myUserType = setObj.GetUserType();

                setObj.Dispose();
                // The score cells 9 to 11 are blanked out only when the setting is "0" and the
                // viewer is an ordinary user; administrators always see them.
                if (myset == "0")
                {
                    if (myUserType == "用户")
                    {
                        e.Item.Cells[9].Text = "不显示";
                        e.Item.Cells[10].Text = "不显示";
                        e.Item.Cells[11].Text = "不显示";
                    }
                }

            }

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            CheckBox checkBox;
            Class_welriLio myDelete = new Class_welriLio();
            string mystring;
            foreach (System.Web.UI.WebControls.DataGridItem item in DataGrid1.Items)
            {
                // Each row's chkid box carries the record id in its Text.
                checkBox = (CheckBox)item.FindControl("chkid");
                if (checkBox.Checked)
                {

                    mystring = checkBox.Text;
                    myDelete.Execsql(myDelete.Return_Conn(), "delete from T_Score where id=" + mystring);

                    
                }
            }
            myDelete.Dispose();
            Response.Write("<script language='javascript'>self.location.href='my_score.aspx'</script>");
        }
        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkbox;


            foreach (System.Web.UI.WebControls.DataGridItem item in DataGrid1.Items)
            {
                checkbox = (CheckBox)item.FindControl("chkid");
                // Reads the checkBox field set from the header row, not a local variable.
                checkbox.Checked = checkBox.Checked;
            }

        }
        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                checkBox = (CheckBox)e.Item.FindControl("chkAll");
            }
        }

        //Overrid VerifyRenderingInServerForm For ExportToExcel
        public override void VerifyRenderingInServerForm(Control control)
        {

        }

        /// <summary>
        /// Writes the rendered control to the response as a gb2312-encoded HTML table with an Excel
        /// content type and an attachment file name. View state is turned off so it is not rendered
        /// into the file. Response.End stops the page after the write.
        /// </summary>
        private void ToExcel(Control ctl, string FileName)
        {
            HttpContext.Current.Response.Charset = "gb2312";  // 设置字符集  
            HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            HttpContext.Current.Response.ContentType = "application/ms-excel"; //设置输出文件类型为excel文件。 
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + FileName);
            ctl.Page.EnableViewState = false;
            System.IO.StringWriter tw = new System.IO.StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(tw);
            ctl.RenderControl(hw);
            HttpContext.Current.Response.Write(tw.ToString());
            HttpContext.Current.Response.End();
        }

        private void toExcelClk()
        {
            // Paging is turned off and the data reloaded so every row, not just the current page,
            // is rendered into the file.
            DataGrid1.AllowPaging = false;
            DataGrid1.AllowSorting = false;
            Load_Data();
            // The file name is the current time in yyyyMMddHHmmss form, 14 digits, followed by
            // .xls.
            ToExcel(DataGrid1, System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls");
            DataGrid1.AllowPaging = true;
            DataGrid1.AllowSorting = true;
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            toExcelClk();
        }
    }
}
