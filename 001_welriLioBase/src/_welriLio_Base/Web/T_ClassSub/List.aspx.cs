/*
 * Admin list of T_ClassSub rows, read newest first through the BLL T_ClassSub class and shown in
 * DataGrid1. Its buttons add rows, modify or delete checked rows, and return to ../dbmanage.aspx.
 * Add and modify open modal dialogs, and a startup script then reloads the page so the grid shows
 * the change. Checked rows give their key from Cells[1].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using _welriLio;
using _welriLio_Base.BLL;
using _welriLio_Base.Model;


namespace _welriLio_Base.Web.T_ClassSub
{
    public class List : System.Web.UI.Page
    {
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected DataGrid DataGrid1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (Request.Params["id"] != null && Request.Params["id"].Trim() != "")
                { 
                    string id =Request.Params["id"];
                }
                ShowInfo();

            }

        }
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

        private void ShowInfo()
        {
            _welriLio_Base.BLL.T_ClassSub bll = new _welriLio_Base.BLL.T_ClassSub();
            DataSet ds = new DataSet();
            // GetList takes a where-clause fragment, so the order clause can ride along after 1=1;
            // the highest ids come first.
            ds = bll.GetList("1=1 order by id desc");
            DataGrid1.DataSource = ds; DataGrid1.DataBind();

        }
#region 按钮或回车
        protected void Button1_Click(object sender, EventArgs e)
        {
            String strScript;
            strScript = "<SCRIPT language='javascript'> window.showModalDialog('Add.aspx','help','dialogWidth:660px;dialogHeight:350px;status:no;help:no;scroll:no;');window.location.href=document.URL;</SCRIPT>";
            // The dialog blocks the script until it closes; the reload after it shows the new row.
            ClientScript.RegisterStartupScript(this.GetType(), "SELF", strScript);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            CheckBox cn;
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    String va0 = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[1].Text.ToString();
                    String va1 = cn.Text;
                    string strScript = "<SCRIPT language='javascript'> window.showModalDialog('Modify.aspx?id=" + JsString(va0) + "','help','dialogWidth:660px;dialogHeight:350px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>";
                    // Every checked row registers under the key NEW, and only the first
                    // registration for that key is kept, so only the first checked row's dialog
                    // opens.
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", strScript);

                }

            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            CheckBox cn;
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    String va0 = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[1].Text.ToString();
                    String va1 = cn.Text;
                    _welriLio_Base.BLL.T_ClassSub tm = new _welriLio_Base.BLL.T_ClassSub();
                    // Each checked row is deleted by its Cells[1] key; the reload script shares
                    // one key, so it is sent once.
                    tm.Delete(va0); string strScript = "<SCRIPT language='javascript'> window.location.href=document.URL; </SCRIPT>";
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", strScript);
                }
            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            // Leaves this list for the database management page one folder up.
            Response.Redirect("../dbmanage.aspx");
        }

#endregion
    }
}
