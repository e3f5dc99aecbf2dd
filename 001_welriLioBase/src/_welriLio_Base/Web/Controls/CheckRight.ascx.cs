/*
 * A user control holding a PermissionID that defaults to -1; its Page_Load and InitializeComponent
 * take no action.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace _welriLio_Base.Web.Controls
{
    public partial class CheckRight : System.Web.UI.UserControl
    {
        /// <summary>
        /// 权限ID
        /// </summary>
        public int PermissionID = -1;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit raises the Init event.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            if (!Page.IsPostBack)
            {
               
            }

        }
    }
}
