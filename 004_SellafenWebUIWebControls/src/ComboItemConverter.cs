using System.ComponentModel;
namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// The type converter that ComboItem's TypeConverter attribute names.
	/// </summary>
	public class ComboItemConverter : TypeConverter {
	}
}
