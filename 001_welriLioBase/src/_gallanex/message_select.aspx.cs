/*
 * Internal message page: lists messages, marks them read, and sends new ones. Page_Load sets the
 * message type and send button by role, pre-fills the recipient from the bh query parameter, then
 * calls Load_Data. Load_Data first marks the caller's unread messages as read, then binds the grid
 * (every message for a super administrator, otherwise only those addressed to the caller).
 * Button1_Click inserts a message with a parameterized command and reloads. Grid commands either
 * delete a message by id or copy a row's receiver into the recipient box.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using _welriLio;

namespace _gallanex

{
    public class message_select : _welriLio.MyBasePage
    {
        protected HtmlForm form1;
        protected TextBox bh;
        protected HtmlTextArea message;
        protected TextBox message_备用;
        protected DropDownList type;
        protected Button Button1;
        protected Label msg;
        protected DataGrid DataGrid1;

        #region  路径转换
        /// <summary>
        /// Returns str unchanged; the helper object is only created and disposed around it.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio MyClass07soft = new Class_welriLio();
            string mystr = "";
            try
            {
                mystr = str;
            }
            catch
            {
                mystr = "题目读取出现异常，请检查是否包含非法字符！";
            }
            finally
            {
                MyClass07soft.Dispose();
            }
            return (mystr);
        }
        #endregion
        #region  初始化
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                string sql = "";
                Class_welriLio mysoft = new Class_welriLio();
                // A super administrator starts on type index 1 and may change it; every other role
                // is locked to index 0. Ordinary users also lose the send button when setting
                // SET00002 is "0".
                if (mysoft.GetUserType() == "超级管理员")
                {
                    type.SelectedIndex = 1;
                    type.Enabled = true;
                    sql = "";
                }
                else if (mysoft.GetUserType() == "系统管理员")
                {
                    type.SelectedIndex = 0;
                    type.Enabled = false;
                    sql = "";
                }
                else
                {
                    type.SelectedIndex = 0;
                    type.Enabled = false;
                    sql = " and addren='" + Session["admin_name"].ToString().Replace("'", "''") + "'";
                    string mystr = mysoft.GetSysSet("SET00002");
                    if (mystr == "0")
                    {
                        Button1.Enabled = false;
                    }                    
                }

                // A non-blank bh query value pre-fills the recipient and moves focus to the
                // message box.
                if (Request.Params["bh"] != null && Request.Params["bh"].Trim() != "")
                {
                    bh.Text = Request.Params["bh"];
                    message.Focus();
                }
                
                mysoft.Dispose();

                Load_Data();
            }
        }
        #endregion
        #region  读取数据显示
        private void Load_Data()
        {
            string sql = "";

            Class_welriLio mysoft = new Class_welriLio();
            // Marking runs before the query on every load, paging included, so the grid already
            // shows the caller's messages as read.
            mysoft.Execsql(mysoft.Return_Conn(), "update T_message set mark='已读' where mark<>'已读' and bh='" + Session["admin_name"].ToString().Replace("'", "''") + "' ");
            OleDbConnection conn = new OleDbConnection(mysoft.Return_Conn());
            conn.Open();
            DataSet da = new DataSet();
            // The filter compares a.bh to the caller's account name, so non-super roles see only
            // messages addressed to them.
            if (mysoft.GetUserType() == "超级管理员")
            {
                sql += "  order by a.id desc";
            }
            else if (mysoft.GetUserType() == "系统管理员")
            {
                sql += " and  a.bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'   order by a.id desc";
            }
            else
            {
                sql += " and  a.bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'   order by a.id desc";
            }
            string sss = " select  * from T_message a  where 1=1  " + sql;
            OleDbDataAdapter odda = new OleDbDataAdapter(sss, conn);

            da.Clear();
            odda.Fill(da, "T_message");
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = da.Tables["T_message"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;//不足10条取消滚动条
            if (mysoft.GetUserType() == "系统管理员")
            {
            }

            if (mysoft.GetUserType() == "用户")
            {
            }


            mysoft.Dispose();
            conn.Dispose();
            da.Dispose();
            odda.Dispose();
        }
        #endregion

        #region  保存数据
        /// <summary>
        /// Both fields must be non-blank before anything is written; msg explains which one is
        /// missing.
        /// </summary>
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            if (bh.Text.Trim() == "")
            {
                msg.Text = "收件人不能为空！";
                return;
            }
            if (message.Value.ToString().Trim() == "")
            {
                msg.Text = "消息内容不能为空！";
                return;
            }
            Class_welriLio mysoft = new Class_welriLio();
            OleDbConnection conn = new OleDbConnection(mysoft.Return_Conn());
            conn.Open();
            // OleDb binds parameters by position, not by name, so the Add calls must stay in the
            // same order as the VALUES list.
            string sql = "insert into T_message(bh,msg,addren,ip,type) values(@bh,@msg,@addren,@ip,@type)";
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            cmd.Parameters.Add("@bh", OleDbType.VarChar, 20);
            cmd.Parameters["@bh"].Value = bh.Text.Trim();
            cmd.Parameters.Add("@msg", OleDbType.LongVarChar);
            cmd.Parameters["@msg"].Value = message.Value;
            cmd.Parameters.Add("@addren", OleDbType.VarChar, 20);
            cmd.Parameters["@addren"].Value = Session["admin_name"].ToString();
            cmd.Parameters.Add("@ip", OleDbType.VarChar, 50);
            cmd.Parameters["@ip"].Value = Request.ServerVariables["REMOTE_ADDR"].ToString();
            cmd.Parameters.Add("@type", OleDbType.VarChar, 20);
            cmd.Parameters["@type"].Value = type.SelectedValue.ToString();
            try
            {
                cmd.ExecuteNonQuery();
                msg.Text = "发送成功!";
                // The redirect reloads the page, clearing the form and relisting the messages; on
                // failure the exception text is shown in msg instead.
                Response.Redirect("message_select.aspx");
            }
            catch (Exception ex)
            {
                msg.Text = ex.Message.ToString();

            }
            finally
            {
                cmd.Dispose();
                mysoft.Dispose();
                conn.Dispose();
            }

        }
        #endregion

        protected void Button2_Click(object sender, System.EventArgs e)
        {

        }



        #region  操作网格控件事件区

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // 经典删除提示框设置
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
        }
        
        #region  分页处理
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.Load_Data();
        }
        #endregion

        /// <summary>
        /// Negative ItemIndex comes from non-data rows; after the delete the redirect reloads the
        /// list.
        /// </summary>
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();

            Class_welriLio mysoft = new Class_welriLio();
            mysoft.Execsql(mysoft.Return_Conn(), "delete from T_message where id=" + id + "");
            mysoft.Dispose();
            Response.Redirect("message_select.aspx");
        }

        /// <summary>
        /// Cell 8 holds the row's receiver; "Edit_Button" copies it into the recipient box and
        /// focuses the message field to start a new message.
        /// </summary>
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;

            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            string url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
            string receiver = DataGrid1.Items[e.Item.ItemIndex].Cells[8].Text.ToString();
            if (e.CommandName == "Edit_Button")
            {
                //设置编辑状态
                bh.Text = receiver;
                message.Focus();
            }

        }


        #endregion

    }
}
