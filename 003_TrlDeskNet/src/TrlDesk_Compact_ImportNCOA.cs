/*
 * Imports change-of-address and phone data from a source table into voter records. The table is
 * named by the user and lives in a separate SQL Server database. ActionProcess reads the source
 * twice, both times ordered by name and voter id: a read-only pass that checks rows against voters
 * and asks for confirmation, then a pass that updates each voter inside an audit transaction. The
 * table descriptors held in the fields (sqlncoa, sqlvoter, sqladdress_join, sqlvoteraddress,
 * sqladdress, descintAddressID) carry the current source row and voter between ActionProcess,
 * ActionProcess_Address and ActionProcess_PhoneNumbers. The helpers are therefore only meaningful
 * after the second pass has loaded a voter. Both helpers report voter-field changes through a ref
 * flag that decides whether the transaction commits or rolls back.
 */
namespace TrlDeskNet
{
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

/// <summary>
/// Progress panel that runs the import; PrepareControls builds the inputs that ActionProcess reads.
/// </summary>
public class TrlDesk_Compact_ImportNCOA : TrlDesk_Panel_Process
{
#region Data Members
public ExtDesk_CheckBox ctlImportNCOA;
public ExtDesk_CheckBox ctlImportPhone;
/// <summary>
/// Points at whichever voter address-id column matches the chosen radio button; it is assigned only
/// when NCOA import is checked, and its Data names the address that the source row is meant to
/// replace.
/// </summary>
public ExtCore_DescInteger descintAddressID;
public ExtDesk_RadioButton ctlUseHomeAddress;
public ExtDesk_RadioButton ctlUseMailingAddress;
public ExtDesk_RadioButton ctlUseWorkAddress;
public ExtDesk_TextBox ctlTableName;

/// <summary>
/// Scratch address table used by ActionProcess_Address for lookups, in-place edits and inserts;
/// whatever row it holds last supplies the AddressId for new links.
/// </summary>
public TrlCore_SqlTable_Address sqladdress;
/// <summary>
/// Address table joined into sqlvoter reads, so after each voter read it holds that voter's address
/// of the chosen type.
/// </summary>
public TrlCore_SqlTable_Address sqladdress_join;
/// <summary>
/// Source-table descriptor; its column Text values hold the current source row during both passes.
/// </summary>
public TrlCore_SqlTable_NCOA sqlncoa;
public TrlCore_SqlTable_Voter sqlvoter;
/// <summary>
/// Holds every address link of the current voter in dtable; GetData(i) loads row i into the column
/// values and SetData writes them back.
/// </summary>
public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
#endregion

/// <summary>
/// Passes context and owner to the base panel and sets its window id and preference version.
/// </summary>
public TrlDesk_Compact_ImportNCOA(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
{
	WindowId = 51719;
	WindowPreferenceVersion = 1;
}
/// <summary>
/// Returns Abort for bad input, for no matching rows or for a declined confirmation, Cancel when
/// CancelFlag is seen, and OK after the second pass finishes.
/// </summary>
public override DialogResult ActionProcess(object sender, EventArgs evArgs)
{
	ExtCore_SqlGroupRead groupread;
	ExtCore_SqlParm sqlparm;
	ExtCore_SqlConn sqlconn = null;
	ExtCore_SqlConn sqlconnFind = null;
	string by;
	DateTime dateNow = DateTime.Now.Date;
	DateTime dateNCOA = DateTime.Now.Date;
	int intRead, count = 0;
	int n, id, tableid;
	int cnt_Updated = 0, cnt_ControlDissonance = 0, cnt_NotFound = 0, cnt_LackCorresponds = 0;
	int cnt_SourceInvalid = 0;
	bool rc, result1;
	DialogResult dr;
	TrlCore_SqlDatabase sqldb;
	bool flgUpdate;

	// An empty table name stops the run before any connection is opened.
	if(ctlTableName.Text == "")
	{
	ExtDesk_Util.DisplayError(this, "Please supply the ImportDatabase source table name.");
	return DialogResult.Abort;
	}

	result1 = false;
	if(ctlImportNCOA.Checked) result1 = true;
	if(ctlImportPhone.Checked) result1 = true;

	if(!result1)
	{
	ExtDesk_Util.DisplayError(this, "Please select at least one item to import");
	return DialogResult.Abort;
	}

	// An address type is required only for NCOA import; phone-only runs ignore the radio buttons.
	if(ctlImportNCOA.Checked)
	{
	if(!ctlUseHomeAddress.Checked && !ctlUseWorkAddress.Checked && !ctlUseMailingAddress.Checked)
	{
		ExtDesk_Util.DisplayError(this, "Please specify the type of address contained in the input source.");
		return DialogResult.Abort;
	}
	}

	sqldb = new TrlCore_SqlDatabase(context,ExtCore_SqlTypes.SqlTypes_SqlServer,
		"db1.example",43612,"ImportDataBase");

	// The user-supplied table name replaces the descriptor's table, so a wrong name shows up later
	// as zero matching rows.
	sqlncoa = new TrlCore_SqlTable_NCOA(context,sqldb);
	sqlncoa.TableName = ctlTableName.Text;
	// Name, address and voter-id columns are always read, because both passes match on the id and
	// on the name parts.
	sqlncoa.SelectColumn(sqlncoa.Street);
	sqlncoa.SelectColumn(sqlncoa.Street2);
	sqlncoa.SelectColumn(sqlncoa.City);
	sqlncoa.SelectColumn(sqlncoa.FirstName);
	sqlncoa.SelectColumn(sqlncoa.LastName);
	sqlncoa.SelectColumn(sqlncoa.MiddleName);
	sqlncoa.SelectColumn(sqlncoa.State);
	sqlncoa.SelectColumn(sqlncoa.ZipCode);
	sqlncoa.SelectColumn(sqlncoa.VoterId);

	if(ctlImportNCOA.Checked)
	{
	sqlncoa.SelectColumn(sqlncoa.MoveDate);
	sqlncoa.SelectColumn(sqlncoa.MoveType);
	sqlncoa.SelectColumn(sqlncoa.AddErr);
	sqlncoa.SelectColumn(sqlncoa.CRRT);
	sqlncoa.SelectColumn(sqlncoa.DPBC);
	sqlncoa.SelectColumn(sqlncoa.MailScore);
	sqlncoa.SelectColumn(sqlncoa.Return_CD);
	}
	if(ctlImportPhone.Checked)
	{
	sqlncoa.SelectColumn(sqlncoa.Phone);
	sqlncoa.SelectColumn(sqlncoa.Dnc_flg);
	}

	sqlvoter = new TrlCore_SqlTable_Voter(context);
	if(ctlImportNCOA.Checked)
	{
	// The chosen radio button decides which address is joined and which voter id column
	// descintAddressID tracks; the final throw cannot be reached after the earlier check.
	if(ctlUseHomeAddress.Checked)
	{
		sqladdress_join = sqlvoter.JoinOuter_HomeAddress();
		descintAddressID = sqlvoter.AddressMainHomeId;
	}
	else if(ctlUseWorkAddress.Checked)
	{
		sqladdress_join = sqlvoter.JoinOuter_WorkAddress();
		descintAddressID = sqlvoter.AddressMainWorkId;
	}
	else if(ctlUseMailingAddress.Checked)
	{
		sqladdress_join = sqlvoter.JoinOuter_MailingAddress();
		descintAddressID = sqlvoter.AddressMailingId;
	}
	else throw new ExtCore_Exception();
	}
	sqlvoter.SelectColumn(sqlvoter.ContactId);
	sqlvoter.SelectColumn(sqlvoter.FirstName);
	sqlvoter.SelectColumn(sqlvoter.MiddleName);
	sqlvoter.SelectColumn(sqlvoter.LastName);
	sqlvoter.SelectColumn(sqlvoter.UpdateDate);
	if(ctlImportNCOA.Checked)
	{
	sqlvoter.SelectColumn(sqlvoter.EffectiveAddressDate);
	sqlvoter.SelectColumn(sqlvoter.LastNCOAProcessDate);
	sqlvoter.SelectColumn(sqlvoter.AddressDefaultDisplayId);
	sqlvoter.SelectColumn(sqlvoter.AddressMailingId);
	sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
	sqlvoter.SelectColumn(sqlvoter.AddressMainWorkId);
	sqlvoter.SelectColumn(sqlvoter.AddressRegistrationId);
	// These columns come from the joined address table but are selected through sqlvoter, so they
	// are filled by the same voter read.
	sqlvoter.SelectColumn(sqladdress_join.AddressId);
	sqlvoter.SelectColumn(sqladdress_join.Street);
	sqlvoter.SelectColumn(sqladdress_join.Street2);
	sqlvoter.SelectColumn(sqladdress_join.Street3);
	sqlvoter.SelectColumn(sqladdress_join.City);
	sqlvoter.SelectColumn(sqladdress_join.State);
	sqlvoter.SelectColumn(sqladdress_join.ZipCode);
	sqlvoter.SelectColumn(sqladdress_join.NationCode);
	sqlvoter.SelectColumn(sqladdress_join.MailCarrierRoute);
	sqlvoter.SelectColumn(sqladdress_join.MailDeliveryPoint);
	}
	if(ctlImportPhone.Checked)
	{
	sqlvoter.SelectColumn(sqlvoter.PhoneHome);
	sqlvoter.SelectColumn(sqlvoter.PhoneHomeExt);
	sqlvoter.SelectColumn(sqlvoter.PhoneAlt);
	sqlvoter.SelectColumn(sqlvoter.PhoneAltExt);
	sqlvoter.SelectColumn(sqlvoter.PhoneAlt2);
	sqlvoter.SelectColumn(sqlvoter.PhoneAlt2Ext);
	}
	// Called once every column for the chosen options has been selected.
	sqlvoter.CreateDataTable();

	// First pass: the row count and tableid are taken before reading; tableid lets SqlKill stop
	// the query on cancel, and count sizes the progress through Reset, with one Step per row.
	sqlconn = sqlncoa.OpenConnection(SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk,false);
	sqlncoa.SetOrder(sqlncoa.LastName,sqlncoa.FirstName,sqlncoa.MiddleName,sqlncoa.VoterId);
	count = sqlncoa.GetCountNet20(sqlconn,out tableid);
	Reset(count);
	SetText("Verifying appropriateness of source data for importing into database \""+
		sqlvoter.sqldatabase.DatabaseNameProperty+"\"...");
	sqlncoa.OpenReader(sqlconn);
	// The finally block closes the reader and connection on every exit, including the cancel
	// return and any exception from the move-type check.
	try {
	intRead = 0;
	while(sqlncoa.ReadNext(sqlconn))
	{
		intRead++;
		if(CancelFlag)
		{
		sqlncoa.SqlKill(tableid);
		return DialogResult.Cancel;
		}
		Step();

		// A row with neither a first nor a last name cannot be matched and is counted as invalid.
		if(sqlncoa.LastName.Text == "" && sqlncoa.FirstName.Text == "")
		{
		cnt_SourceInvalid++;
		continue;
		}

		// When the parse reports rc true, the voter id text is rejected and the row is counted as
		// invalid.
		id = ExtCore_Int32.Parse(context,sqlncoa.VoterId.Text,out rc);
		if(rc)
		{
		cnt_SourceInvalid++;
		continue;
		}
		// A nonzero return is treated as no voter for that id; on zero, sqlvoter holds the voter's
		// columns for the name comparison below.
		id = sqlvoter.SqlReadConditional(null,id);
		if(id != 0)
		{
		cnt_SourceInvalid++;
		continue;
		}
		// This pass needs all three name parts to match exactly and case-sensitively; for example
		// "Smith" against "SMITH" counts as invalid.
		if(sqlncoa.LastName.Text != sqlvoter.LastName.Text ||
			sqlncoa.FirstName.Text != sqlvoter.FirstName.Text ||
			sqlncoa.MiddleName.Text != sqlvoter.MiddleName.Text)
		{
		cnt_SourceInvalid++;
		continue;
		}

		// at this point, we've found a pretty good match
		cnt_LackCorresponds++;

		if(ctlImportNCOA.Checked)
		{
		// The row is counted as invalid when the voter has no address of the chosen type, or when
		// that address is not the voter's default display address.
		if(descintAddressID.Data == 0)
		{
			cnt_SourceInvalid++;
			continue;
		}
		if(descintAddressID.Data != sqlvoter.AddressDefaultDisplayId.Data)
		{
			cnt_SourceInvalid++;
			continue;
		}

		// Listed move types and an empty value pass; any other value throws, which ends the run
		// before anything is written.
		switch(sqlncoa.MoveType.Text)
		{
		case "I":
		case "F":
		case "B":
		case "D":
		case "L":
			break;
		case "":
			break;
		default:
			throw new ExtCore_Exception();
		}
		}
	}
	}
	finally
	{
	sqlncoa.CloseReader(sqlconn);
	sqlconn.Close();
	}

	// No matching row at all suggests the wrong table, so nothing is imported.
	if(cnt_LackCorresponds == 0)
	{
	by = "It appears that the source data doesn't align with database \"" +
		sqlvoter.sqldatabase.DatabaseNameProperty +
		"\", so the import operation has been cancelled.  Perhaps the source table name \""+
		ctlTableName.Text+"\" is incorrect.";
	ExtDesk_Util.DisplayError(this,by);
	return DialogResult.Abort;
	}

	// Some rows failing does not stop the run but needs confirmation; for example count 1000 with
	// 40 invalid reports "Out of 1000 ... 40 records potentially don't align" and goes on only on
	// OK.
	if(cnt_SourceInvalid != 0)
	{
	by = "Out of "+count.ToString()+" input record(s) that were checked, " +
		cnt_SourceInvalid.ToString() + " records potentially don't align.  ";
	by += "This can happen if a "+context.global.VoterTitle.ToLower()+" record was deleted or merged with another record.  ";
	by += "It can also occur if the individual changes his or her name.  ";
	by += "Do you wish to proceed with import?";
	dr = ExtDesk_MessageBox.VerifyIntent(this,by);
	if(dr != DialogResult.OK) return DialogResult.Abort;
	}

	if(ctlImportNCOA.Checked)
	{
	// Address links are read joined to their addresses so that street, city, state and ZIP can be
	// compared per link; sqladdress is kept separate for lookups and inserts.
	sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
	sqlvoteraddress.Join_Address();
	sqladdress = new TrlCore_SqlTable_Address(context);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_DefaultDisplay);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Former);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Mailing);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainHome);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainWork);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherHome);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherWork);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Registration);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.AddressId);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Street);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Street2);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Street3);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.City);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.State);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.ZipCode);
	sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.NationCode);
	sqlvoteraddress.CreateDataTable();

	sqladdress.SelectColumn(sqladdress.AddressId);
	sqladdress.SelectColumn(sqladdress.AddressTypeId);
	sqladdress.SelectColumn(sqladdress.Street);
	sqladdress.SelectColumn(sqladdress.Street2);
	sqladdress.SelectColumn(sqladdress.Street3);
	sqladdress.SelectColumn(sqladdress.StreetName);
	sqladdress.SelectColumn(sqladdress.StreetNumber);
	sqladdress.SelectColumn(sqladdress.StreetFraction);
	sqladdress.SelectColumn(sqladdress.City);
	sqladdress.SelectColumn(sqladdress.State);
	sqladdress.SelectColumn(sqladdress.ZipCode);
	sqladdress.SelectColumn(sqladdress.NationCode);
	sqladdress.SelectColumn(sqladdress.MailCarrierRoute);
	sqladdress.SelectColumn(sqladdress.MailDeliveryPoint);
	sqladdress.CreateDataTable();
	}

	// Second pass: the connection is reopened and the count taken again before reading from the
	// start.
	sqlconn = sqlncoa.OpenConnection(SqlConnectionType.Dynamic,SqlConnectionUsage.Bulk,false);
	count = sqlncoa.GetCountNet20(sqlconn,out tableid);
	Reset(count);
	sqlncoa.OpenReader(sqlconn);
	try {
	intRead = 0;
	while(sqlncoa.ReadNext(sqlconn))
	{
		intRead++;
		if(CancelFlag)
		{
		sqlncoa.SqlKill(tableid);
		// Break rather than return, so the finally block closes the connection and the CancelFlag
		// check after the loop reports the cancellation.
		break;
		}
		Step("Importing NCOA Data -- " + intRead.ToString() + " "+context.global.VoterTitlePlural.ToLower()+" processed, "+
			cnt_Updated.ToString() + " "+context.global.VoterTitlePlural.ToLower()+" updated, "+
			cnt_NotFound.ToString()+" "+context.global.VoterTitlePlural.ToLower()+" not found.");

		if(sqlncoa.LastName.Text == "" && sqlncoa.FirstName.Text == "")
		{
		cnt_ControlDissonance++;
		continue;
		}

		// The same empty-name and voter-id checks as the first pass apply, but here failures are
		// counted as dissonance and skipped silently.
		n = ExtCore_Int32.Parse(context,sqlncoa.VoterId.Text,out rc);
		if(rc)
		{
		cnt_ControlDissonance++;
		continue;
		}
		// A new group read per row; the voter and their address links are both keyed by parameter
		// n and fetched together by Send.
		groupread = new ExtCore_SqlGroupRead(context);
		sqlparm = groupread.AddParm_Integer(n);
		groupread.Read(sqlvoter,sqlvoter.SelectID_New(sqlparm));
		if(ctlImportNCOA.Checked)
		{
		// The sort order for the voter's address links is set before each read.
		sqlvoteraddress.strOrder = "CL044787,CL044790 DESC,CL044807 DESC,CL044791 DESC,CL044808 DESC";
		groupread.Read(sqlvoteraddress,sqlvoteraddress.SelectRowsForVoter(sqlparm));
		}
		groupread.Send();

		rc = false;
		// No voter row means the id is gone; the row is counted both as not found and as
		// dissonance.
		if(sqlvoter.dtable.Rows.Count == 0) rc = true;
		if(rc)
		{
		cnt_NotFound++;
		cnt_ControlDissonance++;
		continue;
		}

		// Unlike the first pass, this skips only when all three name parts differ; for example a
		// matching last name with a different first name still proceeds.
		if(sqlncoa.LastName.Text != sqlvoter.LastName.Text &&
			sqlncoa.FirstName.Text != sqlvoter.FirstName.Text &&
			sqlncoa.MiddleName.Text != sqlvoter.MiddleName.Text)
		{
		cnt_ControlDissonance++;
		continue;
		}

		if(ctlImportNCOA.Checked)
		{
		// The address must still exist and still be the default display address, because
		// ActionProcess_Address replaces that address.
		if(descintAddressID.Data == 0)
		{
			cnt_ControlDissonance++;
			continue;
		}
		if(descintAddressID.Data != sqlvoter.AddressDefaultDisplayId.Data)
		{
			cnt_ControlDissonance++;
			continue;
		}
		}
		else
		{
		// Phone-only rows with no phone are skipped before a transaction is opened.
		if(ctlImportPhone.Checked)
		{
			if(sqlncoa.Phone.Text == "") continue;
		}
		}

		if(ctlImportNCOA.Checked) by = "NCOA Update: ";
		else by = "Data Point Import: ";
		by += sqlvoter.GetDescription();
		// sqlconnFind is passed by ref, so the connection opened here is reused for later rows and
		// also receives the helpers' address writes.
		sqlvoter.BeginAuditTran(ref sqlconnFind,sqlvoter.TableId,sqlvoter.ContactId.Data,by);
		flgUpdate = false;
		// Address handling runs first; setting LastNCOAProcessDate to today marks the voter as
		// changed unless it already holds today's date.
		if(ctlImportNCOA.Checked)
		{
		ActionProcess_Address(sqlconnFind,ref flgUpdate);
		sqlvoter.LastNCOAProcessDate.AssignIfDifferent(dateNCOA,ref flgUpdate);
		}
		if(ctlImportPhone.Checked) ActionProcess_PhoneNumbers(sqlconnFind,ref flgUpdate);

		// When no voter field changed, the transaction is rolled back and the voter is not counted
		// as updated.
		if(!flgUpdate)
		{
		sqlvoter.RollbackTran(ref sqlconnFind);
		continue;
		}
		// UpdateDate is stamped only once some other field has changed, and the voter row is
		// written before the commit.
		sqlvoter.UpdateDate.AssignIfDifferent(dateNow,ref flgUpdate);
		sqlvoter.SqlUpdate(sqlconnFind,sqlvoter.ContactId.Data);
		sqlvoter.CommitAuditTran(ref sqlconnFind);
		cnt_Updated++;
	}
	}
	finally
	{
	sqlncoa.CloseReader(sqlconn);
	sqlconn.Close();
	}
	by = "NCOA import operation cancelled before completion.";
	if(CancelFlag)
	{
	ExtCore_Util.DisplayResult(context,this,by);
	return DialogResult.Cancel;
	}
	by = "NCOA import operation complete, "+
		cnt_Updated.ToString() + " "+context.global.VoterTitlePlural.ToLower()+" updated.";
	ExtCore_Util.DisplayResult(context,this,by);
	return DialogResult.OK;
}
/// <summary>
/// Uses the current source row, voter and address links from ActionProcess. If street, city and
/// state match the current US address, only ZIP and routing are refreshed. Otherwise the current
/// link loses its roles, and the roles move to a matching link, an existing address or a newly
/// inserted one.
/// </summary>
public void ActionProcess_Address(ExtCore_SqlConn sqlconn,ref bool flgUpdateVoter)
{
	string s, t;
	string uaa = "";
	string uab = "";
	string uba = "";
	bool flgDefaultDisplay = false;
	bool flgMailing = false;
	bool flgMainHome = false;
	bool flgMainWork = false;
	bool flgOtherHome = false;
	bool flgOtherWork = false;
	bool flgRegistration = false;
	bool rc, flgUpdate, flgPOBox;
	int intRows, i, id;

	// s and t are the source street lines, rewritten by Conform_Street_Static when the committee
	// sets a conform method; uaa, uab and uba are filled by that call and used only when a new
	// address is inserted.
	s = sqlncoa.Street.Text;
	t = sqlncoa.Street2.Text;
	if(context.global.sqlcommitteeMaster.AddressConformMethod.Data != 0)
		TrlCore_SqlTable_Address.Conform_Street_Static(context,context.global.sqlcommitteeMaster.AddressConformMethod.Data,ref s,ref t,ref uaa,ref uab,ref uba);

	// check whether everything matches
	if(s == sqladdress_join.Street.Text &&
	t == sqladdress_join.Street2.Text &&
	sqlncoa.City.Text == sqladdress_join.City.Text &&
	sqlncoa.State.Text == sqladdress_join.State.Text &&
	sqladdress_join.NationCode.Text == "US")
	{
	// An identical ZIP means only carrier route and delivery point can differ; the joined address
	// is written only when one of them changed.
	if(sqlncoa.ZipCode.Text == sqladdress_join.ZipCode.Text)
	{

		// everything, including the zip code, matches
		// simply check and update the carrier route and/or delivery point for the address
		// and we're done
		flgUpdate = false;
		sqladdress_join.MailCarrierRoute.AssignIfDifferent(sqlncoa.CRRT.Text,ref flgUpdate);
		sqladdress_join.MailDeliveryPoint.AssignIfDifferent(sqlncoa.DPBC.Text,ref flgUpdate);
		if(flgUpdate) sqladdress_join.SqlUpdate(sqlconn,sqladdress_join.AddressId.Data);
		return;
	}

	// the address is pretty much the same, but the ZIP Code is either wrong or has been changed
	// so let's take care of that by simply assigning the others address id and updating the mail rc stuff
	i = sqladdress.ReadConditional(sqlconn,"US",sqlncoa.State.Text,sqlncoa.City.Text,s,t,sqladdress_join.Street3.Text,sqlncoa.ZipCode.Text);
	if(i == 0) // there is another address that corresponds...
	{
		if(sqladdress.AddressId.Data == descintAddressID.Data) // and it's the same address...so use it
		{
		flgUpdate = false;
		sqladdress.MailCarrierRoute.AssignIfDifferent(sqlncoa.CRRT.Text,ref flgUpdate);
		sqladdress.MailDeliveryPoint.AssignIfDifferent(sqlncoa.DPBC.Text,ref flgUpdate);
		if(flgUpdate) sqladdress.SqlUpdate(sqlconn,sqladdress.AddressId.Data);
		return;
		}
	}
	else
	{
		// No address with the new ZIP exists, so the voter's current address row is loaded and its
		// ZIP and routing are overwritten in place.
		sqladdress.SqlRead(sqlconn,descintAddressID.Data);
		flgUpdate = false;
		sqladdress.ZipCode.AssignIfDifferent(sqlncoa.ZipCode.Text,ref flgUpdate);
		sqladdress.MailCarrierRoute.AssignIfDifferent(sqlncoa.CRRT.Text,ref flgUpdate);
		sqladdress.MailDeliveryPoint.AssignIfDifferent(sqlncoa.DPBC.Text,ref flgUpdate);
		if(flgUpdate) sqladdress.SqlUpdate(sqlconn,sqladdress.AddressId.Data);
		return;
	}
	}

	// Reaching here requires link rows for the voter; having none throws.
	intRows = sqlvoteraddress.dtable.Rows.Count;
	if(intRows == 0)
	throw new ExtCore_Exception();

	// Finds the link for the address being replaced and leaves it loaded; if the voter has no such
	// link the method returns with nothing changed.
	for(i=0;i<intRows;i++)
	{
	sqlvoteraddress.GetData(i);
	if(sqlvoteraddress.AddressId.Data == descintAddressID.Data)
		break;
	}
	if(i == intRows) return;

	// Record the types that will need to be assigned to the new address (if any)
	if(s.StartsWith("PO Box"))
	{
	if(sqlvoteraddress.sqladdress.Street.Text.StartsWith("PO Box")) flgPOBox = false;
	else flgPOBox = true;
	}
	else flgPOBox = false;

	if(flgPOBox)
	{
	flgMailing = sqlvoteraddress.Flag_Mailing.Data;
	flgUpdate = false;
	// The old link becomes former only when it has no role left after losing the mailing role.
	sqlvoteraddress.Flag_Mailing.AssignIfDifferent(false,ref flgUpdate);
	if(!sqlvoteraddress.Flag_MainHome.Data && !sqlvoteraddress.Flag_OtherHome.Data && 
		!sqlvoteraddress.Flag_MainWork.Data && !sqlvoteraddress.Flag_OtherWork.Data &&
		!sqlvoteraddress.Flag_Registration.Data && !sqlvoteraddress.Flag_DefaultDisplay.Data)
		sqlvoteraddress.Flag_Former.AssignIfDifferent(true,ref flgUpdate);
	if(flgUpdate)
	{
		sqlvoteraddress.SqlUpdate(sqlconn,sqlvoteraddress.ContactAddressId.Data);
		sqlvoteraddress.SetData();
	}
	}
	else
	{
	// For a real move every role of the old link is captured, then cleared, and the link is marked
	// former and written unconditionally.
	flgDefaultDisplay = sqlvoteraddress.Flag_DefaultDisplay.Data;
	flgMailing = sqlvoteraddress.Flag_Mailing.Data;
	flgMainHome = sqlvoteraddress.Flag_MainHome.Data;
	flgMainWork = sqlvoteraddress.Flag_MainWork.Data;
	flgOtherHome = sqlvoteraddress.Flag_OtherHome.Data;
	flgOtherWork = sqlvoteraddress.Flag_OtherWork.Data;
	flgRegistration = sqlvoteraddress.Flag_Registration.Data;

	// Remove the default display flag and mailing flag since it isn't really valid anyway
	// The address is much outdated and no longer good.
	sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(false);
	sqlvoteraddress.Flag_Mailing.AssignIfDifferent(false);
	sqlvoteraddress.Flag_MainHome.AssignIfDifferent(false);
	sqlvoteraddress.Flag_MainWork.AssignIfDifferent(false);
	sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(false);
	sqlvoteraddress.Flag_OtherWork.AssignIfDifferent(false);
	sqlvoteraddress.Flag_Registration.AssignIfDifferent(false);
	sqlvoteraddress.Flag_Former.Data = true;
	sqlvoteraddress.SqlUpdate(sqlconn,sqlvoteraddress.ContactAddressId.Data);
	sqlvoteraddress.SetData();
	}

	// check for the address specified by the NCOA process (should find one)
	rc = false;
	for(i=0;i<intRows;i++)
	{
	sqlvoteraddress.GetData(i);
	if(sqlvoteraddress.sqladdress.Street.Text.ToLower() == s.ToLower() &&
		sqlvoteraddress.sqladdress.Street2.Text.ToLower() == t.ToLower() &&
		sqlvoteraddress.sqladdress.City.Text.ToLower() == sqlncoa.City.Text.ToLower() &&
		sqlvoteraddress.sqladdress.State.Text.ToLower() == sqlncoa.State.Text.ToLower() && 
		sqlvoteraddress.sqladdress.ZipCode.Text.ToLower() == sqlncoa.ZipCode.Text.ToLower() &&
		sqlvoteraddress.sqladdress.NationCode.Text == "US")
	{
		rc = true;
		break;
	}
	}

	// Failing that, accepts a link whose ZIP matches on its first five characters, so "12345"
	// matches "12345-6789"; only the first such link is used.
	if(!rc)
	{
	// there is another address that corresponds with the address we're looking for, just has a bad zip code
	for(i=0;i<intRows;i++)
	{
		sqlvoteraddress.GetData(i);
		if(sqlvoteraddress.sqladdress.Street.Text.ToLower() == s.ToLower() &&
			sqlvoteraddress.sqladdress.Street2.Text.ToLower() == t.ToLower() &&
			sqlvoteraddress.sqladdress.City.Text.ToLower() == sqlncoa.City.Text.ToLower() &&
			sqlvoteraddress.sqladdress.State.Text.ToLower() == sqlncoa.State.Text.ToLower() && 
			ExtCore_String.Substring(context,sqlvoteraddress.sqladdress.ZipCode.Text.ToLower(),0,5) == 
			ExtCore_String.Substring(context,sqlncoa.ZipCode.Text.ToLower(),0,5) && 
			sqlvoteraddress.sqladdress.NationCode.Text == "US")
		{
		rc = true;

		// Look for the same address with a fresh zip code...
		id = sqladdress.ReadConditional(sqlconn,"US",sqlncoa.State.Text,sqlncoa.City.Text,s,t,"",sqlncoa.ZipCode.Text);
		if(id == 0)
		{
			if(sqlvoter.AddressMainHomeId.Data == sqlvoteraddress.AddressId.Data)
			sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);

			if(sqlvoter.AddressMainWorkId.Data == sqlvoteraddress.AddressId.Data)
			sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);

			if(sqlvoter.AddressDefaultDisplayId.Data == sqlvoteraddress.AddressId.Data)
			sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);

			if(sqlvoter.AddressMailingId.Data == sqlvoteraddress.AddressId.Data)
			sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);

			if(sqlvoter.AddressRegistrationId.Data == sqlvoteraddress.AddressId.Data)
			sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);

			sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
			sqlvoteraddress.SqlUpdate(sqlconn,sqlvoteraddress.ContactAddressId.Data);
			sqlvoteraddress.SetData();
		}
		break;
		}
	}
	}

	// An existing link was found and is still loaded, so it is reactivated and given back the
	// captured roles, and the matching voter id columns are pointed at it. Main home clears other
	// home and main work clears other work, so a link is never both.
	if(rc)
	{
	sqlvoteraddress.Flag_Former.AssignIfDifferent(false);
	if(flgDefaultDisplay) 
	{
		sqlvoteraddress.Flag_DefaultDisplay.Data = flgDefaultDisplay;
		sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqlvoteraddress.AddressId.Data,ref flgUpdateVoter);
	}
	if(flgMailing) 
	{
		sqlvoteraddress.Flag_Mailing.Data = flgMailing;
		sqlvoter.AddressMailingId.AssignIfDifferent(sqlvoteraddress.AddressId.Data,ref flgUpdateVoter);
	}
	if(flgMainHome) 
	{
		sqlvoteraddress.Flag_MainHome.Data = flgMainHome;
		sqlvoter.AddressMainHomeId.AssignIfDifferent(sqlvoteraddress.AddressId.Data,ref flgUpdateVoter);
		sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(false);
	}
	if(flgMainWork) 
	{
		sqlvoteraddress.Flag_MainWork.Data = flgMainWork;
		sqlvoter.AddressMainWorkId.AssignIfDifferent(sqlvoteraddress.AddressId.Data,ref flgUpdateVoter);
		sqlvoteraddress.Flag_OtherWork.AssignIfDifferent(false);
	}
	if(flgOtherHome) sqlvoteraddress.Flag_OtherHome.Data = flgOtherHome;
	if(flgOtherWork) sqlvoteraddress.Flag_OtherWork.Data = flgOtherWork;
	if(flgRegistration) sqlvoteraddress.Flag_Registration.Data = flgRegistration;
	sqlvoteraddress.SqlUpdate(sqlconn,sqlvoteraddress.ContactAddressId.Data);

	// check and update if necessary the carrier route and delivery point for the address
	sqladdress.SqlRead(sqlconn,sqlvoteraddress.AddressId.Data);
	flgUpdate = false;
	sqladdress.ZipCode.AssignIfDifferent(sqlncoa.ZipCode.Text,ref flgUpdate);
	sqladdress.MailCarrierRoute.AssignIfDifferent(sqlncoa.CRRT.Text,ref flgUpdate);
	sqladdress.MailDeliveryPoint.AssignIfDifferent(sqlncoa.DPBC.Text,ref flgUpdate);
	if(flgUpdate) sqladdress.SqlUpdate(sqlconn,sqladdress.AddressId.Data);
	return;
	}

	// No link matched, so an address row for the new location is found or created; a zero return
	// means an address with the full ZIP already exists and is used as is.
	id = sqladdress.ReadConditional(sqlconn,"US",sqlncoa.State.Text,sqlncoa.City.Text,s,t,"",sqlncoa.ZipCode.Text);
	if(id != 0)
	{
	// check for the same address with a five-digit ZIP Code
	id = sqladdress.ReadConditional(sqlconn,"US",sqlncoa.State.Text,sqlncoa.City.Text,s,t,"",ExtCore_String.Substring(context,sqlncoa.ZipCode.Text,0,5));
	if(id == 0)
	{
		// there is another address that corresponds with the address we're looking for, just has a bad zip code
		flgUpdate = false;
		sqladdress.ZipCode.AssignIfDifferent(sqlncoa.ZipCode.Text,ref flgUpdate);
		sqladdress.MailCarrierRoute.AssignIfDifferent(sqlncoa.CRRT.Text,ref flgUpdate);
		sqladdress.MailDeliveryPoint.AssignIfDifferent(sqlncoa.DPBC.Text,ref flgUpdate);
		if(flgUpdate) sqladdress.SqlUpdate(sqlconn,sqladdress.AddressId.Data);
	}
	else
	{
		sqladdress.SqlInitialize();
		sqladdress.AddressTypeId.Data = (int)TrlCore_Enum_AddrType.Residential;
		sqladdress.Street.Text = s;
		sqladdress.Street2.Text = t;
		sqladdress.StreetName.Text = uaa;
		sqladdress.StreetNumber.Text = uab;
		sqladdress.StreetFraction.Text = uba;
		sqladdress.City.Text = sqlncoa.City.Text;
		sqladdress.State.Text = sqlncoa.State.Text;
		sqladdress.ZipCode.Text = sqlncoa.ZipCode.Text;
		sqladdress.NationCode.Text = "US";
		sqladdress.MailCarrierRoute.Text = sqlncoa.CRRT.Text;
		sqladdress.MailDeliveryPoint.Text = sqlncoa.DPBC.Text;
		sqladdress.SqlInsert(sqlconn);
	}
	}

	// the address doesn't exist so it needs to be added
	sqlvoteraddress.SqlInitialize();
	sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
	sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
	sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(flgDefaultDisplay);
	sqlvoteraddress.Flag_Mailing.AssignIfDifferent(flgMailing);
	sqlvoteraddress.Flag_MainHome.AssignIfDifferent(flgMainHome);
	sqlvoteraddress.Flag_MainWork.AssignIfDifferent(flgMainWork);
	sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(flgOtherHome);
	sqlvoteraddress.Flag_OtherWork.AssignIfDifferent(flgOtherWork);
	sqlvoteraddress.Flag_Registration.AssignIfDifferent(flgRegistration);
	sqlvoteraddress.SqlInsert(sqlconn);
	if(sqlvoteraddress.Flag_MainHome.Data)sqlvoter.AddressMainHomeId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);
	if(sqlvoteraddress.Flag_MainWork.Data) sqlvoter.AddressMainWorkId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);
	if(sqlvoteraddress.Flag_Mailing.Data) sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);
	if(sqlvoteraddress.Flag_DefaultDisplay.Data) sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);
	if(sqlvoteraddress.Flag_Registration.Data) sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data,ref flgUpdateVoter);
}
/// <summary>
/// Puts the normalised source phone into the home slot and shifts older numbers down. For example
/// home A, alt B and source C give home C, alt A and alt2 B; the previous alt2 is overwritten. An
/// empty or unparseable phone changes nothing.
/// </summary>
public void ActionProcess_PhoneNumbers(ExtCore_SqlConn sqlconn,ref bool flgUpdateVoter)
{
	string s, t;

	if(sqlncoa.Phone.Text == "") return;

	s = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlncoa.Phone.Text);
	if(s == "") return;
	// Numbers move down only when the new phone differs from the current home phone; a blank home
	// phone is simply filled.
	if(s != sqlvoter.PhoneHome.Text)
	{
	if(sqlvoter.PhoneHome.Text != "") 
	{
		if(sqlvoter.PhoneAlt.Text != "")
		{
		sqlvoter.PhoneAlt2.AssignIfDifferent(sqlvoter.PhoneAlt,ref flgUpdateVoter);
		sqlvoter.PhoneAlt2Ext.AssignIfDifferent(sqlvoter.PhoneAltExt);
		}
		sqlvoter.PhoneAlt.AssignIfDifferent(sqlvoter.PhoneHome,ref flgUpdateVoter);
		sqlvoter.PhoneAltExt.AssignIfDifferent(sqlvoter.PhoneHomeExt,ref flgUpdateVoter);
	}
	sqlvoter.PhoneHome.AssignIfDifferent(s,ref flgUpdateVoter);
	// The home extension is cleared because the new number comes without one.
	sqlvoter.PhoneHomeExt.AssignIfDifferent("",ref flgUpdateVoter);
	}
	// A DNC flag of Y is recorded as text in the home extension; it is written after the clearing
	// above, so it stays in place.
	if(sqlncoa.Dnc_flg.Text == "Y")
	{
	t = "DNC Flag = Y";
	sqlvoter.PhoneHomeExt.AssignIfDifferent(t,ref flgUpdateVoter);
	}
}
/// <summary>
/// Builds the form: the table name box, the NCOA checkbox with its three address-type radio buttons
/// indented under it, and the phone checkbox. It also fills in a default table name and turns on
/// the progress bar that ActionProcess drives.
/// </summary>
protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
{
	Text = "Import NCOA updates, other data fields";

	layout.OpenSection();
	layout.OpenColumn();
	ctlTableName = layout.CreateTextBox("Source Table",200,255);
	ctlImportNCOA = layout.CreateCheckBox("Import NCOA data",300);
	layout.OpenIndent();
	ctlUseHomeAddress = layout.CreateRadioButton("Source contains home address",250);
	ctlUseWorkAddress = layout.CreateRadioButton("Source contains work address",250);
	ctlUseMailingAddress = layout.CreateRadioButton("Source contains mailing address",250);
	layout.CloseIndent();
	ctlImportPhone = layout.CreateCheckBox("Import phone numbers",300);
	layout.CloseColumn();
	layout.CloseSection();

	ctlTableName.Text = "MelissaDataNCOA";

	OverallLabelHeight = 30;
	IncludeProgressBar = true;
}
/// <summary>
/// Left empty; all input checks are made at the start of ActionProcess.
/// </summary>
public override void VerifyParameters()
{
}
}
}
