namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// The designer that InputFile's Designer attribute names.
	/// </summary>
	public class InputFileDesigner :System.Web.UI.Design.ControlDesigner{
	}
}
