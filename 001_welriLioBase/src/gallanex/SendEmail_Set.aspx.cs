/*
 * Collects a subject, a body and three recipient options for a mailing and keeps them in session.
 * It can also rebuild the T_SendEmailList table from T_member. Load_Data sets the body from system
 * setting TK010003, then overrides the form with whatever a previous save left in session, so
 * returning to the page restores the last draft. Button1 validates the form and calls Load_Email;
 * Button2 moves on to Reg_Select.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace gallanex
{
    public class SendEmail_Set : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox subject;
        protected System.Web.UI.WebControls.TextBox body;
        protected System.Web.UI.WebControls.CheckBox cb1;
        protected System.Web.UI.WebControls.CheckBox cb2;
        protected System.Web.UI.WebControls.CheckBox cb3;
        protected System.Web.UI.WebControls.CheckBox cb_CreateEmailList;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        /// <summary>
        /// The stored default body is written first, so a body saved in session replaces it.
        /// </summary>
        private void Load_Data()
        {
            _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
            body.Text = Class1.GetSysSet("TK010003");
            Class1.Dispose();

            if (Session["subject"] != null)
            {
                subject.Text = Session["subject"].ToString();
            }
            if (Session["body"] != null)
            {
                body.Text = Session["body"].ToString();
            }
            if (Session["UserEmail"] != null)
            {
                // Converts back the boxed bool that Load_Email stored for the checkbox.
                cb1.Checked = System.Convert.ToBoolean(Session["UserEmail"]);
            }
            if (Session["QQEmail"] != null)
            {
                cb2.Checked = System.Convert.ToBoolean(Session["QQEmail"]);
            }
            if (Session["selfEmail"] != null)
            {
                cb3.Checked = System.Convert.ToBoolean(Session["selfEmail"]);
            }
               
            
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Load_Data();
                
            }

        }

        /// <summary>
        /// The form is saved into session before anything else, so the draft persists even when the
        /// list is not rebuilt.
        /// </summary>
        private void Load_Email()
        {
            Session["subject"] = subject.Text.Trim();
            Session["body"] = body.Text.Trim();
            Session["UserEmail"] = cb1.Checked;
            Session["QQEmail"] = cb2.Checked;
            Session["selfEmail"] = cb3.Checked;

            // Rebuilding first empties the list, then copies members whose email contains @ or
            // whose qq is not empty.
            if (cb_CreateEmailList.Checked)
            {
                _welriLio.Class_welriLio Class1 = new _welriLio.Class_welriLio();
                string SqlStr="";
                //清空发送邮箱列表
                SqlStr = "delete from T_SendEmailList";
                Class1.Execsql(Class1.Return_Conn(), SqlStr);
                string str2="";
                //从考生资料库读内容生成发送邮箱列表
                if(cb3.Checked)
                {
                    // With cb3 checked, only members whose bh equals '111' are copied.
                    str2= " and bh='111' ";
                }
                // When cb3 is unchecked, str2 is empty and the condition reads 1=1 followed by the
                // email/qq test.
                SqlStr = "insert into T_SendEmailList(bh,name,pwd,email,qq) select  bh,name,pwd,email,qq from T_member where 1=1 "+str2+" and  (email like '%@%' or qq<>'') order by id desc";
                Class1.Execsql(Class1.Return_Conn(), SqlStr);


                Class1.Dispose();
            }
            msg.Text = "设置成功!";
        }
        protected void Button1_Click(object sender, EventArgs e)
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
                Load_Email();
            }

          
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Leaves without saving, so only what an earlier Button1 click stored in session is
            // kept.
            Response.Redirect("Reg_Select.aspx");

        }
    }
}
