/*
 * Fills the member's home panel: the first request looks up the session user's subject category,
 * unread message count and member record and shows them in labels, keeping the category code in
 * view state; every request, postbacks included, then configures the two list controls, one from
 * that stored code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using _welriLio;
namespace gallanex
{
    public   partial class right : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack  )
            {
                _welriLio.Class_welriLio fs = new Class_welriLio();

                string bh = Session["admin_name"].ToString();
                label_bh.Text = bh;
                string safeBh = bh.Replace("'", "''");
                //--所选科目名称
                string sss2 = "";
                // The joins go from member to active subject by database name, then to the
                // subject's class row by code; that class row's topbh becomes the category code.
                sss2 = "select c.name+'>'+b.name as kmname,c.topbh  from ((t_member as a left join t_subject as b on a.activedb=b.dbname)  left join T_ClassSub c on c.bh=b.topbh) where a.bh='" + safeBh + "'";
                DataSet dset3 = new DataSet();
                

                dset3 = Maticsoft.DBUtility.DbHelperOleDb.Query(sss2);
                // Only the first row is used; a member with no matching row makes Rows[0] throw.
                string classbh = dset3.Tables[0].Rows[0]["topbh"].ToString();
                this.ViewState["classbh"] = classbh;



                label_message.Text = fs.SearchID(fs.Return_Conn(), "select count(*) from T_message where Mark='未读' and bh='" + safeBh + "'");



                _welriLio_Base.Model.T_member model = new _welriLio_Base.Model.T_member();
                _welriLio_Base.BLL.T_member bll = new _welriLio_Base.BLL.T_member();

                model = bll.GetModel(bh);

                Label_addtime.Text = model.addtime.ToString();
                label_name.Text = model.Name;

                Label_logincount.Text = model.LoginCount.ToString();

                Label_usertype.Text = model.popedom.ToString();

                Label_EndTime.Text = model.endtime.ToString();

                fs.Dispose();
            }

            // Set outside the IsPostBack check so both controls get their settings on every
            // request; on postbacks classbh comes from the view state written above.
            this.NewsType0.classbh = "9";
            this.NewsType0.recordcount = 99;

            this.CL001.classbh = this.ViewState["classbh"].ToString();
            this.CL001.recordcount = 4;

        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
