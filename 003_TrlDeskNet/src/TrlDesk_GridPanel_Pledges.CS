using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;

using ExtDeskNet;
using ExtCore;
using TrlCore;
using System.Collections.Generic;

namespace TrlDeskNet
{
public class TrlDesk_GridPanel_Pledges : TrlDesk_GridPanel
{
private ExtDesk_ComboBox ctlEvent;
private ExtDesk_ComboBox ctlPledgeStrengthType;
private ExtDesk_DateTimePicker ctlPledgeDate;
public ExtDesk_Layout Layout;
private ExtDesk_RichTextPanel ctlPledgeNote;
private ExtDesk_TabControl ctlTabControl;
private ExtDesk_TabPage ctlGalleryTab;
private ExtDesk_TabPage ctlHeaderTab;
private ExtDesk_TabPage ctlNoteTab;
private ExtDesk_TabPage ctlPledgeTab;
public TrlCore_SqlTable_PledgeContribution sqlpledgecontribution;
public TrlCore_SqlTable_PledgeDetail sqlpledgedetail;
public TrlCore_SqlTable_PledgeHeader sqlpledgeheader;
public TrlCore_SqlTable_Voter sqlvoter;
public TrlDesk_Card_Voter FormCardVoter;
public TrlDesk_Compact_GalleryBrowser Compactgallerybrowser;
/// <summary>
/// ctlPledgeDetail
/// </summary>
public TrlDesk_DataGridUnit_PledgeDetail ctlPledgeDetail { get; set; }
private int GridHeight = 0;
private int PanelHeight = 175;
    public TrlDesk_GridPanel_Pledges(
      TrlCore_Context context
      )
      : base(context)
{
    this.ctlPledgeDetail = new TrlDesk_DataGridUnit_PledgeDetail(context);
    this.DeleteMessage = "Pledge will be deleted.";
    this.ShowSummaryGrid = true;
    this.Format = (int)ExtDesk_Enum_GridPanel_Format.OverUnder;

    if (this.context.global.ShowMostRecentDateFirst)
        this.InsertNewRowsAtTop = true;
    else
        this.PositionLastRow = true;
}



public
override
void
ActionDelete()
{
int intStatus;
for (int n = 0; n < this.sqlpledgecontribution.dtable.Rows.Count; n++)
    {
    intStatus = this.sqlpledgecontribution.GetData(n);
    if (intStatus != 0)
        continue;
            
    if (this.sqlpledgecontribution.PledgeHeaderId.Data == this.sqlpledgeheader.PledgeHeaderId.Data)
        {
        ExtDesk_Util.DisplayError("Pledge cannot be deleted because contributions have been received and applied against this pledge.");
        return;
        }
    }
    base.ActionDelete();
}



public
override
void
ActionNew()
{
if (!this.context.global.ShowMostRecentDateFirst)
    this.Datagridunit.PositionLastRow();

int intStatus = this.ActionNew_Edit();
if (intStatus != 0)
    return;
if (this.sqltable.drow != null)
    {
    intStatus = this.Validate();
    if (intStatus != 0)
            return;
    this.GetPanelData();
    this.sqltable.SetData();
    }

if (this.context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "license")
    {
    string strMessage;
    ExtCore_SqlConn sqlconnSqlTable = null;
    TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment;
    sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(this.context);
    sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactId);
    sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.AttributeId);
    sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.Note);
    sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.DateTimeSet);
    intStatus = sqlvoterattributeassignment.ReadConditional(sqlconnSqlTable, this.sqlvoter.ContactId.Data, TrlCore_SqlTable_VoterAttributeAssignment.TypeEnum.IsTaxable);
    if (intStatus == 0)
        {
        strMessage = "Customer is taxable.  Tax rate is: " + sqlvoterattributeassignment.Note.Text;
        strMessage += "\r\n\r\n";
        strMessage += "Tax rate last verified by zip4 on " + sqlvoterattributeassignment.DateTimeSet.Data.ToString("d") + ".";
        strMessage += "\r\n";
        strMessage += "Zip code to look up: " + this.sqlvoter.sqladdressMailing.ZipCode.Text;
        strMessage += "\r\n\r\n";
        strMessage += "(PRESS Ctrl-C to copy this message to your clipboard)";
        MessageBox.Show(strMessage, "THIS CUSTOMER REQUIRES SALES TAX COLLECTION");
        Process.Start("https://tools.usps.com/go/ZipLookupAction!input.action");
        Process.Start("http://www.revenue.state.mn.us/businesses/sut/Pages/SalesTaxCalculator.aspx");
        }
    }

