using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    #region TrlDesk_DataGridUnit

    public class TrlDesk_DataGridUnit_Release : TrlDesk_DataGridUnit
    {
        public int ProductId { get; set; } = 0;

        public ExtDesk_ToolStripCheckBox ctlIncludeRetired { get; set; } = null;
        
        public TrlCore_SqlTable_ProductRelease sqlrelease { get; set; } = null;

        public TrlDesk_DataGridUnit_Release (TrlCore_Context context) : base (context)
        {
            if (context.global.Developer) Debug = true;
            AllowExport = context.global.AllowExport;
            ShowNewButton = true;
            ShowToolStrip = true;
            ShowRefreshButton = true;
            ShowSortFilterFormatButtons = true;
            ShowIncludeColumn = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowSummary = true;
            MultiSelect = true;

            PrepareBase();
        }

        public override void ActionNew()
        {
            TrlDesk_Int_Card_Release panel = new TrlDesk_Int_Card_Release(context, panelformOwner);
            panel.RecordID = 0;
            panel.DefaultProductId = ProductId;
            panel.LaunchAsModalDialog();
            panel.FreeResources();
        }

        public override void ActionRefresh()
        {
            sqlrelease.SqlClear();
            TrlDesk_Compact_LoadReleases panel = new TrlDesk_Compact_LoadReleases(context, this);
            panel.IncludeRetired = ctlIncludeRetired.Checked;
            panel.ProductId = ProductId;
            panel.sqlrelease = sqlrelease;
            panel.LaunchAsModalDialog();
            panel.FreeResources();
            
            SetAutoSizeRowsAsAppropriate();

            PrepareSummaryGrid_Refresh();

            SetCaptionWithCount("Releases");
        }

        public void Prepare()
        {
            Prepare_CreateTable();
            Prepare_Format(sqlrelease);
            datatable = sqlrelease.dtable;
            SetCaptionWithCount("Releases");
            PrepareHandlers();
        }

        public void OnCheckedChanged_IncludeRetired(System.Object sender, System.EventArgs e)
        {
            ActionRefresh();
        }

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlrelease != null) throw new ExtCore_Exception("redundant Prepare Table request");

            sqlrelease = new TrlCore_SqlTable_ProductRelease(context);
            sqlrelease.JoinSearchTables();
            sqlrelease.SetOwner(panelformOwner);

            return sqlrelease;
        }

        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();

            /// Pseudo Columns

            CreateIncludeColumn();

            /// Regular columns

            CreateLinkColumn(sqlrelease.ReleaseId, "Release ID", 50);
            CreateLinkColumn(sqlrelease.ReleaseName, "Release", 200, true);
            CreateTextBoxColumn_Date(sqlrelease.StartDate, "Date Started");
            CreateTextBoxColumn_Date(sqlrelease.InternalReleaseDate, "Date Released Internal");
            CreateTextBoxColumn_Date(sqlrelease.BetaReleaseDate, "Date Released Beta");
            CreateTextBoxColumn_Date(sqlrelease.ReleaseDate, "Date Released Production");
            CreateTextBoxColumn_Date(sqlrelease.RetirementDate, "Date Retired");

            Freeze();

            CreateTextBoxColumn(sqlrelease.Note, "Note", 1200);
        }

        public override void Prepare_SystemSelect()
        {
            sqlrelease.SelectColumn(sqlrelease.Include);

            sqlrelease.SelectColumn(sqlrelease.ReleaseId);
            sqlrelease.SelectColumn(sqlrelease.ReleaseName);
            sqlrelease.SelectColumn(sqlrelease.InternalReleaseDate);
            sqlrelease.SelectColumn(sqlrelease.BetaReleaseDate);
            sqlrelease.SelectColumn(sqlrelease.StartDate);
            sqlrelease.SelectColumn(sqlrelease.ReleaseDate);
            sqlrelease.SelectColumn(sqlrelease.RetirementDate);
            sqlrelease.SelectColumn(sqlrelease.Note);
        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);

            this.toolstrip.AddSeparator();
            ctlIncludeRetired = this.toolstrip.AddCheckBox("Include Retired", "Include retired releases.");
            ctlIncludeRetired.RegisterCheckedChanged(this.OnCheckedChanged_IncludeRetired);
        }
    }
    #endregion

    #region TrlDesk_DataGridUnit_ServiceInvoice

    public class TrlDesk_DataGridUnit_ServiceInvoice : TrlDesk_DataGridUnit
    {
        public TrlCore_SqlTable_ServiceInvoice sqlserviceinvoice;

        public TrlDesk_DataGridUnit_ServiceInvoice(TrlCore_Context context) : base(context)
        {
            ShowToolStrip = true;
            ShowNewButton = false;
            ShowRefreshButton = false;
            ShowPivotButton = false;
            ShowSortFilterFormatButtons = false;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;

            ShowSummary = true;
            ShowSummary_Total = true;

            MultiSelect = true;

            PrepareBase();

            PrepareSummaryGrid();
            PrepareHandlers();
        }

        public void Prepare()
        {
            PrepareTable();


            if (sqlserviceinvoice == null) throw new ExtCore_Exception((string)null);
            SetDataSource(sqlserviceinvoice);

            DeleteAllColumns();

            CaptionText = "Self Service Invoices";

            CreateIncludeColumn();
            CreateTextBoxColumn(sqlserviceinvoice.CommitteeId, "Committee Id", 0);
            CreateTextBoxColumn(sqlserviceinvoice.ServiceInvoiceId, "Invoice ID", 50);
            CreateTextBoxColumn_DateTime("G", sqlserviceinvoice.InvoiceDate, "Invoice Date");
            CreateTextBoxColumn(sqlserviceinvoice.Description, "Description", 230);
            CreateTextBoxColumn_Format2(sqlserviceinvoice.SubTotal, "Sub Total", 65);
            CreateTextBoxColumn_Format2(sqlserviceinvoice.SalesTax, "Sales Tax", 45);
            CreateTextBoxColumn_Format2(sqlserviceinvoice.Total, "Total", 75);

            ActivateSummary_Total();
            PrepareSummaryGrid();
        }
        public void PrepareTable()
        {
            if (sqlserviceinvoice != null) throw new ExtCore_Exception("redundant Prepare Table request");

            sqlserviceinvoice = new TrlCore_SqlTable_ServiceInvoice(context);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.Include);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.CommitteeId);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.ServiceInvoiceId);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.InvoiceDate);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.Description);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.SubTotal);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.SalesTax);
            sqlserviceinvoice.SelectColumn(sqlserviceinvoice.Total);

            sqlserviceinvoice.CreateDataTable();
            sqlserviceinvoice.SetOwner(panelformOwner);
        }
    }
    #endregion

    #region TrlDesk_DataGridUnit_ServicePayment

    public class TrlDesk_DataGridUnit_ServicePayment : TrlDesk_DataGridUnit
    {
        public TrlCore_SqlTable_ServicePayment sqlservicepayment;

        public TrlDesk_DataGridUnit_ServicePayment(TrlCore_Context context) : base(context)
        {
            ShowToolStrip = true;
            ShowNewButton = false;
            ShowRefreshButton = false;
            ShowPivotButton = false;
            ShowSortFilterFormatButtons = false;
            AllowExport = context.global.AllowExport;
            ShowIncludeColumn = true;

            ShowSummary = true;
            ShowSummary_Total = true;

            MultiSelect = true;

            PrepareBase();

        }

        public void Prepare()
        {
            PrepareTable();


            if (sqlservicepayment == null) throw new ExtCore_Exception((string)null);
            SetDataSource(sqlservicepayment);

            DeleteAllColumns();

            CaptionText = "Self Service Payments";

            CreateIncludeColumn();
            CreateTextBoxColumn(sqlservicepayment.CommitteeId, "Committee Id", 0);
            CreateTextBoxColumn(sqlservicepayment.ServicePaymentId, "Payment ID", 80);
            CreateTextBoxColumn_DateTime("G", sqlservicepayment.PaymentDate, "Payment Date");
            CreateTextBoxColumn_Format2(sqlservicepayment.Amount, "Payment Amount", 70);

            ActivateSummary_Total();
            PrepareSummaryGrid();
            PrepareHandlers();
        }
        public void PrepareTable()
        {
            if (sqlservicepayment != null) throw new ExtCore_Exception("redundant Prepare Table request");

            sqlservicepayment = new TrlCore_SqlTable_ServicePayment(context);
            sqlservicepayment.SelectColumn(sqlservicepayment.Include);
            sqlservicepayment.SelectColumn(sqlservicepayment.CommitteeId);
            sqlservicepayment.SelectColumn(sqlservicepayment.ServicePaymentId);
            sqlservicepayment.SelectColumn(sqlservicepayment.PaymentDate);
            sqlservicepayment.SelectColumn(sqlservicepayment.Amount);

            sqlservicepayment.CreateDataTable();
            sqlservicepayment.SetOwner(panelformOwner);
        }
    }
    #endregion

    #region TrlDesk_DataGridUnit_Skel

    public class TrlDesk_DataGridUnit_Skel : TrlDesk_DataGridUnit
    {
        public TrlCore_SqlTable_Skel sqlskel = null;
 
        public TrlDesk_DataGridUnit_Skel(TrlCore_Context context) : base(context)
        {
            AllowExport = context.global.AllowExport;

            MultiSelect = true;

            PrepareBase();
        }

        public void ActionOpenExisting_Task(int intRow, int intId)
        {

        }

        public void Prepare()
        {
            PrepareTable();
            SetDataSource(sqlskel);

            datatable =  sqlskel.dtable;
            DeleteAllColumns();
            CaptionText = "Tasks (" + sqlskel.dtable.Rows.Count.ToString() + ")";

            OpenExisting = this.ActionOpenExisting_Task;

            ReadOnly = true;
            SyncRow = true;
        }

        public void PrepareTable()
        {
            if (sqlskel != null) throw new ExtCore_Exception("redundant Prepare Table request");

            sqlskel = new TrlCore_SqlTable_Skel(context);

            sqlskel.CreateDataTable();
        }
    }
    #endregion

    #region TrlDesk_DataGridUnit_SoftCredit

    public class TrlDesk_DataGridUnit_SoftCredit: TrlDesk_DataGridUnit
    {
        public int HouseholdId = 0;
        public int VoterId = 0;
        public string VoterLastFirstMiddleName;
        public TrlCore_SqlTable_Address sqladdresssoftcredit = null;
        public TrlCore_SqlTable_Contribution sqlcontribution = null;
        public TrlCore_SqlTable_ContributionNotifyReason sqlcontributionnotifyreason = null;
        public TrlCore_SqlTable_Election sqlelection = null;
        public TrlCore_SqlTable_Event sqlevent = null;
        public TrlCore_SqlTable_SoftCredit sqlsoftcredit = null;
        public TrlCore_SqlTable_SoftCreditType sqlsoftcredittype = null;
        public TrlCore_SqlTable_Voter sqlvotercontributor = null;
        public TrlCore_SqlTable_Voter sqlvotersoftcredit = null;

        public TrlDesk_DataGridUnit_SoftCredit(TrlCore_Context context) : base(context)
        {
            AllowExport = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowNewButton = false;
            ShowRefreshButton = true;
            ShowToolStrip = true;
            ShowIncludeColumn = true;
            ShowSummary = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect = true;

            PrepareBase();
        }

        public override void ActionRefresh()
        {
            if (VoterId == 0) return;

            sqlsoftcredit.SqlClear();
            LoadData();
            
            SetAutoSizeRowsAsAppropriate();
            
            PrepareSummaryGrid_Refresh();
            
            SetTitle();
            TrlDesk_Card_Voter card = (TrlDesk_Card_Voter)panelformOwner;
            card.TabpageSoftCreditInner.DrawTabItemIfNeeded();
        }

        public override void LoadData()
        {
            TrlDesk_Compact_LoadSoftCredits panel = new TrlDesk_Compact_LoadSoftCredits(context, this);
            panel.VoterId = VoterId;
            panel.sqlsoftcredit = sqlsoftcredit;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

            SetAutoSizeRowsAsAppropriate();
        }
        public void Prepare()
        {
            Prepare_CreateTable();
            Prepare_Format(sqlsoftcredit);

            if (VoterId != 0) LoadData();
            SetTitle();
            PrepareSummaryGrid();
            PrepareHandlers();
            datagridview.MultiSelect = true;
        }

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlsoftcredit != null) throw new ExtCore_Exception("redundant Prepare Table request");

            sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
            sqlsoftcredittype = sqlsoftcredit.JoinOuter_SoftCreditType();
            sqlcontributionnotifyreason = sqlsoftcredit.JoinOuter_NotifyReason();
            sqlcontribution = sqlsoftcredit.Join_Contribution();
            sqlvotercontributor = sqlcontribution.Join_Voter_AsPrimary();
            sqlvotersoftcredit = sqlsoftcredit.Join_Voter();
            sqladdresssoftcredit = sqlvotersoftcredit.JoinOuter_HomeAddress("TB044778");
            sqladdresssoftcredit.DisplayName += " [Home]";
            sqlevent = sqlcontribution.JoinOuter_Event();
            sqlelection = sqlcontribution.JoinOuter_Election();

            sqlsoftcredit.SetOwner(panelformOwner);

            return sqlsoftcredit;
        }

        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqlsoftcredit.SoftCreditId, "Soft Credit Id", 50);
            CreateTextBoxColumn_Format2(sqlsoftcredit.Amount, "Amount", 75);
            ActivateSummary_Total();
            CreateTextBoxColumn(sqlsoftcredittype.Description, "Soft Credit Type", 100);
            CreateTextBoxColumn(sqlsoftcredit.Note, "Note", 200, true);

            CreateLinkColumn(sqlcontribution.ContributionId, "Contr ID", 50);
            CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");
            Freeze();
            CreateLinkColumn(sqlcontribution.sqlvoter.ContactId, "Contact ID", 0);
            CreateLinkColumn(sqlcontribution.sqlvoter.LastFirstMiddleName, "Contributor", 200);
            CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Contribution Amount", 75);
            ActivateSummary_Total();
            CreateTextBoxColumn(sqlcontribution.sqlelection.ElectionName, "Cycle", 100);
            CreateLinkColumn(sqlcontribution.sqlevent.EventId, "Event ID", 0);
            CreateLinkColumn(sqlcontribution.sqlevent.EventName, "Event", 100);
        }

        public override void Prepare_SystemSelect()
        {
            sqlsoftcredit.PerformSqlUpdate = true;
            sqlsoftcredit.SelectColumn(sqlsoftcredit.Include);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.SoftCreditId);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.SoftCreditTypeId);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.Amount);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.ContactId);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.Note);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifyHousehold);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifyReasonId);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifyRequested);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifySent);
            sqlsoftcredit.SelectColumn(sqlsoftcredittype.Description);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlnotifyreason.Description);
            sqlsoftcredit.SelectColumn(sqlcontribution.ContributionId);
            sqlsoftcredit.SelectColumn(sqlcontribution.ContributionDate);
            sqlsoftcredit.SelectColumn(sqlcontribution.Amount);
            sqlsoftcredit.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlsoftcredit.SelectColumn(sqlvotercontributor.ContactId);
            sqlsoftcredit.SelectColumn(sqlvotercontributor.LastFirstMiddleName);
            sqlsoftcredit.SelectColumn(sqlcontribution.sqlevent.EventId);
            sqlsoftcredit.SelectColumn(sqlcontribution.sqlevent.EventName);
            sqlsoftcredit.SelectColumn(sqlcontribution.sqlelection.ElectionId);
            sqlsoftcredit.SelectColumn(sqlcontribution.sqlelection.ElectionName);
            sqlsoftcredit.SelectColumn(sqlvotersoftcredit.ContactId);
            sqlsoftcredit.SelectColumn(sqlvotersoftcredit.FirstName);
            sqlsoftcredit.SelectColumn(sqlvotersoftcredit.MiddleName);
            sqlsoftcredit.SelectColumn(sqlvotersoftcredit.LastName);
            sqlsoftcredit.SelectColumn(sqladdresssoftcredit.Street);
            sqlsoftcredit.SelectColumn(sqladdresssoftcredit.Street2);
            sqlsoftcredit.SelectColumn(sqladdresssoftcredit.Street3);
            sqlsoftcredit.SelectColumn(sqladdresssoftcredit.City);
            sqlsoftcredit.SelectColumn(sqladdresssoftcredit.State);
            sqlsoftcredit.SelectColumn(sqladdresssoftcredit.ZipCode);
        }

        public void SetTitle()
        {
            SetCaptionText("Soft Credits [" + sqlsoftcredit.dataview.Count.ToString() + " records found]");
        }
    }

#endregion
}
