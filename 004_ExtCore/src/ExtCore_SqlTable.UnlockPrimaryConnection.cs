namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Unlocks the primary connections.
		/// </summary>
		/// <param name="sqlconn">Sql connection.</param>
		public void UnlockPrimaryConnection (ref ExtCore_SqlConn sqlconn) {
			// Passed by ref so the provider can reassign the caller's connection variable.
			dataprovider.UnlockPrimaryConnection (ref sqlconn) ;
		}
	}
}
