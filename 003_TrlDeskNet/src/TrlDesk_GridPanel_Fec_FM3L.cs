/*
 * Builds a Form 3L record for a disclosure report and shows its fields in a grid. PrepareTable
 * sets the period dates, taking them from the compact disclosure form or, when there is none, from
 * the stored report passed to SpecifyAdditionalTables. Create_Report reads the report type,
 * amendment flag and election date from the compact form, then totals the loaded non-memo
 * contributions, both overall and for those dated on or after the period start, and then calls
 * ActionNew. ActionNew_SqlTable writes committee master data, those totals, the coverage dates and
 * the treasurer's name into the Form 3L row. The totals and codes are kept in fields between
 * calls, so GetCompactData must run before GetContribution, and both must run before the row is
 * filled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {

public class TrlDesk_GridPanel_Fec_FM3L : TrlDesk_GridPanel {

	//-----------
	decimal					decCycleTotalContrib;
	/// <summary>
	/// Refund totals are filled only by GetExpCRefund, which follows the same cycle and period
	/// split as the contribution totals.
	/// </summary>
	private decimal			decCycleTotalrefund;
	/// <summary>
	/// Sum of the non-memo contributions dated on or after dtBeginPeriod; it is written to the
	/// period bundled contributions column.
	/// </summary>
	private decimal         decPeriodTotalContrib;
	private decimal			decPeriodTotalrefund;
	public ExtDesk_Layout	layout;
    //-----------
    private decimal decAggregateAmount { get; set; }
	/// <summary>
	/// Set in PrepareTable; it is the lower bound for the period totals and the coverage begin
	/// date.
	/// </summary>
	private	DateTime        dtBeginPeriod;
	private DateTime		dtEndingPeriod;
	private DateTime        dtBeginningCycle { get; set; }
	/// <summary>
	/// Set by GetCompactData to the form type code, which is the amended or the new variant.
	/// </summary>
	private	String			strAmendment;
	private	String 			strElectionDate;
	private	String			strRptCode;
	//-----------
	public	TrlDesk_Card_Disclosure_Data_FEC	 Data;
	public	TrlDesk_Card_Disclosure_FEC			 formDisclosure;
	public	TrlDesk_Compact_Disclosure_FEC		 formCompact;
	//-----------
	public	TrlCore_SqlTable_Contribution		sqlcontribution;
	public	TrlCore_SqlTable_ContributionRefund	sqlcontributionrefund;
	public	TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
	public	TrlCore_SqlTable_FEC_Form3L			sqlform3L;
	/// <summary>
	/// Contact id of the previous contribution row, so FindAggregete can tell whether the current
	/// row continues the same contributor.
	/// </summary>
	private int intLastVoterID = 0;
		
	//-----------
	public TrlDesk_GridPanel_Fec_FM3L(TrlCore_Context context)
	: base(context)
	{
		// New and Delete buttons are hidden; the row comes from Create_Report's call to ActionNew.
		DeleteMessage	= "No message should show up";
		ShowButtonNew	= false;
		ShowButtonDelete= false;
	}
	//-----------
	public override	void ActionNew_SqlTable() {
		//||||
		sqlform3L.FM3L_RptId.Data = sqldisclosurereport.RecordID;
		sqlform3L.FormType.Text	= strAmendment;
		sqlform3L.FilerCommitteeId.Text	= context.global.sqlcommitteeMaster.FECNumber.Text;
		sqlform3L.CommitteeName.Text	= context.global.sqlcommitteeMaster.CommitteeName.Text;
		sqlform3L.CommitteeAddressChanged.Data = formCompact.ctlCmmtAddressChanged.Checked;
		sqlform3L.CommitteeStreet1.Text	= context.global.sqlcommitteeMaster.Address1.Text;
		sqlform3L.CommitteeStreet2.Text	= context.global.sqlcommitteeMaster.Address2.Text;
		sqlform3L.CommitteeCity.Text	= context.global.sqlcommitteeMaster.City.Text;
		sqlform3L.CommitteeState.Text	= context.global.sqlcommitteeMaster.State.Text;
		sqlform3L.CommitteeZipCode.Assign_Truncate(context.global.sqlcommitteeMaster.ZipCode.Text);
		sqlform3L.ElectionState_Col10.Text	= context.global.sqlcommitteeMaster.JurisdictionState.Text;
		
		// A blank district is stored as 0. Any non-blank JurisdictionCD must be numeric, or the
		// int.Parse in the else branch throws. The missing-CD warning is skipped when OfficeSought
		// is 10518.
		if (context.global.sqlcommitteeMaster.JurisdictionCD.Text == "") {
                if (context.global.sqlcommitteeMaster.OfficeSought.Data != 10518) formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3L", "CD information missing in committee set up.", context.global.sqlcommitteeMaster);
			sqlform3L.ElectionDistrict.Data = 0;
		}
		else 
			sqlform3L.ElectionDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
		sqlform3L.ReportCode.Text = strRptCode;
		//||||
		if ( strRptCode.StartsWith("12") || strRptCode.StartsWith("30") ) {
			if (strElectionDate != "")
				sqlform3L.ElectionDate.Data = int.Parse(strElectionDate);
			sqlform3L.ElectionState_Col13.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
			sqlform3L.SemiAnnualPeriod.Data = true;
		}
		// Dates are stored as yyyyMMdd integers, e.g. March 5, 2024 becomes 20240305.
		sqlform3L.CoverageBeginDate.Data = int.Parse(dtBeginPeriod.ToString("yyyyMMdd"));
		sqlform3L.CoverageEndDate.Data = int.Parse(dtEndingPeriod.ToString("yyyyMMdd"));     
            // The split uses July 30, not July 1. A period ending 2024-07-15 is still marked
            // Jan-Jun, while one ending 2024-07-31 is marked Jul-Dec.
            DateTime dtjuly = new DateTime(dtEndingPeriod.Year, 7, 30);
            DateTime dtjanurary = new DateTime(dtEndingPeriod.Year + 1, 1, 1);
            if (dtEndingPeriod < dtjuly) {
                // Jan - June
                sqlform3L.SemiAnnualJanToJun.Data = true;
            } else if (dtEndingPeriod < dtjanurary) {
                // july - Dec
                sqlform3L.SemiAnnualJulToDec.Data = true;
            } else {
                throw new ExtCore_Exception(null);
            }

            // Both totals come from GetContribution, so they are zero unless Create_Report (or a
            // direct call) has run it first.
            sqlform3L.QuarterOrMonthPostBundledContributions.Data = decPeriodTotalContrib;
		sqlform3L.SemiAnnualBundledContributions.Data = decCycleTotalContrib;
            TrlCore_SqlTable_Voter sqlvoter;
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            // The treasurer is looked up by the integer contact id from the committee master. The
            // id is appended straight into the where clause.
            sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
            sqlvoter.Conditional = true;
            int returncode = sqlvoter.SqlRead(null);
            // A return code of 0 means a voter row was read, so its name parts are copied. Any
            // other code falls back to splitting the free-text TreasurerName.
            if (returncode == 0) {
                sqlform3L.TreasurerLastName.Text = sqlvoter.LastName.Text;
                sqlform3L.TreasurerFirstName.Text = sqlvoter.FirstName.Text;
                sqlform3L.TreasurerMiddleName.Text = sqlvoter.MiddleName.Text;
                sqlform3L.TreasurerPrefix.Text = sqlvoter.Title.Text;
                sqlform3L.TreasurerSuffix.Text = sqlvoter.Suffix.Text;
            } else {
                string strPrefix = "";
                string strFirstName = "";
                string strMiddleName = "";
                string strLastName = "";
                string strSuffix = "";
                // We were not able to get contact by id so now we get the contact from what was entered in th emaster.
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strPrefix, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);
                
                sqlform3L.TreasurerLastName.Assign_Truncate(strLastName);
                sqlform3L.TreasurerFirstName.Assign_Truncate(strFirstName);
                sqlform3L.TreasurerMiddleName.Assign_Truncate(strMiddleName);
                sqlform3L.TreasurerPrefix.Assign_Truncate(strPrefix);
                sqlform3L.TreasurerSuffix.Assign_Truncate(strSuffix);
            }

            // The signature date always comes from the compact form, so formCompact must be set
            // here even though PrepareTable allows it to be null.
            sqlform3L.DateSigned.Data = int.Parse(formCompact.ctlSignatureDate.Value.ToString("yyyyMMdd"));
		//||||
	}
	//-----------
	public void		
	Create_Report() {
		// The order matters. GetCompactData sets sqlcontribution and the codes, GetContribution
		// needs that table, and ActionNew writes the resulting totals.
		GetCompactData();
		GetContribution();
		ActionNew();
	}
	public	void
	FindAggregete() {
		// Keeps a running total per contributor across consecutive rows. For contacts 5 ($100), 5
		// ($50) and 7 ($20), the aggregate goes 100, 150, then 20. This only groups contributions
		// when the rows are ordered by contact.
		if ( intLastVoterID == sqlcontribution.ContactId.Data )
			decAggregateAmount += sqlcontribution.Amount.Data;
		else
			decAggregateAmount = sqlcontribution.Amount.Data;
		intLastVoterID = sqlcontribution.ContactId.Data;
	}
	//-----------
	public	void	
	GetCompactData() {
		// A checked amendment box gives "F3LA"; otherwise the code is "F3LN".
		if (formCompact.ctlAmendment.Checked) 
			strAmendment = "F3LA";
		else
			strAmendment = "F3LN";
		strRptCode = formCompact.ctlReportType.GetCode();

		// The election date is formatted as yyyyMMdd text, which ActionNew_SqlTable later parses
		// back into an integer.
		DateTime dt = TrlCore_SqlTable_Election.GetElectionDateStatic(context, formCompact.ctlElection.GetId());
		strElectionDate = dt.ToString("yyyyMMdd");
		
		// The contribution and refund tables are shared with Data, not copied here, so later reads
		// see whatever rows Data has loaded.
		sqlcontribution		= Data.sqlcontribution;
		sqlcontributionrefund= Data.sqlcontributionrefund;
	}
	//-----------
	public	void GetContribution() {
            // Resetting the last contact makes the first row start a new aggregate.
            // decAggregateAmount itself is not reset here.
            intLastVoterID = 0;
            if (sqlcontribution.dtable.Rows.Count > 0) {
                // Progress is set up only when there are rows, so an empty table leaves the totals
                // unchanged.
                formDisclosure.SetProgress_Current("Contributions Totals", sqlcontribution.dtable.Rows.Count);
                for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++) {
				    formDisclosure.GetProgress_Current();
                    sqlcontribution.GetData(i);
                if (sqlcontribution.FECMemoFlag.Data) continue; // Skip memo items. We don't report them in this form.
                FindAggregete();
					// Every non-memo row adds to the cycle total. Only rows whose date, with the
					// time cut off, is on or after dtBeginPeriod also add to the period total.
					decCycleTotalContrib += sqlcontribution.Amount.Data;
					if ( sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod )
						decPeriodTotalContrib += sqlcontribution.Amount.Data;
				}
			}
		
	}
	//-----------
	public	void GetExpCRefund() {
            // Same pattern as GetContribution but without memo filtering. The date test compares
            // the full value, with no .Date truncation.
            if (sqlcontributionrefund.dtable.Rows.Count > 0) {
                formDisclosure.SetProgress_Current("Contribution Refunds Total", sqlcontributionrefund.dtable.Rows.Count);
                for (int i = 0; i < sqlcontributionrefund.dtable.Rows.Count; i++) {
				formDisclosure.GetProgress_Current();
                sqlcontributionrefund.GetData(i);
                decCycleTotalrefund += sqlcontributionrefund.Amount.Data;
                if ( sqlcontributionrefund.Date.Data >= dtBeginPeriod )
                    decPeriodTotalrefund += sqlcontributionrefund.Amount.Data;
            }
        }
	}

	//-----------
	public override void	
	PrepareGrid() {
		// The columns bind to sqlform3L, so PrepareTable must have assigned it before this runs.
		Datagridunit.SetCaptionText("Form 3L - Report of Contributions Bundled by Lobbyists/Registrants and Lobbyist/Registrant PACs");
		//|||| Ext map: FormType="F3LA" or "F3LN"
		Datagridunit.CreateTextBoxColumn(sqlform3L.FM3L_Identity			, "ID"					, 30);
		Datagridunit.CreateTextBoxColumn(sqlform3L.FM3L_RptId				, "Rpt ID"				, 30);
		Datagridunit.CreateTextBoxColumn(sqlform3L.FormType					, "Form Type"			, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.FilerCommitteeId			, "Committee ID"		, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CommitteeName			, "Committee Name"		, 100);
		Datagridunit.CreateCheckBoxColumn(sqlform3L.CommitteeAddressChanged	, "Change of Address"	, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CommitteeStreet1			, "Street 1"			, 120);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CommitteeStreet2			, "Street 2"			, 50);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CommitteeCity			, "City"				, 80);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CommitteeState			, "State"				, 50);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CommitteeZipCode			, "Zip"					, 70);
		Datagridunit.CreateTextBoxColumn(sqlform3L.ElectionState_Col10		, "Election State"		, 50);
		Datagridunit.CreateTextBoxColumn(sqlform3L.ElectionDistrict			, "Election District"	, 50);
		Datagridunit.CreateTextBoxColumn(sqlform3L.ReportCode				, "RptCode"				, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.ElectionDate				, "Date of Election"	, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.ElectionState_Col13		, "State of Election"	, 60);
		Datagridunit.CreateCheckBoxColumn(sqlform3L.SemiAnnualPeriod		, "Semi-Annual Period"	, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CoverageBeginDate		, "Coverage From Date"	, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.CoverageEndDate			, "Coverage Through Date"	, 60);		
		Datagridunit.CreateCheckBoxColumn(sqlform3L.SemiAnnualJanToJun		, "Semi-Annual Jan-Jun"	, 60);
		Datagridunit.CreateCheckBoxColumn(sqlform3L.SemiAnnualJulToDec		, "Semi-Annual Jul-Dec"	, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.QuarterOrMonthPostBundledContributions, "Period Bundled Contribuitons", 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.SemiAnnualBundledContributions	, "Semi-Annual Bundled Contributions"	, 60);
		Datagridunit.CreateTextBoxColumn(sqlform3L.TreasurerLastName		, "Treasurer Last Name"	, 80);
		Datagridunit.CreateTextBoxColumn(sqlform3L.TreasurerFirstName		, "Treasurer First Name"	, 80);
		Datagridunit.CreateTextBoxColumn(sqlform3L.TreasurerMiddleName		, "Treasurer Middle Name"	, 50);
		Datagridunit.CreateTextBoxColumn(sqlform3L.TreasurerPrefix			, "Treasurer Prefix"	, 50);
		Datagridunit.CreateTextBoxColumn(sqlform3L.TreasurerSuffix			, "Treasurer Suffix"	, 50);
		Datagridunit.CreateTextBoxColumn(sqlform3L.DateSigned				, "Date Signed"			, 60);
		// The grid width is fixed here, independent of the summed column widths above.
		Datagridunit.Width = 515;
	}
	//-----------
	public override void	
	PreparePanel() {
		layout = Layout_Ext_GridPanel;
		//-
		TrlDesk_Panel_Fec_FormText_New ctlFormText = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlform3L.FormType, null);
		layout.CtrlsCurrent.Add(ctlFormText);
		//-----
		SetPanelWidth(250);
	}
	//-----------
	public override void	
	PrepareTable() { 
		// The base class's sqltable must be a Form 3L table, or this cast throws.
		sqlform3L = (TrlCore_SqlTable_FEC_Form3L) sqltable;
		if ( formCompact != null ) {
			// Formatting with a 00:00:00 time and parsing back gives midnight of the chosen day,
			// so contributions dated that day pass the >= test in GetContribution.
			dtBeginPeriod	 = DateTime.Parse(formCompact.ctlBeginPeriod.Value.ToString("MM/dd/yyyy 00:00:00"	));
			dtBeginningCycle = formCompact.dtcyclestart;
			dtEndingPeriod	 = formCompact.dtendvalue;
		}
		else {
			// Without a compact form, the dates come from the saved report, so
			// SpecifyAdditionalTables and Data must be set before PrepareTable runs.
			dtBeginPeriod	 = sqldisclosurereport.PeriodStartDate.Data;
			dtEndingPeriod	 = sqldisclosurereport.PeriodEndDate.Data;
			dtBeginningCycle = Data.sqlelection.GetCycleStartDate_Read(sqldisclosurereport.ElectionId.Data);
		}
	}
	//-----------
	public void 
	SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport) {
		// Must be called before PrepareTable when there is no compact form, and before
		// ActionNew_SqlTable, which reads the report's RecordID.
		sqldisclosurereport = sqlfecdisclosurereport;
	}
}
}
//-
