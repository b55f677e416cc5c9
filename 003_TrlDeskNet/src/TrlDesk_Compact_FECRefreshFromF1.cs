/*
 * Refreshes organization contacts from their latest FEC Form F1 filing. For each included voter
 * row whose organization has an FEC number, it loads the newest F1N or F1A record. From that
 * record it may replace the committee's default address, and it creates, updates or replaces the
 * treasurer relationship. ActionProcess loops over sqlvoter, resets the shared work tables for
 * each row and calls ActionProcess_Detail, which chooses among UpdateAddress, CreateTreasurer,
 * UpdateTreasurer and ReplaceTreasurer. Those helpers read the F1 values held in sqlfecfile and
 * the current treasurer held in sqlvotertreasurer and sqlvoterrelation, so they only work after
 * ActionProcess_Detail has loaded them. Each write runs in its own audit transaction, adds a log
 * row, and then copies the changed values back into sqlvoter's row through SetData.
 */
#region namespace
namespace TrlDeskNet
{
using System;
using TrlCore;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Web;
using System.Net.Http;
using System.Text.Json;
using Microsoft.VisualBasic;
#endregion namespace

/// <summary>
/// Process panel whose ActionProcess runs the refresh; the table objects are public fields shared
/// by every method here rather than passed as arguments.
/// </summary>
public class TrlDesk_Compact_FECRefreshFromF1 : TrlDesk_Panel_Process
	{
#region struct_members
/// <summary>
/// Work tables created in ActionProcess; the helper methods use them directly, so they depend on
/// ActionProcess having built them first.
/// </summary>
public TrlCore_SqlTable_Address					sqladdress					;
public TrlCore_SqlTable_FecFile					sqlfecfile					;
public TrlCore_SqlTable_Log						sqllog						;
/// <summary>
/// The driving table whose rows are walked; this class never assigns it, so it must be set before
/// ActionProcess runs. Its joined sqlorg, sqladdressDefaultDisplay and sqlvoterrelationTreasurer
/// parts supply the comparison values.
/// </summary>
public TrlCore_SqlTable_Voter						sqlvoter						;
/// <summary>
/// Holds one treasurer contact at a time: either read by the relation's object key, or filled in
/// for an insert, and then shared by the treasurer helpers.
/// </summary>
public TrlCore_SqlTable_Voter           sqlvotertreasurer           ;
public TrlCore_SqlTable_VoterAddress				sqlvoteraddress				;
public TrlCore_SqlTable_VoterRelation				sqlvoterrelation				;
#endregion struct_members
#region constructor

public TrlDesk_Compact_FECRefreshFromF1(
		TrlCore_Context							context						,
		System.Windows.Forms.Control				controlOwner
		) : base(context, controlOwner)
	{
	this.WindowId							= 52365		;
	this.WindowPreferenceVersion				= 1			;
	}
#endregion constructor
#region Action routines
public override System.Windows.Forms.DialogResult ActionProcess(
	object									sender					,
	System.EventArgs							eventargs				)
	{
	bool flgUpdated;
	int intStatus;
	int x							= 0;
	//******************************************
	// options section
	//******************************************
	sqlvoter.EnsureDataPresentOpen();
	// Columns requested between EnsureDataPresentOpen and EnsureDataPresentClose. The org columns
	// feed the FEC number filter and the license-date rule, the default address feeds the address
	// comparison, and the treasurer columns are overwritten for display after changes.
	sqlvoter.EnsureSelected(sqlvoter.ContactId);
	sqlvoter.EnsureSelected(sqlvoter.LastName);
	sqlvoter.EnsureSelected(sqlvoter.FirstName);
	sqlvoter.EnsureSelected(sqlvoter.MiddleName);
	sqlvoter.EnsureSelected(sqlvoter.MiddleName);
	sqlvoter.EnsureSelected(sqlvoter.AddressDefaultDisplayId);
	sqlvoter.EnsureSelected(sqlvoter.AddressMailingId);
	sqlvoter.EnsureSelected(sqlvoter.AddressMainHomeId);
	sqlvoter.EnsureSelected(sqlvoter.AddressMainWorkId);
	sqlvoter.EnsureSelected(sqlvoter.AddressRegistrationId);
	sqlvoter.EnsureSelected(sqlvoter.sqlorg.FECNumber);
	sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgId);
	sqlvoter.EnsureSelected(sqlvoter.sqlorg.DateLicenseStart);
	sqlvoter.EnsureSelected(sqlvoter.sqlorg.DateDatabaseEnd);
	sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street);
	sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street2);
	sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.City);
	sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.State);
	sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.ZipCode);
	sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.ContactId);
	sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.LastName);
	sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.FirstName);
	sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.MiddleName);
	sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Title);
	sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Suffix);
	// Closing the data request can be cancelled; in that case no row is processed and the panel
	// returns Cancel.
	sqlvoter.EnsureDataPresentClose();
	if (sqlvoter.EnsureDataPresentCancelled)
		return System.Windows.Forms.DialogResult.Cancel;

	//**************************************************************
	// construct tables
	//**************************************************************
	sqlfecfile						= new TrlCore_SqlTable_FecFile(context)		;
	// Only the committee and treasurer F1 fields are loaded; ActionProcess_Detail adds the OrgId
	// and ReportType filters and the FecFileId ordering when it queries.
	sqlfecfile.SelectColumn(sqlfecfile.CommitteeCity);
	sqlfecfile.SelectColumn(sqlfecfile.CommitteeEmail);
	sqlfecfile.SelectColumn(sqlfecfile.CommitteeState);
	sqlfecfile.SelectColumn(sqlfecfile.CommitteeStreet1);
	sqlfecfile.SelectColumn(sqlfecfile.CommitteeStreet2);
	sqlfecfile.SelectColumn(sqlfecfile.CommitteeURL);
	sqlfecfile.SelectColumn(sqlfecfile.CommitteeZipCode);
	sqlfecfile.SelectColumn(sqlfecfile.ReportType);
	sqlfecfile.SelectColumn(sqlfecfile.SoftwareId);
	sqlfecfile.SelectColumn(sqlfecfile.SoftwareVersion);
	sqlfecfile.SelectColumn(sqlfecfile.SubmissionDate);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerCity);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerFirstName);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerLastName);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerMiddleName);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerPhone);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerPrefix);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerState);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerStreet1);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerStreet2);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerSuffix);
	sqlfecfile.SelectColumn(sqlfecfile.TreasurerZipCode);
	//
	sqlvoterrelation				= new TrlCore_SqlTable_VoterRelation(context)	;
	// VoterRelationKey and ReciprocalVoterRelationKey let ReplaceTreasurer update both directions
	// of a relation pair.
	sqlvoterrelation.SelectColumn(sqlvoterrelation.DateCreated);
	sqlvoterrelation.SelectColumn(sqlvoterrelation.ObjectVoterKey);
	sqlvoterrelation.SelectColumn(sqlvoterrelation.ReciprocalVoterRelationKey);
	sqlvoterrelation.SelectColumn(sqlvoterrelation.RelationKey);
	sqlvoterrelation.SelectColumn(sqlvoterrelation.SubjectVoterKey);
	sqlvoterrelation.SelectColumn(sqlvoterrelation.VoterRelationKey);
	//
	sqlvotertreasurer				= new TrlCore_SqlTable_Voter(context)		;
	// All three phone columns and both email columns are selected because UpdateTreasurer checks
	// each slot before choosing where to write. UpdateContactId and UpdateDate are stamped there
	// too.
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.ContactId);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.ContributorTypeId);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.CreateContactId);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.UpdateContactId);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.LastName);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.FirstName);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.MiddleName);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.Title);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.Suffix);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.CreateDate);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.UpdateDate);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.EmailAddress);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.AltEmailAddress);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.PhoneHome);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.PhoneBus);
	sqlvotertreasurer.SelectColumn(sqlvotertreasurer.PhoneCell);
	//

	sqladdress						= new TrlCore_SqlTable_Address(context)		;
	// ZipCode5 and NationCode are selected because UpdateAddress fills them before inserting.
	sqladdress.SelectColumn(sqladdress.AddressId);
	sqladdress.SelectColumn(sqladdress.AddressTypeId);
	sqladdress.SelectColumn(sqladdress.Street);
	sqladdress.SelectColumn(sqladdress.Street2);
	sqladdress.SelectColumn(sqladdress.City);
	sqladdress.SelectColumn(sqladdress.State);
	sqladdress.SelectColumn(sqladdress.ZipCode);
	sqladdress.SelectColumn(sqladdress.ZipCode5);
	sqladdress.SelectColumn(sqladdress.NationCode);
	//
	sqlvoteraddress					= new TrlCore_SqlTable_VoterAddress(context);
	// ContactAddressId is the key UpdateAddress passes to SqlUpdate; the flag columns are the
	// roles it clears or sets.
	sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_DefaultDisplay);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Former);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Mailing);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainHome);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainWork);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherHome);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherWork);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Registration);
	//
	sqllog							= new TrlCore_SqlTable_Log(context)			;
	sqllog.SelectAll();
	//
	ProgressBar_Overall.Maximum		= sqlvoter.dtable.Rows.Count				;
	//
	try
		{
		// Progress Maximum is the full row count, and PerformStep runs only for rows that read
		// without error and before the RowIncluded check.
		for	(	int intIndex = 0				;
				intIndex < sqlvoter.dtable.Rows.Count	;
				intIndex++
				)
			{
			// A nonzero status from GetData skips the row entirely: no cancel check, no progress
			// step and no label update.
			intStatus					= sqlvoter.GetData(intIndex)				;
			if (intStatus != 0) continue; // error

			// Cancel is checked once per row. Breaking here reaches the Cancel return after the
			// loop, so the completion message is not shown.
			if (base.CancelFlag)
				break;
			//
			ProgressBar_Overall.PerformStep();
			// Excluded rows are skipped only after their progress step, so the bar still advances
			// for them.
			if (!sqlvoter.RowIncluded) continue;
			//
			Label_Overall.Text			= "Refreshing " + context.global.VoterTitlePlural.ToLower() + " -- "
											+ intIndex.ToString() + " " + context.global.VoterTitlePlural + " processed, "
											+ x.ToString() + " updates occurred";
			//******************************************
			// filter last -- is campaign committee that we are making replacements for
			//******************************************
			if (sqlvoter.sqlorg.FECNumber.Text == "") continue;

			// Rows whose organization has no FEC number were skipped just above. Every work table
			// is reset before each row so that filters, loaded rows and field values from the
			// previous voter do not carry into ActionProcess_Detail.
			sqlfecfile.SqlInitialize();
			sqlvoterrelation.SqlInitialize();
			sqlvotertreasurer.SqlInitialize();
			sqladdress.SqlInitialize();
			sqlvoteraddress.SqlInitialize();
			sqllog.SqlInitialize();
			// True when any address or treasurer write happened. x counts such rows; for example,
			// 120 rows with 7 changed organizations gives the message "7 ... updated".
			flgUpdated					= ActionProcess_Detail();
			if (flgUpdated)
				{
				x						= x + 1;
				// Writes sqlvoter's refreshed values back through SetData once more; each helper
				// has already called SetData after its own change.
				sqlvoter.SetData();
				}
			}
		}
	finally
		{
		}
	//
	if (base.CancelFlag)
		return System.Windows.Forms.DialogResult.Cancel;

	//
	string strMessage = "Refresh operation complete, " + x.ToString() + " " + context.@global.VoterTitlePlural.ToLower() + " updated";
	// Reached only when the loop finished without cancellation; it reports the number of rows
	// counted in x.
	ExtCore.ExtCore_Util.DisplayResult(context, this, strMessage);
	return System.Windows.Forms.DialogResult.OK;
	}