TrlDesk_Compact_NewPledge formcompact_newpledge;
formcompact_newpledge = new TrlDesk_Compact_NewPledge(this.context, this);
formcompact_newpledge.sqlpledgeheader = this.sqlpledgeheader;
DialogResult dialogresult = formcompact_newpledge.LaunchAsModalDialog();
try
    {
    if (dialogresult != DialogResult.OK)
        return;

    this.CreatingRow = true;
    this.sqltable.SqlInitialize();
    this.sqltable.descintegerIdentity.Data = this.NextRowId;
    this.NextRowId--;
    if (this.DescintegerOwnerType != null)
        this.DescintegerOwnerType.Data = this.OwnerType;
    this.DescintegerOwnerKey.Data = this.OwnerKey;
    if (this.context.global.ShowMostRecentDateFirst)
        this.sqltable.CreateDataRow(0);
    else
        this.sqltable.CreateDataRow();
    intStatus = this.sqltable.FindRowThruView(this.sqltable.descintegerIdentity.Data);
    this.Datagridunit.PositionRow(intStatus);

    this.ActionNew_SqlTable();

    int intEventId = formcompact_newpledge.ctlEvent.GetId();
    if (intEventId > 0)
        {
        this.sqlpledgeheader.EventId.Data = intEventId;
        this.sqlpledgeheader.sqlevent.EventName.Text = formcompact_newpledge.ctlEvent.Text;
        }

    this.sqlpledgeheader.PledgeStrength.Data = formcompact_newpledge.ctlStrength.GetId();
    this.sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc.Text = formcompact_newpledge.ctlStrength.Text;

        decimal amount;
        if (formcompact_newpledge.ctlSinglePayment.Checked == true)
        {
            amount = formcompact_newpledge.ctlAmount.Data;

            this.sqlpledgeheader.Amount.Data = amount;
            this.sqlpledgeheader.AmountOpen.Data = amount;
            this.sqlpledgeheader.FirstScheduledPaymentDate.Data = formcompact_newpledge.ctlDueDate.Value;
            this.sqlpledgeheader.LastScheduledPaymentDate.Data = formcompact_newpledge.ctlDueDate.Value;
            this.sqlpledgeheader.NumberScheduledPayments.Data = 1;

            this.sqlpledgedetail.Amount.Data = amount;
            this.sqlpledgedetail.AmountOpen.Data = amount;
            this.sqlpledgedetail.DateDue.Data = formcompact_newpledge.ctlDueDate.Value;
            this.sqlpledgedetail.SetData();
        }
        else
        {
            this.Create_RecurrencePledges(formcompact_newpledge.PledgeRecurrencePattern, formcompact_newpledge.ctlRecurringAmount.Data);
        }

    this.sqltable.SetData();

    this.SetPanelData();
    this.PanelEdit.Enabled = true;
    this.PanelEdit.EnableEditOperations();
    this.SetPanelEnableState();

    if (this.ctlToolDelete != null)
        this.ctlToolDelete.Enabled = true;
    this.ActionNew_Panel();
    this.CreatingRow = false;
    if (this.ShowSummaryGrid)
        this.Datagridunit.PrepareSummaryGrid_Size();
    if (this.UpdateEvent != null)
        this.UpdateEvent();
            
    this.SetPanelFocus();
    }
finally
    {
    formcompact_newpledge.FreeResources();
    }
}



public
override
int
ActionNew_Edit()
    {
    Int32 intStatus = 0;


    return intStatus;
    }


