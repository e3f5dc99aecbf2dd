/*
 * Renders a design-time preview of a ComboBox by copying its items into a plain DropDownList and
 * returning that list's HTML. Initialize stores the component, so it must run before
 * GetDesignTimeHtml, which reads the items, their selection and the width from it.
 */
using System.Web.UI.Design.WebControls;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Sellafen.Web.UI.WebControls {
	public class ComboBoxDesigner :System.Web.UI.Design.ControlDesigner{
		private ComboBox		comboBox;
		public ComboBoxDesigner(){}
		public override void Initialize(IComponent component) {
			base.Initialize(component);
			comboBox = (ComboBox)component ;
		}
		public override string GetDesignTimeHtml() {
			System.Web.UI.WebControls.DropDownList box = new System.Web.UI.WebControls.DropDownList();
			if(comboBox.Items.Count >0){
				foreach(ComboItem item in comboBox.Items){
					// Text is used as both the display text and the value of each preview entry.
					System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem(item.Text,item.Text);
					if(item.Selected){
						li.Selected = true;
					}
					box.Items.Add(li);
				}
			}else{
				box.Items.Add(new System.Web.UI.WebControls.ListItem("Unbound"));
			}
			box.Width = this.comboBox.Width; 
			System.IO.StringWriter sw = new System.IO.StringWriter();
			HtmlTextWriter tw = new HtmlTextWriter(sw);
			box.RenderControl(tw);
			return sw.ToString(); 
		}
	}
}
