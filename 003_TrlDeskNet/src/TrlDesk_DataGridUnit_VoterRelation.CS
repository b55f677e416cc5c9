using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_VoterRelation : TrlDesk_DataGridUnit
	{ // class
	public ExtCore_Delegate_EmailSent EmailSent;
	/// <summary>
	/// Log types the log note transfer leaves alone; no log type row carries the id, so it only
	/// needs to be unique.
	/// </summary>
	private enum LogNoteTypeId { Savable = 83314 }

	public int VoterId;
	public TrlDesk_Card_Voter Cardvoter;

	public TrlCore_SqlTable_Voter sqlvoterobject;
	public TrlCore_SqlTable_Voter sqlvotersubject;
	public TrlCore_SqlTable_VoterRelation sqlvoterrelation;
	public TrlCore_SqlTable_Relation sqlrelationtrl;

	public bool FlgReadOnly = false; //EXTCUST

// ==============================================================================
// TrlDesk_DataGridUnit_VoterRelation -- DataGridUnit Constructor
// ==============================================================================
public TrlDesk_DataGridUnit_VoterRelation (TrlCore_Context context) : base (context)
 { // method
 // set up options
	if (context.global.Developer) Debug = true;			// DEV
	AllowExport = context.global.AllowExport;			// VERS
	ShowNewButton =				true;
	ShowToolStrip = 			true;
	ShowRefreshButton =			true;
	ShowSortFilterFormatButtons = true;
	ShowIncludeColumn		 =	true;
	AllowFormatSave = 			true;
	AllowFormatDefault =		true;
	ShowSummary		 =		 	true;
	MultiSelect = 	 			true;
	
// call the base (which constructs our databound datagrid)

	PrepareBase ();
 } // method
public override void ActionNew ()
{ // method
// verify that object table is non-empty
	if (sqlvotersubject.ContactId.Data == 0)
	 { // bad 
		ExtDesk_Util.DisplayError ("Please save the "+context.global.VoterTitle.ToLower()+" record before creating a relationship.");
		return;
	 } // bad 
	
	TrlDesk_Compact_FindVoter panel = new TrlDesk_Compact_FindVoter (context, this);
	
	panel.StrFirstName = "";
	panel.StrLastName = "";
	panel.SubjectVoterId = VoterId;
	
	panel.LaunchAsModalDialog ();
	
	try 
	{ // try to launch panel
	 if (panel.DialogResult == DialogResult.Cancel)
	 return;
	 
	// create a new relation, given the child voter id
	
	CreateNewRelation (panel.VoterID);
	
	// refresh the summary	
	PrepareSummaryGrid_Refresh();
	SetCaptionWithCount ("Relationships");
	} // try to launch panel

	finally 
	{
	   panel.FreeResources();
	} // should always do this
}
public override void ActionRefresh ()
{ // method


	sqlvoterrelation.SqlClear();
	sqlvoterrelation.VerifyColumnsInSyncWithDescriptors ();
	sqlvoterrelation.SelectRebuild ();
	sqlvoterrelation.VerifyColumnsInSyncWithDescriptors ();
	
	TrlDesk_Compact_LoadRelations panel = new TrlDesk_Compact_LoadRelations (context, this);

	panel.VoterId = VoterId;
	panel.sqlvoterrelation = sqlvoterrelation;
	panel.LaunchAsModalDialog ();
	panel.FreeResources();
	
	SetAutoSizeRowsAsAppropriate ();
	PrepareSummaryGrid_Refresh();
	SetCaptionWithCount ("Relationships");

} // method
public void CreateNewRelation (int intVoterId)
{ // method
	TrlCore_SqlTable_Voter new_sqlvoterchild;

// everything is okay, so try to create the new relation entry;
//	 first, have them fill in the necessary stuff

	if (intVoterId == VoterId) // can't relate a voter to itself
	 { // complain
	 ExtDesk_Util.DisplayError ( "Subject and object "+context.global.VoterTitlePlural.ToLower()+
	 " are the same.  Operation rejected.");
	 return;
	 } // complain


// first, get the voter; if for a reason we can't find them, stop
	new_sqlvoterchild = new TrlCore_SqlTable_Voter (context);

	new_sqlvoterchild.JoinOuter_DefaultDisplayAddress();


	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.ContactId);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.LastName);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.FirstName);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.MiddleName);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.FirstLastName);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.sqladdressDefaultDisplay.Street);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.sqladdressDefaultDisplay.Street2);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.sqladdressDefaultDisplay.City);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.sqladdressDefaultDisplay.State);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.Sex);
	
	if (context.global.IsInternalMarketingMode)
	 { // more stuff
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.EmailAddress);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.EmailListFlag);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.PhoneHome);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.PhoneCell);
	new_sqlvoterchild.SelectColumn (new_sqlvoterchild.PhoneBus);
	 } // more stuff
 
	if (new_sqlvoterchild.SqlReadConditional (null, intVoterId) != 0)
	 return;

		
 
