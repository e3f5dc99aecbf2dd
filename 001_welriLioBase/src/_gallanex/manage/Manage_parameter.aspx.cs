/*
 * Admin page over the T_SysSet settings table, built on MyBasePage. It lists settings filtered by
 * a search key, opens add and modify dialogs, and deletes checked rows through the BLL T_SysSet
 * class. The modify and delete buttons read the setting key from Cells[2] of each checked row.
 * Dialog and delete actions reload the page through a startup script registered under the key NEW.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace _gallanex.manage
{
    public class Manage_parameter : _welriLio.MyBasePage
    {
        protected HtmlForm Form1;
        protected TextBox key;
        protected Button Button2;
        protected Button Button1;
        protected Button Button3;
        protected Button Button4;
        protected DataGrid DataGrid1;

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
            if (!IsPostBack)
            {

                Load_Data();
            }


        }
        protected void Load_Data()
        {
            Class_welriLio c = new Class_welriLio();
            // Single quotes are doubled so the key stays inside the quoted LIKE patterns.
            String keyText = key.Text.Replace("'", "''");
            // AND binds before OR and 1=1 is always true, so a row matches when either name or bh
            // contains the key; an empty key makes both patterns '%%', which matches every row
            // with a non-null value.
            String strcom = "select * from T_SysSet a   where 1=1  and a.name like '%" + keyText + "%' or bh like '%" + keyText + "%' order by a.group,a.bh";

            c.select(c.Return_Conn(), strcom, DataGrid1);
            c.Dispose();
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Load_Data();

        }

        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The grid moves to the new page before the rebind, so the query runs again for that
            // page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.Load_Data();

        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // showModalDialog blocks until it is closed, and the reload after it shows any added
            // setting.
            String strScript = "<SCRIPT language='javascript'> window.showModalDialog('T_SysSet/Add.aspx','help','dialogWidth:460px;dialogHeight:450px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>";
            ClientScript.RegisterStartupScript(this.GetType(), "NEW", strScript);
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            CheckBox cn;
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    String va0 = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[2].Text.ToString();
                    String va1 = cn.Text;
                    String strScript = "<SCRIPT language='javascript'> window.showModalDialog('T_SysSet/Modify.aspx?id=" + JsString(va0) + "','help','dialogWidth:460px;dialogHeight:450px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>";
                    // RegisterStartupScript keeps only the first script for a given type and key,
                    // so with several rows checked only the first row's dialog opens.
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", strScript);

                }

            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            CheckBox cn;
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    String va0 = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[2].Text.ToString();
                    String va1 = cn.Text;
                    _welriLio_Base.BLL.T_SysSet tm=new _welriLio_Base.BLL.T_SysSet();
                    // Every checked row is deleted; the reload script is registered each time
                    // under the same key, so it is sent once.
                    tm.Delete(va0);
                    String strScript = "<SCRIPT language='javascript'> window.location.href=document.URL; </SCRIPT>";
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", strScript);

                }

            }
        }

    

    }
}
