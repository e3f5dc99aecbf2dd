/*
 * Lists exam score records (t_score) that have a simple_id, joined to subject names and filtered
 * by the key text, with per-role restrictions. Load_Data sets the filter and control state from
 * the user type and binds DataGrid1. Rows can be deleted singly through the grid or in batch
 * through checked boxes. The header checkbox captured in ItemCreated drives the select-all
 * handler.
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

namespace gallanex
{
    public class Tercher_List : _welriLio.MyBasePage
    {
        /// <summary>
        /// Holds the header's chkAll box; it is set in DataGrid1_ItemCreated and read by
        /// chkAll_CheckedChanged.
        /// </summary>
        private CheckBox checka;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
     
        protected void Page_Load(object sender, System.EventArgs e)
        {
             if (!IsPostBack)
             {
                Load_Data();
            }
        }

        private void Load_Data()
        {
            Class_welriLio mytool = new Class_welriLio();
            OleDbConnection conn = new OleDbConnection(mytool.Return_Conn());
            conn.Open();
            string strwhere = "";
            // Both administrator roles see all rows; the system administrator loses the first
            // column and batch delete. An ordinary user sees only rows whose bh is their own
            // session name.
            if (mytool.GetUserType() == "超级管理员")
            {
                strwhere = " ";
            }
            else if (mytool.GetUserType() == "系统管理员")
            {
                strwhere = "  ";
                DataGrid1.Columns[0].Visible = false;
                Button2.Enabled = false;
            }
            else if (mytool.GetUserType() == "用户")
            {
                strwhere = " and a.bh = '" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                Button2.Enabled = false;
            }
            DataSet ds = new DataSet();
            string strsql;
            // ScoreAndScore_simple adds the two score parts, so 60 and 25 show as 85. Because
            // b.name must match LIKE, rows with no matching subject are left out even with an
            // empty key, which becomes "%%".
            strsql = "  SELECT a.id,a.bh,b.name,a.examcount,a.score,a.addtime," +
                     "a.papername,a.testcount,a.score_simple,a.score+a.score_simple as ScoreAndScore_simple from t_score a left join " +
                     " T_subject b on a.dbname=b.dbname   where a.simple_id<>'' and  b.name like ?  " + strwhere + " order by a.id desc";

            OleDbDataAdapter myda = new OleDbDataAdapter(strsql, conn);
            // The key is passed as a parameter wrapped in %, so it matches anywhere in the subject
            // name.
            myda.SelectCommand.Parameters.AddWithValue("@key", "%" + key.Text + "%");
            ds.Clear();
            myda.Fill(ds, "t_score");
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = ds.Tables["t_score"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;

            conn.Dispose();
            ds.Dispose();
            myda.Dispose();
            mytool.Dispose();

        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            Load_Data();
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index is set before rebinding, since the grid only pages over the
            // freshly loaded data.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Button1_Click(null, null);
        }

        protected void Button1_Click1(object sender, System.EventArgs e)
        {
            Load_Data();
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
           Class_welriLio mytool = new Class_welriLio();
            // The row's id comes from DataKeys, set to the id column in Load_Data.
            string bh = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            string tcher = DataGrid1.Items[e.Item.ItemIndex].Cells[1].Text.ToString();
            // Uses the default connection, the same one Load_Data reads from.
            mytool.Execsql(mytool.Return_Conn(), "delete from T_Score where id=" + bh);
            mytool.Dispose();
            Response.Write("<script language='javascript'>self.location.href='my_score.aspx'</script>");
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
        }

        protected void Button2_Click(object sender, System.EventArgs e)
        {
            Class_welriLio mytool = new Class_welriLio();
            CheckBox mybox;
            string myid;
            foreach (DataGridItem itemX in DataGrid1.Items)
            {
                // Each row's chkid box carries the record id in its Text, which is what gets
                // deleted.
                mybox = (CheckBox)itemX.FindControl("chkid");
                if (mybox.Checked)
                {
                    myid = mybox.Text;
                    mytool.Execsql(mytool.Return_Conn(), "delete from T_Score where id=" + myid);
                }
            }
            mytool.Dispose();
            Response.Write("<script language='javascript'>self.location.href='Tercher_List.aspx'</script>");
        }

        protected void chkAll_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox mybox;
            foreach (DataGridItem itemX in DataGrid1.Items)
            {
                mybox = (CheckBox)itemX.FindControl("chkid");
                // All row boxes copy the header box's state, which needs checka to have been set
                // when the header row was created.
                mybox.Checked = checka.Checked;
            }

        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                checka = (CheckBox)e.Item.FindControl("chkAll");
            }
        }
    }
}