// then display the relation details card

	int intRow;

	TrlDesk_Card_VoterRelation panel = 
	new TrlDesk_Card_VoterRelation (context, panelformOwner);

	
   	panel.CallerDataRow = null;
	panel.sqltableCaller = ExtCore_SqlTable.GetReference_Static (context, sqlvoterrelation);

	
	panel.sqlvoterrelation.sqlvoterSubject.CopySelected (sqlvotersubject, flgBothMustBeSelected: true, flgIncludeDerived: true);
	panel.sqlvoterrelation.sqlvoterObject.CopySelected (new_sqlvoterchild, flgBothMustBeSelected: true, flgIncludeDerived: true);

    DialogResult dialogresult;
    

	dialogresult = panel.LaunchAsModalDialog ();

	try 
	{ // try to launch panel
	 if (dialogresult != DialogResult.OK)
	 return;
	 
	// reset this variable as we don't want the card to alter it
	sqlvoterrelation.SqlInitialize ();
	
	// ensure that we detect the change stemming from this vote
	sqlvoterrelation.Include.Data = true;

	sqlvoterrelation.CopySelected (panel.sqlvoterrelation, flgBothMustBeSelected: true, flgIncludeDerived: true);
	
	// now, replace the relation object with the voter that was read
	sqlvoterrelation.sqlvoterObject.CopySelected (new_sqlvoterchild, flgBothMustBeSelected: true, flgIncludeDerived: true);
	
	// Find the relation at hand
	TrlCore_SqlTable_Relation sqlrelation_look = sqlrelationtrl.sqldatabase.LoadCached_GetRelations();
	sqlrelation_look.FindRow (panel.sqlvoterrelation.RelationKey.Data);
	
	if (sqlrelation_look.drow == null)
		throw new ExtCore_Exception ();
		
	sqlvoterrelation.sqlrelation.Description.Text = sqlrelation_look.Description.Text;
	// create datarow
	sqlvoterrelation.CreateDataRow ();
	
	// Find the new record that we've created
	intRow = sqlvoterrelation.FindRowThruView (sqlvoterrelation.VoterRelationKey.Data);
	if (intRow == -1)
	 throw new ExtCore_Exception ();
	 

	PositionRow (intRow);
	
	if (sqlvoterrelation.PrimaryContact.Data)
	 { // update the labels if primary contact
		Cardvoter.sqlvoterrelationPrimaryContact.SqlRead (null, sqlvoterrelation.VoterRelationKey.Data);
		Cardvoter.SetContactInfo ();
	 } // update the labels if primary contact

	} // try to launch panel

	finally 
	{
	   panel.FreeResources();
	} // should always do this
	
// refresh the summary	
	PrepareSummaryGrid_Refresh();
	SetCaptionWithCount ("Relationships");

// highlight the details tab if needed
	if (Cardvoter.TabpageRelation != null)
    { // xtab page
	 Cardvoter.TabpageRelation.DrawTabItemIfNeeded ();
    } // xtab page

} // method CreateNewRelation
public void InheritReadOnlyState (bool flgReadOnlyParent) //EXTCUST
 { // method
	FlgReadOnly = flgReadOnlyParent;

	if (!context.global.AllowUpdate_Voter)
	 FlgReadOnly = true;

	if (FlgReadOnly)
	 SetEnableState_NewButton (false);
 } // method
