/*
 * Read-only collection of selected list view items whose count and items come from a subclass
 * through GetCount and GetItem, so it can be used in foreach.
 */
using System;
using System.Windows.Forms;

namespace ExtDeskNet
	{
	public abstract class ExtDesk_SelectedListViewItemCollection : System.Collections.IEnumerable
		{
		public ListViewItem this[int Index]
			{
			get
				{
				return GetItem(Index);
				}
			}
		public int Count
			{
			get
				{
				return GetCount();
				}
			}

		public abstract int GetCount();
		public abstract ListViewItem GetItem(int intIndex);

		public System.Collections.IEnumerator GetEnumerator()
			{
			return new ExtDesk_SelectedListViewItemCollectionEnumerator(this);
			}
		}

	public class ExtDesk_SelectedListViewItemCollectionEnumerator : System.Collections.IEnumerator
		{
		public ExtDesk_SelectedListViewItemCollection Owner { get; set; }
		/// <summary>
		/// Starts before the first item, so the first MoveNext moves to index 0.
		/// </summary>
		public int Position { get; set; } = -1;

		public ExtDesk_SelectedListViewItemCollectionEnumerator(ExtDesk_SelectedListViewItemCollection selectedlistviewitemcollection)
			{
			Owner = selectedlistviewitemcollection;
			}

		public object Current
			{
			get
				{
				// Reads GetItem at the current position, so the value only means something after
				// MoveNext has returned true.
				return Owner.GetItem(Position);
				}
			}
		public bool MoveNext()
			{
			Position++;
			// Count is read again on every step, so the end is checked against the count at that
			// moment.
			if (Position < Owner.Count)
				{
				return true;
				}
			return false;
			}
		public void Reset()
			{
			Position = -1; ;
			}
		}
	}
