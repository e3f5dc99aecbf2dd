using System;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// A text box that holds a date, written as yyyy-MM-dd; text that is no date reads as
	/// DateTime.MinValue.
	/// </summary>
	[ToolboxData("<{0}:DateControl runat=server></{0}:DateControl>")]
	public class DateControl : TextBox {
		public DateTime Value {
			get {
				DateTime d;
				return DateTime.TryParse(Text, out d) ? d : DateTime.MinValue;
			}
			set { Text = value.ToString("yyyy-MM-dd"); }
		}
	}
}
