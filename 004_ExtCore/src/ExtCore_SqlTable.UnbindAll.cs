namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Unbinds the all fields.
		/// </summary>
		public void UnbindAll () {
			int intItem;
			ExtCore_DescObj descobj;

			// Only this table's own fields are cleared; joined tables keep their BindDisplay
			// settings.
			for (intItem = 0; intItem < FieldList.Count; intItem++) {
				descobj = FieldList [intItem];
				descobj.BindDisplay = false ;
			}
		}
		/// <summary>
		/// Unbinds the all including those in joins.
		/// </summary>
		public void UnbindAllIncludingJoins() {
 		    UnbindAllIncludingJoins(this);
		}
		/// <summary>
		/// Unbinds the all including those in joins.
		/// </summary>
		/// <param name="sqltable">table to unbind (may include joins)</param>
		public void UnbindAllIncludingJoins(ExtCore_SqlTable sqltable) {
			ExtCore_DescObj descobj;
			ExtCore_SqlJoin sqljoin;
			int intItem;

			// The table is passed explicitly so the recursion can visit each joined table while
			// the calls stay on this instance.
			for (intItem = 0; intItem < sqltable.FieldList.Count; intItem++) {
				descobj = sqltable.FieldList [intItem] ;
				descobj.BindDisplay = false ;
			}
			// Recurses through every join, so nested joins at any depth are cleared.
			for (intItem = 0; intItem < sqltable.JoinList.Count; intItem++) {
				sqljoin = sqltable.JoinList [intItem] ;
				UnbindAllIncludingJoins (sqljoin.sqltable) ;
			}
		}
	}
}
