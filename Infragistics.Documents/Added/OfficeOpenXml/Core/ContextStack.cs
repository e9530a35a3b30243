using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// The objects being loaded, innermost last. Element load callbacks push the object an element creates
	/// and find their parent objects by type; the reader clears what an element pushed when it ends.
	/// </summary>
	internal class ContextStack
	{
		#region Member Variables

		private readonly List<object> _items = new List<object>();

		#endregion Member Variables

		#region Methods

		/// <summary>
		/// Removes the innermost objects until <paramref name="count"/> remain or the innermost is <paramref name="current"/>.
		/// </summary>
		public void ClearToCountOrCurrent(int count, object current)
		{
			// Never removes below count, even if current is not on the stack; e.g. count 2, items
			// a b c d and current c leave a b c.
			while (_items.Count > count && ReferenceEquals(this.Current, current) == false)
				_items.RemoveAt(_items.Count - 1);
		}

		/// <summary>
		/// Returns the innermost object of type <typeparamref name="T"/>, or null if there is none.
		/// </summary>
		public T Get<T>() where T : class
		{
			for (int i = _items.Count - 1; i >= 0; i--)
			{
				// A subclass or interface implementation matches too, and null items are skipped.
				T item = _items[i] as T;
				if (item != null)
					return item;
			}

			return null;
		}

		public void Push(object item)
		{
			// null may be pushed: Current returns it but Get skips it.
			_items.Add(item);
		}

		#endregion Methods

		#region Properties

		public int Count
		{
			get { return _items.Count; }
		}

		/// <summary>
		/// The innermost object, or null if the stack is empty.
		/// </summary>
		public object Current
		{
			get { return _items.Count == 0 ? null : _items[_items.Count - 1]; }
		}

		#endregion Properties
	}
}
