/*
 * A list entry with display text, a value and a selected flag, saving all three into view state as
 * a Triplet.
 */
using System.Web.UI;
using System.ComponentModel;
namespace Sellafen.Web.UI.WebControls {
	public class GroupListItem :  IStateManager {
		
		public GroupListItem():this(string.Empty,string.Empty) {}
		
		private string _text = string.Empty;						//Displayed value
		private string _value = string.Empty;						//Value
		private bool _selected = false;						//Selected state
		private bool _IsTrackingViewState = false;			//IS TrackViewState
		
		public GroupListItem(string text) : this(text, text)	{}
		
		public GroupListItem(string text, string value) {
			_text = text;
			_value = value;
		}

		/// <summary>
		/// Falls back to Value when the text is empty, so an item built as new GroupListItem("",
		/// "b") shows "b"; Value mirrors this the other way.
		/// </summary>
		public string Text {
			get {
				if(_text!=string.Empty)	return _text;
				if(_value!=string.Empty)return _value;
				return string.Empty;
			}
			set {
				_text = value;
			}
		}

		public string Value {
			get {
				if(_value!=string.Empty)	return _value;
				if(_text!=string.Empty)return _text;
				return string.Empty;
			}
			set {
				_value = value;
			}
		}

		public bool Selected {
			get {
				return _selected;
			}
			set {
				_selected = value;
			}
		}

		#region Implementation of IStateManager
		void IStateManager.TrackViewState() {
			_IsTrackingViewState = true;
		}

		[Browsable(false)]
		bool IStateManager.IsTrackingViewState {
			get {
				return _IsTrackingViewState;
			}
		}

		/// <summary>
		/// Saves the resolved Text and Value, so after a round trip an empty field comes back
		/// holding the other one's content.
		/// </summary>
		object IStateManager.SaveViewState() {
			return new Triplet(Text, Value, Selected);
		}


		void IStateManager.LoadViewState(object state) {
			// State of any other shape is ignored.
			if (state != null && state is Triplet) {
				Text = (string)((Triplet)state).First;
				Value = (string)((Triplet)state).Second;
				Selected = (bool)((Triplet)state).Third;
			}
		}
		#endregion
	}
}