public void OnCellContextMenuStripNeeded (Object sender, DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs)
{ // method
	ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip (context);

	DataGridViewCell gridviewcell;
	int	intRow, intCol;

	intRow = datagridviewcellmenustripneededeventargs.RowIndex;
	intCol = datagridviewcellmenustripneededeventargs.ColumnIndex;

// get the grid view cell to which the menu corresponds
	gridviewcell = datagridview [intCol, intRow];

// position the cursor to this cell.  specifically, we are telling the DataUnit
// panel that this is the current object to be dealt with.
	Position (intCol, intRow);

// add a few facilities
	contextmenustrip.CreateMenuItem (ExtDesk_Icon.user16b, 	// add  a new relation of the current type
	"Additional relationship...", intRow,
	OnRightClick_NewRelation);

	contextmenustrip.CreateMenuItem (ExtDesk_Icon.calendar16, 	// add  a new period of the current relation
	"Additional relationship period...", intRow,
	OnRightClick_NewPeriod);

	if (sqlvoterrelation.sqldatabase.IsLicense)
	{
	contextmenustrip.CreateMenuItem ("[Internal] Get Addresses", 	// get the addresses in the other file
	intRow, OnRightClick_GetAddresses);

	contextmenustrip.CreateMenuItem ("[Internal] Get Email Messages", // get the messages in the other file
	intRow, OnRightClick_GetEmailMessages); 	

	contextmenustrip.CreateMenuItem ("[Internal] Get Log Notes", 	// get the notes *from* the other file
	intRow, OnRightClick_GetLogNotes); 	
	}

	contextmenustrip.CreateMenuItem("Copy Cell Value to Clipboard",
	gridviewcell, GetCellValue);

// attache to the CellMenuStripEventArgs so we get what we need
	datagridviewcellmenustripneededeventargs.ContextMenuStrip = contextmenustrip;

} // method
// Onclickemail
public override async void OnClickEmail (ExtDesk_DataGridViewLinkCell datagridviewlinkcell)
{
	// verify that WebView2 is available
	if (context.global.WebView2FailedInitialization)
	{
		ExtDesk_Compact_WebView2RunTimeMessage panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(context, this);
		panelCompact.LaunchAsModalDialog();
		return;
	}
	// if for some reason that we don't have a strEmail return
	if (!(datagridviewlinkcell.Value is string))
        return;
            
	string strEmail = (string) datagridviewlinkcell.Value;
	if (strEmail == "") 
        return;

	// set sqlvoter properties
	sqlvoterrelation.GetDataThruView	 (datagridviewlinkcell.RowIndex);

	if (context.global.IsInternalMarketingMode)
	 { // internal stuff
		if (Cardvoter.IsUpdated ())
		 { // verify addresses extracted
			ExtDesk_Util.DisplayError ("Please save this record before emailing one of the relations.");
			return;
		 } // verify addresses extracted

		if (Cardvoter.sqlvoter.sqlorg.OrgTypeId.NullValue)
		 { // complain
		    ExtDesk_Util.DisplayError ("Please specify the organization type before emailing one of the relations.");
			return;
		 } // complain
	 } // internal stuff


	// call the local email stuff
	TrlCore_SqlTable_EmailSelection sqlemailselection = sqlvoterrelation.CreateEmailSelectionTable ();
	sqlvoterrelation.LoadEmailSelectionTable (sqlemailselection, strEmail);

	string strAddressTo, strAddressCc;
	ExtCore_ArrayList arraylistTo, arraylistCC;

	sqlemailselection.GetAddressLists (out strAddressTo, out arraylistTo, out strAddressCc, out arraylistCC);

// call the card to send
	if (!context.global.SendTranEmailThruTB)
	 { // standard email
		await Cardvoter.SendEmail (strAddressTo);

		return;
	 } // standard email

// if we're here, use the email service
		strAddressCc = ""; // for the time being
		arraylistCC = new ExtCore_ArrayList (context); // for the time being
		
		TrlDesk_Card_Email_Writer_Single cardemailwritersingle = new TrlDesk_Card_Email_Writer_Single (context, formContainer);


		Cardvoter.Cardemailwritersingle = cardemailwritersingle;
		cardemailwritersingle.Cardvoter = Cardvoter;

		// complete prepare
		await cardemailwritersingle.PrepareAsync ();

		cardemailwritersingle.SetStartLocationToCenterParent();
		if (context.global.IsInternalMarketingMode)
		cardemailwritersingle.Launch (VoterId, sqlvoterrelation.ObjectVoterKey.Data, sqlvoterrelation.sqlvoterObject, strAddressTo, strAddressCc);
		else
		cardemailwritersingle.Launch (sqlvoterrelation.ObjectVoterKey.Data, strAddressTo);

		cardemailwritersingle.Delegateemailsent = Cardvoter.OnEmailSent;
		cardemailwritersingle.LaunchAsModelessDialog (Cardvoter.formContainer, Cardvoter.OnClosed_EmailForm);
}
public void OnDragDrop (object sender, DragEventArgs drageventargs)
 { // method
	if (context.global.Processing) return; // MULTI
	context.global.Processing = true; // MULTI

	try
	 { // protect
		OnDragDrop_Body (sender, drageventargs);
	 } // protect

	finally
	 { // finally
		context.global.Processing = false; // MULTI
	 } // finally
 } // method
public void OnDragDrop_Body (object sender, DragEventArgs drageventargs)
 { // method

// get the voter object from the global data
	Object objectVoterId = globalDesk.DragSourceObject;
	 if (objectVoterId == null) return;

// see whether it is a voter id
	if (!(objectVoterId is Int32)) return;
	int intSubject = (Int32) objectVoterId;

	Enabled = false;

	try
	{ // try
// create a new relation, given the child voter id
	CreateNewRelation (intSubject);
	} // try

	finally
	{ // re-enable
		Enabled = true;
	} // re-enable
 } // method
public void OnDragOver (Object sender, DragEventArgs drageventargs)
 { // method

// DROP EFFECT: move, since that's what our default is
	drageventargs.Effect = DragDropEffects.Move;
 } // method
public void OnRightClick_GetAddresses (Object sender, EventArgs evArgs)
{ // method
// get the cell that was clicked
	int intRow;
	ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem) sender;

	intRow = (int) toolstripmenuitem.Tag;

// get the data from the row
	sqlvoterrelation.GetDataThruView (intRow);

	DataRow datarow = sqlvoterrelation.drow;

	if ((int) sqlvotersubject.ContactId.Data == 0)
	{ // cannot do
		ExtDesk_Util.DisplayError ("Please save current record before attempting to retrieve addresses associated with another record.");
		return;
	} // cannot do


// verify intent
	DialogResult dialogresult;
	string strMessage = "Addresses from "+context.global.VoterTitle+" \""+sqlvoterrelation.sqlvoterObject.GetDescription ()+"\" will be retrieved and reassigned to this "+context.global.VoterTitle+".";

	dialogresult = ExtDesk_MessageBox.VerifyIntent (this, strMessage);
	if (dialogresult == DialogResult.Cancel) return;

