/*
 * Turns a user's filter text for one column into a SQL condition string. GetSql trims the text,
 * handles two special codes, then splits the rest with GetTokens into values and commas. GetTokens
 * hands quoted runs to GetTokens_Literal and everything else to GetTokens_Token. The first value
 * and each value after a comma become relations through ExtCore_SqlBuilder.StringFromRelation, and
 * those relations are joined with StringFromOr, so commas mean OR.
 */
using System;
using System.Collections.Generic;

namespace ExtCore
{
	public class ExtCore_Mobi_Table_SqlParse
	{
		public ExtCore_Context context;

		/// <summary>
		/// Plain-text form: not numeric, and through the next overload, generic.
		/// </summary>
		public static string GetSql
		(
			ExtCore_Context context, string strColumnName, string strText)
		{
			return GetSql(context, strColumnName, strText, false);
		}

		/// <summary>
		/// flgGeneric defaults to true, so non-numeric plain values become prefix LIKE matches.
		/// </summary>
		public static string GetSql
		(
			ExtCore_Context context, string strColumnName, string strText,
			bool flgNumeric)
		{
			return GetSql(context, strColumnName, strText, flgNumeric, true);
		}

		public static string GetSql
		(
			ExtCore_Context context, string strColumnName, string strText,
			bool flgNumeric, bool flgGeneric)
		{
			string		strSql;

			// Null or blank text yields an empty string, meaning no condition.
			if (strText == null)
				return "";

			strText = strText.Trim();
			if (strText.Length == 0)
				return "";

			// /b and /n compare the column with an empty value, using = and > respectively.
			if (strText == "/b")
			{
				strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
				strColumnName,
				" = ", "");
				return(strSql);
			}

			if (strText == "/n")
			{
				strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
				strColumnName,
				" > ", "");
				return(strSql);
			}

			string		strFirstValue;
			string		strLastValue;

			// The trimmed text starts with a non-space character, so at least one token exists and
			// listTokens[0] is always present.
			List<string> listTokens = GetTokens(context, strText);

