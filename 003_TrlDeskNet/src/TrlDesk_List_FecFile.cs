/*
 * Lists filed FEC reports in an editable MDI grid, each row joined to its organization, the voter
 * record reached through that organization, and the filing software. The constructor sets up those
 * joins once and keeps the joined tables in public fields, so SetHeading and SetSqlSelect can name
 * their columns. The File menu opens a dialog for updating FEC files, which is given this list.
 * The new-record action is overridden with an empty body, so it does nothing here.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  //**************************************************************
  //TrlDesk_List_FecFile
  //**************************************************************
  public class TrlDesk_List_FecFile : TrlDesk_Panel_List
  {
    /// <summary>
    /// All four tables come from one joined sqlfecfile: sqlsoftware and sqlorg are joins it already
    /// carries after JoinSearchTables, and sqlvoter is the join added to sqlorg.
    /// </summary>
    public TrlCore_SqlTable_FecCompetitorSoftware sqlsoftware;
    public TrlCore_SqlTable_FecFile sqlfecfile;
    public TrlCore_SqlTable_Organization sqlorg;
    public TrlCore_SqlTable_Voter sqlvoter;

    //==============================================================
    //TrlDesk_List_FecFile - constructor
    //==============================================================
    public TrlDesk_List_FecFile(TrlCore_Context context)
      : base(context)
    {
      ShowSummary_All = true;
      EnableMenuFile = true;
      AllowExport = context.global.AllowExport;
      AllowEdit = true;
      sqlfecfile = new TrlCore_SqlTable_FecFile(context);

      // Runs before sqlsoftware and sqlorg are read from sqlfecfile, so those fields refer to the
      // joins this call sets up.
      sqlfecfile.JoinSearchTables();
      sqlsoftware = sqlfecfile.sqlsoftware;
      sqlorg = sqlfecfile.sqlorg;
      // Join_Voter is called on the organization join, so voter columns reach the list through the
      // organization rather than directly from the file table.
      sqlvoter = sqlfecfile.sqlorg.Join_Voter();
      sqltable = sqlfecfile;
      TreeNodeImage = ExtDesk_Icon.pricelist16;
      LaunchTitle = "FEC File List";
      LaunchProgressMessage = "Preparing FEC file list...";
    }//TrlDesk_List_FecFile

    //==============================================================
    //ActionOpenNew
    //==============================================================
    public override void ActionOpenNew()
    {
    }//ActionOpenNew

    //==============================================================
    //Launch
    //==============================================================
    public static new void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_List_FecFile form = new TrlDesk_List_FecFile(context);
      form.formCreator = (ExtDesk_Form)sender;
      form.LaunchAsMDIForm(true, null);
    }//Launch

    //==============================================================
    //OnClickUpdateFecFiles
    //==============================================================
    public void OnClickUpdateFecFiles(object sender, EventArgs evArgs)
    {
      // Passes this list to the update dialog, and FreeResources runs once LaunchAsModalDialog
      // returns.
      TrlDesk_Compact_UpdateFecFiles form = new TrlDesk_Compact_UpdateFecFiles(context, this);
      form.LaunchAsModalDialog();
      form.FreeResources();
    }// OnClickUpdateFecFiles

    //==============================================================
    //PrepareControls
    //==============================================================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      base.SetWindowTitle("FEC Files");
    }// PrepareControls

    //==============================================================
    //PrepareMenu_Edit
    //==============================================================
    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }//PrepareMenu_Edit

    //==============================================================
    //PrepareMenu_File
    //==============================================================
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
      // Added for every user, with no developer check; the Edit menu override adds nothing.
      menufile.Add("Update FEC files...", OnClickUpdateFecFiles);
    }//PrepareMenu_File

    //==============================================================
    //SetHeading
    //==============================================================
    public override void SetHeading()
    {
      DeleteAllColumns();
      CreateIncludeColumn();
      // The file ID and voter contact ID are link columns, and the column headed Name shows only
      // the voter's FirstName field.
      CreateLinkColumn(sqlfecfile.FecFileId, "FEC File ID", 60);
      CreateLinkColumn(sqlvoter.ContactId, "Contact ID", 50);
      CreateTextBoxColumn(sqlvoter.FirstName, "Name", 150);
      CreateTextBoxColumn(sqlorg.FECNumber, "FEC Number", 80);
      CreateTextBoxColumn(sqlfecfile.ReportType, "Report Type", 60);
      CreateTextBoxColumn_Date(sqlfecfile.PeriodStartDate, "Period From");
      CreateTextBoxColumn_Date(sqlfecfile.PeriodEndDate, "Period To");
      CreateTextBoxColumn_Date(sqlfecfile.SubmissionDate, "Submitted");
      // Amended is shown as a check box, and the four cash columns below use the Format2 column
      // builder.
      CreateCheckBoxColumn(sqlfecfile.Amended, "Amended", 45);
      CreateTextBoxColumn(sqlfecfile.AmendmentNumber, "Amend -ment #", 40);
      CreateTextBoxColumn_Format2(sqlfecfile.CashOnHandBeginning, "Cash on Hand Beginning", 80);
      CreateTextBoxColumn_Format2(sqlfecfile.Receipts, "Receipts", 80);
      CreateTextBoxColumn_Format2(sqlfecfile.Disbursements, "Disburse- ments", 80);
      CreateTextBoxColumn_Format2(sqlfecfile.CashOnHandEnding, "Cash on Hand Ending", 80);
      CreateTextBoxColumn(sqlfecfile.sqlsoftware.SoftwareTitle, "Software", 100);
      CreateTextBoxColumn(sqlfecfile.SoftwareVersion, "Version", 50);
    }//SetHeading

    //==============================================================
    //SetSqlSelect
    //==============================================================
    public override void SetSqlSelect()
    {
      // Selects more than SetHeading shows: ActivityDate, OrgId, OriginalFecFileId and SoftwareId
      // have no column of their own but are still read with each row.
      SelectColumn(sqlfecfile.Include);
      SelectColumn(sqlfecfile.ActivityDate);
      SelectColumn(sqlfecfile.Amended);
      SelectColumn(sqlfecfile.AmendmentNumber);
      SelectColumn(sqlfecfile.CashOnHandBeginning);
      SelectColumn(sqlfecfile.CashOnHandEnding);
      SelectColumn(sqlfecfile.Disbursements);
      SelectColumn(sqlfecfile.FecFileId);
      SelectColumn(sqlfecfile.OrgId);
      SelectColumn(sqlfecfile.OriginalFecFileId);
      SelectColumn(sqlfecfile.PeriodStartDate);
      SelectColumn(sqlfecfile.PeriodEndDate);
      SelectColumn(sqlfecfile.Receipts);
      SelectColumn(sqlfecfile.ReportType);
      SelectColumn(sqlfecfile.SoftwareId);
      SelectColumn(sqlfecfile.SoftwareVersion);
      SelectColumn(sqlfecfile.SubmissionDate);
      SelectColumn(sqlfecfile.sqlsoftware.SoftwareTitle);

      // Organization and voter fields come from the joins set up in the constructor; sqlorg.OrgId
      // is selected alongside sqlfecfile.OrgId.
      SelectColumn(sqlorg.OrgId);
      SelectColumn(sqlorg.FECNumber);
      SelectColumn(sqlvoter.ContactId);
      SelectColumn(sqlvoter.FirstName);
    }//SetSqlSelect
  }//TrlDesk_List_FecFile
}
