/*
 * Lists up to 100 rows of question_read, joined to t_ken and T_ExamClass, in a DataGrid filtered
 * by two dropdowns and an optional numeric id test. Page_Load fills the dropdowns, restores the
 * last filters from cookies and calls Load_Data; the search button and both dropdown change
 * handlers also end in Load_Data, which writes the current filters back to cookies. Grid commands
 * delete a row, open its edit page or open its option list, and delete and edit are refused once
 * the row's third cell shows the reviewed status. myfun turns stored text back into readable text
 * through Class_welriLio.Decrypt.
 */
namespace gallanex
{
    using _welriLio;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class TK_add_read_select : MyBasePage
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.DropDownList SearchType;
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList ken;

        protected void Button1_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("TK_add_Read.aspx");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            this.Load_Data();
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // The status is read from the rendered third cell, so moving grid columns changes
            // which value this test sees.
            string str3 = this.DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
            if (str3 == "已审核")
            {
                base.Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
                base.Response.Write("<script language='javascript'>self.location.href='TK_add_read_select.aspx'</script>");
                // Response.End stops the request here, so a reviewed row never reaches the deletes
                // below.
                base.Response.End();
            }
            // DataKeys works because Load_Data sets DataKeyField to "id" before binding.
            string str2 = this.DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            Class_welriLio soft = new Class_welriLio();
            string connStr = soft.GetActiveDB();
            // Options are deleted first because the subquery finds their optionid through the
            // question row; once that row is gone it matches nothing and the options would stay
            // behind.
            soft.Execsql(soft.Return_Conn(connStr), "delete from question_ReadOption where optionid=(select optionid from question_Read where id=" + str2 + ")");
            soft.Execsql(soft.Return_Conn(connStr), "delete from question_read where id=" + str2);
            soft.Dispose();
            base.Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            // The page reloads by script instead of rebinding, so the grid comes back through
            // Page_Load with the filters restored from cookies.
            base.Response.Write("<script language='javascript'>self.location.href='TK_add_read_select.aspx'</script>");
        }

        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // The last path segment is the page's own file name, for example
            // "TK_add_read_select.aspx" from "/admin/TK_add_read_select.aspx", and is passed as
            // url so the target page has a return address.
            string str = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
            if (e.CommandName == "Edit_Button")
            {
                string str2 = this.DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
                string str3 = this.DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
                if (str3 == "已审核")
                {
                    base.Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
                    base.Response.Write("<script language='javascript'>self.location.href='TK_add_read_select.aspx'</script>");
                    base.Response.End();
                }
                base.Response.Redirect("TK_edit_Read.aspx?id=" + str2 + "&url=" + str);
            }
            if (e.CommandName == "ReadOption_Button")
            {
                // The option id is taken from the text of the fourth rendered cell, not from
                // DataKeys, which holds only the row id.
                string str4 = this.DataGrid1.Items[e.Item.ItemIndex].Cells[3].Text.ToString();
                base.Response.Redirect("TK_add_ReadOption_select.aspx?optionid=" + str4 + "&url=" + str);
            }
        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // This handler runs for every grid item, and when the confirm dialog is cancelled it
            // returns false, which stops the delete click in the first cell from being sent.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Negative page indexes are ignored, and the grid keeps its current page.
            if (e.NewPageIndex >= 0)
            {
                this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
                this.Load_Data();
            }
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Load_Data();
        }

        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing either dropdown reloads through the search button handler, so selecting a
            // filter applies it at once.
            this.Button2_Click(sender, e);
        }

        public string myfun(string str)
        {
            Class_welriLio soft = new Class_welriLio();
            string str2 = "";
            try
            {
                // Any exception from Decrypt is turned into a fixed error text, so one bad value
                // shows a message in its place instead of failing the whole page; Dispose runs on
                // both paths.
                str2 = soft.Decrypt(str, "CHANGEME");
            }
            catch
            {
                str2 = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                soft.Dispose();
            }
            return str2;
        }

        protected void ken_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Button2_Click(sender, e);
        }

        private void Load_Data()
        {
            Class_welriLio soft = new Class_welriLio();
            string connStr = soft.GetActiveDB();
            OleDbConnection connection = new OleDbConnection(soft.Return_Conn(connStr));
            connection.Open();
            DataSet dataSet = new DataSet();
            // The Response.Cookies indexer creates a cookie if none exists yet; no expiry is set,
            // so the filters last only as long as the browser session. The key is stored as typed,
            // while the dropdown values are URL-encoded.
            base.Response.Cookies["_key"].Value = this.key.Text;
            base.Response.Cookies["examclass"].Value = base.Server.UrlEncode(this.examclass.SelectedValue);
            base.Response.Cookies["ken"].Value = base.Server.UrlEncode(this.ken.SelectedValue);
            string strTmp = "";
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            // Index 0 is the blank item Page_Load inserts, so choosing it applies no filter.
            if (this.examclass.SelectedIndex > 0)
            {
                // OleDb parameters are matched by position, not name, so each parameter must be
                // added in the same order as its "?" in the text.
                strTmp = strTmp + " and a.examclass = ?";
                parameters.Add(new OleDbParameter("@examclass", this.examclass.SelectedValue.Trim().ToString()));
            }
            if (this.ken.SelectedIndex > 0)
            {
                strTmp = strTmp + " and a.ken = ?";
                parameters.Add(new OleDbParameter("@ken", this.ken.SelectedValue.Trim().ToString()));
            }
            long idValue;
            // The key filters only when it parses as a long; for example "12" with a SearchType
            // item reading ">=" adds " and a.id >= ?", while blank or non-numeric text adds
            // nothing.
            if (long.TryParse(this.key.Text.Trim(), out idValue))
            {
                strTmp = strTmp + " and a.id " + this.SearchType.SelectedItem.Text.Trim() + " ?";
                parameters.Add(new OleDbParameter("@id", idValue));
            }
            // "where 1=1" lets every optional filter start with " and"; top 100 with descending id
            // keeps only the newest 100 matches.
            string selectCommandText = " select top 100 a.id,a.check,a.question,a.optionid,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.diff  from ( ( question_read a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh) where  1=1 " + strTmp + "    order by a.id desc";
            OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommandText, connection);
            adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
            dataSet.Clear();
            adapter.Fill(dataSet, "question_read");
            // Resets to the first page when every row fits on one page or the current page starts
            // past the end: with PageSize 10 and 25 rows, page index 3 starts at 30 and is reset,
            // while index 2 starts at 20 and is kept.
            if (dataSet.Tables["question_read"].Rows.Count <= this.DataGrid1.PageSize || this.DataGrid1.CurrentPageIndex * this.DataGrid1.PageSize >= dataSet.Tables["question_read"].Rows.Count)
            {
                this.DataGrid1.CurrentPageIndex = 0;
            }
            this.DataGrid1.DataKeyField = "id";
            this.DataGrid1.DataSource = dataSet.Tables["question_read"].DefaultView;
            this.DataGrid1.DataBind();
            this.DataGrid1.Height = new Unit(0.0);
            soft.Dispose();
            connection.Dispose();
            dataSet.Dispose();
            adapter.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The key cookie is restored before the dropdowns are filled because it only sets
                // text and needs no list items.
                if (base.Request.Cookies["_key"] != null)
                {
                    this.key.Text = base.Request.Cookies["_key"].Value;
                }
                Class_welriLio soft = new Class_welriLio();
                string connStr = soft.GetActiveDB();
                soft.combobox(soft.Return_Conn(connStr), "select  bh,name from T_ExamClass where 1=1", this.examclass);
                // The blank entry at index 0 means no filter, which is why Load_Data checks
                // SelectedIndex > 0.
                this.examclass.Items.Insert(0, "");
                soft.combobox(soft.Return_Conn(connStr), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 ", this.ken);
                this.ken.Items.Insert(0, "");
                soft.Dispose();
                // Stored selections are restored only after the lists are filled, because
                // SelectedValue needs a matching item to already exist.
                if (base.Request.Cookies["examclass"] != null)
                {
                    this.examclass.SelectedValue = base.Request.Cookies["examclass"].Value.ToString();
                }
                if (base.Request.Cookies["ken"] != null)
                {
                    this.ken.SelectedValue = base.Request.Cookies["ken"].Value.ToString();
                }
                // Data loads only on the first request; on postbacks the grid is rebuilt by the
                // event handlers instead.
                this.Load_Data();
            }
        }
    }
}
