/*
 * Builds SQL expression text for a voter's virtual columns; nothing here runs a query. The email
 * methods return correlated COUNT subqueries over the message table, matched on the voter's
 * ContactId and EmailAddress. The envelope name is a CASE expression. The Filtered* methods return
 * WHERE predicates that tie contributions, orders or pledges to the current voter and then add the
 * filters carried by an ExtCore_DescObj. Each predicate grows step by step: every
 * ExtCore_SqlTable.StringFrom*And call takes the string built so far and returns it with one more
 * condition joined on. Most methods also pass their text to
 * TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly, tagged with a source location.
 */
using System;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
	public partial class TrlCore_SqlTable_Voter
	{
// Virtual Column Derivations
		public string GetDerivation_EmailMessagesSent()
		{String strder,strrel;
// EVERYTHING IS UNIQUE TO VOTER.  ContactId, EmailAddress
		if (context.UseQ)
			{TrlCore_SqlTable_EmailMessage sqlemailmessage=new TrlCore_SqlTable_EmailMessage(context);
			// The first condition correlates the subquery to the outer voter row by matching the
			// message's VoterId column against this table's ContactId column name.
			strrel=ExtCore_SqlTable.StringFromRelation(context,sqlemailmessage.VoterId,"=",ContactId.SqlColName);
			// A message counts only if it was addressed to the voter's current EmailAddress, so
			// messages sent to an older address of the same voter are left out.
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.AddressTo,"=",EmailAddress.SqlColName);
			// Only messages whose SubmittedToHurricane flag equals 1 are counted.
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.SubmittedToHurricane,"=",1);
			// The whole count is wrapped in parentheses so callers can embed it as one scalar
			// expression in a SELECT list or a comparison.
			strder="(SELECT COUNT (*) FROM TB011157 WHERE " + strrel + ")";}
		else
			{strrel=ExtCore_SqlTable.StringFromRelation(context,"CL011169","=",ContactId.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011174","=",EmailAddress.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011165","=",1);
			strder="(SELECT COUNT (*) FROM TB011157 WHERE " + strrel + ")";}
		// Writes a mark for the finished text. GetDerivation_EmailMessagesSentSinceLastOpen calls
		// this method, so that caller's fallback also produces this mark.
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strder,ExtCore_Debug.GetSourceLoc("GetDerivation_EmailMessagesSent"));
		return strder;
		}

		/// <summary>
		/// Counts submitted messages whose MessageId is greater than the MessageId of the most
		/// recently opened message. Example: messages 10, 11, 12 and 13 are all submitted and 11
		/// has the latest DateOpened, so the result is 2 (ids 12 and 13). If none has been opened,
		/// the result is 4, the plain sent count.
		/// </summary>
		public string GetDerivation_EmailMessagesSentSinceLastOpen()
		{String strrel,strrelsent,strder;
// EVERYTHING IS UNIQUE TO VOTER.  ContactId, EmailAddress
		if (context.UseQ)
			{TrlCore_SqlTable_EmailMessage sqlemailmessage=new TrlCore_SqlTable_EmailMessage(context);
			strrel=ExtCore_SqlTable.StringFromRelation(context,sqlemailmessage.VoterId,"=",ContactId.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.AddressTo,"=",EmailAddress.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.SubmittedToHurricane,"=",1);
			// This first predicate keeps only opened messages. It feeds the "last opened" lookup,
			// not the final count.
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.DateOpened," IS NOT ","NULL");
			// Orders by DateOpened descending and takes TOP (1), which picks the latest open. The
			// MessageId DESC tiebreak picks the highest id when two opens share a timestamp. The
			// subquery yields NULL when no message has been opened.
			strrelsent="(SELECT TOP (1) (" + sqlemailmessage.MessageId.SqlColName + ") FROM TB011157 WHERE " + strrel + " ORDER BY " + sqlemailmessage.DateOpened.SqlColName + " DESC , " + sqlemailmessage.MessageId.SqlColName + " DESC )";
	
			// The relation is rebuilt from scratch here without the DateOpened condition, because
			// the final count must include messages that were never opened.
			strrel=ExtCore_SqlTable.StringFromRelation(context,sqlemailmessage.VoterId,"=",ContactId.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.AddressTo,"=",EmailAddress.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.SubmittedToHurricane,"=",1);
			// The comparison is against strrelsent, the whole scalar subquery, so the last-opened
			// id is looked up inside SQL for each voter row.
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlemailmessage.MessageId,">",strrelsent);
			strder="(SELECT COUNT (*) FROM TB011157 WHERE " + strrel + ")";}
		else
			{strrel=ExtCore_SqlTable.StringFromRelation(context,"CL011169","=",ContactId.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011174","=",EmailAddress.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011165","=",1);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011164"," IS NOT ","NULL");
			// Builds the same "last opened" subquery shape, with the column names written as
			// literal strings.
			strrelsent="(SELECT TOP (1) (CL011160) FROM TB011157 WHERE " + strrel + " ORDER BY CL011164 DESC , CL011160 DESC )";
	
			strrel=ExtCore_SqlTable.StringFromRelation(context,"CL011169","=",ContactId.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011174","=",EmailAddress.SqlColName);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011165","=",1);
			strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,"CL011160",">",strrelsent);
			strder="(SELECT COUNT (*) FROM TB011157 WHERE " + strrel + ")";}
		// Needed because comparing MessageId > NULL is never true in SQL, so without this CASE a
		// voter who never opened anything would get 0 instead of the sent count. strrelsent comes
		// from whichever branch ran above.
		strder="CASE " + " WHEN " + strrelsent + " IS NULL THEN " + GetDerivation_EmailMessagesSent() + " ELSE " + strder + " END";

		return strder;
		}

		public string GetDerivation_EmailOpenRate()
		{return "(0.0)";
		}

		/// <summary>
		/// Returns the SQL literal for an empty string when no household table is attached, so the
		/// column still gets a valid, if blank, expression.
		/// </summary>
		public string GetDerivation_EnvelopeName()
		{String strder;

		if (sqlhousehold==null) 
			{return "''";}
		// A voter without a household gets "FirstName LastName" built in SQL. Otherwise the
		// household's EnvelopeName column is used. Under SQL Server's default setting, a NULL name
		// part makes the joined text NULL.
		strder="CASE " + " WHEN " + HouseholdId.SqlColName + " IS NULL THEN " + FirstName.SqlColName + " + ' ' + " + LastName.SqlColName + " ELSE " + sqlhousehold.EnvelopeName.SqlColName + " END";
		return strder;
		}

		public string GetDerivation_EventContributionTotal()
		{
		// Passes this class's EventContributionTotal column to
		// GetDerivation_ContributionTotalUser, which produces the expression.
		return GetDerivation_ContributionTotalUser(EventContributionTotal);
		}

		/// <summary>
		/// Returns only a predicate, not a subquery; the caller places it in its own WHERE clause
		/// over sqlcontribution. Zero ids mean "no filter" for committee, event and election.
		/// </summary>
		public string GetDerivation_FilteredContribution(TrlCore_SqlTable_Contribution sqlcontribution,ExtCore_DescObj descobj)
		{String strrel,strwhere;
		strrel=ExtCore_SqlTable.StringFromRelation(context,sqlcontribution.ContactId,"=",ContactId.SqlColName);
		// Each id filter is added only when it is non-zero. If all three are 0, only the contact
		// link stays.
		if (descobj.WhereCommitteeID!=0)
			{strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlcontribution.CommitteeId,"=",descobj.WhereCommitteeID);}
		if (descobj.WhereEventID!=0)
			{strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlcontribution.EventId,"=",descobj.WhereEventID);}
		if (descobj.WhereElectionID!=0)
			{strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlcontribution.ElectionId,"=",descobj.WhereElectionID);}
		// With a fixed date range, each bound is applied on its own. A From or To whose NullValue
		// flag is set leaves that side of the range open. .Date removes the time part, so only the
		// calendar day is compared.
		if (descobj.WhereDateFixed)
			{if (!descobj.WhereDateFromNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlcontribution.ContributionDate,descobj.WhereDateFrom.Date);}
			if (!descobj.WhereDateToNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlcontribution.ContributionDate,descobj.WhereDateTo.Date);}}
		else
			{switch (descobj.WhereDateSelection)
				{case 0:
				case (int)ExtCore_Enum_DateFilter.Custom:
				case (int)ExtCore_Enum_DateFilter.Today:
				case (int)ExtCore_Enum_DateFilter.Tomorrow:
				case (int)ExtCore_Enum_DateFilter.Yesterday:
				case (int)ExtCore_Enum_DateFilter.ThisWeek:
				case (int)ExtCore_Enum_DateFilter.NextWeek:
				case (int)ExtCore_Enum_DateFilter.OtherDay:
					if (!descobj.WhereDateFromNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlcontribution.ContributionDate,descobj.WhereDateFrom.Date);}
					if (!descobj.WhereDateToNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlcontribution.ContributionDate,descobj.WhereDateTo.Date);}
				break;
				default:
					// In developer mode, prints which selection reached the generic date-range
					// path, to help trace the generated SQL.
					if (context.@global.Developer) 
						{ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredContribution") + " - WhereDateSelection = \"" + descobj.WhereDateSelection.ToString() + "\"");}
					// Other selections get their SQL from ExtCore_DateRange, built against the
					// contribution date column.
					strwhere=ExtCore_DateRange.GetSql_Selection(context,sqlcontribution.ContributionDate.SqlColName,descobj.WhereDateSelection);
					// Substitutes the variables in that text before it is joined into the
					// predicate.
					strwhere=ExtCore_DateRange.GetSql_ReplaceVariables(context,strwhere);
					strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,strwhere);
				break;}}
		// The mark is written before descobj.Where is appended, so the logged text does not
		// contain that free-form clause.
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strrel,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredContribution"));
		// A non-null descobj.Where is ANDed on as raw SQL text, after all structured filters.
		if (descobj.Where!=null)
			{strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,descobj.Where);}
	
		return strrel;
		}

		/// <summary>
		/// Starts from the full contribution filter, then keeps only payment methods whose numeric
		/// id is at or below TrlCore_Enum_PaymentMethod.CreditCard.
		/// </summary>
		public string GetDerivation_FilteredContributionCashCheckCC(TrlCore_SqlTable_Contribution sqlcontribution,ExtCore_DescObj descobj)
		{String strrel;
		strrel=GetDerivation_FilteredContribution(sqlcontribution,descobj);
		// This comparison depends on the numeric order of the TrlCore_Enum_PaymentMethod values.
		// Reordering or renumbering that enum changes which payments are included.
		strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlcontribution.PaymentMethodId,"<=",(int)TrlCore_Enum_PaymentMethod.CreditCard);
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strrel,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredContributionCashCheckCC"));
		if (descobj.Where!=null)
			{strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,descobj.Where);}
	
		return strrel;
		}

		/// <summary>
		/// Unlike GetDerivation_FilteredContribution, this takes the starting relation from the
		/// caller. The caller decides how contributions link to the household, and this method only
		/// adds the descobj filters.
		/// </summary>
		public string GetDerivation_FilteredHouseholdContribution(string strRel,TrlCore_SqlTable_Contribution sqlcontribution,ExtCore_DescObj descobj)
		{String strwhere;
		if (descobj.WhereCommitteeID!=0)
			{strRel=ExtCore_SqlTable.StringFromRelationAnd(context,strRel,sqlcontribution.CommitteeId,"=",descobj.WhereCommitteeID);}
		if (descobj.WhereEventID!=0)
			{strRel=ExtCore_SqlTable.StringFromRelationAnd(context,strRel,sqlcontribution.EventId,"=",descobj.WhereEventID);}
		if (descobj.WhereElectionID!=0)
			{strRel=ExtCore_SqlTable.StringFromRelationAnd(context,strRel,sqlcontribution.ElectionId,"=",descobj.WhereElectionID);}
		if (descobj.WhereDateFixed)
			{if (!descobj.WhereDateFromNullValue)
				{strRel=ExtCore_SqlTable.StringFromDateFromAnd(context,strRel,sqlcontribution.ContributionDate,descobj.WhereDateFrom.Date);}
			if (!descobj.WhereDateToNullValue)
				{strRel=ExtCore_SqlTable.StringFromDateToAnd(context,strRel,sqlcontribution.ContributionDate,descobj.WhereDateTo.Date);}}
		else
			{switch (descobj.WhereDateSelection)
				{case 0:
				case (int)ExtCore_Enum_DateFilter.Custom:
				case (int)ExtCore_Enum_DateFilter.Today:
				case (int)ExtCore_Enum_DateFilter.Tomorrow:
				case (int)ExtCore_Enum_DateFilter.Yesterday:
				case (int)ExtCore_Enum_DateFilter.ThisWeek:
				case (int)ExtCore_Enum_DateFilter.NextWeek:
				case (int)ExtCore_Enum_DateFilter.OtherDay:
					if (!descobj.WhereDateFromNullValue)
						{strRel=ExtCore_SqlTable.StringFromDateFromAnd(context,strRel,sqlcontribution.ContributionDate,descobj.WhereDateFrom.Date);}
					if (!descobj.WhereDateToNullValue)
						{strRel=ExtCore_SqlTable.StringFromDateToAnd(context,strRel,sqlcontribution.ContributionDate,descobj.WhereDateTo.Date);}
				break;
				default:
					if (context.@global.Developer) 
						{ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredHouseholdContribution") + " - WhereDateSelection = \"" + descobj.WhereDateSelection.ToString() + "\"");}
					strwhere=ExtCore_DateRange.GetSql_Selection(context,sqlcontribution.ContributionDate.SqlColName,descobj.WhereDateSelection);
					strwhere=ExtCore_DateRange.GetSql_ReplaceVariables(context,strwhere);
					strRel=ExtCore_SqlTable.StringFromAnd(context,strRel,strwhere);
				break;}}
		if (descobj.Where!=null)
			{strRel=ExtCore_SqlTable.StringFromAnd(context,strRel,descobj.Where);}
		// This mark is written after descobj.Where is joined, so here the logged text is the full
		// predicate.
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strRel,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredHouseholdContribution"));	
		return strRel;
		}

		/// <summary>
		/// Orders link through VoterId. Only the event id and OrderDate filters apply, because
		/// orders are not filtered by committee or election.
		/// </summary>
		public string GetDerivation_FilteredOrder(TrlCore_SqlTable_Order sqlorder,ExtCore_DescObj descobj)
		{String strrel,strwhere;
		// Matches the order's VoterId against this voter's ContactId column.
		strrel=ExtCore_SqlTable.StringFromRelation(context,sqlorder.VoterId,"=",ContactId.SqlColName);
		if (descobj.WhereEventID!=0)
			{strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlorder.EventId,"=",descobj.WhereEventID);}
		if (descobj.WhereDateFixed)
			{if (!descobj.WhereDateFromNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlorder.OrderDate,descobj.WhereDateFrom.Date);}
			if (!descobj.WhereDateToNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlorder.OrderDate,descobj.WhereDateTo.Date);}}
		else
			{switch (descobj.WhereDateSelection)
				{case 0:
				case (int)ExtCore_Enum_DateFilter.Custom:
				case (int)ExtCore_Enum_DateFilter.Today:
				case (int)ExtCore_Enum_DateFilter.Tomorrow:
				case (int)ExtCore_Enum_DateFilter.Yesterday:
				case (int)ExtCore_Enum_DateFilter.ThisWeek:
				case (int)ExtCore_Enum_DateFilter.NextWeek:
				case (int)ExtCore_Enum_DateFilter.OtherDay:
					if (!descobj.WhereDateFromNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlorder.OrderDate,descobj.WhereDateFrom.Date);}
					if (!descobj.WhereDateToNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlorder.OrderDate,descobj.WhereDateTo.Date);}
				break;
				default:
					if (context.@global.Developer) 
						{ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredOrder") + " - WhereDateSelection = \"" + descobj.WhereDateSelection.ToString() + "\"");}
					// The generic date-range path is built against OrderDate, not
					// ContributionDate.
					strwhere=ExtCore_DateRange.GetSql_Selection(context,sqlorder.OrderDate.SqlColName,descobj.WhereDateSelection);
					strwhere=ExtCore_DateRange.GetSql_ReplaceVariables(context,strwhere);
					strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,strwhere);
				break;}}
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strrel,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredOrder"));
		if (descobj.Where!=null)
			{strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,descobj.Where);}
	
		return strrel;
		}

		/// <summary>
		/// Pledges are tied to the voter through the detail's header row (sqlpledgeheader.VoterId).
		/// The event filter also comes from the header, while the date filters use the detail's
		/// DateDue.
		/// </summary>
		public string GetDerivation_FilteredPledge(TrlCore_SqlTable_PledgeDetail sqlpledgedetail,ExtCore_DescObj descobj)
		{String strrel,strwhere;
		strrel=ExtCore_SqlTable.StringFromRelation(context,sqlpledgedetail.sqlpledgeheader.VoterId,"=",ContactId.SqlColName);
		if (descobj.WhereEventID!=0)
			{strrel=ExtCore_SqlTable.StringFromRelationAnd(context,strrel,sqlpledgedetail.sqlpledgeheader.EventId,"=",descobj.WhereEventID);}
		if (descobj.WhereDateFixed)
			{if (!descobj.WhereDateFromNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateFrom.Date);}
			if (!descobj.WhereDateToNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateTo.Date);}}
		else
			{switch (descobj.WhereDateSelection)
				{case 0:
				case (int)ExtCore_Enum_DateFilter.Custom:
				case (int)ExtCore_Enum_DateFilter.Today:
				case (int)ExtCore_Enum_DateFilter.Tomorrow:
				case (int)ExtCore_Enum_DateFilter.Yesterday:
				case (int)ExtCore_Enum_DateFilter.ThisWeek:
				case (int)ExtCore_Enum_DateFilter.NextWeek:
				case (int)ExtCore_Enum_DateFilter.OtherDay:
					if (!descobj.WhereDateFromNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateFrom.Date);}
					if (!descobj.WhereDateToNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateTo.Date);}
				break;
				// Unlike the contribution and order filters, this default path prints nothing in
				// developer mode.
				default:
					strwhere=ExtCore_DateRange.GetSql_Selection(context,sqlpledgedetail.DateDue.SqlColName,descobj.WhereDateSelection);
					strwhere=ExtCore_DateRange.GetSql_ReplaceVariables(context,strwhere);
					strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,strwhere);
				break;}}
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strrel,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredPledge"));
		if (descobj.Where!=null)
			{strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,descobj.Where);}
	
		return strrel;
		}

		/// <summary>
		/// An overload for pledge payments: it links on the pledge contribution's own ContactId and
		/// filters dates by the related pledge detail's DateDue. No committee, event or election
		/// filters apply.
		/// </summary>
		public string GetDerivation_FilteredPledge(TrlCore_SqlTable_PledgeContribution sqlpledgecontribution,ExtCore_DescObj descobj)
		{String strrel,strwhere;
		// Takes the detail object linked to sqlpledgecontribution, so DateDue refers to that
		// detail's column.
		TrlCore_SqlTable_PledgeDetail sqlpledgedetail=sqlpledgecontribution.sqlpledgedetail;
		strrel=ExtCore_SqlTable.StringFromRelation(context,sqlpledgecontribution.ContactId,"=",ContactId.SqlColName);
		if (descobj.WhereDateFixed)
			{if (!descobj.WhereDateFromNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateFrom.Date);}
			if (!descobj.WhereDateToNullValue)
				{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateTo.Date);}}
		else
			{switch (descobj.WhereDateSelection)
				{case 0:
				case (int)ExtCore_Enum_DateFilter.Custom:
				case (int)ExtCore_Enum_DateFilter.Today:
				case (int)ExtCore_Enum_DateFilter.Tomorrow:
				case (int)ExtCore_Enum_DateFilter.Yesterday:
				case (int)ExtCore_Enum_DateFilter.ThisWeek:
				case (int)ExtCore_Enum_DateFilter.NextWeek:
				case (int)ExtCore_Enum_DateFilter.OtherDay:
					if (!descobj.WhereDateFromNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateFromAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateFrom.Date);}
					if (!descobj.WhereDateToNullValue)
						{strrel=ExtCore_SqlTable.StringFromDateToAnd(context,strrel,sqlpledgedetail.DateDue,descobj.WhereDateTo.Date);}
				break;
				default:
					strwhere=ExtCore_DateRange.GetSql_Selection(context,sqlpledgedetail.DateDue.SqlColName,descobj.WhereDateSelection);
					strwhere=ExtCore_DateRange.GetSql_ReplaceVariables(context,strwhere);
					strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,strwhere);
				break;}}
		// Uses the same source-location tag as the other overload, so marks from both overloads
		// carry the same name.
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strrel,ExtCore_Debug.GetSourceLoc("GetDerivation_FilteredPledge"));
		if (descobj.Where!=null)
			{strrel=ExtCore_SqlTable.StringFromAnd(context,strrel,descobj.Where);}
	
		return strrel;
		}
	}
}
