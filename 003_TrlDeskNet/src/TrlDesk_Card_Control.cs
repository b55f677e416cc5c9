/*
 * Modal settings card that edits one row of the control table, record 1, through integer boxes,
 * check boxes and time pickers. Launch builds the card from the sender's context and opens it as a
 * modal dialog. The constructor refuses to run unless the primary database is the license
 * database. PrepareControls lays out the controls in a single column of four groups, each control
 * created against a column of sqlcontrol. Apply and delete use the base card's standard routines,
 * and Validate accepts every entry.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_Card_Control : TrlDesk_Panel_Card
{
public TrlCore_SqlTable_Control sqlcontrol {get; set;}

public ExtDesk_DateTimePicker ctlLastDispatchTime {get; set;}
public ExtDesk_DateTimePicker ctlBackupDataStartTime {get; set;}
public ExtDesk_DateTimePicker ctlBackupDataEndTime {get; set;}
public ExtDesk_DateTimePicker ctlBackupLogEndTime {get; set;}
public ExtDesk_DateTimePicker ctlBackupLogStartTime {get; set;}
public ExtDesk_CheckBox ctlEnableMonitoring_IIS01;
public ExtDesk_CheckBox ctlEnableMonitoring_IIS02;
public ExtDesk_CheckBox ctlEnableMonitoring_IIS03;
public ExtDesk_CheckBox ctlEnableMonitoring_IIS04;
public ExtDesk_CheckBox ctlEnableMonitoring_IIS05;
public ExtDesk_CheckBox ctlEnableMonitoring_IIS06;
public ExtDesk_IntegerBox ctlAddressMergePacing;
public ExtDesk_IntegerBox ctlContactImportPacing;
public ExtDesk_IntegerBox ctlContactMergePacing;
public ExtDesk_IntegerBox ctlContactMergeTransactionPacing;
public ExtDesk_IntegerBox ctlContributionImportPacing;
public ExtDesk_IntegerBox ctlDatabaseProvisioning_NonProfit;
public ExtDesk_IntegerBox ctlDatabaseProvisioning_Political;


public TrlDesk_Card_Control (TrlCore_Context context, Object objCreator) : base (context, objCreator)
{//--CONSTRUCTOR
sqlcontrol = new TrlCore_SqlTable_Control (context);
// Construction fails with a bare ExtCore_Exception when the primary database is not the license
// database, and it fails before any window property is set.
if (!context.global.sqldatabasePrimary.IsLicense)
    throw new ExtCore_Exception ();

// window properties
WindowId = 55308;
WindowPreferenceVersion = 7;
ShowSaveButton = false;                                            // shows the check mark (save) button on toolstrip
ShowDeleteButton = false;                                          // shows the x (delete) button on toolstrip

// primary table
sqltable = sqlcontrol;
}


public override void ActionApply ()
{
// Saving is handed entirely to the base card's standard apply; no card-specific step runs before
// or after it.
StandardApply ();
}


public override void ActionDelete ()
{
StandardDelete ();
}


// **********
// LAUNCHES THIS CARD
// **********
public static void Launch (Object sender, EventArgs args)
{
// The explicit cast fails at run time if the creator's context is not a TrlCore_Context.
var context = (TrlCore_Context) sender.GetContext ();

var card = new TrlDesk_Card_Control (context, sender);
// Every launch opens record 1, so the card always edits that same row rather than creating one.
card.RecordID = 1;
card.LaunchAsModalDialog ();
}


/// <summary>
/// In new-record mode this throws before any control exists, so the card can only lay out an
/// existing row; each created control is kept in a field of this card.
/// </summary>
protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
{
// testing
if (CreateNewFlag)
    throw new ExtCore_Exception ();

// ***********
// paging controls
// ***********
layout.OpenColumn (240);

// The group handles are kept so that SyncWidths at the end can give all four groups a common
// width.
var groupPacing = layout.OpenGroup ("Pacing");
ctlAddressMergePacing = layout.CreateIntegerBox ("Default Address Merge Pacing", 60, sqlcontrol.DefaultPacing_AddressMerge, true);
ctlContactImportPacing = layout.CreateIntegerBox ("Default Contact Import Pacing", 60, sqlcontrol.DefaultPacing_ContactImport, true);
ctlContactMergePacing = layout.CreateIntegerBox ("Default Contact Merge Pacing", 60, sqlcontrol.DefaultPacing_ContactMerge, true);
ctlContactMergePacing = layout.CreateIntegerBox ("Default Contact Merge Transaction Pacing", 60, sqlcontrol.DefaultTransactionPacing_ContactMerge, true);
ctlContributionImportPacing = layout.CreateIntegerBox ("Default Contribution Import Pacing", 60, sqlcontrol.DefaultPacing_ContributionImport, true);
layout.CloseGroup ();

var groupProvisioning = layout.OpenGroup ("Database Provisioning");
// Two pool sizes for database provisioning, one for non-profit and one for political, each in its
// own integer box.
ctlDatabaseProvisioning_NonProfit = layout.CreateIntegerBox ("Pool Size - Non-Profit", 60, sqlcontrol.DatabaseProvisioning_NonProfit, true);
ctlDatabaseProvisioning_Political = layout.CreateIntegerBox ("Pool Size - Political", 60, sqlcontrol.DatabaseProvisioning_Political, true);
layout.CloseGroup ();

var groupMonitoring = layout.OpenGroup ("Monitoring");
ctlEnableMonitoring_IIS01 = layout.CreateCheckBox ("Enable IIS01 Monitor", 200, sqlcontrol.MonitorEnabled_IIS01);
ctlEnableMonitoring_IIS02 = layout.CreateCheckBox ("Enable IIS02 Monitor", 200, sqlcontrol.MonitorEnabled_IIS02);
ctlEnableMonitoring_IIS03 = layout.CreateCheckBox ("Enable IIS03 Monitor", 200, sqlcontrol.MonitorEnabled_IIS03);
ctlEnableMonitoring_IIS04 = layout.CreateCheckBox ("Enable IIS04 Monitor", 200, sqlcontrol.MonitorEnabled_IIS04);
layout.CloseGroup ();

var groupMisc = layout.OpenGroup ("Miscellaneous");
// Time-only pickers for the scheduler and backup windows; start and end times are never compared,
// because Validate always returns 0.
ctlLastDispatchTime = layout.CreateDateTimePicker_Time ("Last Dispatch Time", 165, sqlcontrol.SchedulerLastDispatchTime, true);
ctlBackupDataStartTime = layout.CreateDateTimePicker_Time ("Backup Differential Start Time", 165, sqlcontrol.BackupDataStartTime, true);
ctlBackupDataEndTime = layout.CreateDateTimePicker_Time ("Backup Differential End Time", 165, sqlcontrol.BackupDataEndTime, true);
ctlBackupLogStartTime = layout.CreateDateTimePicker_Time ("Backup Log Start Time", 165, sqlcontrol.BackupLogStartTime, true);
ctlBackupLogEndTime = layout.CreateDateTimePicker_Time ("Backup Log End Time", 165, sqlcontrol.BackupLogEndTime, true);
layout.CloseGroup ();

layout.CloseColumn ();

layout.SyncWidths (groupPacing, groupProvisioning, groupMonitoring, groupMisc);
}


// **********
// VALIDATES DATA AFTER APPLY CLICKED
// **********
public override int Validate ()
{
// Returning 0 lets every apply go ahead without checks.
return 0;                                                          // valid else non-zero
}


public override void VerifyParameters ()
{

}
}
}
