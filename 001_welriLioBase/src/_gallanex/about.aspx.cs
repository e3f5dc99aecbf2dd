/*
 * A static page with no load logic; OnInit runs the empty InitializeComponent before the base
 * init.
 */
namespace _gallanex
{
    using System;
    using System.Web.UI;

    public class about : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
