using System;
using System.Collections;
//================================
namespace ExtCore
{// open namespace

public class ExtCore_SqlParse
{
public ExtCore_Context context;

public static string GetSql(ExtCore_Context context, string strColumnName, string strText)
{// open method
	return GetSql(context, strColumnName, strText, false);
}// close method
public static string GetSql(ExtCore_Context context, string strColumnName, string strText, bool flgNumeric)
{// open method
	return GetSql(context, strColumnName, strText, flgNumeric, true);
}// close method
public static string GetSql(ExtCore_Context context, string strColumnName, string strText, bool flgNumeric, bool flgGeneric)
{// open method
	strText = strText.Trim();
	// EXIT IF NO TEXT
	if (strText.Length == 0)
		return "";
//
	string strSql;
// SPECIAL TOKENSET: SELECT BLANK
	if (strText == "/b")
	{// open special operator
		strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", "");
		return strSql;
	}// close special operator
// SPECIAL TOKENSET: SELECT NON-BLANK
	if (strText == "/n")
	{// open special operator
		strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " > ", "");
		return strSql;
	}// close special operator
// GET CRITERIA TOKENS
	ArrayList arrayTokens = GetTokens(context, strText);
// FIRST TOKEN
	string strToken;
	strToken = (string)arrayTokens[0];
// SPECIAL STRING?
	if (strToken.StartsWith("\"") == true)
	{
		strToken = strToken.Substring(1, strToken.Length - 2);
		strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken);
	}
	// SPECIAL GREATER THAN?
	else if (strToken.StartsWith(">") == true)
	{
		strToken = strToken.Substring(1, strToken.Length - 1);
		strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " > ", strToken);
	}
	// SPECIAL LESS THAN?
	else if (strToken.StartsWith("<") == true)
	{
		strToken = strToken.Substring(1, strToken.Length - 1);
		strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " < ", strToken);
	}
	// NUMERIC FIELDS?
	else if (flgNumeric == true)
	{// open numeric field
		if (ExtCore_String.IsNumeric(context, strToken) == true)
		{// open numeric literal
			strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken, false);
		}// close numeric literal
		else
		{// open string literal
			strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken, true);
		}// close string literal
	}// close numeric field
	// GENERIC FIELDS?
	else if (flgGeneric == true)
	{
		strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " LIKE ", strToken + "%");
	}
	else
	{// DATABASE SPECIFIC FIELDS
//
		strSql = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken, true);
	}
// MOVE TO SECOND TOKEN
	int intIndex;
	for (intIndex = 1; intIndex < arrayTokens.Count; intIndex++)
	{// open search token loop
		strToken = (string)arrayTokens[intIndex];
		if (strToken.ToLower() == ",")
		{// open token
			intIndex++;
			if (intIndex != arrayTokens.Count)
			{// open next token
				strToken = (string)arrayTokens[intIndex];
				string strSql2;
				if (strToken.StartsWith("\"") == true)
				{
					strToken = strToken.Substring(1, strToken.Length - 2);
					strSql2 = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken);
				}
				// SPECIAL GREATER THAN?
				else if (strToken.StartsWith(">") == true)
				{
					strToken = strToken.Substring(1, strToken.Length - 1);
					strSql2 = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " > ", strToken);
				}
				// SPECIAL LESS THAN?
				else if (strToken.StartsWith("<") == true)
				{
					strToken = strToken.Substring(1, strToken.Length - 1);
					strSql2 = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " < ", strToken);
				}
				// NUMERIC FIELDS?
				else if (flgNumeric == true)
				{// open numeric field
					if (ExtCore_String.IsNumeric(context, strToken) == true)
					{// open numeric literal
						strSql2 = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken, false);
					}// close numeric literal
					else
					{// open string literal
						strSql2 = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken, true);
					}// close string literal
				}// close numeric field
				// GENERIC FIELDS?
				else if (flgGeneric == true)
				{
					strSql2 = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " LIKE ", strToken + "%");
				}
				// DATABASE SPECIFIC FIELDS
				else
				{
					strSql2 = ExtCore_SqlTable.StringFromRelation(context, strColumnName, " = ", strToken, true);
				}
// ADD CLAUSE
				strSql = ExtCore_SqlTable.StringFromOr(context, strSql, strSql2);
			}// close next token
		}// close token
	}// close search token loop
// RETURN VALUE
	return strSql;
}// close method
public static ArrayList GetTokens(ExtCore_Context context, string strText)
{// open GetTokens
	ArrayList arrayTokens = new ArrayList();

	int intIndex = 0;
	while (intIndex < strText.Length)
	{// open loop
		char cChar = strText[intIndex];
		// IS SPACE?
		if (cChar == ' ')
		{
			intIndex++;
		}
		// IS LITERAL STRING?
		else if (cChar == '"')
		{
			GetTokens_Literal(context, strText, ref intIndex, arrayTokens);
		}
		// IS DELIMITER COMMA?
		else if (cChar == ',')
		{
			string strToken;
			strToken = "";
			strToken += cChar;
			arrayTokens.Add(strToken);
			intIndex++;
		}
		else
		{
			GetTokens_Token(context, strText, ref intIndex, arrayTokens);
		}
	}// close loop
	return arrayTokens;
}// close GetTokens
public static void GetTokens_Literal(ExtCore_Context context, string strText, ref int intIndex, ArrayList arrayItemTypes)
{// open GetTokens_Literal
	string strToken;
	strToken = "\"";
	// INCREMENT TO CHARACTER AFTER QUOTE MARK
	intIndex++;
	while (intIndex < strText.Length)
	{// open loop
		char cChar = strText[intIndex];
		if (cChar == '"')
		{
			strToken += cChar;
			arrayItemTypes.Add(strToken);
			intIndex++;
			return;
		}
		else
		{
			strToken += cChar;
			intIndex++;
		}
	}// close loop
// MISSING QUOTE MARK
	strToken += "\"";
	arrayItemTypes.Add(strToken);
}// close GetTokens_Literal
public static void GetTokens_Token(ExtCore_Context context, string strText, ref int intIndex, ArrayList arrayItemTypes)
{
	char cChar = strText[intIndex];
	string strToken;
	strToken = "";
	strToken += cChar;
	intIndex++;
// STORE TOKEN UNTIL DELIMITER IS FOUND
	while (intIndex < strText.Length)
	{// open loop
		cChar = strText[intIndex];
		if (cChar == ',')
		{// open delimiter token
			arrayItemTypes.Add(strToken);
			strToken = "";
			strToken += cChar;
			arrayItemTypes.Add(strToken);
			intIndex++;
			return;
		}// close delimiter token
		else
		{
			strToken += cChar;
			intIndex++;
		}
	}// close loop
	arrayItemTypes.Add(strToken);
}
}// close class

}// close namespace
