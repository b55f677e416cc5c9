/*
 * Holds the list of SQL server sets for a context; each set pairs a primary and a secondary server
 * name, and the constructor seeds one set with no secondary.
 */
using System;
using System.Collections.Generic;

namespace ExtCore {
    public class ExtCore_SqlServers {
		ExtCore_Context context;

		public List<ExtCore_SqlServerSet> ServerSets = new List<ExtCore_SqlServerSet>();
		public ExtCore_SqlServers(ExtCore_Context context) {
			this.context = context;
			ServerSets.Add(new ExtCore_SqlServerSet("mssql.example", null));
		}
    }

	public class ExtCore_SqlServerSet {
		public String Primary = null;
		public String Secondary = null;
		public ExtCore_SqlServerSet(String primary, String secondary) {
			Primary = primary;
			Secondary = secondary;
		}
	}
}
