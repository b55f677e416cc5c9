using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ExtCore;


namespace TrlCore
{
	public partial class TrlCore_SqlTable_Committee
	:	TrlCore_SqlTable
	{

			/// <summary>
			/// Builds on the base contribution filter and then adds the date bounds on
			/// ContributionDate.
			/// </summary>
			public string GetDer_FilteredContribution_Recur(  TrlCore_SqlTable_Contribution sqlcontribution  , ExtCore_DescObj descobj  )
			{
				string sqlWhere  = "" ;
				sqlWhere  =  GetDer_FilteredContribution(sqlcontribution  ,descobj  ) ;
				if ( descobj.WhereDateFixed == true )	//  Fixed
				{
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlcontribution.ContributionDate  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlcontribution.ContributionDate  ,descobj.WhereDateTo.Date ) ;
				}
				else	//  Relative
				switch ( ( ExtCore_Enum_DateFilter) descobj.WhereDateSelection )
				{
				// Selection 0 and the named period selections use the explicit From and To dates
				// from descobj. Any other selection goes to ExtCore_DateRange.
				case 0:
				case ExtCore_Enum_DateFilter.OtherMonth:
				case ExtCore_Enum_DateFilter.OtherDay:
				case ExtCore_Enum_DateFilter.OtherWeek:
				case ExtCore_Enum_DateFilter.OtherYear:
				case ExtCore_Enum_DateFilter.Custom:
				case ExtCore_Enum_DateFilter.OtherQuarter:
				case ExtCore_Enum_DateFilter.OtherYTD:
					if ( descobj.WhereDateFromNullValue == false && descobj.WhereDateToNullValue == false )
					{
						if ( descobj.WhereDateTo.Date.AddYears(-1) >= descobj.WhereDateFrom.Date )
							descobj.WhereDateFrom.Date.AddDays(-1 ) ;
							sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlcontribution.ContributionDate  ,descobj.WhereDateFrom.Date ) ;
						if ( descobj.WhereDateToNullValue == false )
							sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlcontribution.ContributionDate  ,descobj.WhereDateTo.Date ) ;
					}
				break ;
				}
				return sqlWhere ;
			}

			public string GetDer_FilteredDemo(  TrlCore_SqlTable_Demo sqldemo  , ExtCore_DescObj descobj  )
			{
				// Demos always start from the status and ExcludeFromMetrics conditions, so the
				// result is never empty.
				string sqlWhere = ExtCore_SqlTable.StringFromRelation(context, sqldemo.Status, "=", 48228) ;
				sqlWhere  =  ExtCore_SqlTable.StringFromRelationAnd(context, sqlWhere  ,  sqldemo.ExcludeFromMetrics  ,"=" , 0 ) ;
				if ( descobj.WhereDateFixed == true )	//  Fixed
				{
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqldemo.StartTime  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqldemo.StartTime  ,descobj.WhereDateTo.Date ) ;
				}
				else	//  Relative
				switch ( ( ExtCore_Enum_DateFilter) descobj.WhereDateSelection )
				{
				case 0:
				case ExtCore_Enum_DateFilter.OtherMonth:
				case ExtCore_Enum_DateFilter.OtherDay:
				case ExtCore_Enum_DateFilter.OtherWeek:
				case ExtCore_Enum_DateFilter.OtherYear:
				case ExtCore_Enum_DateFilter.Custom:
				case ExtCore_Enum_DateFilter.OtherQuarter:
				case ExtCore_Enum_DateFilter.OtherYTD:
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqldemo.StartTime  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqldemo.StartTime  ,descobj.WhereDateTo.Date ) ;
				break;
				default:
					// The range SQL is built against the column name, then its variables are
					// replaced before it is ANDed in.
					string tmpSql  = ExtCore_DateRange.GetSql_Selection(context, sqldemo.StartTime.SqlColName  ,descobj.WhereDateSelection ) ;
					tmpSql  =  ExtCore_DateRange.GetSql_ReplaceVariables(context, tmpSql ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , tmpSql  ) ;
				break ;
				}
				// The caller's own Where is appended last and only when not null.
				if ( descobj.Where != null )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , descobj.Where ) ;
				return sqlWhere ;
			}

			public string GetDer_FilteredExpenditure(  TrlCore_SqlTable_Expenditure sqlexpenditure  , ExtCore_DescObj descobj  )
			{
				string sqlWhere  = ""  ;
				// An election id of 0 means no election filter.
				if ( descobj.WhereElectionID != 0 )
					sqlWhere  =  ExtCore_SqlTable.StringFromRelationAnd(context, sqlWhere  ,  sqlexpenditure.ElectionId  ,"=" , descobj.WhereElectionID ) ;
				if ( descobj.WhereDateFixed == true )	//  Fixed
				{
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlexpenditure.ExpenditureDate  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlexpenditure.ExpenditureDate  ,descobj.WhereDateTo.Date ) ;
				}
				else	//  Relative
				switch ( ( ExtCore_Enum_DateFilter) descobj.WhereDateSelection )
				{
				case 0:
				case ExtCore_Enum_DateFilter.OtherMonth:
				case ExtCore_Enum_DateFilter.OtherDay:
				case ExtCore_Enum_DateFilter.OtherWeek:
				case ExtCore_Enum_DateFilter.OtherYear:
				case ExtCore_Enum_DateFilter.Custom:
				case ExtCore_Enum_DateFilter.OtherQuarter:
				case ExtCore_Enum_DateFilter.OtherYTD:
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlexpenditure.ExpenditureDate  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlexpenditure.ExpenditureDate  ,descobj.WhereDateTo.Date ) ;
				break;
				default:
					string tmpSql  = ExtCore_DateRange.GetSql_Selection(context, sqlexpenditure.ExpenditureDate.SqlColName  ,descobj.WhereDateSelection ) ;
					tmpSql  =  ExtCore_DateRange.GetSql_ReplaceVariables(context, tmpSql ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , tmpSql  ) ;
				break ;
				}
				// The logged string is the derived condition before descobj.Where is appended.
				TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sqlWhere, ExtCore_Debug.GetSourceLoc()) ;
				if ( descobj.Where != null )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , descobj.Where ) ;
				return sqlWhere ;
			}

			public string GetDer_FilteredVoter_CreateDate(  TrlCore_SqlTable_Voter sqlvoter  , ExtCore_DescObj descobj  )
			{
				string sqlWhere = ""  ;
				if ( descobj.WhereDateFixed == true )	//  Fixed
				{
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlvoter.CreateDate  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlvoter.CreateDate  ,descobj.WhereDateTo.Date ) ;
				}
				else	//  Relative
				switch ( ( ExtCore_Enum_DateFilter) descobj.WhereDateSelection )
				{
				case 0:
				case ExtCore_Enum_DateFilter.OtherMonth:
				case ExtCore_Enum_DateFilter.OtherDay:
				case ExtCore_Enum_DateFilter.OtherWeek:
				case ExtCore_Enum_DateFilter.OtherYear:
				case ExtCore_Enum_DateFilter.Custom:
				case ExtCore_Enum_DateFilter.OtherQuarter:
				case ExtCore_Enum_DateFilter.OtherYTD:
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlvoter.CreateDate  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlvoter.CreateDate  ,descobj.WhereDateTo.Date ) ;
				break;
				default:
					string tmpSql  = ExtCore_DateRange.GetSql_Selection(context, sqlvoter.CreateDate.SqlColName  ,descobj.WhereDateSelection ) ;
					tmpSql  =  ExtCore_DateRange.GetSql_ReplaceVariables(context, tmpSql ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , tmpSql  ) ;
				break ;
				}
				if ( descobj.Where != null )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , descobj.Where ) ;
				return sqlWhere ;
			}

			public string GetDer_FilteredVoter_LicenseActive(  TrlCore_SqlTable_Voter sqlvoter  , ExtCore_DescObj descobj  )
			{
				DateTime  StartRange, EndRange ;
				string sqlWhere = "" ;
				// sqlorg comes from the voter table, so the voter must already be joined to its
				// organization.
				TrlCore_SqlTable_Organization sqlorg  =  sqlvoter.sqlorg ;
				switch ( ( ExtCore_Enum_DateFilter) descobj.WhereDateSelection )
				{
				case 0:
				case ExtCore_Enum_DateFilter.OtherMonth:
				case ExtCore_Enum_DateFilter.OtherDay:
				case ExtCore_Enum_DateFilter.OtherWeek:
				case ExtCore_Enum_DateFilter.OtherYear:
				case ExtCore_Enum_DateFilter.Custom:
				case ExtCore_Enum_DateFilter.OtherQuarter:
				case ExtCore_Enum_DateFilter.OtherYTD:
					// Open bounds fall back to a wide fixed span. Both dates are then always set
					// for the snapshot test and for the licence length filter below.
					StartRange  =  new DateTime( 2000 ,1 ,1 ) ;
					EndRange  =  new DateTime( 2099 ,12 ,31 ) ;
					if ( descobj.WhereDateFromNullValue == false )
						StartRange  =  descobj.WhereDateFrom.Date ;
					if ( descobj.WhereDateToNullValue == false )
						EndRange  =  descobj.WhereDateTo.Date ;
					break;
				default:
					// Relative selections take the start and end from ExtCore_DateRange instead of
					// descobj.
					ExtCore_DateRange  dbase  = ExtCore_DateRange.GetRangeFromSelection(context, descobj.WhereDateSelection ) ;
					StartRange  =  dbase.Start ;
					EndRange  =  dbase.End ;
					break ;
				}
				if ( descobj.WhereSnapshot == 52854)
				{
					// In snapshot mode the licence is tested at a single day, the start of the
					// range. The start is bounded by the day before and the end by the day after.
					// Example: StartRange 2024-03-01 gives DateLicenseStart up to 2024-02-29 and
					// DateLicenseEnd from 2024-03-02.
					sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlorg.DateLicenseStart  ,StartRange.AddDays(-1)) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlorg.DateLicenseEnd  ,StartRange.AddDays( 1)) ;
				}
				else
				{
					// Otherwise the licence is tested at the end of the range. Its start is
					// bounded by EndRange and its end by EndRange plus one day, so a licence
					// ending on EndRange itself does not count.
					sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlorg.DateLicenseStart  ,EndRange) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlorg.DateLicenseEnd  ,EndRange.AddDays( 1)) ;
				}

				// The licence length filter gets the resolved range, not the raw descobj dates. A
				// relative selection therefore shifts it the same way.
				if ( descobj.WhereLicenseLengthSelection != 0 )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , GetDer_FilteredVoter_LicenseLength(sqlvoter ,descobj ,StartRange ,EndRange) ) ;
				string sqlexcludenonlicensee  = ExtCore_SqlTable.StringFromRelation(context, sqlorg.OrgTypeId,"=", 50264) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromRelationOr(context, sqlexcludenonlicensee  , sqlorg.OrgTypeId,"=", 50265) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromRelationOr(context, sqlexcludenonlicensee  , sqlorg.OrgTypeId,"=", 50266) ;
				// The NOT wraps the whole OR group, so all three org type ids are excluded
				// together. Building the ORs first and negating once keeps that grouping. Because
				// of the outer join, a voter without an organization has a NULL OrgTypeId, and NOT
				// over NULL is not true in SQL, so such a voter drops out.
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromNot(context, sqlexcludenonlicensee) ;
				sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , sqlexcludenonlicensee ) ;
				if ( descobj.Where != null )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , descobj.Where ) ;
				return sqlWhere ;
			}

			/// <summary>
			/// Builds the licence length condition relative to dateBase and dateLimit. Both are
			/// value copies, so shifting them here never changes the caller's range.
			/// </summary>
			public string GetDer_FilteredVoter_LicenseLength(  TrlCore_SqlTable_Voter sqlvoter  , ExtCore_DescObj descobj  ,DateTime dateBase ,DateTime dateLimit  )
			{
				string sqlWhere = "" ;
				TrlCore_SqlTable_Organization sqlorg = sqlvoter.sqlorg ;
				switch ( ( ExtCore_Enum_LicenseLength) descobj.WhereLicenseLengthSelection )
				{
				case ExtCore_Enum_LicenseLength.AllExceptFutureYear:
					// AllExceptFutureYear: licences started before the range and have a first renewal no later than
					// its end.
					sqlWhere  =  ExtCore_SqlTable.StringFromDateTo(context, sqlorg.DateLicenseStart  ,dateBase.AddDays( -1)) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlorg.DateFirstRenewal  ,dateLimit) ;
					break;
				case ExtCore_Enum_LicenseLength.FutureYear:
					// FutureYear moves the base one year forward and tests only that the first
					// renewal is on or after it. Example: base 2024-03-01 requires
					// DateFirstRenewal from 2025-03-01.
					dateBase  =  dateBase.AddYears(1 ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateFrom(context, sqlorg.DateFirstRenewal  ,dateBase) ;
					break;
				case ExtCore_Enum_LicenseLength.OneYear:
					sqlWhere  =  ExtCore_SqlTable.StringFromDateTo(context, sqlorg.DateLicenseStart  ,dateBase.AddDays( -1)) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateRangeAnd(context, sqlWhere , sqlorg.DateFirstRenewal  ,dateBase ,dateLimit) ;
					break;
				case ExtCore_Enum_LicenseLength.TwoYears:
					// Each later-term case moves both bounds back n years and then requires the first
					// renewal to fall in that shifted window. Example for TwoYears (one year back): a range of
					// 2024-01-01..2024-12-31 becomes a first renewal between 2023-01-01 and
					// 2023-12-31, with a start up to 2022-12-31. AddYears on 29 February lands on
					// 28 February.
					dateBase  =  dateBase.AddYears(-1 ) ;
					dateLimit  =  dateLimit.AddYears (-1 ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateTo(context, sqlorg.DateLicenseStart  ,dateBase.AddDays( -1)) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateRangeAnd(context, sqlWhere , sqlorg.DateFirstRenewal  ,dateBase,dateLimit) ;
					break;
				case ExtCore_Enum_LicenseLength.ThreeYears:
					dateBase  =  dateBase.AddYears(-2 ) ;
					dateLimit  =  dateLimit.AddYears (-2 ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateTo(context, sqlorg.DateLicenseStart  ,dateBase.AddDays( -1)) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateRangeAnd(context, sqlWhere , sqlorg.DateFirstRenewal  ,dateBase,dateLimit) ;
					break;
				case ExtCore_Enum_LicenseLength.FourYears:
					dateBase  =  dateBase.AddYears(-3 ) ;
					dateLimit  =  dateLimit.AddYears (-3 ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateTo(context, sqlorg.DateLicenseStart  ,dateBase.AddDays( -1)) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateRangeAnd(context, sqlWhere , sqlorg.DateFirstRenewal  ,dateBase,dateLimit) ;
					break;
				case ExtCore_Enum_LicenseLength.FiveOrMoreYears:
					// FiveOrMoreYears keeps only the upper bound on the first renewal, so it also takes
					// every longer term.
					dateBase  =  dateBase.AddYears(-4 ) ;
					dateLimit  =  dateLimit.AddYears (-4 ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateTo(context, sqlorg.DateLicenseStart  ,dateBase.AddDays( -1)) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlorg.DateFirstRenewal  ,dateLimit) ;
					break;
				default :
					// An unknown selection yields an empty condition, which the caller ANDs in.
					return "" ;
				}
				return sqlWhere ;
			}

			public string GetDer_FilteredVoter_LicenseStart(  TrlCore_SqlTable_Voter sqlvoter  , ExtCore_DescObj descobj  )
			{
				string sqlWhere = ""  ;
				TrlCore_SqlTable_Organization sqlorg = sqlvoter.sqlorg ;
				// Licence starts are filtered on DateLicenseStart only. Unlike the active licence
				// filter, no snapshot handling applies.
				if ( descobj.WhereDateFixed == true )	//  Fixed
				{
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlorg.DateLicenseStart  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlorg.DateLicenseStart  ,descobj.WhereDateTo.Date ) ;
				}
				else	//  Relative
				switch ( ( ExtCore_Enum_DateFilter) descobj.WhereDateSelection )
				{
				case 0:
				case ExtCore_Enum_DateFilter.OtherMonth:
				case ExtCore_Enum_DateFilter.OtherDay:
				case ExtCore_Enum_DateFilter.OtherWeek:
				case ExtCore_Enum_DateFilter.OtherYear:
				case ExtCore_Enum_DateFilter.Custom:
				case ExtCore_Enum_DateFilter.OtherQuarter:
				case ExtCore_Enum_DateFilter.OtherYTD:
					if ( descobj.WhereDateFromNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlorg.DateLicenseStart  ,descobj.WhereDateFrom.Date ) ;
					if ( descobj.WhereDateToNullValue == false )
						sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlorg.DateLicenseStart  ,descobj.WhereDateTo.Date ) ;
				break;
				default:
					string tmpSql  = ExtCore_DateRange.GetSql_Selection(context, sqlorg.DateLicenseStart.SqlColName  ,descobj.WhereDateSelection ) ;
					tmpSql  =  ExtCore_DateRange.GetSql_ReplaceVariables(context, tmpSql ) ;
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , tmpSql  ) ;
				break ;
				}
				string sqlexcludenonlicensee  = ExtCore_SqlTable.StringFromRelation(context, sqlorg.OrgTypeId,"=", 50264) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromRelationOr(context, sqlexcludenonlicensee  , sqlorg.OrgTypeId,"=", 50265) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromRelationOr(context, sqlexcludenonlicensee  , sqlorg.OrgTypeId,"=", 50266) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromNot(context, sqlexcludenonlicensee) ;
				sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , sqlexcludenonlicensee ) ;
				if ( descobj.Where != null )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , descobj.Where ) ;
				return sqlWhere ;
			}

			public string GetDer_FilteredVoter_NonRenewal(  TrlCore_SqlTable_Voter sqlvoter  , ExtCore_DescObj descobj  )
			{
				DateTime  StartRange, EndRange, today ;
				string sqlWhere = "" ;
				TrlCore_SqlTable_Organization sqlorg  =  sqlvoter.sqlorg ;
				// Only the date part is kept, so the comparison with range ends ignores the time
				// of day.
				today  =  DateTime.Now ;
				today  =  today.Date ;
				switch ( ( ExtCore_Enum_DateFilter) descobj.WhereDateSelection )
				{
				case 0:
				case ExtCore_Enum_DateFilter.OtherMonth:
				case ExtCore_Enum_DateFilter.OtherDay:
				case ExtCore_Enum_DateFilter.OtherWeek:
				case ExtCore_Enum_DateFilter.OtherYear:
				case ExtCore_Enum_DateFilter.Custom:
				case ExtCore_Enum_DateFilter.OtherQuarter:
				case ExtCore_Enum_DateFilter.OtherYTD:
					StartRange  =  new DateTime( 2000 ,1 ,1 ) ;
					EndRange  =  new DateTime( 2099 ,12 ,31 ) ;
					if ( descobj.WhereDateFromNullValue == false )
						StartRange  =  descobj.WhereDateFrom.Date ;
					if ( descobj.WhereDateToNullValue == false )
						EndRange  =  descobj.WhereDateTo.Date ;
					// The end is clamped to today, so licences lapsing in the future are not
					// counted as non-renewals.
					if ( EndRange > today )
						EndRange  =  today ;
					break;
				default:
					ExtCore_DateRange dbase  = ExtCore_DateRange.GetRangeFromSelection(context, descobj.WhereDateSelection ) ;
					StartRange  =  dbase.Start ;
					EndRange  =  dbase.End ;
					// The same clamp applies to relative selections whose period reaches past
					// today.
					if ( EndRange > today )
						EndRange  =  today ;
					break ;
				}
				// Counts licences whose end date falls within the range, with the upper bound
				// widened by one day to match the active licence test.
				sqlWhere  =  ExtCore_SqlTable.StringFromDateFromAnd(context, sqlWhere , sqlorg.DateLicenseEnd  ,StartRange ) ;
				sqlWhere  =  ExtCore_SqlTable.StringFromDateToAnd(context, sqlWhere , sqlorg.DateLicenseEnd  ,EndRange.AddDays( 1)) ;
				if ( descobj.WhereLicenseLengthSelection != 0 )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , GetDer_FilteredVoter_LicenseLength(sqlvoter ,descobj ,StartRange ,EndRange) ) ;
				string sqlexcludenonlicensee  = ExtCore_SqlTable.StringFromRelation(context, sqlorg.OrgTypeId,"=", 50264) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromRelationOr(context, sqlexcludenonlicensee  , sqlorg.OrgTypeId,"=", 50265) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromRelationOr(context, sqlexcludenonlicensee  , sqlorg.OrgTypeId,"=", 50266) ;
				sqlexcludenonlicensee  =  ExtCore_SqlTable.StringFromNot(context, sqlexcludenonlicensee) ;
				sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , sqlexcludenonlicensee ) ;
				if ( descobj.Where != null )
					sqlWhere  =  ExtCore_SqlTable.StringFromAnd(context, sqlWhere , descobj.Where ) ;
				return sqlWhere ;
			}

			public string GetDer_FirstCycleStartDate()
			{
				string sqlderiv  = ""  ;
				TrlCore_SqlTable_Election sqlelection  = new TrlCore_SqlTable_Election(context) ;
				sqlelection.TableNameAs = "TB053126" ;
				// NULL cycle start dates are excluded before ordering, so they never win the TOP
				// (1).
				string tmpwhere  = ExtCore_SqlTable.StringFromNotNull(context, sqlelection.CycleStartDate ) ;
				// Takes the earliest non-null cycle start. Ties are ordered by ElectionId so the
				// same row is always chosen. The alias keeps this subquery's election table apart
				// from any election table in the outer query.
				sqlderiv  =  "(SELECT TOP (1) (" + sqlelection.CycleStartDate.SqlColName + ") " + sqlelection.GetSql_FromClause() + " WHERE " + tmpwhere +  " ORDER BY " + sqlelection.CycleStartDate.SqlColName + " ASC , " + sqlelection.ElectionId.SqlColName  + " ASC )" ;
				TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sqlderiv, ExtCore_Debug.GetSourceLoc() ) ;
				return sqlderiv ;
			}

			public string GetDer_LawnSignsInstalled()
			{
				string  sqlderiv ;
				TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context) ;
				TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context) ;
				// Links each lawn sign row to the outer voter through the voter's contact id
				// column.
				string tmpwhere  = ExtCore_SqlTable.StringFromRelation(context, sqlvoterlawnsign.VoterId ,"=" , sqlvoter.ContactId.SqlColName, false );
				// Only signs with status 2 count as installed.
				tmpwhere  = ExtCore_SqlTable.StringFromRelationAnd(context, tmpwhere , sqlvoterlawnsign.Status ,"=" , 2 );
				// EXISTS counts each voter once, however many installed signs they have.
				string whereexists  = ExtCore_SqlTable.StringFromExists(context, "TB009955" , tmpwhere ) ;
				sqlvoter.Where( whereexists ) ;
				sqlderiv  =  sqlvoter.GetDerivation_Count() ;
				return sqlderiv ;
			}

			public string GetDer_LicenseeCount( ExtCore_DescObj descobj )
			{
				TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context) ;
				// The organization join must exist before filtering, because every licence
				// condition reads sqlorg columns.
				sqlvoter.JoinOuter_Organization() ;
				// The plain count applies the active licence filter, including the org type
				// exclusion, with no org type list.
				string sqlWhere  =  GetDer_FilteredVoter_LicenseActive(sqlvoter, descobj ) ;
				return "(SELECT COUNT (*) " + sqlvoter.GetSql_FromClause() + " " + sqlvoter.SetSqlSelect_Table_Join() + " WHERE " + sqlWhere + ")" ;
			}

			public string GetDer_LicenseeCount_CampaignManager( ExtCore_DescObj descobj )
			{
				List<int>  orgtypes  = new List<int>() ;
				TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context) ;
				sqlvoter.JoinOuter_Organization() ;
				string sqlWhere  =  GetDer_FilteredVoter_LicenseActive(sqlvoter, descobj ) ;
				orgtypes.Add(47838) ;  // campaign
				orgtypes.Add(47777) ;  // candidate
				orgtypes.Add(47781) ;  // committee
				// The IN list is ANDed after the active licence filter, so only the listed org
				// types remain.
				sqlWhere  =  ExtCore_SqlTable.StringFromInAnd(context, sqlWhere , sqlvoter.sqlorg.OrgTypeId ,orgtypes ) ;
				return "(SELECT COUNT (*) " + sqlvoter.GetSql_FromClause() + " " + sqlvoter.SetSqlSelect_Table_Join() + " WHERE " + sqlWhere + ")" ;
			}

			public string GetDer_LicenseeCount_NonProfitManager( ExtCore_DescObj descobj )
			{
				List<int>  orgtypes  = new List<int>() ;
				TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context) ;
				sqlvoter.JoinOuter_Organization() ;
				// Both snapshot values are written to the console before the filter is built, so
				// they can be compared.
				ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " - LicenseeCount/NonProfitManager.wheresnapshot = " + LicenseeCount_NonProfitManager.WhereSnapshot.ToString()) ;
				ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " - descobj.wheresnapshot = " + descobj.WhereSnapshot.ToString()) ;
				string sqlWhere  =  GetDer_FilteredVoter_LicenseActive(sqlvoter, descobj ) ;
				orgtypes.Add(47839) ;  // non-profit
				orgtypes.Add(47782) ;  // individual manager
				orgtypes.Add(47776) ;  // - individual treasurer
				sqlWhere  =  ExtCore_SqlTable.StringFromInAnd(context, sqlWhere , sqlvoter.sqlorg.OrgTypeId ,orgtypes ) ;
				string sqlderiv  = "(SELECT COUNT (*) " + sqlvoter.GetSql_FromClause() + " " + sqlvoter.SetSqlSelect_Table_Join() + " WHERE " + sqlWhere + ")" ;
				// The finished subquery is echoed to the console as well.
				ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + "\n" + sqlderiv) ;
				return sqlderiv ;
			}

			public string GetDer_LicenseeCount_PacManager( ExtCore_DescObj descobj )
			{
				List<int>  orgtypes  = new List<int>() ;
				TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context) ;
				sqlvoter.JoinOuter_Organization() ;
				string sqlWhere  =  GetDer_FilteredVoter_LicenseActive(sqlvoter, descobj ) ;
				orgtypes.Add(47779) ;  //  small pac
				orgtypes.Add(47780) ;  //  large pac
				sqlWhere  =  ExtCore_SqlTable.StringFromInAnd(context, sqlWhere , sqlvoter.sqlorg.OrgTypeId ,orgtypes ) ;
				return "(SELECT COUNT (*) " + sqlvoter.GetSql_FromClause() + " " + sqlvoter.SetSqlSelect_Table_Join() + " WHERE " + sqlWhere + ")" ;
			}
	}
}