// do a low-level do
	string strMessageAction;
	ExtCore_SqlConn objectConnTran = null;

// first, reassign the addresses

	TrlCore_SqlTable_VoterAddress sqladdress = new TrlCore_SqlTable_VoterAddress (context);
	sqladdress.SelectAll ();

// setup the voter record
	TrlCore_SqlTable_Voter sqlvoterfluff = new TrlCore_SqlTable_Voter (context);
	sqlvoterfluff.SelectColumn (sqlvoterfluff.ContactId);
	sqlvoterfluff.SelectColumn (sqlvoterfluff.DefaultDisplayAddressType);
	sqlvoterfluff.SelectColumn (sqlvoterfluff.AddressDefaultDisplayId);
	sqlvoterfluff.SelectColumn (sqlvoterfluff.AddressMailingId);
	sqlvoterfluff.SelectColumn (sqlvoterfluff.AddressMainHomeId);
	sqlvoterfluff.SelectColumn (sqlvoterfluff.AddressMainWorkId);
	sqlvoterfluff.SelectColumn (sqlvoterfluff.AddressRegistrationId);

// do the trasnfer
	strMessageAction = "Addresses transferred: "+sqlvotersubject.GetDescription()+" <- "+sqlvoterrelation.sqlvoterObject.GetDescription();
	
	sqladdress.BeginAuditTran (ref objectConnTran, 5498,
	sqlvotersubject.ContactId.Data, strMessageAction);

	sqladdress.ContactId.Data = sqlvotersubject.ContactId.Data;
	sqladdress.AltWhere (sqladdress.ContactId, "=", sqlvoterrelation.ObjectVoterKey.Data);

	sqladdress.SqlUpdate (objectConnTran);

	// clear out the pointers to detail
	sqlvoterfluff.DefaultDisplayAddressType.Assign (0);
	sqlvoterfluff.AddressDefaultDisplayId.AssignNullIfZero (0);
	sqlvoterfluff.AddressMailingId.AssignNullIfZero (0);
	sqlvoterfluff.AddressMainHomeId.AssignNullIfZero (0);
	sqlvoterfluff.AddressMainWorkId.AssignNullIfZero (0);
	sqlvoterfluff.AddressRegistrationId.AssignNullIfZero (0);

	sqlvoterfluff.AltWhere (sqlvoterfluff.ContactId, "=", sqlvoterrelation.ObjectVoterKey.Data);
	sqlvoterfluff.SqlUpdate (objectConnTran);
	
	sqladdress.CommitAuditTran (ref objectConnTran);

// inform user
	ExtCore_Util.DisplayResult (context, strMessageAction);
} // method
public void OnRightClick_GetEmailMessages (Object sender, EventArgs evArgs) //EXTCUST
{ // method
// get the cell that was clicked
	int intRow;
	ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem) sender;

	intRow = (int) toolstripmenuitem.Tag;

// get the data from the row
	sqlvoterrelation.GetDataThruView (intRow);

	DataRow datarow = sqlvoterrelation.drow;

	if ((int) sqlvotersubject.ContactId.Data == 0)
	{ // cannot do
		ExtDesk_Util.DisplayError ("Please save current record before attempting to retrieve email messages from another associated with another record.");
		return;
	} // cannot do


// verify intent
	DialogResult dialogresult;
	string strMessage = "Email messages sent "+context.global.VoterTitle+" \""+sqlvoterrelation.sqlvoterObject.GetDescription ()+"\" will be retrieved and reassigned to this "+context.global.VoterTitle+".";

	dialogresult = ExtDesk_MessageBox.VerifyIntent (this, strMessage);
	if (dialogresult == DialogResult.Cancel) return;

// do a low-level do
	string strMessageAction;
	ExtCore_SqlConn objectConnTran = null;

	TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage (context);
	sqlemailmessage.SelectAll ();

	strMessageAction = "Email messages transferred: "+sqlvotersubject.GetDescription()+" <- "+sqlvoterrelation.sqlvoterObject.GetDescription();
	
	sqlemailmessage.BeginAuditTran (ref objectConnTran, 5498,
	sqlvotersubject.ContactId.Data, strMessageAction);

	sqlemailmessage.VoterId.Data = sqlvotersubject.ContactId.Data;
	sqlemailmessage.AltWhere (sqlemailmessage.VoterId, "=", sqlvoterrelation.ObjectVoterKey.Data);

	sqlemailmessage.SqlUpdate (objectConnTran);
	sqlemailmessage.CommitAuditTran (ref objectConnTran);

// inform user
	ExtCore_Util.DisplayResult (context, strMessageAction);
} // method
public void GetCellValue(object sender, EventArgs evArgs)
{
	StringBuilder stringbuildergetvalue = new StringBuilder (((DataGridViewCell) ((ExtDesk_ToolStripMenuItem) sender).Tag).Value?.ToString());

	if (string.IsNullOrWhiteSpace(stringbuildergetvalue.ToString()))
	 { // warning
		ExtCore_Util.DisplayResult (context,
		 "Nothing copied to clipboard Text value for cell was null or white space");
		return;
	 } // warning
				// copy the string builder to the clip board
	Clipboard.SetText(stringbuildergetvalue.ToString());
}
public void OnRightClick_GetLogNotes (Object sender, EventArgs evArgs) //EXTCUST
{ // method
// get the cell that was clicked
	int intRow;
	ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem) sender;

	intRow = (int) toolstripmenuitem.Tag;