//******************************************
// action details
//******************************************
public bool ActionProcess_Detail()
	{
	bool flgbool							;
	bool flgUpdateOccurred				= false					;
	int intKnownTreasurerVoterId			;
	string strWhere							;
	// A single timestamp for the 90-day address rule below.
	DateTime dtmNow							= DateTime.Now			;
	//******************************************
	// go get FEC F1 report for treasurer information
	//******************************************
	sqlfecfile.AltWhere(
					sqlfecfile.OrgId			,
					"="					,
					sqlvoter.sqlorg.OrgId.Data		)	;
	// F1N and F1A are combined with OR and then ANDed onto the OrgId condition. Descending
	// FecFileId with strTop "1" selects the newest such filing for the organization.
	strWhere						= ExtCore_SqlTable.StringFromRelation(context, sqlfecfile.ReportType, "=", "F1N", true);
	strWhere						= ExtCore_SqlTable.StringFromRelationOr(context, strWhere, sqlfecfile.ReportType, "=", "F1A", true);
	sqlfecfile.WhereAnd(strWhere)								;
	sqlfecfile.SetOrder(
							sqlfecfile.FecFileId		,
							(int)ExtCore_Enum_SortOrder.Desc)	;
	sqlfecfile.strTop				= "1"					;
	sqlfecfile.SqlLoad()									;
	// With no matching F1 filing, nothing is changed for this row and false is returned before any
	// address or treasurer logic runs.
	if (sqlfecfile.dtable.Rows.Count != 1) return flgUpdateOccurred;
	//
	sqlfecfile.GetData(0)									;
	//******************************************
	// determine whether to update address
	//******************************************
	flgbool							= false					;
	// The address may be refreshed when the license start date is null, or when today is more than
	// 90 days past DateDatabaseEnd. For example, an end date 100 days ago allows it, while 30 days
	// ago does not. When the license start is set, the end date is read directly.
	if (sqlvoter.sqlorg.DateLicenseStart.NullValue)	flgbool = true;
	else
		if (dtmNow > sqlvoter.sqlorg.DateDatabaseEnd.Data.AddDays(90))
			flgbool					= true					;
	// The address is replaced only when the rule above allows it and at least one of the five
	// parts differs, compared case-insensitively. "Main St" and "MAIN ST" count as equal, but a
	// changed zip code alone triggers UpdateAddress.
	if (flgbool)
		if (	string.Compare(sqlvoter.sqladdressDefaultDisplay.Street.Text, sqlfecfile.CommitteeStreet1.Text, true) != 0
			||	string.Compare(sqlvoter.sqladdressDefaultDisplay.Street2.Text, sqlfecfile.CommitteeStreet2.Text, true) != 0
			||	string.Compare(sqlvoter.sqladdressDefaultDisplay.City.Text, sqlfecfile.CommitteeCity.Text, true) != 0
			||	string.Compare(sqlvoter.sqladdressDefaultDisplay.State.Text, sqlfecfile.CommitteeState.Text, true) != 0
			||	string.Compare(sqlvoter.sqladdressDefaultDisplay.ZipCode.Text, sqlfecfile.CommitteeZipCode.Text, true) != 0
			)
			{
			UpdateAddress();
			flgUpdateOccurred		= true;
			}
	//******************************************
	// update treasurer voter
	//******************************************
	intKnownTreasurerVoterId		= GetKnownTreasurerId();
	// Loads the relations in which this organization is the subject with relation
	// Treasurer_Organization, which means its current treasurer links.
	sqlvoterrelation.AltWhere(
					sqlvoterrelation.SubjectVoterKey	,
					"="					,
					sqlvoter.ContactId.Data			)	;
	sqlvoterrelation.AltWhereAnd(
					sqlvoterrelation.RelationKey	,
					"="					,
					(int)TrlCore_Enum_Relation.Treasurer_Organization)	;
	sqlvoterrelation.SqlLoad()									;
	// More than one current treasurer link aborts the whole run with an exception naming the row.
	if (sqlvoterrelation.dtable.Rows.Count > 1)
		throw new ExtCore_Exception("extra relation records for voter record \"" + sqlvoter.FirstName.Text + "\"");
	//
	sqlvoterrelation.GetData(0)							;
	// No treasurer linked yet: CreateTreasurer either links the known contact or inserts a new
	// one.
	if (sqlvoterrelation.dtable.Rows.Count == 0)
		{
		CreateTreasurer(intKnownTreasurerVoterId);
		flgUpdateOccurred		= true;
		}
	else
		if (intKnownTreasurerVoterId == 0)
			{
			// With no known id, the linked treasurer is read and compared with the F1 names. If
			// the last or first name matches, or both differ but the middle names match, the
			// existing contact is updated in place. Only when last, first and middle names all
			// differ is the old treasurer retired and a new contact inserted. For example, the
			// same last name with a different first name still goes to UpdateTreasurer.
			sqlvotertreasurer.SqlRead(sqlvoterrelation.ObjectVoterKey.Data)	;
			if (	!(	string.Compare(sqlvotertreasurer.LastName.Text, sqlfecfile.TreasurerLastName.Text, true) != 0
				&&	string.Compare(sqlvotertreasurer.FirstName.Text, sqlfecfile.TreasurerFirstName.Text, true) != 0
				)	)
				UpdateTreasurer(ref flgUpdateOccurred);
			else
				if (string.Compare(sqlvotertreasurer.MiddleName.Text, sqlfecfile.TreasurerMiddleName.Text, true) == 0)
				UpdateTreasurer(ref flgUpdateOccurred)		;
			else
				if (	string.Compare(sqlvotertreasurer.LastName.Text, sqlfecfile.TreasurerLastName.Text, true) == 0
					&&	string.Compare(sqlvotertreasurer.FirstName.Text, sqlfecfile.TreasurerFirstName.Text, true) == 0
					)
					UpdateTreasurer(ref flgUpdateOccurred);
			else	{
					// All three names differ, so the linked treasurer is retired; with a known id
					// of 0, ReplaceTreasurer inserts a fresh contact from the F1.
					ReplaceTreasurer(intKnownTreasurerVoterId)	;
					flgUpdateOccurred	= true					;
					}
			}
	else
		if (intKnownTreasurerVoterId == sqlvoterrelation.ObjectVoterKey.Data)
			{
			}
	else	{
			// The known id differs from the linked contact, so the old treasurer is read first;
			// ReplaceTreasurer logs that name before linking the known contact. When the known id
			// already equals the linked contact, nothing is written.
			sqlvotertreasurer.SqlRead(sqlvoterrelation.ObjectVoterKey.Data)	;
			ReplaceTreasurer(intKnownTreasurerVoterId)			;
			flgUpdateOccurred		= true						;
			}
	//
	return flgUpdateOccurred;
	}
