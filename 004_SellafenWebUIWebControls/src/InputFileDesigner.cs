using System.Web;
using System.ComponentModel;
namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// Shows the label and a file field on the design surface, where the custom tag shows nothing.
	/// </summary>
	public class InputFileDesigner :System.Web.UI.Design.ControlDesigner{
		private InputFile		inputFile;
		public InputFileDesigner(){}
		public override void Initialize(IComponent component) {
			base.Initialize(component);
			inputFile = (InputFile)component ;
		}
		public override string GetDesignTimeHtml() {
			return HttpUtility.HtmlEncode(inputFile.Label) + " <input type=\"file\" />";
		}
	}
}
