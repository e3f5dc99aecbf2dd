using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// Renders a custom SELLAFEN:COMBOBOX tag holding its items and groups; the behaviour served
	/// by the handler for combobox.ashx turns it into a text box posted under UniqueID and a
	/// drop-down list that fills the box.
	/// </summary>
	[
	ToolboxData("<{0}:ComboBox runat=server></{0}:ComboBox>"),
	Designer(typeof(ComboBoxDesigner)),
	ParseChildren(true),
	PersistChildren(false)
	]
	public class ComboBox : WebControl, IPostBackDataHandler {
		private ComboItemCollection _items = new ComboItemCollection();
		private GroupItemCollection _groups = new GroupItemCollection();

		public ComboBox():base("SELLAFEN:COMBOBOX") {}

		[
		Editor(typeof(ComboItemCollectionEditor), typeof(UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty),
		MergableProperty(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ComboItemCollection Items {
			get { return _items; }
		}

		[
		Editor(typeof(CollectionEditor), typeof(UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty),
		MergableProperty(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public GroupItemCollection Groups {
			get { return _groups; }
		}

		/// <summary>
		/// The text in the box: typed, or the text of the entry picked from the list.
		/// </summary>
		[DefaultValue("")]
		public string Text {
			get {
				object o = ViewState["combobox_text"];
				return o == null ? string.Empty : (string)o;
			}
			set { ViewState["combobox_text"] = value; }
		}

		#region Implementation of IPostBackDataHandler
		/// <summary>
		/// Takes the posted text and marks as selected the first item, and in each group the first
		/// list item, whose text matches it.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			string text = postCollection[postDataKey];
			if (text == null) return false;
			bool changed = text != Text;
			Text = text;
			int index = Items.FindByText(text);
			for (int i = 0; i < Items.Count; i++) Items[i].Selected = i == index;
			foreach (GroupItem group in Groups) {
				index = group.Items.FindByText(text);
				for (int i = 0; i < group.Items.Count; i++) group.Items[i].Selected = i == index;
			}
			return changed;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent() {
		}
		#endregion

		#region View state
		protected override void TrackViewState() {
			base.TrackViewState();
			Items.TrackViewState();
			Groups.TrackViewState();
		}

		protected override object SaveViewState() {
			object baseState = base.SaveViewState();
			object items = Items.SaveViewState();
			object groups = Groups.SaveViewState();
			if (baseState == null && items == null && groups == null) return null;
			return new Triplet(baseState, items, groups);
		}

		protected override void LoadViewState(object savedState) {
			if (savedState is Triplet) {
				Triplet t = (Triplet)savedState;
				base.LoadViewState(t.First);
				Items.LoadViewState(t.Second);
				Groups.LoadViewState(t.Third);
			}
		}
		#endregion

		#region Rendering
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			base.AddAttributesToRender(writer);
		}

		protected override void Render(HtmlTextWriter writer) {
			// As in InputFile: the namespace prefix and its behaviour file come before the tag.
			writer.Write("<?XML:NAMESPACE PREFIX=SELLAFEN />" + Environment.NewLine);
			writer.Write("<?IMPORT NAMESPACE=SELLAFEN IMPLEMENTATION=\"Sellafen/combobox.ashx\" />" + Environment.NewLine);
			base.Render(writer);
		}

		/// <summary>
		/// Items as SELLAFEN:ITEM tags, then each group as a SELLAFEN:GROUP tag around its items.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer) {
			// Written flat, as the writer would indent an unknown tag's text with white space.
			foreach (ComboItem item in Items) {
				RenderItem(writer, item.Text, item.Value, item.Selected);
			}
			foreach (GroupItem group in Groups) {
				writer.WriteBeginTag("SELLAFEN:GROUP");
				writer.WriteAttribute("label", group.Label, true);
				writer.Write(HtmlTextWriter.TagRightChar);
				foreach (GroupListItem item in group.Items) {
					RenderItem(writer, item.Text, item.Value, item.Selected);
				}
				writer.WriteEndTag("SELLAFEN:GROUP");
			}
		}

		private void RenderItem(HtmlTextWriter writer, string text, string value, bool selected) {
			writer.WriteBeginTag("SELLAFEN:ITEM");
			writer.WriteAttribute("value", value, true);
			if (selected) writer.WriteAttribute("selected", "selected");
			writer.Write(HtmlTextWriter.TagRightChar);
			writer.WriteEncodedText(text);
			writer.WriteEndTag("SELLAFEN:ITEM");
		}
		#endregion
	}
}
