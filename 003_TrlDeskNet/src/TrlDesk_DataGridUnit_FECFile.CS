namespace TrlDeskNet
{
  using ExtDeskNet;
  using System.Windows.Forms;
  using System;
  using TrlCore;
  using ExtCore;

	public class TrlDesk_DataGridUnit_FECFile : TrlDesk_DataGridUnit
		{
    public TrlCore.TrlCore_SqlTable_FecFile sqlfecfile;

		public TrlDesk_DataGridUnit_FECFile(TrlCore_Context context) : base(context)
			{
      this.AllowExport = true;
      this.AllowFormatSave = true;
      this.ShowToolStrip = true;
      this.ShowIncludeColumn = true;
      this.ShowSummary = true;
      this.ShowSortFilterFormatButtons = true;
      this.MultiSelect = true;

			PrepareBase();
			}	

    public void PrepareGrid()
      {
      PrepareTable();

      SetCaptionText(@"FEC Filings");
			SetDataSource(sqlfecfile);
			SetTitle();

      DeleteAllColumns();
      CreateIncludeColumn();
      CreateTextBoxColumn(sqlfecfile.FecFileId, @"FEC File ID", 50);
      CreateTextBoxColumn(sqlfecfile.ReportType, @"Report Type", 50);
      CreateTextBoxColumn_Date(sqlfecfile.ActivityDate, @"Activity Date");
      CreateCheckBoxColumn(sqlfecfile.Amended, @"Amended", 40);
      CreateTextBoxColumn(sqlfecfile.OriginalFecFileId, @"Original FEC File ID", 50);
      CreateTextBoxColumn(sqlfecfile.AmendmentNumber, @"Amendment Number", 50);
      CreateTextBoxColumn_Date(sqlfecfile.SubmissionDate, @"Submission Date");
      CreateTextBoxColumn_Date(sqlfecfile.PeriodStartDate, @"Period Start Date");
      CreateTextBoxColumn_Date(sqlfecfile.PeriodEndDate, @"Period End Date");
      CreateTextBoxColumn_Format2(sqlfecfile.CashOnHandBeginning, @"Cash on Hand Beginning", 80);
        
      CreateTextBoxColumn_Format2(sqlfecfile.Receipts, @"Receipts", 80);
      ActivateSummary_Total();
      
      CreateTextBoxColumn_Format2(sqlfecfile.Disbursements, @"Disbursements", 80);
      ActivateSummary_Total();

      CreateTextBoxColumn_Format2(sqlfecfile.CashOnHandEnding, @"Cash on Hand Ending", 80);
      CreateTextBoxColumn(sqlfecfile.SoftwareId, @"Software ID", 5);
      CreateTextBoxColumn(sqlfecfile.sqlsoftware.SoftwareTitle, @"Software Title", 140);
      CreateTextBoxColumn(sqlfecfile.TreasurerLastName, @"Treasurer Last Name", 80);
      CreateTextBoxColumn(sqlfecfile.TreasurerFirstName, @"Treasurer First Name", 80);

			PrepareSummaryGrid();
			PrepareHandlers();
      }

		public void PrepareTable()
			{
			if (sqlfecfile != null)
				return;

			sqlfecfile = new TrlCore_SqlTable_FecFile(context);
      sqlfecfile.Join_Software();

      sqlfecfile.SelectColumn(sqlfecfile.Include);
      sqlfecfile.SelectColumn(sqlfecfile.ActivityDate);
      sqlfecfile.SelectColumn(sqlfecfile.Amended);
      sqlfecfile.SelectColumn(sqlfecfile.AmendmentNumber);
      sqlfecfile.SelectColumn(sqlfecfile.CashOnHandBeginning);
      sqlfecfile.SelectColumn(sqlfecfile.CashOnHandEnding);
      sqlfecfile.SelectColumn(sqlfecfile.Disbursements);
      sqlfecfile.SelectColumn(sqlfecfile.FecFileId);
      sqlfecfile.SelectColumn(sqlfecfile.OrgId);
      sqlfecfile.SelectColumn(sqlfecfile.OriginalFecFileId);
      sqlfecfile.SelectColumn(sqlfecfile.PeriodStartDate);
      sqlfecfile.SelectColumn(sqlfecfile.PeriodEndDate);
      sqlfecfile.SelectColumn(sqlfecfile.Receipts);
      sqlfecfile.SelectColumn(sqlfecfile.ReportType);
      sqlfecfile.SelectColumn(sqlfecfile.SoftwareId);
      sqlfecfile.SelectColumn(sqlfecfile.SoftwareVersion);
      sqlfecfile.SelectColumn(sqlfecfile.SubmissionDate);
      sqlfecfile.SelectColumn(sqlfecfile.TreasurerLastName);
      sqlfecfile.SelectColumn(sqlfecfile.TreasurerFirstName);
      sqlfecfile.SelectColumn(sqlfecfile.sqlsoftware.SoftwareTitle);

			sqlfecfile.CreateDataTable();
      sqlfecfile.formOwner = formContainer;
      sqlfecfile.SetOwner(panelformOwner);
			}

    public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
      {
      base.PrepareToolStrip(toolstrip);
      }

    public void SetTitle()
      {
      SetCaptionText(@"FEC Filings [" + sqlfecfile.dataview.Count + @" records found]");
			}
		}
  }
