namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// When overriden, this method will update virtual columns based on contents of other columns.  
		/// This can be called when a new row is added and before the row is updated to the database.
		/// It can also be called after a row is updated to determine changes that may occur within
		/// SQL as a result of default values or after-update triggers.
		/// </summary>
		public virtual void UpdateVirtualColumns () {
		}
	}
}
