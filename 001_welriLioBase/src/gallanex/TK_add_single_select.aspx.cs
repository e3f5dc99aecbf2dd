/*
 * Lists single-choice questions for browsing and maintenance. Filters for exam class, knowledge
 * point and an id comparison are kept in cookies between visits, and Load_Data queries the newest
 * 100 matching rows into a paged grid. Grid commands block deleting or editing reviewed rows,
 * otherwise delete by key or open the edit page. Buttons lead to the add and import pages.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using _welriLio;//.文件操作处理类
using System.Web;

namespace gallanex
{
    public class TK_add_single_select : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DropDownList examclass;
        protected System.Web.UI.WebControls.DropDownList ken;
        protected System.Web.UI.WebControls.DropDownList SearchType;
        protected System.Web.UI.WebControls.TextBox key;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        /// <summary>
        /// Called on stored question text to decrypt it with the key used when questions are saved.
        /// If decryption throws, a warning message is returned instead of the exception.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio cs1 = new Class_welriLio();
            string result = "";
            try
            {
                result = cs1.Decrypt(str, "CHANGEME");
            }
            catch
            {
                result = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally 
            {
                cs1.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Each call rebuilds the WHERE clause from the current filter controls, saves them to
        /// cookies, and rebinds the grid. This is why paging and the filter events all call it.
        /// </summary>
        private void Load_Data()
        {
            Class_welriLio cs = new Class_welriLio();
            string dbname = cs.GetActiveDB();

            OleDbConnection myConn = new OleDbConnection(cs.Return_Conn(dbname));
            myConn.Open();
            DataSet myDataSet = new DataSet();
            // The keyword is stored as typed; the two list values are URL-encoded.
            Response.Cookies["_key"].Value = key.Text;
            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);
            Response.Cookies["ken"].Value = Server.UrlEncode(ken.SelectedValue);
            string _sql = "";

            // Index 0 is the blank item, so only a real choice adds a condition. The exam class
            // matches as a substring, so "A1" also matches "A10"; the knowledge point must match
            // exactly.
            if (examclass.SelectedIndex > 0)
            {
                _sql = _sql + " and a.examclass like '%" + examclass.SelectedValue.Trim().ToString().Replace("'", "''") + "%'";
            }
            if (ken.SelectedIndex > 0)
            {
                _sql = _sql + " and a.ken = '" + ken.SelectedValue.Trim().ToString().Replace("'", "''") + "'";
            }
            if (key.Text.Trim() != "")
            {
                int keyId;
                // A keyword that is not an integer is ignored without a message. The chosen
                // SearchType text is inserted as the operator, so "=" with 15 adds " and a.id =
                // 15".
                if (int.TryParse(key.Text.Trim(), out keyId))
                    _sql = _sql + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyId.ToString();
            }
            // Only the 100 highest ids that match are fetched; older matches never appear in the
            // grid. Left joins keep questions that have no knowledge point or exam class.
            string strSQL2 = " select top 100 a.id,a.check,a.question,a.a,a.b,a.c,a.d,a.e,a.f,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score,a.diff  from ( ( question_single a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh) where  1=1 " + _sql + "    order by a.id desc";
            OleDbDataAdapter myCommand = new OleDbDataAdapter(strSQL2, myConn);
            myDataSet.Clear();
            myCommand.Fill(myDataSet, "question_single"); 

            // Goes back to page 0 when the result fits on one page or no longer reaches the
            // current page, so a smaller result never leaves the grid on a page that no longer exists.
            if (myDataSet.Tables["question_single"].Rows.Count <= DataGrid1.PageSize || DataGrid1.CurrentPageIndex * DataGrid1.PageSize >= myDataSet.Tables["question_single"].Rows.Count)         
               DataGrid1.CurrentPageIndex = 0;                          //只有1页数据时执行
            //设置数据表的主键
            DataGrid1.DataKeyField = "id";
            // The grid pages within these at most 100 rows.
            DataGrid1.DataSource = myDataSet.Tables["question_single"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = new Unit(0);
            cs.Dispose();
            myConn.Dispose();
            myDataSet.Dispose();
            myCommand.Dispose();
        }


        /// <summary>
        /// On the first request, restores the keyword, fills both lists with a blank first item,
        /// restores the saved selections, and loads the grid. Postbacks rely on the event handlers
        /// instead.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // The keyword cookie is read back unchanged.
                if (Request.Cookies["_key"] != null)
                    key.Text = Request.Cookies["_key"].Value;
                Class_welriLio cs = new Class_welriLio();
                string dbname = cs.GetActiveDB();
                cs.combobox(cs.Return_Conn(dbname), "select  bh,name from T_ExamClass where 1=1", this.examclass);
                examclass.Items.Insert(0, "");
                cs.combobox(cs.Return_Conn(dbname), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 ", this.ken);
                ken.Items.Insert(0, "");
                cs.Dispose();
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

        //编辑
        protected Button Edit_Button = new Button();
        /// <summary>
        /// Empty handler; editing goes through DataGrid1_ItemCommand instead.
        /// </summary>
        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {
        }

        //删除
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // The review status is read from the row's third cell, so this depends on the grid's
            // column order.
            string tmp_check = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
            if (tmp_check == "已审核")
            {
                // A reviewed row is refused: an alert and reload script is written, and
                // Response.End stops the page before any delete.
                Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
                Response.Write("<script language='javascript'>self.location.href='TK_add_single_select.aspx'</script>");
                Response.End();
                return;
            }
            // The id comes from the grid's data keys (set to "id" in Load_Data), not from the row
            // text.
            string id1 = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            Class_welriLio cs = new Class_welriLio();
            string dbname = cs.GetActiveDB();
            cs.Execsql(cs.Return_Conn(dbname), "delete from question_single where id=" + id1);
            cs.Dispose();
            // After deleting, the script alerts and reloads the page, which runs Load_Data again
            // with the saved filters.
            Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            Response.Write("<script language='javascript'>self.location.href='TK_add_single_select.aspx'</script>");

        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Only the Edit_Button command is handled here; delete comes through DeleteCommand.
            if (e.CommandName == "Edit_Button")
            {
                // The same third-cell status check as delete: reviewed rows cannot be edited.
                string tmp_check = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
                if (tmp_check == "已审核")
                {
                    Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='TK_add_single_select.aspx'</script>");
                    Response.End();
                    return;
                }


                string id1 = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();               
                // The last URL segment is passed along so the edit page can return to this list.
                string url1 = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
                Response.Redirect("TK_edit_single.aspx?id=" + id1 + "&url=" + url1);

            }
        }
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Adds a confirm prompt to the first cell of every item, including header and footer
            // rows.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("TK_add_single.aspx");

        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index is applied and the data reloaded, because the grid keeps no data
            // between requests.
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
            string url1 = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
            // Opens the import page for the question_single table, with a return URL back to this
            // list.
            Response.Redirect("DataIn.aspx?tx=question_single&url=" + url1);  
        }
        /// <summary>
        /// Changing either list reloads immediately, exactly like the search button.
        /// </summary>
        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button2_Click(sender, e);
        }
        protected void ken_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button2_Click(sender, e);
        }
    }
}