/// <summary>
/// ActionNew_SqlTable() method
/// </summary>
public
override
void
ActionNew_SqlTable()
    {
    DateTime dtNow = DateTime.Now;

    this.sqlpledgeheader.DayOfMonth.Data = 0;
    this.sqlpledgeheader.DayOfWeek.Data = 0;
    this.sqlpledgeheader.Interval.Data = 0;
    this.sqlpledgeheader.IsRecurring.Data = false;
    this.sqlpledgeheader.MonthOfYear.Data = 0;
    this.sqlpledgeheader.OccurrenceInMonth.Data = 0;
    this.sqlpledgeheader.EndAfterOccurrences.Data = 0;
    this.sqlpledgeheader.PledgeDate.Data = dtNow;
    this.sqlpledgeheader.RecurrenceEndMode.Data = 0;
    this.sqlpledgeheader.RecurrenceType.Data = (int)TrlCore_Enum_Pledge_RecurrenceType.SingleOccurrence;
    this.sqlpledgeheader.ReminderType.Data = 0;
    this.sqlpledgeheader.VoterId.Data = this.OwnerKey;
    this.sqlpledgeheader.SetData();


    this.ctlPledgeDetail.CreateNewPledge();
    this.sqlpledgedetail.VoterId.Data = this.sqlvoter.ContactId.Data;
    this.sqlpledgedetail.AmountReceived.Data = decimal.Zero;
    this.sqlpledgedetail.Amount.Data = decimal.Zero;
    this.sqlpledgedetail.AmountOpen.Data = decimal.Zero;

    this.sqlpledgedetail.PledgeHeaderId.Data = this.sqlpledgeheader.PledgeHeaderId.Data;
    this.sqlpledgedetail.sqlpledgeheader.VoterId.Data = this.sqlvoter.ContactId.Data;
    this.sqlpledgedetail.SetDataRowTag(this.sqlpledgeheader.drow);
    this.sqlpledgedetail.SetData();

    this.ctlTabControl.SelectedTab = this.ctlHeaderTab;
    }



public
void
CalculatePledgeTotal()
{
decimal decCalc;
int intStatus;
DataRow drowHeaderCurrent = this.sqlpledgeheader.drow;
DataRow drowDetailCurrent = this.sqlpledgedetail.drow;

try
    {
    for (int nHeader = 0; nHeader < this.sqlpledgeheader.dtable.Rows.Count; nHeader++)
        {
        intStatus = this.sqlpledgeheader.GetData(nHeader);
        if (intStatus != 0)
            continue;

        decCalc = new decimal();
        for (int nDetail = 0; nDetail < this.sqlpledgedetail.dtable.Rows.Count; nDetail++)
            {
            intStatus = this.sqlpledgedetail.GetData(nDetail);
            if (intStatus != 0)
                continue;
                
            if (this.sqlpledgeheader.PledgeHeaderId.Data == this.sqlpledgedetail.PledgeHeaderId.Data)
                decCalc = decCalc + this.sqlpledgedetail.Amount.Data;
            }

        this.sqlpledgeheader.Amount.Data = decCalc;
        this.sqlpledgeheader.SetData();
        }
    }
finally
    {
    this.sqlpledgeheader.GetData(drowHeaderCurrent);
    this.sqlpledgedetail.GetData(drowDetailCurrent);


    }

}



/// <summary>
/// Create_RecurrencePledges() method
/// </summary>
public
void
Create_RecurrencePledges(
    TrlCore_Pledge_RecurrencePattern pledgerecurrencepattern,
    decimal decAmount
    )
    {
    DateTime dtNow = DateTime.Now;
    decimal decTotalAmount;
    decTotalAmount = new decimal();
    DateTime dtCur = dtNow;
    List<DateTime> lsttimedatesDates = null;

    lsttimedatesDates = pledgerecurrencepattern.GetRecurrenceDatesArray(pledgerecurrencepattern.StartDate, pledgerecurrencepattern.EndDate);
    if (lsttimedatesDates == null) throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Pledges.CS", "Create_RecurrencePledges", 327);
        
    if (lsttimedatesDates.Count < 1) throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Pledges.CS", "Create_RecurrencePledges", 330);

    dtCur = lsttimedatesDates[0];
    for (Int32 i = 0; i < lsttimedatesDates.Count; i++)
        {
        dtCur = lsttimedatesDates[i];

        decTotalAmount = decTotalAmount + decAmount;
        if (i != 0)
            this.ctlPledgeDetail.CreateNewPledge();
        this.sqlpledgedetail.VoterId.Data = this.sqlvoter.ContactId.Data;
        this.sqlpledgedetail.AmountReceived.Data = decimal.Zero;
        this.sqlpledgedetail.Amount.Data = decAmount;
        this.sqlpledgedetail.AmountOpen.Data = decAmount;
        this.sqlpledgedetail.DateDue.Data = dtCur;
        this.sqlpledgedetail.PledgeHeaderId.Data = this.sqlpledgeheader.PledgeHeaderId.Data;
        this.sqlpledgedetail.sqlpledgeheader.VoterId.Data = this.sqlvoter.ContactId.Data;
        this.sqlpledgedetail.SetDataRowTag(this.sqlpledgeheader.drow);
        this.sqlpledgedetail.SetData();

        if (i == 0)
            this.sqlpledgeheader.FirstScheduledPaymentDate.Data = dtCur;
        this.sqlpledgeheader.LastScheduledPaymentDate.Data = dtCur;
        }
    this.sqlpledgeheader.NumberScheduledPayments.Data = lsttimedatesDates.Count;

    if (this.sqlpledgedetail.dtable.Rows.Count > 1)
        this.sqlpledgeheader.IsRecurring.Data = true;
    this.sqlpledgeheader.Amount.Data = decTotalAmount;
    this.sqlpledgeheader.AmountOpen.Data = decTotalAmount;
    this.sqlpledgeheader.SetData();

    this.Datagridunit.PrepareSummaryGrid_Calculate();

    this.ctlTabControl.SelectedTab = this.ctlPledgeTab;
    }


