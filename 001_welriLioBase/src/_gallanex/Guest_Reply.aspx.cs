/*
 * Loads one guestbook row picked by the id request value into the content and reply boxes on first
 * load. On save it writes both texts back, together with the reply time and the session's admin
 * name, then redirects to the url request value. The load and the save both key the row by the
 * same id value read from the request.
 */
namespace _gallanex
{
    using _welriLio;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Guest_Reply : MyBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox content;
        protected TextBox reply;
        protected Label msg;
        protected Button Button1;
        protected Button Button2;

        /// <summary>
        /// Reads the t_guest row whose id equals the given value and copies its content and reply
        /// columns into the text boxes. The id is bound as a 20-character VarChar parameter, not
        /// spliced into the SQL.
        /// </summary>
        private void Load_Data(string id)
        {
            Class_welriLio soft = new Class_welriLio();
            string cmdText = " select * from t_guest  where id=@id";
            OleDbConnection connection = new OleDbConnection(soft.Return_Conn());
            connection.Open();
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmdText, connection);
            adapter.SelectCommand.Parameters.Add("@id", OleDbType.VarChar, 20);
            adapter.SelectCommand.Parameters["@id"].Value = id.ToString();
            DataSet dataSet = new DataSet();
            dataSet.Clear();
            adapter.Fill(dataSet, "t_guest");
            // Only the first row is used; if no row has this id, Rows[0] throws and the page load
            // fails with it.
            this.content.Text = dataSet.Tables["t_guest"].Rows[0]["content"].ToString();
            this.reply.Text = dataSet.Tables["t_guest"].Rows[0]["reply"].ToString();
            soft.Dispose();
            dataSet.Dispose();
            connection.Dispose();
            adapter.Dispose();
        }

        /// <summary>
        /// A blank or whitespace-only reply gets a message and no database call; otherwise the row
        /// is updated and the page redirects.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (this.reply.Text.Trim() == "")
            {
                this.msg.Text = "回复内容不能为空！";
            }
            else
            {
                Class_welriLio soft = new Class_welriLio();
                OleDbConnection connection = new OleDbConnection(soft.Return_Conn());
                connection.Open();
                // now() is evaluated by the database, so replyTime takes the database clock. The
                // content box is saved as well, so edits to the question text are kept.
                string cmdText = "update t_guest set content=@content,reply=@reply,replyTime=now(),replyRen=@replyRen where id=@id";
                OleDbCommand command = new OleDbCommand(cmdText, connection);
                // OleDb binds these parameters by the order they are added, not by name, so the
                // Add calls must stay in the same order as the placeholders in the SQL: content,
                // reply, replyRen, id.
                command.Parameters.Add("@content", OleDbType.LongVarChar);
                command.Parameters["@content"].Value = this.content.Text.Trim();
                command.Parameters.Add("@reply", OleDbType.LongVarChar);
                command.Parameters["@reply"].Value = this.reply.Text.Trim();
                command.Parameters.Add("@replyRen", OleDbType.VarChar, 20);
                // Needs an admin_name entry in the session; without it ToString on the missing
                // value throws before the command runs and outside the try block.
                command.Parameters["@replyRen"].Value = base.Session["admin_name"].ToString();
                command.Parameters.Add("@id", OleDbType.VarChar, 20);
                command.Parameters["@id"].Value = base.Request["id"].ToString();
                try
                {
                    command.ExecuteNonQuery();
                    this.msg.Text = "保存成功!";
                    base.Response.Redirect(base.Request["url"].ToString());
                }
                catch (Exception exception)
                {
                    this.msg.Text = exception.Message.ToString();
                }
                finally
                {
                    // Runs whether the update succeeded or failed, releasing the command, the
                    // helper and the connection.
                    command.Dispose();
                    soft.Dispose();
                    connection.Dispose();
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Returns to the url request value without saving anything.
            base.Response.Redirect(base.Request["url"].ToString());
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loads only on the first request, so a postback keeps what the user typed instead of
            // reloading the stored text.
            if (!base.IsPostBack)
            {
                string id = base.Request["id"].ToString();
                this.Load_Data(id);
            }
        }
    }
}
