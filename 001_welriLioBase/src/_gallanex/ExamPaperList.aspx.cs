/*
 * Runs the exam-paper list over T_ExamClass: search by name, paging, editing, review dialogs and
 * deletion, through a DataGrid whose Cells[1] holds the review status and Cells[2] the paper code.
 * Load_Data builds the filtered query, stores the search text in a cookie and rebinds the grid,
 * and every first load, search and page change goes through it. Row commands and the checkbox
 * buttons read the grid rows and refuse edits or deletes of rows marked "已审核" unless the user type
 * is "超级管理员". They answer by redirecting or by writing script that reloads ExamPaperList.aspx.
 * Deleting a single row also clears that paper's rows from the question tables.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace _gallanex
{
    public class ExamPaperList : System.Web.UI.Page
    {
        protected HtmlForm Form1;
        protected TextBox key;
        protected Button Button2;
        protected Label msg;
        protected Button Button1;
        protected Button Button6;
        protected Button Button4;
        protected Button Button7;
        protected Button Button5;
        protected Button Button3;
        protected DataGrid DataGrid1;
        protected Button Edit_Button = new Button();

        private static string JsString(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in s ?? "")
            {
                if (ch == '\\' || ch == '\'' || ch == '"' || ch == '<' || ch == '>' || ch == '&' || ch < ' ')
                    sb.Append("\\u").Append(((int)ch).ToString("x4"));
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Passes str and a fixed key to Class_welriLio.Decrypt, disposes the helper and returns
        /// the decrypted text.
        /// </summary>
        public string myfun(string str)
        {
            Class_welriLio c = new Class_welriLio();
            string plain = c.Decrypt(str, "KEY-PH01");
            c.Dispose();
            return plain;
        }
        private void Load_Data()
        {
            Class_welriLio c = new Class_welriLio();
            string dbname = c.GetActiveDB();
          
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(c.Return_Conn(dbname));
            conn.Open();
            System.Data.DataSet ds = new System.Data.DataSet();
           
            // Saving the search text in the _key cookie lets Page_Load put it back into the box on
            // a later first visit.
            Response.Cookies["_key"].Value = key.Text;

            string sqlWhere = "";
            bool hasKey = key.Text.Trim() != "";
            // Users of type "用户" see only rows whose addren equals their Session admin_name; other
            // user types see every row.
            bool isUser = c.GetUserType() == "用户";
            // OleDb placeholders are positional, so these clauses and the parameter additions
            // below must keep one order: name first, then addren.
            if (hasKey) { sqlWhere += " and [name] like ?"; }
            if (isUser) { sqlWhere += " and addren=?"; }

            String strcom = " select * from T_ExamClass  where  1=1  "+ sqlWhere + "  order by id desc";
            System.Data.OleDb.OleDbDataAdapter odda = new System.Data.OleDb.OleDbDataAdapter(strcom, conn);
            // The key is wrapped in % wildcards, so a search for "math" matches any name that
            // contains it.
            if (hasKey) { odda.SelectCommand.Parameters.AddWithValue("@name", "%" + key.Text + "%"); }
            if (isUser) { odda.SelectCommand.Parameters.AddWithValue("@addren", Convert.ToString(Session["admin_name"])); }
            ds.Clear();
            odda.Fill(ds, "T_ExamClass");

            // Falls back to the first page when all rows fit on one page or the current page would
            // start past the last row; e.g. with PageSize 10 and 15 rows after a narrower search,
            // page index 2 starts at row 20 and is reset to 0.
            if (ds.Tables["T_ExamClass"].Rows.Count <= DataGrid1.PageSize || DataGrid1.CurrentPageIndex * DataGrid1.PageSize >= ds.Tables["T_ExamClass"].Rows.Count)
                DataGrid1.CurrentPageIndex = 0;

            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = ds.Tables["T_ExamClass"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0;
            // "用户" users also lose Button7, the batch review button.
            if (c.GetUserType() == "用户")
            {
                Button7.Visible = false;


            }
            c.Dispose();
            conn.Dispose();
            ds.Dispose();
            odda.Dispose();
            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.Cookies["_key"] != null) key.Text = Request.Cookies["_key"].Value;
                Load_Data();
            }
        }

        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {
        }
        /// <summary>
        /// Writes a script that opens ExamPaperList_Check.aspx as a modal dialog with the row id
        /// and state; showModalDialog blocks, so the reload to document.URL runs only after the
        /// dialog closes.
        /// </summary>
        private void check_state(String  State ,String id)
        {
           Response.Write("<SCRIPT language='javascript'> window.showModalDialog('ExamPaperList_Check.aspx?id=" + id + "&State="+State+"','help','dialogWidth:360px;dialogHeight:250px;status:no;help:no;scroll:no;');window.location.href=document.URL; </SCRIPT>");
        }

        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {  
            

            String  va1 =DataGrid1.Items[e.Item.ItemIndex].Cells[1].Text.ToString();//审核
            String  va5 =DataGrid1.Items[e.Item.ItemIndex].Cells[2].Text.ToString().Replace("'", "''");//编号
            
            String va0 =DataGrid1.DataKeys[e.Item.ItemIndex].ToString(); //id
             
             
            //删除试卷，同时删除题库的资料
            Class_welriLio  ClassConn=new Class_welriLio();
            // Response.End stops the request here, so a reviewed paper is not deleted for a
            // non-super user; the browser only gets the alert and the redirect.
            if (va1 == "已审核" && ClassConn.GetUserType() != "超级管理员") { ClassConn.Dispose();  Response.Write("<script language='javascript'>alert('已审核 不能删除！');</script>");Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");Response.End(); }
            String DbName = ClassConn.GetActiveDB();
           


                // The grid key va0 drives the T_ExamClass and T_Style deletes, while the paper
                // code va5 drives the question tables.
                ClassConn.Execsql(ClassConn.Return_Conn(DbName),"delete from T_ExamClass where id="+va0);
                ClassConn.Execsql(ClassConn.Return_Conn(DbName), "delete from T_Style where Class=" + va0);

                ClassConn.Execsql(ClassConn.Return_Conn(DbName),"delete from question_TrueFalse where examclass='"+va5+"'");
                ClassConn.Execsql(ClassConn.Return_Conn(DbName),"delete from question_single where examclass='"+va5+"'");
                ClassConn.Execsql(ClassConn.Return_Conn(DbName),"delete from question_simple where examclass='"+va5+"'");
                ClassConn.Execsql(ClassConn.Return_Conn(DbName),"delete from question_multi where examclass='"+va5+"'");
                ClassConn.Execsql(ClassConn.Return_Conn(DbName),"delete from question_fill where examclass='"+va5+"'");

                // Option rows are deleted before their parent rows because the subquery finds them
                // through question_Read; removing question_Read first would leave these options
                // unmatched. Cloze options below follow the same order.
                ClassConn.Execsql(ClassConn.Return_Conn(DbName), "delete from question_ReadOption where optionid in (select optionid from question_Read where examclass='" + va5 + "')");
                ClassConn.Execsql(ClassConn.Return_Conn(DbName), "delete from question_Read where examclass='" + va5 + "'");

                ClassConn.Execsql(ClassConn.Return_Conn(DbName), "delete from question_clozeOption where optionid in (select optionid from question_cloze where examclass='" + va5 + "')");
                ClassConn.Execsql(ClassConn.Return_Conn(DbName), "delete from question_cloze where examclass='" + va5 + "'");
             ClassConn.Dispose();
            Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
        }

        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
        }

    
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {

            // Header, footer and pager items have a negative ItemIndex and no data key, so they
            // are ignored.
            if (e.Item.ItemIndex < 0)
                return;
            String va0 = DataGrid1.DataKeys[e.Item.ItemIndex].ToString(); //id
            String Va1 = DataGrid1.Items[e.Item.ItemIndex].Cells[1].Text.ToString();//审核
            // Takes the last URL segment, e.g. ExamPaperList.aspx, and passes it to the edit page
            // as url.
            String url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
            if (e.CommandName == "Edit_Button")
            {
                Class_welriLio  ClassConn=new Class_welriLio();
                // The same review lock as in deletion: Response.End keeps a non-super user from
                // reaching the redirect to the edit page.
                if (Va1 == "已审核" && ClassConn.GetUserType() != "超级管理员") { ClassConn.Dispose();Response.Write("<script language='javascript'>alert('已审核不能再修改！');</script>"); Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>"); Response.End(); }

                ClassConn.Dispose();
                Response.Redirect("ExamPaperEdit.aspx?id=" + va0  + "&url="+url);
            }
            // Review runs through check_state with the URL-encoded current status.
            if (e.CommandName == "check_ok_Button")
            { 
                //审核开始
                check_state(Server.UrlEncode(Va1), va0);
            }
          
           
           
        }

        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            Response.Redirect("ExamPaperAdd.aspx");
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // A negative page index is ignored, and the grid keeps its current page.
            if (e.NewPageIndex < 0) 
                return;

            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
            
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Search button: reruns the query with the current key text, which also refreshes the
            // cookie.
            Load_Data();
        }

        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            Response.Redirect("ExamPaperList_State.aspx");
        }

        /// <summary>
        /// Deletes each checked row by its trimmed paper code, skipping reviewed rows for non-super
        /// users with an alert that names the code. Only T_ExamClass rows are removed here, and the
        /// page then reloads.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            //获取选中的项
            CheckBox cn;
            ArrayList tt = new ArrayList();
            Class_welriLio ClassConn = new Class_welriLio();
            String DbInst = ClassConn.GetActiveDB(),str_state,str_bh,str_value;
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    str_state = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[1].Text.ToString();
                    str_bh = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[2].Text.ToString().Trim();//编号
                    str_value = cn.Text;

                     
                    if (str_state == "已审核" && ClassConn.GetUserType() != "超级管理员")
                    {
                        Response.Write("<script language='javascript'>alert('编号：" + JsString(str_bh) + " 已审核 不能删除！');</script>");
                        continue;
                    }
                    ClassConn.Execsql(ClassConn.Return_Conn(DbInst), "delete from T_ExamClass where bh='" + str_bh.Replace("'", "''") + "'");
                }

            }
            ClassConn.Dispose();
            Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>");
            
                 
        }

        /// <summary>
        /// Opens ExamPaperStyle.aspx for the first checked row: Response.Redirect ends the
        /// response, so later checked rows are never reached, and with no row checked nothing
        /// happens.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {

            //获取选中的项
            CheckBox cn;
            string url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    String str_state = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[1].Text.ToString();
                    String str_bh = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[2].Text.ToString();
                    String str_value = cn.Text;

                    
                    

                    Response.Redirect("ExamPaperStyle.aspx?bh=" + str_bh );
                    
                }

            }
          
                 
        }

        /// <summary>
        /// Sends the first checked row to the edit page, using the checkbox Text as the id; a
        /// reviewed row blocks a non-super user through Response.End.
        /// </summary>
        protected void Button6_Click(object sender, EventArgs e)
        {
            //获取选中的项
            CheckBox cn;

           
            string url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    String str_state = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[1].Text.ToString();
                    String str_bh = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[2].Text.ToString();
                    String str_value = cn.Text;
                    Class_welriLio ClassConn = new Class_welriLio();
                    string ClassAdmin = ClassConn.GetUserType();
                    ClassConn.Dispose();

                    if (str_state == "已审核" && ClassAdmin != "超级管理员") { Response.Write("<script language='javascript'>alert('编号：" + JsString(str_bh) + " 已审核 不能再修改！');</script>"); Response.Write("<script language='javascript'>self.location.href='ExamPaperList.aspx'</script>"); Response.End(); }



                    Response.Redirect("ExamPaperEdit.aspx?id=" + str_value +"&url="+url);

                }

            }
         }

        /// <summary>
        /// Writes one review-dialog script for each checked row, passing the checkbox Text as the
        /// id and the URL-encoded status.
        /// </summary>
        protected void Button7_Click(object sender, EventArgs e)
        {
            //获取选中的项
            CheckBox cn;


            string url = System.Web.HttpContext.Current.Request.Url.Segments[System.Web.HttpContext.Current.Request.Url.Segments.Length - 1];
            foreach (DataGridItem checkBoxItem in this.DataGrid1.Items)
            {
                cn = checkBoxItem.FindControl("chkid") as CheckBox;
                if (cn.Checked)
                {
                    String str_state = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[1].Text.ToString();
                    String str_bh = DataGrid1.Items[checkBoxItem.ItemIndex].Cells[2].Text.ToString();
                    String str_value = cn.Text;

                    check_state(Server.UrlEncode(str_state), str_value);
                }

            }
        }
     }
}
