/*
 * Administers the menu entries stored in t_menu. Load_Data matches the key text against the
 * Chinese name or the filename and passes the SQL to cl1.select to fill DataGrid1, sorted by
 * level, toplevel and showsort. Add and modify open modal dialogs on the T_menu pages through a
 * startup script, then reload the current URL. Delete calls the BLL T_menu.Delete with the id in
 * cell 1 of each checked row.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace _gallanex.manage
{
    public partial class Manage_function : _welriLio.MyBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
            }
        }
        protected void Load_Data()
        {
            _welriLio.Class_welriLio cl1 = new _welriLio.Class_welriLio();
            // AND binds tighter than OR, so this reads as (1=1 and Chinese like ...) or filename
            // like ..., which matches either column. An empty key gives '%%' and lists every row.
            string mytxt = "select * from t_menu a   where 1=1 and a.Chinese like '%" + key.Text.Replace("'", "''") + "%' or filename like '%"+key.Text.Replace("'", "''")+"%' order by a.level,a.toplevel,a.showsort";
            cl1.select(cl1.Return_Conn(), mytxt, DataGrid1);
            cl1.Dispose();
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
            // The new page index is set before rebinding, because Load_Data queries again rather
            // than reusing stored rows.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string myscript;
            myscript = "<SCRIPT language='javascript'>";
            myscript += " window.showModalDialog('T_menu/Add.aspx','help','dialogWidth:660px;dialogHeight:550px;status:no;help:no;scroll:no;');";
            myscript += "window.location.href=document.URL; ";
            myscript += "</SCRIPT>";
            ClientScript.RegisterStartupScript(this.GetType(), "NEW", myscript);
             
        }

        /// <summary>
        /// Every checked row registers its script under the same type and key "NEW".
        /// RegisterStartupScript skips a key that is already registered, so only the first checked
        /// row's dialog opens.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            string myscript;
            foreach (DataGridItem Dr in DataGrid1.Items)
            {
                CheckBox myck = (CheckBox)Dr.FindControl("chkid");
                if (myck.Checked)
                {
                    // Cell 1 holds the menu id that the modify dialog and the delete call use.
                    string aa = DataGrid1.Items[Dr.ItemIndex].Cells[1].Text.ToString();
                    string bb = myck.Text;
                    myscript = "<SCRIPT language='javascript'>";
                    myscript += " window.showModalDialog('T_menu/Modify.aspx?id=" + HttpUtility.JavaScriptStringEncode(aa) + "','help','dialogWidth:660px;dialogHeight:550px;status:no;help:no;scroll:no;');";
                    myscript += "window.location.href=document.URL; ";
                    myscript += "</SCRIPT>";
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", myscript);
                }
            }
        }

        /// <summary>
        /// Deletes every checked row one at a time. The repeated reload script registers only once
        /// because the key "NEW" is shared.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            string myscript;
            foreach (DataGridItem Dr in DataGrid1.Items)
            {
                CheckBox myck = (CheckBox)Dr.FindControl("chkid");
                if (myck.Checked)
                {
                    string aa = DataGrid1.Items[Dr.ItemIndex].Cells[1].Text.ToString();
                    string bb = myck.Text;
                    _welriLio_Base.BLL.T_menu pi = new _welriLio_Base.BLL.T_menu();
                    pi.Delete(aa);
                     
                    myscript = "<SCRIPT language='javascript'>";
                    myscript += " window.location.href=document.URL; ";
                    myscript += "</SCRIPT>";
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", myscript);
                }
            }
        }

    }
}
