/*
 * Holds a labelled group of GroupListItem entries, which markup fills through the Items property,
 * and carries both through view state. Tracking, saving and loading pass from the group to its
 * item collection, so a group's saved state is its label paired with that collection's state.
 */
using System.Web.UI;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Web.UI.WebControls;
using System.ComponentModel;
namespace Sellafen.Web.UI.WebControls
{
	[
	ParseChildren(true,"Items"), 
	PersistChildren(false)
	]
	public class GroupItem : IStateManager
	{
		public GroupItem():this(string.Empty) {}
		private string _text = string.Empty;
		private GroupListItemCollection _items = new GroupListItemCollection();
		private bool _IsTrackingViewState = false;

		public GroupItem(string text) {
			_text = text;
		}

		public string Label {
			get {
				return _text;
			}
			set {
				_text = value;
			}
		}

		[
		Editor(typeof(CollectionEditor), typeof(UITypeEditor)), 
		PersistenceMode(PersistenceMode.InnerDefaultProperty),
		MergableProperty(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public GroupListItemCollection Items {
			get {
				return _items;
			}
		}

		#region Implementation of IStateManager
		void IStateManager.TrackViewState() {
			_IsTrackingViewState = true;
			((IStateManager)Items).TrackViewState();
		}

		[Browsable(false)]
		bool IStateManager.IsTrackingViewState {
			get {
				return _IsTrackingViewState;
			}
		}

		/// <summary>
		/// Always returns a Pair, even when the label is empty and the collection saves null, so a
		/// containing collection records every group.
		/// </summary>
		object IStateManager.SaveViewState() {
			return new Pair(Label, ((IStateManager)Items).SaveViewState());
		}

		void IStateManager.LoadViewState(object state) {
			// State of any other shape is ignored, leaving the label and items unchanged.
			if (state != null && state is Pair) {
				Label = (string)((Pair)state).First;
				((IStateManager)Items).LoadViewState(((Pair)state).Second);				
			}
		}
		#endregion

	
	}
}
