/*
 * Renders the left navigation frame as raw HTML written straight to the response, above the
 * current user's account details. On first load Page_Load checks the licence state through
 * show_copyright and may stop the page. It then writes the account, name and (for non-"用户" roles)
 * subject lines and calls Read_Menu("1"). Read_Menu writes one collapsible block per top-level
 * t_menu row via WriteHtml, which embeds child links built by LoadLevel2 and WriteHtml2. Both menu
 * queries keep only rows whose use column contains the caller's role, in showsort order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using _welriLio;
using _welriLio_Base.Model;
using _welriLio_Base.BLL;

namespace _gallanex
{
    public class left_top : _welriLio.MyBasePage
    {
        protected HtmlForm Form1;
        protected Label Label1;
        protected HyperLink HyperLink1;

        #region  构建控件布局函数

        /// <summary>
        /// Builds a header cell whose click calls client-side showsubmenu(id); the ids
        /// imgmenu&lt;id&gt; and submenu&lt;id&gt; tie the header to its child cell. Outspread
        /// "不展开" starts the child cell hidden with display:none. The HTML goes straight to Response
        /// and the method returns 1.
        /// </summary>
        private int WriteHtml(string id, string english, string chinese, string filename, string Outspread)
        {
            string mystr = "";
            mystr = " <TABLE cellSpacing='0' cellPadding='0' width='158' align='center'  border='0'> <TBODY><TR><TD id='imgmenu" + id + "' style='CURSOR: hand' onclick='showsubmenu(" + id + ")' background='images/menuup.gif'\theight='25'><SPAN><b>" + chinese + "</b></SPAN></TD></TR><TR>";
            string mystr2 = "";
            if (Outspread == "不展开")
            {
                mystr2 = "\t<TD id='submenu" + id + "' style='DISPLAY: none'>";
            }
            else
            {
                mystr2 = "\t<TD id='submenu" + id + "'>";
            }

            mystr = mystr + mystr2 + LoadLevel2(english) + "\t</TD>  </TR> </TBODY></TABLE>";
            Response.Write(mystr);
            return 1;
        }
        /// <summary>
        /// A target of "no" produces a plain link with no target attribute and no background image;
        /// any other value becomes the link's target attribute.
        /// </summary>
        private string WriteHtml2(string chinese, string filename, string target)
        {
            string mystr = "\t<DIV align='center'>\t\t\t<TABLE cellSpacing='3' cellPadding='0' width='90%'>\t\t\t\t<TBODY>\t\t\t\t\t<TR>";
            string mystr2 = "";
            if (target == "no")
            {
                mystr2 = "<TD><FONT color='#ff0000'>·</FONT><A href=" + filename + ">" + chinese + "</A></TD>";
            }
            else
            {
                mystr2 = "<TD  background='images/leftmenu2.gif'><FONT color='#ff0000'>·</FONT><A href=" + filename + " target='" + target + "'>" + chinese + "</A></TD>";
            }


            mystr = mystr + mystr2 + "\t\t\t\t\t</TR>\t\t\t\t</TBODY>\t\t\t</TABLE>\t\t</DIV>";
            return mystr;
        }
        #endregion

        /// <summary>
        /// Child rows are those whose topLevel equals the parent's English value. Any exception is
        /// swallowed and whatever links were built so far, possibly none, are returned.
        /// </summary>
        private string LoadLevel2(string english)
        {
            // 载入循环菜单

            Class_welriLio mysoft = new Class_welriLio();
            string use = mysoft.GetUserType();
            // LIKE '%role%' matches a role name anywhere inside the use column, so one row can
            // list several roles.
            string sql = "select * from t_menu where topLevel='" + english + "' and use like '%" + use + "%' order by showsort asc";
            DataSet Menudt = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter(sql, mysoft.Return_Conn());
            string mystr = "";
            try
            {
                da.Fill(Menudt, "t_menu");
                for (int k = 0; k < Menudt.Tables["t_menu"].Rows.Count; k++)
                {
                    string name1 = Menudt.Tables["t_menu"].Rows[k]["chinese"].ToString();
                    string name2 = Menudt.Tables["t_menu"].Rows[k]["filename"].ToString();
                    string name3 = Menudt.Tables["t_menu"].Rows[k]["target"].ToString();
                    mystr = mystr + WriteHtml2(name1, name2, name3);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Menudt.Dispose();
                da.Dispose();
                mysoft.Dispose();
            }
            return mystr;
        }






        /// <summary>
        /// Returns the number of menu rows written, or -1 if the query or rendering throws; the
        /// finally block still disposes everything after either return.
        /// </summary>
        private int Read_Menu(string Level)
        {
            // 载入循环菜单

            Class_welriLio mysoft = new Class_welriLio();
            string use = mysoft.GetUserType();
            string sql = "select * from t_menu where Level='" + Level + "' and use like '%" + use + "%' order by showsort asc";
            DataSet Menudt = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter(sql, mysoft.Return_Conn());
            try
            {
                da.Fill(Menudt, "t_menu");
                for (int k = 0; k < Menudt.Tables["t_menu"].Rows.Count; k++)
                {
                    string tid = Menudt.Tables["t_menu"].Rows[k]["id"].ToString();
                    string english = Menudt.Tables["t_menu"].Rows[k]["English"].ToString();
                    string cname = Menudt.Tables["t_menu"].Rows[k]["chinese"].ToString();
                    string filename = Menudt.Tables["t_menu"].Rows[k]["filename"].ToString();
                    string Outspread = Menudt.Tables["t_menu"].Rows[k]["Outspread"].ToString();
                    WriteHtml(tid, english, cname, filename, Outspread);
                }
                return Menudt.Tables["t_menu"].Rows.Count;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                Menudt.Dispose();
                da.Dispose();
                mysoft.Dispose();
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {
                Class_welriLio mysoft = new Class_welriLio();
                // When show_copyright returns "no", every role except super administrator gets an
                // alert, a registration pop-up and a top-frame redirect to the help page, and
                // Response.End stops the rest of the load.
                if (mysoft.show_copyright(Label1, HyperLink1) == "no")
                {
                    if (mysoft.GetUserType() != "超级管理员")
                    {
                        string mystr = "您使用的是免费版，免费版不能超过20个考生，建议升级到标准版!";
                        Response.Write("<script>alert('" + mystr + "');</script>");
                        Response.Write("<script>window.open('manage/zc.aspx','_blank','left=100,top=100,height=300,width=520,status=no,toolbar=no,menubar=no,location=no');</script>");
                        Response.Write("<script   language=javascript>top.location.href='help/help.aspx';self.close();</script>");
                        Response.End();
                    }

                }
                _welriLio_Base.Model.T_member model = new _welriLio_Base.Model.T_member();
                _welriLio_Base.BLL.T_member bll = new _welriLio_Base.BLL.T_member();
                // The empty model is replaced by the record for the logged-in account name.
                model = bll.GetModel(Session["admin_name"].ToString());
                Response.Write("账号：" + model.Bh.ToString() + "<br>");
                Response.Write("姓名：" + model.Name.ToString() + "<br>");
                if (mysoft.GetUserType() != "用户")
                {
                    _welriLio_Base.BLL.T_subject BLLsub = new _welriLio_Base.BLL.T_subject();
                    DataSet dsdb = new DataSet();
                    // Finds the subject whose dbname equals the member's ActiveDB; the first row's
                    // name is shown, or a blank if none matches.
                    dsdb = BLLsub.GetList("dbname='" + model.ActiveDB.ToString() + "'");
                    string dbname = "";
                    if (dsdb.Tables[0].Rows.Count > 0)
                    {
                        dbname = dsdb.Tables[0].Rows[0]["name"].ToString();
                    }
                    Response.Write("科目：" + dbname + "<br>");
                }
                // The menu is written after the account lines, so it appears below them.
                Read_Menu("1");
                mysoft.Dispose();
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit so any handlers it wires are in place before
        /// the page's Init event.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
