/*
 * Lists uploaded files from T_UpFile in a paged DataGrid and lets reviewers approve, return or
 * delete entries. Load_Data builds the query from an optional filename keyword. For the "用户" user
 * type it also limits rows to the session user's own uploads. The keyword is kept in a "_key"
 * cookie that Page_Load reads back on a first visit. Row commands go through ItemCommand to
 * check_state, which writes the review state and adds integral points. DeleteCommand removes both
 * the file on disk and the row, and each action ends with script that alerts and reloads
 * fastuplist.aspx.
 */
namespace _gallanex {
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Web;
    using System.Web.UI.WebControls;
    using _welriLio;

    public partial class FastUpList : MyBasePage {

        /// <summary>
        /// Decrypts str with a fixed key through Class_welriLio and disposes the helper before
        /// returning the plain text.
        /// </summary>
        public string myfun(string str) {
            Class_welriLio soft = new Class_welriLio();
            string result = soft.Decrypt(str, "YOUR_KEY");
            soft.Dispose();
            return result;
        }

        private void Load_Data() {
            Class_welriLio soft = new Class_welriLio();
            OleDbConnection conn = new OleDbConnection(soft.Return_Conn());
            conn.Open();
            DataSet ds = new DataSet();
            // Saves the keyword before querying so that Page_Load can put it back into the box on
            // the next fresh visit.
            Response.Cookies["_key"].Value = key.Text;
            string filter = "";
            // OleDb binds parameters by position, so the AddWithValue calls below must follow the
            // order in which the placeholders are appended here: key first, then addren.
            bool byKey = key.Text.Trim() != "";
            if (byKey) {
                filter = filter + " and filename like @key";
            }
            bool byUser = soft.GetUserType() == "用户";
            if (byUser) {
                filter = filter + " and addren=@addren";
            }
            // "1=1" lets each optional clause begin with " and " whether or not an earlier clause
            // was added.
            string sql = " select * from T_UpFile  where  1=1  " + filter + "  order by id desc";
            OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn);
            if (byKey) {
                // Wraps the keyword in % for a substring match, so "rep" matches a file named
                // "report.doc".
                adapter.SelectCommand.Parameters.AddWithValue("@key", "%" + key.Text + "%");
            }
            if (byUser) {
                adapter.SelectCommand.Parameters.AddWithValue("@addren", Convert.ToString(Session["admin_name"]));
            }
            ds.Clear();
            adapter.Fill(ds, "T_UpFile");
            // Keeps CurrentPageIndex inside the real page range before DataBind. With 25 rows and
            // PageSize 10, pageCount is (25+9)/10 = 3, so a stale index of 5 becomes 2. With no
            // rows pageCount is 0 and Max(-1,0) gives 0.
            if (ds.Tables["T_UpFile"].Rows.Count <= DataGrid1.PageSize) DataGrid1.CurrentPageIndex = 0;
            int pageCount = (ds.Tables["T_UpFile"].Rows.Count + DataGrid1.PageSize - 1) / DataGrid1.PageSize;
            if (DataGrid1.CurrentPageIndex >= pageCount) DataGrid1.CurrentPageIndex = Math.Max(pageCount - 1, 0);
            // DeleteCommand and ItemCommand read the row id through DataKeys, so this key field
            // must stay "id".
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = ds.Tables["T_UpFile"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            // Users of type "用户" do not get grid columns 1 and 2, and they do not get CheckBox1,
            // which picks the points setting in check_state.
            if (soft.GetUserType() == "用户") {
                DataGrid1.Columns[1].Visible = false;
                DataGrid1.Columns[2].Visible = false;
                CheckBox1.Visible = false;
            }
            soft.Dispose();
            conn.Dispose();
            ds.Dispose();
            adapter.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e) {
            // On a postback the grid is rebuilt from view state, and the grid and button handlers
            // call Load_Data themselves.
            if (!IsPostBack) {
                if (Request.Cookies["_key"] != null) key.Text = Request.Cookies["_key"].Value;
                Load_Data();
            }
        }

        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e) {
        }

