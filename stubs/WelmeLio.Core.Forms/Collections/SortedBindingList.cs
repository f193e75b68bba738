// Stand-in for the maker's WelmeLio.Core.Forms library: a BindingList<T> that sorts itself when a bound
// grid asks (a column header click), by the values of the asked property.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace WelmeLio.Core.Forms.Collections
{
	/// <summary>
	/// Sorting moves the items in place without going through InsertItem/RemoveItem, so a derived
	/// list that attaches items on insert keeps them attached. RemoveSort puts the items back in the
	/// order they had before the first sort, with items added since at the end. Clearing the list
	/// drops the sort.
	/// </summary>
	public class SortedBindingList<T> : BindingList<T>
	{
		private bool _isSorted;
		private PropertyDescriptor _sortProperty;
		private ListSortDirection _sortDirection;
		private List<T> _unsortedOrder;

		public SortedBindingList()
			: base()
		{
		}

		/// <summary>
		/// Tells bound controls that the item's values changed, so they show it again. An item not
		/// in the list is ignored.
		/// </summary>
		public void ItemChanged(T item)
		{
			int index = IndexOf(item);
			if (index >= 0)
			{
				ResetItem(index);
			}
		}

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		protected override PropertyDescriptor SortPropertyCore
		{
			get { return _sortProperty; }
		}

		protected override ListSortDirection SortDirectionCore
		{
			get { return _sortDirection; }
		}

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			if (_unsortedOrder == null)
			{
				_unsortedOrder = new List<T>(Items);
			}

			// OrderBy is stable, so items with equal values keep their order.
			IEnumerable<T> sorted = (direction == ListSortDirection.Ascending)
				? Items.OrderBy(item => prop.GetValue(item), ValueComparer.Instance)
				: Items.OrderByDescending(item => prop.GetValue(item), ValueComparer.Instance);

			_sortProperty = prop;
			_sortDirection = direction;
			_isSorted = true;
			Rearrange(sorted.ToList());
		}

		protected override void RemoveSortCore()
		{
			if (!_isSorted)
			{
				return;
			}

			List<T> restored = new List<T>();
			if (_unsortedOrder != null)
			{
				HashSet<T> present = new HashSet<T>(Items);
				restored.AddRange(_unsortedOrder.Where(present.Remove));
				restored.AddRange(Items.Where(present.Contains));
			}
			else
			{
				restored.AddRange(Items);
			}

			_isSorted = false;
			_sortProperty = null;
			_unsortedOrder = null;
			Rearrange(restored);
		}

		protected override void ClearItems()
		{
			_isSorted = false;
			_sortProperty = null;
			_unsortedOrder = null;
			base.ClearItems();
		}

		private void Rearrange(List<T> order)
		{
			for (int i = 0; i < order.Count; i++)
			{
				Items[i] = order[i];
			}
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Nulls first; values of one comparable type by their own order; anything else by its text.
		/// </summary>
		private class ValueComparer : IComparer<object>
		{
			public static readonly ValueComparer Instance = new ValueComparer();

			public int Compare(object x, object y)
			{
				if (x == null || y == null)
				{
					return (x == null ? 0 : 1) - (y == null ? 0 : 1);
				}
				if (x is IComparable && x.GetType() == y.GetType())
				{
					return ((IComparable)x).CompareTo(y);
				}
				return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
			}
		}
	}
}
