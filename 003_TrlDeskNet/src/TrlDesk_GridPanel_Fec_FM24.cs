/*
 * Builds a Form 24 record for a disclosure report and defines the grid that lists these records.
 * The values come from the compact disclosure form: its committee and treasurer, its report type
 * code and its signature date. PrepareTable binds sqlform24, and SpecifyAdditionalTables supplies
 * the parent report, before ActionNew_SqlTable runs. formCompact must be set by the caller. Unlike
 * the Form 2 panel, no warnings are raised for blank values.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_Fec_FM24 : TrlDesk_GridPanel
	{
		public TrlDesk_Card_Disclosure_Data_FEC                Data;
		public TrlDesk_Card_Disclosure_FEC                     formDisclosure;
		public TrlDesk_Compact_Disclosure_FEC                  formCompact;
		public TrlCore_SqlTable_FEC_Disclosure_Report          sqldisclosurereport;
		/// <summary>
		/// Typed view of the inherited sqltable, assigned in PrepareTable.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form24                     sqlform24;

		public TrlDesk_GridPanel_Fec_FM24(TrlCore_Context context)
									: base(context)
		{
		}

		/// <summary>
		/// Returns 0 and leaves the panel untouched; the record is filled only by
		/// ActionNew_SqlTable.
		/// </summary>
		public override int ActionNew_Edit()
		{
			int fmresult = 0;
			return fmresult;
		}

		public override void ActionNew_Panel()
		{
		}

		/// <summary>
		/// Fills sqlform24 from formCompact; the committee data here comes from
		/// formCompact.sqlcommitteexxx, not from the global committee master.
		/// </summary>
		public override void ActionNew_SqlTable()
		{
			// F24N unless the amendment box is checked, then F24A; ctlAmendment must be a
			// CheckBox.
			string formtype = "F24N";
			if ((formCompact.ctlAmendment as CheckBox).Checked)
				formtype = "F24A";

			sqlform24.FM24_RptId.Data                          = sqldisclosurereport.RecordID;
			sqlform24.FormType.Text                            = formtype;
			sqlform24.FilerCommitteeId.Text                    = formCompact.sqlcommitteexxx.FECNumber.Text;
			sqlform24.ReportType.Text                          = formCompact.ctlReportType.GetCode();
			// An amendment leaves this date null, while an original filing stores today's date
			// with the time stripped by DateTime.Now.Date.
			if ((formCompact.ctlAmendment as CheckBox).Checked)
				sqlform24.OriginalOrMostRecentAmendmentDate.SetNull();
			else sqlform24.OriginalOrMostRecentAmendmentDate.Data = DateTime.Now.Date;
			// Text fields go through Assign_Truncate instead of a plain Text assignment.
			sqlform24.CommitteeName.Assign_Truncate( formCompact.sqlcommitteexxx.CommitteeName.Text);
			sqlform24.CommitteeStreet1.Assign_Truncate( formCompact.sqlcommitteexxx.Address1.Text);
			sqlform24.CommitteeStreet2.Assign_Truncate( formCompact.sqlcommitteexxx.Address2.Text);
			sqlform24.CommitteeCity.Assign_Truncate( formCompact.sqlcommitteexxx.City.Text);
			sqlform24.CommitteeState.Assign_Truncate( formCompact.sqlcommitteexxx.State.Text);
			sqlform24.CommitteeZipCode.Assign_Truncate( formCompact.sqlcommitteexxx.ZipCode.Text);
			sqlform24.TreasurerLastName.Assign_Truncate( formCompact.sqlcommitteexxx.sqlvoterTreasurer.LastName.Text);
			sqlform24.TreasurerFirstName.Assign_Truncate( formCompact.sqlcommitteexxx.sqlvoterTreasurer.FirstName.Text);
			sqlform24.TreasurerMiddleName.Assign_Truncate( formCompact.sqlcommitteexxx.sqlvoterTreasurer.MiddleName.Text);
			sqlform24.TreasurerPrefix.Assign_Truncate( formCompact.sqlcommitteexxx.sqlvoterTreasurer.Title.Text);
			sqlform24.TreasurerSuffix.Assign_Truncate( formCompact.sqlcommitteexxx.sqlvoterTreasurer.Suffix.Text);
			// Stored as the picker's DateTime value, unlike Form 2, which stores a yyyyMMdd
			// integer.
			sqlform24.DateSigned.Data                          = (formCompact.ctlSignatureDate).Value;
		}

		/// <summary>
		/// Adds one Form 24 record through the inherited ActionNew; unlike Form 2, no follow-up
		/// report is triggered.
		/// </summary>
		public void Create_Report()
		{
			ActionNew();
		}

        public override void PrepareGrid()
        {
            // One column per sqlform24 field; the two date fields use date columns without
            // explicit widths, and the grid width is fixed at 515.
            Datagridunit.SetCaptionText("Form 24 - 24/48 Hour Notice of Independent Expenditure");		// tblgen-TrlDesk-Ex-GridPanel

			Datagridunit.CreateTextBoxColumn( sqlform24.FM24_Identity, "ID", 30);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.FM24_RptId, "Rpt ID", 30);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.FormType, "Form Type", 55);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.FilerCommitteeId, "FEC Committee Id", 60);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.ReportType, "Report Type", 20);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn_Date( sqlform24.OriginalOrMostRecentAmendmentDate, "Original Date");		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.CommitteeName, "Committee Name", 100);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.CommitteeStreet1, "Committee Address 1", 120);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.CommitteeStreet2, "Committee Address 2", 50);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.CommitteeCity, "Committee City", 80);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.CommitteeState, "Committee State", 50);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.CommitteeZipCode, "Committee Zip", 70);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.TreasurerLastName, "Treasurer Last Name", 80);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.TreasurerFirstName, "Treasurer First Name", 80);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.TreasurerMiddleName, "Treasurer Middle Name", 50);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.TreasurerPrefix, "Treasurer Prefix", 50);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn( sqlform24.TreasurerSuffix, "Treasurer Suffix", 50);		// tblgen-TrlDesk-Ex-GridPanel
			Datagridunit.CreateTextBoxColumn_Date( sqlform24.DateSigned, "Date Signed");		// tblgen-TrlDesk-Ex-GridPanel
            this.Datagridunit.Width = 515;		// tblgen-TrlDesk-Ex-GridPanel
        }

		public override void PreparePanel()
		{
		}		// tblgen-TrlDesk-Ex-GridPanel


        public override void PrepareTable()
        {
            // The explicit cast throws InvalidCastException if sqltable is not a Form 24 table;
            // this must run before PrepareGrid or ActionNew_SqlTable.
            sqlform24 = (TrlCore_SqlTable_FEC_Form24)sqltable;
        }
		
		/// <summary>
		/// Stores the parent report whose RecordID becomes FM24_RptId when a record is built.
		/// </summary>
		public void SpecifyAdditionalTables(
			  TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
		{
		   sqldisclosurereport = sqlfecdisclosurereport;
		}
      
	}
}
