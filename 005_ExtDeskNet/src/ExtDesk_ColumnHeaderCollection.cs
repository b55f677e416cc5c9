using System.Windows.Forms;

namespace ExtDeskNet
{
	/// <summary>
	/// An abstract class that provides columns to a control (like <see cref="ListView"/>).
	/// </summary>
	public abstract class ExtDesk_ColumnHeaderCollection
	{

		#region Properties

		/// <inheritdoc cref="ListView.ColumnHeaderCollection.Add(ColumnHeader)"/>
		public abstract void Add(ColumnHeader columnheader);

		/// <summary>
		/// Gets the number of column headers in the collection.
		/// </summary>
		public abstract int GetCount();

		/// <inheritdoc cref="ListView.ColumnHeaderCollection.Count"/>
		public int Count
		{
			// Reads through the abstract GetCount on every access, so Count always reflects the
			// concrete collection and no separate count is stored here.
			get { return GetCount(); }
		}

		#endregion
	}
}
