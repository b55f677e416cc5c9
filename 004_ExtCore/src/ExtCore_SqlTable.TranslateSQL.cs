using System;
using System.Linq ;

namespace ExtCore {
	public abstract partial class ExtCore_SqlTable {

		/// <summary>
		/// Translates a string containing SQL from an external source into 
		/// a string with the External to Internal column translations applied.
		/// Statements that modify the database are dropped.
		/// </summary>
		/// <param name="strSource"></param>
		/// <returns></returns>
		public string TranslateSQL (string strSource) {
			string strUpper, strOutput;

			strOutput = "";

			// The output is rebuilt from the parsed tokens, so only tokens that survive the switch
			// reach the caller.
			foreach (string strToken in ExtCore_String.ParseSQL (context, strSource)) {
				strUpper = strToken.ToUpper () ;
				// Matching uses the upper-cased copy, so keywords match in any case, but the
				// original token text is what gets emitted.
				switch (strUpper) {
				// Modifying keywords and the statement separator are dropped without emitting
				// anything.
				case "DROP":
				case "EXEC":
				case "BACKUP":
				case "COMMIT":
				case "CREATE":
				case "DELETE":
				case "INSERT":
				case "UPDATE":
				case "ALTER":
				case "BEGIN":
				case "GRANT":
				case "CHECKPOINT":
				case "EXECUTE":
				case "RESTORE":
				case "ROLLBACK":
				case ";":
				  break ;

				case "AND":
				case "NOT":
				case "OR":
				case "ON":
				case "NULL":
				case "JOIN" :
				case "FROM" :
				case "SELECT" :
				case "WHERE" :
				case "INNER" :
				case "OUTER" :
				case "TABLE" :
				case "COUNT" :
				  strOutput = strOutput + " " + strToken + " " ;
				  break ;

				// Punctuation is appended without padding, e.g. tokens "A", "=", "1" give " A = 1
				// ".
				case "(": 
				case ")": 
				case "<": 
				case "=": 
				case ">": 
				strOutput = strOutput + strToken ;
				break ;

				default :
				// Quoted literals and names starting with "TB" pass through unchanged; everything
				// else goes through column translation.
				if (strToken.Substring (0, 1) == "'") {
				  strOutput = strOutput + " " + strToken + " " ;
				} else if (ExtCore_String.Substring(context, strUpper, 0, 2) == "TB") {
				  strOutput = strOutput + " " + strToken + " " ;
				} else {
				  strOutput = strOutput + " " + TranslateSQL_Column (strToken) + " " ;
				}
				break ;
				}
			}
			return strOutput ;
		}

		/// <summary>
		/// Converts the column name from an "external" name to an "internal" name.
		/// </summary>
		/// <param name="strSource"></param>
		/// <returns></returns>
		public string TranslateSQL_Column (string strSource) {
			string strOutput;

			// A null result means there is no mapping, and the token is kept as given.
			strOutput = TranslateDisplayToInternal (strSource) ;
			if (strOutput == null) {
				strOutput = strSource;
			}
			return strOutput ;
		}
	}
}
