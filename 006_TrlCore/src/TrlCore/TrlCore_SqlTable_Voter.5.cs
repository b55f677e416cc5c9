/*
 * Holds the voter table's duplicate and match lookups, its table-name aliases, its column renames,
 * and builders for its select statements. Each read method first adds conditions to this object's
 * where clause through the base class and then runs one base read, so one call builds and runs one
 * query. ReadDuplicate_LastFirstStreet runs its detail query up to three times and normalizes the
 * caller's voter object between tries. The select helpers set a where clause, a column group or
 * paging bands on this same object, and some of them return the statement that SetSqlSelect leaves
 * in strSql. Column-group selection is guarded by ColumnGroupSelected, which each group method
 * checks before choosing columns and sets afterward.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
{
	public partial class TrlCore_SqlTable_Voter: TrlCore_SqlTable
	{
		/// <summary>
		/// This function searches for a duplicate voter record as defined by <paramref name="sqlvoter"/>. If one is found, function will return 0.
		/// </summary>
		/// <param name="sqlconn"></param>
		/// <param name="sqlvoter"></param>
		/// <returns>status value</returns>
		public int ReadDuplicate_LastFirstMiddleStreet_Detail(
			ExtCore_SqlConn sqlconn,
			TrlCore_SqlTable_Voter sqlvoter)
		{
			// Builds the match on last, first and middle name plus both home street lines, each
			// compared for exact equality with the values on sqlvoter. AltWhere starts the clause
			// and each AltWhereAnd adds to it, so these lines must run before the read.
			base.AltWhere(LastName, "=", sqlvoter.LastName.Text);
			base.AltWhereAnd(FirstName, "=", sqlvoter.FirstName.Text);
			base.AltWhereAnd(MiddleName, "=", sqlvoter.MiddleName.Text);
			base.AltWhereAnd(sqladdressHome.Street, "=", sqlvoter.sqladdressHome.Street.Text);
			base.AltWhereAnd(sqladdressHome.Street2, "=", sqlvoter.sqladdressHome.Street2.Text);
			// Excludes sqlvoter's own ContactId, so a saved record is not reported as its own
			// duplicate.
			base.AltWhereAnd(ContactId, "<>", sqlvoter.ContactId.Data);
			// Adds a null test on DeleteDate to the clause.
			base.WhereAndNull(DeleteDate);

			// Runs the built query through SqlReadConditional and passes its status straight back.
			// Unlike ReadDuplicate_LastFirstStreet, this method does not set Conditional itself.
			return base.SqlReadConditional(sqlconn);
		}
		/// <summary>
		/// This function searches for a duplicate voter record as defined by <paramref name="sqlvoter"/>. If one is found, function will return 0.
		/// </summary>
		/// <param name="sqlconn"></param>
		/// <param name="sqlvoter"></param>
		/// <returns>status value</returns>
		public int ReadDuplicate_LastFirstStreet(
			ExtCore_SqlConn sqlconn,
			TrlCore_SqlTable_Voter sqlvoter)
		{
			// Conditional is switched on only around each detail call and back off right after it,
			// so this object is left with Conditional false whichever attempt returns.
			base.Conditional = true;
			int intReturn = ReadDuplicate_LastFirstStreet_Detail(sqlconn, sqlvoter);
			base.Conditional = false;
			// The first attempt uses sqlvoter's values as they stand, and a hit ends the search.
			if (intReturn == 0) return 0;

			// The second attempt conforms the home street on sqlvoter itself, so the caller's
			// object keeps the changed street after this method returns.
			sqlvoter.sqladdressHome.Conform_Street();

			base.Conditional = true;
			intReturn = ReadDuplicate_LastFirstStreet_Detail(sqlconn, sqlvoter);
			base.Conditional = false;
			if (intReturn == 0) return 0;

			// The third attempt also conforms the first name and keeps the street conformed from
			// the second try. A record that matches only after both changes is found here and at
			// no earlier attempt.
			sqlvoter.Conform_Name_First();
			base.Conditional = true;
			intReturn = ReadDuplicate_LastFirstStreet_Detail(sqlconn, sqlvoter);
			base.Conditional = false;
			if (intReturn == 0) return 0;
			// Returns 1 when none of the three queries found a row.
			return 1;
		}
		/// <summary>
		/// This function searches for a duplicate voter record as defined by <paramref name="sqlvoter"/>. If one is found, function will return 0.
		/// </summary>
		/// <param name="sqlconn"></param>
		/// <param name="sqlvoter"></param>
		/// <returns>status value</returns>
		public int ReadDuplicate_LastFirstStreet_Detail(
			ExtCore_SqlConn sqlconn,
			TrlCore_SqlTable_Voter sqlvoter)
		{
			// Uses the same clause as the middle-name variant but without MiddleName, so voters
			// who differ only in middle name count as duplicates here.
			base.AltWhere(LastName, "=", sqlvoter.LastName.Text);
			base.AltWhereAnd(FirstName, "=", sqlvoter.FirstName.Text);
			base.AltWhereAnd(sqladdressHome.Street, "=", sqlvoter.sqladdressHome.Street.Text);
			base.AltWhereAnd(sqladdressHome.Street2, "=", sqlvoter.sqladdressHome.Street2.Text);
			base.AltWhereAnd(ContactId, "<>", sqlvoter.ContactId.Data);
			base.WhereAndNull(DeleteDate);

			return base.SqlReadConditional(sqlconn);
		}
		/// <summary>
		///  This function searches for a duplicate voter record as defined by <paramref name="sqlvoter"/>. If one is found, function will return 0.
		/// </summary>
		/// <param name="sqlconn"></param>
		/// <param name="sqlvoter"></param>
		/// <returns>status value</returns>
		public int ReadDuplicate_User1(
			ExtCore_SqlConn sqlconn,
			TrlCore_SqlTable_Voter sqlvoter)
		{
			// Duplicates here are decided by User001 alone. As in the name-based reads, the
			// voter's own ContactId is excluded and the DeleteDate null test is added.
			base.AltWhere(User001, "=", sqlvoter.User001.Text);
			base.AltWhereAnd(ContactId, "<>", sqlvoter.ContactId.Data);
			base.WhereAndNull(DeleteDate);
			return base.SqlReadConditional(sqlconn);
		}
		/// <summary>
		///  This function searches for a matching voter record as defined by <paramref name="contactmatch"/>. If one is found, function will return 0.
		/// </summary>
		/// <param name="sqlconn"></param>
		/// <param name="contactmatch"></param>
		/// <returns>status value</returns>
		public int ReadMatch(
			ExtCore_SqlConn sqlconn,
			TrlCore_ContactMatch contactmatch)
		{
			// After TrimAll, empty email and name fields are set to null, so later tests treat
			// blank and missing the same way. Only null counts as "not given".
			contactmatch.TrimAll();
			if (contactmatch.EmailAddress == "") contactmatch.EmailAddress = null;
			if (contactmatch.LastName == "") contactmatch.LastName = null;
			if (contactmatch.FirstName == "") contactmatch.FirstName = null;
			if (contactmatch.MiddleName == "") contactmatch.MiddleName = null;
			// Without an email address no query runs and the method reports no match, whatever
			// names are given.
			if (contactmatch.EmailAddress != null)
			{
				// Builds "EmailAddress = value OR AltEmailAddress = value", so an address stored
				// in either column matches.
				string str = ExtCore_SqlTable.StringFromRelation(context, EmailAddress, "=", contactmatch.EmailAddress);
				str = ExtCore_SqlTable.StringFromRelationOr(context, str, AltEmailAddress, "=", contactmatch.EmailAddress, true);
				base.Where(str);
				// Counts the matching rows before reading anything; a count of zero returns 1.
				int intReturn = base.GetCount(sqlconn);
				if (intReturn == 0) return 1; // no match
				// With no names to compare, only a single email hit is accepted. A count of 2 or
				// more returns 1, and a count of 1 is read through SqlReadConditional.
				if (contactmatch.LastName == null && contactmatch.FirstName == null)
				{
					if (intReturn > 1) return 1;
					return base.SqlReadConditional(sqlconn);
				}
				else
				{
					// With a name given, up to two email hits are loaded and checked in turn;
					// three or more return 1 without loading.
					if (intReturn > 2) return 1;
					// SqlLoad fills dtable with the one or two matched rows, which the loop below
					// walks.
					base.SqlLoad(sqlconn, true);
					int intRow;
					for (intRow = 0; intRow < dtable.Rows.Count; intRow++)
					{
						// GetData moves row intRow into the column fields, so after a break the
						// matching row's values stay loaded on this object.
						base.GetData(intRow);
						// A name that is null is skipped, and a given name is compared with C#
						// string equality, which is exact and case-sensitive. For example,
						// LastName "Smith" with FirstName null matches the first loaded row whose
						// LastName is exactly "Smith".
						if ((contactmatch.LastName == null || LastName.Text == contactmatch.LastName) &&
							(contactmatch.FirstName == null || FirstName.Text == contactmatch.FirstName)) break;
					}
					// The loop runs off the end only when no loaded row matched; otherwise 0 is
					// returned with that row current.
					if (intRow == dtable.Rows.Count) return 1; // no match
					return 0;
				}
			}
			else
			{
				return 1;
			}
		}
		/// <summary>
		/// Get the card in the context global cache for <paramref name="sqlvoter"/>
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sqlvoter"></param>
		/// <returns></returns>
		public static TrlCore_SqlTable_Voter Reference(
			TrlCore_Context context,
			TrlCore_SqlTable_Voter sqlvoter)
		{
			// The cast throws InvalidCastException if the cached object is of another type; a null
			// result passes through as null.
			return (TrlCore_SqlTable_Voter)GetReference_Static(context, sqlvoter);
		}
		public override void RegisterTableNameAliases()
		{
			// Each alias ties a TrlCore_TableIds role to a "Voter/..." name, so that the same table can
			// appear more than once in a query under different roles.
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Any, "Voter/Any");
            RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Appointment, "Voter/Appointment");
            RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Assign, "Voter/Assign");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Attendee, "Voter/Attendee");
            RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Author, "Voter/Author");
            RegisterTableNameAlias((int)TrlCore_TableIds.Voter_CampaignManager, "Voter/CampaignManager");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Candidate, "Voter/Candidate");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_CanvassedBy, "Voter/CanvassedBy");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Canvassee, "Voter/Canvassee");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Client, "Voter/Client");
            RegisterTableNameAlias((int)TrlCore_TableIds.Voter_CommitteeDerivation, "Voter/CommitteeDerivation");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Creator, "Voter/Creator");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_GuestOf, "Voter/GuestOf");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_HouseholdDerivation, "Voter/HouseholdDerivation");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Interviewer, "Voter/Interviewer");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Join1, "Voter/Join1");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Join2, "Voter/Join2");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_JoinFromDemo, "Voter/JoinFromDemo");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_JoinFromDemoParticipant, "Voter/JoinFromDemoParticipant");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Lobbist, "Voter/Lobbist");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Match, "Voter/Match");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Memorial, "Voter/Memorial");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Notify, "Voter/Notify");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Notion, "Voter/Notion");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Object, "Voter/Object");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Owner, "Voter/Owner");
            RegisterTableNameAlias((int)TrlCore_TableIds.Voter_PledgeHeader, "Voter/PledgeHeader");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Primary, "Voter/Primary");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Purchaser, "Voter/Purchaser");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Secondary, "Voter/Secondary");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Subject, "Voter/Subject");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Temp, "Voter/Temp");
			RegisterTableNameAlias((int)TrlCore_TableIds.Voter_Treasurer, "Voter/Treasurer");
		}
		/// <summary>
		/// This function renames the legacy address columns. This function 
		/// executes an ALTER TABLE...COLUMN...RENAME command for each column.
		/// </summary>
		/// <param name="sqlconn"></param>
		public void RenameColumns_Legacy_Address(
			ExtCore_SqlConn sqlconn)
		{
			// Each call renames one column, so a new legacy address column needs its own call in
			// this list.
			RenameColumn_Legacy(sqlconn, Legacy_BlockNumber);
			RenameColumn_Legacy(sqlconn, Legacy_BusCD);
			RenameColumn_Legacy(sqlconn, Legacy_BusCity);
			RenameColumn_Legacy(sqlconn, Legacy_BusCounty);
			RenameColumn_Legacy(sqlconn, Legacy_BusNationId);
			RenameColumn_Legacy(sqlconn, Legacy_BusState);
			RenameColumn_Legacy(sqlconn, Legacy_BusStreet);
			RenameColumn_Legacy(sqlconn, Legacy_BusStreet2);
			RenameColumn_Legacy(sqlconn, Legacy_BusStreet3);
			RenameColumn_Legacy(sqlconn, Legacy_BusZipCode);
			RenameColumn_Legacy(sqlconn, Legacy_BypassAddressConform);
			RenameColumn_Legacy(sqlconn, Legacy_CarrierRoute);
			RenameColumn_Legacy(sqlconn, Legacy_CD);
			RenameColumn_Legacy(sqlconn, Legacy_City);
			RenameColumn_Legacy(sqlconn, Legacy_CityCouncilDistrict);
			RenameColumn_Legacy(sqlconn, Legacy_Commissioner_PoliceJuryDistr);
			RenameColumn_Legacy(sqlconn, Legacy_County);
			RenameColumn_Legacy(sqlconn, Legacy_DeliveryPoint);
			RenameColumn_Legacy(sqlconn, Legacy_FIPS);
			RenameColumn_Legacy(sqlconn, Legacy_HospitalDistrict);
			RenameColumn_Legacy(sqlconn, Legacy_IsStreetOdd);
			RenameColumn_Legacy(sqlconn, Legacy_Judicial_AppealsCourtDistr);
			RenameColumn_Legacy(sqlconn, Legacy_Judicial_DistrictCourtDistr);
			RenameColumn_Legacy(sqlconn, Legacy_Judicial_JusticeofPeaceDistr);
			RenameColumn_Legacy(sqlconn, Legacy_Judicial_SupremeCourtDistr);
			RenameColumn_Legacy(sqlconn, Legacy_LD);
			RenameColumn_Legacy(sqlconn, Legacy_MailCarrierRoute);
			RenameColumn_Legacy(sqlconn, Legacy_MailCD);
			RenameColumn_Legacy(sqlconn, Legacy_MailCity);
			RenameColumn_Legacy(sqlconn, Legacy_MailCOA);
			RenameColumn_Legacy(sqlconn, Legacy_MailCounty);
			RenameColumn_Legacy(sqlconn, Legacy_MailDeliveryPoint);
			RenameColumn_Legacy(sqlconn, Legacy_MailDSF);
			RenameColumn_Legacy(sqlconn, Legacy_MailLOO);
			RenameColumn_Legacy(sqlconn, Legacy_MailLOT);
			RenameColumn_Legacy(sqlconn, Legacy_MailNation);
			RenameColumn_Legacy(sqlconn, Legacy_MailState);
			RenameColumn_Legacy(sqlconn, Legacy_MailStreet);
			RenameColumn_Legacy(sqlconn, Legacy_MailStreet2);
			RenameColumn_Legacy(sqlconn, Legacy_MailStreet3);
			RenameColumn_Legacy(sqlconn, Legacy_MailTag);
			RenameColumn_Legacy(sqlconn, Legacy_MailZip4);
			RenameColumn_Legacy(sqlconn, Legacy_MailZipCode);
			RenameColumn_Legacy(sqlconn, Legacy_McdName);
			RenameColumn_Legacy(sqlconn, Legacy_NationCode);
			RenameColumn_Legacy(sqlconn, Legacy_NationId);
			RenameColumn_Legacy(sqlconn, Legacy_OldCity);
			RenameColumn_Legacy(sqlconn, Legacy_OldState);
			RenameColumn_Legacy(sqlconn, Legacy_OldStreet);
			RenameColumn_Legacy(sqlconn, Legacy_OldStreet2);
			RenameColumn_Legacy(sqlconn, Legacy_OldStreet3);
			RenameColumn_Legacy(sqlconn, Legacy_OldZipCode);
			RenameColumn_Legacy(sqlconn, Legacy_ParkDistrict);
			RenameColumn_Legacy(sqlconn, Legacy_PrecinctCode);
			RenameColumn_Legacy(sqlconn, Legacy_PrecinctName);
			RenameColumn_Legacy(sqlconn, Legacy_PublicServiceComm);
			RenameColumn_Legacy(sqlconn, Legacy_SchoolDistrict);
			RenameColumn_Legacy(sqlconn, Legacy_SchoolSub_BoardDistrict);
			RenameColumn_Legacy(sqlconn, Legacy_SD);
			RenameColumn_Legacy(sqlconn, Legacy_SoilWaterDistrict);
			RenameColumn_Legacy(sqlconn, Legacy_State);
			RenameColumn_Legacy(sqlconn, Legacy_StateBoard_BESE);
			RenameColumn_Legacy(sqlconn, Legacy_StateMcdCode);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailCarrierRoute);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailCity);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailDeliveryPoint);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailState);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailStreet);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailStreet2);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailStreet3);
			RenameColumn_Legacy(sqlconn, Legacy_StoredMailZipCode);
			RenameColumn_Legacy(sqlconn, Legacy_Street);
			RenameColumn_Legacy(sqlconn, Legacy_Street2);
			RenameColumn_Legacy(sqlconn, Legacy_Street3);
			RenameColumn_Legacy(sqlconn, Legacy_StreetFraction);
			RenameColumn_Legacy(sqlconn, Legacy_StreetName);
			RenameColumn_Legacy(sqlconn, Legacy_StreetNumber);
			RenameColumn_Legacy(sqlconn, Legacy_VoterCounty);
			RenameColumn_Legacy(sqlconn, Legacy_VoterDistrict);
			RenameColumn_Legacy(sqlconn, Legacy_VoterState);
			RenameColumn_Legacy(sqlconn, Legacy_VoterWardCode);
			RenameColumn_Legacy(sqlconn, Legacy_ZipCode);
		}
		/// <summary>
		/// This function renames the retired user columns. This function issues
		/// an ALTER TABLE...COLUMN...RENAME command for each column.
		/// </summary>
		/// <param name="sqlconn"></param>
		public void RenameColumns_Retired_User(
			ExtCore_SqlConn sqlconn)
		{
			// Makes one RenameColumn_Retired call per retired user column, in the same pattern as
			// the legacy address renames.
			RenameColumn_Retired(sqlconn, Retired_AddressPreviousId);
			RenameColumn_Retired(sqlconn, Retired_AllowAccessBrowser);
			RenameColumn_Retired(sqlconn, Retired_AllowAccessPolling);
			RenameColumn_Retired(sqlconn, Retired_AllowAccessWindows);
			RenameColumn_Retired(sqlconn, Retired_AllowBroadcast);
			RenameColumn_Retired(sqlconn, Retired_AllowCustomization_Ethnicity);
			RenameColumn_Retired(sqlconn, Retired_AllowCustomization_Group);
			RenameColumn_Retired(sqlconn, Retired_AllowCustomization_Issue);
			RenameColumn_Retired(sqlconn, Retired_AllowCustomization_Party);
			RenameColumn_Retired(sqlconn, Retired_AllowCustomization_Role);
			RenameColumn_Retired(sqlconn, Retired_AllowCustomization_Support);
			RenameColumn_Retired(sqlconn, Retired_AllowCustomization_Volunteer);
			RenameColumn_Retired(sqlconn, Retired_AllowExport);
			RenameColumn_Retired(sqlconn, Retired_AllowImport);
			RenameColumn_Retired(sqlconn, Retired_AllowMassUpdate);
			RenameColumn_Retired(sqlconn, Retired_AllowRead_Contribution);
			RenameColumn_Retired(sqlconn, Retired_AllowRead_Financial);
			RenameColumn_Retired(sqlconn, Retired_AllowRead_Security);
			RenameColumn_Retired(sqlconn, Retired_AllowUpdate_Contribution);
			RenameColumn_Retired(sqlconn, Retired_AllowUpdate_Financial);
			RenameColumn_Retired(sqlconn, Retired_AllowUpdate_Security);
			RenameColumn_Retired(sqlconn, Retired_ContactTypeId);
			RenameColumn_Retired(sqlconn, Retired_ContributionCount);
			RenameColumn_Retired(sqlconn, Retired_LoadMaxRows);
			RenameColumn_Retired(sqlconn, Retired_LoadPollThreshold);
			RenameColumn_Retired(sqlconn, Retired_LogonPassword);
			RenameColumn_Retired(sqlconn, Retired_LogonUserId);
			RenameColumn_Retired(sqlconn, Retired_ManagerId);
			RenameColumn_Retired(sqlconn, Retired_PollId);
			RenameColumn_Retired(sqlconn, Retired_PollIDOld);
			RenameColumn_Retired(sqlconn, Retired_Pop3InboxId);
			RenameColumn_Retired(sqlconn, Retired_Pop3x);
			RenameColumn_Retired(sqlconn, Retired_Pop3y);
			RenameColumn_Retired(sqlconn, Retired_SMTPPort);
			RenameColumn_Retired(sqlconn, Retired_SMTPUserPassword);
			RenameColumn_Retired(sqlconn, Retired_Source);
			RenameColumn_Retired(sqlconn, Retired_StateOfMind);
			RenameColumn_Retired(sqlconn, Retired_SupporterFlag);
			RenameColumn_Retired(sqlconn, Retired_SupporterId);
			RenameColumn_Retired(sqlconn, Retired_VoterRegistrationYear);
		}
		/// <summary>
		/// This function sets the where clause to select by HouseholdPoll.
		/// </summary>
		/// <param name="strWork"></param>
		public void SelectByHouseholdPoll(String strWork)
		{
			// Restricts the rows to the household passed in strWork, then adds a NOT EXISTS
			// subquery.
			Where(HouseholdId, "=", strWork);
			// The result relates this table's ContactId column name to CL042080 and is used
			// unqualified inside the subquery.
			string strContactId = ExtCore_SqlTable.StringFromRelation(context, ContactId.SqlColName, "=", "CL042080", false); // not long hand
			// The NOT EXISTS keeps only household members for whom no TB042133 row satisfies that
			// relation.
			string strSub = "(NOT EXISTS (SELECT * FROM TB042133 WHERE " + strContactId + "))";
			WhereAnd(strSub);
			// SetSqlSelect builds the statement from the clause. Unlike the other select builders,
			// this method does not return strSql.
			SetSqlSelect();
		}
		public override void SelectColumnGroup(int intSelectColumnGroup)
		{
			// Dispatches on the group code. SelectColumnGroup_1 and SelectColumnGroup_2 store
			// 130909 and 131840 in ColumnGroupSelected, and groups 3 and 4 store their own
			// numbers.
			switch (intSelectColumnGroup)
			{
				case 130909: // Name_Address
					SelectColumnGroup_1();
					return;
				case 131840: // Name_DemographicDetail
					SelectColumnGroup_2();
					return;
				case 3: // ContactId_NameDisplay_AddressVer_Geo
					SelectColumnGroup_3();
					return;
				case 4: // ContactId_Name_Social
					SelectColumnGroup_4();
					return;
			}
			// Any other code reaches this throw, so callers must pass one of the four codes above.
			throw new ExtCore_Exception(
				null,
				"C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", "SelectColumnGroup", 6340);
		}
		/// <summary>
		/// This function sets the select columns to Name_Address.
		/// </summary>
		public void SelectColumnGroup_1()
		{
			// A group can be chosen only while ColumnGroupSelected is 0. A second group on the
			// same object goes to ThrowError_ColumnGroupAlreadySelected.
			if (ColumnGroupSelected != 0)
			{
				ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc("SelectColumnGroup_1", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", 6347));
			}
			// Selects the name columns plus the default display address, without the coordinates
			// that group 3 adds.
			SelectColumn(ContactId);
			SelectColumn(LastName);
			SelectColumn(FirstName);
			SelectColumn(MiddleName);
			SelectColumn(sqladdressDefaultDisplay.Street);
			SelectColumn(sqladdressDefaultDisplay.Street2);
			SelectColumn(sqladdressDefaultDisplay.Street3);
			SelectColumn(sqladdressDefaultDisplay.City);
			SelectColumn(sqladdressDefaultDisplay.State);
			SelectColumn(sqladdressDefaultDisplay.ZipCode);
			// Stores the same code that SelectColumnGroup dispatches on, so the guard and any
			// reader of ColumnGroupSelected agree.
			ColumnGroupSelected = 130909;
		}
		/// <summary>
		/// This function sets the select columns to Name_DemographicDetail.
		/// </summary>
		public void SelectColumnGroup_2()
		{
			if (ColumnGroupSelected != 0)
			{
				ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc("SelectColumnGroup_2", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", 6367));
			}
			// Selects the name columns plus sex and both birth fields, with no address columns.
			SelectColumn(ContactId);
			SelectColumn(LastName);
			SelectColumn(FirstName);
			SelectColumn(MiddleName);
			SelectColumn(Sex);
			SelectColumn(BirthDate);
			SelectColumn(BirthYear);
			ColumnGroupSelected = 131840;
		}
		/// <summary>
		/// This function sets the select columns to ContactId_NameDisplay_AddressVer_Geo.
		/// </summary>
		public void SelectColumnGroup_3()
		{
			if (ColumnGroupSelected != 0)
			{
				ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc("SelectColumnGroup_3", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", 6383));
			}
			// Selects group 1's columns plus the Latitude and Longitude of the default display
			// address.
			SelectColumn(ContactId);
			SelectColumn(LastName);
			SelectColumn(FirstName);
			SelectColumn(MiddleName);
			SelectColumn(sqladdressDefaultDisplay.Street);
			SelectColumn(sqladdressDefaultDisplay.Street2);
			SelectColumn(sqladdressDefaultDisplay.Street3);
			SelectColumn(sqladdressDefaultDisplay.City);
			SelectColumn(sqladdressDefaultDisplay.State);
			SelectColumn(sqladdressDefaultDisplay.ZipCode);
			SelectColumn(sqladdressDefaultDisplay.Latitude);
			SelectColumn(sqladdressDefaultDisplay.Longitude);
			ColumnGroupSelected = 3;
		}
		/// <summary>
		/// This function sets the select columns to ContactId_Name_Social.
		/// </summary>
		public void SelectColumnGroup_4()
		{
			if (ColumnGroupSelected != 0)
			{
				ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc("SelectColumnGroup_4", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Voter.CS", 6405));
			}
			// Uses the home address rather than the default display address, leaves out ZipCode,
			// and adds HasVoted.
			SelectColumn(ContactId);
			SelectColumn(LastName);
			SelectColumn(FirstName);
			SelectColumn(MiddleName);
			SelectColumn(HasVoted);
			SelectColumn(sqladdressHome.Street);
			SelectColumn(sqladdressHome.Street2);
			SelectColumn(sqladdressHome.Street3);
			SelectColumn(sqladdressHome.City);
			SelectColumn(sqladdressHome.State);
			ColumnGroupSelected = 4;
		}
		/// <summary>
		/// This function sets sql select statement only for the ContactId column.
		/// </summary>
		/// <param name="sqlparm"></param>
		/// <returns>select statment</returns>
		public string SelectIdFiltered(
			ExtCore_SqlParm sqlparm)
		{
			// ContactId is matched against a parameter rather than a literal value.
			TrlCore_SqlTable_User sqluserLogon = context.global.sqluserLogon;
			Where(ContactId, "=", sqlparm);

			// The user filter is added only when this table is on the primary database and the
			// logged-on user has ApplyUserFilter set. On any other database the query is filtered
			// by ContactId alone.
			if (sqldatabase == context.global.sqldatabasePrimary && sqluserLogon.ApplyUserFilter.Data)
			{
				WhereAnd(GetUserFilter_Static(context, ContactId.SqlColName));
			}
			// SetSqlSelect fills strSql, which is returned to the caller.
			SetSqlSelect();
			return strSql;
		}
		/// <summary>
		/// This function sets the page bands for the voter load based on the <paramref name="intPageSize"/> and <paramref name="intCurrentPage"/>.
		/// </summary>
		/// <param name="intPageSize"></param>
		/// <param name="intCurrentPage"></param>
		public void SelectPagerBands(
			int intPageSize,
			int intCurrentPage)
		{
			// Turns DebugOpt off before the bands are stored.
			base.DebugOpt = false;
			// intCurrentPage counts from 1. Page size 20 and page 3 give a lower band of 40 and an
			// upper band of 61, and page 1 gives 0 and 21.
			int intLowerBand = (intCurrentPage - 1) * intPageSize;
			int intUpperBand = (intCurrentPage) * intPageSize + 1;
			// Only stores the bands on the base class; no query is run here.
			base.intLowerBand = intLowerBand;
			base.intUpperBand = intUpperBand;
		}
		/// <summary>
		/// This function generates the sql select statment for the only voters in a particular household.
		/// </summary>
		/// <param name="sqlparmHouseholdId"></param>
		/// <returns>sql select statment</returns>
		public string SelectRowsForHousehold(ExtCore_SqlParm sqlparmHouseholdId)
		{
			// Matches on the household parameter, adds the DeleteDate null test, then builds and
			// returns the statement.
			Where(HouseholdId, "=", sqlparmHouseholdId);
			WhereAndNull(DeleteDate);
			SetSqlSelect();
			return strSql;
		}
	}
}
