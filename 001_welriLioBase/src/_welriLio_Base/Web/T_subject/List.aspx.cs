/*
 * Lists T_subject records newest first, with add, modify, delete and back actions. Add and modify
 * open Add.aspx or Modify.aspx in a modal browser dialog, then reload the page. The reload is a
 * new request, so Page_Load refreshes the grid through ShowInfo. Delete removes each checked row's
 * file under ../../db/ and its record before reloading.
 */
namespace _welriLio_Base.Web.T_subject
{
    using _welriLio_Base.BLL;
    using System;
    using System.Data;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class List : Page
    {
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected DataGrid DataGrid1;

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // Cell 4 is a display flag: "1" gets the shown label, and any other value,
                // including empty, gets the not-shown label.
                if (e.Item.Cells[4].Text == "1")
                {
                    e.Item.Cells[4].Text = "显示";
                }
                else
                {
                    e.Item.Cells[4].Text = "不显示";
                }
            }
        }
        

        private void ShowInfo()
        {
            T_subject jsubject = new T_subject();
            // The string is passed as the filter: "1=1" selects every row, and the order by clause
            // sorts by descending id.
            DataSet list=jsubject.GetList("1=1 order by id desc");
            this.DataGrid1.DataSource = list;
            this.DataGrid1.DataBind();

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // showModalDialog blocks the script until the dialog closes, so the reload that
            // follows picks up the new record.
            string script = "<SCRIPT language='javascript'> window.showModalDialog('Add.aspx','help','dialogWidth:560px;dialogHeight:350px;status:no;help:no;scroll:no;');window.location.href=document.URL;</SCRIPT>";
            ClientScript.RegisterStartupScript(this.GetType(), "SELF", script);   
        }

        protected void Button2_Click(object sender, EventArgs e)
        {

            foreach (DataGridItem item in this.DataGrid1.Items)
            {
                CheckBox box = (CheckBox) item.FindControl("chkid");
                if (box.Checked)
                {
                    // Cell 1 holds the record id. The chkid checkbox marks the selected rows.
                    string id = this.DataGrid1.Items[item.ItemIndex].Cells[1].Text.ToString();
                    string str2 = box.Text;
                    string ScriptString = "<SCRIPT language='javascript'> window.showModalDialog('Modify.aspx?id=" + id + "','help','dialogWidth:560px;dialogHeight:350px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>";
                    // RegisterStartupScript keeps only the first script per type and key. With
                    // several rows checked, only the first row's Modify dialog opens.
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", ScriptString);
                }
            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            foreach (DataGridItem item in this.DataGrid1.Items)
            {
                CheckBox box = (CheckBox) item.FindControl("chkid");
                if (box.Checked)
                {
                    string id = this.DataGrid1.Items[item.ItemIndex].Cells[1].Text.ToString();
                    string filename = this.DataGrid1.Items[item.ItemIndex].Cells[3].Text.ToString();
                    // The cell 3 file name is resolved relative to this page. The file is deleted
                    // only if it exists, so a missing file does not stop the record delete.
                    string str3 = "../../db/" + filename;
                    if (File.Exists(base.Server.MapPath(str3)))
                    {
                        File.Delete(base.Server.MapPath(str3));
                    }
                    string str4 = box.Text;
                    new T_subject().Delete(id);
                    string script = "<SCRIPT language='javascript'> window.location.href=document.URL; </SCRIPT>";
                    // Every checked row uses the same key, so this reload script is registered
                    // once.
                    ClientScript.RegisterStartupScript(this.GetType(), "NEW", script);
                }
            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("../dbmanage.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                string str = null;
                if ((base.Request.Params["id"] != null) && (base.Request.Params["id"].Trim() != ""))
                {
                    str = base.Request.Params["id"];
                }
                // ShowInfo runs only on the first request, so a postback does not rebind the grid
                // before the button handlers read its checked rows.
                this.ShowInfo();
            }
        }
    }
}