//
public void CreateTreasurer(int intKnownTreasurerVoterId)
	{
	// Runs after ActionProcess_Detail found no treasurer relation. The insert, the relationship
	// pair and the log row all share the audit transaction opened on sqlconn and committed at the
	// end.
	DateTime dtmNow						= DateTime.Now			;
	ExtCore_SqlConn sqlconn				= null					;
	//
	sqlvotertreasurer.BeginAuditTran(
					ref sqlconn				,
					sqlvotertreasurer.TableId			,
					0					,
					"FEC processing -- assign treasurer for "								+ sqlvoter.FirstName.Text)	;
	// A known id links an existing contact instead of inserting one; the read uses the
	// transaction's connection.
	if (intKnownTreasurerVoterId != 0)
		{
		// verify that last names match -- even though this was our lookup criteria
		sqlvotertreasurer.SqlRead(sqlconn, intKnownTreasurerVoterId);
		// A last-name mismatch throws before CommitAuditTran is reached, so no relation or log row
		// is committed.
		if (string.Compare(sqlvotertreasurer.LastName.Text, sqlfecfile.TreasurerLastName.Text, true) != 0)
			throw new ExtCore_Exception();
		}
	else
	{
	// The new contact is an individual whose names, prefix, suffix, normalized phone and committee
	// email come from the F1. The ContactId passed to CreateRelationship below comes from this
	// insert or from the SqlRead above.
	sqlvotertreasurer.SqlInitialize()						;
	sqlvotertreasurer.ContributorTypeId.Data = (int)TrlCore_Enum_ContributorType.Individual;
	sqlvotertreasurer.CreateContactId.Data	= context.global.LogonUserIdFromVoterTable;
	sqlvotertreasurer.CreateDate.Data		= dtmNow				;
	sqlvotertreasurer.LastName.Text			= sqlfecfile.TreasurerLastName.Text;
	sqlvotertreasurer.FirstName.Text		= sqlfecfile.TreasurerFirstName.Text;
	sqlvotertreasurer.MiddleName.Text		= sqlfecfile.TreasurerMiddleName.Text;
	sqlvotertreasurer.Title.Text			= sqlfecfile.TreasurerPrefix.Text;
	sqlvotertreasurer.Suffix.Text			= sqlfecfile.TreasurerSuffix.Text;
	// The F1 phone is converted to stored format before it goes into PhoneHome, the same format
	// UpdateTreasurer compares against.
	string strPhoneFormatted				= ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlfecfile.TreasurerPhone.Text);
	sqlvotertreasurer.PhoneHome.Text		= strPhoneFormatted;
	sqlvotertreasurer.EmailAddress.Text		= sqlfecfile.CommitteeEmail.Text;
	sqlvotertreasurer.SqlInsert(sqlconn)					;
	}
	//******************************************
	// update relation records
	//******************************************
	TrlCore_SqlTable_VoterRelation.CreateRelationship(
					context					,
					sqlconn					,
					dtmNow					,
					(int)sqlvoter.ContactId.Data		,
					(int)sqlvotertreasurer.ContactId.Data	,
					(int)TrlCore_Enum_Relation.Treasurer_Organization			,
					(int)TrlCore_Enum_Relation.Organization_Treasurer				)	;
	//******************************************
	// update log
	//******************************************
	sqllog.SqlInitialize()									;
	// The log row is owned by the organization's voter row (OwnerType Voter, OwnerId of sqlvoter),
	// not by the treasurer contact.
	sqllog.CreateId.Data					= context.global.LogonUserIdFromVoterTable;
	sqllog.OwnerType.Data				= (int)TrlCore_TableClassIds.Voter;
	sqllog.OwnerId.Data					= sqlvoter.ContactId.Data;
	sqllog.DateTimeCreated.Data			= dtmNow				;
	sqllog.LogTypeId.Data				= 1						;
	sqllog.Content.Text					= "FEC processing - Treasurer assigned";
	sqllog.SqlInsert(sqlconn)								;
	//
	sqlvotertreasurer.CommitAuditTran(ref sqlconn)					;
	//******************************************
	// update displayed data
	//******************************************
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.ContactId.Data	= sqlvotertreasurer.ContactId.Data;
	// Copies the new treasurer into sqlvoter's joined treasurer fields, so the row passed to
	// SetData matches without reloading.
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Title.Text = sqlvotertreasurer.Title.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.LastName.Text	= sqlvotertreasurer.LastName.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.FirstName.Text	= sqlvotertreasurer.FirstName.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.MiddleName.Text	= sqlvotertreasurer.MiddleName.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Suffix.Text = sqlvotertreasurer.Suffix.Text;
	sqlvoter.SetData()									;
	}
