/*
 * Lists single-choice questions from question_single for review, filtered by check state, exam
 * class and an id comparison. Reviewers can approve, return, edit or delete a question. Load_Data
 * saves the filters to cookies, joins the knowledge-point and exam-class names, and binds
 * DataGrid1. Page_Load restores those cookies and fills the exam-class list before the first load.
 * Approve and return both go through check_state, which updates the row, adds points on approval,
 * emails the author when an address exists, and reloads the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using _welriLio; 
using System.Data.OleDb; 

namespace _gallanex
{
    public partial class TK_check_single : MyBasePage
    {
        /// <summary>
        /// Returns the text decrypted with a fixed key string, or a fixed warning message if
        /// Decrypt throws anything.
        /// </summary>
        public string myfun(string str)
        {
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
            string strr = "";
            try
            {
                strr =cl.Decrypt(str, "CHANGEME");
            }
            catch
            {
                strr ="题目读取出现异常，请检查是否包含非法字符！";
  
            }
            finally
            {
                cl.Dispose();
            }
            return strr;
        }
        private void Load_Data()
        {

            string mytxt = "";
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
            // Question tables are read through the connection for the database GetActiveDB names.
            // The member updates in check_state use the default Return_Conn() instead.
            string DB = cl.GetActiveDB();
            OleDbConnection MyCon = new OleDbConnection(cl.Return_Conn(DB));
            MyCon.Open();
            DataSet ds = new DataSet();

            // The current filters are written to cookies so that Page_Load can restore them on the
            // next first request.
            Response.Cookies["_key"].Value = Server.UrlEncode(key.Text);
            Response.Cookies["DDList1"].Value = Server.UrlEncode(DDList1.SelectedValue);
            Response.Cookies["examclass"].Value = Server.UrlEncode(examclass.SelectedValue);
            // Index 0 of each dropdown means no filter.
            if (DDList1.SelectedIndex > 0)
            {
                mytxt = mytxt + " and a.check like '%" + DDList1.SelectedValue.Trim().ToString() + "%'";
            }
            if (examclass.SelectedIndex > 0)
            {
                mytxt = mytxt + " and a.examclass like '%" + examclass.SelectedValue.Trim().ToString() + "%'";
            }

            long keyId;
            // The id filter applies only when the key parses as a long. The operator is taken from
            // SearchType's item text, so ">" with 100 appends " and a.id > 100".
            if (key.Text.Trim() != "" && long.TryParse(key.Text.Trim(), out keyId))
            {
                mytxt = mytxt + " and a.id " + SearchType.SelectedItem.Text.Trim() + " " + keyId + "";
            }
            // A super administrator sees every row, newest first. A system administrator sees only
            // rows that are not yet approved and not added by themselves, in random order through
            // Rnd(a.id). Any other user type gets no order clause.
            if (cl.GetUserType() == "超级管理员")
            {
                mytxt += "  order by a.id desc";
            }
            else if (cl.GetUserType() == "系统管理员")
            {
                mytxt = mytxt + " and a.check<>'已审核' and a.addren<>'" + Session["admin_name"].ToString().Replace("'", "''") + "'   order by Rnd(a.id)";
            }
            string ls_sql = "";
            ls_sql = " select  a.id,a.check,a.question,a.a,a.b,a.c,a.d,a.answer,a.ken,a.reason,b.ken_name,a.addren,a.addtime,c.name as examclassname,a.score  from ( ( question_single a left join t_ken b on a.ken=b.ken_id )  left join T_ExamClass c on a.examclass=c.bh)  where 1=1  " + mytxt + "";

            OleDbDataAdapter MyCom = new OleDbDataAdapter(ls_sql, MyCon);

            ds.Clear();
            MyCom.Fill(ds, "question_single");
            DataGrid1.DataKeyField = "id";
            DataGrid1.DataSource = ds.Tables["question_single"].DefaultView;
            DataGrid1.DataBind();
            DataGrid1.Height = 0; //设置高度可拖动条，0则自动适应大小

            if (cl.GetUserType() == "系统管理员")
            {
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[1].Visible = false;
            }


            cl.Dispose();
            MyCon.Dispose();
            ds.Dispose();
            MyCom.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.Cookies["_key"] != null) key.Text = Server.UrlDecode(Request.Cookies["_key"].Value);
                if (Request.Cookies["DDList1"] != null) DDList1.SelectedValue = Server.UrlDecode(Request.Cookies["DDList1"].Value);

                _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
                string DB = cl.GetActiveDB();

                cl.combobox(cl.Return_Conn(DB), "select  bh,name from T_ExamClass where 1=1", examclass);
                // The blank first entry makes index 0 the "no exam-class filter" choice that
                // Load_Data checks.
                examclass.Items.Insert(0, "");
                cl.Dispose();

                if (Request.Cookies["examclass"] != null)
                {
                    examclass.SelectedValue = Request.Cookies["examclass"].Value.ToString();
                }

                Load_Data();
            }
        }
        protected void DataGrid1_EditOpenCommand(object source, DataGridCommandEventArgs e)
        {
             
           
        }
        protected void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // Header and footer items have a negative ItemIndex and have no data key.
            if (e.Item.ItemIndex < 0) return;

            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
            string DB = cl.GetActiveDB();
            cl.Execsql(cl.Return_Conn(DB), "delete from question_single where id=" + id);
            cl.Dispose();

            // The page reloads itself by script, so the grid is rebuilt without the deleted row.
            Response.Write("<script language='javascript'>self.location.href='TK_check_single.aspx'</script>");
        }
        protected void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {

             
        }
        /// <summary>
        /// Reads the author and the question text from cells 16 and 12 of the clicked row, so these
        /// indexes must match the grid's column layout.
        /// </summary>
        private void check_state(string State,string id,int rowindex)
        {
            _welriLio.Class_welriLio cl = new _welriLio.Class_welriLio();
            string DB = cl.GetActiveDB();
            cl.Execsql(cl.Return_Conn(DB), "update question_single set [check]='"+State+"' where id=" + id);

            //开始添加添加奖励机制
            string addren = DataGrid1.Items[rowindex].Cells[16].Text.ToString();
            string qu = DataGrid1.Items[rowindex].Cells[12].Text.Trim();
            string Integral = "";
            // The reward depends on the length of the displayed question: more than 10 characters
            // uses TK000001, and anything shorter uses TK000002. A 12-character question therefore
            // earns the TK000001 amount.
            if (qu.Length>10)
            {
                Integral = cl.GetSysSet("TK000001");
            }
            else
            {
                Integral = cl.GetSysSet("TK000002");
            }
            // Only approval gives points, both to the author and to the session reviewer as set by
            // TK000013. A returned question only triggers the email.
            if (State == "已审核")
            {
                cl.Execsql(cl.Return_Conn(), "update T_member set Integral=Integral+" + Integral + " where bh='" + addren.Replace("'", "''") + "'");
                //审核时判断是否也需要增加
                string IntegralCheck = cl.GetSysSet("TK000013");
                cl.Execsql(cl.Return_Conn(), "update T_member set Integral=Integral+" + IntegralCheck + " where bh='" + Session["admin_name"].ToString().Replace("'", "''") + "'");
            }
            //以下改为邮件推动
            string e_add;
            e_add = cl.SearchID(cl.Return_Conn(), "select email from T_member where bh='" + addren.Replace("'", "''") + "'");
            // No email is sent when the stored address lookup is empty.
            if (e_add != "")
            {
                string strBody;
                strBody = "尊敬的" + addren + "：\n　　你好！\n　　你的试题" + State + "！（试题编号：" + id + "，审批人：" + Session["admin_name"].ToString() + "）\n";
                strBody = strBody + "　　" + cl.GetSysSet("TK010001");
                cl.SendEmail(e_add, addren + "你好！你的试题" + State + "！", strBody);
            }
            
            cl.Dispose(); Response.Write("<script language='javascript'>self.location.href='TK_check_single.aspx'</script>");
        }
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.Item.ItemIndex < 0) return;
            string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
            // Edit passes the last URL segment, for example TK_check_single.aspx, as the url query
            // value.
            if (e.CommandName == "Edit_Button")
            {
                string CurrentURL = HttpContext.Current.Request.Url.Segments[HttpContext.Current.Request.Url.Segments.Length - 1];  
                Response.Redirect("TK_edit_single.aspx?id="+id+"&url="+CurrentURL); 
            }
            if (e.CommandName == "check_ok_Button")
            {
                check_state("已审核", id,e.Item.ItemIndex);
            }
            if (e.CommandName == "check_no_Button")
            {
                check_state("审核退回", id, e.Item.ItemIndex);
            }


        }


        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
 
            // Cell 0 asks for confirmation in the browser before the delete postback is sent.
            e.Item.Cells[0].Attributes.Add("onclick", "return confirm('确定要删除吗？');");
 
        }
        
        protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            Load_Data();
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Load_Data();
        }
        protected void DDList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load_Data();
        }
        protected void examclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An exam-class change simply repeats the search.
            Button2_Click(sender, e);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Reset selects DDList1 item 1, clears the id key, and clears the exam-class selection
            // with -1 before reloading.
            DDList1.SelectedIndex = 1;
            key.Text = "";
            examclass.SelectedIndex = -1;
            Load_Data();
        }
}
}
