/*
 * Lets an administrator answer an error report. The first request shows the report text, a default
 * thank-you reply and a configured value. The submit button marks the report reviewed, sends the
 * reply text as a system message, and returns to a caller-supplied local URL.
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

using _welriLio;

namespace gallanex
{
    public partial class Manage_Error_Reply : MyBasePage

    {
       /// <summary>
       /// Fills the form from the T_ErrorList row with the given id. If no row matches, Rows[0]
       /// throws.
       /// </summary>
       private void Load_Data(string id)
        {
            Class_welriLio cs = new Class_welriLio();
            DataSet Myds = new DataSet();
            string viewsql = " select * from T_ErrorList  where id=@id";
            OleDbConnection myconn = new OleDbConnection(cs.Return_Conn());
            myconn.Open();
            OleDbDataAdapter myda = new OleDbDataAdapter(viewsql, myconn);
            myda.SelectCommand.Parameters.AddWithValue("@id", id.ToString());
            Myds.Clear();
            myda.Fill(Myds, "T_ErrorList");

            content.Text = Myds.Tables["T_ErrorList"].Rows[0]["msg"].ToString();
            reply.Text = "您举报的试题已处理，感谢您的支持!";
            // The Integral box shows whatever GetSysSet returns for this key.
            Integral.Text = cs.GetSysSet("TK000029");
            cs.Dispose();
            Myds.Dispose();
            myconn.Dispose();
            myda.Dispose();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A request without an id makes ToString throw on the null value.
                string id = Request["id"].ToString();
                Load_Data(id);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Class_welriLio cs = new Class_welriLio();
            OleDbConnection myconn = new OleDbConnection(cs.Return_Conn());
            myconn.Open();

            long id;
            // TryParse leaves id at 0 for a non-numeric value, so the lookup and update below then
            // target id 0. The parsed number, not the raw text, is what goes into the SQL.
            long.TryParse(Request["id"].ToString(), out id);
            // bh is read before the status update, and that value is passed to sendmsg along with
            // the trimmed reply text.
            string bh = cs.SearchID(cs.Return_Conn(), "select bh from T_ErrorList where id=" + id.ToString());
            cs.Execsql(cs.Return_Conn(), "update T_ErrorList set [check]='已审核' where id=" + id.ToString());
            string msg1 = reply.Text.Trim();
            //发送通知短信
            cs.sendmsg(bh, msg1, "admin", Request.ServerVariables["REMOTE_ADDR"].ToString(), "系统消息");

            try
            {
                msg.Text = "操作成功!";
                // Without a local url the page stays and shows the success text.
                if (IsLocalUrl(Request["url"])) Response.Redirect(Request["url"].ToString());
            }
            catch (Exception ex)
            {
                msg.Text = ex.Message.ToString();
            }
            finally
            {
                cs.Dispose();
                myconn.Dispose();
            }
        }

        /// <summary>
        /// Accepts only relative URLs. Empty values, starts of "//" or "/\" and any backslash start
        /// are refused first, then anything with a scheme fails the relative parse. For example,
        /// "list.aspx?p=2" passes and "//host/x" does not.
        /// </summary>
        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return false;
            Uri parsed;
            return Uri.TryCreate(url, UriKind.Relative, out parsed);
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Cancel returns only to a local url; otherwise the click does nothing.
            if (IsLocalUrl(Request["url"])) Response.Redirect(Request["url"].ToString());
        }
    }
}
