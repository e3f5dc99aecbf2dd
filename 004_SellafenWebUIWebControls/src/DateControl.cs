using System.Web.UI;
using System.Web.UI.WebControls;
namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// A text box that holds a date.
	/// </summary>
	[ToolboxData("<{0}:DateControl runat=server></{0}:DateControl>")]
	public class DateControl : TextBox {
	}
}
