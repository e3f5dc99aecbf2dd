/*
 * Parses combo item markup, dropping whitespace-only literals between tags and HTML-decoding the
 * literal text it keeps.
 */
using System.Web.UI;
namespace Sellafen.Web.UI.WebControls
{
	public class ComboItemControlBuilder : ControlBuilder
	{
		public ComboItemControlBuilder() {}
		public override bool AllowWhitespaceLiterals() 
		{
			return false;
		}
		public override bool HtmlDecodeLiterals() 
		{
			return true;
		}
	}
}
