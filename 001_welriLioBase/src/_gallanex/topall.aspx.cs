/*
 * Code-behind for topall; its Page_Load is empty and does nothing.
 */
namespace _gallanex {
    using System;

    public partial class topall {

        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
