/*
 * Sets the check state of one T_ExamClass record from a dropdown, then closes the browser window.
 * When the state chosen is '已审核', it also adds points to two members: the record's addren member
 * and the session's admin_name member. Page_Load preselects the dropdown from the State query
 * value on the first request only. Button1_Click reads the record id from the query string, and
 * ExecWithParams runs each positional OleDb update.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace gallanex
{
    /// <summary>
    /// PaperList_Check 的摘要说明。
    /// </summary>
    public partial class ExamPaperList_Check : System.Web.UI.Page
    {

        //加载事件
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置人户代码以初始化页面
            if (!IsPostBack)
            {
                // Request["State"] must be present, or ToString throws. The decoded value is
                // expected to match one of the dropdown's item values.
                DropDownList1.SelectedValue = Server.UrlDecode(Request["State"].ToString());
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            string MyId = Request["id"].ToString();
            int parsedId;
            // A non-numeric id ends the handler before any database work. Only the parsed int, not
            // the raw query text, goes into the SQL below.
            if (!int.TryParse(MyId, out parsedId))
            {
                return;
            }
            string State = DropDownList1.SelectedValue.Trim();

            Class_welriLio myClass = new Class_welriLio();

            string activedb = myClass.GetActiveDB();


            // The state is bound to the single ? placeholder. This update targets the active
            // database, while the member updates below use the default connection from
            // Return_Conn().
            ExecWithParams(myClass.Return_Conn(activedb), "update T_ExamClass set [check]=? where id=" + parsedId.ToString(), State);


            // addren is read from the same row after the update and names the member who receives
            // the publisher points.
            string addren = myClass.SearchID(myClass.Return_Conn(activedb), "select addren from T_ExamClass where id= " + parsedId.ToString());


            string MyIntegral;

            // MyIntegral is the amount from system setting TK000014, added as text to the
            // publisher's Integral.
            MyIntegral = myClass.GetSysSet("TK000014");

            // Points are awarded only for the exact value '已审核'. Any other dropdown value just
            // changes the check column.
            if (State == "已审核")
            {
                //增加发布者积分
                ExecWithParams(myClass.Return_Conn(), "update T_member set Integral=Integral+" + MyIntegral + " where bh=?", addren);



                //增加审核者积分
                string checkerIntegral;

                //审核/刪除考試
                checkerIntegral = myClass.GetSysSet("TK000015");

                //会员积分
                ExecWithParams(myClass.Return_Conn(), "update T_member set Integral=Integral+" + checkerIntegral + " where bh=?", Session["admin_name"].ToString());

            }
            myClass.Dispose();


            // The response closes the window, so no confirmation text is rendered.
            Response.Write("<script language=javascript>window.close();</SCRIPT>");


        }

        /// <summary>
        /// Binds values in order to the ? placeholders, because OleDb matches parameters by
        /// position and not by the "?" name. Each call opens its own connection, and the using
        /// blocks close it.
        /// </summary>
        private void ExecWithParams(string connString, string sql, params object[] values)
        {
            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString))
            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, conn))
            {
                foreach (object value in values)
                {
                    cmd.Parameters.AddWithValue("?", value);
                }
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

    }
}
