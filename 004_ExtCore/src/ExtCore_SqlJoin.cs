using System.Reflection;

/// --- Begin class ExtCore_SqlJoin
namespace ExtCore
{
	/// <summary>This class is used for performing Sql Joins.</summary>
	public class ExtCore_SqlJoin
	{	/// <summary>Object of the ExtCore_Context class</summary>
		public ExtCore_Context context;

		/// <summary>Is this an outer join?</summary>
		public bool Outer;

		/// <summary>Sql table object to join.</summary>
		public ExtCore_SqlTable sqltable;

		/// <summary>View Model property info (if from a view model), else null.</summary>
		public PropertyInfo propinfoViewModel;

		/// <summary>Join identifier</summary>
		public int JoinId;

		/// <summary>Column name #1</summary>
		public string ColumnName1;

		/// <summary>Column name #2</summary>
		public string ColumnName2;

		/// <summary>Where condition to apply to the join, ie: "COUN.Country_COUNTRY_NO = APPL.Appl_COUNTRY_NO" .</summary>
		public string strWhere;

		/// <summary>Constructor method for the outer join case.</summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		/// <param name="sqltable">Sql table object to join</param>
		/// <param name="strColumn1">Bound column #1</param>
		/// <param name="strColumn2">Bound column #2</param>
		public ExtCore_SqlJoin(ExtCore_Context context, ExtCore_SqlTable sqltable, string strColumn1, string strColumn2)
		{	this.context = context;
			this.sqltable = sqltable;
			ColumnName1 = strColumn1; ColumnName2 = strColumn2;
			// The ON condition is built once here. Changing ColumnName1 or ColumnName2 afterwards
			// does not update strWhere.
			strWhere = ExtCore_SqlTable.StringFromRelation(context, strColumn1, "=", strColumn2, false);
		}

		/// <summary>Alternate constructor method for the outer join, can specify anythign within the [ON] condition.</summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		/// <param name="sqltable">Sql table object to join</param>
		/// <param name="strWhere">Where condition to apply to the join, ie: "COUN.Country_COUNTRY_NO = APPL.Appl_COUNTRY_NO" </param>
		public ExtCore_SqlJoin(ExtCore_Context context, ExtCore_SqlTable sqltable, string strWhere)
		{	this.context = context;
			this.sqltable = sqltable;
			// This form leaves ColumnName1 and ColumnName2 null, so strWhere is the only record of
			// the join condition.
			this.strWhere = strWhere;
		}

		/// <summary>Constructor method for the inner join case.</summary>
		/// <param name="context">Object of the ExtCore_Context class</param>
		public ExtCore_SqlJoin(ExtCore_Context context)
		{	this.context = context;
		}
	}
}