//
public int GetKnownTreasurerId()
	{
	//******************************************
	// known treasurers
	//******************************************
	if (	String.Compare(sqlfecfile.TreasurerLastName.Text, "Samplewood"	, true) == 0
		&&	String.Compare(sqlfecfile.TreasurerFirstName.Text, "Alice"	, true) == 0
		)
		return 32279						;
	else
	if (	String.Compare(sqlfecfile.TreasurerLastName.Text, "Exampleton"	, true) == 0
		&&	String.Compare(sqlfecfile.TreasurerFirstName.Text, "Bruno"	, true) == 0
		)
		return 42307						;
	else
	if (	String.Compare(sqlfecfile.TreasurerLastName.Text, "Placeford"	, true) == 0
		&&	String.Compare(sqlfecfile.TreasurerFirstName.Text, "Carl"		, true) == 0
		)
		return 1802							;
	else
	if (	String.Compare(sqlfecfile.TreasurerLastName.Text, "Placeford"	, true) == 0
		&&	String.Compare(sqlfecfile.TreasurerFirstName.Text, "Carlos"	, true) == 0
		)
		return 1802							;
	else
	if (	String.Compare(sqlfecfile.TreasurerLastName.Text, "Demoster"	, true) == 0
		&&	String.Compare(sqlfecfile.TreasurerFirstName.Text, "Dana"		, true) == 0
		)
		return 82808						;
	//
	else
		return 0							;
	}
