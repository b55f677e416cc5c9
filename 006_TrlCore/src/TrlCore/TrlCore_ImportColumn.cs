/*
 * Holds one column's id and name, plus flags saying whether the column takes part in contact
 * import and in contribution import.
 */
using System.Data.SqlClient;

namespace TrlCore
{
	public class TrlCore_ImportColumn
	{
		public TrlCore_Context context = null;
		public bool IncludeForContactImport { get; set; }
		public bool IncludeForContributionImport { get; set; }
		public int ColumnId { get; set; }
		public string ColumnName { get; set; }

		public TrlCore_ImportColumn(TrlCore_Context context)
		{
			this.context = context;
		}
	}
}