			strFirstValue = listTokens[0];
			// Quoted tokens always begin and end with a quote because GetTokens_Literal closes
			// unterminated ones, so stripping one character from each end never fails and gives an
			// exact match.
			if (strFirstValue.StartsWith("\""))
			{
				strFirstValue = strFirstValue.Substring(1,
				strFirstValue.Length - 2);
				strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
				strColumnName,
				" = ", strFirstValue);
			}
			else
				if (strFirstValue.StartsWith(">"))
			{
				// The leading > or < is dropped and the rest, spaces included, becomes the
				// compared value, e.g. >10 gives column > 10.
				strFirstValue = strFirstValue.Substring(1,
				strFirstValue.Length - 1);
				strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
				strColumnName,
				" > ", strFirstValue);
			}
			else
				if (strFirstValue.StartsWith("<"))
			{
				strFirstValue = strFirstValue.Substring(1,
				strFirstValue.Length - 1);
				strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
				strColumnName,
				" < ", strFirstValue);
			}
			else
				if (flgNumeric)
			{
				// With flgNumeric, the fifth StringFromRelation argument is false only when
				// IsStringNumeric accepts the value.
				if (ExtCore_Mobi_Table_Util.IsStringNumeric(
				context, strFirstValue))
				{
					strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
					strColumnName,
					" = ", strFirstValue, false);
				}
				else
				{
					strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
					strColumnName,
					" = ", strFirstValue, true);
				}
			}
			else
				if (flgGeneric)
			{
				// Generic mode appends % so the value matches as a prefix: abc becomes LIKE abc%.
				strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
				strColumnName,
				" LIKE ", strFirstValue + "%");
			}
			else
			{
				strSql = ExtCore_SqlBuilder.StringFromRelation ( context,
				strColumnName,
				" = ", strFirstValue, true);
			}

			// Only a comma token triggers work: the token after it is classified by the same rules
			// as the first and ORed onto strSql, while tokens not preceded by a comma are skipped.
			// Example with the defaults: >10, "abc", x gives column > 10 OR column = abc OR column
			// LIKE x%.
			for  ( int intOrIndex = 1;
				   intOrIndex < listTokens.Count;
				   intOrIndex ++)
			{
				strFirstValue = listTokens[intOrIndex];
				if (strFirstValue.ToLower() == ",")
				{
					intOrIndex ++;
					// A final comma has no value after it, so nothing is added.
					if (intOrIndex != listTokens.Count)
					{
						strFirstValue = listTokens[intOrIndex];
						string		strOrClause;
						if (strFirstValue.StartsWith("\""))
						{
							strFirstValue = strFirstValue.Substring(1,
							strFirstValue.Length - 2);
							strOrClause = ExtCore_SqlBuilder.
							StringFromRelation ( context,
							strColumnName,
							" = ", strFirstValue);
						}
						else
							if (strFirstValue.StartsWith(">"))
						{
							strFirstValue = strFirstValue.Substring(1,
							strFirstValue.Length - 1);
							 strOrClause =ExtCore_SqlBuilder.StringFromRelation(
							context,
							strColumnName,
							" > ", strFirstValue);
						}
						else
							if (strFirstValue.StartsWith("<"))
						{
							strFirstValue = strFirstValue.Substring(1,
							strFirstValue.Length - 1);
							strOrClause = ExtCore_SqlBuilder.
							StringFromRelation ( context,
							strColumnName,
							" < ", strFirstValue);
						}
						else
							if (flgNumeric)
						{
							if (ExtCore_Mobi_Table_Util.IsStringNumeric(
							context, strFirstValue))
							{
								strOrClause = ExtCore_SqlBuilder.
								StringFromRelation(
								context,
								strColumnName,
								" = ", strFirstValue, false);
							}
							else
							{
								strOrClause = ExtCore_SqlBuilder.
								StringFromRelation(
								context,
								strColumnName,
								" = ", strFirstValue, true);
							}
						}
						else
							if (flgGeneric)
						{
							strOrClause = ExtCore_SqlBuilder.
							StringFromRelation ( context,
							strColumnName,
							" LIKE ", strFirstValue + "%");
						}
						else
						{
							strOrClause = ExtCore_SqlBuilder.
							StringFromRelation ( context,
							strColumnName,
							" = ", strFirstValue, true);
						}
						strSql = ExtCore_SqlBuilder.StringFromOr(context,
						strSql, strOrClause);
					}
				}
			}
			return strSql;
		}

		/// <summary>
		/// Each helper advances intIndex past what it read, so the loop always moves forward;
		/// spaces are skipped only between tokens.
		/// </summary>
		public static List<string> GetTokens
		(
			ExtCore_Context 	context, 
			string				strText)
		{
			List<string>	listItemTypes = new List<string>();
			int			intIndex = 0;

			while(intIndex < strText.Length)
			{
				char		cItem;

				cItem = strText[intIndex];
				if (cItem == ' ')
				{
					intIndex ++;
					continue;
				}
				else
					if(cItem == '\"')
				{
					GetTokens_Literal(context, strText, ref intIndex,
					listItemTypes);
					continue;
				}
				else
					if(cItem == ',')
				{
					string	strToken = "";
					strToken += cItem.ToString();
					listItemTypes.Add(strToken);
					intIndex++;
					continue;
				}
				GetTokens_Token(context, strText, ref intIndex, listItemTypes);
			}
			return listItemTypes;
		}

		/// <summary>
		/// Reads from the opening quote to the next quote, keeping both quotes in the token, so
		/// commas and spaces inside stay part of it. If the text ends first, a closing quote is
		/// added.
		/// </summary>
		public static void GetTokens_Literal
		(
			ExtCore_Context 	context, 
			string 				strText, 
			ref int 			intIndex, 
			List<string> 		listItemTypes)
		{
			string	strToken = "\"";
			intIndex ++;
			while(intIndex < strText.Length)
			{
				char c = strText[intIndex];
				if (c == '\"')
				{
					strToken += c.ToString();
					listItemTypes.Add(strToken);
					intIndex ++;
					return;
				}
				strToken += c.ToString();
				intIndex ++;
			}
			strToken += "\"";
			listItemTypes.Add(strToken);
		}
		
		/// <summary>
		/// Reads up to but not including the next comma, so inner and trailing spaces stay in the
		/// token: abc ,x gives "abc " and then the comma, which is added as its own token and
		/// consumed.
		/// </summary>
		public static void GetTokens_Token
		(
			ExtCore_Context 	context, 
			string 			strText, 
			ref int intIndex, 	List<string> 		listItemTypes)
		{
			string	strToken;
			char	c = strText[intIndex];
			strToken = "";
			strToken += c.ToString();
			intIndex ++;

			while(intIndex < strText.Length)
			{
				c = strText[intIndex];

				if (c == ',')
				{
					listItemTypes.Add(strToken);
					strToken = "";
					strToken += c.ToString();
					listItemTypes.Add(strToken);
					intIndex ++;
					return;
				}
				strToken += c.ToString();
				intIndex ++;
			}
			listItemTypes.Add(strToken);
		}
	}
}
