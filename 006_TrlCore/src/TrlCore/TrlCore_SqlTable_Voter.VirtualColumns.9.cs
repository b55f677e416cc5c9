/*
 * Builds SQL fragments for the voter table's virtual columns, each a parenthesized scalar subquery
 * or a CASE expression meant to be placed inside a larger SELECT and tied to the outer row through
 * ContactId, HouseholdId or UserId. Most methods branch on context.UseQ. When it is set, they
 * create a helper table object for the related table and pass its column object to
 * StringFromRelation; otherwise they pass a literal column name, and the count methods keep the
 * same literal table name in both branches. The count methods return COUNT(*), the soft-credit
 * methods return SUM over a joined contribution, and the login method returns MAX.
 */
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore

{
public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable

{
	/// <summary>
	/// One instance, created with the type and shared by every TrlCore_SqlTable_Voter object
	/// because the field is static and readonly.
	/// </summary>
	private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

	/// <summary>
	/// Counts TB043228 rows whose voter column equals this row's ContactId. COUNT(*) gives 0, not
	/// NULL, when nothing matches, so a voter with no rows shows 0. The UseQ branch takes the
	/// column from a VoterImage table object, and the other branch names CL043235 directly. Both
	/// branches must name the same column, or the count changes with the flag.
	/// </summary>
	public string GetDerivation_RecordCount_Image()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterImage sqlvoterimage = new TrlCore_SqlTable_VoterImage(context);
		return "(SELECT COUNT (*) FROM TB043228 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterimage.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB043228 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043235", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_LawnSign()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
		return "(SELECT COUNT (*) FROM TB009955 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterlawnsign.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB009955 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL009957", "=", ContactId) + ")";
		}
	}

	/// <summary>
	/// Counts log rows with two ANDed conditions: OwnerType equal to the fixed value 6022, and
	/// OwnerId equal to the outer ContactId column.
	/// </summary>
	public string GetDerivation_RecordCount_Log()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_Log sqllog = new TrlCore_SqlTable_Log(context);
		string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqllog.OwnerType, "=", 6022);
		// StringFromRelationAnd takes the clause built on the previous line as its starting text.
		// Here ContactId.SqlColName is passed with a false flag instead of the column object, and
		// the literal branch repeats this call shape, so both branches need the same edit.
		strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqllog.OwnerId, "=", ContactId.SqlColName, false);
		return "(SELECT COUNT (*) FROM TB010616 WHERE " + strWhere + ")";
		}
		else

		{
		string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL010632", "=", 6022);
		strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, "CL010624", "=", ContactId.SqlColName, false);
		return "(SELECT COUNT (*) FROM TB010616 WHERE " + strWhere + ")";
		}
	}

	public string GetDerivation_RecordCount_MarketingNotion()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_Legacy_VoterNotion sqllegacy_voternotion = new TrlCore_SqlTable_Legacy_VoterNotion(context);
		return "(SELECT COUNT (*) FROM TB044823 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqllegacy_voternotion.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB044823 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL044831", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_Order()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_Order sqlorder = new TrlCore_SqlTable_Order(context);
		return "(SELECT COUNT (*) FROM TB049160 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlorder.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB049160 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL049164", "=", ContactId) + ")";
		}
	}

	/// <summary>
	/// Counts order lines through their order. The subquery's JOIN of TB049161 to TB049160 on
	/// CL049162 = CL049167 is written out literally in both branches, and only the WHERE column
	/// differs.
	/// </summary>
	public string GetDerivation_RecordCount_OrderLine()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_OrderLine sqlorderline = new TrlCore_SqlTable_OrderLine(context);
		// Join_Order is called before sqlorderline.sqlorder is read on the next line, so the
		// VoterId compared is the one on the order side.
		sqlorderline.Join_Order();
		return "(SELECT COUNT (*) FROM TB049161 JOIN TB049160 ON CL049162 = CL049167 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlorderline.sqlorder.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB049161 JOIN TB049160 ON CL049162 = CL049167 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL049164", "=", ContactId) + ")";
		}
	}

	/// <summary>
	/// Has no UseQ branch. It always uses the contribution table object and its joined FROM text
	/// from SetSqlSelect_Table.
	/// </summary>
	public string GetDerivation_RecordCount_OtherHouseholdContr()

	{
		TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
		// Called before sqlcontribution.sqlvoter is read and before SetSqlSelect_Table builds the
		// FROM text, so it must stay ahead of both.
		sqlcontribution.Join_Voter_AsSoftCredit();
		string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.sqlvoter.HouseholdId, "=", HouseholdId);
		// Adds a condition that the contribution's ContactId differs from this voter's. The count
		// then covers contributions tied to the same HouseholdId but not to this contact. For
		// example, three household contributions with one of them this voter's give 2.
		strWhere = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlcontribution.ContactId, "<>", ContactId);
		return "(SELECT COUNT (*) FROM " + sqlcontribution.SetSqlSelect_Table() + " WHERE " + strWhere + ")";
	}

	/// <summary>
	/// Matches on the pledge contribution's ContactId column, where the neighbouring count methods
	/// use a VoterId column.
	/// </summary>
	public string GetDerivation_RecordCount_PledgeContribution()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_PledgeContribution sqlpledgecontribution = new TrlCore_SqlTable_PledgeContribution(context);
		return "(SELECT COUNT (*) FROM TB045928 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlpledgecontribution.ContactId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB045928 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL045938", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_PledgeDetail()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_PledgeDetail sqlpledgedetail = new TrlCore_SqlTable_PledgeDetail(context);
		return "(SELECT COUNT (*) FROM TB044002 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlpledgedetail.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB044002 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL044008", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_PledgeHeader()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_PledgeHeader sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context);
		return "(SELECT COUNT (*) FROM TB044001 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlpledgeheader.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB044001 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL044000", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_Poll()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterPoll sqlvoterpoll = new TrlCore_SqlTable_VoterPoll(context);
		return "(SELECT COUNT (*) FROM TB042133 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterpoll.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB042133 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL042080", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_PollAnswer()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswer = new TrlCore_SqlTable_VoterPollAnswer(context);
		return "(SELECT COUNT (*) FROM TB042158 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterpollanswer.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB042158 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL042159", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_PollQuestion()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterPollQuestion sqlvoterpollquestion = new TrlCore_SqlTable_VoterPollQuestion(context);
		return "(SELECT COUNT (*) FROM TB041834 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterpollquestion.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB041834 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043108", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_Quotation()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_Quotation sqlquotation = new TrlCore_SqlTable_Quotation(context);
		return "(SELECT COUNT (*) FROM TB048263 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlquotation.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB048263 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL048267", "=", ContactId) + ")";
		}
	}

	/// <summary>
	/// Counts relations in which this voter is the object. The subject voter is outer-joined under
	/// the alias TB056331, and the WHERE also carries a condition on that joined voter's DeleteDate
	/// built by StringFromNullAnd.
	/// </summary>
	public string GetDerivation_RecordCount_RelationAsObject()

	{
		TrlCore_SqlTable_VoterRelation sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
		sqlvoterrelation.JoinOuter_VoterSubject("TB056331");
		string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterrelation.ObjectVoterKey, "=", ContactId);
		strWhere = ExtCore.ExtCore_SqlTable.StringFromNullAnd(context, strWhere, sqlvoterrelation.sqlvoterSubject.DeleteDate);
		// No FROM keyword is added here: GetSql_FromClause supplies it, and
		// SetSqlSelect_Table_Join appends the join text after a single space.
		return "(SELECT COUNT (*) " + sqlvoterrelation.GetSql_FromClause() + " " + sqlvoterrelation.SetSqlSelect_Table_Join() + " WHERE " + strWhere + ")";
	}

	/// <summary>
	/// Mirror of the method above with the roles swapped. It matches SubjectVoterKey and
	/// outer-joins the object voter under the alias TB056332.
	/// </summary>
	public string GetDerivation_RecordCount_RelationAsSubject()

	{
		TrlCore_SqlTable_VoterRelation sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
		sqlvoterrelation.JoinOuter_VoterObject("TB056332");
		string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterrelation.SubjectVoterKey, "=", ContactId);
		strWhere = ExtCore.ExtCore_SqlTable.StringFromNullAnd(context, strWhere, sqlvoterrelation.sqlvoterObject.DeleteDate);
		return "(SELECT COUNT (*) " + sqlvoterrelation.GetSql_FromClause() + " " + sqlvoterrelation.SetSqlSelect_Table_Join() + " WHERE " + strWhere + ")";
	}

	/// <summary>
	/// Has no UseQ branch; the soft-credit column object is used in every case.
	/// </summary>
	public string GetDerivation_RecordCount_SoftCredit()

	{
		TrlCore_SqlTable_SoftCredit sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
		string strWhere = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlsoftcredit.ContactId, "=", ContactId);
		return "(SELECT COUNT (*) FROM TB046767 WHERE " + strWhere + ")";
	}

	public string GetDerivation_RecordCount_TimeLog()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_TimeLog sqltimelog = new TrlCore_SqlTable_TimeLog(context);
		return "(SELECT COUNT (*) FROM TB049536 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqltimelog.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB049536 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL049542", "=", ContactId) + ")";
		}
	}

	/// <summary>
	/// Matches on the document's OwnerId column rather than a VoterId column.
	/// </summary>
	public string GetDerivation_RecordCount_VoterDocument()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterDocument sqlvoterdocument = new TrlCore_SqlTable_VoterDocument(context);
		return "(SELECT COUNT (*) FROM TB050110 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterdocument.OwnerId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB050110 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL050112", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_VoterEvent()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_EventVoter sqleventvoter = new TrlCore_SqlTable_EventVoter(context);
		return "(SELECT COUNT (*) FROM TB011278 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqleventvoter.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB011278 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011284", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_VoterHistory()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterHistory sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context);
		return "(SELECT COUNT (*) FROM TB042782 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvoterhistory.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB042782 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL042799", "=", ContactId) + ")";
		}
	}

	public string GetDerivation_RecordCount_VoterMatch()

	{
		if (context.UseQ)

		{
		TrlCore_SqlTable_VoterMatch sqlvotermatch = new TrlCore_SqlTable_VoterMatch(context);
		return "(SELECT COUNT (*) FROM TB046761 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlvotermatch.VoterId, "=", ContactId) + ")";
		}
		else

		{
		return "(SELECT COUNT (*) FROM TB046761 WHERE " + ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL046763", "=", ContactId) + ")";
		}
	}

	/// <summary>
	/// Returns a CASE expression, not a subquery. A row with a NULL HouseholdId yields its
	/// FirstName, and any other row yields the joined household's SalutationName.
	/// </summary>
	public string GetDerivation_SalutationName()

	{
		// When no household table object is attached, the column falls back to the SQL
		// empty-string literal, because sqlhousehold.SalutationName could not be referenced.
		if (sqlhousehold == null)
		return "''";
		return "CASE " + " WHEN " + HouseholdId.SqlColName + " IS NULL THEN " + FirstName.SqlColName + " ELSE " + sqlhousehold.SalutationName.SqlColName + " END";
	}

	/// <summary>
	/// Sums soft-credit amounts over soft credits joined to their contribution, under the alias
	/// TB053792. The filter comes from GetDerivation_FilteredSoftCredit, which receives this
	/// virtual column itself.
	/// </summary>
	public string GetDerivation_SoftCreditTotal()

	{
		string strWhere = null;
		string strResult = null;
		TrlCore_SqlTable_SoftCredit sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
		sqlsoftcredit.TableNameAs = "TB053792";
		// Join_Contribution runs before the filter is built and before SetSqlSelect_Table produces
		// the FROM text, so both see the joined table.
		sqlsoftcredit.Join_Contribution();
		strWhere = GetDerivation_FilteredSoftCredit(sqlsoftcredit, SoftCreditTotal);
		// SUM returns NULL, not 0, when no soft credit passes the filter, unlike the COUNT methods
		// above.
		strResult = "(SELECT SUM (" + sqlsoftcredit.Amount.SqlColName + ") FROM " + sqlsoftcredit.SetSqlSelect_Table() +
			" WHERE " + strWhere + ")";
		// The finished text is passed to SQLDerivationStringToTextFile_MarkOnly together with the
		// caller's source location. Strings are immutable, so the value returned below is the same
		// text.
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strResult, ExtCore.ExtCore_Debug.GetSourceLoc());
		return strResult;
	}

	/// <summary>
	/// Identical to GetDerivation_SoftCreditTotal except for the virtual column handed to the
	/// filter. The four User variants therefore differ only in whatever filtering
	/// GetDerivation_FilteredSoftCredit applies for each column.
	/// </summary>
	public string GetDerivation_SoftCreditTotalUser01()

	{
		string strWhere = null;
		string strResult = null;
		TrlCore_SqlTable_SoftCredit sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
		sqlsoftcredit.TableNameAs = "TB053792";
		sqlsoftcredit.Join_Contribution();
		strWhere = GetDerivation_FilteredSoftCredit(sqlsoftcredit, SoftCreditTotalUser01);
		strResult = "(SELECT SUM (" + sqlsoftcredit.Amount.SqlColName + ") FROM " + sqlsoftcredit.SetSqlSelect_Table() +
			" WHERE " + strWhere + ")";
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strResult, ExtCore.ExtCore_Debug.GetSourceLoc());
		return strResult;
	}

	public string GetDerivation_SoftCreditTotalUser02()

	{
		string strWhere = null;
		string strResult = null;
		TrlCore_SqlTable_SoftCredit sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
		sqlsoftcredit.TableNameAs = "TB053792";
		sqlsoftcredit.Join_Contribution();
		strWhere = GetDerivation_FilteredSoftCredit(sqlsoftcredit, SoftCreditTotalUser02);
		strResult = "(SELECT SUM (" + sqlsoftcredit.Amount.SqlColName + ") FROM " + sqlsoftcredit.SetSqlSelect_Table() +
			" WHERE " + strWhere + ")";
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strResult, ExtCore.ExtCore_Debug.GetSourceLoc());
		return strResult;
	}

	public string GetDerivation_SoftCreditTotalUser03()

	{
		string strWhere = null;
		string strResult = null;
		TrlCore_SqlTable_SoftCredit sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
		sqlsoftcredit.TableNameAs = "TB053792";
		sqlsoftcredit.Join_Contribution();
		strWhere = GetDerivation_FilteredSoftCredit(sqlsoftcredit, SoftCreditTotalUser03);
		strResult = "(SELECT SUM (" + sqlsoftcredit.Amount.SqlColName + ") FROM " + sqlsoftcredit.SetSqlSelect_Table() +
			" WHERE " + strWhere + ")";
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strResult, ExtCore.ExtCore_Debug.GetSourceLoc());
		return strResult;
	}

	/// <summary>
	/// Last of the four User variants. Changes to the shared query shape must be made in all five
	/// soft-credit total methods.
	/// </summary>
	public string GetDerivation_SoftCreditTotalUser04()

	{
		string strWhere = null;
		string strResult = null;
		TrlCore_SqlTable_SoftCredit sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
		sqlsoftcredit.TableNameAs = "TB053792";
		sqlsoftcredit.Join_Contribution();
		strWhere = GetDerivation_FilteredSoftCredit(sqlsoftcredit, SoftCreditTotalUser04);
		strResult = "(SELECT SUM (" + sqlsoftcredit.Amount.SqlColName + ") FROM " + sqlsoftcredit.SetSqlSelect_Table() +
			" WHERE " + strWhere + ")";
		TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strResult, ExtCore.ExtCore_Debug.GetSourceLoc());
		return strResult;
	}

	/// <summary>
	/// Returns the latest LoginTime among user-session rows whose UserId equals this row's UserId
	/// column. MAX yields NULL for a user with no sessions.
	/// </summary>
	public string GetDerivation_UserLastLoginTime()

	{
		string strWhere;
		string strResult;
		ExtCore_SqlTable_UserSession sqlusersession = new ExtCore_SqlTable_UserSession(context);
		if (context.UseQ)

		{
			// The UseQ branch takes both the columns and the FROM clause from the user-session
			// table object.
			strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlusersession.UserId, "=", UserId.SqlColName, false);
			// strAdHocWhere is appended with AND only when it is neither null nor empty. For
			// example, a value of X produces WHERE <relation> AND X, while null or an empty string
			// leaves the relation alone.
			if (strAdHocWhere == null || strAdHocWhere == "")
				strResult = "(SELECT MAX (" + sqlusersession.LoginTime.SqlColName + ") " + sqlusersession.GetSql_FromClause()
					+ " WHERE " + strWhere + ")";
			else strResult = "(SELECT MAX (" + sqlusersession.LoginTime.SqlColName + ") " + sqlusersession.GetSql_FromClause()
					+ " WHERE " + strWhere + " AND " + strAdHocWhere + ")";

		}
		else

		{
			// The other branch names the columns CL043151 and CL043147 literally and takes the
			// table name from ExtCore_TableNames.UserSession, applying the same strAdHocWhere
			// rule.
			strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL043151", "=", UserId.SqlColName, false);
			if (strAdHocWhere == null || strAdHocWhere == "")
				strResult = "(SELECT MAX (CL043147) FROM " + ExtCore_TableNames.UserSession + " WHERE " + strWhere + ")";
			else strResult = "(SELECT MAX (CL043147) FROM " + ExtCore_TableNames.UserSession + " WHERE " + strWhere + " AND " + strAdHocWhere + ")";
		}
		return strResult;
	}

	/// <summary>
	/// Wraps the ContactId column in a SELECT without a FROM clause, so the virtual column carries
	/// the same value as ContactId for each row.
	/// </summary>
	public string GetDerivation_VoterIdBarCode()

	{
		return "(SELECT " + ContactId.SqlColName + ")";
	}
}

}
