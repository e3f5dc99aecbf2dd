/*
 * Runs a report whose SQL is the selected drop-down value: the admin name replaces a placeholder
 * in it, and the query is handed with the grid to the select helper on load, on reload and on each
 * page change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using _welriLio;

namespace gallanex.manage
{
    public  partial class ReportManage : MyBasePage 
    {


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
            }
        }


        protected  void Load_Data()
        {

            _welriLio.Class_welriLio fs = new Class_welriLio();

            string sql0 = "";
            // Single quotes are doubled so the name stays inside one quoted SQL literal; a missing
            // session value throws here.
            string adminName = Session["admin_name"].ToString().Replace("'", "''");

            if (fs.GetUserType()=="超级管理员")
            {
                // For the super-administrator type, appending or 1=1 after the name makes a
                // condition like user = [placeholder] true for every row.
                sql0 = DropDownList1.SelectedValue.ToString().Replace("[替换用户名]", "'" + adminName + "' or 1=1 ");
            }
            else
            {
                sql0 = DropDownList1.SelectedValue.ToString().Replace("[替换用户名]", "'" + adminName + "'");
            }


            if (DropDownList1.SelectedIndex > 0)
            {
                this.Label1.Text = "报表名称：" + DropDownList1.SelectedItem.Text.Trim();
            }
            else
            {
                this.Label1.Text = "";
            }

           fs.select(fs.Return_Conn(), sql0, DataGrid1);
           
           fs.Dispose();
        }

        protected void Button2_Click(object sender, EventArgs e)
        {

            Load_Data();
        }
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {

            // The new page index must be set before reloading, since the grid is refilled from a
            // fresh query each time.
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;

            Load_Data();

        }
    }
}