// get the data from the row
	sqlvoterrelation.GetDataThruView (intRow);

	DataRow datarow = sqlvoterrelation.drow;

	if ((int) sqlvotersubject.ContactId.Data == 0)
	{ // cannot do
		ExtDesk_Util.DisplayError ("Please save current record before attempting to retrieve log notes associated with another record.");
		return;
	} // cannot do

// verify intent
	DialogResult dialogresult;
	string strMessage = "Log notes from "+context.global.VoterTitle+" \""+sqlvoterrelation.sqlvoterObject.GetDescription ()+"\" will be retrieved and reassigned to this "+context.global.VoterTitle+".";

	dialogresult = ExtDesk_MessageBox.VerifyIntent (this, strMessage);
	if (dialogresult == DialogResult.Cancel) return;

// do a low-level do
	string strMessageAction;
	ExtCore_SqlConn objectConnTran = null;

	TrlCore_SqlTable_Log sqllog = new TrlCore_SqlTable_Log (context);
	sqllog.SelectAll ();

	strMessageAction = "Log notes transferred: "+sqlvotersubject.GetDescription()+" <- "+sqlvoterrelation.sqlvoterObject.GetDescription();

	sqllog.BeginAuditTran (ref objectConnTran, 5498,
	sqlvotersubject.ContactId.Data, strMessageAction);

	sqllog.OwnerId.Data = sqlvotersubject.ContactId.Data;
	sqllog.AltWhere (sqllog.OwnerType, "=", sqlvotersubject.GetClassId ());
	sqllog.AltWhereAnd (sqllog.OwnerId, "=", sqlvoterrelation.ObjectVoterKey.Data);
	sqllog.AltWhereAnd (sqllog.LogTypeId, "<>", (int) LogNoteTypeId.Savable); // if savable, don't modify

	sqllog.SqlUpdate (objectConnTran);

	sqllog.CommitAuditTran (ref objectConnTran);

// inform user
	ExtCore_Util.DisplayResult (context, strMessageAction);
} // method
public void OnRightClick_NewPeriod (Object sender, EventArgs evArgs)
{ // method
// get the cell that was clicked
	int intRow;
	ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem) sender;

	intRow = (int) toolstripmenuitem.Tag;

// get the data from the row
	sqlvoterrelation.GetDataThruView (intRow);
	
	TrlDesk_Card_VoterRelation panel = 
	new TrlDesk_Card_VoterRelation (context, panelformOwner);

   	panel.CallerDataRow = null;
	panel.sqltableCaller = ExtCore_SqlTable.GetReference_Static (context, sqlvoterrelation);
	
	

// show the object voter details

	TrlCore_SqlTable_Voter sqlvoter1, sqlvoter2;
	string strLastName, strFirstName, strMiddleName;

	sqlvoter2 = new TrlCore_SqlTable_Voter (context);
	
	sqlvoter2.SelectColumn (sqlvoter2.ContactId);
	sqlvoter2.SelectColumn (sqlvoter2.Sex);
	sqlvoter2.SqlRead (null, sqlvoterrelation.SubjectVoterKey.Data);
	
	sqlvoter1 = new TrlCore_SqlTable_Voter (context);
	
	sqlvoter1.SelectColumn (sqlvoter1.ContactId);
	sqlvoter1.SelectColumn (sqlvoter1.FirstLastName);
	sqlvoter1.SelectColumn (sqlvoter1.Sex);
	sqlvoter1.SqlRead (null, sqlvoterrelation.ObjectVoterKey.Data);


	panel.sqlvoterrelation.sqlvoterSubject.CopySelected (sqlvoter2, flgBothMustBeSelected: true, flgIncludeDerived: true);
	panel.sqlvoterrelation.sqlvoterObject.CopySelected (sqlvoter1, flgBothMustBeSelected: true, flgIncludeDerived: true);
	panel.sqlvoterrelation.RelationKey.Data = sqlvoterrelation.RelationKey.Data;

	panel.Prepare();
	panel.ctlRelation.ReadOnly = true;
	panel.ctlNew.Enabled = false;
	panel.ctlRefresh.Enabled = false;

    DialogResult dialogresult;
    

	dialogresult = panel.LaunchAsModalDialog ();

	try 
	{ // try to launch panel
	 if (dialogresult != DialogResult.OK)
	 return;
	 
// store the pertinent info that the user may have changed (and that the main
// SqlTable stores).  we assume that this (which actually exists) stands proxy
// for another object which exists at the data table level, hence, this won't
// compromise the datatable that is 1:1 with sqlvoterrelation
	strLastName   = sqlvoterrelation.sqlvoterObject.LastName.Text;
	strFirstName  = sqlvoterrelation.sqlvoterObject.FirstName.Text;
	strMiddleName = sqlvoterrelation.sqlvoterObject.MiddleName.Text;


// insert them into the persistent sqlvoterrelation object, which will eventually
// go through to the global data (via OnClosed)

	// reset this variable as we don't want the card to alter it
	sqlvoterrelation.SqlInitialize ();
	// ensure that we detect the change stemming from this vote
	sqlvoterrelation.Include.Data = true;
	
	sqlvoterrelation.CopySelected (panel.sqlvoterrelation, flgBothMustBeSelected: true, flgIncludeDerived: true);
	
	// now, replace the relation object with the latest from the panel
	sqlvoterrelation.sqlvoterObject.CopySelected (panel.sqlvoterrelation.sqlvoterObject, flgBothMustBeSelected: true, flgIncludeDerived: true);
	
	sqlvoterrelation.sqlvoterObject.LastName.Text  = strLastName;
	sqlvoterrelation.sqlvoterObject.FirstName.Text = strFirstName;
	sqlvoterrelation.sqlvoterObject.MiddleName.Text = strMiddleName;

	// find the relation details
	TrlCore_SqlTable_Relation sqlrelation = sqlrelationtrl.sqldatabase.LoadCached_GetRelations();
	sqlrelation.FindRow (panel.sqlvoterrelation.RelationKey.Data);
	if (sqlrelation.drow == null)
		throw new ExtCore_Exception ();

	sqlvoterrelation.sqlrelation.Description.Text = sqlrelation.Description.Text;

	// create datarow
	sqlvoterrelation.CreateDataRow ();
	
	// Find the new record that we've created
	intRow = sqlvoterrelation.FindRowThruView (sqlvoterrelation.VoterRelationKey.Data);
	if (intRow == -1)
	 throw new ExtCore_Exception ();

	PositionRow (intRow);
	} // try to launch panel

	finally 
	{
	   panel.FreeResources();
	} // should always do this

