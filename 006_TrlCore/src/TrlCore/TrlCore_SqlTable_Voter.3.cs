/*
 * Adds row-level helpers and SQL builders to the voter table wrapper. The name and email getters
 * read column values of the current row, or of a row passed in, and combine them, checking flag
 * columns in a fixed order. GetCountNet20_Select and the two static methods build SQL text: a
 * multi-statement counting batch that stages matches in temp tables, and WHERE fragments built
 * from the logon user and committee settings held in context.global. The walk-list methods flatten
 * street and household groups into parallel lists of voter rows and address ids.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore {
	public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable {

		/// <summary>
		/// Nulls the cached related-table objects. After this, code that reads them, such as
		/// GetStreetNumberEvenOddStatus through sqladdressHome, needs them assigned again before
		/// use.
		/// </summary>
		public override void FreeUserResources() {
			sqladdressDefaultDisplay = null;
			sqladdressHome = null;
			sqladdressMailing = null;
			sqladdressRegistration = null;
			sqladdressWork = null;
			sqladdress = null;
			sqlcandidate = null;
			sqllog = null;
			sqluser = null;
		}

		/// <summary>
		/// Divides whole elapsed days by 365.25 so leap days average out, and the int cast
		/// truncates. For example, 3652 days gives 9.9986, so 9, and 3653 days gives 10.001, so 10.
		/// A future BirthDate gives negative days, which truncate toward zero.
		/// </summary>
		public int GetAge() {
			TimeSpan tsAge = DateTime.Now.Subtract(BirthDate.Data);
			return (int)((decimal)tsAge.Days / 365.25M);
		}

		public override int GetClassId() {
			return 6022;
		}

		/// <summary>
		/// Loads the committee once. Later calls return at once while sqlCommitteePrimary is
		/// non-null. Only the two special-date columns are selected before SqlRead, so other
		/// columns of that object are not read here.
		/// </summary>
		public void GetCommitteePrimary() {
			if(sqlCommitteePrimary != null) return;
			sqlCommitteePrimary = new TrlCore_SqlTable_Committee(context);
			sqlCommitteePrimary.SelectColumn(sqlCommitteePrimary.Date_Special_Start);
			sqlCommitteePrimary.SelectColumn(sqlCommitteePrimary.Date_Special_End);
			sqlCommitteePrimary.SqlRead(null, 1);
		}
		/// <summary>
		/// Scans every loaded row in order, and GetData(ii) makes each one current so ContactId and
		/// ContributorTypeId read that row. The current row is left at the match, or at the last
		/// row when there is none. Returns 0 for an empty table or an id that isn't found, which
		/// looks the same as a stored type id of 0.
		/// </summary>
		public int GetContributorType(int intVoterId) {
			for(int ii = 0; ii < dtable.Rows.Count; ii++) {
				GetData(ii);
				if(ContactId.Data == intVoterId) {
					return ContributorTypeId.Data;
				}
			}
			return 0;
		}
		/// <summary>
		/// When IncludeOther is false, the base count SQL is used unchanged. Otherwise this appends
		/// one batch. It puts the direct matches in a Search temp table, then optionally puts
		/// voters sharing a household, a main home address or a non-deleted relation with a Search
		/// row in their own temp tables. It then UNIONs them into a Results table, selects its row
		/// count, and drops every staging table.
		/// </summary>
		public override void GetCountNet20_Select(ref string strSQL) {
			if(!IncludeOther) {
				base.GetCountNet20_Select(ref strSQL);
				return;
			}
			// Search gets HouseholdID and AddressID columns only when those options are on, which
			// is why the later steps that read them are gated by the same flags.
			string strTempTableName_Search = GetTempTableName("Search");
			strSQL += "SELECT " + ContactId.SqlColName + " AS VoterID";
			if(IncludeOther_Household) {
				strSQL += ", " + HouseholdId.SqlColName + " AS HouseholdID";
			}
			if(IncludeOther_Address) {
				strSQL += ", " + AddressMainHomeId.SqlColName + " AS AddressID";
			}
			strSQL += " INTO " + strTempTableName_Search;
			strSQL += " FROM " + SetSqlSelect_Table();
			// With an empty strWhere, no WHERE is emitted and every row of the selected table goes
			// into Search.
			if(strWhere != "") {
				strSQL += "\nWHERE " + strWhere;
			}
			strSQL += "\n";															// Household Search
			string strTempTableName_Household = null;
			if(IncludeOther_Household) {
				strTempTableName_Household = GetTempTableName("Household");
				strSQL += "SELECT " + ContactId.SqlColName + " AS VoterID";
				strSQL += " INTO " + strTempTableName_Household;
				strSQL += " FROM " + SetSqlSelect_Table_NameOnly();
				strSQL += " WITH (NOLOCK)\n";
				// Matches each voter whose household column equals some Search.HouseholdID. The
				// original matches qualify too, and the later UNION removes those duplicates.
				string strA = ExtCore.ExtCore_SqlTable.StringFromRelation(context, HouseholdId.SqlColName, "=", "HouseholdID", false);
				strSQL += "WHERE " + ExtCore.ExtCore_SqlTable.StringFromExists(context, strTempTableName_Search, strA) + "\n";
			}
			string strTempTableName_Address = null;
			if(IncludeOther_Address) {												// Address Search
				strTempTableName_Address = GetTempTableName("Address");
				strSQL += "SELECT " + ContactId.SqlColName + " AS VoterID";
				strSQL += " INTO " + strTempTableName_Address;
				strSQL += " FROM " + SetSqlSelect_Table_NameOnly();
				strSQL += " WITH (NOLOCK)\n";
				// Same pattern as the household step, keyed on the main home address column
				// against Search.addressID.
				string strA = ExtCore.ExtCore_SqlTable.StringFromRelation(context, AddressMainHomeId.SqlColName, "=", "addressID", false);
				strSQL += "WHERE " + ExtCore.ExtCore_SqlTable.StringFromExists(context, strTempTableName_Search, strA) + "\n";
// Writes the SQL built so far to the console, tagged with a source location, for tracing.
ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("GetCountNet20_Select", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", 2973) + " - strSQL = " + strSQL);
			}
			string strTempTableName_Relation = null;
			if(IncludeOther_Relation) {												// Relation Search
				strTempTableName_Relation = GetTempTableName("Relation");
				strSQL += "SELECT CL043217 AS VoterID";
				strSQL += " INTO " + strTempTableName_Relation;
				strSQL += " FROM TB043206";
				strSQL += " WITH (NOLOCK)";
				strSQL += " JOIN TB005498 AS JoinedVoter ON JoinedVoter.CL005500=CL043217";
				// Links the relation row's other voter column to Search.VoterID. The null
				// delete-date condition then skips deleted relations.
				string str1 = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL043220", "=", "VoterID", false);
				str1 = ExtCore.ExtCore_SqlTable.StringFromNullAnd(context, str1, _CL_DeleteDate);
				string strA = ExtCore.ExtCore_SqlTable.StringFromExists(context, strTempTableName_Search, str1);
				// An empty RelationTypeSQL leaves all relation types in.
				if(RelationTypeSQL != "") {
					strA = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strA, RelationTypeSQL);
				}
				strSQL += " WHERE " + strA + "\n";
			}
			// The Results name is kept on the instance, and this batch never drops that table, so
			// later statements can read the combined voter ids.
			IncludeOther_ResultsTableName = GetTempTableName("Results");
			strSQL += "SELECT VoterID";
			strSQL += " INTO " + IncludeOther_ResultsTableName;
			strSQL += " FROM " + strTempTableName_Search;
			strSQL += " WITH (NOLOCK)";
			// UNION rather than UNION ALL removes duplicates. Say voter 5 matches the search and
			// voter 6 shares its household. Then Search holds {5}, Household holds {5,6} and
			// Results holds {5,6}, so the count is 2.
			if(IncludeOther_Household) {
				strSQL += "\nUNION SELECT VoterID FROM " + strTempTableName_Household;
			}
			if(IncludeOther_Address) {
				strSQL += "\nUNION SELECT VoterID FROM " + strTempTableName_Address;
			}
			if(IncludeOther_Relation) {
				strSQL += "\nUNION SELECT VoterID FROM " + strTempTableName_Relation;
			}
			strSQL += "\n";
			// This COUNT is the only SELECT that returns rows to the caller. The statements before
			// it use SELECT INTO and the drops after it return none.
			strSQL += "SELECT COUNT(*) FROM " + IncludeOther_ResultsTableName;
			strSQL += " WITH (NOLOCK)";
			// The drops use the same flags as the creates, so each staging table made in this
			// batch is removed and no other is.
			strSQL += "\nDROP TABLE " + strTempTableName_Search;
			if(IncludeOther_Household) {
				strSQL += "\nDROP TABLE " + strTempTableName_Household;
			}
			if(IncludeOther_Address) {
				strSQL += "\nDROP TABLE " + strTempTableName_Address;
			}
			if(IncludeOther_Relation) {
				strSQL += "\nDROP TABLE " + strTempTableName_Relation;
			}
		}
		/// <summary>
		/// Produces, for example, "First Last [42]". The name part follows whichever name columns
		/// were selected.
		/// </summary>
		public override string GetDescription() {
			return GetFullNameIfSelected() + " [" + ContactId.Data.ToString() + "]";
		}
		/// <summary>
		/// Counts voters reachable by email. The condition ANDs the favorite search SQL (only when
		/// intFavoriteId is non-zero), the committee filter and the user filter (each only when
		/// enabled and non-empty), and then requires a usable primary OR a usable alternate
		/// address. A usable address is non-empty, on the list, enabled, and not unsubscribed,
		/// bounced, awaiting opt-in, imported as awaiting or do-not-mail, or reported as abuse.
		/// </summary>
		public static int GetEmailRecipientCount(TrlCore_Context context, int intFavoriteId, int intSuppressThreshold) {
			string strCondition = "";
			TrlCore_SqlTable_Voter voter = new TrlCore_SqlTable_Voter(context);
			voter = new TrlCore_SqlTable_Voter(context);
			// Sets the table alias before any column condition is built, so the column references
			// made below fit the query GetCount runs.
			voter.TableNameAs = "TB008485";
			if(intFavoriteId != 0) {
				strCondition = ExtCore.ExtCore_SqlBuilder.StringFromAnd(context, strCondition, ExtCore.ExtCore_SqlTable_FavoriteSearch.GetSQL(context, intFavoriteId));
			}
			if(context.global.sqlcommitteeLogon.ApplyCommitteeFilter.Data) {
				string strFilter = context.global.sqlcommitteeLogon.GetFilterSql();
				if(strFilter != "") {
					strCondition = ExtCore.ExtCore_SqlBuilder.StringFromAnd(context, strCondition, strFilter);
				}
			}
			if(context.global.sqluserLogon.ApplyUserFilter.Data) {
				string strFilter = context.global.sqluserLogon.GetFilterSql(voter.ContactId.SqlColName);
				if(strFilter != "") {
					strCondition = ExtCore.ExtCore_SqlBuilder.StringFromAnd(context, strCondition, strFilter);
				}
			}
			string strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelation(context, voter.EmailAddress, "<>", "");
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailListFlag, "=", true);
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailUnsubscribed, "=", false);
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailAwaitingOptInConfirmation, "=", false);
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailBounced, "=", false);
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailEnabled, "=", true);
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailImportedAwaitingOptInConf, "=", false);
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailImportedDoNotMail, "=", false);
			strPrimaryRecipient = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strPrimaryRecipient, voter.EmailReportedAsAbuse, "=", false);

			string strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelation(context, voter.AltEmailAddress, "<>", "");
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.AltEmailListFlag, "=", true);
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.AltEmailUnsubscribed, "=", false);
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.AltEmailAwaitingOptInConfirmation, "=", false);
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.AltEmailBounced, "=", false);
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.AltEmailEnabled, "=", true);
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.AltEmailImportedAwaitingOptInConf, "=", false);
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.AltEmailImportedDoNotMail, "=", false);
			strAlternate = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strAlternate, voter.EmailReportedAsAbuse, "=", false);
	
			// The OR makes a voter whose primary and alternate both qualify count once, because
			// GetCount counts voter rows, not addresses.
			string strVoterContactInfoPrimaryOrAlternate = ExtCore.ExtCore_SqlBuilder.StringFromOr(context, strPrimaryRecipient, strAlternate);
			strCondition = ExtCore.ExtCore_SqlBuilder.StringFromAnd(context, strCondition, strVoterContactInfoPrimaryOrAlternate);
			// A threshold of 0 turns suppression off. Otherwise only counts strictly below it
			// pass; for a threshold of 3, counts 0, 1 and 2 are kept.
			if(intSuppressThreshold != 0) {
				strCondition = ExtCore.ExtCore_SqlBuilder.StringFromRelationAnd(context, strCondition, voter.UnopenedMessageCountSinceLastOpen, "<", intSuppressThreshold);
			}
			int intCount = voter.GetCount(null, strCondition);
			return intCount;
		}
		/// <summary>
		/// Maps ContributorTypeId to an FEC entity code: 1 and 5 give IND, 2 and 3 give ORG, 4 and
		/// 7 give CCM, 6 gives CAN, 8 gives PAC, 20 gives COM, and any other id, including 0, gives
		/// an empty string.
		/// </summary>
		public string GetFecEntityType() {
			string strEntityType;
			switch(ContributorTypeId.Data) {
				case 1:
				case 5:
					strEntityType = "IND";
					break;
				case 2:
					strEntityType = "ORG";
					break;
				case 3:
					strEntityType = "ORG";
					break;
				case 6:
					strEntityType = "CAN";
					break;
				case 8:
					strEntityType = "PAC";
					break;
				case 20:
					strEntityType = "COM";
					break;
				case 4:
					strEntityType = "CCM";
					break;
				case 7:
					strEntityType = "CCM";
					break;
				default:
					strEntityType = "";
					break;
			}
			return strEntityType;
		}
		/// <summary>
		/// Doesn't trim, so an empty first name leaves a leading space and an empty last name a
		/// trailing one.
		/// </summary>
		public string GetFirstLast() {
			return FirstName.Text + " " + LastName.Text;
		}

		/// <summary>
		/// The nickname is shown only when it is non-empty and differs from the first name. First
		/// "Alex", nick "Al", last "Gray" gives "Alex (Al) Gray", while a nick equal to "Alex"
		/// gives "Alex Gray".
		/// </summary>
		public string GetFirstLastWithNick() {
			string strNickAndFirst = FirstName.Text;
			if(NickName.Text != "" && NickName.Text != FirstName.Text) {
				strNickAndFirst += " (" + NickName.Text + ")";
			}
			strNickAndFirst += " " + LastName.Text;
			return strNickAndFirst;
		}

		/// <summary>
		/// A space goes in only after a non-empty prefix, so first "" with middle "Q" and last "R"
		/// gives "Q R". All three empty gives "".
		/// </summary>
		public string GetFullName() {
			string str = FirstName.Text;
			if(MiddleName.Text != "") {
				if(str.Length != 0) str += " "; 
				str += MiddleName.Text;
			}
			if(str.Length != 0) str += " "; 
			str += LastName.Text;
			return str;
		}

		/// <summary>
		/// Checks in priority order by which columns were selected in the query, not by whether
		/// their text is empty. When no name column is selected, it falls back to the bracketed
		/// contact id.
		/// </summary>
		public string GetFullNameIfSelected() {
			if(FirstName.Selected
			&& MiddleName.Selected
			&& LastName.Selected) {
				return GetFullName();
			}
			if(FirstName.Selected
			&& LastName.Selected) {
				return GetFirstLast();
			}
			if(LastFirstMiddleName.Selected) {
				return LastFirstMiddleName.Text;
			}
			if(LastName.Selected) {
				return LastName.Text;
			}
			if(FirstName.Selected) {
				return FirstName.Text;
			}
			return "[" + ContactId.Data.ToString() + "]";
		}

		/// <summary>
		/// The first name is appended before the empty check, which is harmless because that branch
		/// only runs when it is empty. When all three names are empty, "&lt;no name assigned&gt;
		/// [id]" replaces the name. The suffix is added only when its column is selected.
		/// </summary>
		public string GetFullNameWithId() {
			StringBuilder str = new StringBuilder(4096);
			str.Append(FirstName.Text);
			if(FirstName.Text == ""
			&& MiddleName.Text == ""
			&& LastName.Text == "") {
				str.Append("<no name assigned>");
				str.Append(" [");
				str.Append(ContactId.Data);
				str.Append("]");
				return str.ToString();
			}
			if(MiddleName.Text != "") {
				if(str.Length != 0) str.Append(" "); 
				str.Append(MiddleName.Text);
			}
			if(LastName.Text != "") {
				if(str.Length != 0) str.Append(" "); 
				str.Append(LastName.Text);
			}
			// Unlike GetFullNameWithNick, the suffix needs the column to be selected as well as
			// non-empty.
			if(Suffix.Selected && Suffix.Text != "") {
				str.Append(" "); 
				str.Append(Suffix.Text);
			}
			str.Append(" [");
			str.Append(ContactId.Data);
			str.Append("]");
			return str.ToString();
		}

		/// <summary>
		/// Puts the nickname in parentheses right after the first name, adds the suffix whenever
		/// its text is non-empty, and leaves out the id, except in the all-empty placeholder, which
		/// still shows "[id]".
		/// </summary>
		public string GetFullNameWithNick() {
			StringBuilder str = new StringBuilder(4096);
			str.Append(FirstName.Text);
			if(FirstName.Text == ""
			&& MiddleName.Text == ""
			&& LastName.Text == "") {
				str.Append("<no name assigned>");
				str.Append(" [");
				str.Append(ContactId.Data);
				str.Append("]");
				return str.ToString();
			}
			if(NickName.Text != "") {
				str.Append(" (");
				str.Append(NickName.Text);
				str.Append(")");
			}
			if(MiddleName.Text != "") {
				if(str.Length != 0) str.Append(" "); 
				str.Append(MiddleName.Text);
			}
			if(LastName.Text != "") {
				if(str.Length != 0) str.Append(" "); 
				str.Append(LastName.Text);
			}
			if(Suffix.Text != "") {
				str.Append(" "); 
				str.Append(Suffix.Text);
			}
			return str.ToString();
		}

		/// <summary>
		/// Builds the same text as GetFullNameWithNick and then always appends " [id]".
		/// </summary>
		public string GetFullNameWithNickAndId() {
			StringBuilder str = new StringBuilder(4096);
			str.Append(FirstName.Text);
			if(FirstName.Text == ""
			&& MiddleName.Text == ""
			&& LastName.Text == "") {
				str.Append("<no name assigned>");
				str.Append(" [");
				str.Append(ContactId.Data);
				str.Append("]");
				return str.ToString();
			}
			if(NickName.Text != "") {
				str.Append(" (");
				str.Append(NickName.Text);
				str.Append(")");
			}
			if(MiddleName.Text != "") {
				if(str.Length != 0) str.Append(" "); 
				str.Append(MiddleName.Text);
			}
			if(LastName.Text != "") {
				if(str.Length != 0) str.Append(" "); 
				str.Append(LastName.Text);
			}
			if(Suffix.Text != "") {
				str.Append(" "); 
				str.Append(Suffix.Text);
			}
			str.Append(" [");
			str.Append(ContactId.Data);
			str.Append("]");
			return str.ToString();
		}

		/// <summary>
		/// Adds the suffix to GetFullName whenever its text is non-empty, whether or not the column
		/// was selected.
		/// </summary>
		public string GetFullNameWithSuffix() {
			string str = GetFullName();
			if(Suffix.Text != "") {
				str += " " + Suffix.Text;
			}
			return str;
		}

		/// <summary>
		/// Nothing is checked, so an empty last name gives ", First".
		/// </summary>
		public string GetLastFirst() {
			return LastName.Text + ", " + FirstName.Text;
		}
		public string GetLastFirstMiddle() {
			string strLastFirst;
			// With an empty last name it returns just the first name, so no dangling comma. The
			// middle name is added only when that column was selected and is non-empty.
			strLastFirst = LastName.Text != "" ? LastName.Text + ", " + FirstName.Text : FirstName.Text;
			if(MiddleName.Selected && MiddleName.Text != "") {
				strLastFirst = strLastFirst + " " + MiddleName.Text;
			}
			return strLastFirst;
		}
		/// <summary>
		/// Reads the values from the given row rather than the current one. The Selected test still
		/// uses this table's column setup, so the row must come from a query with the same columns.
		/// </summary>
		public string GetLastFirstMiddle(DataRow datarow) {
			string strLastFirst;
			strLastFirst = LastName.GetText(datarow) != "" ? LastName.GetText(datarow) + ", " + FirstName.GetText(datarow) : FirstName.GetText(datarow);
			if(MiddleName.Selected && MiddleName.GetText(datarow) != "") {
				strLastFirst = strLastFirst + " " + MiddleName.GetText(datarow);
			}
			return strLastFirst;
		}
		/// <summary>
		/// Same rules for a generic data record. The middle value is fetched only when its column
		/// was selected.
		/// </summary>
		public string GetLastFirstMiddle(ExtCore.ExtCore_DataRecord datarecord) {
			string strLast = LastName.GetGenericData(datarecord);
			string strFirst = FirstName.GetGenericData(datarecord);
			string strMiddle = "";
			if(MiddleName.Selected) {
				strMiddle = MiddleName.GetGenericData(datarecord);
			}
			string strLastFirst = strLast != "" ? strLast + ", " + strFirst : strFirst;
			if(MiddleName.Selected && strMiddle != "") {
				strLastFirst = strLastFirst + " " + strMiddle;
			}
			return strLastFirst;
		}

		/// <summary>
		/// Collects distinct last names in the order first seen. Deleted rows are skipped because
		/// reading their current values through DataRow throws. The IndexOf check scans the list on
		/// every row.
		/// </summary>
		public ExtCore.ExtCore_ArrayList GetLastNames() {
			ExtCore.ExtCore_ArrayList arraylistLastNames = new ExtCore.ExtCore_ArrayList(context);
			for(int ii = 0; ii < dtable.Rows.Count; ii++) {				// for each row in dtable
				DataRow datarow = dtable.Rows[ii];
				if(datarow.RowState == DataRowState.Deleted) {
					continue;
				}
				string strVoterLast = LastName.GetText(datarow);
				if(arraylistLastNames.IndexOf(strVoterLast) == -1) {
					arraylistLastNames.Add(strVoterLast);
				}
			}
			return arraylistLastNames;
		}


		/// <summary>
		/// Returns the alternate address only when it is enabled, not unsubscribed, not bounced and
		/// its list flag is false. This is the reverse of the list-flag rule in
		/// GetSubscribedEmail_Alternate.
		/// </summary>
		public string GetNonSubscribedEmail_Alternate() {
			if(!AltEmailEnabled.Data) {
				return "";
			}
			if(AltEmailUnsubscribed.Data) {
				return "";
			}
			if(AltEmailBounced.Data || AltEmailListFlag.Data) {
				return "";
			}
			return AltEmailAddress.Text;
		}
		/// <summary>
		/// Same checks as the alternate version, applied to the primary address columns.
		/// </summary>
		public string GetNonSubscribedEmail_Primary() {
			if(!EmailEnabled.Data) {
				return "";
			}
			if(EmailUnsubscribed.Data) {
				return "";
			}
			if(EmailBounced.Data || EmailListFlag.Data) {
				return "";
			}
			return EmailAddress.Text;
		}
		public int GetPager_PageCount(int intPageSize) {
			// The double cast avoids integer division before rounding up. For example, 101 rows
			// with page size 25 gives 4.04, so 5 pages. A page size of 0 makes the quotient
			// infinite or NaN, which Convert.ToInt32 rejects with an exception.
			return Convert.ToInt32(Math.Ceiling((double)GetCount(null, strWhere) / intPageSize));
		}
		/// <summary>
		/// Increments ReferenceCount and returns this same instance, so callers share the object,
		/// not a copy.
		/// </summary>
		public TrlCore_SqlTable_Voter GetReference() {
			ReferenceCount++;
			return this;
		}
		[ExtCore.AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
			return (GetType().GetProperties(),
					GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
		}
		/// <summary>
		/// The parameter hides the strWhere field. WHERE is always emitted, so callers must pass a
		/// non-empty condition.
		/// </summary>
		public string GetSelect_HouseholdID(string strWhere) {
			string strSQL = "SELECT DISTINCT " + HouseholdId.SqlColName + " FROM " + SetSqlSelect_Table() + " WHERE " + strWhere;
			return strSQL;
		}
		/// <summary>
		/// Needs sqladdressHome to be loaded. It parses the first 8 characters of the street number
		/// and returns 0 when the text is shorter or won't parse, 2 for even and 1 for odd, with
		/// the parsed value passed out. For example, "00000123 A" parses to 123, which is odd, so
		/// it returns 1.
		/// </summary>
		public int GetStreetNumberEvenOddStatus(out int intNumber) {
			intNumber = 0;
			string strStreetNumber = sqladdressHome.StreetNumber.Text;
			if(strStreetNumber.Length < 8) {
				return 0;
			}
			try {
				intNumber = Int32.Parse(strStreetNumber.Substring(0, 8));
			} catch(Exception) {
				return 0;
			}
			return intNumber % 2 == 0 ? 2 : 1;
		}
		/// <summary>
		/// Returns the alternate address only when it is enabled, on the list, and has no
		/// do-not-mail, pending opt-in, unsubscribed or bounced flag. The first disqualifying check
		/// returns "".
		/// </summary>
		public string GetSubscribedEmail_Alternate() {
			if(!AltEmailEnabled.Data) {
				return "";
			}
			if(AltEmailImportedDoNotMail.Data) {
				return "";
			}
			if(AltEmailImportedAwaitingOptInConf.Data) {
				return "";
			}
			if(AltEmailUnsubscribed.Data) {
				return "";
			}
			if(AltEmailAwaitingOptInConfirmation.Data) {
				return "";
			}
			if(AltEmailBounced.Data || !AltEmailListFlag.Data) {
				return "";
			}
			return AltEmailAddress.Text;
		}
		/// <summary>
		/// Same checks as the alternate version, applied to the primary address columns.
		/// </summary>
		public string GetSubscribedEmail_Primary() {
			if(!EmailEnabled.Data) {
				return "";
			}
			if(EmailImportedDoNotMail.Data) {
				return "";
			}
			if(EmailImportedAwaitingOptInConf.Data) {
				return "";
			}
			if(EmailUnsubscribed.Data) {
				return "";
			}
			if(EmailAwaitingOptInConfirmation.Data) {
				return "";
			}
			if(EmailBounced.Data || !EmailListFlag.Data) {
				return "";
			}
			return EmailAddress.Text;
		}
		/// <summary>
		/// Returns "" when the logon user's filter is off. Otherwise it ORs two conditions: the
		/// voter is linked to the logon user in an assignment table, or the voter passes the user's
		/// favorite search SQL ANDed with an address filter. strVoterIDCol goes in as a column
		/// reference, not a literal, so the EXISTS subqueries correlate with the outer voter row.
		/// </summary>
		public static string GetUserFilter_Static(TrlCore_Context context, string strVoterIDCol) {
			TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;
			if(!sqluser.ApplyUserFilter.Data) {
				return "";
			}
			string strUserFilterCondition = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL046110", "=", context.global.LogonUserIdFromUserTable);
			strUserFilterCondition = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strUserFilterCondition, "CL046112", "=", strVoterIDCol, false);
			string str = "(EXISTS (SELECT * FROM TB046109 WHERE " + strUserFilterCondition + "))";
			string strUserFilterQuery = "";
			// A favorite search id of 0 means no favorite-search SQL is added.
			if(sqluser.FilterFavoriteSearchId.Data != 0) {
				strUserFilterQuery = sqluser.sqlfavoritesearch.SQL.Text;
			}
			string strNonFavoriteUserFilter = "";
			if(sqluser.FilterState.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044706", sqluser.FilterState.Text, false));
			}
			if(sqluser.FilterCity.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044700", sqluser.FilterCity.Text, false));
			}
			if(sqluser.FilterCounty.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044712", sqluser.FilterCounty.Text, false));
			}
			if(sqluser.FilterCD.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044705", sqluser.FilterCD.Text, false));
			}
			if(sqluser.FilterSD.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044734", sqluser.FilterSD.Text, false));
			}
			if(sqluser.FilterLD.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044720", sqluser.FilterLD.Text, false));
			}
			if(sqluser.FilterWard.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044740", sqluser.FilterWard.Text, false));
			}
			if(sqluser.FilterPrecinctCode.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044730", sqluser.FilterPrecinctCode.Text, false));
			}
			if(sqluser.FilterPrecinctName.Text != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strNonFavoriteUserFilter, ExtCore.ExtCore_SqlParse.GetSql(context, "CL044731", sqluser.FilterPrecinctName.Text, false));
			}
			string strUserFilterPrecinctRelation = "";
			// The address subquery is built only when at least one location filter is set. It then
			// adds a zero check on one column and ties the address row to the outer voter column.
			if(strNonFavoriteUserFilter != "") {
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strNonFavoriteUserFilter, "CL044787", "=", 0);
				strNonFavoriteUserFilter = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strNonFavoriteUserFilter, "TB050455.CL044743", "=", strVoterIDCol, false);
				string strUserFilterPrecinctAddressJoin = "INNER JOIN TB044697 ON CL044699=CL044741";
				strUserFilterPrecinctRelation = "(EXISTS (SELECT * FROM TB044698 AS TB050455 "
						+ strUserFilterPrecinctAddressJoin
						+ " WHERE " + strNonFavoriteUserFilter + "))";
			}
			string strUserFilterFinal = ExtCore.ExtCore_SqlTable.StringFromAnd(context, strUserFilterQuery, strUserFilterPrecinctRelation);
			str = ExtCore.ExtCore_SqlTable.StringFromOr(context, str, strUserFilterFinal);
			return str;
		}
		/// <summary>
		/// Looks the election up in the globally loaded election list, and an unknown id throws
		/// instead of returning an empty name.
		/// </summary>
		public override string GetVoterElectionName(int intVoterElectionId) {
			TrlCore_SqlTable_VoterElection sqlvoterelection = context.global.GetVoterElections();
			sqlvoterelection.FindRow(intVoterElectionId);
			if(sqlvoterelection.drow == null) throw new ExtCore.ExtCore_Exception(null);
			return sqlvoterelection.ElectionName.Text;
		}
		/// <summary>
		/// Same lookup as GetVoterElectionName, returning the short name instead.
		/// </summary>
		public override string GetVoterElectionShortName(int intVoterElectionId) {
			TrlCore_SqlTable_VoterElection sqlvoterelection = context.global.GetVoterElections();
			sqlvoterelection.FindRow(intVoterElectionId);
			if(sqlvoterelection.drow == null) throw new ExtCore.ExtCore_Exception(null);
			return sqlvoterelection.ShortName.Text;
		}
		/// <summary>
		/// Walks street groups, then households, then voters in the order Household_GetStreetGroups
		/// returns them. It adds one address id per household to arraylistAddresses and each
		/// voter's DataRow to the result. When DebugCanvassingUniqueConstraintError is on, a
		/// household whose address was already seen is skipped along with its voters, so each
		/// address appears once.
		/// </summary>
		public ExtCore.ExtCore_ArrayList GetVoterListInWalkListOrder(int intKeyWalkListOrder, bool flgBreakOnPrecinct, out ExtCore.ExtCore_ArrayList arraylistAddresses) {
			ExtCore.ExtCore_ArrayList arraylistStreetGroups = Household_GetStreetGroups(intKeyWalkListOrder, flgBreakOnPrecinct);
			ExtCore.ExtCore_ArrayList arraylistVoters = new ExtCore.ExtCore_ArrayList(context);
			arraylistAddresses = new ExtCore.ExtCore_ArrayList(context);
			for(int ii = 0; ii < arraylistStreetGroups.Count; ii++) {
				TrlCore_StreetGroup streetgroup = (TrlCore_StreetGroup)arraylistStreetGroups[ii];
				for(int jj = 0; jj < streetgroup.Households.Count; jj++) {
					TrlCore_HouseholdGroup householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[jj];
					if(ExtCore.Include.DebugCanvassingUniqueConstraintError && arraylistAddresses.IndexOf(householdgroup.AddressID) != -1) {
						continue;
					}
					arraylistAddresses.Add(householdgroup.AddressID);
					for(int kk = 0; kk < householdgroup.Voters.Count; kk++) {
						DataRow datarow = (DataRow)householdgroup.Voters[kk];
						arraylistVoters.Add(datarow);
					}
				}
			}
			return arraylistVoters;
		}
		/// <summary>
		/// Picks one of two fixed order keys by flgEvenOddOrder and passes everything else through
		/// to the overload above.
		/// </summary>
		public ExtCore.ExtCore_ArrayList GetVoterListInWalkListOrder(bool flgEvenOddOrder, bool flgBreakOnPrecinct, out ExtCore.ExtCore_ArrayList arraylistAddresses) {
			return flgEvenOddOrder
					? GetVoterListInWalkListOrder(46671, flgBreakOnPrecinct, out arraylistAddresses)
					: GetVoterListInWalkListOrder(46672, flgBreakOnPrecinct, out arraylistAddresses);
		}
	}
}