/// <summary>
/// CreateRow_Before() method
/// </summary>
public
override
void
CreateRow_Before(
    ExtCore_SqlConn sqlconn,
    int intOwnerKey
    )
    {
    Int32 intStatus;

    if (this.sqlpledgeheader.EventId.Data == 0) return;
    TrlCore_SqlTable_EventVoter sqleventVoter;
    sqleventVoter = new TrlCore_SqlTable_EventVoter(this.context);
    sqleventVoter.SelectColumn(sqleventVoter.ResponseTypeId);
    sqleventVoter.SelectColumn(sqleventVoter.DateCreated);
    sqleventVoter.SelectColumn(sqleventVoter.EventId);
    sqleventVoter.SelectColumn(sqleventVoter.ParticipantRoleType);
    sqleventVoter.SelectColumn(sqleventVoter.VoterEventId);
    sqleventVoter.SelectColumn(sqleventVoter.VoterId);
    sqleventVoter.Conditional = true;
    intStatus = sqleventVoter.Read_ByVoterIdEventId(sqlconn, this.sqlpledgeheader.VoterId.Data, this.sqlpledgeheader.EventId.Data);
    if (intStatus == 0) return;

    sqleventVoter.VoterId.Data = this.sqlpledgeheader.VoterId.Data;
    sqleventVoter.EventId.Data = this.sqlpledgeheader.EventId.Data;
    sqleventVoter.ResponseTypeId.Data = 0; // No response yet
    sqleventVoter.ParticipantRoleType.Data = (int)TrlCore_Enum_EventParticipantType.Other;
    sqleventVoter.DateCreated.Data = DateTime.Now;
    sqleventVoter.SqlInsert(sqlconn);
    }

public
override
void
Delete_Before()
    {
    for (int n = this.sqlpledgedetail.dtable.Rows.Count - 1; n >= 0; n--)
        {
        Int32 intStatus = this.sqlpledgedetail.GetData(n);
        if (intStatus != 0) continue;
        
        if (this.sqlpledgedetail.PledgeHeaderId.Data == this.sqlpledgeheader.PledgeHeaderId.Data)
            {
            this.sqlpledgedetail.DeleteCurrentDataRow();
            }
        }
    }


public
override
void
GetPanelData()
{
if (this.ctlPledgeStrengthType.SelectedIndex != -1)
    {
    this.sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc.Text = this.ctlPledgeStrengthType.Text;
    this.sqlpledgeheader.SetData();
    }
    base.Layout_Ext_GridPanel.BindUpdate();

    if (this.ctlEvent.SelectedIndex == -1)
        {
        this.sqlpledgeheader.EventId.Data = 0;
        this.sqlpledgeheader.EventId.NullValue = true;
        }
    else if (this.ctlEvent.GetId() == 0)
        {
        this.sqlpledgeheader.EventId.Data = 0;
        this.sqlpledgeheader.EventId.NullValue = true;
        }
}


public
override
void
OnActivated_User(
object sender,
EventArgs evArgs
)
    {
if (this.ProcessedOnActivated)
    return;

this.InitialPositionSet = false;
this.SetInitialPosition();


    this.SetPanelEnableState_System();

    this.Datagridunit.PrepareSummaryGrid_Size();

    this.ProcessedOnActivated = true;
    }




















