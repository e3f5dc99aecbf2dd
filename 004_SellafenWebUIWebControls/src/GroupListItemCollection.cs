/*
 * Keeps an ordered list of GroupListItem objects in an ArrayList, with typed and untyped IList
 * members that forward to it, and finds items by text, value or selection. View state calls pass
 * down to each item, whose saved Triplet is paired with its position, and loading matches by those
 * positions, so item order must match between save and load.
 */
using System;
using System.Web.UI;
using System.Collections;
namespace Sellafen.Web.UI.WebControls
{
	public sealed class GroupListItemCollection : IList, IStateManager
	{
		private ArrayList _listitems = new ArrayList();
		private bool _IsTrackingViewState = false;
		public GroupListItemCollection() {}
		public void Add(string item) {
			Add(new GroupListItem(item));
		}
		public void Add(GroupListItem item) {
			_listitems.Add(item);
		}
		/// <summary>
		/// A null array throws before anything is added; the other items are appended in order.
		/// </summary>
		public void AddRange(GroupListItem[] items) {
			if (items == null) {
				throw new ArgumentNullException("items");
			}
			foreach (GroupListItem item in items) {
				Add(item);
			}
		}

		public int IndexOf(GroupListItem item) {
			return _listitems.IndexOf(item);
		}
        
		public void Insert(int index, string item) {
			Insert(index, new GroupListItem(item));
		}

		public void Insert(int index, GroupListItem item) {
			_listitems.Insert(index, item);
		}

		public void Remove(string item) {
			// Removes the first item whose text matches, as FindByText finds it.
			int itemIndex = FindByText(item);
			if (itemIndex >= 0) {
				RemoveAt(itemIndex);
			}
		}

		public void Remove(GroupListItem item) {
			int itemIndex = IndexOf(item);
			if (itemIndex >= 0) {
				RemoveAt(itemIndex);
			}
		}

		public void RemoveAt(int index) {
			_listitems.RemoveAt(index);
		}

		public bool Contains(GroupListItem item) {
			return _listitems.Contains(item);
		}

		public GroupListItem this[int index] {
			get { return (GroupListItem) _listitems[index]; }
			set { _listitems[index] = value; }
		}
		
		/// <summary>
		/// Case-insensitive match on each item's Text, which falls back to Value; returns the first
		/// matching index, or -1 when none matches.
		/// </summary>
		internal int FindByText(string text) {
			int iIndex = -1;
			for(int i=0;i<_listitems.Count;i++) {
				if(string.Compare(text,this[i].Text, true)==0 ) {
					iIndex = i;
					break;
				}
			}
			return iIndex;
		}

		/// <summary>
		/// Same search on Value, which falls back to Text, so an item made from text alone can be
		/// found by that text here too.
		/// </summary>
		internal int FindByValue(string value) {
			int iIndex = -1;
			for(int i=0;i<Count;i++) {
				if(string.Compare(value,this[i].Value, true)==0 ) {
					iIndex = i;
					break;
				}
			}
			return iIndex;
		}

		/// <summary>
		/// Returns the first selected item's index, so with several selected only the lowest
		/// counts; -1 when none is selected.
		/// </summary>
		internal int FindSelected() {
			int iIndex = -1;
			for(int i=0;i<_listitems.Count;i++) {
				if(this[i].Selected ) {
					iIndex = i;
					break;
				}
			}
			return iIndex;
		}

		#region Implementation of IStateManager
		/// <summary>
		/// Items added after this call are not marked as tracking.
		/// </summary>
		public void TrackViewState() {
			_IsTrackingViewState = true;
            
			for(int i=0;i<_listitems.Count;i++) {
				((IStateManager)this[i]).TrackViewState();
			}
		}

		public bool IsTrackingViewState {
			get {
				return _IsTrackingViewState;
			}
		}

		/// <summary>
		/// GroupListItem always returns a Triplet, so every position is saved; an empty collection
		/// returns null rather than an empty Pair.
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
		/// Positions within the current count reload that item; a position past the end creates,
		/// loads and appends a new item, which lands at the saved position because positions
		/// ascend. Example: saved positions [0,1] loaded into an empty collection append two items.
		/// Items past the saved ones are kept.
		/// </summary>
		public void LoadViewState(object state) {
			if (state == null) {
				return ;
			}
			if(state is Pair) {
				Pair pairState = (Pair)state;
				ArrayList indexs = (ArrayList)pairState.First;
				ArrayList states = (ArrayList)pairState.Second;
                
				for(int i=0;i<indexs.Count;i++) {
					int index = (int)indexs[i];
					if(index < Count) {
						((IStateManager)(this[index])).LoadViewState(states[i]);
					}
					else {
						GroupListItem item = new GroupListItem();
						((IStateManager)item).LoadViewState(states[i]);
						Add(item);
					}
				}
			}
		}
		#endregion

		#region Implementation of ICollection
		/// <summary>
		/// Reports false regardless of the inner list.
		/// </summary>
		public bool IsSynchronized {
			get {
				return false;
			}
		}

		public int Count {
			get {
				return _listitems.Count;
			}
		}

		public void CopyTo(Array array,int index) {
			_listitems.CopyTo(array,index);
		}

		public object SyncRoot {
			get {
				return _listitems.SyncRoot;
			}
		}
		#endregion

		#region Implementation of IEnumerable
		public IEnumerator GetEnumerator() {
			return _listitems.GetEnumerator();
		}
		#endregion

		#region Implementation of IList
		public bool IsReadOnly {
			get {
				return _listitems.IsReadOnly;
			}
		}

		object IList.this[int index] {
			get {
				return _listitems[index];
			}
			set {
				_listitems[index] = value;
			}
		}

		void IList.RemoveAt(int index) {
			_listitems.RemoveAt(index);
		}

		public void Insert(int index,object value) {
			_listitems.Insert(index,value);
		}

		public void Remove(object value) {
			_listitems.Remove(value);
		}

		public bool Contains(object value) {
			return _listitems.Contains(value);
		}

		public void Clear() {
			_listitems.Clear();
		}

		public int IndexOf(object value) {
			return _listitems.IndexOf(value);
		}

		public int Add(object value) {
			return _listitems.Add(value);
		}

		public bool IsFixedSize {
			get {
				return _listitems.IsFixedSize;
			}
		}
		#endregion		
	}
}
