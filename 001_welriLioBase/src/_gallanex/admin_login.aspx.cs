/*
 * Logs a member in by encrypting the entered password and comparing it with the stored value in
 * T_member, for a row with that bh whose mark equals the valid status. On a match it updates the
 * login time and count, sets the session values, recomputes the member's type from its end time
 * and saves it. It then redirects to a same-host url from the query string, or to ExamStore.aspx.
 * On page load a system setting decides whether the registration label shows, and Button2 clears
 * both boxes.
 */
namespace _gallanex
{
    using _welriLio;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing.Drawing2D;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_login : Page
    {
        protected HeadBanner Banner1;
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected HtmlForm Form1;
        protected Label lbl_reg;
        protected Label msg;
        protected TextBox TextBox2;
        protected TextBox TextBox1;
        protected DownBanner Banner2;
        public string softname;

        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                string st = "";
                _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
                // The registration label stays visible only when setting SET00001 equals "1"; any
                // other value hides it.
                st = file.GetSysSet("SET00001");
                if (st != "1")
                {
                    lbl_reg.Visible = false;
                }                
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Only Button2's click and the page Load are wired here in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button2.Click += new EventHandler(this.Button2_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            this.TextBox1.Text = "";
            this.TextBox2.Text = "";
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
        }

        // The guard of MyBasePage passes the full URL of the page asked for.
        private bool IsLocalUrl(string url)
        {
            Uri target;
            // Resolves url against the current request, so a relative path such as ExamStore.aspx
            // becomes absolute, then accepts it only when it is http or https on the same host as
            // this request; a protocol-relative url naming another host resolves to that host and
            // is refused.
            return Uri.TryCreate(Request.Url, url, out target)
                && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
                && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }

        protected void Button3_Click1(object sender, EventArgs e)
        {
            _welriLio.Class_welriLio file = new _welriLio.Class_welriLio();
            // Quotes are doubled because the name is placed inside SQL string literals, both here
            // and in the update below.
            string adminname = TextBox1.Text.Trim().Replace("'","''");

            // The password is compared in encrypted form, so wherever passwords are stored they
            // must be written with the same Encrypt call and key.
            string adminword = file.Encrypt(TextBox2.Text.Trim(), "YOURKEY2").Replace("'", "''");

            string select_sql;

            select_sql ="select * from T_member where bh='" + adminname +             
                "' and pwd='" +adminword            
                +"' and mark='有效'";


            OleDbConnection myconn=new OleDbConnection(file.Return_Conn());
            myconn.Open();
            OleDbDataAdapter myCommand=new OleDbDataAdapter (select_sql,myconn);
            DataSet Adminset = new DataSet();
            myCommand.Fill(Adminset, "select");
            // Any matching row counts as a successful login.
            if (Adminset.Tables["select"].Rows.Count> 0)
            {
                //update logincount and logintime
                OleDbCommand mycmd2 = new OleDbCommand("update T_member set Lastlogin=now(),LoginCount=LoginCount+1 where bh='"+adminname+"'", myconn);
                try
                {
                    mycmd2.ExecuteNonQuery();
                }
                catch (Exception)
                {

                    // A failed update only shows a message, and the login still goes on.
                    msg.Text = "在更新登录时间时出现错误!";
                }
                finally
                {
                    mycmd2.Dispose();
                    Adminset.Dispose();
                    myCommand.Dispose();
                    myconn.Dispose();
                    file.Dispose();
                }
                // LoginIn and admin_name are the session values later pages read; Admin_Manage
                // fills its publisher box from admin_name.
                Session["LoginIn"] = "YES";
                Session["admin_name"]=adminname;
                _welriLio_Base.Model.T_member model = new _welriLio_Base.Model.T_member();
                _welriLio_Base.BLL.T_member bll = new _welriLio_Base.BLL.T_member();
                model = bll.GetModel(adminname);
                // Only the VIP and ordinary user types are recomputed: an end time at or after now
                // makes the member VIP and an earlier one makes it ordinary, so an endtime of
                // tomorrow gives VIP and yesterday gives ordinary; other types keep their value.
                if (model.UserType == "VIP用户" || model.UserType == "普通用户")
                {
                    if (model.endtime >= DateTime.Now)
                    {
                        model.UserType = "VIP用户";
                    }
                    else
                    {
                        model.UserType = "普通用户";
                    }
                }
                // Update runs on every successful login, even when the type did not change.
                bll.Update(model);
                
                //判断是否有url指定页面
                string url = "ExamStore.aspx";
                if(Request.QueryString["url"]!=null)
                url = Request.QueryString["url"].ToString();
                // Any url that fails IsLocalUrl falls back to ExamStore.aspx.
                if (!IsLocalUrl(url))
                url = "ExamStore.aspx";

                if(url != "/admin_login.aspx")
                Response.Redirect(url);
                else Response.Redirect("ExamStore.aspx");
            }
            // Reached only when no row matched, because Response.Redirect ends the request in the
            // success branch.
            if ((Adminset.Tables["select"].Rows.Count > 0) == false)
            {
                msg.Text = "账号或密码错误！";
                Adminset.Dispose();
                myCommand.Dispose();
                myconn.Dispose();
                file.Dispose();

            }
        }
    }
}
