/*
 * Opens a chosen payment page in a popup. On the first request, it removes the fourth dropdown
 * item and selects the second. Button1_Click registers a script that opens the selected value as a
 * URL in a new window.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace gallanex
{
	/// <summary>
	/// Pay 的摘要说明。
	/// </summary>
    public partial class Pay : System.Web.UI.Page
    {
        //加载事件
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置初始化页的用户代码
            if (!this.IsPostBack)
            {
                // RemoveAt(3) needs at least four items. It runs only on the first request, and
                // view state keeps the shortened list on postbacks.
                DropDownList1.Items.RemoveAt(3);
                DropDownList1.SelectedIndex = 1;
            }

        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // An empty selected value registers no script, so no window opens.
            if (DropDownList1.SelectedValue.Trim() != "")
            {
                string str;
                str = " <SCRIPT LANGUAGE='javascript'> window.open ('" + DropDownList1.SelectedValue.ToString() + "', 'newwindow', 'height=680, width=1000, top=20, left=30, toolbar=no,menubar=no, scrollbars=yes, resizable=no,location=n o, status=no') \u3000 \u3000\u3000</SCRIPT>   ";
                // The key "pay" means this block is registered at most once per page request.
                this.Page.RegisterClientScriptBlock("pay", str);
            }
        }
    }
}
