/*
 * Lists T_ErrorList rows joined with View_DBList in a paged DataGrid, filtered by the DDList1
 * selection and by the caller's role. Load_Data is the one query path: Page_Load, paging and the
 * drop-down change all rebuild the grid through it. It also saves the selection in the DDList1
 * cookie, which Page_Load reads back on a later first visit. Grid commands delete a row by its key
 * or redirect to Manage_Error_Reply.aspx with the row id.
 */
namespace _gallanex
{
    using _welriLio;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Manage_Error : MyBasePage
    {
        protected HtmlForm form1;
        protected DropDownList DDList1;
        protected DataGrid DataGrid1;

        /// <summary>
        /// Returns the input unchanged. The Class_welriLio instance is only created and disposed.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio soft = new Class_welriLio();
            string str2 = "";
            try
            {
                str2 = str;
            }
            catch (Exception)
            {
                str2 = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                soft.Dispose();
            }
            return str2;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // The saved selection is restored before Load_Data, so the first query already
                // uses the filter from the previous visit.
                if (base.Request.Cookies["DDList1"] != null)
                {
                    this.DDList1.SelectedValue = base.Server.UrlDecode(base.Request.Cookies["DDList1"].Value);
                }
                this.Load_Data();
            }
        }

        private void Load_Data()
        {
            // str2 collects the tail of the WHERE clause. It follows "where 1=1", so every
            // fragment starts with " and" or " order by".
            string str2 = "";
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            Class_welriLio soft = new Class_welriLio();
            OleDbConnection selectConnection = new OleDbConnection(soft.Return_Conn());
            selectConnection.Open();
            DataSet dataSet = new DataSet();
            base.Response.Cookies["DDList1"].Value = base.Server.UrlEncode(this.DDList1.SelectedValue);
            // Index 0 means no filter. Any other choice adds a LIKE with % on both sides, which
            // matches any check value containing the trimmed selection.
            if (this.DDList1.SelectedIndex > 0)
            {
                str2 = str2 + " and a.check like ?";
                parameters.Add(new OleDbParameter("@check", "%" + this.DDList1.SelectedValue.Trim().ToString() + "%"));
            }
            // The two administrator roles see all rows, newest first. Any other role sees only
            // rows whose addren equals the session's admin_name, oldest first, and that session
            // entry must be set or ToString throws.
            if (soft.GetUserType() == "超级管理员")
            {
                str2 = str2 + "  order by a.id desc";
            }
            else if (soft.GetUserType() == "系统管理员")
            {
                str2 = str2 + "   order by a.id desc";
            }
            else
            {
                str2 = str2 + " and  a.addren=?   order by a.id";
                // OleDb binds ? by position, so this parameter must be added after @check to match
                // the placeholder order.
                parameters.Add(new OleDbParameter("@addren", base.Session["admin_name"].ToString()));
            }
            string selectCommandText = " select  a.*,b.kmname,b.subname,b.classname from T_ErrorList a left join View_DBList b on(a.dbname=b.dbname) where 1=1  " + str2;
            OleDbDataAdapter adapter2 = new OleDbDataAdapter(selectCommandText, selectConnection);
            adapter2.SelectCommand.Parameters.AddRange(parameters.ToArray());
            dataSet.Clear();
            adapter2.Fill(dataSet, "t_guest");
            this.DataGrid1.DataKeyField = "id";
            this.DataGrid1.DataSource = dataSet.Tables["t_guest"].DefaultView;
            this.DataGrid1.DataBind();
            this.DataGrid1.Height = 0;
            // Columns are hidden after binding by fixed index, so this depends on the column order
            // in the markup. Column 0 is the one that gets the delete confirm in
            // DataGrid1_ItemDataBound.
            if (soft.GetUserType() == "系统管理员")
            {
                this.DataGrid1.Columns[0].Visible = false;
            }
            if (soft.GetUserType() == "用户")
            {
                this.DataGrid1.Columns[0].Visible = false;
                this.DataGrid1.Columns[1].Visible = false;
                this.DataGrid1.Columns[2].Visible = false;
                this.DataGrid1.Columns[3].Visible = false;
                this.DataGrid1.Columns[9].Visible = false;
                this.DataGrid1.Columns[10].Visible = false;
            }
            soft.Dispose();
            selectConnection.Dispose();
            dataSet.Dispose();
            adapter2.Dispose();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // This runs before the item-type check, so header and footer cells get the confirm as
            // well.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // Cell 7 holds the question-type code. Known codes are replaced with display
                // labels, and any other value is left unchanged.
                if (e.Item.Cells[7].Text == "truefalse")
                {
                    e.Item.Cells[7].Text = "判断题";
                }
                else if (e.Item.Cells[7].Text == "single")
                {
                    e.Item.Cells[7].Text = "单项选择题";
                }
                else if (e.Item.Cells[7].Text == "multi")
                {
                    e.Item.Cells[7].Text = "多项选择题";
                }
                else if (e.Item.Cells[7].Text == "fill")
                {
                    e.Item.Cells[7].Text = "填空题";
                }
                else if (e.Item.Cells[7].Text == "clozeOption")
                {
                    e.Item.Cells[7].Text = "完型填空题";
                }
                else if (e.Item.Cells[7].Text == "ReadOption")
                {
                    e.Item.Cells[7].Text = "阅读理解题";
                }
                else if (e.Item.Cells[7].Text == "simple")
                {
                    e.Item.Cells[7].Text = "简答题";
                }
            }
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The page index must be set before Load_Data rebinds, because the grid shows the page
            // chosen at bind time.
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.Load_Data();
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // ItemIndex is negative for header and footer rows.
            if (e.Item.ItemIndex >= 0)
            {
                // DataKeys holds id values because Load_Data sets DataKeyField to id.
                string text = this.DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
                Class_welriLio soft = new Class_welriLio();
                soft.Execsql(soft.Return_Conn(), "delete from T_ErrorList where id=" + text);
                soft.Dispose();
                // The script reload makes a fresh request, so the list is queried again without
                // the deleted row.
                this.Response.Write("<script language='javascript'>self.location.href='Manage_Error.aspx'</script>");
            }
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex >= 0)
            {
                string str = this.DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
                // The last URL segment is this page's file name, passed on as url to the reply
                // page.
                string text1 = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
                if (e.CommandName == "Edit_Button")
                {
                    this.Response.Redirect("Manage_Error_Reply.aspx?id=" + str + "&url=" + text1);
                }
            }
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Load_Data also stores the new selection in the cookie.
            this.Load_Data();
        }
    }
}