// refresh the summary	
	PrepareSummaryGrid_Refresh();
	SetCaptionWithCount ("Relationships");
} // method
public void OnRightClick_NewRelation (Object sender, EventArgs evArgs)
{ // method
// get the cell that was clicked
	int intRow;
	ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem) sender;

	intRow = (int) toolstripmenuitem.Tag;

// get the data from the row
	sqlvoterrelation.GetDataThruView (intRow);
	
	TrlDesk_Card_VoterRelation panel = 
	new TrlDesk_Card_VoterRelation (context, panelformOwner);

   	panel.CallerDataRow = null;
	panel.sqltableCaller = ExtCore_SqlTable.GetReference_Static (context, sqlvoterrelation);
	
	

// show the object voter details

	TrlCore_SqlTable_Voter sqlvoter1, sqlvoter2;
	string strLastName, strFirstName, strMiddleName;

	sqlvoter2 = new TrlCore_SqlTable_Voter (context);
	
	sqlvoter2.SelectColumn (sqlvoter2.ContactId);
	sqlvoter2.SelectColumn (sqlvoter2.Sex);
	sqlvoter2.SqlRead (null, sqlvoterrelation.SubjectVoterKey.Data);
	
	sqlvoter1 = new TrlCore_SqlTable_Voter (context);
	
	sqlvoter1.SelectColumn (sqlvoter1.ContactId);
	sqlvoter1.SelectColumn (sqlvoter1.FirstLastName);
	sqlvoter1.SelectColumn (sqlvoter1.Sex);
	sqlvoter1.SqlRead (null, sqlvoterrelation.ObjectVoterKey.Data);


	panel.sqlvoterrelation.sqlvoterSubject.CopySelected (sqlvoter2, flgBothMustBeSelected: true, flgIncludeDerived: true);
	panel.sqlvoterrelation.sqlvoterObject.CopySelected (sqlvoter1, flgBothMustBeSelected: true, flgIncludeDerived: true);

    DialogResult dialogresult;
    

	dialogresult = panel.LaunchAsModalDialog ();

	try 
	{ // try to launch panel
	 if (dialogresult != DialogResult.OK)
	 return;
	 
// store the pertinent info that the user may have changed (and that the main
// SqlTable stores).  we assume that this (which actually exists) stands proxy
// for another object which exists at the data table level, hence, this won't
// compromise the datatable that is 1:1 with sqlvoterrelation
	strLastName   = sqlvoterrelation.sqlvoterObject.LastName.Text;
	strFirstName  = sqlvoterrelation.sqlvoterObject.FirstName.Text;
	strMiddleName = sqlvoterrelation.sqlvoterObject.MiddleName.Text;


// insert them into the persistent sqlvoterrelation object, which will eventually
// go through to the global data (via OnClosed)

	// reset this variable as we don't want the card to alter it
	sqlvoterrelation.SqlInitialize ();
	// ensure that we detect the change stemming from this vote
	sqlvoterrelation.Include.Data = true;
	
	sqlvoterrelation.CopySelected (panel.sqlvoterrelation, flgBothMustBeSelected: true, flgIncludeDerived: true);
	
	// now, replace the relation object with the latest from the panel
	sqlvoterrelation.sqlvoterObject.CopySelected (panel.sqlvoterrelation.sqlvoterObject, flgBothMustBeSelected: true, flgIncludeDerived: true);
	
	sqlvoterrelation.sqlvoterObject.LastName.Text  = strLastName;
	sqlvoterrelation.sqlvoterObject.FirstName.Text = strFirstName;
	sqlvoterrelation.sqlvoterObject.MiddleName.Text = strMiddleName;

	// find the relation details
	TrlCore_SqlTable_Relation sqlrelation = sqlrelationtrl.sqldatabase.LoadCached_GetRelations();
	sqlrelation.FindRow (panel.sqlvoterrelation.RelationKey.Data);
	if (sqlrelation.drow == null)
		throw new ExtCore_Exception ();
			
	sqlvoterrelation.sqlrelation.Description.Text = sqlrelation.Description.Text;
	// create datarow
	sqlvoterrelation.CreateDataRow ();
	
	// Find the new record that we've created
	intRow = sqlvoterrelation.FindRowThruView (sqlvoterrelation.VoterRelationKey.Data);
	if (intRow == -1)
	 throw new ExtCore_Exception ();

	PositionRow (intRow);
	} // try to launch panel

	finally 
	{
	   panel.FreeResources();
	} // should always do this

