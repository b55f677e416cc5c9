/*
 * Builds SQL subquery text for per-voter contribution figures: counts, first, last, largest and
 * maximum amounts, and their dates. Each subquery is wrapped in parentheses so it can be used as a
 * column expression in an outer select. The non-User queries link contribution rows to the outer
 * row by comparing a contact column with this table's ContactId.SqlColName, which makes each
 * subquery correlated. Most of these methods branch on context.UseQ: when it is set, names come
 * from a TrlCore_SqlTable_Contribution object; otherwise the same query is written with literal
 * table and column names. The User variants take a descriptor and get their whole WHERE clause
 * from GetDerivation_FilteredContribution, and the 01/02 wrappers pass fixed members to them.
 */
using System;
using ExtCore;

namespace TrlCore
{
	public partial class TrlCore_SqlTable_Voter  : TrlCore_SqlTable
	{	
		//
		public string GetDerivation_ContributionCountNextElection()
		{
			string sql;
			// With no committee logon there is no election id to match, so the column becomes the
			// literal 0, which is still a valid SQL expression.
			if (context.global.sqlcommitteeLogon == null)
			{
				sql = "0";
			}
			else if (context.global.sqlcommitteeLogon.ElectionNextId.Selected)
			{
				// UseQ chooses between two ways of writing the same count: names read from the
				// contribution table object, or literal names.
				if (context.UseQ)
				{
					TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
						// The alias is assigned before any SQL text is read from tbContribution,
						// so the FROM clause and the column names built below are produced with it
						// in place.
						tbContribution.TableNameAs = "TB047927";
					// ContactId.SqlColName is this voter table's column, so the count runs once
					// per outer row. The election id is placed in the text as a literal through
					// ToString. COUNT(*) gives 0, not NULL, for a voter with no matching rows.
					sql = "(SELECT COUNT (*) "
						+ tbContribution.GetSql_FromClause()
						+ " WHERE "  + tbContribution.ContactId.SqlColName + " = " + ContactId.SqlColName
						+ " AND "    + tbContribution.ElectionId.SqlColName + " = " + context.global.sqlcommitteeLogon.ElectionNextId.Data.ToString()
						+ ")"
						;
				}// end of with tbContribution
				else
				{
      				// Same count with literal names, and the next-election id is again placed in
      				// the text as a literal.
      				sql = "(SELECT COUNT (*) FROM TB010611 WHERE CL010595 = " + ContactId.SqlColName + " AND CL010572 = " + context.global.sqlcommitteeLogon.ElectionNextId.Data.ToString() + ")";
				} // end of if { as } else {
    }
    else
    {
      // A next-election id that is not selected also gives 0, the same result as having no logon.
      sql = "0";
    } // end of if { as } else unknown election
      // The finished text goes to the derivation text-file helper together with the caller's
      // source location from ExtCore_Debug.GetSourceLoc, and the same string is then returned.
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
	} // end of GetDerivation_ContributionCountNextElection()
  //
		public string GetDerivation_ContributionCountPreviousElection()
		{
			string sql;
			// Mirrors the next-election count but uses ElectionPrevGenId. The outcomes are 0
			// without a logon, 0 when that id is not selected, and otherwise a correlated count.
			if (context.global.sqlcommitteeLogon == null)
			{
				sql = "0";
			}
			else if (context.global.sqlcommitteeLogon.ElectionPrevGenId.Selected)
			{
				if (context.UseQ)
				{
                     TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                        tbContribution.TableNameAs = "TB047927";
                    // The previous-election id is placed in the text as a literal, the same way as
                    // in the next-election count.
                    sql = "(SELECT COUNT (*) "
						+ tbContribution.GetSql_FromClause()
						+ " WHERE " + tbContribution.ContactId.SqlColName         + " = " + ContactId.SqlColName
						+ " AND "   + tbContribution.ElectionId.SqlColName        + " = " + context.global.sqlcommitteeLogon.ElectionPrevGenId.Data.ToString()
						+ ")"
						;
				}// end of with tbContribution
				else
				{
      				// Literal-name form of the previous-election count.
      				sql = "(SELECT COUNT (*) FROM TB010611 WHERE CL010595 = " + ContactId.SqlColName + " AND CL010572 = " + context.global.sqlcommitteeLogon.ElectionPrevGenId.Data.ToString() + ")";
				} // end of if { as } else sql
    }
    else
    {
      sql = "0";
    }   // end of if { as } else known election
    TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
    return sql;
	} // end of GetDerivation_ContributionCountPreviousElection()
  //
		public string GetDerivation_ContributionCountUser
		(
			ExtCore_DescInteger descint
		)
      {
        // Count driven by a caller-supplied integer descriptor. The whole WHERE clause comes from
        // GetDerivation_FilteredContribution, which receives the aliased table so its predicates
        // are built against the same object that supplies the FROM clause. There is no UseQ branch
        // here, and the result is returned without going to the derivation text-file helper.
        string sql;
			TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
        tbContribution.TableNameAs = "TB047927";
      		//
            string derivation = GetDerivation_FilteredContribution(tbContribution,descint);

			// With no matching rows, COUNT(*) yields 0.
			sql = "(SELECT COUNT (*) "
				+ tbContribution.GetSql_FromClause()
				+ " WHERE " + derivation
				+ ")"
				;
			return sql;
		} // end of GetDerivation_ContributionCountUser()
		/// <summary>
		/// Binds the shared count builder to the ContributionCountUser01 descriptor; the 02 wrapper
		/// below does the same with ContributionCountUser02.
		/// </summary>
		public string GetDerivation_ContributionCountUser01()
		{
      		string sql = GetDerivation_ContributionCountUser(ContributionCountUser01);
      		return sql;
		} // end of GetDerivation_ContributionCountUser01()
		public string GetDerivation_ContributionCountUser02()
		{
      		string sql = GetDerivation_ContributionCountUser(ContributionCountUser02);
      		return sql;
		} // end of GetDerivation_ContributionCountUser02()
	//
		public string GetDerivation_ContributionFirstAmount()
		{
      		string sql;
			// Selects the first contribution's amount after refunds. It takes this voter's rows
			// with committee id at most 1, orders them by contribution date and then contribution
			// id ascending, and TOP (1) keeps the earliest. The id breaks ties, so two
			// contributions on the same date resolve to the lower id.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                    tbContribution.TableNameAs = "TB047927";
                //
				string  where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName          , false );
                        where = StringFromRelationAnd(context,where                   , tbContribution.CommitteeId                  , "<=", 1);
				// When the voter has no qualifying row, the subquery yields NULL rather than 0,
				// because TOP (1) over no rows returns no value.
				sql = "(SELECT TOP (1) (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ " ORDER BY " + tbContribution.ContributionDate.SqlColName
					       + " , " + tbContribution.ContributionId.SqlColName
					+ ")"
					;
			}// end of with tbContribution
			else
			{
				// Literal-name form of the same chain: StringFromRelation starts the clause and
				// StringFromRelationAnd returns it with one more relation added. Here the columns
				// are given as strings instead of column objects.
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", "<=",1);
				// Both ORDER BY columns have no direction, so SQL sorts them ascending.
				sql = "(SELECT TOP (1) (CL010666)"
					+ " FROM TB010611"
					+ " WHERE "	+ where
					+ " ORDER BY CL010568"
					+ " , CL010562"
					+ ")"
					;
			} // end of if { as } else Contribution US sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionFirstAmount()
		//
        public string GetDerivation_ContributionFirstAmountUser
        (
            ExtCore_DescDecimal descdecimal
        )
        {
            // Same first-row query as GetDerivation_ContributionFirstAmount, but with a decimal
            // descriptor. Its WHERE comes entirely from GetDerivation_FilteredContribution, so no
            // committee predicate is added here.
            string sql;
            TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
            tbContribution.TableNameAs = "TB047927";
            //
            string derivation = GetDerivation_FilteredContribution(tbContribution, descdecimal);

            sql = "(SELECT TOP (1) (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
                + tbContribution.GetSql_FromClause()
                + " WHERE " + derivation
                + " ORDER BY " + tbContribution.ContributionDate.SqlColName
                    + " , " + tbContribution.ContributionId.SqlColName
                + ")"
                ;
            return sql;
        } // end of GetDerivation_ContributionFirstAmountUser()
        /// <summary>
        /// Binds the first-amount builder to ContributionFirstAmountUser01; the 02 wrapper does the
        /// same with ContributionFirstAmountUser02.
        /// </summary>
        public string GetDerivation_ContributionFirstAmountUser01()
        {
            return GetDerivation_ContributionFirstAmountUser(ContributionFirstAmountUser01);
        }
            public string GetDerivation_ContributionFirstAmountUser02()
        {
            return GetDerivation_ContributionFirstAmountUser(ContributionFirstAmountUser02);
        }
	//
		public string GetDerivation_ContributionFirstDate()
		{
			string sql;
			// Same filter and ordering as the first amount, but it selects the contribution date,
			// with ASC written out. The result is the voter's earliest date, or NULL when the
			// voter has no qualifying row.
			if (context.UseQ)
			{
                    TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                    tbContribution.TableNameAs = "TB047927";
                //
				string where = StringFromRelation(context, tbContribution.ContactId , "=", ContactId.SqlColName         , false );
					   where = StringFromRelationAnd(context, where                  , tbContribution.CommitteeId                 , "<=", 1);
				sql = "(SELECT TOP (1) (" + tbContribution.ContributionDate.SqlColName + ") " 
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where 
					+ " ORDER BY " + tbContribution.ContributionDate.SqlColName 
					       + " ASC , " + tbContribution.ContributionId.SqlColName 
					       + " ASC " 
					+ ")"
					;
			} // end of with tbContribution
			else
			{
				string where = StringFromRelation(context,
			                       "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", "<=", 1);
				// Literal-name form of the earliest-date query, with explicit ascending order on
				// both sort columns.
				sql = "(SELECT TOP (1) (CL010568)" 
					+ " FROM TB010611"
					+ " WHERE "	+ where
					+ " ORDER BY CL010568 ASC"
					+ " , CL010562 ASC " 
					+ ")"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionFirstDate()
	// 
		public string GetDerivation_ContributionFirstWithinDates()
		{
			string sql;
			// Earliest contribution date inside the logon's special date range. The start bound is
			// compared with >=, so it is inclusive.
			string lo_dt= context.global.sqlcommitteeLogon.Date_Special_Start.Data.ToString();
			System.DateTime dt = context.global.sqlcommitteeLogon.Date_Special_End.Data;
			// The end value is moved forward one day and then compared with <. For an end value at
			// midnight of day D, the bound becomes midnight of D+1, so a contribution at any time
			// on D passes and none on D+1 does.
			dt = dt.AddDays(1);
 			string hi_dt = dt.ToString();
			// There is no UseQ branch here; this query is always built from the contribution table
			// object.
			TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                    tbContribution.TableNameAs = "TB047927";
			// Four predicates are chained in order: the contact correlation, committee id at most
			// 1, then the lower and upper date bounds.
			string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName	   , false );
                   where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , "<=", 1);
			       where = StringFromRelationAnd(context, where                   , tbContribution.ContributionDate            , ">=", lo_dt);
			       where = StringFromRelationAnd(context, where                   , tbContribution.ContributionDate            , "<" , hi_dt);
			// Ascending date then id picks the earliest row in range, and TOP (1) gives NULL when
			// no contribution falls inside the range.
			sql = "(SELECT TOP (1) (" + tbContribution.ContributionDate.SqlColName  + ") "
				+ tbContribution.GetSql_FromClause()
				+ " WHERE "	+ where
				+ " ORDER BY " + tbContribution.ContributionDate.SqlColName + " ASC" + " , "  + tbContribution.ContributionId.SqlColName + " ASC " 
				+ ")"
				;
				
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionFirstWithinDates()
	// 
		public string GetDerivation_ContributionLargestAmount()
		{
			string sql;
			// Largest amount after refunds for this voter among rows with committee id at most 1.
			// It is found by sorting that amount descending and keeping the top row.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , "<=", 1);
				sql = "(SELECT TOP (1) (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ " ORDER BY " + tbContribution.AmountAfterRefunds.SqlColName + " DESC )"
					;
			}// end of with tbContribution
			else
			{
				// Literal-name form of the largest-amount query, sorted descending on the selected
				// column.
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", "<=",1);
				sql = "(SELECT TOP (1) (CL010666)"
					+ " FROM TB010611"
					+ " WHERE "	+ where
					+ " ORDER BY CL010666 DESC )"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionLargestAmount()
	//
		public string GetDerivation_ContributionLargestDate()
		{
			string sql;
			// Returns the contribution date of the row with the largest amount after refunds, not
			// the latest date. The select list takes the date while ORDER BY sorts on the amount
			// descending. Rows tied on the top amount are given no further ordering here.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , "<=", 1);
				sql = "(SELECT TOP (1) (" + tbContribution.ContributionDate.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ " ORDER BY " + tbContribution.AmountAfterRefunds.SqlColName + " DESC )"
					;
			}// end of with tbContribution
			else
			{
				// Literal-name form of the same query: it selects one literal column and sorts
				// descending on another.
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", "<=",1);
				sql = "(SELECT TOP (1) (CL010568)"
					+ " FROM TB010611"
					+ " WHERE "	+ where
					+ " ORDER BY CL010666 DESC )"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionLargestDate()
	//
		public string GetDerivation_ContributionLastAmount()
		{
			string sql;
			// Amount of the latest contribution: same filter as the first amount, but ordered by
			// date then id descending. TOP (1) therefore takes the newest row, and the highest id
			// wins a same-date tie.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , "<=", 1);
				sql = "(SELECT TOP (1) (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ " ORDER BY " + tbContribution.ContributionDate.SqlColName
					+ " DESC"
					+ "," + tbContribution.ContributionId.SqlColName
					+ " DESC )"
					;
			}// end of with tbContribution
			else
			{
				// Literal-name form with both sort columns descending.
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", "<=",1);
				sql = "(SELECT TOP (1) (CL010666)"
					+ " FROM TB010611"
					+ " WHERE " + where
					+ " ORDER BY CL010568 DESC"
					+ ",CL010562 DESC )"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionLastAmount()
	//
		public string GetDerivation_ContributionLastAmountForeign()
		{
			string sql;
			// Same as the last amount except that the committee predicate is > 1. It therefore
			// reads the rows with committee id above 1, which are exactly the ones the <= 1
			// variants leave out.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , ">", 1);
				sql = "(SELECT TOP (1) (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ " ORDER BY " + tbContribution.ContributionDate.SqlColName
					+ " DESC"   
					+ " , "      + tbContribution.ContributionId.SqlColName 
					+ " DESC )"
					;
			}// end of with tbContribution
			else
			{
				// Literal-name form of the same query, using the > 1 committee predicate.
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", ">", 1);
				sql = "(SELECT TOP (1) (CL010666)"
					+ " FROM TB010611"
					+ " WHERE " + where
					+ " ORDER BY CL010568 DESC" 
					+ " , CL010562 DESC )"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionLastAmountForeign()
	//
        public string GetDerivation_ContributionLastAmountUser
        (
            ExtCore_DescDecimal descdecimal
        )
        {
            // Descriptor-driven form of the last amount. Its WHERE comes from
            // GetDerivation_FilteredContribution and its ordering is date then id descending, so
            // the newest matching row supplies the amount.
            string sql;
            TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
            tbContribution.TableNameAs = "TB047927";
            //
            string derivation = GetDerivation_FilteredContribution(tbContribution, descdecimal);

            sql = "(SELECT TOP (1) (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
                + tbContribution.GetSql_FromClause()
                + " WHERE " + derivation
                + " ORDER BY " + tbContribution.ContributionDate.SqlColName
                    + " DESC"
                    + "," + tbContribution.ContributionId.SqlColName
                    + " DESC )"
                ;
            return sql;

        } // end of GetDerivation_ContributionLastAmountUser()

        /// <summary>
        /// Binds the last-amount builder to ContributionLastAmountUser01; the 02 wrapper does the
        /// same with ContributionLastAmountUser02.
        /// </summary>
        public string GetDerivation_ContributionLastAmountUser01()
        {
            return GetDerivation_ContributionLastAmountUser(ContributionLastAmountUser01);
        } // end of GetDerivation_ContributionLastAmountUser01()

        public string GetDerivation_ContributionLastAmountUser02()
        {
            return GetDerivation_ContributionLastAmountUser(ContributionLastAmountUser02);
        } // end of GetDerivation_ContributionLastAmountUser02()        //
		public string GetDerivation_ContributionLastDate()
		{
			string sql;
			// Latest contribution date for this voter among rows with committee id at most 1.
			// Because the date is both selected and the first sort key, the id tie-break only
			// reorders rows with the same date and does not change the returned value.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , "<=", 1);
				sql = "(SELECT TOP (1) (" + tbContribution.ContributionDate.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ " ORDER BY " + tbContribution.ContributionDate.SqlColName
					+ " DESC"
					+ " , "        + tbContribution.ContributionId.SqlColName 
					+ " DESC )"
					;
			}// end of with tbContribution
			else
			{
				// Literal-name form of the latest-date query.
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", "<=",1);
				sql = "(SELECT TOP (1) (CL010568)"
					+ " FROM TB010611"
					+ " WHERE " + where
					+ " ORDER BY CL010568"
					+ " DESC"
					+ " , CL010562 DESC )"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionLastDate()
	//
		public string GetDerivation_ContributionLastDateForeign()
		{
			string sql;
			// Latest contribution date among rows with committee id above 1, with the same
			// ordering as the latest-date query.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , ">", 1);
				sql = "(SELECT TOP (1) (" + tbContribution.ContributionDate.SqlColName + ") "
					+ tbContribution.GetSql_FromClause() + " WHERE " + where
					+ " ORDER BY " + tbContribution.ContributionDate.SqlColName
					+ " DESC" + " , "   + tbContribution.ContributionId.SqlColName + " DESC )"
					;
			}// end of with tbContribution
			else
			{
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", ">", 1);
				sql = "(SELECT TOP (1) (CL010568)"
					+ " FROM TB010611"
					+ " WHERE " + where
					+ " ORDER BY CL010568"
					+ " DESC" + " , CL010562 DESC )"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionLastDateForeign()
	//
		public string GetDerivation_ContributionMax()
		{
			string sql;
			// Uses the MAX aggregate instead of TOP (1) with a descending sort. MAX ignores NULL
			// amounts and yields NULL when no row matches the voter and committee filter.
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , "<=", 1);
				sql = "(SELECT MAX (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ ")"
					;
			}// end of with tbContribution
			else
			{
				// Literal-name form using MAX over one literal column.
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", "<=",1);
				sql = "(SELECT MAX (CL010666)"
					+ " FROM TB010611"
					+ " WHERE " + where
					+ ")"
					;
			} // end of if { as } eles sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionMax()
	//
		public string GetDerivation_ContributionMaxDate()
		{
    		string sql;
			// Date of the highest-amount contribution, built like the UseQ branch of
			// GetDerivation_ContributionLargestDate. Here it is always built from the contribution
			// table object, whatever UseQ holds.
			TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                tbContribution.TableNameAs = "TB047927";
                //
			string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                   where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , "<=", 1);
			// TOP 1 is written without parentheses; SQL Server accepts this form in a SELECT as
			// well as TOP (1).
			sql = "(SELECT TOP 1 (" + tbContribution.ContributionDate.SqlColName + ") "
				+ tbContribution.GetSql_FromClause()
				+ " WHERE "	+ where
			;
			// The ORDER BY and the closing parenthesis are appended here, so the subquery text is
			// only complete after this line.
			sql = sql + " ORDER BY " + tbContribution.AmountAfterRefunds.SqlColName + " DESC)";
			//
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionMaxDate()
	//
		public string GetDerivation_ContributionMaxForeign()
		{
			// MAX amount after refunds over this voter's rows with committee id above 1, or NULL
			// when there are none.
			string sql;
			if (context.UseQ)
			{
                TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
                    tbContribution.TableNameAs = "TB047927";
                string where = StringFromRelation(context,tbContribution.ContactId, "=", ContactId.SqlColName         , false );
                       where = StringFromRelationAnd(context, where                   , tbContribution.CommitteeId                 , ">", 1);
				sql = "(SELECT MAX (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
					+ tbContribution.GetSql_FromClause()
					+ " WHERE "	+ where
					+ ")"
					;
			}// end of with tbContribution
			else
			{
				string where = StringFromRelation(context, "CL010595"     , "=", ContactId.SqlColName,false);
                       where = StringFromRelationAnd(context, where        , "CL010796", ">",1);
				sql = "(SELECT MAX (CL010666)"
					+ " FROM TB010611"
					+ " WHERE "	+ where
					+ ")"
					;
			} // end of if { as } else sql
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,sql , ExtCore_Debug.GetSourceLoc());
      return sql;
		} // end of GetDerivation_ContributionMaxForeign()
	//
        public string GetDerivation_ContributionMaxUser
        (
            ExtCore_DescDecimal descdecimal
        )
        {
            // MAX of the amount after refunds over the rows that the descriptor's filter from
            // GetDerivation_FilteredContribution selects.
            string sql;
            TrlCore_SqlTable_Contribution tbContribution = new TrlCore_SqlTable_Contribution(context);
            tbContribution.TableNameAs = "TB047927";
            //
            string derivation = GetDerivation_FilteredContribution(tbContribution, descdecimal);

            sql = "(SELECT MAX (" + tbContribution.AmountAfterRefunds.SqlColName + ") "
                + tbContribution.GetSql_FromClause()
                + " WHERE " + derivation
                + ")"
                ;
            return sql;
        } // end of GetDerivation_ContributionMaxUser()

        /// <summary>
        /// Binds the MAX builder to ContributionMaxUser01; the 02 wrapper does the same with
        /// ContributionMaxUser02.
        /// </summary>
        public string GetDerivation_ContributionMaxUser01()
        {
            string sql = GetDerivation_ContributionMaxUser(ContributionMaxUser01);
            return sql;
        } // end of GetDerivation_ContributionMaxUser01()
        public string GetDerivation_ContributionMaxUser02()
        {
            string sql = GetDerivation_ContributionMaxUser(ContributionMaxUser02);
            return sql;
        } // end of GetDerivation_ContributionMaxUser02()
        //
    }
}
