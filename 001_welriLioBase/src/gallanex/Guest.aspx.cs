/*
 * Shows guestbook messages from t_guest in DataGrid1 and lets the signed-in user post a new one;
 * the grid also offers delete, paging and reply. Load_Data runs the query, binds the grid and
 * hides columns by user type. Page_Load calls it on the first GET, and the paging handler calls it
 * again after moving the page index. Posting, deleting and replying each leave the page by a
 * redirect or a script redirect, so the list is rebuilt by the next first-view load.
 * Session["admin_name"] is read with ToString, so it must be set for ordinary users and for
 * posting.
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

namespace gallanex
{
    public class Guest : _welriLio.MyBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox title;
        protected System.Web.UI.WebControls.TextBox content;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        /// <summary>
        /// Returns str as given. The helper object is created only to be disposed in finally, and
        /// the catch text becomes the result only if something in the try throws.
        /// </summary>
        public string myfun(string str)
        {
            
            string str1 = "";
            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
            try
            {
                str1 = str;
            }
            catch
            {
                str1 = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                Class1.Dispose();
            }


            return str1;
        }
        /// <summary>
        /// The grid is bound only on the first GET. On postbacks it keeps its rows from view state
        /// until a handler reloads it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                String s = "";

                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();

                if (Class1.GetUserType() == "超级管理员")
                {
                    s = "";
                }
                else if (Class1.GetUserType() == "系统管理员")
                {
                    s = "";
                }
                else
                {
                    // Single quotes are doubled so that a name such as a'b stays inside the SQL
                    // string literal as a'b.
                    s = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                }

                Class1.Dispose();

                Load_Data();
            }
        }
        /// <summary>
        /// Builds the query by appending a fragment to a fixed "where 1=1" base, so each branch can
        /// either start with " and" or go straight to order by. Super and system administrators get
        /// every row, newest first. Any other user type gets only rows whose addren equals the
        /// session name, oldest first.
        /// </summary>
        private void Load_Data()
        {
            String sqlstr = "";
            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
            System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(Class1.Return_Conn());
            MyConnection.Open();

            DataSet Mydataset = new DataSet();

            if (Class1.GetUserType() == "超级管理员")
            {
                sqlstr = sqlstr + "  order by a.id desc";
            }
            else if (Class1.GetUserType() == "系统管理员")
            {
                sqlstr = sqlstr + "   order by a.id desc";
            }
            else
            {
                sqlstr = sqlstr + " and  a.addren=@addren   order by a.id";
            }

            String SqlStr = "";
            SqlStr = " select  * from t_guest a  where 1=1  " + sqlstr;

            System.Data.OleDb.OleDbDataAdapter MyAdapter = new System.Data.OleDb.OleDbDataAdapter(SqlStr, MyConnection);
            // The parameter is added only when the fragment contains the @addren placeholder.
            // OleDb binds parameters by position, so this single placeholder takes this single
            // value.
            if (sqlstr.IndexOf("@addren") >= 0)
            {
                MyAdapter.SelectCommand.Parameters.Add("@addren", System.Data.OleDb.OleDbType.VarChar, 20).Value = Session["admin_name"].ToString();
            }
            Mydataset.Clear();
            //激活连接
            MyAdapter.Fill(Mydataset, "t_guest");

            // Keying the grid on id lets the delete and reply handlers read a row's id from
            // DataKeys by its item index.
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = Mydataset.Tables["t_guest"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            //删除按钮
            if (Class1.GetUserType() == "系统管理员")
            {
                // Column indexes follow the column order declared in the page markup. The
                // system-administrator view hides column 0, the column that ItemDataBound links to
                // the delete confirmation.
                DataGrid1.Columns[0].Visible = false;
            }
            //回复按钮
            if (Class1.GetUserType() == "用户")
            {
                // Plain users lose columns 0 to 3, 9 and 10. Reordering the grid's columns in
                // markup means these indexes must change with it.
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[1].Visible = false;
                DataGrid1.Columns[2].Visible = false;
                DataGrid1.Columns[3].Visible = false;
                DataGrid1.Columns[9].Visible = false;
                DataGrid1.Columns[10].Visible = false;
            }



            Class1.Dispose();
            MyConnection.Dispose();
            Mydataset.Dispose();
            MyAdapter.Dispose();

        }
        /// <summary>
        /// Rejects a title or content that is empty after trimming. Otherwise it inserts the
        /// message with the poster's session name and the client address from REMOTE_ADDR. On
        /// success the redirect reloads Guest.aspx so the new message shows. On a database error
        /// the exception text is shown in msg instead.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (title.Text.Trim() == "")
            {
                msg.Text = "标题不能为空！";
            }
            else if (content.Text.Trim() == "")
            {
                msg.Text = "内容不能为空！";
            }
            else
            {
                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
                System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(Class1.Return_Conn());
                MyConnection.Open();
                String SqlStr = "";


                // The parameters below are added in the same order as the placeholders here,
                // because OleDb matches them by position, not by name.
                SqlStr = "insert into t_guest(title,content,addren,ip) values(@title,@content,@addren,@ip)";
                System.Data.OleDb.OleDbCommand comd = new System.Data.OleDb.OleDbCommand(SqlStr, MyConnection);
                //添加参数
                comd.Parameters.Add("@title", System.Data.OleDb.OleDbType.VarChar, 200);
                comd.Parameters["@title"].Value = title.Text.Trim();

                // Content is sent as LongVarChar with no size, while the title is capped at 200
                // characters.
                comd.Parameters.Add("@content", System.Data.OleDb.OleDbType.LongVarChar);
                comd.Parameters["@content"].Value = content.Text.Trim();

                comd.Parameters.Add("@addren", System.Data.OleDb.OleDbType.VarChar, 20);
                comd.Parameters["@addren"].Value = Session["admin_name"].ToString();

                comd.Parameters.Add("@ip", System.Data.OleDb.OleDbType.VarChar, 50);
                comd.Parameters["@ip"].Value = Request.ServerVariables["REMOTE_ADDR"].ToString();

                try
                {
                    comd.ExecuteNonQuery();
                    msg.Text = "保存成功!";
                    Response.Redirect("Guest.aspx");
                }
                catch (Exception ex)
                {
                    msg.Text = ex.Message.ToString();
                }
                finally
                {
                    comd.Dispose();
                    Class1.Dispose();

                    MyConnection.Dispose();
                }

            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Puts a browser confirm on cell 0 of each bound item, so the delete postback is sent only
        /// if the user accepts the prompt.
        /// </summary>
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }
        //分页
        protected void DataGrid1_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
        {
            // The new index must be set before the reload, because Load_Data binds against
            // CurrentPageIndex.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
        }
        //删除按钮
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // Header, footer and pager items have ItemIndex -1, so commands raised from them are
            // ignored.
            if (e.Item.ItemIndex < 0) return;
            string strpid = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
            //删除留言
            Class1.Execsql(Class1.Return_Conn(), "delete from t_guest where id=" + strpid);
            Class1.Dispose();

            // The script makes the browser reload the page, so the grid is rebuilt from the table
            // without the deleted row.
            Response.Write("<script language='javascript'>self.location.href='Guest.aspx'</script>");



        }
        //回复按钮
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;
            String guid = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            // Keeps only the last path segment. For example, /app/Guest.aspx gives Guest.aspx,
            // which the reply page receives so it can come back here.
            String url = System.Web.HttpContext.Current.Request.Url.Segments[(System.Web.HttpContext.Current.Request.Url.Segments.Length) - 1];


            //回复
            if (e.CommandName == "Edit_Button")
            {
                // The reply page gets the message id and the return page name in the query string.
                Response.Redirect("Guest_reply.aspx?id=" + guid + "&url=" + url);
            }




        }
    }
}
