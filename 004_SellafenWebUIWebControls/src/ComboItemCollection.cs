using System.Collections;
using System.Web.UI;
namespace Sellafen.Web.UI.WebControls {
	/// <summary>
	/// Holds a combo box's items; view state is saved by index like GroupItemCollection.
	/// </summary>
	public sealed class ComboItemCollection : CollectionBase, IStateManager {
		private bool _IsTrackingViewState = false;
		public ComboItemCollection() {}
		public void Add(ComboItem item) {
			List.Add(item);
		}

		public ComboItem this[int index] {
			get { return (ComboItem) List[index]; }
		}

		/// <summary>
		/// Case-insensitive match on Text; returns the first index or -1.
		/// </summary>
		internal int FindByText(string text) {
			for(int i=0;i<Count;i++) {
				if(string.Compare(text,this[i].Text, true)==0 ) return i;
			}
			return -1;
		}

		#region Implementation of IStateManager
		public void TrackViewState() {
			_IsTrackingViewState = true;
			for(int i=0;i<Count;i++) {
				((IStateManager)this[i]).TrackViewState();
			}
		}

		public bool IsTrackingViewState {
			get { return _IsTrackingViewState; }
		}

		/// <summary>
		/// Saves Pair(indexes, states) for items that return state, or null when none do.
		/// </summary>
		public object SaveViewState() {
			ArrayList indexs = new ArrayList();
			ArrayList states = new ArrayList();
			for(int i=0;i<Count;i++) {
				object state = ((IStateManager)this[i]).SaveViewState();
				if (state != null) {
					indexs.Add(i);
					states.Add(state);
				}
			}
			if (indexs.Count > 0) {
				return new Pair(indexs,states);
			}
			return null;
		}

		/// <summary>
		/// An index at or past Count adds a new item at the end.
		/// </summary>
		public void LoadViewState(object state) {
			if(state is Pair) {
				ArrayList indexs = (ArrayList)((Pair)state).First;
				ArrayList states = (ArrayList)((Pair)state).Second;
				for(int i=0;i<indexs.Count;i++) {
					int index = (int)indexs[i];
					if(index < Count) {
						((IStateManager)this[index]).LoadViewState(states[i]);
					}
					else {
						ComboItem item = new ComboItem();
						((IStateManager)item).LoadViewState(states[i]);
						Add(item);
					}
				}
			}
		}
		#endregion
	}
}