/// <summary>
/// OnSelectedIndexChanged_Event() method
/// </summary>
public
void
OnSelectedIndexChanged_Event(
object sender,
EventArgs evArgs
    )
    {
    ExtDesk_ComboBox cbCombobox;
    cbCombobox = (ExtDesk_ComboBox)sender;

        Int32 intId;
        intId = cbCombobox.GetId();
        if (intId == -1)
        {
            this.PrepareTab_Summary_Event(true);
            MessageBox.Show("The list has been refreshed.");
        }
    }



public
override
void
PrepareGrid()
{
this.Datagridunit.CaptionText = this.sqlpledgeheader.dataview.Count.ToString() +
    " - Pledge(s)";


this.Datagridunit.CreateTextBoxColumn(
    this.sqlpledgeheader.PledgeHeaderId,
    "ID",
    40
    );

this.Datagridunit.CreateTextBoxColumn_Date(
    this.sqlpledgeheader.PledgeDate,
    "Pledge Date"
    );

this.Datagridunit.CreateTextBoxColumn_Format2(
    this.sqlpledgeheader.Amount,
    "Total Amount",
    60
    );
this.Datagridunit.ActivateSummary_Total();

this.Datagridunit.CreateTextBoxColumn_Format2(
    this.sqlpledgeheader.AmountReceived,
    "Amount Received",
    60
    );
this.Datagridunit.ActivateSummary_Total();

this.Datagridunit.CreateTextBoxColumn_Format2(
    this.sqlpledgeheader.AmountWrittenOff,
    "Written Off",
    60
    );
this.Datagridunit.ActivateSummary_Total();

this.Datagridunit.CreateTextBoxColumn_Format2(
    this.sqlpledgeheader.AmountOpen,
    "Amount Open",
    60
    );
this.Datagridunit.ActivateSummary_Total();

this.Datagridunit.Freeze();

this.Datagridunit.CreateTextBoxColumn(
    this.sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc,
    "Strength",
    85
    );

this.Datagridunit.CreateTextBoxColumn_Format0(
    this.sqlpledgeheader.NumberScheduledPayments,
    "Number Scheduled Payments",
    60
    );

this.Datagridunit.CreateTextBoxColumn_Date(
    this.sqlpledgeheader.FirstScheduledPaymentDate,
    "First Due Date"
    );

this.Datagridunit.CreateTextBoxColumn_Date(
    this.sqlpledgeheader.LastScheduledPaymentDate,
    "Last Due Date"
    );

this.Datagridunit.CreateTextBoxColumn(
    this.sqlpledgeheader.sqlevent.EventName,
    "Event",
    100
    );

ExtDesk_DataGridViewTextBoxColumn texboxNote;
texboxNote = this.Datagridunit.CreateTextBoxColumn(
    this.sqlpledgeheader.PledgeNote,
    "Specific Instructions",
    450
    );
this.Datagridunit.PrepareSummaryGrid();
}








/// <summary>
/// PreparePanel() method
/// </summary>
public
override
void
PreparePanel()
{
this.PanelEdit.Height = this.PanelHeight;
this.Layout = this.Layout_Ext_GridPanel;
this.Layout.Initializing = true;
this.Layout.EventHandler_Activity = this.EventHandler_Activity;
this.ctlTabControl = this.Layout.CreateTabControl(
    this.PanelEdit.Width,
    550
    );
this.ctlTabControl.Dock = DockStyle.Fill;

this.ctlHeaderTab = this.ctlTabControl.CreateTabPage("Summary");
this.PrepareTab_Summary(this.ctlHeaderTab);

this.ctlPledgeTab = this.ctlTabControl.CreateTabPage("Payment Schedule");
this.PrepareTab_PaymentSchedule(this.ctlPledgeTab);

this.ctlNoteTab = this.ctlTabControl.CreateTabPage("Specific Instuctions");
this.PrepareTab_SpecialInstructions(this.ctlNoteTab);

if (this.context.global.IsInternalMarketingMode)
    {
    this.ctlGalleryTab = this.ctlTabControl.CreateTabPage("Gallery");
    this.ctlGalleryTab.RegisterBuildPage(PrepareTab_Gallery_BuildPage);
    }
this.Layout.Initializing = false;
}

