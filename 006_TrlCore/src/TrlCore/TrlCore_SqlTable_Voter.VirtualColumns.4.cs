/*
 * Builds SQL scalar-subquery expressions, as strings, that give per-voter contribution figures: a
 * minimum amount, the date of the smallest contribution, and sums over various filters. Each
 * GetDerivation_ method assembles a WHERE clause with the inherited StringFrom helpers, wraps it
 * in a parenthesized SELECT using MIN, SUM or TOP 1, and usually passes the text to
 * TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly before returning it. Most methods branch on
 * context.UseQ: one path takes names from a TrlCore_SqlTable_Contribution object aliased TB047927,
 * the other writes TB010611 and its CL columns directly. Some results depend on shared state: the
 * committee logon in context.@global, the primary committee, registry values,
 * strCtrTotalAdHoc1Where and datetimePeriodStart. When that state is missing, several methods
 * return a constant such as "0" or "0.00" instead of a subquery.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ExtCore;

// **********************************************

namespace TrlCore
{
	// -----------------------------
	// -----------------------------
	public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
	{
		// -----------------------------

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionMin()
		{
			// Builds the smallest AmountAfterRefunds among this voter's contributions whose
			// CommitteeId is at most 1. SQL MIN over no matching rows yields NULL, so a voter with
			// no such rows gets NULL rather than zero.
			string st_Derivation;
			string st_Where;

			// Both branches build the same shape of filter and aggregate. The UseQ path takes
			// names from the contribution table object, and the other path spells them as
			// literals, so a change to one branch needs a matching change in the other.
			if (this.context.UseQ)
			{
				// ------------------------

				TrlCore_SqlTable_Contribution sqlcontribution
					= new TrlCore_SqlTable_Contribution(this.context);
				// The alias is set before GetSql_FromClause or any column name is read from the
				// object, the same order every method here follows.
				sqlcontribution.TableNameAs = "TB047927";

				// ------------------------

				st_Where = StringFromRelation(this.context
					, sqlcontribution.ContactId, "=", ContactId.SqlColName);

				// The first relation compares the contribution's contact column with this table's
				// ContactId column, which ties the subquery to each outer voter row. This line
				// adds the CommitteeId upper bound of 1 with AND.
				st_Where = StringFromRelationAnd(this.context, st_Where
					, sqlcontribution.CommitteeId, "<=", 1);

				// ------------------------

				st_Derivation = "(SELECT MIN (" + sqlcontribution.AmountAfterRefunds.SqlColName
					+ ") " + sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
			}
			else
			{
				// ------------------------
				// ------------------------

				st_Where = StringFromRelation(this.context
					, "CL010595", "=", ContactId.SqlColName);

				st_Where = StringFromRelationAnd(this.context, st_Where
					, "CL010796", "<=", 1);

				// ------------------------

				st_Derivation = "(SELECT MIN (CL010666) FROM TB010611 WHERE " + st_Where + ")";
			}

			// The finished expression and the caller's source location go to the mark helper
			// before the string is returned unchanged.
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly
				(this.context, st_Derivation, ExtCore_Debug.GetSourceLoc());

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionMinDate()
		{
			// Builds the ContributionDate of this voter's contribution with the smallest
			// AmountAfterRefunds, among rows whose CommitteeId is at most 1. There is no UseQ
			// branch, so the contribution table object is always used.
			string st_Derivation;
			string st_Where;

			// ------------------------

			TrlCore_SqlTable_Contribution sqlcontribution
				= new TrlCore_SqlTable_Contribution(this.context);
			sqlcontribution.TableNameAs = "TB047927";

			// ------------------------

			st_Where = StringFromRelation(this.context
				, sqlcontribution.ContactId, "=", ContactId.SqlColName);

			st_Where = StringFromRelationAnd(this.context, st_Where
				, sqlcontribution.CommitteeId, "<=", 1);

			// ------------------------

			st_Derivation = "(SELECT TOP 1 (" + sqlcontribution.ContributionDate.SqlColName
				+ ") " + sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where;

			// ORDER BY with no direction sorts ascending, so TOP 1 picks the lowest amount. With
			// amounts 50, 20 and 20, one of the two rows at 20 is returned and which one is not
			// fixed. The closing parenthesis ends the subquery opened before TOP.
			st_Derivation += " ORDER BY " + sqlcontribution.AmountAfterRefunds.SqlColName
				+ ")";

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly
				(this.context, st_Derivation, ExtCore_Debug.GetSourceLoc());

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionMinUser(ExtCore_DescDecimal descdecimal)
		{
			// Same MIN as GetDerivation_ContributionMin, but the WHERE text comes entirely from
			// GetDerivation_FilteredContribution for the given descriptor. No CommitteeId bound or
			// contact relation is added here.
			string st_Derivation;
			string st_Where;
			// ------------------------

			TrlCore_SqlTable_Contribution sqlcontribution
				= new TrlCore_SqlTable_Contribution(this.context);
			sqlcontribution.TableNameAs = "TB047927";

			// ------------------------

			st_Where = GetDerivation_FilteredContribution(sqlcontribution, descdecimal);

			// ------------------------

			st_Derivation = "(SELECT MIN (" + sqlcontribution.AmountAfterRefunds.SqlColName
				+ ") " + sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionMinUser01()
		{
			// Uses the filter held in ContributionMinUser01.
			return this.GetDerivation_ContributionMinUser(this.ContributionMinUser01);
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionMinUser02()
		{
			// Same as GetDerivation_ContributionMinUser01, but uses the ContributionMinUser02
			// filter.
			return this.GetDerivation_ContributionMinUser(this.ContributionMinUser02);
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotal()
		{
			// Sums AmountAfterRefunds over the rows selected by GetDerivation_FilteredContribution
			// for the ContributionTotal descriptor. There is no UseQ branch, and a voter with no
			// matching rows gets NULL from SUM.
			string st_Derivation;
			string st_Where;

			// ------------------------

			TrlCore_SqlTable_Contribution sqlcontribution
				= new TrlCore_SqlTable_Contribution(this.context);
			sqlcontribution.TableNameAs = "TB047927";

			// ------------------------

			st_Where = GetDerivation_FilteredContribution(sqlcontribution, this.ContributionTotal);

			// ------------------------

			st_Derivation = "(SELECT SUM (" + sqlcontribution.AmountAfterRefunds.SqlColName + ") "
				+ sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
				  this.context
				, st_Derivation
				, ExtCore_Debug.GetSourceLoc()
				);

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalAdHoc1()
		{
			// Sums AmountAfterRefunds for this voter's rows whose CommitteeId is at most 1,
			// optionally narrowed by the SQL text in strCtrTotalAdHoc1Where.
			string st_Derivation;
			string st_Where;

			if (this.context.UseQ)
			{
				TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution
					(
					this.context
					);
				sqlcontribution.TableNameAs = "TB047927";

				// ------------------------
				// ------------ select records for this voter
				// ------------------------

				st_Where = StringFromRelation(this.context
					, sqlcontribution.ContactId, "=", ContactId.SqlColName);

				st_Where = StringFromRelationAnd(this.context, st_Where
					, sqlcontribution.CommitteeId, "<=", 1);

				// ------------------------

				if ((this.strCtrTotalAdHoc1Where == null) || (this.strCtrTotalAdHoc1Where == ""))
				{ }
				else
				{
					// The field is appended verbatim after " AND ". For example, a field of "X =
					// 1" gives "<voter and committee filter> AND X = 1". A null or empty field
					// leaves the filter as it was.
					st_Where += " AND " + this.strCtrTotalAdHoc1Where;
				}

				// ------------------------
				// ------------ Derivation expression
				// ------------------------

				st_Derivation = "(SELECT SUM ("
					+ sqlcontribution.AmountAfterRefunds.SqlColName + ") "
					+ sqlcontribution.GetSql_FromClause()
					+ " WHERE " + st_Where + ")";
			}
			else
			{
				// ------------------------
				// ------------ select records for this voter
				// ------------------------

				st_Where = StringFromRelation(this.context
					, "CL010595", "=", ContactId.SqlColName);

				st_Where = StringFromRelationAnd(this.context, st_Where
					, "CL010796", "<=", 1);

				// ------------------------

				if ((this.strCtrTotalAdHoc1Where == null)
					|| (this.strCtrTotalAdHoc1Where == ""))
				{ }
				else
				{
					// Same append as the UseQ branch, so both paths honour the ad hoc filter the
					// same way.
					st_Where += " AND " + this.strCtrTotalAdHoc1Where;
				}

				// ------------------------
				// ------------ Derivation expression
				// ------------------------

				st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
			}

			// ------------------------


			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly
				(this.context, st_Derivation, ExtCore_Debug.GetSourceLoc());

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalAppliedToPledges()
		{
			// Sums the pledge-contribution Amount over rows chosen by GetDerivation_FilteredPledge
			// for the ContributionTotalAppliedToPledges descriptor.
			string st_Derivation;
			string st_Where;

			// ------------------------

			TrlCore_SqlTable_PledgeContribution sqlpledgecontribution
				= new TrlCore_SqlTable_PledgeContribution(this.context);
			// The pledge-detail join is requested before the filter and the column name are taken
			// from the object.
			sqlpledgecontribution.Join_PledgeDetail();

			// ------------------------

			st_Where = GetDerivation_FilteredPledge(sqlpledgecontribution
				, this.ContributionTotalAppliedToPledges);

			// ------------------------

			st_Derivation = "(ISNULL((SELECT SUM ("
				+ sqlpledgecontribution.Amount.SqlColName
				+ ") FROM TB045928 WHERE " + st_Where + "),0.0))";

			// Unlike the SUM expressions in the other methods, this one is wrapped in
			// ISNULL(...,0.0), so a voter with no matching rows gets 0.0 instead of NULL. The FROM
			// target TB045928 is written as a literal rather than taken from GetSql_FromClause.
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
				  this.context
				, st_Derivation
				, ExtCore_Debug.GetSourceLoc()
				);

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalBeforePeriod()
		{
			// Sums this voter's contributions dated before the period start, among rows whose
			// CommitteeId is at most 1. This method sums Amount, and CL010557 on the literal path,
			// rather than AmountAfterRefunds and CL010666.
			string st_Derivation;
			string st_Where;

			if (this.context.UseQ)
			{
				TrlCore_SqlTable_Contribution sqlcontribution
					= new TrlCore_SqlTable_Contribution(this.context);
				sqlcontribution.TableNameAs = "TB047927";

				// ------------------------

				st_Where = StringFromRelation(this.context
					, sqlcontribution.ContactId, "=", ContactId.SqlColName);

				// The upper date bound is datetimePeriodStart minus one day, so a period starting
				// on day 10 uses day 9 as the limit passed to StringFromDateTo. The date filter is
				// joined to the voter and committee filter with StringFromAnd.
				st_Where = StringFromRelationAnd(this.context, st_Where
					, sqlcontribution.CommitteeId, "<=", 1);

				// ------------------------

				st_Where = StringFromAnd(this.context, st_Where, StringFromDateTo(
					this.context, sqlcontribution.ContributionDate, this.datetimePeriodStart.AddDays(-1)));

				// ------------------------

				st_Derivation = "(SELECT SUM (" + sqlcontribution.Amount.SqlColName
					+ ") " + sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
			}
			else
			{
				// ------------------------

				st_Where = StringFromRelation(this.context
					, "CL010595", "=", ContactId.SqlColName);

				// Literal-path counterpart: CL010568 takes the role of ContributionDate and
				// receives the same day-before bound.
				st_Where = StringFromRelationAnd(this.context, st_Where
					, "CL010796", "<=", 1);

				// ------------------------

				st_Where = StringFromAnd(this.context, st_Where, StringFromDateTo(
					this.context, "CL010568", this.datetimePeriodStart.AddDays(-1)));

				// ------------------------

				st_Derivation = "(SELECT SUM (CL010557) FROM TB010611 WHERE " + st_Where + ")";
			}

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
				  this.context
				, st_Derivation
				, ExtCore_Debug.GetSourceLoc()
				);

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalCurrentElection()
		{
			// Returns "0" when no committee is logged on or its ElectionId is not selected.
			// Otherwise it sums AmountAfterRefunds for this voter's rows with CommitteeId at most
			// 1 and ElectionId equal to the logon's ElectionId.Data.
			string st_Derivation;
			string st_Where;

			// ------------------------
			if (this.context.@global.sqlcommitteeLogon == null)
			{
				// ------------------------

				st_Derivation = "0";
			}
			else if (this.context.@global.sqlcommitteeLogon.ElectionId.Selected == true)
			{
				if (this.context.UseQ)
				{
					// ------------------------

					TrlCore_SqlTable_Contribution sqlcontribution
						= new TrlCore_SqlTable_Contribution(this.context);
					sqlcontribution.TableNameAs = "TB047927";

					// ------------------------
					// ------------ select records for this voter
					// ------------------------

					st_Where = StringFromRelation(this.context
						, sqlcontribution.ContactId, "=", ContactId.SqlColName);

					st_Where = StringFromRelationAnd(this.context, st_Where
						, sqlcontribution.CommitteeId, "<=", 1);

					// The election value comes from the global logon, so every voter row in one
					// query is compared against the same election.
					st_Where = StringFromRelationAnd(this.context, st_Where
						, sqlcontribution.ElectionId, "=", this.context.@global.sqlcommitteeLogon.ElectionId.Data);

					// ------------------------
					// ------------ Derivation expression
					// ------------------------

					st_Derivation = "(SELECT SUM (" + sqlcontribution.AmountAfterRefunds.SqlColName
						+ ") " + sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
				}
				else
				{
					// ------------------------
					// ------------ select records for this voter
					// ------------------------

					st_Where = StringFromRelation(this.context
						, "CL010595", "=", ContactId.SqlColName);

					st_Where = StringFromRelationAnd(this.context, st_Where
						, "CL010796", "<=", 1);

					// CL010572 stands where ElectionId stands on the UseQ path.
					st_Where = StringFromRelationAnd(this.context, st_Where
						, "CL010572", "=", this.context.@global.sqlcommitteeLogon.ElectionId.Data);

					// ------------------------
					// ------------ Derivation expression
					// ------------------------

					st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
				}
			}
			else
			{
				// ------------------------

				st_Derivation = "0";
			}

			// ------------------------


			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly
				(this.context, st_Derivation, ExtCore_Debug.GetSourceLoc());

			// Both "0" branches still reach the mark helper, so the constant is marked like a real
			// subquery.
			return st_Derivation;
		}

		// ------------------------
		// ------------------------

		public string GetDerivation_ContributionTotalCustom01()
		{
			// Builds a per-voter sum whose filter comes from three registry values read under keys
			// 47957, 47958 and 47959. The values are held here as st_Where_A, st_Where_O and
			// st_Where_I and are combined in that order.
			string st_Derivation;

			// ------------------------
			// ------------------------
			// ------------------------
			string st_Where = "";
			string st_Where_A = ExtCore_User.GetRegistry(
				  this.context
				, 47957
				, ""
				);
			string st_Where_O = ExtCore_User.GetRegistry(
				  this.context
				, 47958
				, ""
				);
			string st_Where_I = ExtCore_User.GetRegistry(
				  this.context
				, 47959
				, ""
				);

			TrlCore_SqlTable_Contribution sqlcontribution;
			// The contact relation is built once, always with the literal column CL010595, and
			// both the UseQ path and the literal path use it.
			string st_SelectContacts
				= StringFromRelation(this.context, "CL010595", "=", ContactId.SqlColName);

			// -----------
			// -----------

			if (st_Where_A != "")
			{
				// A non-empty A value becomes the starting filter as is.
				st_Where = st_Where_A;
			}

			// -----------

			if (st_Where_O != "")
			{
				if (st_Where != "")
				{
					// IndexOf with no comparison argument is case-sensitive and requires OR at
					// position 0, so a leading "or" or " OR" is not detected and the text is
					// AND-combined whole.
					if (st_Where_O.IndexOf("OR") == 0)
					{
						// Only the two letters are removed. For example, A = "x=1" and O = "OR
						// y=2" gives StringFromOr(context, "x=1", " y=2").
						st_Where_O = st_Where_O.Remove(0, 2);

						st_Where = StringFromOr(this.context, st_Where, st_Where_O);
					}
					else
					{
						// Any O value not starting with OR is joined with AND, so with A = "x=1"
						// and O = "y=2" the call is StringFromAnd(context, "x=1", "y=2").
						st_Where = StringFromAnd(this.context, st_Where, st_Where_O);
					}
				}
				else
				{
					if (st_Where_O.IndexOf("OR") == 0)
					{
						// With nothing to OR against, the leading OR is still removed so the
						// filter does not begin with a dangling operator, and O alone becomes the
						// filter.
						st_Where_O = st_Where_O.Remove(0, 2);

					}

					st_Where = st_Where_O;
				}
			}

			// -----------

			if (st_Where_I != "")
			{
				if (st_Where != "")
				{
					if (st_Where_I.IndexOf("OR") == 0)
					{
						st_Where_I = st_Where_I.Remove(0, 2);

						st_Where = StringFromOr(this.context, st_Where, st_Where_I);
					}
					else
					{
						st_Where = StringFromAnd(this.context, st_Where, st_Where_I);
					}
				}
				else
				{
					if (st_Where_I.IndexOf("OR") == 0)
					{
						st_Where_I = st_Where_I.Remove(0, 2);

					}

					st_Where = st_Where_I;
				}
			}

			// -----------
			// -----------

			if (st_Where == "")
			{
				// When all three registry values are empty, the constant 0.00 is returned without
				// touching the contribution table.
				st_Derivation = "0.00";
			}
			else if (this.context.@global.sqlcommitteeLogon == null)
			{
				// A missing committee logon also yields 0.00, checked only after the filter is
				// known to be non-empty.
				st_Derivation = "0.00";
			}
			else
			{
				// The contact relation comes first, so the combined user filter is applied only
				// within this voter's contributions. Unlike the other totals, no CommitteeId bound
				// is added.
				st_Where = StringFromAnd(this.context, st_SelectContacts, st_Where);

				// ------------------------

				if (this.context.UseQ)
				{
					sqlcontribution = new TrlCore_SqlTable_Contribution(this.context);
					// The contribution object is created only on this path, and only when a
					// subquery will be built.
					sqlcontribution.TableNameAs = "TB047927";

					// ------------------------

					st_Derivation = "(SELECT SUM ("
						+ sqlcontribution.AmountAfterRefunds.SqlColName + ") "
						+ sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
				}
				else
				{
					st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
				}
			}

			// ------------------------

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
				  this.context
				, st_Derivation
				, ExtCore_Debug.GetSourceLoc()
				);

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalCustom02()
		{
			// Same combining rules and fallbacks as GetDerivation_ContributionTotalCustom01, with
			// the filter read from registry keys 47960, 47961 and 47962.
			string st_Derivation;

			// ------------------------
			// ------------------------
			// ------------------------
			string st_Where = "";
			string st_Where_A = ExtCore_User.GetRegistry(
				  this.context
				, 47960
				, ""
				);
			string st_Where_O = ExtCore_User.GetRegistry(
				  this.context
				, 47961
				, ""
				);
			string st_Where_I = ExtCore_User.GetRegistry(
				  this.context
				, 47962
				, ""
				);

			TrlCore_SqlTable_Contribution sqlcontribution;
			string st_SelectContacts
				= StringFromRelation(this.context, "CL010595", "=", ContactId.SqlColName);

			// -----------
			// -----------

			if (st_Where_A != "")
			{
				// A non-empty A value becomes the starting filter as is.
				st_Where = st_Where_A;
			}

			// -----------

			if (st_Where_O != "")
			{
				if (st_Where != "")
				{
					// A leading uppercase OR makes this value OR-combined once its two letters are
					// removed; anything else is AND-combined.
					if (st_Where_O.IndexOf("OR") == 0)
					{
						st_Where_O = st_Where_O.Remove(0, 2);

						st_Where = StringFromOr(this.context, st_Where, st_Where_O);
					}
					else
					{
						st_Where = StringFromAnd(this.context, st_Where, st_Where_O);
					}
				}
				else
				{
					if (st_Where_O.IndexOf("OR") == 0)
					{
						st_Where_O = st_Where_O.Remove(0, 2);

					}

					st_Where = st_Where_O;
				}
			}

			// -----------

			if (st_Where_I != "")
			{
				if (st_Where != "")
				{
					if (st_Where_I.IndexOf("OR") == 0)
					{
						st_Where_I = st_Where_I.Remove(0, 2);

						st_Where = StringFromOr(this.context, st_Where, st_Where_I);
					}
					else
					{
						st_Where = StringFromAnd(this.context, st_Where, st_Where_I);
					}
				}
				else
				{
					if (st_Where_I.IndexOf("OR") == 0)
					{
						st_Where_I = st_Where_I.Remove(0, 2);

					}

					st_Where = st_Where_I;
				}
			}

			// -----------
			// -----------

			if (st_Where == "")
			{
				// All three values are empty, so the constant 0.00 is returned.
				st_Derivation = "0.00";
			}
			else if (this.context.@global.sqlcommitteeLogon == null)
			{
				st_Derivation = "0.00";
			}
			else
			{
				// The user filter is ANDed behind the voter's contact relation.
				st_Where = StringFromAnd(this.context, st_SelectContacts, st_Where);

				// ------------------------

				if (this.context.UseQ)
				{
					// ------------------------
					// ------------ select records for this voter
					// ------------------------

					sqlcontribution = new TrlCore_SqlTable_Contribution(this.context);
					sqlcontribution.TableNameAs = "TB047927";

					// ------------------------

					st_Derivation = "(SELECT SUM ("
						+ sqlcontribution.AmountAfterRefunds.SqlColName + ") "
						+ sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
				}
				else
				{
					st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
				}
			}

			// ------------------------

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
				  this.context
				, st_Derivation
				, ExtCore_Debug.GetSourceLoc()
				);

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalCustom03()
		{
			// Same combining rules and fallbacks as GetDerivation_ContributionTotalCustom01, with
			// the filter read from registry keys 47963, 47964 and 47965.
			string st_Derivation;

			// ------------------------
			// ------------------------
			// ------------------------
			string st_Where = "";
			string st_Where_A = ExtCore_User.GetRegistry(
				  this.context
				, 47963
				, ""
				);
			string st_Where_O = ExtCore_User.GetRegistry(
				  this.context
				, 47964
				, ""
				);
			string st_Where_I = ExtCore_User.GetRegistry(
				  this.context
				, 47965
				, ""
				);

			TrlCore_SqlTable_Contribution sqlcontribution;
			string st_SelectContacts
				= StringFromRelation(this.context, "CL010595", "=", ContactId.SqlColName);

			// -----------
			// -----------

			if (st_Where_A != "")
			{
				// A non-empty A value becomes the starting filter as is.
				st_Where = st_Where_A;
			}

			// -----------

			if (st_Where_O != "")
			{
				if (st_Where != "")
				{
					// A leading uppercase OR makes this value OR-combined once its two letters are
					// removed; anything else is AND-combined.
					if (st_Where_O.IndexOf("OR") == 0)
					{
						st_Where_O = st_Where_O.Remove(0, 2);

						st_Where = StringFromOr(this.context, st_Where, st_Where_O);
					}
					else
					{
						st_Where = StringFromAnd(this.context, st_Where, st_Where_O);
					}
				}
				else
				{
					if (st_Where_O.IndexOf("OR") == 0)
					{
						st_Where_O = st_Where_O.Remove(0, 2);

					}

					st_Where = st_Where_O;
				}
			}

			// -----------

			if (st_Where_I != "")
			{
				if (st_Where != "")
				{
					if (st_Where_I.IndexOf("OR") == 0)
					{
						st_Where_I = st_Where_I.Remove(0, 2);

						st_Where = StringFromOr(this.context, st_Where, st_Where_I);
					}
					else
					{
						st_Where = StringFromAnd(this.context, st_Where, st_Where_I);
					}
				}
				else
				{
					if (st_Where_I.IndexOf("OR") == 0)
					{
						st_Where_I = st_Where_I.Remove(0, 2);

					}

					st_Where = st_Where_I;
				}
			}

			// -----------
			// -----------

			if (st_Where == "")
			{
				// All three values are empty, so the constant 0.00 is returned.
				st_Derivation = "0.00";
			}
			else if (this.context.@global.sqlcommitteeLogon == null)
			{
				st_Derivation = "0.00";
			}
			else
			{
				// The user filter is ANDed behind the voter's contact relation.
				st_Where = StringFromAnd(this.context, st_SelectContacts, st_Where);

				// ------------------------

				if (this.context.UseQ)
				{
					// ------------------------
					// ------------ select records for this voter
					// ------------------------

					sqlcontribution = new TrlCore_SqlTable_Contribution(this.context);
					sqlcontribution.TableNameAs = "TB047927";

					// ------------------------

					st_Derivation = "(SELECT SUM ("
						+ sqlcontribution.AmountAfterRefunds.SqlColName + ") "
						+ sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
				}
				else
				{
					st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
				}
			}

			// ------------------------

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
				  this.context
				, st_Derivation
				, ExtCore_Debug.GetSourceLoc()
				);

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalDateRange()
		{
			// Returns "0.0" when no committee is logged on or its ElectionPrevGenId is not
			// selected. Otherwise it sums this voter's rows with CommitteeId at most 1, dated
			// within the logon's Date_Special_Start to Date_Special_End range.
			string st_Derivation;
			string st_Where;

			// ------------------------


			// ------------------------
			if (this.context.@global.sqlcommitteeLogon == null)
			{
				// ------------------------

				st_Derivation = "0.0";
			}
			else if (this.context.@global.sqlcommitteeLogon.ElectionPrevGenId.Selected == true)
			{
				if (this.context.UseQ)
				{
					// ------------------------

					TrlCore_SqlTable_Contribution sqlcontribution
						= new TrlCore_SqlTable_Contribution(this.context);
					sqlcontribution.TableNameAs = "TB047927";

					// ------------------------
					// ------------ select records for this voter
					// ------------------------

					st_Where = StringFromRelation(this.context
						, sqlcontribution.ContactId, "=", ContactId.SqlColName);

					// StringFromDateRange receives the logon object as well as the column name and
					// both bounds, and its result is ANDed to the voter and committee filter.
					st_Where = StringFromRelationAnd(this.context, st_Where
						, sqlcontribution.CommitteeId, "<=", 1);

					// ------------------------

					st_Where = StringFromAnd(
						  this.context
						, st_Where
						, StringFromDateRange(
							  this.context
							, this.context.@global.sqlcommitteeLogon
							, sqlcontribution.ContributionDate.SqlColName
							, this.context.@global.sqlcommitteeLogon.Date_Special_Start
							, this.context.@global.sqlcommitteeLogon.Date_Special_End)
						);

					// ------------------------

					st_Derivation = "(SELECT SUM (" + sqlcontribution.AmountAfterRefunds.SqlColName
						+ ") " + sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
				}
				else
				{
					// ------------------------
					// ------------ select records for this voter
					// ------------------------

					st_Where = StringFromRelation(this.context
						, "CL010595", "=", ContactId.SqlColName);

					// Literal-path counterpart, with CL010568 as the date column.
					st_Where = StringFromRelationAnd(this.context, st_Where
						, "CL010796", "<=", 1);

					// ------------------------

					st_Where = StringFromAnd(
						  this.context
						, st_Where
						, StringFromDateRange(
							  this.context
							, this.context.@global.sqlcommitteeLogon
							, "CL010568"
							, this.context.@global.sqlcommitteeLogon.Date_Special_Start
							, this.context.@global.sqlcommitteeLogon.Date_Special_End)
						);

					// ------------------------

					st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
				}
			}
			else
			{
				// ------------------------

				st_Derivation = "0.0";
			}

			// ------------------------


			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly
				(this.context, st_Derivation, ExtCore_Debug.GetSourceLoc());

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalDateRange_Server()
		{
			// Same sum as GetDerivation_ContributionTotalDateRange, but its date bounds come from
			// this.sqlCommitteePrimary instead of the global logon, and there is no "0.0"
			// fallback.
			string st_Derivation;
			string st_Where;

			// ------------------------

			GetCommitteePrimary();

			// ------------------------

			if (this.context.UseQ)
			{
				// ------------------------

				TrlCore_SqlTable_Contribution sqlcontribution
					= new TrlCore_SqlTable_Contribution(this.context);
				// GetCommitteePrimary has already run at this point. The code that follows
				// dereferences sqlCommitteePrimary with no null check, so that call must leave the
				// field set.
				sqlcontribution.TableNameAs = "TB047927";

				// ------------------------
				// ------------ select records for this voter
				// ------------------------

				st_Where = StringFromRelation(this.context
					, sqlcontribution.ContactId, "=", ContactId.SqlColName);

				st_Where = StringFromRelationAnd(this.context, st_Where
					, sqlcontribution.CommitteeId, "<=", 1);

				// ------------------------

				st_Where = StringFromAnd(
					  this.context
					, st_Where
					, StringFromDateRange(
						  this.context
						, this.sqlCommitteePrimary
						, sqlcontribution.ContributionDate.SqlColName
						, this.sqlCommitteePrimary.Date_Special_Start
						, this.sqlCommitteePrimary.Date_Special_End)
					);

				// ------------------------

				st_Derivation = "(SELECT SUM (" + sqlcontribution.AmountAfterRefunds.SqlColName
					+ ") " + sqlcontribution.GetSql_FromClause() + " WHERE " + st_Where + ")";
			}
			else
			{
				// ------------------------
				// ------------ select records for this voter
				// ------------------------

				st_Where = StringFromRelation(this.context
					, "CL010595", "=", ContactId.SqlColName);

				// Literal-path counterpart, with the same primary-committee range applied to
				// CL010568.
				st_Where = StringFromRelationAnd(this.context, st_Where
					, "CL010796", "<=", 1);

				// ------------------------

				st_Where = StringFromAnd(
					  this.context
					, st_Where
					, StringFromDateRange(
						  this.context
						, this.sqlCommitteePrimary
						, "CL010568"
						, this.sqlCommitteePrimary.Date_Special_Start
						, this.sqlCommitteePrimary.Date_Special_End)
					);

				// ------------------------

				st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
			}

			// ------------------------

			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
				  this.context
				, st_Derivation
				, ExtCore_Debug.GetSourceLoc()
				);

			return st_Derivation;
		}

		// ------------------------
		// ------------------------
		public string GetDerivation_ContributionTotalForeign()
		{
			// Same per-voter AmountAfterRefunds sum as the other totals, but it keeps rows whose
			// CommitteeId is greater than 1. For non-null ids that is exactly the complement of
			// the "<= 1" filter used elsewhere, so the two sums together cover every row with a
			// CommitteeId.
			string st_Derivation;
			string st_Where;

			if (this.context.UseQ)
			{
				TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution
					(
					this.context
					);
				sqlcontribution.TableNameAs = "TB047927";

				// ------------------------
				// ------------ select records for this voter
				// ------------------------

				st_Where = StringFromRelation(this.context
					, sqlcontribution.ContactId, "=", ContactId.SqlColName);

				// The relation here is ">" where the sibling methods use "<=".
				st_Where = StringFromRelationAnd(this.context, st_Where
					, sqlcontribution.CommitteeId, ">", 1);

				// ------------------------
				// ------------ Derivation expression
				// ------------------------

				st_Derivation = "(SELECT SUM ("
					+ sqlcontribution.AmountAfterRefunds.SqlColName + ") "
					+ sqlcontribution.GetSql_FromClause()
					+ " WHERE " + st_Where + ")";
			}
			else
			{
				// ------------------------
				// ------------ select records for this voter
				// ------------------------

				st_Where = StringFromRelation(this.context
					, "CL010595", "=", ContactId.SqlColName);

				// Literal-path counterpart, applying the same ">" 1 relation to CL010796.
				st_Where = StringFromRelationAnd(this.context, st_Where
					, "CL010796", ">", 1);

				// ------------------------
				// ------------ Derivation expression
				// ------------------------

				st_Derivation = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + st_Where + ")";
			}

			// ------------------------


			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly
				(this.context, st_Derivation, ExtCore_Debug.GetSourceLoc());

			return st_Derivation;
		}
	}
	// -----------------------------
	// -----------------------------
}
