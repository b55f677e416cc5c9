namespace TrlCore
{
  using ExtCore;
  
  public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
  {
    /// <summary>
    /// Returns a parenthesized scalar subquery meant to be embedded in the outer query on this
    /// table. It is correlated on the contact column, so it is evaluated per outer row. When no row
    /// matches, MAX yields NULL, not 0.
    /// </summary>
    public string GetDer_MonetaryContributions_Max()
    {
      string sex;

      if (context.UseQ)
      {
        // The alias keeps the inner contribution table distinct from the outer table, so the
        // correlation on the contact column refers to the outer row.
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        // Every derivation below applies the same committee filter (<= 1) and the same
        // payment-method test. Change them together, or the columns will disagree with each other.
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        // Rows with payment method 4 are left out here. GetDer_NonMonetaryContributions selects
        // exactly those rows with "= 4", so the two sets never overlap.
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT MAX (" + sqlContribution.AmountAfterRefunds.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        // Builds the same filters as the UseQ branch, but with literal column names. Each literal
        // sits in the position of its named counterpart above, so edits must be mirrored in both
        // branches.
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT MAX (CL010666) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }
      // Records the generated SQL together with its source location.
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;
    }

    /// <summary>
    /// Sums every qualifying contribution dated strictly before the current period.
    /// </summary>
    public string GetDer_MonetaryContributionsBeforePeriod()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        // The upper bound is the day before the period start, so the first day of the period is
        // excluded. For example, a start of 1 March gives contributions through the last day of
        // February.
        wh = StringFromAnd(context, wh, StringFromDateTo(context, sqlContribution.ContributionDate, datetimePeriodStart.AddDays(-1)));
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        // The result is NULL, not 0, for a contact with no earlier contributions.
        sex = "(SELECT SUM (" + sqlContribution.Amount.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateTo(context, "CL010568", datetimePeriodStart.AddDays(-1)));
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT SUM (CL010557) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;

    }

    /// <summary>
    /// Sums contributions inside the special date range of the logged-on committee.
    /// </summary>
    public string GetDer_MonetaryContributionsDateRange()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        // The UseQ branch passes the date fields themselves, while the other branch passes their
        // .Data values. Keep that distinction if either call changes.
        wh = StringFromAnd(context, wh, StringFromDateRange(context, context.global.sqlcommitteeLogon, sqlContribution.ContributionDate.SqlColName
          , context.global.sqlcommitteeLogon.Date_Special_Start, context.global.sqlcommitteeLogon.Date_Special_End));
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT SUM (" + sqlContribution.Amount.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateRange(context, context.global.sqlcommitteeLogon, "CL010568"
          , context.global.sqlcommitteeLogon.Date_Special_Start.Data, context.global.sqlcommitteeLogon.Date_Special_End.Data));
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT SUM (CL010557) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;
    }

    /// <summary>
    /// Same as GetDer_MonetaryContributionsDateRange, but the range comes from the primary
    /// committee instead of the logged-on one.
    /// </summary>
    public string GetDer_MonetaryContributionsDateRange_Server()
    {
      // Must run before sqlCommitteePrimary is read below. Both branches take the range bounds
      // from it.
      GetCommitteePrimary();

      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateRange(context, sqlCommitteePrimary, sqlContribution.ContributionDate.SqlColName
          , sqlCommitteePrimary.Date_Special_Start, sqlCommitteePrimary.Date_Special_End));
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT SUM (" + sqlContribution.Amount.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateRange(context, sqlCommitteePrimary, "CL010568"
          , sqlCommitteePrimary.Date_Special_Start.Data, sqlCommitteePrimary.Date_Special_End.Data));
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT SUM (CL010557) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;
    }

    /// <summary>
    /// Returns the amount of the earliest qualifying contribution.
    /// </summary>
    public string GetDer_MonetaryContributionsFirstAmount()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        // ORDER BY without a direction sorts ascending, so TOP (1) picks the oldest date.
        // ContributionId breaks ties between contributions on the same date. Without it, the row
        // chosen for a shared date would not be fixed, and this amount could come from a different
        // row than GetDer_MonetaryContributionsFirstDate picks.
        sex = "(SELECT TOP (1) (" + sqlContribution.AmountAfterRefunds.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + " ORDER BY " + sqlContribution.ContributionDate.SqlColName + " , " + sqlContribution.ContributionId.SqlColName + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT TOP (1) (CL010666) FROM TB010611"
          + " WHERE " + wh
          + " ORDER BY CL010568 , CL010562)"
          ;
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;
    }

    /// <summary>
    /// Returns the date of the earliest qualifying contribution. The ordering matches
    /// GetDer_MonetaryContributionsFirstAmount, so both resolve to the same row.
    /// </summary>
    public string GetDer_MonetaryContributionsFirstDate()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT TOP (1) (" + sqlContribution.ContributionDate.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + " ORDER BY " + sqlContribution.ContributionDate.SqlColName + " ASC , " + sqlContribution.ContributionId.SqlColName + " ASC )"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT TOP (1) (CL010568) FROM TB010611"
          + " WHERE " + wh
          + " ORDER BY CL010568 ASC , CL010562 ASC )"
          ;
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;
    }

    /// <summary>
    /// Returns the amount of the latest qualifying contribution.
    /// </summary>
    public string GetDer_MonetaryContributionsLastAmount()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        // DESC on both keys puts the newest date first, and on a shared date the highest
        // ContributionId. This is the mirror image of the first-amount ordering.
        sex = "(SELECT TOP (1) (" + sqlContribution.AmountAfterRefunds.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + " ORDER BY " + sqlContribution.ContributionDate.SqlColName + " DESC," + sqlContribution.ContributionId.SqlColName + " DESC )"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT TOP (1) (CL010666) FROM TB010611"
          + " WHERE " + wh
          + " ORDER BY CL010568 DESC,CL010562 DESC )"
          ;
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;
    }

    /// <summary>
    /// Returns the date of the latest qualifying contribution. The ordering matches
    /// GetDer_MonetaryContributionsLastAmount.
    /// </summary>
    public string GetDer_MonetaryContributionsLastDate()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT TOP (1) (" + sqlContribution.ContributionDate.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + " ORDER BY " + sqlContribution.ContributionDate.SqlColName + " DESC , " + sqlContribution.ContributionId.SqlColName + " DESC )"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT TOP (1) (CL010568) FROM TB010611"
          + " WHERE " + wh
          + " ORDER BY CL010568 DESC , CL010562 DESC )"
          ;
      }
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sex, ExtCore_Debug.GetSourceLoc());
      return sex;
    }

    /// <summary>
    /// Sums contributions dated from the period start through the period end. This instance
    /// supplies the range bounds.
    /// </summary>
    public string GetDer_MonetaryContributionsThisPeriod()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateRange(context, this, sqlContribution.ContributionDate.SqlColName, datetimePeriodStart, datetimePeriodEnd));
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT SUM (" + sqlContribution.Amount.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateRange(context, this, "CL010568", datetimePeriodStart, datetimePeriodEnd));
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT SUM (CL010557) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }

      // This method returns without calling SQLDerivationStringToTextFile_MarkOnly, unlike the
      // methods above.
      return sex;
    }

    /// <summary>
    /// Sums every qualifying contribution up to and including the period end, with no lower bound.
    /// </summary>
    public string GetDer_MonetaryContributionsThruPeriodEnd()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateTo(context, sqlContribution.ContributionDate, datetimePeriodEnd));
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT SUM (" + sqlContribution.Amount.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateTo(context, "CL010568", datetimePeriodEnd));
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT SUM (CL010557) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }

      return sex;
    }

    /// <summary>
    /// Sums contributions from the start of the period's year through the period end. A period that
    /// begins in January therefore gives the same total as GetDer_MonetaryContributionsThisPeriod.
    /// </summary>
    public string GetDer_MonetaryContributionsYearThruPeriodEnd()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateRange(context, this, sqlContribution.ContributionDate.SqlColName, datetimePeriodStartOfYear, datetimePeriodEnd));
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "<>", 4);

        sex = "(SELECT SUM (" + sqlContribution.Amount.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromAnd(context, wh, StringFromDateRange(context, this, "CL010568", datetimePeriodStartOfYear, datetimePeriodEnd));
        wh = StringFromRelationAnd(context, wh, "CL010582", "<>", 4);

        sex = "(SELECT SUM (CL010557) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }

      return sex;
    }

    /// <summary>
    /// Sums the amount after refunds for payment method 4 only. Those are the rows every other
    /// derivation here excludes.
    /// </summary>
    public string GetDer_NonMonetaryContributions()
    {
      string sex;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Contribution sqlContribution = new TrlCore_SqlTable_Contribution(context); sqlContribution.TableNameAs = "TB047927";
        string wh = StringFromRelation(context, sqlContribution.ContactId, "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, sqlContribution.CommitteeId, "<=", 1);
        // "=" here versus "<>" elsewhere makes this column the complement of the monetary totals
        // for the same contact and committee filter.
        wh = StringFromRelationAnd(context, wh, sqlContribution.PaymentMethodId, "=", 4);

        sex = "(SELECT SUM (" + sqlContribution.AmountAfterRefunds.SqlColName
          + ") " + sqlContribution.GetSql_FromClause()
          + " WHERE " + wh
          + ")"
          ;
      }
      else
      {
        string wh = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
        wh = StringFromRelationAnd(context, wh, "CL010796", "<=", 1);
        wh = StringFromRelationAnd(context, wh, "CL010582", "=", 4);

        // The result is NULL, not 0, when the contact has no such contributions.
        sex = "(SELECT SUM (CL010666) FROM TB010611"
          + " WHERE " + wh
          + ")"
          ;
      }

      return sex;
    }
  }
}