// refresh the summary	
	PrepareSummaryGrid_Refresh();
	SetCaptionWithCount ("Relationships");

// highlight the details tab if needed
	Cardvoter.TabpageRelation.DrawTabItemIfNeeded ();
} // method
public void Prepare (TrlCore_SqlTable_Voter sqlvotersubject)
{ // method
   this.sqlvotersubject = sqlvotersubject;

   Prepare_CreateTable ();
	
// setup local
	TrlCore_SqlTable_Voter sqlvoter = sqlvoterrelation.sqlvoterObject;
	TrlCore_SqlTable_Relation sqlrelation = sqlvoterrelation.sqlrelation;
	
// perform the preparation for the datagridunit (base.class)

	Prepare_Format (sqlvoterrelation);
	datatable = sqlvoterrelation.dtable;

// set the caption
	SetCaptionText ("Relationships");

// add sorting
	
	string strDataSortCriteria;

	if (context.global.ShowMostRecentDateFirst) // show recent first
	  strDataSortCriteria =
		// vary this order
	    sqlvoter.LastName.GridColName                  +
	     "," + sqlvoter.FirstName.GridColName          +
	     "," + sqlvoter.MiddleName.GridColName         +
	     "," + sqlrelation.Description.GridColName     +
	     "," + sqlvoterrelation.DateStarted.GridColName +" DESC" +
	     "," + sqlvoterrelation.DateEnded.GridColName +" DESC" +
	     "," + sqlvoterrelation.VoterRelationKey.GridColName;
	else // standard date ordering
	  strDataSortCriteria =
		// vary this order                                      
	    sqlvoter.LastName.GridColName                  +
	     "," + sqlvoter.FirstName.GridColName          +
	     "," + sqlvoter.MiddleName.GridColName         +
	     "," + sqlrelation.Description.GridColName     +
	     "," + sqlvoterrelation.DateStarted.GridColName +
	     "," + sqlvoterrelation.DateEnded.GridColName +
	     "," + sqlvoterrelation.VoterRelationKey.GridColName;

	dataview.Sort = strDataSortCriteria;



// allow drag and drop
	datagridview.AllowDrop = true;

	base.RegisterDragDrop (new DragEventHandler (OnDragDrop));
	base.RegisterDragOver (new DragEventHandler (OnDragOver));


// add a right click menu
	CellContextMenuStripNeededEventHandler += new DataGridViewCellContextMenuStripNeededEventHandler(OnCellContextMenuStripNeeded);

	PrepareHandlers ();
 } // method 
public override ExtCore_SqlTable Prepare_CreateTable ()
 { // method
	if (sqlvoterrelation != null)
	 throw new ExtCore_Exception ("redundant Prepare Table request");


	sqlvoterrelation = new 
		TrlCore_SqlTable_VoterRelation (context);

	sqlvoterobject  = sqlvoterrelation.Join_VoterObject ();
	sqlvoterobject.JoinOuter_DefaultDisplayAddress();

	sqlrelationtrl = sqlvoterrelation.Join_Relation ();

	sqlvoterobject.LinksEnabled = true; //EXTCUST


	sqlvoterrelation.SetOwner (panelformOwner); // for error handling
	return sqlvoterrelation;
 } // method

