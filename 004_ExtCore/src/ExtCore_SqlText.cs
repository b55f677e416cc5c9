/*
 * Converts SQL filter text between a symbolic form and an actual form. In the symbolic form,
 * tables appear as [base] or [Table/name] and columns as [display name] or [identity]. In the
 * actual form, the symbolic translator looks for TB and CL codes of six digits. Translate_ToActual
 * translates the names, then wraps the text in parentheses, then strips listed keywords;
 * Translate_ToSymbolic translates back and unwraps. Tables are resolved through the given base
 * table and context.global. Translate_ToSymbolic_UsingRegex is a separate rewrite of codes against
 * the loaded table list.
 */
#region Using directives
using System;
using System.Text;
using System.Text.RegularExpressions;
#endregion

namespace ExtCore
{
	#region ExtCore code
	public class ExtCore_SqlText
	{
		public ExtCore_Context context;
		public ExtCore_SqlText(ExtCore_Context context) {this.context = context;}
		
		/// <summary>
		/// Only the first and last characters are tested; both are removed and the inside trimmed.
		/// "()" gives an empty string, and " (a)" with a leading space is returned unchanged.
		/// </summary>
		public static string EnsureUnwrappedByParentheses(ExtCore_Context context, string strSource)
		{
			if (strSource.StartsWith("(") && strSource.EndsWith(")"))
			{
				if (strSource.Length == 2) return "";
				return (strSource.Substring(1, strSource.Length - 2).Trim());
			}
			return strSource;
		}
		/// <summary>
		/// Only a leading "(" is tested, so text that already starts with one is not wrapped again.
		/// </summary>
		public static string EnsureWrappedByParentheses(ExtCore_Context context, string strSource)
		{
			if (strSource.StartsWith("("))
				return strSource;
			return "(" + strSource + ")";
		}
		/// <summary>
		/// Tokens come from ExtCore_String.ParseSQL and are matched case-insensitively but kept in
		/// their original case. Listed commands and ";" are dropped, and the five bracket and
		/// comparison tokens are joined without spaces. Every other token, keyword or not, gets a
		/// space on each side. Example: tokens "(", "a", "=", "1", ")" give "( a = 1 )".
		/// </summary>
		public static string RemoveDangerousKeywords(ExtCore_Context context, string strSource)
		{
			string strNew;
			string[] arrKeyword;
			int intIndex;
			
			arrKeyword = ExtCore_String.ParseSQL(context, strSource);
			strNew = "";
			for (intIndex = 0; intIndex < arrKeyword.Length; intIndex++)
			{
				switch (arrKeyword[intIndex].ToUpper())
				{
					#region // Disallowed keywords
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
						strNew += ""; break;
					#endregion
					#region // Intrusive Keywords
					case "(":
					case ")":
					case "<":
					case "=":
					case ">":
						strNew += arrKeyword[intIndex];
						break;
					#endregion
					#region // Needed Keywords
					case "AND":
					case "NOT":
					case "OR":
					case "ON":
					case "NULL":
					case "JOIN":
					case "FROM":
					case "SELECT":
					case "WHERE":
					case "INNER":
					case "OUTER":
					case "TABLE":
					case "COUNT":
					#endregion
						strNew += " " + arrKeyword[intIndex] + " "; break;
					default:
						strNew += " " + arrKeyword[intIndex] + " "; break;
				}
			}
			return strNew;
		}
		public static string Translate_ToActual(ExtCore_Context context, string strSource, ExtCore_SqlTable sqltable)
		{
			string strSource2;
				
			strSource2 = TranslateNames_ToActual(context, strSource, sqltable);
			strSource2 = EnsureWrappedByParentheses(context, strSource2);
			strSource2 = RemoveDangerousKeywords(context, strSource2);

			return strSource2;
		}
		/// <summary>
		/// No keyword removal runs here, so the symbolic text keeps every keyword.
		/// </summary>
		public static string Translate_ToSymbolic(ExtCore_Context context, string strSource, ExtCore_SqlTable sqltable)
		{
			string strSource2;
			
			strSource2 = TranslateNames_ToSymbolic(context, strSource, sqltable);
			strSource2 = EnsureUnwrappedByParentheses(context, strSource2);
			
			return strSource2;
		}
		/// <summary>
		/// Copies strSource while replacing [base] and [Table/name] references with actual table
		/// names. Each reference may be followed by .[column], .[identity] or a CL code. On a
		/// lookup or syntax error it reports through ExtCore_Util.DisplayError and appends the rest
		/// untranslated, so output can be partly translated. Example: with a base table whose
		/// TableNameAs is null, "[base].[identity] &gt; 0" becomes the base TableName, a period,
		/// the identity column's Name, then " &gt; 0".
		/// </summary>
		public static string TranslateNames_ToActual(ExtCore_Context context, string strSource, ExtCore_SqlTable sqltableBase)
		{
			int intIndex1, intIndex2, intIndex3, intLength;
			string strValue1, strValue2;
			ExtCore_DescObj descobj;
			ExtCore_SqlTable sqltable;
			StringBuilder stbSource;

			int intIndex = 0;
			stbSource = new StringBuilder();
			// intIndex marks the first source character not yet copied or translated.
			while(intIndex < strSource.Length)
			{
				intIndex2 = strSource.IndexOf("[", intIndex, StringComparison.CurrentCultureIgnoreCase);
				if (intIndex2 < 0)
				{
					stbSource.Append(strSource.Substring(intIndex));
					break;
				}
				intLength = strSource.Length - intIndex2;
				// Too short for "[base]": one character is copied per pass until this bracket
				// itself has been copied.
				if (intLength < 6)
				{
					stbSource.Append(strSource[intIndex]);
					intIndex += 1;
					continue;
				}
				// Matched case-insensitively; adding 5 moves intIndex2 onto the closing bracket of
				// "[base]".
				if (string.Compare(strSource.Substring(intIndex2, 6), "[base]", true) == 0)
				{
					// Without a base table the rest is copied untouched, including any later
					// references.
					if (sqltableBase == null)
					{
						stbSource.Append(strSource.Substring(intIndex));
						break;
					}
					intIndex3 = intIndex2 - intIndex;
					stbSource.Append(strSource.Substring(intIndex, intIndex3));
					if (sqltableBase.TableNameAs == null)
					{
						strValue2 = sqltableBase.TableName;
					}
					else
					{
						strValue2 = sqltableBase.TableNameAs;
					}
					sqltable = sqltableBase;
					intIndex2 += 5;
				}
				else
				{
					// Nine characters is the least a "[Table/x]" reference takes.
					if (intLength < 9)
					{
						stbSource.Append(strSource[intIndex]);
						intIndex += 1;
						continue;
					}
					if (string.Compare(strSource.Substring(intIndex2, 7), "[Table/", true) == 0)
					{
						intIndex3 = intIndex2 - intIndex;
						stbSource.Append(strSource.Substring(intIndex, intIndex3));
						intIndex1 = intIndex2 + 7;
						intIndex2 = strSource.IndexOf("]", intIndex1);
						if (intIndex2 == -1)
						{
							ExtCore_Util.DisplayError(context, "Missing closing bracket (])");
							stbSource.Append(strSource.Substring(intIndex));
							break;
						}
						intIndex3 = intIndex2 - intIndex1;
	
						if (intIndex3 > 48)
						{
							ExtCore_Util.DisplayError(context, "Length error when searching for closing bracket (]) on table name");
							stbSource.Append(strSource.Substring(intIndex));
							break;
						}
						// Unlike column names, the table name is trimmed before lookup; sqltable
						// receives the table found, which is used later for the column lookup.
						strValue1 = strSource.Substring(intIndex1, intIndex3);
						strValue1 = strValue1.Trim();
						strValue2 = context.global.GetTableName_Actual(strValue1, out sqltable);
						if (strValue2 == null)
						{
							ExtCore_Util.DisplayError(context, "Table \"" + strValue1 + "\" not found");
							stbSource.Append(strSource.Substring(intIndex));
							break;
						}
					}
					else
					{
						stbSource.Append(strSource[intIndex]);
						intIndex += 1;
						continue;
					}
				}
				
				// Append [TableName in sql format]
				stbSource.Append(strValue2);
				// Past the closing bracket; a reference at the very end of the text ends the loop.
				intIndex = intIndex2 + 1;
				if (intIndex == strSource.Length) break;
				
				// Look for period following [TableName]
				if (strSource[intIndex] != '.') continue;
				
				// At least three characters must follow the period, as the shortest column
				// reference "[x]" needs.
				if (intIndex + 3 >= strSource.Length)
				{
					ExtCore_Util.DisplayError(context, "Parsing error - column should be specified immediately after period following table qualifier");
					stbSource.Append(strSource.Substring(intIndex));
					break;
				}
				stbSource.Append('.');
				intIndex += 1;
				
				// [CL999999]
				intLength = strSource.Length - intIndex;
				// A CL code after the period is left in place, and later passes copy it as plain
				// text.
				if (intLength >= 8)
				{
					if (strSource.Substring (intIndex, 2) == "CL") continue;
				}
				
				// [columnname]
				if (strSource[intIndex] != '[')
				{
					ExtCore_Util.DisplayError(context, "Parsing error - left bracket ([) should be specified immediately after period following table qualifier");
					stbSource.Append(strSource.Substring(intIndex));
					break;
				}
				intIndex1 = intIndex + 1;
				intIndex2 = strSource.IndexOf("]", intIndex1);
				if (intIndex2 == -1)
				{
					ExtCore_Util.DisplayError(context, "Missing closing bracket (]) when specifying column");
					stbSource.Append(strSource.Substring (intIndex));
					break;
				}
				intIndex3 = intIndex2 - intIndex1;
				
				if (intIndex3 > 48)
				{
					ExtCore_Util.DisplayError(context, "Length error when searching for closing bracket (]) on column");
					stbSource.Append(strSource.Substring(intIndex));
					break;
				}
				strValue1 = strSource.Substring(intIndex1, intIndex3);
				descobj = null;
				// [identity], in any case, maps to the integer identity column, else the long one.
				// If the table has neither, it is looked up by display name like any other column.
				if (string.Compare(strValue1, "identity", true) == 0)
				{
					descobj = sqltable.descintegerIdentity;
					if (descobj == null) descobj = sqltable.desclongIdentity;
				}
				if (descobj == null)
				{
					descobj = sqltable.FindColumnByDisplayName(strValue1);
					if (descobj == null)
					{
						ExtCore_Util.DisplayError(context, "Column \"" + strValue1 + "\" not found");
						stbSource.Append(strSource.Substring (intIndex));
						break;
					}
				}
				// The column's Name, not its display name, goes into the output.
				stbSource.Append(descobj.Name);
				intIndex = intIndex2 + 1;
			}
			return stbSource.ToString();
		}
		/// <summary>
		/// Inverse of TranslateNames_ToActual. It finds TB codes of six digits and writes them as
		/// [base], [Table/alias] or a symbolic table name. A following .CL code becomes .[display
		/// name] or .[identity], and unresolved codes stay as they were. Example: with a base table
		/// of TableId 42 and no TableNameAs, "TB000042.CL000007" becomes "[base].[Amount]" when
		/// FindColumn_Conditional(7) returns a column displayed as Amount.
		/// </summary>
		public static string TranslateNames_ToSymbolic(ExtCore_Context context, string strSource, ExtCore_SqlTable sqltableBase)
		{
			string strValue1, strValue2;
			int intIndex1, intIndex3, intLength, intValue;
			bool flgTableNotFound;
			ExtCore_DescObj descobj = null;
			ExtCore_SqlTable sqltable;
			StringBuilder stbSource;

			int intIndex = 0;
			stbSource = new StringBuilder();
			while(intIndex < strSource.Length)
			{
				intIndex1 = strSource.IndexOf("TB", intIndex);
				if (intIndex1 < 0)
				{
					stbSource.Append(strSource.Substring(intIndex));
					break;
				}
				// A TB followed by fewer than six characters cannot be a code, so the rest is
				// copied and scanning ends.
				if (intIndex1 + 7 >= strSource.Length)
				{
					stbSource.Append(strSource.Substring(intIndex));
					break;
				}
				if (intIndex1 != intIndex)
				{
					intIndex3 = intIndex1 - intIndex;
					stbSource.Append(strSource.Substring(intIndex, intIndex3));
				}
				// When the parse reports failure through its out flag, only "TB" is copied and
				// scanning resumes right after it.
				intValue = ExtCore_Int32.Parse(context, strSource.Substring(intIndex1 + 2, 6), out flgTableNotFound);
				if (flgTableNotFound)
				{
					stbSource.Append(strSource.Substring (intIndex1, 2));
					intIndex = intIndex1 + 2;
					continue;
				}
				
				strValue2 = strSource.Substring (intIndex1, 8);
				intIndex = intIndex1 + 8;
				
				// Get tablename based on referenced/referencing criteria
				sqltable = null;
				strValue1 = null;
				// The base table matches by TableId when it has no TableNameAs; otherwise
				// TableNameAs is compared with the whole eight-character code. Failing that, an
				// alias the base table holds for this id gives "Table/alias".
				if (sqltableBase != null)
				{
					if (sqltableBase.TableNameAs == null)
					{
						if (sqltableBase.TableId == intValue)
						{
							strValue1 = "base";
							sqltable = sqltableBase;
						}
					}
					else
					{
						if (sqltableBase.TableNameAs == strValue2)
						{
							strValue1 = "base";
							sqltable = sqltableBase;
						}
					}
					if (strValue1 == null)
					{
						strValue1 = sqltableBase.FindAlias(intValue);
						if (strValue1 != null)
						{
							strValue1 = "Table/" + strValue1;
							sqltable = sqltableBase;
						}
					}
				}

				// If not found, get standard tablename
				if (strValue1 == null)
				{
					// Falls back to the global lookup, which also sets sqltable for the column
					// step.
					strValue1 = context.global.GetTableName_Symbolic(intValue, out sqltable);
				}
				
				// If not found, use tablename and id as accquired
				if (strValue1 == null)
				{
					// The code is copied unchanged, and a column code after it is left as plain
					// text.
					stbSource.Append(strValue2);
					continue;
				}
				
				// Add [TableName]
				stbSource.Append('[');
				stbSource.Append(strValue1);
				stbSource.Append(']');
				// Without a table there is no column lookup, so a following column code stays as
				// is.
				if (sqltable == null) continue;
				
				// Continue with rest of text if we reached the end
				if (intIndex == strSource.Length)
					break;
				
				// Continue with rest of text if period not found
				if (strSource[intIndex] != '.') continue;
				
				stbSource.Append('.');
				intIndex += 1;
				
				// Continue with rest of text if [CL999999] not found
				intLength = strSource.Length - intIndex;
				// The period is already copied; when no CL code follows, the remaining text is
				// left for the next passes.
				if (intLength < 8 || strSource.Substring(intIndex, 2) != "CL") continue;

				// Continue with rest of text if invalid columnid
				intValue = ExtCore_Int32.Parse(context, strSource.Substring(intIndex + 2, 6), out flgTableNotFound);
				if (flgTableNotFound) continue;
				
				// Continue with rest of text if invalid descobj
				descobj = sqltable.FindColumn_Conditional(intValue);
				if (descobj == null) continue;
				
				// Insert column namer
				stbSource.Append('[');
				// Either identity column is written as [identity], which TranslateNames_ToActual
				// maps back.
				if (descobj == sqltable.descintegerIdentity || descobj == sqltable.desclongIdentity)
				{
					stbSource.Append("identity");
				}
				else
				{
					stbSource.Append(descobj.DisplayName);
				}
				stbSource.Append(']');
				// Skips the eight characters of the CL code just translated.
				intIndex += 8;
			}
			return stbSource.ToString();
		}
		/// <summary>
		/// Replaces every CL or TB code of six digits with a name. With flgFull set it writes the
		/// code, a colon and the name, e.g. "TB000042" becomes "TB000042:" plus the table's
		/// SymbolicName. Codes that resolve to nothing stay unchanged.
		/// </summary>
		public static string Translate_ToSymbolic_UsingRegex(ExtCore_Context context, string strSource, bool flgFull)
		{
			MatchEvaluator MatchEvaluatorCallback;
			Regex regexObj;

			MatchEvaluatorCallback = delegate(Match match)
			{
				// Runs for each match, before the table list is read.
				context.global.LoadTables();
				
				string strMatch = match.Groups[0].Value;
				int intID;
				
				string strPrefix = strMatch.Substring(0,2);

				switch (strPrefix)
				{
					case "CL":
						
						// The pattern guarantees six digits, so int.Parse succeeds here.
						intID = int.Parse(strMatch.Substring(2, 6));
						// The first table, in TableList order, whose FindColumn_Conditional
						// returns a column supplies the name.
						foreach(ExtCore_SqlTable sqltable in context.global.TableList)
						{
							ExtCore_DescObj desc = sqltable.FindColumn_Conditional(intID);
							if (desc != null)
							{
								if (flgFull)
								{
									return strMatch + ":" + desc.DisplayName;
								}
								else
								{
									return desc.DisplayName;
								}
							}
						}
						return strMatch;

					case "TB":
						
						intID = int.Parse(strMatch.Substring(2, 6));
						// Within each table the id is tested before its aliases. An alias on an
						// earlier table therefore wins over an id match on a later one.
						foreach(ExtCore_SqlTable sqltable in context.global.TableList)
						{
							if (sqltable.TableId == intID)
							{
								if (flgFull)
								{
									return strMatch + ":" + sqltable.SymbolicName;
								}
								else
								{
									return sqltable.SymbolicName;
								}
							}
							string strAlias = sqltable.FindAlias(intID);
							if (strAlias != null)
							{
								if (flgFull)
								{
									return strMatch + ":" + strAlias;
								}
								else
								{
									return strAlias;
								}
							}
						}
						return strMatch;
				}

				return strMatch;
			};
			regexObj = new Regex("(CL|TB)[0-9]{6}", RegexOptions.Compiled);
			return regexObj.Replace(strSource, MatchEvaluatorCallback);
		}
	}
	#endregion
}