public void PrepareTab_Gallery_BuildPage(ExtDesk_TabPage tabpage)
    {
    TrlDesk_Compact_LoadDocumentReferences formcompactloaddocumentreferences;
    TrlCore_SqlTable_PledgeDocument sqldocumentreference;

    sqldocumentreference = new TrlCore_SqlTable_PledgeDocument(this.context);
    sqldocumentreference.JoinOuter_Document();
    sqldocumentreference.SelectColumn(sqldocumentreference.DocumentId);
    sqldocumentreference.SelectColumn(sqldocumentreference.DocumentReferenceId);
    sqldocumentreference.SelectColumn(sqldocumentreference.OwnerId);
    sqldocumentreference.SelectColumn(sqldocumentreference.Name);
    sqldocumentreference.SelectColumn(sqldocumentreference.ParentDocumentReferenceId);
    sqldocumentreference.SelectColumn(sqldocumentreference.IsFolder);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DocumentId);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DocumentCategoryId);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DateCreatedUTC);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DateImportedUTC);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DateLastAccessedUTC);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.DocumentSize);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.Image32x32);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.ImageWidth);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.ImageHeight);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.PublishOnWeb);
    sqldocumentreference.SelectColumn(sqldocumentreference.sqldocument.Name);
    sqldocumentreference.CreateDataTable();

    formcompactloaddocumentreferences = new TrlDesk_Compact_LoadDocumentReferences(this.context, this);
    formcompactloaddocumentreferences.OwnerId = this.sqlpledgeheader.PledgeHeaderId.Data;
    formcompactloaddocumentreferences.sqldocumentreference = sqldocumentreference;
    formcompactloaddocumentreferences.LaunchAsModalDialog();
    formcompactloaddocumentreferences.FreeResources();

    this.Compactgallerybrowser = new TrlDesk_Compact_GalleryBrowser(this.context, this);
    this.Compactgallerybrowser.OwnerId = this.sqlpledgeheader.PledgeHeaderId.Data;
    this.Compactgallerybrowser.sqldocumentreference = sqldocumentreference;
    this.Compactgallerybrowser.SupportsFolders = true;
    this.Compactgallerybrowser.RootFolderId = (int)TrlCore_Enum_DocumentFolder.Gallery;
    this.Compactgallerybrowser.AllowUpdate = this.context.global.AllowUpdate_Voter;
    this.Compactgallerybrowser.Prepare();
    tabpage.PlacePanel(this.Compactgallerybrowser);
    }





public
void
PrepareTab_PaymentSchedule(
    ExtDesk_TabPage tabpage
    )
{
ExtDesk_Layout lay = tabpage.OpenLayout();
lay.EventHandler_Activity = this.EventHandler_Activity;

this.ctlPledgeDetail.Prepare(
    this.sqlvoter,
    this.sqlpledgedetail, this.FormCardVoter
    );

this.ctlPledgeDetail.sqlpledgeheader = this.sqlpledgeheader;
this.ctlPledgeDetail.GridPanelPledge = this;

ExtCore_Console.WriteLine(this.context, "base.h= " + this.Height.ToString() + " lay.y=" + lay.y.ToString());
ExtCore_Console.WriteLine(this.context, "base.h= " + (this.Height - lay.y).ToString());

lay.PlaceControl(
    this.ctlPledgeDetail,
    this.Width,
    365
    );
this.ctlPledgeDetail.Dock = DockStyle.Fill;
tabpage.CloseLayout();
}


public
void
PrepareTab_SpecialInstructions(
    ExtDesk_TabPage tabpage
    )
{
ExtDesk_Layout lay = tabpage.OpenLayout();
lay.EventHandler_Activity = this.EventHandler_Activity;
this.ctlPledgeNote = lay.CreateRichTextPanel(
    300,
    300,
    this.sqlpledgeheader.PledgeNote
    );
this.ctlPledgeNote.Dock = DockStyle.Fill;
tabpage.CloseLayout();
}