#endregion Action routines
#region helper routines
protected override void PrepareControls(
	ExtDesk_Panel							panel					,
	ExtDesk_Layout							layout					)
	{
	// Confirmation text is shown before processing; the single overall progress bar is enabled at
	// the end, with the phase bar turned off.
	this.Text								= "Refresh " + context.global.VoterTitle + " From Most Recent FEC F1";
	//*************************************
	// open layout
	//*************************************
	layout.OpenSection()										;
	layout.OpenColumn()											;
	//
	ExtDesk_RichTextBox richtextbox			= layout.CreateRichTextBox(380, 80, true);
	richtextbox.SetFontBold()								;
	richtextbox.Text						= context.global.VoterTitle + " information will be refreshed based upon the most recently filed FEC form F1.  ";
	richtextbox.Text						+= "Do you wish to proceed?";
	//*************************************
	// close layout
	//*************************************
	layout.CloseColumn()										;
	layout.CloseSection()										;
	//
	base.IncludeProgressBar					= true					;
	base.IncludePhaseProgressBar			= false					;
	base.ProgressBarWidth					= 360					;
	}
//
public void ReplaceTreasurer(int intKnownTreasurerVoterId)
	{
	// Requires sqlvotertreasurer to hold the outgoing treasurer and sqlvoterrelation to hold its
	// current relation row, both loaded by ActionProcess_Detail. The retirement log reads that
	// name before the treasurer fields are overwritten.
	ExtCore_SqlConn sqlconn					= null					;
	DateTime dtmNow							= DateTime.Now			;
	//
	sqlvotertreasurer.BeginAuditTran(
					ref sqlconn				,
					sqlvotertreasurer.TableId			,
					0					,
					"FEC processing -- assign new treasurer for " + sqlvoter.FirstName.Text)	;
	//
	sqllog.SqlInitialize()									;
	sqllog.CreateId.Data					= context.global.LogonUserIdFromVoterTable;
	sqllog.OwnerType.Data				= (int)TrlCore_TableClassIds.Voter;
	sqllog.OwnerId.Data					= sqlvoter.ContactId.Data;
	sqllog.DateTimeCreated.Data			= dtmNow				;
	sqllog.LogTypeId.Data				= 1						;
	sqllog.Content.Text					= "FEC processing - Treasurer retired = " + sqlvotertreasurer.GetFullName();
	sqllog.SqlInsert(sqlconn)								;
	// update relationship record
	sqlvoterrelation.RelationKey.Data		= (int)TrlCore_Enum_Relation.FormerTreasurer;
	// The relation row and its reciprocal are both switched to FormerTreasurer rather than
	// deleted. After the SqlRead, sqlvoterrelation holds the reciprocal row, which is the one
	// updated next.
	sqlvoterrelation.SqlUpdate(sqlconn, sqlvoterrelation.VoterRelationKey.Data);
	sqlvoterrelation.SqlRead(sqlconn, sqlvoterrelation.ReciprocalVoterRelationKey.Data);
	sqlvoterrelation.RelationKey.Data		= (int)TrlCore_Enum_Relation.FormerTreasurer;
	sqlvoterrelation.SqlUpdate(sqlconn, sqlvoterrelation.VoterRelationKey.Data);
	//
	if (intKnownTreasurerVoterId == 0)
		{
		// Without a known id, a new individual contact is built from the F1 fields, as in
		// CreateTreasurer.
		sqlvotertreasurer.SqlInitialize()					;
		sqlvotertreasurer.ContributorTypeId.Data = (int)TrlCore_Enum_ContributorType.Individual;
		sqlvotertreasurer.CreateContactId.Data	= context.global.LogonUserIdFromVoterTable;
		sqlvotertreasurer.CreateDate.Data		= dtmNow			;
		sqlvotertreasurer.LastName.Text			= sqlfecfile.TreasurerLastName.Text;
		sqlvotertreasurer.FirstName.Text		= sqlfecfile.TreasurerFirstName.Text;
		sqlvotertreasurer.MiddleName.Text		= sqlfecfile.TreasurerMiddleName.Text;
		sqlvotertreasurer.Title.Text			= sqlfecfile.TreasurerPrefix.Text;
		sqlvotertreasurer.Suffix.Text			= sqlfecfile.TreasurerSuffix.Text;
		string strPhoneFormatted			= ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlfecfile.TreasurerPhone.Text);
		sqlvotertreasurer.PhoneHome.Text	= strPhoneFormatted;
		sqlvotertreasurer.EmailAddress.Text	= sqlfecfile.CommitteeEmail.Text;
		sqlvotertreasurer.SqlInsert(sqlconn)				;
		}
	else
		{
		// With a known id, that contact is read on the same connection and must have the F1 last
		// name; otherwise an exception is thrown before commit.
		sqlvotertreasurer.SqlRead(sqlconn, intKnownTreasurerVoterId);
		if (string.Compare(sqlvotertreasurer.LastName.Text, sqlfecfile.TreasurerLastName.Text, true) != 0)
			throw new ExtCore_Exception();
		}
	//
	TrlCore_SqlTable_VoterRelation.CreateRelationship(
					context					,
					sqlconn					,
					dtmNow					,
					(int)sqlvoter.ContactId.Data		,
					(int)sqlvotertreasurer.ContactId.Data	,
					(int)TrlCore_Enum_Relation.Treasurer_Organization			,
					(int)TrlCore_Enum_Relation.Organization_Treasurer				)	;
	//******************************************
	// update log
	//******************************************
	sqllog.SqlInitialize()									;
	// A second log entry records the incoming treasurer, so one replacement leaves two log rows
	// inside the same transaction.
	sqllog.CreateId.Data					= context.global.LogonUserIdFromVoterTable;
	sqllog.OwnerType.Data				= (int)TrlCore_TableClassIds.Voter;
	sqllog.OwnerId.Data					= sqlvoter.ContactId.Data;
	sqllog.DateTimeCreated.Data			= dtmNow				;
	sqllog.LogTypeId.Data				= 1						;
	sqllog.Content.Text					= "FEC processing - Treasurer assigned = " + sqlvotertreasurer.GetFullName();
	sqllog.SqlInsert(sqlconn)								;
	//......................................
	sqlvotertreasurer.CommitAuditTran(ref sqlconn)					;
	//......................................
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.ContactId.Data	= sqlvotertreasurer.ContactId.Data;
	// The displayed treasurer fields are updated to the new contact before SetData.
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Title.Text = sqlvotertreasurer.Title.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.LastName.Text	= sqlvotertreasurer.LastName.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.FirstName.Text	= sqlvotertreasurer.FirstName.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.MiddleName.Text	= sqlvotertreasurer.MiddleName.Text;
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Suffix.Text = sqlvotertreasurer.Suffix.Text;
	sqlvoter.SetData()									;
	}
