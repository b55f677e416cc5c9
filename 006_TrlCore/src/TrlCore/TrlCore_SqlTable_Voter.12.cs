/*
 * Builds SQL scalar subqueries as text that derive per-voter figures: counts of email messages,
 * appointments, event attendance and contributions, plus contribution averages. Each subquery is
 * tied to the outer row through ContactId.SqlColName and is meant to be embedded in a larger
 * query. Most methods branch on context.UseQ. One branch takes column names from a related table
 * object and gets its FROM clause after setting TableNameAs. The other writes fixed table and
 * column codes. The committee-logon object in context.global, and registry entries read through
 * ExtCore_User.GetRegistry, decide whether some methods emit a subquery or the literal "0".
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
  {
  public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
    {
    /// <summary>
    /// Counts email rows whose VoterId matches the outer ContactId and whose AddressTo equals the
    /// outer AltEmailAddress column. Both branches produce the same "(SELECT COUNT (*) FROM
    /// TB011157 WHERE ...)" shape. UseQ only decides whether the two column names come from a
    /// TrlCore_SqlTable_EmailMessage object or are written as fixed codes.
    /// </summary>
    public String GetDerivation_AltEmailMessagesSent()
      {
      String retval; String re0;
      if (context.UseQ)
        {
        TrlCore_SqlTable_EmailMessage _EmailMessage = new TrlCore_SqlTable_EmailMessage(context);
        // StringFromRelation gives the first predicate, and each StringFromRelationAnd call adds
        // one more condition with AND to the text built so far.
        re0 = ExtCore_SqlTable.StringFromRelation(context,_EmailMessage.VoterId, "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, _EmailMessage.AddressTo, "=", AltEmailAddress.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB011157 WHERE " + re0 + ")";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL011169", "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL011174", "=", AltEmailAddress.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB011157 WHERE " + re0 + ")";
        }
      return retval;
      }
    /// <summary>
    /// Counts alt-address messages whose MessageId is above that of the most recently opened one.
    /// re1 selects the MessageId of the opened message with the latest DateOpened, with ties going
    /// to the higher MessageId. re2 counts the rows above it. Example: messages 5, 8 and 12, where
    /// 8 has the latest DateOpened, give re1 = 8 and a count of 1.
    /// </summary>
    public String GetDerivation_AltEmailMessagesSentSinceLastOpen()
      {
      String retval; String re0; String re1; String re2;
      if (context.UseQ)
        {
        TrlCore_SqlTable_EmailMessage _EmailMessage = new TrlCore_SqlTable_EmailMessage(context);
        re0 = ExtCore_SqlTable.StringFromRelation(context,_EmailMessage.VoterId, "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, _EmailMessage.AddressTo, "=", AltEmailAddress.SqlColName);
        // This condition limits the search for the reference message to rows that were actually
        // opened.
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, _EmailMessage.DateOpened, " IS NOT ", "NULL");
        re1 =
          "(SELECT TOP (1) (" + _EmailMessage.MessageId.SqlColName + ")" +
          " FROM TB011157" +
          " WHERE " + re0 +
          " ORDER BY "+ _EmailMessage.DateOpened.SqlColName + " DESC" +
          " , "+ _EmailMessage.MessageId.SqlColName + " DESC " +
          ")";
        // re0 is rebuilt from scratch here, because the previous text still carries the DateOpened
        // IS NOT NULL condition. Keeping it would count only opened messages instead of every
        // message after the reference one.
        re0 = ExtCore_SqlTable.StringFromRelation(context,_EmailMessage.VoterId, "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, _EmailMessage.AddressTo, "=", AltEmailAddress.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, _EmailMessage.MessageId, ">", re1);
        re2 = "(SELECT COUNT (*) FROM TB011157 WHERE " + re0 + ")";

        // When nothing was opened, re1 is NULL and "MessageId > NULL" matches no row, so re2 alone
        // would give 0. The WHEN branch sends that case to the full count from
        // GetDerivation_AltEmailMessagesSent instead. re1 is embedded twice, so the database
        // evaluates the TOP (1) subquery in both places.
        retval =
          "CASE " +
          " WHEN " + re1 + " IS NULL" +
          " THEN " + this.GetDerivation_AltEmailMessagesSent() +
          " ELSE " + re2 +
          " END";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL011169", "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL011174", "=", AltEmailAddress.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL011164", " IS NOT ", "NULL");
        // Same reference-message subquery as the UseQ branch, written with fixed codes. The ORDER
        // BY still breaks DateOpened ties by the higher message id.
        re1 = "(SELECT TOP (1) (CL011160) FROM TB011157 WHERE " + re0 + " ORDER BY CL011164 DESC , CL011160 DESC )";
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL011169", "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL011174", "=", AltEmailAddress.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL011160", ">", re1);
        re2 = "(SELECT COUNT (*) FROM TB011157 WHERE " + re0 + ")";

        retval =
          "CASE " +
          " WHEN " + re1 + " IS NULL" +
          " THEN " + this.GetDerivation_AltEmailMessagesSent() +
          " ELSE " + re2 +
          " END";
        }
      return retval;
      }
    /// <summary>
    /// Counts appointment rows whose EmployeeID_VoterId equals the outer ContactId. In the UseQ
    /// branch, TableNameAs is assigned before GetSql_FromClause is called, the order every UseQ
    /// branch in this file keeps.
    /// </summary>
    public String GetDerivation_AppointmentCount()
      {
      String retval; String re0;
      if (context.UseQ)
        {
        TrlCore_SqlTable_Appointment _Appointment = new TrlCore_SqlTable_Appointment(context);
        _Appointment.TableNameAs = "TB050651";
        re0 = ExtCore_SqlTable.StringFromRelation(context,_Appointment.EmployeeID_VoterId, "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) " + _Appointment.GetSql_FromClause() + " WHERE " + re0 + ")";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL042331", "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB042328 WHERE " + re0 + ")";
        }
      // Passes the finished fragment and the caller's source location to
      // TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly. The returned string is left
      // unchanged.
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Has no UseQ branch and always uses fixed codes. intEventId is added as a second condition,
    /// so the count covers only that event's rows for this contact. Callers get a count rather than
    /// a flag: 0 means no matching row, and duplicate rows give values above 1.
    /// </summary>
    public String GetDerivation_AttendingEvent(int intEventId)
      {
      String retval; String re0;
      re0 = ExtCore_SqlTable.StringFromRelation(context,"CL011284", "=", ContactId.SqlColName);
      re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL011282", "=", intEventId);
      retval = "(SELECT COUNT (*) FROM TB011278 WHERE " + re0 + ")";
      return retval;
      }
    /// <summary>
    /// Averages AmountAfterRefunds over this contact's contributions with CommitteeId &lt;= 1.
    /// GetDerivation_ContributionCountForeign uses the opposite test, &gt; 1, so together the two
    /// split rows on that value. When no row matches, SQL AVG yields NULL, not 0.
    /// </summary>
    public String GetDerivation_ContributionAverage()
      {
      String retval; String re0;
      if (context.UseQ)
        {
        TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
        _Contribution.TableNameAs = "TB047927";
        re0 = ExtCore_SqlTable.StringFromRelation(context,_Contribution.ContactId, "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, _Contribution.CommitteeId, "<=", 1);
        retval = "(SELECT AVG (" + _Contribution.AmountAfterRefunds.SqlColName + ") " + _Contribution.GetSql_FromClause() + " WHERE " + re0 + ")";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL010595", "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL010796", "<=", 1);
        retval = "(SELECT AVG (CL010666) FROM TB010611 WHERE " + re0 + ")";
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Has no UseQ branch and always works through a TrlCore_SqlTable_Contribution object. The
    /// whole WHERE text comes from GetDerivation_FilteredContribution, given this object and
    /// descdecimal. TableNameAs is set before the object is passed there and before
    /// GetSql_FromClause is called.
    /// </summary>
    public String GetDerivation_ContributionAverageUser(ExtCore_DescDecimal descdecimal)
      {
      String retval; String re0;
      TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
      _Contribution.TableNameAs = "TB047927";
      re0 = GetDerivation_FilteredContribution(_Contribution, descdecimal);
      retval = "(SELECT AVG (" + _Contribution.AmountAfterRefunds.SqlColName + ") " + _Contribution.GetSql_FromClause() + " WHERE " + re0 + ")";
      return retval;
      }
    /// <summary>
    /// Differs from GetDerivation_ContributionAverageUser02 only in the ContributionAverageUser01
    /// member it passes as the filter descriptor.
    /// </summary>
    public String GetDerivation_ContributionAverageUser01()
      {
      return this.GetDerivation_ContributionAverageUser(ContributionAverageUser01);
      }
    public String GetDerivation_ContributionAverageUser02()
      {
      return this.GetDerivation_ContributionAverageUser(ContributionAverageUser02);
      }
    /// <summary>
    /// Uses the same filtered-contribution path as GetDerivation_ContributionAverageUser, but takes
    /// the ContributionCount member as descriptor and returns COUNT (*) instead of AVG.
    /// </summary>
    public String GetDerivation_ContributionCount()
      {
      String retval; String re0;
      TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
      _Contribution.TableNameAs = "TB047927";
      re0 = GetDerivation_FilteredContribution(_Contribution, ContributionCount);
      retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + re0 + ")";
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Has no CommitteeId condition. Its result therefore equals the &lt;= 1 rows counted by the
    /// average's filter, plus the &gt; 1 rows from GetDerivation_ContributionCountForeign, plus any
    /// rows whose CommitteeId is NULL.
    /// </summary>
    public String GetDerivation_ContributionCountAll()
      {
      String retval; String re0;
      if (context.UseQ)
        {
        TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
        _Contribution.TableNameAs = "TB047927";
        re0 = ExtCore_SqlTable.StringFromRelation(context,_Contribution.ContactId, "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + re0 + ")";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL010595", "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + re0 + ")";
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Matches F3LBundlerID_ContactId (fixed code CL042409) against the outer ContactId instead of
    /// the contribution's ContactId. It counts contributions tied to this voter through that
    /// column.
    /// </summary>
    public String GetDerivation_ContributionCountBundlerAll()
      {
      String retval; String re0;
      if (context.UseQ)
        {
        TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
        _Contribution.TableNameAs = "TB047927";
        re0 = ExtCore_SqlTable.StringFromRelation(context,_Contribution.F3LBundlerID_ContactId, "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + re0 + ")";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL042409", "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + re0 + ")";
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Has three outcomes. With no committee logon, or with a logon whose ElectionId is not
    /// Selected, the result is the literal "0", which still fits where a subquery value is
    /// expected. Otherwise the count is limited to rows whose election column equals
    /// ElectionId.Data.
    /// </summary>
    public String GetDerivation_ContributionCountCurrentElection()
      {
      String retval;
      if (context.global.sqlcommitteeLogon == null)
        {
        retval = "0";
        }
      else if (context.global.sqlcommitteeLogon.ElectionId.Selected)
        {
        if (context.UseQ)
          {
          TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
          _Contribution.TableNameAs = "TB047927";
          // The election id is written straight into the SQL text through ToString(), not passed
          // as a parameter.
          retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() +
            " WHERE " + _Contribution.ContactId.SqlColName + " = " + this.ContactId.SqlColName +
            " AND " + _Contribution.ElectionId.SqlColName + " = " + context.global.sqlcommitteeLogon.ElectionId.Data.ToString() +
            ")";
          }
        else
          {
          retval = "(SELECT COUNT (*) FROM TB010611 WHERE CL010595 = " + this.ContactId.SqlColName +
            " AND CL010572 = " + context.global.sqlcommitteeLogon.ElectionId.Data.ToString() +
            ")";
          }
        }
      else
        {
        retval = "0";
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Builds a user-defined count from three registry strings, read under keys 47957, 47958 and
    /// 47959 with "" as the default. The must text starts the filter. The additional and dynamic
    /// texts are then added in that order, with OR when they start with "OR" and with AND
    /// otherwise. Example: must "X", additional "OR Y", dynamic "Z" gives StringFromOr(X, Y), then
    /// StringFromAnd of that with Z.
    /// </summary>
    public String GetDerivation_ContributionCountCustom01()
      {
      String retval; String re0;
      String rqWhere; String rqWhereMust; String rqWhereAdditional; String rqWhereDynamic;
      rqWhere = "";
      rqWhereMust        = ExtCore_User.GetRegistry(context, 47957, "");
      rqWhereAdditional  = ExtCore_User.GetRegistry(context, 47958, "");
      rqWhereDynamic     = ExtCore_User.GetRegistry(context, 47959, "");
      TrlCore_SqlTable_Contribution _Contribution;
      // re0, the contact correlation, is built up front but only joined into the filter once the
      // filter is known to be non-empty.
      re0 = ExtCore_SqlTable.StringFromRelation(context,"CL010595", "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + rqWhere + ")";
      if (rqWhereMust != "")
        {
        rqWhere = rqWhereMust;
        }
      if (rqWhereAdditional != "")
        {
        if (rqWhere != "")
          {
          // A leading "OR" marks text meant to widen the filter. Remove(0, 2) strips just those
          // two letters, so any space after them stays in the text.
          if (rqWhereAdditional.IndexOf("OR") == 0)
            {
            rqWhereAdditional = rqWhereAdditional.Remove(0, 2);
            rqWhere = ExtCore_SqlTable.StringFromOr(context,rqWhere, rqWhereAdditional);
            }
          else
            {
            rqWhere = ExtCore_SqlTable.StringFromAnd(context,rqWhere, rqWhereAdditional);
            }
          }
        else
          {
          // With nothing before it, the text is used alone. A leading "OR" is still stripped so
          // the clause does not begin with a bare operator.
          if (rqWhereAdditional.IndexOf("OR") == 0)
            {
            rqWhereAdditional = rqWhereAdditional.Remove(0, 2);
            }
          rqWhere = rqWhereAdditional;
          }
        }
      // The dynamic text goes through the same rules as the additional text, applied to whatever
      // rqWhere holds after that step.
      if (rqWhereDynamic != "")
        {
        if (rqWhere != "")
          {
          if (rqWhereDynamic.IndexOf("OR") == 0)
            {
            rqWhereDynamic = rqWhereDynamic.Remove(0, 2);
            rqWhere = ExtCore_SqlTable.StringFromOr(context,rqWhere, rqWhereDynamic);
            }
          else
            {
            rqWhere = ExtCore_SqlTable.StringFromAnd(context,rqWhere, rqWhereDynamic);
            }
          }
        else
          {
          if (rqWhereDynamic.IndexOf("OR") == 0)
            {
            rqWhereDynamic = rqWhereDynamic.Remove(0, 2);
            }
          rqWhere = rqWhereDynamic;
          }
        }
      // An empty combined filter gives "0" rather than a subquery with an empty WHERE. A missing
      // committee logon also gives "0", even though the logon plays no other part in this filter.
      if (rqWhere == "")
        {
        retval = "0";
        }
      else if (context.global.sqlcommitteeLogon == null)
        {
        retval = "0";
        }
      else
        {
        // The contact correlation is joined with AND in front of the user filter, so the user
        // criteria apply on top of matching this contact.
        rqWhere = ExtCore_SqlTable.StringFromAnd(context,re0, rqWhere);
        if (context.UseQ)
          {
          _Contribution = new TrlCore_SqlTable_Contribution(context);
          _Contribution.TableNameAs = "TB047927";
          retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + rqWhere + ")";
          }
        else
          {
          retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + rqWhere + ")";
          }
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Same assembly as GetDerivation_ContributionCountCustom01, reading registry keys 47960, 47961
    /// and 47962.
    /// </summary>
    public String GetDerivation_ContributionCountCustom02()
      {
      String retval; String re0;
      String rqWhere; String rqWhereMust; String rqWhereAdditional; String rqWhereDynamic;
      rqWhere = "";
      rqWhereMust        = ExtCore_User.GetRegistry(context, 47960, "");
      rqWhereAdditional  = ExtCore_User.GetRegistry(context, 47961, "");
      rqWhereDynamic     = ExtCore_User.GetRegistry(context, 47962, "");
      TrlCore_SqlTable_Contribution _Contribution;
      re0 = ExtCore_SqlTable.StringFromRelation(context,"CL010595", "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + rqWhere + ")";
      if (rqWhereMust != "")
        {
        rqWhere = rqWhereMust;
        }
      if (rqWhereAdditional != "")
        {
        if (rqWhere != "")
          {
          if (rqWhereAdditional.IndexOf("OR") == 0)
            {
            rqWhereAdditional = rqWhereAdditional.Remove(0, 2);
            rqWhere = ExtCore_SqlTable.StringFromOr(context,rqWhere, rqWhereAdditional);
            }
          else
            {
            rqWhere = ExtCore_SqlTable.StringFromAnd(context,rqWhere, rqWhereAdditional);
            }
          }
        else
          {
          if (rqWhereAdditional.IndexOf("OR") == 0)
            {
            rqWhereAdditional = rqWhereAdditional.Remove(0, 2);
            }
          rqWhere = rqWhereAdditional;
          }
        }
      if (rqWhereDynamic != "")
        {
        if (rqWhere != "")
          {
          if (rqWhereDynamic.IndexOf("OR") == 0)
            {
            rqWhereDynamic = rqWhereDynamic.Remove(0, 2);
            rqWhere = ExtCore_SqlTable.StringFromOr(context,rqWhere, rqWhereDynamic);
            }
          else
            {
            rqWhere = ExtCore_SqlTable.StringFromAnd(context,rqWhere, rqWhereDynamic);
            }
          }
        else
          {
          if (rqWhereDynamic.IndexOf("OR") == 0)
            {
            rqWhereDynamic = rqWhereDynamic.Remove(0, 2);
            }
          rqWhere = rqWhereDynamic;
          }
        }
      if (rqWhere == "")
        {
        retval = "0";
        }
      else if (context.global.sqlcommitteeLogon == null)
        {
        retval = "0";
        }
      else
        {
        rqWhere = ExtCore_SqlTable.StringFromAnd(context,re0, rqWhere);
        if (context.UseQ)
          {
          _Contribution = new TrlCore_SqlTable_Contribution(context);
          _Contribution.TableNameAs = "TB047927";
          retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + rqWhere + ")";
          }
        else
          {
          retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + rqWhere + ")";
          }
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Same assembly as GetDerivation_ContributionCountCustom01, reading registry keys 47963, 47964
    /// and 47965.
    /// </summary>
    public String GetDerivation_ContributionCountCustom03()
      {
      String retval; String re0;
      String rqWhere; String rqWhereMust; String rqWhereAdditional; String rqWhereDynamic;
      rqWhere = "";
      rqWhereMust        = ExtCore_User.GetRegistry(context, 47963, "");
      rqWhereAdditional  = ExtCore_User.GetRegistry(context, 47964, "");
      rqWhereDynamic     = ExtCore_User.GetRegistry(context, 47965, "");
      TrlCore_SqlTable_Contribution _Contribution;
      re0 = ExtCore_SqlTable.StringFromRelation(context,"CL010595", "=", ContactId.SqlColName);
        retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + rqWhere + ")";
      if (rqWhereMust != "")
        {
        rqWhere = rqWhereMust;
        }
      if (rqWhereAdditional != "")
        {
        if (rqWhere != "")
          {
          if (rqWhereAdditional.IndexOf("OR") == 0)
            {
            rqWhereAdditional = rqWhereAdditional.Remove(0, 2);
            rqWhere = ExtCore_SqlTable.StringFromOr(context,rqWhere, rqWhereAdditional);
            }
          else
            {
            rqWhere = ExtCore_SqlTable.StringFromAnd(context,rqWhere, rqWhereAdditional);
            }
          }
        else
          {
          if (rqWhereAdditional.IndexOf("OR") == 0)
            {
            rqWhereAdditional = rqWhereAdditional.Remove(0, 2);
            }
          rqWhere = rqWhereAdditional;
          }
        }
      if (rqWhereDynamic != "")
        {
        if (rqWhere != "")
          {
          if (rqWhereDynamic.IndexOf("OR") == 0)
            {
            rqWhereDynamic = rqWhereDynamic.Remove(0, 2);
            rqWhere = ExtCore_SqlTable.StringFromOr(context,rqWhere, rqWhereDynamic);
            }
          else
            {
            rqWhere = ExtCore_SqlTable.StringFromAnd(context,rqWhere, rqWhereDynamic);
            }
          }
        else
          {
          if (rqWhereDynamic.IndexOf("OR") == 0)
            {
            rqWhereDynamic = rqWhereDynamic.Remove(0, 2);
            }
          rqWhere = rqWhereDynamic;
          }
        }
      if (rqWhere == "")
        {
        retval = "0";
        }
      else if (context.global.sqlcommitteeLogon == null)
        {
        retval = "0";
        }
      else
        {
        rqWhere = ExtCore_SqlTable.StringFromAnd(context,re0, rqWhere);
        if (context.UseQ)
          {
          _Contribution = new TrlCore_SqlTable_Contribution(context);
          _Contribution.TableNameAs = "TB047927";
          retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + rqWhere + ")";
          }
        else
          {
          retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + rqWhere + ")";
          }
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Returns "0" when there is no committee logon or when its ElectionPrevGenId is not Selected.
    /// Otherwise it counts this contact's contributions whose date falls in the Date_Special_Start
    /// to Date_Special_End range. StringFromDateRange turns that range into SQL text and also
    /// receives the logon object itself.
    /// </summary>
    public String GetDerivation_ContributionCountDateRange()
      {
      String retval;
      if (context.global.sqlcommitteeLogon == null)
        {
        retval = "0";
        }
      else if (context.global.sqlcommitteeLogon.ElectionPrevGenId.Selected)
        {
        if (context.UseQ)
          {
          TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
          _Contribution.TableNameAs = "TB047927";
          retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() +
            " WHERE " + _Contribution.ContactId.SqlColName + " = " + this.ContactId.SqlColName +
            " AND " + ExtCore_SqlTable.StringFromDateRange(context,context.global.sqlcommitteeLogon, _Contribution.ContributionDate.SqlColName,
            context.global.sqlcommitteeLogon.Date_Special_Start,
            context.global.sqlcommitteeLogon.Date_Special_End) +
            ")";
          }
        else
          {
          retval = "(SELECT COUNT (*) FROM TB010611 WHERE CL010595 = " + this.ContactId.SqlColName +
            " AND " + ExtCore_SqlTable.StringFromDateRange(context,context.global.sqlcommitteeLogon, "CL010568",
            context.global.sqlcommitteeLogon.Date_Special_Start,
            context.global.sqlcommitteeLogon.Date_Special_End) +
            ")";
          }
        }
      else
        {
        retval = "0";
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Counts this contact's contributions with CommitteeId &gt; 1, the complement of the &lt;= 1
    /// filter used by GetDerivation_ContributionAverage.
    /// </summary>
    public String GetDerivation_ContributionCountForeign()
      {
      String retval; String re0;
      if (context.UseQ)
        {
        TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
        _Contribution.TableNameAs = "TB047927";
        re0 = ExtCore_SqlTable.StringFromRelation(context,_Contribution.ContactId, "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, _Contribution.CommitteeId, ">", 1);
        retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + re0 + ")";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL010595", "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromRelationAnd(context,re0, "CL010796", ">", 1);
        retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + re0 + ")";
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    /// <summary>
    /// Matches contributions on FriendP2PContactId (fixed code CL049767) against the outer
    /// ContactId. It adds a not-null condition on that same column, joined with AND through
    /// StringFromNotNullAnd.
    /// </summary>
    public String GetDerivation_ContributionCountFriendAll()
      {
      String retval; String re0;
      if (context.UseQ)
        {
        TrlCore_SqlTable_Contribution _Contribution = new TrlCore_SqlTable_Contribution(context);
        _Contribution.TableNameAs = "TB047927";
        re0 = ExtCore_SqlTable.StringFromRelation(context,_Contribution.FriendP2PContactId, "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromNotNullAnd(context,re0, _Contribution.FriendP2PContactId);
        retval = "(SELECT COUNT (*) " + _Contribution.GetSql_FromClause() + " WHERE " + re0 + ")";
        }
      else
        {
        re0 = ExtCore_SqlTable.StringFromRelation(context,"CL049767", "=", ContactId.SqlColName);
        re0 = ExtCore_SqlTable.StringFromNotNullAnd(context,re0, "CL049767");
        retval = "(SELECT COUNT (*) FROM TB010611 WHERE " + re0 + ")";
        }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, retval, ExtCore_Debug.GetSourceLoc());
      return retval;
      }
    // ---------------------------------------------------------------------------------
    }
  }