public
void
PrepareTab_Summary(
    ExtDesk_TabPage tabpage
    )
{
    ExtDesk_Layout lay = tabpage.OpenLayout();
    lay.EventHandler_Activity = this.EventHandler_Activity;

    lay.OpenColumn();

    this.ctlPledgeDate = lay.CreateDateTimePicker(
        "Date",
        110,
        this.sqlpledgeheader.PledgeDate,
        true
        );
    this.ctlPledgeDate.ShowCheckBox = false;

        this.ctlEvent = lay.CreateComboBox(
            "Event",
            300,
            300,
            this.sqlpledgeheader.EventId,
            true
            );
        this.ctlPledgeStrengthType = lay.CreateComboBox(
            "Strength",
            110,
            110,
            this.sqlpledgeheader.PledgeStrength,
            true
            );


    if (this.context.global.Developer)
        lay.CreateComboBox(
            "[int] Reminder",
            110,
            110,
            this.sqlpledgeheader.ReminderType,
            true
            );

    lay.CloseColumn();

        String strToolTip;
        strToolTip = "Tie pledge to fund raising event to track success";
        this.ctlEvent.SetToolTip(strToolTip);
        this.PrepareTab_Summary_Event();
        this.ctlEvent.RegisterSelectedIndexChanged(this.OnSelectedIndexChanged_Event);

    strToolTip = "Indicates how strong the pledge is: " +
        "\nHard Give - the pledge is definite." +
        "\nSoft Give - the pledge is NOT definite, a maybe" +
        "\nHard Raise - pledge is definite to raise the amount" +
        "\nSoft Raise - pledge is NOT definite to raise the amount";

    this.ctlPledgeStrengthType.SetToolTip(strToolTip);
    this.PrepareTab_Summary_Strength();

    tabpage.CloseLayout();
    }


/// <summary>
/// PrepareTab_Summary_Event() method
/// </summary>
public
void
PrepareTab_Summary_Event()
    {

    this.ctlEvent.BeginUpdate();
    try
        {
        this.ctlEvent.Add("(none)", 0);

        this.ctlEvent.Add("(refresh list)", -1);

        this.context.global.GetEvents();
        for (int n = 0; n < this.context.global.sqlevent.dtable.Rows.Count; n++)
            {
            this.context.global.sqlevent.GetData(n);
            if (this.sqlpledgeheader.FindRow_Alt(this.context.global.sqlevent.EventId.Data) != null)
                this.ctlEvent.Add(
                    this.context.global.sqlevent.EventName.Text,
                    this.context.global.sqlevent.EventId.Data
                    );
            else if (this.context.global.sqlevent.AccountingEvent.Data == true && this.context.global.sqlevent.Hide.Data == false)
                this.ctlEvent.Add(
                    this.context.global.sqlevent.EventName.Text,
                    this.context.global.sqlevent.EventId.Data
                    );
            }
        }
    finally
        {
        this.ctlEvent.EndUpdate();
        }
    this.ctlEvent.SelectedIndex = 0;
    }



/// <summary>
/// PrepareTab_Summary_Event() method
/// </summary>
public
void
PrepareTab_Summary_Event(
    Boolean flgValue
    )
    {
    this.ctlEvent.Items.Clear();

    this.context.global.GetEvents(true);
    this.PrepareTab_Summary_Event();

    if (this.context.global.sqlevent.AccountingEvent.Data == true)
        this.ctlEvent.SetIndex_Id(this.context.global.sqlevent.EventId.Data);
    }


/// <summary>
/// PrepareTab_Summary_Strength() method
/// </summary>
public
void
PrepareTab_Summary_Strength()

    {
    for (int n = 0; n < this.context.global.sqldatabasePrimary.sqlpledgestrengthtype.dtable.Rows.Count; n++)
        {
        this.context.global.sqldatabasePrimary.sqlpledgestrengthtype.GetData(n);
        this.ctlPledgeStrengthType.Add(
            this.context.global.sqldatabasePrimary.sqlpledgestrengthtype.StrengthDesc.Text,
            this.context.global.sqldatabasePrimary.sqlpledgestrengthtype.StrengthId.Data
            );
        }
    }




public
override
void
PrepareTable()
{
this.sqlpledgeheader = (TrlCore_SqlTable_PledgeHeader)this.sqltable;
this.CalculatePledgeTotal();
}