public override void Prepare_SystemFormat ()
 { // method
// delete all columns to rebuild
	DeleteAllColumns ();

	if (context.global.IsInternalMarketingMode)
	 { // different columns
		Prepare_SystemFormat_Internal ();
		return;
	 } // different columns

// put one column for a checkbox at the beginning so user can 
// put in new stuff (the first three parameters must bear an ID, a 
// Linked Column, and a TextBoxColumn, repsectively)
	CreateIncludeColumn ();

	CreateLinkColumn (		 sqlvoterrelation.VoterRelationKey,	"ID",    50);
	CreateLinkColumn (		 sqlvoterobject.ContactId,			"ID",     0);		// HIDDEN
	CreateLinkColumn (		 sqlvoterobject.LastName,			"Last Name", 80);
	CreateLinkColumn (		 sqlvoterobject.FirstName,			"First Name", 80);
	CreateLinkColumn (		 sqlvoterobject.MiddleName,			"Middle Name", 25);

	CreateTextBoxColumn (	 sqlvoterrelation.RelationKey,		"Rel Key",    0);
	CreateTextBoxColumn (	 sqlrelationtrl.Description,		"He/she is....", 120);

	Freeze ();
	
	CreateTextBoxColumn_Date (sqlvoterrelation.DateStarted,		"Start Date");
	CreateTextBoxColumn_Date (sqlvoterrelation.DateEnded,		"End Date");

	CreateCheckBoxColumn (sqlvoterrelation.PrimaryContact,		"Primary Contact", 60);

	if (context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
	 { // tracking related hours
	  CreateTextBoxColumn_Format2 (sqlvoterrelation.Hours,        "Hours", 60);
	  ActivateSummary_Total ();
	  CreateTextBoxColumn_Format2 (sqlvoterrelation.Units,        "Units", 60);
	  ActivateSummary_Total ();
	 } // tracking related hours

	CreateTextBoxColumn (	 sqlvoterrelation.Note,				"Note", 200);
 } // method
public void Prepare_SystemFormat_Internal ()
 { // method
// private data version
// put one column for a checkbox at the beginning so user can 
// put in new stuff (the first three parameters must bear an ID, a 
// Linked Column, and a TextBoxColumn, repsectively)
	CreateIncludeColumn ();

	CreateLinkColumn (		 sqlvoterrelation.VoterRelationKey,	"ID",    50);
	CreateLinkColumn (		 sqlvoterobject.ContactId,			"ID",     0);
	CreateLinkColumn (		 sqlvoterobject.LastName,			"Last Name", 80);
	CreateLinkColumn (		 sqlvoterobject.FirstName,			"First Name", 80);

	CreateTextBoxColumn (	 sqlvoterrelation.RelationKey,		"Rel Key",    0);
	CreateTextBoxColumn (	 sqlrelationtrl.Description,		"He/she is....", 120);

	Freeze ();
	
	CreateTextBoxColumn_Date (sqlvoterrelation.DateStarted,		"Start Date");
	CreateTextBoxColumn_Date (sqlvoterrelation.DateEnded,		"End Date");

// contact details
	CreateLinkColumn (		 sqlvoterobject.EmailAddress,		"E-mail Address", 150);
	RegisterClickHandler (OnClickEmail);

	CreateCheckBoxColumn (	 sqlvoterobject.EmailListFlag,		"Sub- scribed", 40);
	CreateTextBoxColumn_Phone (sqlvoterobject.PhoneBus,			"Work Phone", 100);
	CreateTextBoxColumn_Phone (sqlvoterobject.PhoneCell,		"Cell Phone", 100);
	CreateTextBoxColumn_Phone  (sqlvoterobject.PhoneHome,		"Home Phone", 100);

	CreateTextBoxColumn (	 sqlvoterrelation.Note,				"Note", 200);
 } // method

public override void Prepare_SystemSelect ()
 { // method
// select columns needed for this datatable and dataview
	sqlvoterrelation.SelectColumn (sqlvoterrelation.Include);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.VoterRelationKey);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.RelationKey);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.SubjectVoterKey);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.ObjectVoterKey);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.DateCreated);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.DateStarted);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.DateEnded);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.ReciprocalVoterRelationKey);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.Note);
	sqlvoterrelation.SelectColumn (sqlvoterrelation.PrimaryContact);

	if (context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
	 { // as necessary
		sqlvoterrelation.SelectColumn (sqlvoterrelation.Hours);
		sqlvoterrelation.SelectColumn (sqlvoterrelation.Units);
	 } // as necessary

	sqlvoterrelation.SelectColumn (sqlvoterobject.ContactId);
	sqlvoterrelation.SelectColumn (sqlvoterobject.LastName);
	sqlvoterrelation.SelectColumn (sqlvoterobject.FirstName);
	sqlvoterrelation.SelectColumn (sqlvoterobject.MiddleName);
	sqlvoterrelation.SelectColumn (sqlvoterobject.sqladdressDefaultDisplay.Street);
	sqlvoterrelation.SelectColumn (sqlvoterobject.sqladdressDefaultDisplay.Street2);
	sqlvoterrelation.SelectColumn (sqlvoterobject.sqladdressDefaultDisplay.City);
	sqlvoterrelation.SelectColumn (sqlvoterobject.sqladdressDefaultDisplay.State);

	if (context.global.IsInternalMarketingMode)
	 { // private data
		sqlvoterrelation.SelectColumn (sqlvoterobject.EmailAddress);
		sqlvoterrelation.SelectColumn (sqlvoterobject.EmailListFlag);
		sqlvoterrelation.SelectColumn (sqlvoterobject.PhoneBus);
		sqlvoterrelation.SelectColumn (sqlvoterobject.PhoneCell);
		sqlvoterrelation.SelectColumn (sqlvoterobject.PhoneHome);
	 } // private data

	
	sqlvoterrelation.SelectColumn (sqlrelationtrl.Description);
	sqlvoterrelation.SelectColumn (sqlrelationtrl.ReciprocalRelationKey);
 } // method
} // class
} // namespace
