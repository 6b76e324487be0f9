using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.UI {

	/// <summary>
	/// Binds a list of items to row views: one view per item, copied from template under parent,
	/// and kept for reuse when the list is set again.
	/// </summary>
	public abstract class AbsListAdapter<T> : MonoBehaviour {

		/// <summary>
		/// The row every new view is copied from.
		/// </summary>
		public GameObject template;
		/// <summary>
		/// Where new views are placed.
		/// </summary>
		public Transform parent;

		protected List<T> items;
		public List<GameObject> views = new List<GameObject> ();

		public List<T> Items {
			get {
				return items;
			}
			set {
				items = value;
			}
		}

		public List<GameObject> Views {
			get {
				return views;
			}
		}

		public int GetItemCount () {
			return items == null ? 0 : items.Count;
		}

		/// <summary>
		/// Returns the default of T for an index outside the list.
		/// </summary>
		public T GetItem (int index) {
			if (index < 0 || index >= GetItemCount ()) {
				return default (T);
			}
			return items [index];
		}

		public int GetViewCount () {
			return views.Count;
		}

		/// <summary>
		/// The view at index, copying template for every missing one up to it.
		/// </summary>
		public GameObject GetOrNewView (int index) {
			while (views.Count <= index) {
				GameObject view = (GameObject)Instantiate (template);
				view.transform.parent = parent;
				view.transform.localPosition = template.transform.localPosition;
				view.transform.localScale = template.transform.localScale;
				views.Add (view);
			}
			return views [index];
		}

		public void RemoveView (int index) {
			GameObject view = views [index];
			views.RemoveAt (index);
			Destroy (view);
		}

		/// <summary>
		/// The component T on the child at path name (a name or a path of names) under view.
		/// </summary>
		public TComponent GetViewComponent<TComponent> (GameObject view, string name) where TComponent : Component {
			return view.transform.Find (name).GetComponent<TComponent> ();
		}

		/// <summary>
		/// Fills one view per item and hides the views left over from a longer list.
		/// </summary>
		public virtual void Reset () {
			for (int i = 0; i < GetItemCount (); i++) {
				GameObject view = GetOrNewView (i);
				view.SetActiveRecursively (true);
				ResetView (i, view);
			}
			for (int i = GetItemCount (); i < views.Count; i++) {
				views [i].SetActiveRecursively (false);
			}
		}

		public abstract void ResetView (int index, GameObject view);

	}

}