//
public void UpdateAddress()
	{
	// Inserts or reuses an address row for the F1 committee address and makes it the
	// organization's default display, mailing and main work address. Every other linked address is
	// marked as former, and all of this runs in one audit transaction keyed to sqlvoter's table.
	ExtCore_SqlConn sqlconn					= null					;
	DateTime dtmNow							= DateTime.Now			;
	//
	sqladdress.BeginAuditTran(
					ref sqlconn				,
					sqlvoter.TableId			,
					0					,
					"FEC processing -- update address for " + sqlvoter.FirstName.Text)	;
	//
	sqladdress.SqlInitialize()								;
	// Committee addresses are always stored as Commercial with nation code US; the other parts are
	// copied from the F1 through Assign_Truncate.
	sqladdress.AddressTypeId.Data = (int)TrlCore_Enum_AddrType.Commercial;
	sqladdress.NationCode.Text				= "US"					;
	sqladdress.City.Assign_Truncate(sqlfecfile.CommitteeCity);
	sqladdress.State.Assign_Truncate(sqlfecfile.CommitteeState);
	sqladdress.Street.Assign_Truncate(sqlfecfile.CommitteeStreet1);
	sqladdress.Street2.Assign_Truncate(sqlfecfile.CommitteeStreet2);
	sqladdress.ZipCode.Assign_Truncate(sqlfecfile.CommitteeZipCode);
	// ZipCode5 keeps the first five characters, so "12345-6789" becomes "12345".
	sqladdress.ZipCode5.Text				= ExtCore_String.Truncate(context, sqlfecfile.CommitteeZipCode.Text, 5);
	// The link queries below use the AddressId that this call leaves in sqladdress.
	sqladdress.SqlInsertIfNotFound(sqlconn)					;
	//******************************************
	// update link
	//******************************************
	sqlvoteraddress.AltWhere(
					sqlvoteraddress.ContactId	,
					"="					,
					sqlvoter.ContactId.Data			)	;
	// Selects every other address linked to this contact. Each has its role flags cleared and
	// Flag_Former set, and SqlUpdate runs only for rows where AssignIfDifferent changed something.
	sqlvoteraddress.AltWhereAnd(
					sqlvoteraddress.AddressId	,
					"<>"					,
					sqladdress.AddressId.Data		)	;
	sqlvoteraddress.SqlLoad(sqlconn, true)					;
	for (int i = 0; i < sqlvoteraddress.dtable.Rows.Count; i++)
		{
		sqlvoteraddress.GetData(i)							;
		//
		bool flgUpdate						= false				;
		sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_Mailing.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_MainWork.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_MainHome.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_Registration.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_OtherWork.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_Former.AssignIfDifferent(true, ref flgUpdate);
		if (flgUpdate)
			sqlvoteraddress.SqlUpdate(sqlconn, sqlvoteraddress.ContactAddressId.Data);
		}
	//
	sqlvoteraddress.AltWhere(
					sqlvoteraddress.ContactId	,
					"="					,
					sqlvoter.ContactId.Data			)	;
	// Looks for the link to the new address itself. A status of 0 is treated as an existing link,
	// which is un-retired and given the default display, mailing and main work roles while its
	// other roles are cleared. Otherwise a new link is inserted with just those three flags.
	sqlvoteraddress.AltWhereAnd(
					sqlvoteraddress.AddressId	,
					"="					,
					sqladdress.AddressId.Data		)	;
	int intStatus							= sqlvoteraddress.SqlReadConditional(sqlconn);
	if (intStatus == 0)
		{
		bool flgUpdate						= false				;
		sqlvoteraddress.Flag_Former.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(true, ref flgUpdate);
		sqlvoteraddress.Flag_Mailing.AssignIfDifferent(true, ref flgUpdate);
		sqlvoteraddress.Flag_MainWork.AssignIfDifferent(true, ref flgUpdate);
		sqlvoteraddress.Flag_MainHome.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_OtherWork.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(false, ref flgUpdate);
		sqlvoteraddress.Flag_Registration.AssignIfDifferent(false, ref flgUpdate);
		if (flgUpdate)
			sqlvoteraddress.SqlUpdate(sqlconn, sqlvoteraddress.ContactAddressId.Data);
		}
	else
		{
		sqlvoteraddress.SqlInitialize()						;
		sqlvoteraddress.AddressId.Data		= sqladdress.AddressId.Data;
		sqlvoteraddress.Flag_DefaultDisplay.Data = true;
		sqlvoteraddress.Flag_Mailing.Data		= true;
		sqlvoteraddress.Flag_MainWork.Data	= true;
		sqlvoteraddress.ContactId.Data		= sqlvoter.ContactId.Data;
		sqlvoteraddress.SqlInsert(sqlconn)					;
		}
	//******************************************
	// update old Voter data
	//******************************************
	sqlvoter.AddressDefaultDisplayId.Data	= sqladdress.AddressId.Data;
	// The voter row's address pointers follow the same roles. Home and registration ids are set to
	// null because no link keeps those roles after the loop above.
	sqlvoter.AddressMailingId.Data		= sqladdress.AddressId.Data;
	sqlvoter.AddressMainWorkId.Data		= sqladdress.AddressId.Data;
	sqlvoter.AddressMainHomeId.NullValue	= true					;
	sqlvoter.AddressRegistrationId.NullValue= true					;
	sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data)				;
	//******************************************
	// update log
	//******************************************
	sqllog.SqlInitialize()									;
	// The log row records the address change against the organization inside the same transaction.
	sqllog.CreateId.Data					= context.global.LogonUserIdFromVoterTable;
	sqllog.OwnerType.Data				= (int)TrlCore_TableClassIds.Voter;
	sqllog.OwnerId.Data					= sqlvoter.ContactId.Data;
	sqllog.DateTimeCreated.Data			= dtmNow				;
	sqllog.LogTypeId.Data				= 1						;
	sqllog.Content.Text					= "FEC processing - Committee address updated";
	sqllog.SqlInsert(sqlconn)								;
	//
	sqladdress.CommitAuditTran(ref sqlconn)						;
	//******************************************
	// update displayed data
	//******************************************
	sqlvoter.sqladdressDefaultDisplay.Street.Text = sqladdress.Street.Text;
	// Copies the stored address parts into the displayed default address, so the next comparison
	// for this row sees the new values.
	sqlvoter.sqladdressDefaultDisplay.Street2.Text	= sqladdress.Street2.Text;
	sqlvoter.sqladdressDefaultDisplay.City.Text	= sqladdress.City.Text;
	sqlvoter.sqladdressDefaultDisplay.State.Text	= sqladdress.State.Text;
	sqlvoter.sqladdressDefaultDisplay.ZipCode.Text	= sqladdress.ZipCode.Text;
	sqlvoter.SetData()									;
	}
