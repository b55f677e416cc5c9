/*
 * Loads the data a disclosure report needs by building queries with table objects and running them
 * on the given connection. Each method puts a new table object into a field of the class
 * (SqlContribution, SqlCandidate or SqlCommitteeRelated), sets joins, extra columns, filters and
 * ordering, and then calls SqlLoad. The selected columns come from the joined tables, so the joins
 * are set up before the columns. The contribution methods read their dates from SqlDisc, so
 * SqlDisc must already be loaded when they are called.
 */
using System;
using ExtCore;
using TrlCore;

namespace FecDisclosure
	{
	public partial class FecReport
		{
		/// <summary>
		/// Loads bundled contributions from the half-year that holds the disclosure period end
		/// date. Each row carries the bundler's name, home address, occupation and identifiers, the
		/// bundler's candidate record and the election the contribution is tied to.
		/// </summary>
		public void GetSqlBundledContributions(ExtCore_SqlConn sqlconn)
			{
			SqlContribution = new TrlCore_SqlTable_Contribution(context);

			SqlContribution.JoinOuter_F3LBundlerID_voterid();
			SqlContribution.sqlvoter_F3LBundler.JoinOuter_Candidate();
			SqlContribution.sqlvoter_F3LBundler.JoinOuter_HomeAddress_IfNormalized();
			SqlContribution.sqlvoter_F3LBundler.JoinOuter_MailingAddress_IfNormalized();

			SqlContribution.JoinOuter_Election();

			SqlContribution.SelectAllIncludingVirtual();
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.FirstName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.MiddleName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.LastName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.Suffix);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.NickName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.Title);

			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqladdressHome.Street);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqladdressHome.Street2);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqladdressHome.Street3);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqladdressHome.City);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqladdressHome.State);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqladdressHome.ZipCode);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.Occupation);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.Employer);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.ContributorTypeId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.EntityFilerId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.CandidateXid);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.ContactId);

			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidateFederalFlag);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidateFilerId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidateLocalDistrict);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.LastFirstMiddleName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.LastName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.FirstName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.MiddleName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.Title);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.Suffix);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidateOfficeDistrict);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidateOfficeState);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidateOfficeTypeCode);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidatePartyTypeCode);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter_F3LBundler.sqlcandidate.CandidateXId);

			SqlContribution.SelectColumn(SqlContribution.sqlelection.ElectionFECCode);
			SqlContribution.SelectColumn(SqlContribution.sqlelection.ElectionName);
			SqlContribution.SelectColumn(SqlContribution.sqlelection.IsRecountCycleFund);
			SqlContribution.SelectColumn(SqlContribution.sqlelection.ElectionTypeId);

			// These two dates choose the half-year for the filter. FirstHalf is July 30 of the
			// period end's year, and SecondHalf is January 1 of the next year.
			DateTime FirstHalf = new DateTime(SqlDisc.PeriodEndDate.Data.Year, 7, 30);
			DateTime SecondHalf = new DateTime(SqlDisc.PeriodEndDate.Data.Year + 1, 1, 1);

			// A period end of 2024-06-30 falls before 2024-07-30, so the range is 2024-01-01 to
			// 2024-06-30. A period end of 2024-12-31 falls before 2025-01-01, so the range is
			// 2024-07-01 to 2024-12-31. A period end of July 29 still starts the range on January
			// 1.
			if (SqlDisc.PeriodEndDate.Data < FirstHalf.Date)
				{
				SqlContribution.AltWhereDateRange(SqlContribution.ContributionDate, new DateTime(SqlDisc.PeriodEndDate.Data.Year, 1, 1), SqlDisc.PeriodEndDate.Data);
				}
			else if (SqlDisc.PeriodEndDate.Data < SecondHalf.Date)
				{
				SqlContribution.AltWhereDateRange(SqlContribution.ContributionDate, new DateTime(SqlDisc.PeriodEndDate.Data.Year, 7, 1), SqlDisc.PeriodEndDate.Data);
				}
			else
				{
				throw new ExtCore_Exception("F3L Get Bundled Contributions date range for Where is incorrect");
				}


			// These conditions are added after the date range. They keep only rows whose
			// CommitteeId and AccountFecTypeId equal 1 and whose F3LBundleFlag is true.
			SqlContribution.AltWhereAnd(SqlContribution.CommitteeId, "=", 1);
			SqlContribution.AltWhereAnd(SqlContribution.F3LBundleFlag, "=", true);
			SqlContribution.AltWhereAnd(SqlContribution.AccountFecTypeId, "=", 1);

			// The order string is written directly. It puts rows from the same bundler contact
			// next to each other, then sorts them by the raw column CL010568.
			SqlContribution.strOrder = SqlContribution.F3LBundlerID_ContactId.SqlColName + ",CL010568";

			// The rows that are loaded stay in SqlContribution for the rest of the report to read.
			SqlContribution.SqlLoad(sqlconn);
			}

		/// <summary>
		/// Loads the candidate table sorted by last, first and middle name. CandidateXId breaks
		/// ties between candidates with the same name.
		/// </summary>
		public void GetSqlCandidateX(ExtCore_SqlConn sqlconn)
			{
			SqlCandidate = new TrlCore_SqlTable_Candidate(context, true);
			SqlCandidate.SetOrder(SqlCandidate.LastName, SqlCandidate.FirstName, SqlCandidate.MiddleName, SqlCandidate.CandidateXId);
			SqlCandidate.SqlLoad(sqlconn);
			}

		/// <summary>
		/// Loads the committees related to parent committee 1. Each row has the child committee's
		/// FEC number, name and address, and the relationship code from the outer-joined
		/// relationship table. Rows are sorted by CommitteeRelationshipId.
		/// </summary>
		public void GetSqlCommitteeRelated(ExtCore_SqlConn sqlconn)
			{
			SqlCommitteeRelated = new TrlCore_SqlTable_CommitteeRelated(context);

			SqlCommitteeRelated.Join_ChildCommittee();
			SqlCommitteeRelated.JoinOuter_CommitteeRelationship();

			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteeChild.FECNumber);
			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteeChild.CommitteeName);
			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteeChild.Address1);
			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteeChild.Address2);
			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteeChild.City);
			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteeChild.State);
			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteeChild.ZipCode);
			SqlCommitteeRelated.SelectColumn(SqlCommitteeRelated.sqlcommitteerelationship.RelationshipCode);

			SqlCommitteeRelated.AltWhere(SqlCommitteeRelated.ParentCommitteeId, "=", 1);
			SqlCommitteeRelated.SetOrder(SqlCommitteeRelated.CommitteeRelationshipId);

			SqlCommitteeRelated.SqlLoad(sqlconn);
			}

		/// <summary>
		/// Forwards to the overload that takes a date range. It passes the range from the cycle
		/// begin date to the period end date held in SqlDisc.
		/// </summary>
		public void GetSqlContribution(ExtCore_SqlConn sqlconn)
			{
			GetSqlContribution(sqlconn, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data);
			}

		}
	}
