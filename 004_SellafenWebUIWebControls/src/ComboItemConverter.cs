using System;
using System.ComponentModel;
using System.Globalization;
namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// Converts a combo item to and from its text, so a string makes an item whose value is the
	/// same text, and an item shows as its text in the item editor.
	/// </summary>
	public class ComboItemConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if (value is string) return new ComboItem((string)value);
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string) && value is ComboItem) return ((ComboItem)value).Text;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