//
public void UpdateTreasurer(ref bool flgUpdateOccurred)
	{
	// Expects sqlvotertreasurer to be already read. Changes are gathered in flgUpdate through
	// AssignIfDifferent, and no transaction is opened, no log is written and flgUpdateOccurred
	// stays unchanged unless at least one field changed.
	DateTime dtmNow							= DateTime.Now			;
	ExtCore_SqlConn sqlconn				= null					;
	bool flgUpdate							= false					;
	//
	if (sqlfecfile.TreasurerMiddleName.Text != "")
		sqlvotertreasurer.MiddleName.AssignIfDifferent(sqlfecfile.TreasurerMiddleName.Text, ref flgUpdate);
	// Prefix and suffix are copied even when the F1 value is empty. The middle name, by contrast,
	// is replaced only by a non-empty F1 value.
	sqlvotertreasurer.Title.AssignIfDifferent(sqlfecfile.TreasurerPrefix.Text, ref flgUpdate);
	sqlvotertreasurer.Suffix.AssignIfDifferent(sqlfecfile.TreasurerSuffix.Text, ref flgUpdate);
	//******************************************
	// phones
	//******************************************
	string strPhone							= ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlfecfile.TreasurerPhone.Text);
	// Phones are compared in stored format. If the F1 phone matches any slot, nothing changes;
	// otherwise it fills the first empty slot in the order home, business, cell. For example, with
	// home set and business empty, it goes to PhoneBus; with all three filled and different, it is
	// dropped.
	if (strPhone != "")
		{
		// Existing phones are normalized the same way so that differently formatted copies of one
		// number compare equal.
		string strPhoneHome					= ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvotertreasurer.PhoneHome.Text);
		string strPhoneBus					= ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvotertreasurer.PhoneBus.Text);
		string strPhoneCell					= ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvotertreasurer.PhoneCell.Text);
		if ((strPhone == strPhoneHome)
			||	(strPhone == strPhoneBus)
			||	(strPhone == strPhoneCell)
			)
			{	// already on file
			}
		else
			if (strPhoneHome == "")
				sqlvotertreasurer.PhoneHome.AssignIfDifferent(strPhone, ref flgUpdate);
		else
			if (strPhoneBus == "")
				sqlvotertreasurer.PhoneBus.AssignIfDifferent(strPhone, ref flgUpdate);
		else
			if (strPhoneCell == "")
				sqlvotertreasurer.PhoneCell.AssignIfDifferent(strPhone, ref flgUpdate);
		else
			{	// not including the phone number -- there is no room
			}
		}
	//******************************************
	// e-mails
	//******************************************
	string[] strarrayCommitteeEmail			= sqlfecfile.CommitteeEmail.Text.Split(';');
	// Exactly two ';'-separated addresses: if either part equals the stored primary email,
	// case-insensitively, nothing changes. Otherwise an empty primary, or then an empty alternate,
	// receives the whole CommitteeEmail text including the semicolon.
	if (strarrayCommitteeEmail.Length == 2)
		{
		if (	String.Compare(sqlvotertreasurer.EmailAddress.Text, strarrayCommitteeEmail[0], true) == 0
			||	String.Compare(sqlvotertreasurer.EmailAddress.Text, strarrayCommitteeEmail[1], true) == 0
			)
			{	// already on file
			}
		else
			if (sqlvotertreasurer.EmailAddress.Text == "")
			{
			sqlvotertreasurer.EmailAddress.Text	= sqlfecfile.CommitteeEmail.Text;
			flgUpdate						= true				;
			}
		else
			if (sqlvotertreasurer.EmailAddress.Text == sqlfecfile.CommitteeEmail.Text)
			{	// already on file
			}
		else
			if (sqlvotertreasurer.AltEmailAddress.Text == "")
			{
			sqlvotertreasurer.AltEmailAddress.Text	= sqlfecfile.CommitteeEmail.Text;
			flgUpdate						= true				;
			}
	else
		{	// not including the e-mail address in the database -- no room to store it
		}
	}
