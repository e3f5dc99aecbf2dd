/*
 * Shows a popup picker that lists T_Class or T_ClassSub rows whose bh or name contains the key
 * text, as chosen by the type query-string value. Clicking a row returns its cells 1 and 2 to the
 * opening window through window.returnValue and closes the popup. Page_Load rebinds on every
 * request, including postbacks, so the grid always reflects the current key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using _welriLio_Base;
using _welriLio_Base.BLL;
using System.Data.OleDb;

namespace _gallanex.manage
{
    public partial class SelectBH : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


            // A missing type value makes ToString throw. Any value other than the two known table
            // names binds an empty DataSet.
            string ls_type = Request.QueryString["type"].ToString();
            ShowInfo(ls_type);


        }
        private void ShowInfo(string type)
        {
            DataSet ds=new DataSet();
            if (type == "T_Class")
            {
                T_Class myClass = new T_Class();
                // Single quotes in the key are doubled before they go into the filter. An empty
                // key matches every row.
                ds = myClass.GetList("bh like '%" + key.Text.Trim().Replace("'", "''") + "%' or name like '%"+key.Text.Trim().Replace("'", "''")+"%'  order by id desc");
            }
            else if (type == "T_ClassSub")
            {
                T_ClassSub myClass = new T_ClassSub();
                ds = myClass.GetList("bh like '%" + key.Text.Trim().Replace("'", "''") + "%' or name like '%" + key.Text.Trim().Replace("'", "''") + "%'  order by id desc");
            }
            
            DataGrid1.DataSource = ds;
            DataGrid1.DataBind();
        }


        protected void btnOK_Click(object sender, EventArgs e)
        {

        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Write("<script language=javascript>window.close();</script>");
        }

        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //获取单击行的数据
            string sFactoryId = DataGrid1.SelectedItem.Cells[1].Text.ToString();
            string sFactoryName = DataGrid1.SelectedItem.Cells[2].Text.ToString();
            //将获取的值写到Javascript，供父窗口调用 
            Response.Write("<script language=javascript>var arrArgs = new Array('" + HttpUtility.JavaScriptStringEncode(sFactoryId) + "','" + HttpUtility.JavaScriptStringEncode(sFactoryName) + "');window.returnValue=arrArgs;window.close();</script>");
            
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Runs the query again. Page_Load has already rebound the grid once on this same
            // postback.
            Page_Load(sender, e);
        }


   
    }
}
