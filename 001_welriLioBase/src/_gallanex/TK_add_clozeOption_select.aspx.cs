/*
 * Lists the options of one cloze question in a paged grid from the active question database. The
 * question is chosen by an optionid kept in session, and the user can delete an option or open it
 * for editing. On the first visit Page_Load stores the url and optionid query values, so later
 * postbacks and Load_Data keep using them. Delete and edit first look up the parent question's
 * status; when GetUserType returns the plain user type and the question is approved, the user is
 * sent back with an alert. Button3 returns to the page saved in the url cookie.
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
    public class TK_add_clozeOption_select : _welriLio.MyBasePage
    {
        protected HtmlForm Form1;
        protected Button Button1;
        protected Button Button3;
        protected DataGrid DataGrid1;

        /// <summary>
        /// Decrypts a stored text for display; any exception from Decrypt becomes a fixed error
        /// message, so the caller always gets a string back.
        /// </summary>
        public string myfun(string str)
        {
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            string st="";
            try
            {
                 st= file.Decrypt(str, "CHANGEME");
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
            // GetActiveDB picks which question database is read; delete and edit make the same
            // call, so all of them act on one database.
            string GetDb = file.GetActiveDB();
            OleDbConnection myconn = new OleDbConnection(file.Return_Conn(GetDb));
            myconn.Open();
            DataSet MyDataSet = new DataSet();

                    String strWhere = "";

                    string _option = Convert.ToString(Session["optionid"]);
                    int optionId;
                    // A missing or non-numeric optionid leaves optionId at 0, so the filter reads
                    // a.optionid= 0; "12" gives a.optionid= 12.
                    int.TryParse(_option, out optionId);
                    strWhere = strWhere + " and a.optionid= "+optionId;

                    // 1=1 lets every filter start with "and"; the newest options come first by id.
                    string select_sql = " select a.id,a.a,a.b,a.c,a.d,a.answer,a.reason,a.addtime,a.score,a.optionid  from question_clozeOption a where  1=1 " + strWhere + "   order by a.id desc";

            OleDbDataAdapter myCommand = new OleDbDataAdapter(select_sql, myconn);
            MyDataSet.Clear();
            myCommand.Fill(MyDataSet, "question_clozeOption");

            // If all rows fit on one page, for example 8 rows with PageSize 10, the page index is
            // reset to 0 so the grid does not ask for a page that no longer exists.
            if ((MyDataSet.Tables["question_clozeOption"].Rows.Count > DataGrid1.PageSize) == false)
                DataGrid1.CurrentPageIndex = 0;
            // DataKeyField makes DataKeys hold each row's id, which the delete and edit handlers
            // read by item index.
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = MyDataSet.Tables["question_clozeOption"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            file.Dispose();
            myconn.Dispose();MyDataSet.Dispose();myCommand.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                if (Request.QueryString["url"] != null)
                {
                    // Saved in a cookie so that Button3 can return there after later postbacks.
                    Response.Cookies["url"].Value = Request.QueryString["url"].ToString();
                }
                if (Request.QueryString["optionid"] != null)
                {
                    // Session keeps the optionid across postbacks, whose requests do not carry the
                    // query string.
                    Session["optionid"] = Request.QueryString["optionid"].ToString();
                }
                               
               
                Load_Data();
            }
        }

        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {
            
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // The row's id comes from DataKeys, which Load_Data fills from the id column.
            string id = (DataGrid1.DataKeys[e.Item.ItemIndex]).ToString();
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            string GetDb = file.GetActiveDB();
            // Finds the approval status of the cloze question that owns this option, through the
            // option's optionid.
            string check = file.SearchID(file.Return_Conn(GetDb), "SELECT [check] from question_cloze where optionid=(select optionid from question_clozeOption where id= " + id + ")");
            string userType = file.GetUserType();
            if (userType == "用户")
            {
                if (check == "已审核")
                {
                    Response.Write("<script language='javascript'>alert('已审核试题不能删除！');</script>");
                    Response.Write("<script language='javascript'>self.location.href='TK_add_clozeOption_select.aspx'</script>");
                    // Response.End stops the request here, so the delete below does not run for a
                    // blocked user.
                    Response.End();
                }
            }
            // Reached by every user type other than the plain one, and by plain users when the
            // question is not approved.
            file.Execsql(file.Return_Conn(GetDb), "delete from question_clozeOption where id=" + id);
            file.Dispose();
            Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            Response.Write("<script language='javascript'>self.location.href='TK_add_clozeOption_select.aspx'</script>");
        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Edit_Button")
            {
                string id = (DataGrid1.DataKeys[e.Item.ItemIndex]).ToString();
                _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
                string GetDb = file.GetActiveDB();
                string check = file.SearchID(file.Return_Conn(GetDb), "SELECT [check] from question_cloze where optionid=(select optionid from question_clozeOption where id= " + id + ")");
                string userType = file.GetUserType();
                file.Dispose();
                if (userType == "用户")
                {
                    if (check == "已审核")
                    {
                        Response.Write("<script language='javascript'>alert('已审核试题不能再修改！');</script>");
                        Response.Write("<script language='javascript'>self.location.href='TK_add_clozeOption_select.aspx'</script>");
                        Response.End();
                    }
                }

                // The last URL segment is this page's file name, passed so that the edit page
                // knows where to return.
                string url = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];
                Response.Redirect("TK_edit_clozeOption.aspx?id=" + id + "&url=" + url);
            }
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Cell 0 holds the delete button; confirm returns false when the user cancels, which
            // stops the postback.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');"); //增加删除确认 button css        
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("TK_add_clozeOption.aspx");
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Negative indexes are ignored and the grid keeps its page.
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
            string backUrl = Request.Cookies["url"].Value.ToString();
            // Only relative targets are followed, and values starting with // or a backslash are
            // refused because browsers read them as a reference to another host; for any other
            // value nothing happens.
            if (Uri.IsWellFormedUriString(backUrl, UriKind.Relative) && !backUrl.StartsWith("//") && !backUrl.StartsWith("\\") && !backUrl.StartsWith("/\\"))
            {
                Response.Redirect(backUrl);
            }
        }

        protected System.Web.UI.WebControls.Button Edit_Button = new System.Web.UI.WebControls.Button();

    }
}
