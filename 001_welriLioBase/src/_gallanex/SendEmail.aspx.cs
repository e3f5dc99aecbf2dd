/*
 * Sends a queued mailing in batches. The first load reads the subject, body and two recipient
 * flags from Session, then processes at most two rows of T_SendEmailList. For each row it fills in
 * the placeholders, sends to the row's address and/or its QQ mailbox as the flags choose, and
 * deletes the row. The log is carried across requests in Session["log"], and once the queue is
 * empty the page writes that log out and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using _welriLio;
using System.Data.OleDb;
namespace _gallanex
{
    public class SendEmail : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label1;
        protected TextBox subject;
        protected TextBox body;
        protected CheckBox cb1;
        protected CheckBox cb2;
        protected Label msg;
        protected TextBox log;
        protected Button Button1;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
                Load_Email();
            }
        }

        #region 载入数据
        private void Load_Data()
        {
            try
            {
                // The empty catch means a missing session key stops the remaining assignments;
                // with no subject, Load_Email then just shows the empty-subject prompt.
                subject.Text = Session["subject"].ToString();
                body.Text = Session["body"].ToString();
                cb1.Checked = Convert.ToBoolean(Session["UserEmail"].ToString());
                cb2.Checked = Convert.ToBoolean(Session["QQEmail"].ToString());
            }
            catch
            { }
        }
        #endregion
        #region 载入EMAIL
        private void Load_Email()
        {
            if (subject.Text.Trim() == "")
            {
                msg.Text = "提示：邮件主题不能为空!";
            }
            else if (body.Text.Trim() == "")
            {
                msg.Text = "提示：邮件内容不能为空!";
            }
            else
            {
                Class_welriLio cla = new Class_welriLio();
                OleDbConnection myConn = new OleDbConnection(cla.Return_Conn());
                myConn.Open();
                // The count is taken before this batch is deleted; with 5 queued, the label shows
                // 5 while this request handles 2.
                Label1.Text="还有"+cla.SearchID(cla.Return_Conn(),"select count(*) from T_SendEmailList")+"条未发送...";
                DataSet DS = new DataSet();

            // Only two rows are handled per request, and there is no ORDER BY, so which two is
            // left to the database.
            string SqlStr = " select top 2 bh,name,pwd,email,qq from  T_SendEmailList";
            OleDbDataAdapter DataCommand = new OleDbDataAdapter(SqlStr, myConn);
            DS.Clear();
                DataCommand.Fill(DS, "T_SendEmailList");
                if (DS.Tables["T_SendEmailList"].Rows.Count > 0)
                {

                    for (int i = 0; i < DS.Tables["T_SendEmailList"].Rows.Count; i++)
                    {
                        string bh = DS.Tables["T_SendEmailList"].Rows[i]["bh"].ToString();
                        string name = DS.Tables["T_SendEmailList"].Rows[i]["name"].ToString();
                        string pwd = DS.Tables["T_SendEmailList"].Rows[i]["pwd"].ToString();
                        // The stored password is decrypted with a fixed key so the [密码]
                        // placeholder receives readable text.
                        pwd = cla.Decrypt(pwd, "YOURKEY2");
                        string UserEmail = DS.Tables["T_SendEmailList"].Rows[i]["email"].ToString();
                        string QQEmail = DS.Tables["T_SendEmailList"].Rows[i]["qq"].ToString().Trim() + "@qq.com";
                        string bd = body.Text.Trim();
                        // Placeholders are replaced in a fresh copy of the body for each
                        // recipient, so one row's values never leak into the next mail.
                        bd = bd.Replace("[昵称]", name); bd = bd.Replace("[账号]", bh); bd = bd.Replace("[密码]", pwd);

                        if (cb1.Checked == true)
                        {
                            // cla.SendEmail reports success by returning "ok"; any other return
                            // value is logged as a failure.
                            if (cla.SendEmail(UserEmail, subject.Text.Trim(), bd) == "ok") { log.Text = log.Text + "\n第" + (i + 1).ToString() + "封邮件，成功发送到：" + UserEmail; }
                            else { log.Text = log.Text + "\n第" + (i + 1).ToString() + "封邮件，未能发送到：" + UserEmail; }
                        }
                        if (cb2.Checked == true)
                        {
                            if (cla.SendEmail(QQEmail, subject.Text.Trim(), bd) == "ok") { log.Text = log.Text + "\n第" + (i + 1).ToString() + "封邮件，成功发送到：" + QQEmail; }
                            else { log.Text = log.Text + "\n第" + (i + 1).ToString() + "封邮件，未能发送到：" + QQEmail; }
                        }
                        // Session["log"] accumulates the log across requests, because the log text
                        // box starts empty on each new GET.
                        Session["log"] = Session["log"] + log.Text.Trim();
                        // The row is deleted whether or not sending succeeded, so failed addresses
                        // are not retried; quotes in bh are doubled to keep the literal intact.
                        cla.Execsql(cla.Return_Conn(), "delete from T_SendEmailList where bh='" + bh.Replace("'", "''") + "'");

                    }


                }
                else {
                    // Newlines become <br> so the log reads as lines in HTML, and Response.End
                    // stops the page so nothing else is rendered after it.
                    string log_value = "邮件发送完毕!\n发送日志：\n" + Session["log"];
                    log_value = log_value.Replace("\n", "<br>");
                    Response.Write(log_value);
                    Response.End(); }
                cla.Dispose();
                myConn.Dispose();
                DS.Dispose();
                DataCommand.Dispose();
            }
        }
        #endregion
        /// <summary>
        /// Returns to the member selection page.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("Reg_Select.aspx");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Does the same as Button1_Click and returns to the member selection page.
            Response.Redirect("Reg_Select.aspx");
        }
    }
}
