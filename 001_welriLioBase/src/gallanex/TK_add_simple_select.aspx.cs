/*
 * Lists up to 100 rows from question_simple, joined to the ken and exam class names, in a paged
 * DataGrid. The rows can be filtered by exam class, by ken and by an optional numeric id
 * comparison. Load_Data saves the filter values to cookies. Page_Load restores them on a first
 * request, after filling the drop-downs and before the first load. That way the same filter comes
 * back when the user returns from the edit, add or import pages. The search button, both drop-down
 * changes and paging all go through Load_Data, which rebuilds the query and rebinds the grid.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace gallanex
{ 
	/// <summary>
	/// TK_add_simple_select 的摘要说明。
	/// </summary>
	public class TK_add_simple_select : _welriLio.MyBasePage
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


        //解密函数
        public string myfun(string str)
        {
            _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();

            string str1 = "";
            try {
             str1 = cls.Decrypt(str, "CHANGEME");
            }catch
            {

                str1 = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                cls.Dispose();
            }


            return str1;
        }
        //加载数据，显示到DataGrid
        private void Load_Data()
        {
            _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
            string ActiveDB = cls.GetActiveDB();
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(cls.Return_Conn(ActiveDB));
            Conn.Open();
            DataSet oDataSet = new DataSet();
            //判断是否查询
            Response.Cookies["_key"].Value = key.Text;
            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);
            Response.Cookies["ken"].Value = Server.UrlEncode(ken.SelectedValue);
            string where_str = "";
            // SelectedIndex 0 is the blank item that Page_Load inserts, so 0 means no filter on
            // that column. Single quotes are doubled before the value goes inside the quoted
            // literal.
            if (examclass.SelectedIndex > 0)
            {
                where_str = where_str + " and a.examclass = '" + examclass.SelectedValue.Trim().ToString().Replace("'", "''") + "'";
            }
            if (ken.SelectedIndex > 0)
            {
                where_str = where_str + " and a.ken = '" + ken.SelectedValue.Trim().ToString().Replace("'", "''") + "'";
            }
            int keyId;
            // The id condition is added only when the key parses as an integer. The operator text
            // comes from SearchType's visible text, and a positional ? stands for the value. For
            // example, key "42" with "<" adds " and a.id < ?", which is bound to 42. A key of
            // "abc" adds no id condition.
            if (int.TryParse(key.Text.Trim(), out keyId))
            {
                where_str = where_str + " and a.id " + SearchType.SelectedItem.Text.Trim() + " ?";
            }

            //根据设定的搜索条件加载列表


            string cmdTreeText = " select top 100 a.id,a.check,a.question,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score,a.diff  from ( ( question_simple a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where  1=1 " + where_str + "     order by a.id desc";


            System.Data.OleDb.OleDbDataAdapter myCommand = new System.Data.OleDb.OleDbDataAdapter(cmdTreeText, Conn);
            // The same TryParse runs again, so the parameter is added exactly when the ? was
            // appended. OleDb binds ? by position, so the name @key plays no part.
            if (int.TryParse(key.Text.Trim(), out keyId))
            {
                myCommand.SelectCommand.Parameters.AddWithValue("@key", keyId);
            }

            oDataSet.Clear();
            myCommand.Fill(oDataSet, "question_simple");
            // Resets to the first page when all rows fit on one page, or when the current page
            // starts past the last row. For example, with PageSize 10, page index 3 starts at row
            // 30, and only 25 rows came back. Without the reset, the DataGrid's page index would
            // be out of range for the new row set.
            if (oDataSet.Tables["question_simple"].Rows.Count <= DataGrid1.PageSize || DataGrid1.CurrentPageIndex * DataGrid1.PageSize >= oDataSet.Tables["question_simple"].Rows.Count)//设置datagrid的当前页索引
            {
                DataGrid1.CurrentPageIndex = 0;
            }
            // With DataKeyField set to id, DataKeys carries each row's id, which the delete and
            // edit handlers read.
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = oDataSet.Tables["question_simple"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;

            cls.Dispose();
            Conn.Dispose();
            oDataSet.Dispose();
            myCommand.Dispose();


        }


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                // Only the key cookie is restored here. The two list cookies must wait until the
                // lists have been filled.
                if (Request.Cookies["_key"] != null)
                    key.Text = Request.Cookies["_key"].Value;
                _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
                string ActiveDB = cls.GetActiveDB();
                cls.combobox(cls.Return_Conn(ActiveDB), "select  bh,name from T_ExamClass where 1=1", examclass);
                // A blank entry is inserted at index 0 of each list to mean "no filter", which
                // Load_Data relies on.
                examclass.Items.Insert(0, "");

                cls.combobox(cls.Return_Conn(ActiveDB), "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 ", ken);
                ken.Items.Insert(0, "");



                cls.Dispose();


                // The saved selections are applied only after the items exist, because
                // SelectedValue matches against the loaded items.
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

        protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();

        protected void DataGrid1_EditOpenCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
        }

        //执行删除DataGrid中的一条记录
        protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            // The row's review status is read from the rendered text of cell 2. If it equals the
            // reviewed marker, the user gets an alert and a redirect, and Response.End stops the
            // request so the delete below never runs.
            string check = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
            if (check == "已审核")
            {
                Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
                Response.Write("<script language='javascript'>self.location.href='TK_add_simple_select.aspx'</script>");
                Response.End();
            }
            // The id comes from DataKeys, not from cell text. After the delete, client script
            // alerts and reloads the page.
            string bh = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            _welriLio.Class_welriLio cls = new _welriLio.Class_welriLio();
            string ActiveDB = cls.GetActiveDB();

            //删除记录
            cls.Execsql(cls.Return_Conn(ActiveDB), "delete from question_simple where id=" + bh);

            cls.Dispose();
            Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            Response.Write("<script language='javascript'>self.location.href='TK_add_simple_select.aspx'</script>");
         
        }

        protected void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
          





        }
        //datagrid中按钮的点击事件
        protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {


            // Edit applies the same reviewed-status block as delete. Otherwise it redirects to the
            // edit page with the row id and the last segment of the current URL, for example
            // "TK_add_simple_select.aspx", so the edit page can send the user back here.
            if (e.CommandName == "Edit_Button")
            {
                string check = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
                if (check == "已审核")
                {
                    Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='TK_add_simple_select.aspx'</script>");
                    Response.End();
                }
                string bh = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
                string url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
                Response.Redirect("TK_edit_simple.aspx?id=" + bh + "&url=" + url);

            }


        }

        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {


            // Adds a client confirm to every item's first cell. A false return from confirm
            // cancels the click before it posts back.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");


        }

        //按钮-增加记录
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("TK_add_simple.aspx");
        }

        //执行翻页
        protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Only non-negative page indexes are accepted; the grid index is set first, and
            // Load_Data then binds that page.
            if (e.NewPageIndex >= 0)
            {
                DataGrid1.CurrentPageIndex = e.NewPageIndex;
                Load_Data();
            }
        }

        protected void Button2_Click(object sender, System.EventArgs e)
        {

            Load_Data();

        }

        protected void DDList1_SelectedIndexChanged(object sender, System.EventArgs e)
        { 
            Load_Data();
        }

        protected void Button3_Click(object sender, System.EventArgs e)
        {

            // Passes the target table name and this page's last URL segment to the import page,
            // which can use it to return here.
            string url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
            Response.Redirect("DataIn.aspx?tx=question_simple&url=" + url );
      
        }

        /// <summary>
        /// Both list changes reuse the search path, so the list reloads with the new filter.
        /// </summary>
        protected void examclass_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Button2_Click(sender, e);
        }

        protected void ken_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Button2_Click(sender, e);
        }







    }
}