        /// <summary>
        /// Stores State in [check] and reads the uploader's member number from cell 9 of the
        /// clicked row. The award is system setting TK000007 when CheckBox1 is ticked, otherwise
        /// TK000008. Only "已审核" adds that award to the uploader and 1 point to the session user;
        /// "审核退回" changes the state alone.
        /// </summary>
        private void check_state(string State, string id, int rowindex) {
            Class_welriLio soft = new Class_welriLio();
            soft.Execsql(soft.Return_Conn(), "update T_UpFile set [check]='" + State + "' where id=" + id);
            string memberNo = DataGrid1.Items[rowindex].Cells[9].Text.ToString();
            string points = "";
            if (CheckBox1.Checked) points = soft.GetSysSet("TK000007"); else points = soft.GetSysSet("TK000008");
            if (State == "已审核") {
                // Single quotes in the member number are doubled so that the value stays inside
                // the SQL string literal.
                soft.Execsql(soft.Return_Conn(), "update T_member set Integral=Integral+" + points + " where bh='" + memberNo.Replace("'", "''") + "'");
                soft.Execsql(soft.Return_Conn(), "update T_member set Integral=Integral+1 where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            }
            Response.Write("<script language='javascript'>alert('审核完成！');</script>");
            soft.Dispose();
            // The script reload makes a fresh GET, so Page_Load runs Load_Data again and the new
            // state shows up.
            Response.Write("<script language='javascript'>self.location.href='fastuplist.aspx'</script>");
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e) {
            // Depends on the grid layout: cell 4 holds the review state text, and cell 7 holds a
            // HyperLink whose text is the stored file name under UpFile/.
            string state = DataGrid1.Items[e.Item.ItemIndex].Cells[4].Text.ToString();
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            Class_welriLio soft = new Class_welriLio();
            // Only rows still marked "未审核" can be deleted, unless the user is "超级管理员", who can
            // delete any row.
            if (state == "未审核" || soft.GetUserType() == "超级管理员") {
                HyperLink link = (HyperLink)DataGrid1.Items[e.Item.ItemIndex].Cells[7].Controls[0];
                string fileName = link.Text.Trim();
                string filePath = HttpContext.Current.Request.MapPath("UpFile/") + fileName;
                // The File.Exists check means a file already gone from disk does not stop the row
                // from being deleted.
                if (File.Exists(filePath)) File.Delete(filePath);
                soft.Execsql(soft.Return_Conn(), "delete from T_UpFile where id=" + id);
                soft.Dispose();
                Response.Write("<script language='javascript'>alert('删除成功！');</script>");
                Response.Write("<script language='javascript'>self.location.href='fastuplist.aspx'</script>");
            } else {
                soft.Dispose();
                Response.Write("<script language='javascript'>alert('已审核 不能删除！');</script>");
                Response.Write("<script language='javascript'>self.location.href='fastuplist.aspx'</script>");
                // Response.End stops the page right after the refusal script is written.
                Response.End();
            }
        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e) {
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e) {
            // Header, footer and pager items have a negative ItemIndex, so returning here avoids
            // indexing DataKeys with -1.
            if (e.Item.ItemIndex < 0) return;
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            if (e.CommandName == "check_ok_Button") {
                check_state("已审核", id, e.Item.ItemIndex);
            }
            if (e.CommandName == "check_no_Button") {
                check_state("审核退回", id, e.Item.ItemIndex);
            }
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e) {
            // Adds a confirm prompt to the delete cell; if the prompt returns false, the browser
            // cancels the postback.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void Button1_Click(object sender, EventArgs e) {
            Response.Redirect("FastUp.aspx");
        }

        /// <summary>
        /// Data is not cached between requests, so the grid is queried again for the new page.
        /// </summary>
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
            if (e.NewPageIndex >= 0) {
                DataGrid1.CurrentPageIndex = e.NewPageIndex;
                Load_Data();
            }
        }

        protected void Button2_Click(object sender, EventArgs e) {
            Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e) {
            Load_Data();
        }
    }
}
