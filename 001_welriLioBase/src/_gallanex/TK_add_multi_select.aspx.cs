/*
 * Lists up to 100 multiple-choice questions from the active question database in a paged grid. The
 * list can be filtered by exam class, by ken and by an id comparison. The filter choices are kept
 * in cookies, so the page comes back with them set. Page_Load fills both dropdowns, restores the
 * cookies and calls Load_Data, and filter changes, the search button and paging call Load_Data
 * again. Delete and edit read the approval status from the grid row itself and stop with an alert
 * when it is approved. The other buttons go to the add page or to the import page for this
 * question type.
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
using _welriLio;//引入命名空间

namespace _gallanex
{
    public class TK_add_multi_select : _welriLio.MyBasePage
    {
        protected HtmlForm Form1;
        protected DropDownList examclass;
        protected DropDownList ken;
        protected DropDownList SearchType;
        protected TextBox key;
        protected Button Button2;
        protected Label msg;
        protected Button Button1;
        protected Button Button3;
        protected DataGrid DataGrid1;

        /// <summary>
        /// Decrypts a stored text for display; any exception becomes a fixed error message instead.
        /// </summary>
        public string myfun(string str)
        {
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            string st = "";
            try
            {
                st = file.Decrypt(str, "CHANGEME");
            }
            catch
            {
                st = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                file.Dispose();
            }
            return st;
        }

        private void Load_Data()
        {               
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            string GetDb = file.GetActiveDB();
            OleDbConnection myconn = new OleDbConnection(file.Return_Conn(GetDb));
            myconn.Open();
            DataSet MyDataSet = new DataSet();

                    //记录选项选择情况
                    Response.Cookies["multi_key"].Value = key.Text;
                    // The filter state is written before the query runs, so the next first visit
                    // restores exactly what was searched.
                    Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);
                    Response.Cookies["ken"].Value = Server.UrlEncode(ken.SelectedValue);

                    String strWhere = "";
                    // Parameters are added in the same order as the ? marks appended to strWhere,
                    // since OleDb binds by position; the command text is set only after all
                    // filters are built.
                    OleDbCommand selectCmd = new OleDbCommand();
                    // Index 0 is the blank entry that Page_Load inserts, so > 0 means a real
                    // choice and the blank means no filter.
                    if (examclass.SelectedIndex > 0)
                    {
                        strWhere =strWhere+ " and a.examclass = ?";
                        selectCmd.Parameters.AddWithValue("@examclass", examclass.SelectedValue.Trim().ToString());
                    }
                    if (ken.SelectedIndex > 0)
                    {
                        strWhere =strWhere+ " and a.ken = ?";
                        selectCmd.Parameters.AddWithValue("@ken", ken.SelectedValue.Trim().ToString());
                    }
                    int keyId;
                    // The id filter applies only when the key parses as an integer, and keyId goes
                    // into the SQL rather than the raw text. For example, key 250 with comparison
                    // >= gives " and a.id >= 250", where the comparison text comes from
                    // SearchType's selected item.
                    if (key.Text.Trim() != "" && int.TryParse(key.Text.Trim(), out keyId))
                    {
                        strWhere = strWhere + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyId;
                    }

                    // top 100 with order by id desc keeps the 100 highest ids, so paging covers at
                    // most 100 rows; Access needs the nested parentheses around the chained left
                    // joins.
                    string select_sql = " select top 100 a.id,a.check,a.question,a.a,a.b,a.c,a.d,a.e,a.f,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score,a.diff  from ( ( question_multi a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where  1=1 " + strWhere + "    order by a.id desc";


            selectCmd.CommandText = select_sql;
            selectCmd.Connection = myconn;
            OleDbDataAdapter myCommand = new OleDbDataAdapter(selectCmd);
            MyDataSet.Clear();
            myCommand.Fill(MyDataSet, "question_multi");

            // The page index goes back to 0 when all rows fit on one page or when the current page
            // starts past the last row; with 25 rows, PageSize 10 and page 3, the start row 30 is
            // at least 25, so page 0 is shown.
            if ((MyDataSet.Tables["question_multi"].Rows.Count > DataGrid1.PageSize) == false || DataGrid1.CurrentPageIndex * DataGrid1.PageSize >= MyDataSet.Tables["question_multi"].Rows.Count)
                DataGrid1.CurrentPageIndex = 0;
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = MyDataSet.Tables["question_multi"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            file.Dispose();
            myconn.Dispose();
            MyDataSet.Dispose();
            myCommand.Dispose();
            selectCmd.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {

                // Restored before Load_Data runs so that the first query uses the saved filters.
                if(Request.Cookies["multi_key"] != null )
                    key.Text =Request.Cookies["multi_key"].Value;

                _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
                string GetDb = file.GetActiveDB();
                // Both dropdowns get a blank first item, which Load_Data treats as no filter.
                file.combobox(file.Return_Conn(GetDb), "select  bh,name from T_ExamClass where 1=1", this.examclass);
                this.examclass.Items.Insert(0, "");
                file.combobox(file.Return_Conn(GetDb), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 ", this.ken);
                this.ken.Items.Insert(0, "");
                file.Dispose();

                if (Request.Cookies["examclass"] != null)
                {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }
                if (Request.Cookies["ken"] != null)
                {
                    ken.SelectedValue = Request.Cookies["ken"].Value.ToString();
                }

                Load_Data();
            }
        }

        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {
            
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // Cell 2 is read as the approval status text, which ties this check to the grid's
            // column layout; moving that column changes what is compared.
            string check = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
            if (check == "已审核")
            {
                Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
                // Response.End ends the request, so the delete below is skipped.
                Response.Write("<script language='javascript'>self.location.href='TK_add_multi_select.aspx'</script>"); Response.End();
            }

            string id = (DataGrid1.DataKeys[e.Item.ItemIndex]).ToString();
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            string GetDb = file.GetActiveDB();
            // id comes from DataKeys, which Load_Data sets to the id column.
            file.Execsql(file.Return_Conn(GetDb), "delete from question_multi where id=" + id);
            file.Dispose();
            Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            Response.Write("<script language='javascript'>self.location.href='TK_add_multi_select.aspx'</script>");            
        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Edit_Button")
            {
                string check = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
                if (check == "已审核")
                {
                    Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='TK_add_multi_select.aspx'</script>");
                    Response.End();
                }


                string id = (DataGrid1.DataKeys[e.Item.ItemIndex]).ToString();
                string url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
                // Passes this page's file name as url so the edit page can come back here.
                Response.Redirect("TK_edit_multi.aspx?id=" + id + "&url=" + url);
            }
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Cell 0 holds the delete button; cancelling the confirm stops the postback.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("TK_add_multi.aspx");
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            if (e.NewPageIndex >= 0)
            {
                DataGrid1.CurrentPageIndex = e.NewPageIndex;
                Load_Data();
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            string url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
            // Opens the import page for the question_multi table, along with this page's name to
            // come back to.
            Response.Redirect("DataIn.aspx?tx=question_multi&url=" + url);
        }

        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A filter change reruns the search just as the search button does.
            Button2_Click(sender, e);
        }

        protected void ken_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button2_Click(sender, e);
        }

        protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();

    }
}