else
	{
	// Any other part count: an empty primary email takes the F1 text, an identical one is kept,
	// and otherwise AltEmailAddress is set to it when it differs.
	if (sqlvotertreasurer.EmailAddress.Text == "")
		{
		sqlvotertreasurer.EmailAddress.Text	= sqlfecfile.CommitteeEmail.Text;
		flgUpdate						= true				;
		}
	else
		if (sqlvotertreasurer.EmailAddress.Text == sqlfecfile.CommitteeEmail.Text)
		{	// already on file
		}
	else
		sqlvotertreasurer.AltEmailAddress.AssignIfDifferent(sqlfecfile.CommitteeEmail.Text, ref flgUpdate);
	}
	//
	if (!flgUpdate) return;

	//
	sqlvotertreasurer.UpdateContactId.AssignIfDifferent(context.global.LogonUserIdFromVoterTable);
	// Update stamps are set only after a change was found, so an unchanged treasurer keeps its
	// previous UpdateDate.
	sqlvotertreasurer.UpdateDate.Data		= dtmNow				;
	//
	sqlvotertreasurer.BeginAuditTran(
					ref sqlconn				,
					sqlvotertreasurer.TableId			,
					sqlvotertreasurer.ContactId.Data		,
					"FEC processing -- update treasurer info for " + sqlvoter.FirstName.Text)	;
	// Unlike the inserts, this transaction is opened with the treasurer's ContactId, and the
	// update is keyed by that same id.
	sqlvotertreasurer.SqlUpdate(sqlconn, sqlvotertreasurer.ContactId.Data)			;
	//******************************************
	// update log
	//******************************************
	sqllog.SqlInitialize()									;
	sqllog.CreateId.Data					= context.global.LogonUserIdFromVoterTable;
	sqllog.OwnerType.Data				= (int)TrlCore_TableClassIds.Voter;
	sqllog.OwnerId.Data					= sqlvoter.ContactId.Data;
	sqllog.DateTimeCreated.Data			= dtmNow				;
	sqllog.LogTypeId.Data				= 1						;
	sqllog.Content.Text					= "FEC processing - Treasurer information updated";
	sqllog.SqlInsert(sqlconn)								;
	//
	sqlvotertreasurer.CommitAuditTran(ref sqlconn)					;
	//******************************************
	// update displayed data
	//******************************************
	sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.MiddleName.Text	= sqlvotertreasurer.MiddleName.Text;
	// Only the middle name is copied back to the displayed treasurer fields; phones and emails are
	// not among sqlvoter's selected treasurer columns.
	sqlvoter.SetData()									;
	//******************************************
	// done
	//******************************************
	flgUpdateOccurred					= true					;
	}
#endregion helper routines
}
}
