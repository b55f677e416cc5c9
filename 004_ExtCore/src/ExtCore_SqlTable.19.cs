/*
 * Builds SQL WHERE-clause fragments as plain strings and merges them into a running condition.
 * Leaf builders each return one parenthesized predicate: IN lists from table rows or lists, NULL
 * tests, comparisons and symbol placeholders. The ...And and ...Or wrappers take the condition
 * built so far as strWhere and join the new predicate with StringFromAnd or StringFromOr, where an
 * empty string stands for "no condition yet". A caller typically starts from "" and threads the
 * returned string through successive calls. The file also has a row swap that keeps the identity
 * column in place, and a lookup from a display name to an internal column expression that searches
 * this table first and then its joined tables.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Transactions;
using System.Collections.Generic;


namespace ExtCore
{
  public abstract partial class ExtCore_SqlTable : IComparable
  {
    // --------------------------------------
    // MISC STRING
    // --------------------------------------
    public static string StringFromDateToAnd(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeLimit)
    {
      // Builds the date predicate with the StringFromDateTo overload that matches these argument
      // types, then ANDs it onto strWhere.
      string strRel = StringFromDateTo(context, dateValue, descdatetimeLimit);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromDateToOr(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime, DateTime dateLimit)
    {
      // Same pattern as the And variant, but the date predicate is ORed onto strWhere.
      string strRel = StringFromDateTo(context, descdatetime, dateLimit);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromDateToOr(ExtCore_Context context, string strWhere, string strColumn, DateTime dateLimit)
    {
      // Here the column is given by name rather than by descriptor, and the result is ORed onto
      // the existing condition.
      string strRel = StringFromDateTo(context, strColumn, dateLimit);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromDateToOr(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeLimit)
    {
      // The date value is on the left and the descriptor supplies the limit, so the operands are
      // the reverse of the descriptor-first overload above.
      string strRel = StringFromDateTo(context, dateValue, descdatetimeLimit);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromExists(ExtCore_Context context, string strTableName, string strRel)
    {
      // Table name and relation are inserted verbatim, so strRel must already be valid SQL in
      // terms of strTableName. For example, ("Orders", "(Orders.CustId = Cust.Id)") gives "(EXISTS
      // (SELECT * FROM Orders WHERE (Orders.CustId = Cust.Id)))".
      return "(EXISTS (SELECT * FROM " + strTableName + " WHERE " + strRel + "))";
    }
    // -------------------------------
    public static string StringFromIn(ExtCore_Context context, ExtCore_SqlTable sqltable)
    {
      // This overload and the reference-table overload below refuse to run on the Mobile platform
      // and throw before reading any rows.
      if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
      {
        throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", "StringFromIn", 16475);
      }
      int intRow;
      int intInId;
      DataRow datarow;
      bool flgFirst = true;

      // The identity descriptor of the given table supplies both the column name for the IN test
      // and the value read from each row.
      ExtCore_DescInteger descintIdentity = sqltable.descintegerIdentity;

      // The capacity is only an estimate, 100 characters plus about 6 per row, and the builder
      // grows past it as needed.
      StringBuilder sb = new StringBuilder(100 + sqltable.dtable.Rows.Count * 6);
      sb.Append("(" + descintIdentity.SqlColName + " IN (");

      // Every row of the in-memory DataTable is visited in index order, so the IN list follows
      // table order, not key order.
      for (intRow = 0; intRow < sqltable.dtable.Rows.Count; intRow++)
      {
        datarow = sqltable.dtable.Rows[intRow];
        // Deleted rows are skipped because their current values can no longer be read through a
        // DataRow. They also should not match a row that is about to be removed.
        if (datarow.RowState != DataRowState.Deleted)
        {
          if (flgFirst)
          {
            flgFirst = false;
          }
          else
          {
            sb.Append(",");
          }

          // flgFirst puts a comma before every id except the first, so rows with ids 4 and 9 give
          // "(Id IN (4,9))". If no live rows remain, the result is "(Id IN ())".
          intInId = descintIdentity.GetDataForSpecifiedRow(datarow);
          sb.Append(intInId.ToString());
        }
      }
      // The first parenthesis closes the value list and the second closes the whole predicate.
      sb.Append("))");
      return sb.ToString();
    }
    // -------------------------------
    public static string StringFromIn(ExtCore_Context context, ExtCore_DescInteger descint, ExtCore_SqlTable sqltableReference, ExtCore_DescInteger descintReference)
    {
      // The Mobile platform is rejected here as well, before any row is read.
      if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
      {
        throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", "StringFromIn", 16513);
      }
      int intRow;
      int intInId;
      DataRow datarow;
      bool flgFirst = true;

      // The column tested comes from descint, while the values come from a different table's
      // descintReference column. This lets the condition match one table's foreign key against
      // another table's loaded rows.
      StringBuilder sb = new StringBuilder(100 + sqltableReference.dtable.Rows.Count * 6);
      sb.Append("(" + descint.SqlColName + " IN (");

      for (intRow = 0; intRow < sqltableReference.dtable.Rows.Count; intRow++)
      {
        datarow = sqltableReference.dtable.Rows[intRow];
        if (datarow.RowState != DataRowState.Deleted)
        {
          if (flgFirst)
          {
            flgFirst = false;
          }
          else
          {
            sb.Append(",");
          }

          // Values are read with the reference descriptor from rows of the reference table, and
          // deleted rows are skipped as in the overload above.
          intInId = descintReference.GetDataForSpecifiedRow(datarow);
          sb.Append(intInId.ToString());
        }
      }
      sb.Append("))");
      return sb.ToString();
    }
    // -------------------------------
    public static string StringFromIn(ExtCore_Context context, ExtCore_DescInteger descint, List<int> arraylistIntegers)
    {
      int intRow;
      int intInId;

      bool flgFirst = true;

      // Integers are written straight into the SQL text. The list order and any duplicates are
      // kept, so [3,3,7] gives "(Col IN (3,3,7))".
      StringBuilder sb = new StringBuilder(100 + arraylistIntegers.Count * 6);
      sb.Append("(" + descint.SqlColName + " IN (");

      for (intRow = 0; intRow < arraylistIntegers.Count; intRow++)
      {
        if (flgFirst)
        {
          flgFirst = false;
        }
        else
        {
          sb.Append(",");
        }

        // An empty list leaves the IN list empty and produces "(Col IN ())".
        intInId = arraylistIntegers[intRow];
        sb.Append(intInId.ToString());
      }
      sb.Append("))");

      return sb.ToString();
    }
    // -------------------------------
    public static string StringFromIn(ExtCore_Context context, ExtCore_DescString descstr, List<string> listStrings)
    {
      int i;
      string str;
      bool flgFirst = true;

      // String values are embedded as quoted literals, so the capacity estimate allows more room
      // per item than the integer versions.
      StringBuilder sb = new StringBuilder(1000 + listStrings.Count * 10);
      sb.Append("(" + descstr.SqlColName + " IN (");

      for (i = 0; i < listStrings.Count; i++)
      {
        if (flgFirst)
        {
          flgFirst = false;
        }
        else
        {
          sb.Append(",");
        }

        str = listStrings[i];
        // A null entry becomes an empty literal ''. Each single quote is doubled, so it's becomes
        // 'it''s'.
        sb.Append("'" + (str ?? "").Replace("'", "''") + "'");
      }
      sb.Append("))");

      return sb.ToString();

    }

    // -------------------------------
    public static string StringFromIn(ExtCore_Context context, string strColName, List<int> arraylistIntegers)
    {
      int intRow;
      int intInId;

      bool flgFirst = true;

      // Same as the descriptor version, except that the caller supplies the column expression
      // directly as text.
      StringBuilder sb = new StringBuilder(100 + arraylistIntegers.Count * 6);
      sb.Append("(" + strColName + " IN (");

      for (intRow = 0; intRow < arraylistIntegers.Count; intRow++)
      {
        if (flgFirst)
        {
          flgFirst = false;
        }
        else
        {
          sb.Append(",");
        }

        intInId = arraylistIntegers[intRow];
        sb.Append(intInId.ToString());
      }
      sb.Append("))");

      return sb.ToString();
    }
    // -------------------------------
    public static string StringFromIn(ExtCore_Context context, ExtCore_DescInteger descint, List<int> arraylistIntegers, ExtCore_SqlParmList sqlparmlist)
    {
      int intRow;
      int intInId;

      bool flgFirst = true;

      // Unlike the literal versions, each value is bound as a SQL parameter and only its
      // placeholder name goes into the text.
      StringBuilder sb = new StringBuilder(100 + arraylistIntegers.Count * 6);
      sb.Append("(" + descint.SqlColName + " IN (");

      for (intRow = 0; intRow < arraylistIntegers.Count; intRow++)
      {
        if (flgFirst)
        {
          flgFirst = false;
        }
        else
        {
          sb.Append(",");
        }

        intInId = arraylistIntegers[intRow];
        // Every element adds one new parameter to sqlparmlist, even when values repeat. The
        // returned fragment must run with that same parameter list, or its placeholders will have
        // no values.
        ExtCore_SqlParm sqlparm = sqlparmlist.AddParm_Integer(intInId);
        sb.Append(sqlparm.ParmName);
      }
      sb.Append("))");

      return sb.ToString();
    }
    // -------------------------------
    public static string StringFromIn(ExtCore_Context context, ExtCore_DescLong desclong, List<Int64> arraylist, ExtCore_SqlParmList sqlparmlist)
    {
      int intRow;
      Int64 inInId;

      bool flgFirst = true;

      // This is the Int64 counterpart of the parameter-based integer overload and follows the same
      // placeholder rules.
      StringBuilder sb = new StringBuilder(100 + arraylist.Count * 6);
      sb.Append("(" + desclong.SqlColName + " IN (");

      for (intRow = 0; intRow < arraylist.Count; intRow++)
      {
        if (flgFirst)
        {
          flgFirst = false;
        }
        else
        {
          sb.Append(",");
        }

        inInId = arraylist[intRow];
        // AddParm_Long registers the value as a long parameter, and its generated name is appended
        // in place of the number.
        ExtCore_SqlParm sqlparm = sqlparmlist.AddParm_Long(inInId);
        sb.Append(sqlparm.ParmName);
      }
      sb.Append("))");

      return sb.ToString();
    }
    // -------------------------------
    public static string StringFromInAnd(ExtCore_Context context, string strWhere, ExtCore_SqlTable sqltable)
    {
      // The IN predicate over the table's live identity values is ANDed onto the existing
      // condition, and the Mobile check inside StringFromIn still applies.
      string strRel = StringFromIn(context, sqltable);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInAnd(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, ExtCore_SqlTable sqltableReference, ExtCore_DescInteger descintReference)
    {
      // The foreign-key IN predicate built from the reference table is ANDed onto strWhere.
      string strRel = StringFromIn(context, descint, sqltableReference, descintReference);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInAnd(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, List<int> arraylistIntegers)
    {
      // The literal integer IN list is ANDed onto strWhere.
      string strRel = StringFromIn(context, descint, arraylistIntegers);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }

    // -------------------------------
    public static string StringFromInAnd(ExtCore_Context context, string strWhere, ExtCore_DescString descstr, List<string> listStrings)
    {
      // The quoted string IN list is ANDed onto strWhere.
      string strRel = StringFromIn(context, descstr, listStrings);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInAnd(ExtCore_Context context, string strWhere, string strColName, List<int> arraylistIntegers)
    {
      // The literal integer IN list on a named column is ANDed onto strWhere.
      string strRel = StringFromIn(context, strColName, arraylistIntegers);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInAnd(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, List<int> arraylistIntegers, ExtCore_SqlParmList sqlparmlist)
    {
      // The parameter-based IN list is ANDed onto strWhere, and sqlparmlist gains one parameter
      // per element.
      string strRel = StringFromIn(context, descint, arraylistIntegers, sqlparmlist);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInOr(ExtCore_Context context, string strWhere, ExtCore_SqlTable sqltable)
    {
      // The IN-variant Or wrappers mirror the And wrappers above but combine through StringFromOr.
      string strRel = StringFromIn(context, sqltable);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInOr(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, ExtCore_SqlTable sqltableReference, ExtCore_DescInteger descintReference)
    {
      string strRel = StringFromIn(context, descint, sqltableReference, descintReference);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInOr(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, List<int> arraylistIntegers)
    {
      string strRel = StringFromIn(context, descint, arraylistIntegers);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInOr(ExtCore_Context context, string strWhere, ExtCore_DescString descstr, List<string> listStrings)
    {
      string strRel = StringFromIn(context, descstr, listStrings);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInOr(ExtCore_Context context, string strWhere, string strColName, List<int> arraylistIntegers)
    {
      string strRel = StringFromIn(context, strColName, arraylistIntegers);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromInOr(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, List<int> arraylistIntegers, ExtCore_SqlParmList sqlparmlist)
    {
      string strRel = StringFromIn(context, descint, arraylistIntegers, sqlparmlist);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNot(ExtCore_Context context, string strWhere)
    {
      string strRel;
      // The whole input is wrapped, so "(A IN (1))" becomes "(NOT (A IN (1)))". An empty input
      // gives "(NOT )" because no empty check is made.
      strRel = "(NOT " + strWhere + ")";
      return strRel;
    }
    // -------------------------------
    public static string StringFromNotBlank(ExtCore_Context context, ExtCore_DescObj descobj)
    {
      // This compares against an empty string literal only, so NULL values are not matched by this
      // predicate.
      return "(" + descobj.SqlColName + " <> '')";
    }
    // -------------------------------
    public static string StringFromNotIn(ExtCore_Context context, ExtCore_SqlTable sqltable)
    {
      // Each NotIn overload builds the matching IN predicate and negates it with StringFromNot.
      // The Mobile restriction and the empty-list form "(NOT (Col IN ()))" carry through.
      string strRel = StringFromIn(context, sqltable);
      strRel = StringFromNot(context, strRel);
      return strRel;
    }
    // -------------------------------
    public static string StringFromNotIn(ExtCore_Context context, ExtCore_DescInteger descint, ExtCore_SqlTable sqltableReference, ExtCore_DescInteger descintReference)
    {
      string strRel = StringFromIn(context, descint, sqltableReference, descintReference);
      strRel = StringFromNot(context, strRel);
      return strRel;
    }
    // -------------------------------
    public static string StringFromNotIn(ExtCore_Context context, string strColName, List<int> arraylistIntegers)
    {
      string strRel = StringFromIn(context, strColName, arraylistIntegers);
      strRel = StringFromNot(context, strRel);
      return strRel;
    }
    // -------------------------------
    public static string StringFromNotIn(ExtCore_Context context, ExtCore_DescInteger descint, List<int> arraylistIntegers)
    {
      string strRel = StringFromIn(context, descint, arraylistIntegers);
      strRel = StringFromNot(context, strRel);
      return strRel;
    }
    // -------------------------------
    public static string StringFromNotIn(ExtCore_Context context, ExtCore_DescInteger descint, List<int> arraylistIntegers, ExtCore_SqlParmList sqlparmlist)
    {
      string strRel = StringFromIn(context, descint, arraylistIntegers, sqlparmlist);
      strRel = StringFromNot(context, strRel);
      return strRel;
    }
    // -------------------------------
    public static string StringFromNotNull(ExtCore_Context context, ExtCore_DescObj descobj)
    {
      // The column is taken from the descriptor's SqlColName, as in the other descriptor
      // overloads.
      return "(" + descobj.SqlColName + " IS NOT NULL)";
    }
    // -------------------------------
    public static string StringFromNotNull(ExtCore_Context context, string strColName)
    {
      return "(" + strColName + " IS NOT NULL)";
    }
    // -------------------------------
    public static string StringFromNotNullAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj)
    {
      string strRel = StringFromNotNull(context, descobj);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNotNullAnd(ExtCore_Context context, string strWhere, string strColName)
    {
      string strRel = StringFromNotNull(context, strColName);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNotNullOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj)
    {
      string strRel = StringFromNotNull(context, descobj);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNotNullOr(ExtCore_Context context, string strWhere, string strColName)
    {
      string strRel = StringFromNotNull(context, strColName);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNull(ExtCore_Context context, ExtCore_DescObj descobj)
    {
      // This gives "(Col IS NULL)", and the Null and NotNull wrappers below fold it into the
      // running condition.
      return "(" + descobj.SqlColName + " IS NULL)";
    }
    // -------------------------------
    public static string StringFromNull(ExtCore_Context context, string strColName)
    {
      return "(" + strColName + " IS NULL)";
    }
    // -------------------------------
    public static string StringFromNullAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj)
    {
      // The IS NULL test on the descriptor's column is ANDed onto strWhere.
      string strRel = StringFromNull(context, descobj);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNullAnd(ExtCore_Context context, string strWhere, string strColName)
    {
      string strRel = StringFromNull(context, strColName);
      strWhere = StringFromAnd(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNullOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj)
    {
      string strRel = StringFromNull(context, descobj);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromNullOr(ExtCore_Context context, string strWhere, string strColName)
    {
      string strRel = StringFromNull(context, strColName);
      strWhere = StringFromOr(context, strWhere, strRel);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromOr(ExtCore_Context context, string strRel1, string strRel2)
    {
      string strRel;

      // Only the exact empty string counts as "no condition", and it is how callers start a fresh
      // WHERE. If one side is empty, the other side is returned unwrapped, so ("", "(A=1)") gives
      // "(A=1)".
      if (strRel1 == "" && strRel2 == "")
      {
        strRel = "";
      }
      else if (strRel1 == "")
      {
        strRel = strRel2;
      }
      else if (strRel2 == "")
      {
        strRel = strRel1;
      }
      else
      {
        // Both sides are present, so they are wrapped together, so ("(A=1)", "(B=2)") gives
        // "((A=1) OR (B=2))". Repeated calls nest one more level each time.
        strRel = "(" + strRel1 + " OR " + strRel2 + ")";
      }
      return strRel;
    }

    // -------------------------------
    public static string StringFromOr(ExtCore_Context context, string strRel1, string strRel2, string strRel3)
    {
      string strRel;

      // The cases are checked from all-empty down to none-empty. Any empty argument drops out, and
      // the rest are joined in their original order.
      if (strRel1 == "" && strRel2 == "" && strRel3 == "")
      {
        strRel = "";
      }
      else if (strRel1 == "" && strRel2 == "")
      {
        strRel = strRel3;
      }
      else if (strRel1 == "" && strRel3 == "")
      {
        strRel = strRel2;
      }
      else if (strRel3 == "" && strRel2 == "")
      {
        strRel = strRel1;
      }
      else if (strRel3 == "")
      {
        // Only strRel3 is empty here, because every case with two or more empty inputs was handled
        // above.
        strRel = "(" + strRel1 + " OR " + strRel2 + ")";
      }
      else if (strRel2 == "")
      {
        strRel = "(" + strRel1 + " OR " + strRel3 + ")";
      }
      else if (strRel1 == "")
      {
        strRel = "(" + strRel2 + " OR " + strRel3 + ")";
      }
      else
      {
        // All three are present and are joined in one flat OR group rather than nested pairs.
        strRel = "(" + strRel1 + " OR " + strRel2 + " OR " + strRel3 + ")";
      }

      return strRel;
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, string strValue, bool flgQuote)
    {
      // The literal text "NULL" is never quoted, so strRel is expected to supply the keyword
      // before it. For example, ("Name", " IS", "NULL") gives "(Name IS NULL)".
      if (strValue == "NULL")
      {
        return "(" + strColumn + strRel + " NULL)";
      }

      // With flgQuote set, the value is turned into a literal by ExtCore_String.GetLiteral.
      // Without it, the value is inserted as raw SQL text such as a column name or parameter
      // placeholder.
      if (flgQuote)
      {
        return "(" + strColumn + strRel + ExtCore_String.GetLiteral(context, strValue) + ")";
      }
      else
      {
        // No spaces are added between the parts, so strRel must carry its own spacing. For
        // example, ("Qty", " > ", "5", false) gives "(Qty > 5)".
        return "(" + strColumn + strRel + strValue + ")";
      }

    }

    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote)
    {
      // The descriptor is reduced to its SqlColName, and the value is then handled by the
      // flag-controlled overload.
      return StringFromRelation(context, descobj.SqlColName, strRel, strValue, flgQuote);
    }

    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
    {
      // The parameter's name is inserted unquoted, so the statement must run with the list that
      // holds this parameter.
      return StringFromRelation(context, descobj.SqlColName, strRel, sqlparm.ParmName, false);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, string strValue)
    {
      // This form always quotes through GetLiteral, except for the "NULL" keyword, which is
      // handled as in the flag-controlled overload.
      if (strValue == "NULL")
      {
        return "(" + strColumn + strRel + " NULL)";
      }

      return "(" + strColumn + strRel + ExtCore_String.GetLiteral(context, strValue) + ")";
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, string strValue)
    {
      return StringFromRelation(context, descobj.SqlColName, strRel, strValue);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2)
    {
      // This compares two columns. The second descriptor's column name is inserted raw, with no
      // quoting.
      return StringFromRelation(context, descobj.SqlColName, strRel, descobj2.SqlColName, false);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, ExtCore_DescObj descobj2)
    {
      return StringFromRelation(context, strColumn, strRel, descobj2.SqlColName, false);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, int intId)
    {
      // Zero gets a space before it, while other values are appended right after strRel. With
      // strRel " = ", 0 gives "(Col =  0)" and 5 gives "(Col = 5)".
      if (intId == 0)
      {
        return "(" + strColumn + strRel + " 0)";
      }

      return "(" + strColumn + strRel + intId.ToString() + ")";
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescBool descbool, string strRel, bool flgValue)
    {
      // Booleans are stored as integers, with true as 1 and false as 0. So false takes the zero
      // branch of the integer overload.
      int intValue = 0;

      if (flgValue) { intValue = 1; }

      return StringFromRelation(context, descbool.SqlColName, strRel, intValue);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, bool flgValue)
    {
      int intValue = 0;

      if (flgValue) { intValue = 1; }

      return StringFromRelation(context, strColumn, strRel, intValue);
    }

    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescBool descbool, string strRel, int intValue)
    {
      return StringFromRelation(context, descbool.SqlColName, strRel, intValue);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescDecimal descdec, string strRel, decimal decValue)
    {
      return StringFromRelation(context, descdec.SqlColName, strRel, decValue);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescInteger descint, string strRel, int intId)
    {
      return StringFromRelation(context, descint.SqlColName, strRel, intId);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, Int64 lngID)
    {
      // The Int64 overload follows the same zero rule as the int overload.
      if (lngID == 0)
      {
        return "(" + strColumn + strRel + " 0)";
      }

      return "(" + strColumn + strRel + lngID.ToString() + ")";
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, ExtCore_DescLong desclong, string strRel, Int64 lngID)
    {
      return StringFromRelation(context, desclong.SqlColName, strRel, lngID);
    }
    // -------------------------------
    public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, decimal decValue)
    {
      // There is no zero case here, and decimal.ToString() formats the value with the current
      // culture's number format.
      return "(" + strColumn + strRel + decValue.ToString() + ")";
    }

    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue, bool flgQuote)
    {
      // The Relation And wrappers build a single comparison with the matching StringFromRelation
      // overload and AND it onto strWhere, so an empty strWhere returns just the comparison.
      string strRel2 = StringFromRelation(context, strColumn, strRel, strValue, flgQuote);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote)
    {
      return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, strValue, flgQuote);
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
    {
      return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, sqlparm.ParmName, false);
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue)
    {
      string strRel2 = StringFromRelation(context, strColumn, strRel, strValue);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, string strValue)
    {
      return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, strValue);
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, ExtCore_DescString descstr)
    {
      // descstr is passed to the descriptor-typed StringFromRelation overload, so its column name
      // is compared raw, as in the Or counterpart's explicit cast.
      string strRel2 = StringFromRelation(context, strColumn, strRel, descstr);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2)
    {
      // This is a column-to-column comparison. The second column goes through the flag overload
      // with quoting turned off.
      return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, descobj2.SqlColName, false);
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, int intId)
    {
      string strRel2 = StringFromRelation(context, strColumn, strRel, intId);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, bool flgValue)
    {
      // The boolean becomes 1 or 0 before going through the integer And wrapper.
      int intValue = 0;

      if (flgValue) { intValue = 1; }

      return StringFromRelationAnd(context, strWhere, descbool.SqlColName, strRel, intValue);
    }

    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, int intValue)
    {
      return StringFromRelationAnd(context, strWhere, descbool.SqlColName, strRel, intValue);
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, string strRel, int intId)
    {
      return StringFromRelationAnd(context, strWhere, descint.SqlColName, strRel, intId);
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, Int64 lngID)
    {
      string strRel2 = StringFromRelation(context, strColumn, strRel, lngID);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescLong desclong, string strRel, Int64 lngID)
    {
      return StringFromRelationAnd(context, strWhere, desclong.SqlColName, strRel, lngID);
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, decimal decValue)
    {
      string strRel2 = StringFromRelation(context, strColumn, strRel, decValue);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescDecimal descdec, string strRel, decimal decValue)
    {
      return StringFromRelationAnd(context, strWhere, descdec.SqlColName, strRel, decValue);
    }

    // -------------------------------
    public static string StringFromRelationNonBlank(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
    {
      // This first compares the column with the parameter placeholder.
      string strRel2 = StringFromRelation(context, descobj, strRel, sqlparm);
      // It then ANDs a second test that the column is not equal to the GetLiteral form of an empty
      // string. The result is two predicates joined through StringFromAnd.
      strRel2 = StringFromRelationAnd(context, strRel2, descobj, "<>", "");
      return strRel2;
    }
    // -------------------------------
    public static string StringFromRelationNonBlankOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
    {
      // The combined parameter-and-non-blank predicate is ORed onto strWhere as one unit.
      string strRel2 = StringFromRelationNonBlank(context, descobj, strRel, sqlparm);
      strWhere = StringFromOr(context, strWhere, strRel2);
      return strWhere;
    }

    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue, bool flgQuote)
    {
      // The Relation Or wrappers mirror the And wrappers but combine through StringFromOr.
      string strRel2 = StringFromRelation(context, strColumn, strRel, strValue, flgQuote);
      strWhere = StringFromOr(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote)
    {
      return StringFromRelationOr(context, strWhere, descobj.SqlColName, strRel, strValue, flgQuote);
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
    {
      return StringFromRelationOr(context, strWhere, descobj.SqlColName, strRel, sqlparm.ParmName, false);
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue)
    {
      string strRel2 = StringFromRelation(context, strColumn, strRel, strValue);
      strWhere = StringFromOr(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2)
    {
      return StringFromRelationOr(context, strWhere, descobj.SqlColName, strRel, descobj2.SqlColName, false);
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, ExtCore_DescString descstr)
    {
      // The cast chooses the ExtCore_DescObj overload, which inserts descstr's column name
      // unquoted.
      string strRel2 = StringFromRelation(context, strColumn, strRel, (ExtCore_DescObj)descstr);
      strWhere = StringFromOr(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, bool flgValue)
    {
      int intValue = 0;

      if (flgValue) { intValue = 1; }

      // true becomes 1 and false becomes 0, then the integer Or wrapper is used.
      return StringFromRelationOr(context, strWhere, descbool.SqlColName, strRel, intValue);
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, int intValue)
    {
      return StringFromRelationOr(context, strWhere, descbool.SqlColName, strRel, intValue);
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, string strRel, int intId)
    {
      return StringFromRelationOr(context, strWhere, descint.SqlColName, strRel, intId);
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, int intId)
    {
      string strRel2 = StringFromRelation(context, strColumn, strRel, intId);
      strWhere = StringFromOr(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, decimal decValue)
    {
      string strRel2 = StringFromRelation(context, strColumn, strRel, decValue);
      strWhere = StringFromOr(context, strWhere, strRel2);
      return strWhere;
    }

    // -------------------------------
    public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescDecimal descdec, string strRel, decimal decValue)
    {
      return StringFromRelationOr(context, strWhere, descdec.SqlColName, strRel, decValue);
    }

    // -------------------------------
    public static string StringFromSymbol(ExtCore_Context context, string strColName, string strRel, int intSymId)
    {
      // The value is a placeholder token built from the id padded to six digits, so 42 gives
      // "[_QS000042]". It is inserted unquoted as raw text.
      return StringFromRelation(context, strColName, strRel, "[_QS" + intSymId.ToString("000000") + "]", false);
    }
    // -------------------------------
    public static string StringFromSymbol(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, int intSymId)
    {
      // This is the descriptor form of the symbol placeholder, using the same six-digit token.
      return StringFromRelation(context, descobj.SqlColName, strRel, "[_QS" + intSymId.ToString("000000") + "]", false);
    }
    // -------------------------------
    public static string StringFromSymbolAnd(ExtCore_Context context, string strWhere, string strColName, string strRel, int intSymId)
    {
      // The symbol placeholder comparison is ANDed onto strWhere.
      string strRel2 = StringFromSymbol(context, strColName, strRel, intSymId);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public static string StringFromSymbolAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, int intSymId)
    {
      // This is the descriptor variant of the symbol AND wrapper above.
      string strRel2 = StringFromSymbol(context, descobj, strRel, intSymId);
      strWhere = StringFromAnd(context, strWhere, strRel2);
      return strWhere;
    }
    // -------------------------------
    public void SwapAllButIdentity(DataRow datarow1, DataRow datarow2)
    {
      // Both rows must belong to this table's DataTable, because column positions are matched by
      // index between the two rows.
      if (datarow1.Table != this.dtable)
      {
        throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", "SwapAllButIdentity", 17392);
      }
      if (datarow2.Table != this.dtable)
      {
        throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", "SwapAllButIdentity", 17394);
      }
      // Swapping a row with itself is refused.
      if (datarow1 == datarow2)
      {
        throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", "SwapAllButIdentity", 17396);
      }
      // A table without an identity descriptor cannot tell which column to keep, so it throws.
      if (descintegerIdentity == null)
      {
        throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlTable.CS", "SwapAllButIdentity", 17398);
      }
      object objTemp;
      // Values are exchanged column by column through a temporary object. For example, rows (Id 1,
      // "A") and (Id 2, "B") become (Id 1, "B") and (Id 2, "A").
      for (int i = 0; i < this.dtable.Columns.Count; i++)
      {
        // The column at the identity descriptor's DataTableCol index is left alone, so each row
        // keeps its own id.
        if (i != descintegerIdentity.DataTableCol)
        {
          objTemp = datarow1[i];
          datarow1[i] = datarow2[i];
          datarow2[i] = objTemp;
        }
      }
    }

    /// <summary>
    /// CallerMemberName fills strLocation with the calling member's name when the caller omits it.
    /// </summary>
    public void ThrowError_ColumnGroupAlreadySelected([System.Runtime.CompilerServices.CallerMemberName] string strLocation = "")
    {
      // The message names the location and this table's DebugName.
      throw new Exception(strLocation + " - column group already selected for table " + DebugName);
    }
    public void ThrowError_TableGroupAlreadyJoined(string strLocation)
    {
      // Here the caller must pass the location explicitly.
      throw new Exception(strLocation + " - table group already joined for table " + DebugName);
    }
    // ---------------------------------
    public string TranslateDisplayToInternal(string strSource)
    {
      string strResult = null;
      // The match ignores case because both sides are lowered. A null strSource fails at this
      // call.
      strSource = strSource.ToLower();
      ExtCore_DescObj descobj;

      // GET FROM COLUMN DESCRIPTOR

      for (int i = 0; i < this.FieldList.Count; i++)
      {
        // FieldList is scanned in order, and the first descriptor whose DisplayName matches wins.
        descobj = this.FieldList[i];
        if (descobj.DisplayName.ToLower() == strSource)
        {
          // The sources are tried in a fixed order: the parameterless delegate, then the delegate
          // that receives the descriptor, then the stored Derivation text, and finally the plain
          // Name.
          if (descobj.Handler_GetDerivation !=null)         // ==> DERIVATION VIA DELEGATE
          {
            strResult = descobj.Handler_GetDerivation();
          }
          else if (descobj.Handler_GetDerivationAdditional != null)         // ==> DERIVATION VIA DELEGATE WITH ADDITIONAL DATA
          {
            strResult = descobj.Handler_GetDerivationAdditional(descobj);
          }
          else if (descobj.Derivation != null)                              // ==> DIRECT DERIVATION
          {
            strResult = descobj.Derivation;
          }
          else                                                              // ==> NO DERIVATION
          {
            strResult = descobj.Name;
          }
          // The loop stops after the first match. If that match produces null, for example a
          // delegate returning null, the search goes on to the joined tables.
          break;
        }
      }

      // A match in this table takes precedence over any joined table.
      if (strResult != null)
      {
        return strResult;
      }

      // GET FROM COLUMN DESCRIPTORS IN JOINED TABLES

      for (int i = 0; i < this.JoinList.Count; i++)
      {
        // Each joined table repeats the same search, including its own joins, so the lookup goes
        // depth-first in JoinList order.
        strResult = this.JoinList[i].sqltable.TranslateDisplayToInternal(strSource); 
        if (strResult != null)
        {
          return strResult;
        }
      }
      // null means no field in this table or in any joined table has that display name.
      return null;
    }

  }
}
