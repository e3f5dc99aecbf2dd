/*
 * Keeps an ordered list of GroupItem objects in an ArrayList and exposes it through typed members
 * and the non-generic IList and ICollection members, which forward to that list. View state flows
 * down: TrackViewState, SaveViewState and LoadViewState call each group's own state methods, which
 * in turn reach each group's list items. Saved state pairs the positions of the groups that
 * produced state with that state, and loading matches by position, so group order must be the same
 * on save and load.
 */
using System;
using System.Web.UI;
using System.Collections;
namespace Sellafen.Web.UI.WebControls {
	public sealed class GroupItemCollection : IList, IStateManager {
		private ArrayList _items = new ArrayList();
		private bool _IsTrackingViewState = false;
		public GroupItemCollection() {}
		public void Add(string text) {
			this.Add(new GroupItem(text));
		}

		/// <summary>
		/// No null or duplicate check is made, so the same group can be added twice.
		/// </summary>
		public void Add(GroupItem item) {
			this._items.Add(item);
		}

		/// <summary>
		/// A null array is rejected before any item is added; items are appended in array order.
		/// </summary>
		public void AddRange(GroupItem[] items) {
			if (items == null) {
				throw new ArgumentNullException("items");
			}
			foreach (GroupItem item in items) {
				this.Add(item);
			}
		}

		public void Clear() {
			this._items.Clear();
		}

		public bool Contains(GroupItem item) {
			return this._items.Contains(item);
		}

		public void CopyTo(Array array, int index) {
			this._items.CopyTo(array, index);
		}

		public int IndexOf(GroupItem item) {
			return this._items.IndexOf(item);
		}

		public void Insert(int index, string item) {
			this.Insert(index, new GroupItem(item));
		}

		public void Insert(int index, GroupItem item) {
			this._items.Insert(index, item);
		}

		public void Remove(string item) {
			int itemIndex = this.IndexOf(new GroupItem(item ));
			if (itemIndex >= 0) {
				this.RemoveAt(itemIndex);
			}
		}

		public void Remove(GroupItem item) {
			int itemIndex = this.IndexOf(item);
			if (itemIndex >= 0) {
				this.RemoveAt(itemIndex);
			}
		}

		public void RemoveAt(int index) {
			this._items.RemoveAt(index);
		}
	
		/// <summary>
		/// Compares labels case-insensitively and returns the index of the first match, or -1 when
		/// none matches or the collection is empty.
		/// </summary>
		internal int FindByText(string text) {
			int iIndex = -1;
			for(int i=0;i<this.Count;i++) {
				if(string.Compare(this[i].Label, text, true)==0 ) return i;
			}
			return iIndex;
		}

		public int Capacity {
			get { return this._items.Capacity; }
			set { this._items.Capacity = value; }
		}

		public int Count {
			get { return this._items.Count; }
		}

		public bool IsReadOnly {
			get { return this._items.IsReadOnly; }
		}

		public bool IsSynchronized {
			get { return this._items.IsSynchronized; }
		}

		public GroupItem this[int index] {
			get { return (GroupItem) this._items[index]; }
			set { this._items[index] = value; }
		}

		public object SyncRoot {
			get { return this; }
		}

		#region IList Members
		bool System.Collections.IList.IsReadOnly
		{
			get { return this._items.IsReadOnly; }
		}

		object IList.this[int index]
		{
			get { return this._items[index]; }
			set { this._items[index] = value; }
		}

		void System.Collections.IList.RemoveAt(int index)
		{
			this._items.RemoveAt(index);
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			this._items.Insert(index, value);
		}

		void System.Collections.IList.Remove(object value)
		{
			this._items.Remove(value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			return this._items.Contains(value);
		}

		void System.Collections.IList.Clear()
		{
			this._items.Clear();
		}

		int System.Collections.IList.IndexOf(object value)
		{
			return this._items.IndexOf(value);
		}

		/// <summary>
		/// Returns the index at which the value was placed.
		/// </summary>
		int System.Collections.IList.Add(object value)
		{
			return this._items.Add(value);
		}

		bool System.Collections.IList.IsFixedSize
		{
			get { return this._items.IsFixedSize; }
		}

		#endregion

		#region ICollection Members

		bool System.Collections.ICollection.IsSynchronized
		{
			get { return this._items.IsSynchronized; }
		}

		int System.Collections.ICollection.Count
		{
			get { return this._items.Count; }
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			this._items.CopyTo(array, index);
		}

		object System.Collections.ICollection.SyncRoot
		{
			get { return this._items.SyncRoot; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return this._items.GetEnumerator();
		}

		#endregion

		#region IStateManager Members

		/// <summary>
		/// Marks this collection and each group already present as tracking; groups added after
		/// this call are not marked here.
		/// </summary>
		public void TrackViewState() {
			this._IsTrackingViewState = true;
			for (int i = 0; i < this.Count; i++) {
				((IStateManager) this[i]).TrackViewState();
			}
		}

		public bool IsTrackingViewState {
			get { return this._IsTrackingViewState; }
		}

		/// <summary>
		/// Only groups whose state is non-null are recorded, with their positions kept alongside;
		/// since GroupItem always returns a Pair, three groups give positions [0,1,2]. An empty
		/// collection returns null.
		/// </summary>
		public object SaveViewState() {
			ArrayList savedIndexes = new ArrayList();
			ArrayList savedStates = new ArrayList();
			for (int i = 0; i < this.Count; i++) {
				object state = ((IStateManager) this[i]).SaveViewState();
				if (state != null) {
					savedIndexes.Add(i);
					savedStates.Add(state);
				}
			}
			if (savedIndexes.Count > 0) {
				return new Pair(savedIndexes, savedStates);
			}
			return null;
		}

		/// <summary>
		/// Walks the saved positions in order: a position inside the current count restores that
		/// group, and a position past the end creates a new group, loads it and appends it.
		/// Example: saved positions [0,1,2] with one group present restore group 0 and append two
		/// new groups, which land at 1 and 2 because positions ascend. Groups beyond the saved ones
		/// stay as they are.
		/// </summary>
		public void LoadViewState(object state) {
			if (state == null) {
				return;
			}
			if (state is Pair) {
				Pair pairState = (Pair) state;
				ArrayList indexes = (ArrayList) pairState.First;
				ArrayList states = (ArrayList) pairState.Second;
				for (int i = 0; i < indexes.Count; i++) {
					int index = (int) indexes[i];
					if (index < this.Count) {
						((IStateManager) this[index]).LoadViewState(states[i]);
					}
					else {
						GroupItem item = new GroupItem();
						((IStateManager) item).LoadViewState(states[i]);
						this.Add(item);
					}
				}
			}
		}

		#endregion
	}
}