public
override
void
SetPanelData()
    {
this.SetPanelData_Prolog();

    this.ctlHeaderTab.layout.Initializing = true;
    this.ctlHeaderTab.layout.BindDisplay();
    this.ctlHeaderTab.layout.Initializing = false;

    this.ctlNoteTab.layout.Initializing = true;
    this.ctlNoteTab.layout.BindDisplay();
    this.ctlNoteTab.layout.Initializing = false;
    this.ctlPledgeTab.layout.Initializing = true;
    this.ctlPledgeTab.layout.BindDisplay();
    this.ctlPledgeTab.layout.Initializing = false;

    this.SetPanelData_Filter_PledgeDetail();
    this.ctlPledgeDetail.CaptionText = "(" + this.sqlpledgedetail.dataview.Count.ToString() +
        ") Scheduled Payment(s)";

this.SetPanelData_Epilog();
    }



/// <summary>
/// SetPanelData_Filter_PledgeDetail() method
/// </summary>
public
void
SetPanelData_Filter_PledgeDetail()
{
    if (this.context.UseQ)
        {
        if (this.sqlpledgedetail.dataview == null)
            this.sqlpledgedetail.dataview = this.sqlpledgedetail.CreateDataView("", this.sqlpledgedetail.PledgeHeaderId.SqlGridColName);
        this.sqlpledgedetail.dataview.RowFilter =
            this.sqlpledgedetail.PledgeHeaderId.SqlGridColName + "='" + this.sqlpledgeheader.PledgeHeaderId.Data.ToString() + "'";
        }
    else
        {
        if (this.sqlpledgedetail.dataview == null)
            this.sqlpledgedetail.dataview = this.sqlpledgedetail.CreateDataView("", this.sqlpledgedetail.PledgeHeaderId.SqlColName);
        this.sqlpledgedetail.dataview.RowFilter =
            this.sqlpledgedetail.PledgeHeaderId.SqlColName + "='" + this.sqlpledgeheader.PledgeHeaderId.Data.ToString() + "'";
        }
}





public
override
void
Update_After(
    ExtCore_SqlConn sqlconn,
    Int32 intOwnerKey
    )
    {
    this.Datagridunit.PrepareSummaryGrid_Calculate();
    this.PanelEdit.Height = this.PanelHeight;
    this.Datagridunit.Height = this.GridHeight;
    }


public
override
void
Update_Before(
    ExtCore_SqlConn sqlconn,
    Int32 intOwnerKey
    )
{
Int32 intPledgeDetailId;
for (int n = 0; n < this.sqlpledgedetail.DeletedList.Count; n++)
    {
    intPledgeDetailId = this.sqlpledgedetail.DeletedList[n];
    this.sqlpledgedetail.SqlInitialize();
    this.sqlpledgedetail.SqlDelete(sqlconn, intPledgeDetailId);
    }
this.sqlpledgedetail.DeletedList.Clear();
}







/// <summary>
/// UpdateRow_Before() method
/// </summary>
public
override
void
UpdateRow_Before(
    ExtCore_SqlConn sqlconn,
    Int32 intOwnerKey
    )
    {
    Int32 intStatus;
    if (this.sqlpledgeheader.drow.RowState != DataRowState.Modified)
        return;
    if (this.sqlpledgeheader.EventId.Data == 0)
        return;

    TrlCore_SqlTable_EventVoter sqleventVoter;
    sqleventVoter = new TrlCore_SqlTable_EventVoter(this.context);
    sqleventVoter.SelectColumn(sqleventVoter.ResponseTypeId);
    sqleventVoter.SelectColumn(sqleventVoter.DateCreated);
    sqleventVoter.SelectColumn(sqleventVoter.EventId);
    sqleventVoter.SelectColumn(sqleventVoter.ParticipantRoleType);
    sqleventVoter.SelectColumn(sqleventVoter.VoterEventId);
    sqleventVoter.SelectColumn(sqleventVoter.VoterId);
    sqleventVoter.Conditional = true;
    intStatus = sqleventVoter.Read_ByVoterIdEventId(sqlconn, this.sqlpledgeheader.VoterId.Data, this.sqlpledgeheader.EventId.Data);
    if (intStatus == 0) return;

    sqleventVoter.VoterId.Data = this.sqlpledgeheader.VoterId.Data;
    sqleventVoter.EventId.Data = this.sqlpledgeheader.EventId.Data;
    sqleventVoter.ResponseTypeId.Data = 0; // No response yet
    sqleventVoter.ParticipantRoleType.Data = (int)TrlCore_Enum_EventParticipantType.Other;
    sqleventVoter.DateCreated.Data = DateTime.Now;
    sqleventVoter.SqlInsert(sqlconn);
    }
}
}
