/*
 * Lists fill-in questions from question_fill, newest first and at most 100 rows. The list is
 * filtered by exam class, knowledge point and an optional numeric id comparison. Page_Load fills
 * the two filter lists, restores the last filters from cookies and calls Load_Data, which runs the
 * query, pages the DataGrid and writes the filters back to cookies. Row commands check the state
 * text in the grid's third cell before deleting a row or redirecting to the edit page. Other
 * buttons go to the add page or the import page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace gallanex
{
    public class TK_add_fill_select : _welriLio.MyBasePage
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
        /// Decrypts a stored question with the same key literal TK_BatchAdd_multi passes to
        /// Encrypt. If Decrypt throws, a fixed error message is returned in place of the text, and
        /// the helper is disposed either way.
        /// </summary>
        public string myfun(string str) //获取指定字段的值，用于对数据格式化
        {

            _welriLio.Class_welriLio my = new _welriLio.Class_welriLio();
            string MyReturns = "";
            try
            {
                MyReturns = my.Decrypt(str, "CHANGEME");
            }
            catch
            {
                MyReturns = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                my.Dispose();
            }

            return MyReturns;

        }
        /// <summary>
        /// HTML-encodes str so markup in stored text is displayed as text; for example, "&lt;b&gt;"
        /// becomes "&amp;lt;b&amp;gt;".
        /// </summary>
        public string tohtml(string str)  //替换html标记符
        {
            string neirong="";
            neirong=System.Web.HttpUtility.HtmlEncode(str);	
            return neirong;
        }

        /// <summary>
        /// Rebuilds the grid from the current filter controls. It is called on first load, on
        /// search, on filter changes and on page changes, and opens its own connection each time.
        /// </summary>
        private void Load_Data()
        {
            _welriLio.Class_welriLio myclass = new _welriLio.Class_welriLio();
            string sql, str_1 = "";
            string mypath = myclass.GetActiveDB();
            string myconstr = myclass.Return_Conn(mypath);
            System.Data.OleDb.OleDbConnection MyConn = new System.Data.OleDb.OleDbConnection(myconstr);
            MyConn.Open();
            System.Data.DataSet myds = new System.Data.DataSet();


            // Saves the filters for the next visit, and Page_Load reads fill_key, examclass and
            // ken back. The examclass and ken values are URL-encoded when stored.
            Response.Cookies["fill_key"].Value = key.Text;
            Response.Cookies["examclass"].Value =Server.UrlEncode( examclass.SelectedValue);
            Response.Cookies["ken"].Value = Server.UrlEncode(ken.SelectedValue);


            // Filters use ? placeholders with values collected in the same order, because OleDb
            // binds by position. Index 0 of each list is the blank item, so it adds no filter.
            System.Collections.Generic.List<System.Data.OleDb.OleDbParameter> filterParams = new System.Collections.Generic.List<System.Data.OleDb.OleDbParameter>();
            if (examclass.SelectedIndex > 0)
            {
                str_1 = str_1 + " and a.examclass = ?";
                filterParams.Add(new System.Data.OleDb.OleDbParameter("@examclass", examclass.SelectedValue.Trim().ToString()));
            }
            if (ken.SelectedIndex > 0)
            {
                str_1 = str_1 + " and a.ken = ?";
                filterParams.Add(new System.Data.OleDb.OleDbParameter("@ken", ken.SelectedValue.Trim().ToString()));
            }
            // The id filter is added only when key parses as an integer, with the SearchType
            // item's text as the operator; non-numeric key text is ignored. For example, key "12"
            // with an item text of ">=" adds " and a.id >= 12".
            if (key.Text.Trim() != "")
            {
                int keyId;
                if (int.TryParse(key.Text.Trim(), out keyId))
                {
                    str_1 = str_1 + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyId.ToString();
                }
            }
            // Left joins keep questions whose ken or examclass has no match; the joined names are
            // then null.
            sql = " select top 100 a.id,a.check,a.question,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score,a.diff " 
                + " from ( ( question_fill a left join t_ken b on a.ken=b.ken_id ) " 
                + " left join T_ExamClass c on a.examclass=c.bh) " 
                + " where  1=1 " + str_1 + "     order by a.id desc";

            System.Data.OleDb.OleDbDataAdapter mycom1 = new System.Data.OleDb.OleDbDataAdapter(sql, MyConn);
            foreach (System.Data.OleDb.OleDbParameter p in filterParams)
            {
                mycom1.SelectCommand.Parameters.Add(p);
            }


            myds.Clear();
            mycom1.Fill(myds, "question_fill");


            // If the current page would start past the last row, the grid moves to the last page.
            // For example, with 25 rows and a PageSize of 10, page index 3 (start 30) becomes (25
            // - 1) / 10 = 2. With no rows it becomes page 0.
            if (DataGrid1.CurrentPageIndex * DataGrid1.PageSize >= myds.Tables["question_fill"].Rows.Count)
                DataGrid1.CurrentPageIndex = myds.Tables["question_fill"].Rows.Count > 0 ? (myds.Tables["question_fill"].Rows.Count - 1) / DataGrid1.PageSize : 0;//跳到当前页
            // The key field lets the delete and edit handlers read the row id from DataKeys.
            DataGrid1.DataKeyField = "id";                          //设置WEB服务器反馈给客户端的key字段

            DataGrid1.DataSource = myds.Tables["question_fill"].DefaultView;
            DataGrid1.DataBind();


            DataGrid1.Height = 0;
            myclass.Dispose();
            MyConn.Dispose();
            myds.Dispose();
            mycom1.Dispose();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.Cookies["fill_key"] != null)
                    key.Text = Request.Cookies["fill_key"].Value;

                _welriLio.Class_welriLio my = new _welriLio.Class_welriLio();
                string mypath = my.GetActiveDB();
                string myconstr = my.Return_Conn(mypath);

                // Unlike the batch import page, these lists are not limited by addren; each gets a
                // blank first item meaning no filter.
                my.combobox(myconstr, "select  bh,name from T_ExamClass where 1=1", examclass);
                examclass.Items.Insert(0, "");

                my.combobox(myconstr, "select rtrim(ken_id) as bh,ken_name as name from t_ken where 1=1 ", ken);
                ken.Items.Insert(0, "");
                my.Dispose();

                // Restores the filters Load_Data saved in cookies before the first query runs.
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


        protected void DataGrid1_EditOpenCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

        }

        /// <summary>
        /// Cells[2] is expected to hold the check state. For a reviewed question the handler writes
        /// an alert and a redirect script, and Response.End stops the request before the delete
        /// runs.
        /// </summary>
        protected void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            string my_state;
            my_state = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
            if (my_state == "已审核")
            {
                Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
                Response.Write("<script language='javascript'>self.location.href='TK_add_fill_select.aspx'</script>");
                Response.End();
            }
            //实现删除某条记录
            string mykey = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            _welriLio.Class_welriLio my = new _welriLio.Class_welriLio();
            string mypath = my.GetActiveDB();
            string myconstr = my.Return_Conn(mypath);

            // The id comes from DataKeys, which Load_Data fills from the id column. The alert and
            // redirect scripts then reload the list.
            my.Execsql(myconstr, "delete from question_fill where id=" + mykey);
            my.Dispose();
            Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            Response.Write("<script language='javascript'>self.location.href='TK_add_fill_select.aspx'</script>");

        }

        protected void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

         
        }
        protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();
        /// <summary>
        /// Handles the Edit_Button command with the same reviewed-state check as delete. It then
        /// redirects to TK_edit_fill.aspx, passing the row id and, as url, the last segment of the
        /// current URL.
        /// </summary>
        protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Edit_Button")
            {
                string my_state;
                my_state = DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString();
                if (my_state == "已审核")
                {
                    Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='TK_add_fill_select.aspx'</script>");
                    Response.End();
                }
                string mykey = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
                string url_name = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
                Response.Redirect("TK_edit_fill.aspx?id=" + mykey + "&url="+url_name+"");

            }

        }



        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Adds a confirm prompt to the first cell of every bound item, header and footer
            // included; cancelling the prompt stops the click.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("TK_add_fill.aspx");
        }

        protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Negative page indexes are ignored. Otherwise the new index is set first, because
            // Load_Data binds using CurrentPageIndex.
            if (e.NewPageIndex >= 0)
            {
                DataGrid1.CurrentPageIndex = e.NewPageIndex;           //设置当前页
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
                string url_name = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
                // Passes the table name question_fill as tx and this page's file name as url to
                // the import page.
                Response.Redirect("DataIn.aspx?tx=question_fill&url="+url_name+"");
        }

        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A filter change reloads the list through the search button's handler.
            Button2_Click(sender, e);
        }
        protected void ken_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button2_Click(sender, e);
        }
    }
}
