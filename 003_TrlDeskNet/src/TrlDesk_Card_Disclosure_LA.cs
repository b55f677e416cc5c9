/*
 * Builds a Louisiana campaign-finance disclosure file as delimited text records for one chosen
 * form and writes it to disk. The constructor runs the whole workflow through Create_Reports. A
 * first dialog picks the form and the period, and a data-state object built from those choices
 * supplies the tables. A second dialog collects form options, then a Create_F method for the
 * chosen form assembles header, cover, summary and itemized schedule records before SaveReport
 * writes them and Run_Validate opens a follow-up dialog. Row builders share class fields instead
 * of returning values: they append to per-schedule string buffers, add to decimal totals, raise
 * RecTally counters and keep per-contact running totals keyed by LastVoterId. Because the RecTally
 * block reads those counters and the SUM block reads those totals, each Create_F method builds
 * cover and item rows first and the RecTally block last, even though RecTally is written at the
 * top of the file.
 */
using System;
using System.Data;
using System.Globalization;//C1506C 12/02/2016
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;


namespace TrlDeskNet
{
	public class TrlDesk_Card_Disclosure_LA
	{
		#region CLASS DECLARATIONS

		/// <summary>
		/// Shared context handed to every line builder, SQL table and dialog this class creates;
		/// the first constructor sets it before anything else is built.
		/// </summary>
		public TrlCore_Context context { get; set; }
		/// <summary>
		/// Running total of monetary contributions for the contact in LastVoterId, kept by
		/// FindAggregateAmount and printed as the aggregate column of A-1 rows; it restarts
		/// whenever a row from a different contact arrives.
		/// </summary>
		private decimal aggregateCtr = 0;
		/// <summary>
		/// Running total of in-kind contributions (PaymentMethodId 4) for the current contact,
		/// printed as the aggregate column of A-2 rows. FindAggregateAmount zeroes it and
		/// FindAggregateInKindAmount zeroes aggregateCtr when the contact changes, so both totals
		/// always belong to the same contact.
		/// </summary>
		private decimal aggregateCtrInKind = 0;
		/// <summary>
		/// Running per-payee expenditure total kept by FindAggregateExpRCAmount; it fills the
		/// aggregate column of returned-check A-3 rows and is tested against 200 when choosing
		/// which F103 expenditures to itemize.
		/// </summary>
		private decimal aggregateExpRC = 0;
		/// <summary>
		/// Running per-payee total of expenditure refunds, printed as the aggregate column of
		/// refund A-3 rows.
		/// </summary>
		private decimal aggregateExpRefund = 0;
		/// <summary>
		/// Running per-payer total of receipts, printed as the aggregate column of receipt A-3
		/// rows.
		/// </summary>
		private decimal aggregateRcpt = 0;//C1516F 02/01/2017
		/// <summary>
		/// Scratch result shared by FindBalance and FindBeginningBalance; each call overwrites it,
		/// so it only ever holds the last balance computed.
		/// </summary>
		private decimal decBankBalance;
		private decimal decCtrComm;
		private decimal decCtrNonMon;
		private decimal decCtrNonMonComm;
		private decimal decCtrOther;
		private decimal decCtrOtherComm;
		private decimal decExp;
		private decimal decExpNewspaper;
		//C1445A 01/05/2016
		private decimal decExpOrg;

		private decimal decExpOther;
		private decimal decExpRadio;
		private decimal decExpTV;
		private decimal decExpWorkers;//C1445A 01/05/2016
		private decimal decFundsCan;
		/// <summary>
		/// Beginning amount printed in column 11 of a DEBT row; Create_F102_Debts sets it afresh
		/// for every invoice before the row is built.
		/// </summary>
		private decimal decInvBegin;
		private decimal decInvestments;
		private decimal decInvestmentsStart;

		/// <summary>
		/// Amount incurred during the period for the current invoice, printed in column 12 of a
		/// DEBT row; the payments figure for column 13 is kept in decInvPymts.
		/// </summary>
		private decimal decInvIncurred;
		//C1445A 01/05/2016
		private decimal decInvPymts;
		/// <summary>
		/// Part of a worker invoice's final amount not covered by the worker payments grouped under
		/// it; it becomes the amount of the EXPN C row written after those workers.
		/// </summary>
		private decimal decInvWkrAmountLeft;

		private decimal decLn;

		private decimal decLnPymt;
		private decimal decRcptOther;

		//C1504C 01/26/2017  Track paraphernalia and ticket sales
		private decimal decRcptParaphernalia;
		private decimal decRcptParaphernaliaTotal;
		private decimal decRcptTicketSale;

		/// <summary>
		/// Owner form handed to every dialog this class opens.
		/// </summary>
		private ExtDesk_Form frmParent1;

		/// <summary>
		/// Id of the contact, payee or payer on the previous row seen by the aggregate methods; a
		/// row with the same id adds to the running total, any other id restarts it. The
		/// contribution, expenditure and expenditure-refund loops set it to 0 first, so their first
		/// row starts a fresh total.
		/// </summary>
		private int LastVoterId = 0;
		/// <summary>
		/// Member count parsed from the F200 options dialog; the header writes it and adds a second
		/// flag only when it is above 250.
		/// </summary>
		public int Members = 0;
		//C1445A 01/05/2016
		private int RecTallyA = 0;

		/// <summary>
		/// Each RecTally field counts the rows written for one record type. The RecTally builders
		/// write a tally line only for counters above 0, so a counter must be raised wherever its
		/// row is appended, or the tally and the file disagree.
		/// </summary>
		private int RecTallyA1 = 0;

		/// <summary>
		/// Counts A-2 in-kind contribution rows.
		/// </summary>
		private int RecTallyA2 = 0;

		/// <summary>
		/// Counts A-3 rows from receipts, expenditure refunds and returned expenditure checks
		/// combined.
		/// </summary>
		private int RecTallyA3 = 0;
		//C1504C 01/26/2017
		private int RecTallyC = 0;

		/// <summary>
		/// Set to 1 when a CVR2 CHR chairperson record is written.
		/// </summary>
		private int RecTallyCHR = 0;

		/// <summary>
		/// Counts E-1 expenditure rows on F102.
		/// </summary>
		private int RecTallyE1 = 0;

		/// <summary>
		/// Counts E-2 rows on F102: bank fees, contribution refunds and returned contribution
		/// checks together.
		/// </summary>
		private int RecTallyE2 = 0;

		/// <summary>
		/// Counts F104 schedule A rows, those with ElectionDayExpId 1, 4 or 5.
		/// </summary>
		private int RecTallyEA = 0;
		/// <summary>
		/// Counts F104 worker payment rows, one per row of sqlElectionDayWorkers.
		/// </summary>
		private int RecTallyEB = 0;
		//C1504C 01/26/2017
		private int RecTallyEC = 0;
		/// <summary>
		/// One per active bank account written as a CVR2 FIN record by CreateRow_Hdr2.
		/// </summary>
		private int RecTallyFIN = 0;
		//C1504C 01/26/2017
		private int RecTallyLnB = 0;
		/// <summary>
		/// Set to 1 by the cover builders when the CVR2 PCM committee record is written.
		/// </summary>
		private int RecTallyPCM = 0;
		/// <summary>
		/// Set to 1 when a CVR2 PRE record for the custodian of records is written.
		/// </summary>
		private int RecTallyPRE = 0;

		/// <summary>
		/// Set to 1 when a CVR2 TRE treasurer record is written.
		/// </summary>
		private int RecTallyTRE = 0;

		//C1496C 01/02/2017
		public int RtrnCode = 0;

		/// <summary>
		/// Index of the report title picked in the first dialog, 0 to 10. Create_Reports maps it to
		/// a form builder and SaveReport to a default file name, so both switches must agree with
		/// the title list.
		/// </summary>
		private int rptid;

		/// <summary>
		/// Schedule letter A, B or C set just before an F104 row is built; CreateRow_F102_SchE1
		/// prints it in column 2 for any form other than F102 and F103.
		/// </summary>
		private string ElectionDayExp = "";
		//C1504C 01/26/2017
		private string EntityType = "";
		/// <summary>
		/// Form code such as F102, set by Create_Reports before the chosen builder runs; the header
		/// and row builders compare against it to choose columns and section letters, so it must be
		/// set first.
		/// </summary>
		public string FormTypeName = "";
		//C1504C 01/26/2017
		private string RcptType = "";
		/// <summary>
		/// Report type code printed in the CVR record; each Create_F method sets it before building
		/// the header.
		/// </summary>
		private string Rpt_Type = "";
		/// <summary>
		/// Candidate name rebuilt by the header builders from the committee's CandidateName.
		/// </summary>
		public string strCandidateName;
		/// <summary>
		/// Buffer of contribution rows (A-1 and A-2, or A for F103), appended to by the row
		/// builders and copied into the output by Create_F102 and Create_F103.
		/// </summary>
		private string strF102ctrItemized = "";

		//C1494A 12/26/2016
		private string strF102ctrNonMonItemized = "";
		/// <summary>
		/// Buffer shared by E-1 rows, F103 C rows, F104 A, B and C rows and DEBT rows.
		/// </summary>
		private string strF102ExpItemized = "";
		/// <summary>
		/// Buffer of E-2 rows.
		/// </summary>
		private string strF102ExpOtherItemized = "";
		/// <summary>
		/// Buffer of LOAN B rows; each loan row is followed by its guarantor and payment rows
		/// because they are appended in that order.
		/// </summary>
		private string strF102LnsItemized = "";
		/// <summary>
		/// Buffer of A-3 rows from receipts, expenditure refunds and returned expenditure checks.
		/// </summary>
		private string strF102RcptOtherItemized = "";//C1516F 02/01/2017

		/// <summary>
		/// SUM block text for F102 or F104.
		/// </summary>
		private string strF102Sum = "";
		/// <summary>
		/// HDR and CVR text from the header builder.
		/// </summary>
		private string strHdr = "";
		/// <summary>
		/// CVR2 text; empty when the suppress cover page 2 option is checked.
		/// </summary>
		private string strHdr2 = "";
		/// <summary>
		/// Scratch name shared by several row builders; each one resets it before use.
		/// </summary>
		private string strName;
		/// <summary>
		/// RecTally section text, which begins with the common [Header] key/value block.
		/// </summary>
		private string strRecTally = "";

		//C1495A 12/29/2016
		public string strShortPath;

		/// <summary>
		/// Loaded report data for the selected period, created in Create_Reports after the first
		/// dialog; every builder reads its tables, moving each table's current row with GetData.
		/// </summary>
		private TrlDesk_Card_Disclosure_Data_State DisclosureData;

		private TrlDesk_Card_Disclosure_Line lineRptSum;

		/// <summary>
		/// Options dialog for the chosen form; its controls supply report type, amendment and
		/// final-report flags, election codes, office text, chairperson details and beginning cash.
		/// Several controls can be null, and the code tests those before use.
		/// </summary>
		private TrlDesk_Compact_Disclosure_State_LA formLA;

		/// <summary>
		/// First dialog; supplies the report title and the period through XctlBeginTime and
		/// XctlEndTime.
		/// </summary>
		private TrlDesk_Compact_Disclosure_State formDate;

		/// <summary>
		/// Category table loaded by CreateRow_F102_SchC to describe an invoice that has no
		/// description of its own.
		/// </summary>
		private TrlCore_SqlTable_ExpenditureCategory sqlExpenseCategory;
		/// <summary>
		/// Its EntityTypeCode and ZipCode choose the branches in CreateRow_F104_SchE_B.
		/// </summary>
		private TrlCore_SqlTable_Payee sqlPayee;

		/// <summary>
		/// Transaction table queried for account balances by FindBalance and FindBeginningBalance;
		/// its strWhere stays as the last call left it.
		/// </summary>
		private TrlCore_SqlTable_Transaction sqlTransaction;
		/// <summary>
		/// Voter table used by the header builders to read the candidate's home address.
		/// </summary>
		private TrlCore_SqlTable_Voter sqlVoter;
		//C1516F 02/01/2017
		private TrlCore_SqlTable_ZipCode sqlZipCode;
		#endregion CLASS DECLARATIONS

		#region METHODS FOR CREATING COVERSHEET

		#region CONSTRUCTORS for REPORT

		//C1445A 01/05/2016
		/// <summary>
		/// This is the constructor that uses the passed attributes to open the Trl_MDI_ParentForm.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="frmParent"></param>
		public TrlDesk_Card_Disclosure_LA(TrlCore_Context context, ExtDesk_Form frmParent)
		{
			// Assigned first because the line builder and every table below are built with it.
			this.context = context;
			lineRptSum = new TrlDesk_Card_Disclosure_Line(context);

			// Each table is built once here and reused by every builder for the life of the
			// object.
			sqlExpenseCategory = new TrlCore_SqlTable_ExpenditureCategory(context, true);
			sqlPayee = new TrlCore_SqlTable_Payee(context, true);
			sqlTransaction = new TrlCore_SqlTable_Transaction(context, true);
			//K1532C 01/22/2017
			sqlVoter = new TrlCore_SqlTable_Voter(context, true);
			sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);//C1516F 02/01/2017

			// Stored before Create_Reports, which hands it to the dialogs it opens.
			frmParent1 = frmParent;

			// The whole workflow, from dialogs to saving, runs before the constructor returns;
			// Launch relies on this and keeps no reference to the object.
			Create_Reports();
		}

		/// <summary>
		/// This is the constructor that uses the passed attributes to open the Trl_MDI_ParentForm.
		/// </summary>
		/// <param name="frmParent"></param>
		public TrlDesk_Card_Disclosure_LA(ExtDesk_Form frmParent)
		{
			context = context;
			lineRptSum = new TrlDesk_Card_Disclosure_Line(context);

			sqlExpenseCategory = new TrlCore_SqlTable_ExpenditureCategory(context, true);
			sqlPayee = new TrlCore_SqlTable_Payee(context, true);
			sqlTransaction = new TrlCore_SqlTable_Transaction(context, true);
			//K1532C 01/22/2017
			sqlVoter = new TrlCore_SqlTable_Voter(context, true);
			sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);//C1516F 02/01/2017

			frmParent1 = frmParent;

			// As in the other constructor, constructing the object runs the full report workflow.
			Create_Reports();
		}

		#endregion CONSTRUCTORS for REPORT

		/// <summary>
		/// Rebuilds a free-form name in last, first, middle, prefix, suffix order; the cover
		/// records use it for candidate, treasurer, chairperson and custodian names.
		/// </summary>
		public string BuildCandidateName(string strTemp)//C1493D
		{
			string strFirst1 = "";
			string strMiddle1 = "";
			string strLast1 = "";
			string strSuffix1 = "";
			string strPrefix1 = "";

			// Splits the free-form name into prefix, first, middle, last and suffix; the parts
			// arrive through the ref arguments, each starting as an empty string.
			ExtCore_Util.ExtractNameParts(context, strTemp, ref strPrefix1, ref strFirst1, ref strMiddle1, ref strLast1, ref strSuffix1);

			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			// Parts go in as last, first, middle, prefix, suffix, with middle the only one passed
			// false, the same pattern BuildName uses.
			discline.Append_Name(strLast1, true);
			discline.Append_Name(strFirst1, true);
			discline.Append_Name(strMiddle1, false);
			discline.Append_Name(strPrefix1, true);
			discline.Append_Name(strSuffix1, true);
			discline.Trim();
			return discline.ToString();
		}

		//C1506C 12/02/2016
		/// <summary>
		/// PRE / TRE / CHR -->
		/// Minimum requirements (begin)
		/// CODE			 LENGTH
		/// Last Name               (1-15)
		/// First Name               (16-30)
		/// Middle Name            (31-45 or null)
		/// Title	                         (46-53 or null)
		/// Suffix                           (54-71 or null)
		/// </summary>
		/// <param name="strNameFirst"></param>
		/// <param name="strNameMiddle"></param>
		/// <param name="strLastName"></param>
		/// <param name="strTitle"></param>
		/// <param name="strSuffix"></param>
		/// <returns></returns>
		public string BuildName(string strNameFirst, string strNameMiddle, string strLastName, string strTitle, string strSuffix)
		{
			// First and middle names together must measure under 30 characters. The loop drops the
			// last character of the middle name until it is one character long, then shortens the
			// first name. Example: a 10-character first name and a 20-character middle name
			// measure 31, so the middle name is cut to 18 characters and the pair measures 29.
			string strnamefull = strNameFirst + " " + strNameMiddle;

			while (strnamefull.Length >= 30)
			{
				if (strNameMiddle.Length > 1)
				{
					strNameMiddle = strNameMiddle.Substring(0, strNameMiddle.Length - 1);
					strnamefull = strNameFirst + " " + strNameMiddle;
				}
				else
				{
					if (strnamefull.Length >= 30)
					{
						strNameFirst = strNameFirst.Substring(0, strNameFirst.Length - 1);
						strnamefull = strNameFirst + " " + strNameMiddle;
					}
				}
			}

			// Total of all five parts plus 3, tested against 90. Since the loop above keeps first
			// plus middle at 28 characters or fewer, the last name, title and suffix decide which
			// branch runs.
			int intLength = 0;
			intLength = strNameFirst.Length + strNameMiddle.Length + strLastName.Length + strTitle.Length + strSuffix.Length + 3;
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			// Everything fits: all five parts are written.
			if (intLength <= 90)
			{
				discline.Append_Name(strLastName, true);
				discline.Append_Name(strNameFirst, true);
				discline.Append_Name(strNameMiddle, false);
				// With a suffix but no title, a single space is written in the title position
				// before the empty title and the suffix.
				if (strSuffix.Length >= 1)
				{
					if (strTitle.Length == 0) discline.Append_Name(" ", true);
					discline.Append_Name(strTitle, true);
					discline.Append_Name(strSuffix, true);

				}
				else
				{
					discline.Append_Name(strTitle, true);
					discline.Append_Name(strSuffix, true);
				}
			}
			else
			{
				// Without the title the name fits, so the title position is written empty and the
				// suffix kept. Example: last 50, first 20, middle 8, title 5, suffix 5 give 91;
				// dropping the title gives 86.
				intLength = strNameFirst.Length + strNameMiddle.Length + strLastName.Length + strSuffix.Length + 3;

				if (intLength <= 90)
				{
					discline.Append_Name(strLastName, true);
					discline.Append_Name(strNameFirst, true);
					discline.Append_Name(strNameMiddle, false);
					discline.Append_Name("", true);
					discline.Append_Name(strSuffix, true);
				}
				else
				{
					// Without both title and suffix the name fits; both positions are written
					// empty.
					intLength = strNameFirst.Length + strNameMiddle.Length + strLastName.Length + 3;

					if (intLength <= 90)
					{
						discline.Append_Name(strLastName, true);
						discline.Append_Name(strNameFirst, true);
						discline.Append_Name(strNameMiddle, false);
						discline.Append_Name("", true);
						discline.Append_Name("", true);
					}
					else
					{
						// Even last, first and middle exceed 90: the user is told, and only last
						// and first are written with the other positions empty.
						MessageBox.Show(strNameFirst + " " + strLastName + " " + strTitle + " " + strSuffix + "\nis to long to fit in the name field");
						discline.Append_Name(strLastName, true);
						discline.Append_Name(strNameFirst, true);
						discline.Append_Name("", false);
						discline.Append_Name("", true);
						discline.Append_Name("", true);
					}
				}
			}

			return discline.ToString();
		}

		//C1506C 12/02/2016
		public bool CheckName(string strTemp)//C1493C Add Func
		{
			// Matches a run of digits followed by a letter, or a letter followed by one or more
			// spaces and a digit. Example: "102A" matches and returns true; "report" has no digit,
			// shows the message and returns false; "F102" also fails because no letter follows its
			// digits.
			Regex reg1 = new Regex(@"([0-9]+[a-zA-Z])+|([a-zA-Z] +[0-9])");

			if (reg1.IsMatch(strTemp) == false)
			{
				MessageBox.Show("Please enter a short (without spaces) file name.");
				return false;
			}

			return true;
		}

		#region CREATING FUNCTIONS

		//C1445A 01/05/2016
		/// <summary>
		/// Each record must contain the information described below and in the column order indicated.
		/// Header Record – Reports and SULLA File
		/// Reports that use the header record:
		/// 100 Designation of Committee
		/// 101 Candidate Affidavit
		/// 102 Candidate Report
		/// 103 Candidate Special Report
		/// 200 Statement of Organization
		/// 201 Committee Affidavit
		/// 202 Committee Report
		/// 203 Committee Special Report
		/// SULLA File
		/// 
		/// Item Description Required
		/// -------------------------------------------
		/// Entity_Cd Specify the type of entity (e.g. CAN, PAC, PCM, SDS, SPL). Do not enclose in quotes. Yes CVR All F102_Cvr
		/// 
		/// Filer_name Enter the committee or candidate name as appropriate. Yes CVR All F102_Cvr
		/// 
		/// Filer_ID Enter the unique OEASIS number. Yes CVR All F102_Cvr
		/// 
		/// Filer_Naml For a Candidate, this is the composite name assembled using Items 39 to 45 listed below.
		/// Otherwise, this
		/// is the same as the Filer_Name. Format as described above.
		/// Yes HDR All
		/// -------------------------------------------
		/// </summary>
		/// <returns></returns>
		public TrlDesk_Card_Disclosure_Line Create_F_Common_Header(TrlDesk_Card_Disclosure_Line discline)
		{
			// Writes the [Header] key/value block that each RecTally builder starts with. Every
			// key,value entry is followed by a bare Append(), the same call that ends rows
			// elsewhere.
			discline.Append("[Header]", true);
			discline.Append();
			discline.Append("State_Cd,LA", true);
			discline.Append();
			discline.Append("PDP_Ver,1.00", true);
			discline.Append();
			discline.Append("Soft_Name,\"Trail Blazer\"", true);
			discline.Append();
			// Software version comes from the running application's global settings.
			discline.Append("Soft_Ver," + context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0, true);
			discline.Append();
			discline.Append("Form_Type," + FormTypeName, true);
			discline.Append();
			// Filer id is taken from the committee's CandidateFECNumber field.
			discline.Append("Filer_ID," + DisclosureData.sqlcommittee.CandidateFECNumber.Text, true);
			discline.Append();
			// Entity code is written as CAN for every committee type, while the CVR record chooses
			// CAN, PAC or PCM by committee type code.
			discline.Append("Entity_Cd,CAN", true);
			discline.Append();
			// Filer name is the rebuilt candidate name in double quotes, written the same way as
			// Soft_Name.
			discline.Append("Filer_Name,\"" + BuildCandidateName(DisclosureData.sqlcommittee.CandidateName.Text) + "\"", true);
			discline.Append();
			// Declares ^ as the name delimiter, the character the row builders place between name
			// parts as in Last^First^^.
			discline.Append("Name_Delim,^", true);
			discline.Append();
			// Returns the same object it was given so the caller keeps appending RecTally lines to
			// it.
			return discline;
		}

		/// <summary>
		/// Create_F_100. Create_F_100. Create_F_100.
		/// Create_F_100. Create_FA_100.
		/// Designation of Committee for Candidate Campaign
		/// </summary>
		/// <param name="DisclosureData"></param>
		/// <returns></returns>
		public string Create_F100(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// Set before the header is built, since the CVR record prints Rpt_Type.
			Rpt_Type = "DSIG";
			StringBuilder line = new StringBuilder();

			// Header and cover page 2 are built before the RecTally block because CreateRow_Hdr2
			// raises the CVR2 counters that Create_Hdr_RecTally_F100_F101_103 reads.
			strHdr = Create_Hdr_F100_101_103_104_200_201();
			strHdr2 = CreateRow_Hdr2();
			strRecTally = Create_Hdr_RecTally_F100_F101_103();

			// Output order is RecTally block, then HDR/CVR, then CVR2, although the RecTally block
			// was built last.
			line.Append(strRecTally);
			line.Append(strHdr);
			line.Append(strHdr2);

			return line.ToString();
		}

		/// <summary>
		/// Create_F_101. Create_F_101. Create_F_101.
		/// Create_F_101. Create_FA_101.
		/// </summary>
		/// <param name="DisclosureData"></param>
		/// <returns></returns>
		//C1445A 01/05/2016
		public string Create_F101(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// Report type comes from the code of the report type chosen in the options dialog,
			// read before the header prints it.
			Rpt_Type = formLA.ctlReportType.GetCode();

			StringBuilder line = new StringBuilder();

			strHdr = Create_Hdr_F100_101_103_104_200_201();
			strHdr2 = CreateRow_Hdr2();
			strRecTally = Create_Hdr_RecTally_F100_F101_103();

			line.Append(strRecTally);
			line.Append(strHdr);
			line.Append(strHdr2);

			return line.ToString();
		}

		/// <summary>
		/// F102 Cover Page. F102 Cover Page. F102 Cover Page. F102 Cover Page. F102 Cover Page. F102 Cover Page.
		/// </summary>
		/// <param name="DisclosureData"></param>
		/// <returns></returns>
		//C1445A editted 01/05/2016
		public string Create_F102(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// Report type from the options dialog, read before the header prints it.
			Rpt_Type = formLA.ctlReportType.GetCode();
			//C1445A 01/05/2016
			StringBuilder line = new StringBuilder();

			// F102 uses the column-numbered header variant rather than the shared header builder.
			strHdr = CreateRow_Hdr_F102();
			strHdr2 = CreateRow_Hdr2();

			//S1439C 12/29/2015

			{
				//C1445A 01/05/2016
				strF102Sum = CreateSummaryRow_Hdr_F102();
				// Built after the summary because CreateSummaryRow_Hdr_F102 runs every itemizing
				// pass, and those passes raise the counters this block reports.
				strRecTally = CreateSummaryRow_Hdr_RecTally_F102();//C1445A 01/05/2016
			}

			// File order: RecTally block, HDR/CVR, CVR2, SUM lines, then the itemized buffers.
			line.Append(strRecTally);
			line.Append(strHdr);
			line.Append(strHdr2);

			//S1439D 12/29/2015
			line.Append(strF102Sum);

			// Itemized buffers follow in schedule order: A-1/A-2 contributions, A-3 other
			// receipts, LOAN B rows, E-1 expenditures, then E-2 rows.
			line.Append(strF102ctrItemized);
			line.Append(strF102ctrNonMonItemized);
			line.Append(strF102RcptOtherItemized);//C1516F 02/01/2017
			line.Append(strF102LnsItemized);
			line.Append(strF102ExpItemized);
			line.Append(strF102ExpOtherItemized);

			return line.ToString();
		}

		/// <summary>
		/// F102 Contributions. F102 Contributions. F102 Contributions.  F102 Contributions.
		/// Itemized List of All Contributions
		/// CONTRIBUTIONS | TRANSACTION RECORDS
		/// Date Name Address Amount
		/// </summary>
		public void Create_F102_Contributions()
		{
			// Restarts the per-contact running totals for this pass.
			LastVoterId = 0;

			for (int intId = 0; intId < DisclosureData.sqlcontribution.dtable.Rows.Count; intId++)
			{
				// GetData loads row intId into the table's field objects; every read that follows
				// refers to that row.
				DisclosureData.sqlcontribution.GetData(intId);

				// Rows with PaymentMethodId 10 are skipped entirely: no row, no total, no
				// aggregate update.
				if (DisclosureData.sqlcontribution.PaymentMethodId.Data == 10) { }
				//C1516F 02/01/2017
				else if (DisclosureData.sqlcontribution.ReturnedCheck.Data == true)
				{
					// Returned checks dated before the period are skipped. The cutoff is midnight
					// of the begin date, rebuilt by formatting the begin date as MM/dd/yyyy and
					// parsing it back.
					if (DisclosureData.sqlcontribution.ContributionDate.Data.Date < DateTime.Parse(formDate.XctlBeginTime.Value.ToString("MM/dd/yyyy") + " " + "00:00:00")) continue;
					// A returned check becomes an E-2 row with a negated amount and lowers
					// decExpOther, offsetting the original contribution.
					CreateRow_F102_SchE2_CtrReturnedCheck();

					RecTallyE2++;
					decExpOther -= DisclosureData.sqlcontribution.Amount.Data;
				}
				else
				{
					// The running total is updated before the date test, so earlier gifts from the
					// same contact still count in the aggregate column. Example, for rows with
					// CommitteeId 1, which FindAggregateAmount requires: a contact gives 100
					// before the period and 50 inside it; only the 50 is itemized, and its
					// aggregate reads 150.
					if (DisclosureData.sqlcontribution.PaymentMethodId.Data != 4)
						FindAggregateAmount();
					else
						FindAggregateInKindAmount();

					//C1516F 02/01/2017
					if (DisclosureData.sqlcontribution.ContributionDate.Data.Date < DateTime.Parse(formDate.XctlBeginTime.Value.ToString("MM/dd/yyyy") + " " + "00:00:00")) continue;

					// ContributionTypeId 1 adds to paraphernalia and 2 to ticket sales; these rows
					// are still itemized and counted as contributions below.
					if (DisclosureData.sqlcontribution.ContributionTypeId.Data == 1) decRcptParaphernaliaTotal += DisclosureData.sqlcontribution.Amount.Data;
					if (DisclosureData.sqlcontribution.ContributionTypeId.Data == 2) decRcptTicketSale += DisclosureData.sqlcontribution.Amount.Data;

					// FindContributorCode also stores its result in the EntityType field; a PAC
					// code adds the amount to decCtrComm whatever the payment method.
					EntityType = FindContributorCode(DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data);

					if (EntityType == "PAC") decCtrComm += DisclosureData.sqlcontribution.Amount.Data;

					// Monetary branch: candidate and self-finance contributors also feed
					// decFundsCan, then every row adds to decCtrOther, counts as A-1 and is
					// written.
					if (DisclosureData.sqlcontribution.PaymentMethodId.Data != 4)
					{
						switch (DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
						{
							case (int)VoterType.VotingEntityType.SELF_FINANCE:
							//C1516D 02/01/2017
							case (int)VoterType.VotingEntityType.CANDIDATE:
								decFundsCan += DisclosureData.sqlcontribution.Amount.Data;
								break;
						}

						decCtrOther += DisclosureData.sqlcontribution.Amount.Data;
						RecTallyA1++;

						if (DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data == 4 || DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data == 20)
							decCtrOtherComm += DisclosureData.sqlcontribution.Amount.Data;//C1516F 02/01/2017

						CreateRow_F102_SchA1(DisclosureData);
					}
					else
					{
						// In-kind branch (PaymentMethodId 4): the same pattern with the in-kind
						// totals, the A-2 counter and an A-2 row; in-kind gifts never feed
						// decFundsCan.
						decCtrNonMon += DisclosureData.sqlcontribution.Amount.Data;
						RecTallyA2++;

						if (DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data == 4 || DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data == 20)
							decCtrNonMonComm += DisclosureData.sqlcontribution.Amount.Data;

						CreateRow_F102_SchA2(DisclosureData);
					}
				}
			}
		}

		/// <summary>
		/// F102 Contribution Refunds F102 Contribution Refunds F102 Contribution Refunds F102 Contribution Refunds 
		/// Itemized List of All Contribution Refunds
		/// CONTRIBUTIONS | TRANSACTION RECORDS
		/// Date Name Address Amount | Contribution Refunds
		/// </summary>
		public void Create_F102_Ctr_Refunds()
		{
			// No running total is kept for contribution refunds.
			for (int intId = 0; intId < DisclosureData.sqlcontributionrefund.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlcontributionrefund.GetData(intId);
				// Only refunds on or after midnight of the period begin date are reported.
				if (DisclosureData.sqlcontributionrefund.Date.Data < DateTime.Parse(formDate.XctlBeginTime.Value.ToString("MM/dd/yyyy") + " " + "00:00:00"))
					continue;

				// Each refund becomes an E-2 row and adds to decExpOther, unlike returned checks,
				// which subtract.
				CreateRow_F102_SchE2_CtrRefunded();

				RecTallyE2++;
				decExpOther += DisclosureData.sqlcontributionrefund.Amount.Data;
			}
		}

		//C1445A 01/05/2016
		//C1504C 01/26/2017
		/// <summary>
		/// F102 Debts. F102 Debts. F102 Debts. F102 Debts.
		/// Itemized List of All Outstanding Debts and Obligations
		/// DEBTS AND OBLIGATIONS | INVOICE RECORDS
		/// Creditor/Debt Beg. Amt Amt Incurred During Period (+) Payments/Writfs-Offs During Period (-) Date Name Address Amount
		/// </summary>
		public void Create_F102_Debts()
		{
			// Each invoice with a positive balance gives one DEBT row. Its beginning amount starts
			// as the balance; for an invoice dated after the period begin time it is 0 and the
			// final amount counts as incurred.
			for (int intId = 0; intId < DisclosureData.sqlinvoice.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlinvoice.GetData(intId);
				//C1516E 02/01/2017
				decInvBegin = (decimal)DisclosureData.sqlinvoice.Balance.Data;

				if (DisclosureData.sqlinvoice.Balance.Data > 0)
				{
					//C1516E 02/01/2017
					if (DisclosureData.sqlinvoice.InvoiceDate.Data > formDate.XctlBeginTime.Value)
					{
						//C1516E 02/01/2017
						decInvBegin = 0;
						decInvIncurred = (decimal)DisclosureData.sqlinvoice.FinalAmount.Data;
					}
					//C1516E 02/01/2017
					for (int intExpId = 0; intExpId < DisclosureData.sqlexpenditure.dtable.Rows.Count; intExpId++)
					{
						// Scans every expenditure for payments on this invoice. For an invoice
						// dated before the period each payment is added back to the beginning
						// amount. Example: balance 300 and one payment of 200 give a beginning
						// amount of 500, incurred 0, and 300 in the balance column.
						DisclosureData.sqlexpenditure.GetData(intExpId);
						if (DisclosureData.sqlexpenditure.InvoiceId.Data == DisclosureData.sqlinvoice.InvoiceId.Data)
						{
							//C1516E 02/01/2017
							if (DisclosureData.sqlinvoice.InvoiceDate.Data > formDate.XctlBeginTime.Value)
							{
								//C1516E 02/01/2017
								decInvBegin = 0;
								decInvIncurred = (decimal)DisclosureData.sqlinvoice.FinalAmount.Data;
							}
							else
							{
								decInvBegin += DisclosureData.sqlexpenditure.Amount.Data;
								decInvIncurred = 0;
							}

							// Every matching payment also adds to decInvPymts, which the DEBT row
							// prints in column 13.
							decInvPymts += DisclosureData.sqlexpenditure.Amount.Data;
						}
					}

					// The row reads decInvBegin, decInvIncurred and decInvPymts, so all three must
					// be set before this call.
					CreateRow_F102_SchC();
					RecTallyC++;
				}
			}
		}

		public void Create_F102_ExpenditureRefunds()
		{
			// Restarts the per-payee running total.
			LastVoterId = 0;

			for (int intId = 0; intId < DisclosureData.sqlexpenditurerefund.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlexpenditurerefund.GetData(intId);
				// Updated before the date test, so earlier refunds from the same payee count
				// toward the aggregate column of later itemized refunds.
				FindAggregateExpRefAmount();
				if (DisclosureData.sqlexpenditurerefund.Date.Data < DateTime.Parse(formDate.XctlBeginTime.Value.ToString("MM/dd/yyyy") + " " + "00:00:00"))
					continue;

				// Each period refund becomes an A-3 row and adds to decRcptOther.
				CreateRow_F102_SchA3_ExpRefunds();

				RecTallyA3++;
				//C1516F 02/01/2017
				decRcptOther += DisclosureData.sqlexpenditurerefund.Amount.Data;
			}
		}

		/// <summary>
		/// F102 Expenditures. F102 Expenditures. F102 Expenditures. F102 Expenditures.
		/// Itemized List of All Expenditures
		/// OPERATING EXPENSES | TRANSACTION RECORDS
		/// Date Payee Address Amount
		/// </summary>
		public void Create_F102_Expenditures()
		{
			// Restarts the per-payee running total used by returned-check rows.
			LastVoterId = 0;
			for (int intId = 0; intId < DisclosureData.sqlexpenditure.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlexpenditure.GetData(intId);
				// Only returned checks update the running total, and they do so before the date
				// test.
				if (DisclosureData.sqlexpenditure.ReturnedCheck.Data == true) FindAggregateExpRCAmount();

				// The cutoff is the begin date formatted with the current culture's short date
				// pattern and parsed back, which yields midnight of that day.
				if (DisclosureData.sqlexpenditure.ExpenditureDate.Data < DateTime.Parse(formDate.XctlBeginTime.Value.ToString("d"))) continue;

				// Three outcomes: a returned check becomes an A-3 row with a negated amount and
				// lowers decRcptOther; a row whose trimmed description is exactly Bank Service
				// Charge becomes an E-2 row; anything else becomes an E-1 row.
				if (DisclosureData.sqlexpenditure.ReturnedCheck.Data == true)
				{
					CreateRow_F102_SchA3_ExpRC();
					RecTallyA3++;
					//C1516F 02/01/2017
					decRcptOther -= DisclosureData.sqlexpenditure.Amount.Data;
				}
				else if (DisclosureData.sqlexpenditure.Description.Text.Trim() == "Bank Service Charge")
				{
					CreateRow_F102_SchE2_BankFee();
					RecTallyE2++;
					decExpOther += DisclosureData.sqlexpenditure.Amount.Data;
				}
				else
				{
					CreateRow_F102_SchE1();
					RecTallyE1++;
					decExp += DisclosureData.sqlexpenditure.Amount.Data;
				}
			}
		}

		/// <summary>
		/// F102 Guarantors. F102 Guarantors. F102 Guarantors. F102 Guarantors.
		/// Itemized List of Loan Guarantors
		/// LOAN PAYMENTS | LOAN GUARANTORS
		/// Loan Name Address | Date Amount
		/// </summary>
		/// <param name="guarantorId"></param>
		public void Create_F102_Guarantors(int guarantorId)
		{
			// Scans all guarantee rows and writes a LOAN B G row for each whose LoanId equals
			// guarantorId; guarantor rows share RecTallyLnB with loans and payments.
			for (int intId = 0; intId < DisclosureData.sqlloanguarantee.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlloanguarantee.GetData(intId);
				if (DisclosureData.sqlloanguarantee.LoanId.Data != guarantorId) continue;

				CreateRow_F102_SchB_Guarantors();

				RecTallyLnB++;
			}
		}

		/// <summary>
		/// F102 Investments. F102 Investments. F102 Investments. F102 Investments.
		/// Schedule D – Itemized List of Savings, CDs, etc.
		/// CASH ON HAND | BANK ACCOUNT BALANCE
		/// </summary>
		public void Create_F102_Investments()
		{
			int intId = 0;
			// Only accounts whose type is flagged as an investment contribute. Each one's
			// period-end and period-start balances are added; they become the defaults of the two
			// dollar-amount dialogs in the summary.
			for (intId = 0; intId < DisclosureData.sqlaccount.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlaccount.GetData(intId);
				if (DisclosureData.sqlaccount.sqlAccountType.IsInvestment.Data == false) continue;

				decInvestments += FindBalance(DisclosureData.sqlaccount.AccountId.Data);

				decInvestmentsStart += FindBeginningBalance(DisclosureData.sqlaccount.AccountId.Data);
			}
		}

		/// <summary>
		/// F102 Loan Payments. F102 Loan Payments. F102 Loan Payments. F102 Loan Payments. F102 Loan Payments.
		/// Itemized List of All Loan Payments
		/// LOAN PAYMENTS | LOAN GUARANTORS
		/// Date Name Address Amount Amount Amount
		/// </summary>
		/// <param name="intId"></param>
		public void Create_F102_LoanPayments(int intId)
		{
			int intIdmain = 0;

			// Writes a LOAN B P row for each payment to loan intId on or after midnight of the
			// begin date, counts it under RecTallyLnB and adds its AmountTotal to decLnPymt, while
			// the row itself shows principal and interest separately.
			for (intIdmain = 0; intIdmain < DisclosureData.sqlloanpayment.dtable.Rows.Count; intIdmain++)
			{
				DisclosureData.sqlloanpayment.GetData(intIdmain);
				if (DisclosureData.sqlloanpayment.Date.Data < DateTime.Parse(formDate.XctlBeginTime.Value.ToString("MM/dd/yyyy") + " " + "00:00:00"))
					continue;
				if (DisclosureData.sqlloanpayment.LoanId.Data != intId) continue;

				CreateRow_F102_SchB_Payment();

				RecTallyLnB++;
				decLnPymt += DisclosureData.sqlloanpayment.AmountTotal.Data;
			}
		}

		/// <summary>
		/// F102 Loans. F102 Loans. F102 Loans. F102 Loans.
		/// Itemized List of All Loans
		/// LOANS | LOAN RECORDS
		/// *Date is the borrowed date
		/// Loan Name Address Date* Interest Rate Amount Balance Owed
		/// </summary>
		//C1506C 12/02/2016
		public void Create_F102_Loans()
		{
			// Writes a marker line to the debug output file before the loop.
			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "======================================  ", ExtCore_Debug.GetSourceLoc());
			for (int intId = 0; intId < DisclosureData.sqlloan.dtable.Rows.Count; intId++)
			{
				// A loan is skipped only when it had no balance at period start and is dated
				// outside the period. Example: a loan repaid before the period is dropped, while a
				// loan taken and repaid inside the period is still reported.
				DisclosureData.sqlloan.GetData(intId);

				//C1516A 02/01/2017
				if (DisclosureData.sqlloan.BalanceAtPeriodStart.Data <= (decimal)0 &&
					 (DisclosureData.sqlloan.Date.Data < formDate.XctlBeginTime.Value || DisclosureData.sqlloan.Date.Data > formDate.XctlEndTime.Value))
					continue;

				// EntityType receives the lender code of this loan row.
				EntityType = FindLenderCode(DisclosureData.sqlloan.sqllender.EntityTypeCode.Text);

				// Loans dated strictly after the begin time from a lender coded CAN count as
				// candidate funds; decLn below uses on-or-after, so a loan stamped exactly at the
				// begin time reaches decLn but not decFundsCan.
				if (DisclosureData.sqlloan.Date.Data > formDate.XctlBeginTime.Value)
				{
					//C1516E 02/01/2017
					if (EntityType == "CAN") decFundsCan += DisclosureData.sqlloan.Amount.Data;
				}

				// The loan row is appended first, then its guarantor rows, then its payment rows,
				// all into the loans buffer, so each loan's rows stay together in the file.
				CreateRow_F102_SchB_Loan();
				//C1506C 12/02/2016
				if (DisclosureData.sqlloan.Guarantors.Data == true) Create_F102_Guarantors(DisclosureData.sqlloan.LoanId.Data);

				//C1516A 02/01/2017
				Create_F102_LoanPayments(DisclosureData.sqlloan.LoanId.Data);

				// Counts the loan row itself; guarantors and payments were counted inside their
				// own methods.
				RecTallyLnB++;

				//C1516A 02/01/2017
				if (DisclosureData.sqlloan.Date.Data >= formDate.XctlBeginTime.Value)
				{
					decLn += DisclosureData.sqlloan.Amount.Data;
				}
			}
		}

		/// <summary>
		/// F102 Receipts. F102 Receipts. F102 Receipts. F102 Receipts.
		/// Itemized List of All Receipts
		/// RECEIPTS | RECEIPT RECORDS
		/// Date Name Address Amount
		/// </summary>
		public void Create_F102_Receipts()
		{
			// Each receipt updates the per-payer running total before the date test; period
			// receipts are then split into paraphernalia and other.
			for (int intId = 0; intId < DisclosureData.sqlreceipt.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlreceipt.GetData(intId);
				FindAggregateReceiptAmount();
				if (DisclosureData.sqlreceipt.Date.Data < DateTime.Parse(formDate.XctlBeginTime.Value.ToString("MM/dd/yyyy") + " " + "00:00:00"))
					continue;

				//C1516E 02/01/2017
				if (DisclosureData.sqlreceipt.Paraphernalia.Data == true)
				{
					//C1516E 02/01/2017
					decRcptParaphernaliaTotal += DisclosureData.sqlreceipt.Amount.Data;
					// Paraphernalia receipts feed both paraphernalia totals but write no row and
					// raise no counter.
					decRcptParaphernalia += DisclosureData.sqlreceipt.Amount.Data;
				}
				else
				{
					// Other receipts add to decRcptOther and become A-3 rows.
					decRcptOther += DisclosureData.sqlreceipt.Amount.Data;
					RecTallyA3++;
					CreateRow_F102_SchA3();
				}
			}
		}

		/// <summary>
		/// F103. F103. F103. F103. F103. F103. F103. F103. F103. F103. F103.
		/// F103.
		/// </summary>
		/// <param name="DisclosureData"></param>
		/// <returns></returns>
		//C1456A 01/05/2016
		public string Create_F103(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// Special report type code, set before the header prints it.
			Rpt_Type = "SPCL";

			//C1456A 01/05/2016
			StringBuilder line = new StringBuilder();

			// Header and cover page 2 come first so their CVR2 counters are set; the three item
			// passes follow, and the RecTally block is built last from all the counters.
			strHdr = Create_Hdr_F100_101_103_104_200_201();
			strHdr2 = CreateRow_Hdr2();

			Create_F103_Contributions();
			Create_F103_Loans();
			Create_F103_Expenditures();

			strRecTally = CreateRow_F103_RecTally();

			line.Append(strRecTally);
			line.Append(strHdr);
			line.Append(strHdr2);

			// F103 output carries only contributions, loans and expenditures, with no SUM block.
			line.Append(strF102ctrItemized);
			line.Append(strF102LnsItemized);
			line.Append(strF102ExpItemized);
			return line.ToString();
		}

		/// <summary>
		/// F103 Contributions. F103 Contributions. F103 Contributions. F103 Contributions. 
		/// </summary>
		public void Create_F103_Contributions()
		{
			// Restarts the per-contact running total.
			LastVoterId = 0;
			for (int intId = 0; intId < DisclosureData.sqlcontribution.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlcontribution.GetData(intId);
				// Redesignated, reattributed and returned-check rows are left out of the special
				// report, and this pass has no date filter.
				if (DisclosureData.sqlcontribution.Redesignation.Data == true) continue;
				if (DisclosureData.sqlcontribution.Reattribution.Data == true) continue;
				if (DisclosureData.sqlcontribution.Reattributed.Data == true) continue;
				if (DisclosureData.sqlcontribution.Redesignated.Data == true) continue;
				if (DisclosureData.sqlcontribution.ReturnedCheck.Data == true) continue;
				// Updates the contact's running total; FindAggregateAmount only does so for rows
				// with CommitteeId 1.
				FindAggregateAmount();
				// A row is itemized once its contact's running total passes the threshold for the
				// office text: over 1000 for Major Office, over 500 for District Office, over 250
				// for Other; any other text itemizes nothing. Example for Major Office:
				// consecutive gifts of 600 and 500 from one contact give totals 600 and 1100, so
				// only the 500 row is written.
				switch (formLA.ctlOffice.Text)
				{
					case "Major Office":
						if (aggregateCtr > 1000)
						{
							CreateRow_F103_SchA(DisclosureData);
							RecTallyA++;
						}
						break;

					case "District Office":
						if (aggregateCtr > 500)
						{
							CreateRow_F103_SchA(DisclosureData);
							RecTallyA++;
						}
						break;

					case "Other":
						if (aggregateCtr > 250)
						{
							CreateRow_F103_SchA(DisclosureData);
							RecTallyA++;
						}
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// F103 Expenditures. F103 Expenditures. F103 Expenditures.
		/// </summary>
		//C1504C 01/26/2017
		public void Create_F103_Expenditures()
		{
			// Restarts the per-payee running total.
			LastVoterId = 0;
			for (int intId = 0; intId < DisclosureData.sqlexpenditure.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlexpenditure.GetData(intId);
				// Returned checks and rows described exactly as Bank Service Charge are skipped;
				// this comparison uses the untrimmed description, unlike the F102 pass.
				if (DisclosureData.sqlexpenditure.ReturnedCheck.Data == true) continue;
				if (DisclosureData.sqlexpenditure.Description.Text == "Bank Service Charge") continue;
				// Only payees coded CCM, COM, PAC or PTY, or invoices of the committee-like,
				// lobbyist or organization expenditure types, are considered and update the
				// running total.
				if (DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "CCM" ||
					DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "COM" ||
					DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "PAC" ||
					DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text == "PTY" ||
					DisclosureData.sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data == (int)TrlDesk_Card_Disclosure_State_LA_Enum.ExpenditureType.COMMITTEE_LIKE_ENTITY ||
					DisclosureData.sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data == (int)TrlDesk_Card_Disclosure_State_LA_Enum.ExpenditureType.LOBBYIST ||
					DisclosureData.sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data == (int)TrlDesk_Card_Disclosure_State_LA_Enum.ExpenditureType.ORGANIZATION)
				{
					FindAggregateExpRCAmount();

					// Written once the payee's running total exceeds 200; CreateRow_F102_SchE1
					// prints section C because FormTypeName is F103.
					if (aggregateExpRC > 200)
					{
						CreateRow_F102_SchE1();
						RecTallyEC++;
					}
				}
			}
		}

		/// <summary>
		/// F103 Loans. F103 Loans. F103 Loans. F103 Loans. F103 Loans.
		/// </summary>
		//C1456A 01/05/2016
		public void Create_F103_Loans()
		{
			// Every loan row is considered, with no date filter.
			for (int intId = 0; intId < DisclosureData.sqlloan.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlloan.GetData(intId);
				FindLenderCode(DisclosureData.sqlloan.sqllender.EntityTypeCode.Text);

				//S1436C 12/24/2015
				switch (formLA.ctlOffice.Text)
				{
					//C1516D 02/01/2017
					case "Major Office":
						// Major Office itemizes loans over 500; District Office and Other itemize
						// loans over 250. Itemized loans bring their guarantor rows but no payment
						// rows.
						if (DisclosureData.sqlloan.Amount.Data > 500)
						{
							CreateRow_F102_SchB_Loan();
							RecTallyLnB++;
							//C1506C 12/02/2016
							if (DisclosureData.sqlloan.Guarantors.Data == true) Create_F102_Guarantors(DisclosureData.sqlloan.LoanId.Data);
						}
						break;

					//C1516D 02/01/2017
					case "District Office":
					case "Other":
						if (DisclosureData.sqlloan.Amount.Data > 250)
						{
							CreateRow_F102_SchB_Loan();
							RecTallyLnB++;
							//C1506C 12/02/2016
							if (DisclosureData.sqlloan.Guarantors.Data == true) Create_F102_Guarantors(DisclosureData.sqlloan.LoanId.Data);
						}
						break;

					default:
						// Any other office text shows this message once per loan row.
						MessageBox.Show("Office sought or endorsed not set");
						break;
				}
			}
		}

		/// <summary>
		/// F104. F104. F104. F104. F104. F104. F104. F104. F104. F104. F104. F104. F104. F104. F104.
		/// </summary>
		/// <param name="DisclosureData"></param>
		/// <returns></returns>
		public string Create_F104(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// Election-day report type code.
			Rpt_Type = "EDAY";

			StringBuilder line = new StringBuilder();
			strHdr = Create_Hdr_F100_101_103_104_200_201();
			// F104 uses its own cover page 2 builder, which writes PCM, CHR and PRE records and
			// sets their counters.
			strHdr2 = CreateRow_F104_Hdr2();
			// Order matters: Create_F104_Expenditures zeroes the totals, including decExpWorkers,
			// before the worker pass adds to them; the summary and RecTally then read the results.
			Create_F104_Expenditures();
			Create_F104_Expenditures_Workers();
			strF102Sum = Create_F104_Summary();
			strRecTally = CreateRow_F104_RecTally();//C1445A 01/05/2016
			line.Append(strRecTally);
			line.Append(strHdr);
			line.Append(strHdr2);
			line.Append(strF102Sum);
			line.Append(strF102ExpItemized);

			return line.ToString();
		}

		/// <summary>
		/// F104 Expenditures. F104 Expenditures. F104 Expenditures. F104 Expenditures. F104 Expenditures. F104 Expenditures.
		/// </summary>
		public void Create_F104_Expenditures()
		{
			// Resets the five F104 totals; the worker pass must come after this.
			decExpTV = 0;
			decExpRadio = 0;
			decExpNewspaper = 0;
			decExpWorkers = 0;
			decExpOrg = 0;

			for (int intId = 0; intId < DisclosureData.sqlexpenditure.dtable.Rows.Count; intId++)
			{
				DisclosureData.sqlexpenditure.GetData(intId);
				// ElectionDayExpId 1, 4 and 5 become schedule A rows feeding the 5a, 5b and 5c
				// totals; 3 becomes a schedule C row feeding 5e; 2 and any other id are left out.
				if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 1 ||
					 DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 4 ||
					 DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 5)
				{
					RecTallyEA++;
					// Set before the row is built because CreateRow_F102_SchE1 prints it in column
					// 2 for F104.
					ElectionDayExp = "A";
					CreateRow_F102_SchE1();

					if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 1) decExpTV += DisclosureData.sqlexpenditure.Amount.Data;
					if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 4) decExpRadio += DisclosureData.sqlexpenditure.Amount.Data;
					if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 5) decExpNewspaper += DisclosureData.sqlexpenditure.Amount.Data;
				}
				else if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data != 2)
				{
					if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 3)
					{
						RecTallyEC++;
						ElectionDayExp = "C";
						CreateRow_F102_SchE1();
						decExpOrg += DisclosureData.sqlexpenditure.Amount.Data;
					}
				}
			}
		}

		/// <summary>
		/// F104 Expenditures Worker. F104 Expenditures Worker. F104 Expenditures Worker. F104 Expenditures Worker. F104 Expenditures Worker. F104 Expenditures Worker. F104 Expenditures Worker. 
		/// </summary>
		public void Create_F104_Expenditures_Workers()
		{
			//C1509G 01/27/2017
			decimal decAmount;
			decimal decTotalPayments;
			//C1511C 01/27/2017
			for (int intId = 0; intId < DisclosureData.sqlElectionDayWorkers.dtable.Rows.Count;)
			{
				// The outer loop has no increment; the inner loop advances intId. Rows sharing one
				// InvoiceId form a group, so rows of the same invoice must be adjacent or the
				// invoice is split into two groups.
				DisclosureData.sqlElectionDayWorkers.GetData(intId);
				decTotalPayments = 0;
				// The invoice's final amount is what the group's worker payments are compared
				// against.
				decAmount = (decimal)DisclosureData.sqlElectionDayWorkers.sqlinvoice.FinalAmount.Data;
				//C1511C 01/27/2017
				int intWorkerInvoiceId = DisclosureData.sqlElectionDayWorkers.InvoiceId.Data;

				while (DisclosureData.sqlElectionDayWorkers.InvoiceId.Data == intWorkerInvoiceId)
				{
					// Each worker row becomes one schedule B row and adds to both the F104 worker
					// total and the group total.
					RecTallyEB++;
					ElectionDayExp = "B";
					CreateRow_F104_SchE_B();

					decExpWorkers += DisclosureData.sqlElectionDayWorkers.Amount.Data;
					decTotalPayments += DisclosureData.sqlElectionDayWorkers.Amount.Data;
					//C1516E 02/01/2017
					intId++;
					// Loads the next row, or stops after the last row so the outer test ends the
					// loop.
					if (intId < DisclosureData.sqlElectionDayWorkers.dtable.Rows.Count)
						DisclosureData.sqlElectionDayWorkers.GetData(intId);
					else break;
				}

				// Any part of the invoice not paid to workers becomes a schedule C row. Example:
				// final amount 500 with workers paid 150 and 200 leaves 150, which is written and
				// added to decExpOrg.
				if (decTotalPayments < decAmount)
				{
					decInvWkrAmountLeft = decAmount - decTotalPayments;
					RecTallyEC++;
					ElectionDayExp = "C";

					//C1516E 02/01/2017
					CreateRow_F104_SchE_C_AfterWorkers();
					decExpOrg += decInvWkrAmountLeft;
				}
			}
		}

		/// <summary>
		/// F104 Summary. F104 Summary. F104 Summary. F104 Summary. F104 Summary.
		/// </summary>
		/// <returns></returns>
		public string Create_F104_Summary()
		{
			// Five SUM F104 lines, 5a through 5e; CreateRow_F104_RecTally declares a count of 5,
			// so the two must change together.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			line.Append("SUM");
			line.Append("F104");
			line.Append("5a");
			line.Append(decExpTV, true);
			line.Append();

			line.Append("SUM");
			line.Append("F104");
			line.Append("5b");
			line.Append(decExpRadio, true);
			line.Append();

			line.Append("SUM");
			line.Append("F104");
			line.Append("5c");
			line.Append(decExpNewspaper, true);
			line.Append();

			line.Append("SUM");
			line.Append("F104");
			line.Append("5d");
			line.Append(decExpWorkers, true);
			line.Append();

			line.Append("SUM");
			line.Append("F104");
			line.Append("5e");
			line.Append(decExpOrg, true);
			line.Append();//S1434C 12/24/2015

			return line.ToString();
		}

		/// <summary>
		/// F200. F200. F200. F200. F200. F200. F200. F200. F200. F200. F200. F200. F200. F200. F200.
		/// </summary>
		/// <param name="DisclosureData"></param>
		/// <returns></returns>
		public string Create_F200(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			Rpt_Type = "SORG";

			// int.Parse throws a FormatException if the members box is empty or not a whole
			// number.
			Members = int.Parse(formLA.ctlMembers.Text);

			StringBuilder line = new StringBuilder();

			// Header and cover page 2 are built before the RecTally block so the CVR2 counters are
			// set when it reads them.
			strHdr = Create_Hdr_F100_101_103_104_200_201();
			strHdr2 = CreateRow_Hdr2();
			strRecTally = Create_Hdr_RecTally_F100_F101_103();

			line.Append(strRecTally);
			line.Append(strHdr);
			line.Append(strHdr2);

			return line.ToString();
		}

		/// <summary>
		/// F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201. F201.
		/// </summary>
		/// <param name="DisclosureData"></param>
		/// <returns></returns>
		public string Create_F201(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// Report type from the options dialog.
			Rpt_Type = formLA.ctlReportType.GetCode();

			StringBuilder line = new StringBuilder();
			strHdr = Create_Hdr_F100_101_103_104_200_201();
			strHdr2 = CreateRow_Hdr2();
			strRecTally = Create_Hdr_RecTally_F100_F101_103();

			line.Append(strRecTally);
			line.Append(strHdr);
			line.Append(strHdr2);

			return line.ToString();
		}
		#endregion CREATING FUNCTIONS

		/// <summary>
		/// F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100  F100 
		/// F101
		/// Each record must contain the information described below and in the column order indicated.
		/// Header Record – Reports and SULLA File
		/// Reports that use the header record:
		/// 100 Designation of Committee
		/// 101 Candidate Affidavit
		/// 102 Candidate Report
		/// 103 Candidate Special Report
		/// 200 Statement of Organization
		/// 201 Committee Affidavit
		/// 202 Committee Report
		/// 203 Committee Special Report
		/// SULLA File
		/// 
		/// Item Description Required
		/// -------------------------------------------
		/// Entity_Cd Specify the type of entity (e.g. CAN, PAC, PCM, SDS, SPL). Do not enclose in quotes. Yes CVR All F102_Cvr
		/// 
		/// Filer_name Enter the committee or candidate name as appropriate. Yes CVR All F102_Cvr
		/// 
		/// Filer_ID Enter the unique OEASIS number. Yes CVR All F102_Cvr
		/// 
		/// Filer_Naml For a Candidate, this is the composite name assembled using Items 39 to 45 listed below.
		/// Otherwise, this
		/// is the same as the Filer_Name. Format as described above.
		/// Yes HDR All
		/// -------------------------------------------
		///</summary>
		/// <returns></returns>
		//C1517B 02/01/2017
		public string Create_Hdr_F100_101_103_104_200_201()
		{
			// This CVR builder appends fields without positions, so a field's column depends only
			// on how many Append calls came before it. When changing a branch, keep its count of
			// appended fields equal to its alternative's so later columns stay aligned.
			string strElecOfficeCode = "";
			string strElecOfficeName = "";

			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			// HDR record: fixed format values, the software version and the name delimiter, ended
			// by AppendNewLine.
			discline.Append("HDR", true);
			discline.Append("PDP", true);
			discline.Append("LA", true);
			discline.Append("1.00", true);
			discline.Append("Trail Blazer");
			discline.Append(context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0, true);
			//C1544A 11/22/2016
			discline.Append("^", true);//C1557C 11/22/2016
			discline.AppendNewLine();
			// CVR record begins with the form code and the filer id.
			discline.Append("CVR");
			discline.Append(FormTypeName);
			discline.Append(DisclosureData.sqlcommittee.CandidateFECNumber.Text);
			strCandidateName = BuildCandidateName(DisclosureData.sqlcommittee.CandidateName.Text);

			// Committee type codes A and B are filed as CAN with the rebuilt candidate name; C
			// through F as PAC with the committee name; any other code shows a message and is
			// filed as PCM.
			switch (DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text)
			{
				case "A"://Candidate's Committee - Statewide Office
				case "B"://Candidate's Committee - District-Legislative Office
					discline.Append("CAN");
					discline.Append(strCandidateName);
					break;

				case "C"://S1512C 01/27/2017
				case "D"://S1512C 01/27/2017
				case "E"://S1512C 01/27/2017
				case "F"://S1512C 01/27/2017
					discline.Append("PAC");
					discline.Append(DisclosureData.sqlcommittee.CommitteeName.Text.Trim());
					break;

				default:
					MessageBox.Show("Committee not set up correctly");
					discline.Append("PCM");
					discline.Append(DisclosureData.sqlcommittee.CommitteeName.Text.Trim());
					break;
			}

			// Amendment flag from the options dialog.
			if (formLA.ctlAmendment.Checked) discline.Append(true);
			else discline.Append(false);

			// Current date and time, written here and again further down the record.
			discline.Append(DateTime.Now);

			discline.Append(Rpt_Type);
			//C1516E 02/01/2017
			if (DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text == "A" || DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text == "B")
			{
				//C1516E 02/01/2017
				sqlVoter.JoinOuter_HomeAddress_IfNormalized();
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.Street);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.Street2);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.City);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.State);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.ZipCode);
				//C1516E 02/01/2017
				sqlVoter.SqlRead(DisclosureData.sqlcommittee.CandidateContactId.Data);

				discline.Append(sqlVoter.sqladdressHome.Street.Text);
				discline.Append(sqlVoter.sqladdressHome.Street2.Text);
				discline.Append(sqlVoter.sqladdressHome.City.Text);
				discline.Append(sqlVoter.sqladdressHome.State.Text);
				discline.Append(sqlVoter.sqladdressHome.ZipCode.Text);
			}
			else
			{
				discline.Append(DisclosureData.sqlcommittee.Address1.Text);
				discline.Append(DisclosureData.sqlcommittee.Address2.Text);
				discline.Append(DisclosureData.sqlcommittee.City.Text);
				discline.Append(DisclosureData.sqlcommittee.State.Text);
				discline.Append(DisclosureData.sqlcommittee.ZipCode.Text);
			}

			//C1516E 02/01/2017
			if (FormTypeName.Equals("F101") || FormTypeName.Equals("F102") || FormTypeName.Equals("F202") || FormTypeName.Equals("F103"))
			{
				//C1516E 02/01/2017
				discline.Append(formDate.XctlBeginTime.Value);
				discline.Append(formDate.XctlEndTime.Value);
			}
			else
			{
				discline.Append("");
				discline.Append("");
			}

			// F103 reports one election: the primary code is parsed as yyyyMMdd in en-US, and if
			// the period begins on or before that date the primary code is written, otherwise the
			// general code. ParseExact throws when the code does not have that shape.
			if (FormTypeName.Equals("F103"))
			{
				CultureInfo enUS = new CultureInfo("en-US");

				DateTime dtPrimary = DateTime.ParseExact(formLA.ctlPrimaryElection.GetCode(), "yyyyMMdd", enUS.DateTimeFormat);
				if (formDate.XctlBeginTime.Value <= dtPrimary)
				{
					discline.Append(formLA.ctlPrimaryElection.GetCode());
					discline.Append("", true);
				}
				else
				{
					discline.Append("", true);
					discline.Append(formLA.ctlGeneralElection.GetCode());
				}
			}
			else
			{
				// Other forms: primary code except for F100, F200 and F205; general code only for
				// F104 and F203 here, since F103 took the branch above.
				if (FormTypeName.Equals("F100") || FormTypeName.Equals("F200") || FormTypeName.Equals("F205"))
					discline.Append("", true);
				else
					discline.Append(formLA.ctlPrimaryElection.GetCode());

				if (FormTypeName.Equals("F103") || FormTypeName.Equals("F104") || FormTypeName.Equals("F203"))
					discline.Append(formLA.ctlGeneralElection.GetCode());
				else
					discline.Append("", true);
			}

			// F200 and F205 flags derived from CommitteeTypeId 1 and 2; F205 also writes N when
			// the id differs.
			if (FormTypeName.Equals("F200") || FormTypeName.Equals("F205"))
			{
				if (DisclosureData.sqlcommittee.CommitteeTypeId.Data == 1)
					discline.Append("Y");
				else
					discline.Append("", true);
			}
			else
				discline.Append("");

			if (FormTypeName.Equals("F205"))
			{
				if (DisclosureData.sqlcommittee.CommitteeTypeId.Data != 1)
					discline.Append("N");
				else
					discline.Append("");
			}
			else
				discline.Append("");

			if (FormTypeName.Equals("F200") || FormTypeName.Equals("F205"))
			{
				if (DisclosureData.sqlcommittee.CommitteeTypeId.Data == 2)
					discline.Append("Y");
				else
					discline.Append("");
			}
			else
				discline.Append("");

			if (FormTypeName.Equals("F205"))
			{
				if (DisclosureData.sqlcommittee.CommitteeTypeId.Data != 2)
					discline.Append("N");
				else
					discline.Append("");
			}
			else
				discline.Append("");

			// F101 final-report boxes are written as X when checked.
			if (FormTypeName.Equals("F101"))
			{
				if (formLA.ctlFinalReport_Withdrawn.Checked)
					discline.Append("X");
				else
					discline.Append("");
			}
			else
				discline.Append("");

			if (FormTypeName.Equals("F101"))
			{
				if (formLA.ctlFinalReport_Unopposed.Checked)
					discline.Append("X");
				else
					discline.Append("");
			}
			else
				discline.Append("");

			// F205 always writes true; other forms write the checkbox value when the control
			// exists, else blank.
			if (FormTypeName.Equals("F205"))
				discline.Append(true);
			else if (formLA.ctlFinalReport_After != null)
				discline.Append(formLA.ctlFinalReport_After.Checked);
			else
				discline.Append("");


			// F102, F103 and F104 carry the office name from FindOfficeSought plus a jurisdiction
			// name or code picked by the OfficeSought id's group: JurisdictionCity,
			// JurisdictionCounty, JurisdictionCD or JurisdictionLocalDistrict, or nothing for the
			// statewide ids. Unknown ids show a message and leave both blank.
			if (FormTypeName.Equals("F102") || FormTypeName.Equals("F103") || FormTypeName.Equals("F104"))
			{
				discline.Append(FindOfficeSought());

				switch (DisclosureData.sqlcommittee.OfficeSought.Data)
				{
					case 10521://Mayor

					case 42327://Judge[City or Court]
					case 10525://City Council
						strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCity.Text;
						break;

					case 10519://US Representative
						strElecOfficeCode = DisclosureData.sqlcommittee.JurisdictionCD.Text; break;

					case 10522:
					case 47979://Sheriff

					case 51168://District Attorney
					case 100001://Clerk of Court
					case 100002://Asessor
					case 10528://Board of Education
						strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCounty.Text;
						break;

					case 11467:
					case 11468:
					case 11469:
					case 11470:
					case 11471:
					case 11472:
					case 11473:
						break;

					case 10527://Library Board
						strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCounty.Text;
						break;

					case 10529://Park Board
						strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCounty.Text;
						break;

					case 10530://Att/General
					case 44114://Commissioner of Agriculture
					case 10532://Sec - Auditor
					case 10533://Sec - Treasurer
					case 10531://Secretary of State
					case 10520://Gov
					case 10526://US President
					case 10536://Sup Ct Justice
					case 10518://US Senator
						break;

					case 10524://State Rep
					case 10523://State Senator
						strElecOfficeCode = DisclosureData.sqlcommittee.JurisdictionLocalDistrict.Text;
						break;

					default:
						MessageBox.Show("Jurisdiction Name or Code Not set");
						break;
				}

				discline.Append(strElecOfficeName);
				discline.Append(strElecOfficeCode);
			}
			else
			{
				discline.Append("");
				discline.Append("");
				discline.Append("");
			}

			if (FormTypeName.Equals("F202")) { }
			else
			{
				discline.Append("");
				discline.Append("");
			}

			// F200 writes a flag, a second flag only when Members is over 250, and the member
			// count. Example: 300 members give true, true, 300; 100 give true, blank, 100.
			if (FormTypeName.Equals("F200"))
			{
				discline.Append(true);
				if (Members <= 250) discline.Append("");
				else discline.Append(true);
				discline.Append(Members);
			}
			else
			{
				discline.Append("");
				discline.Append("");
				discline.Append("");
			}

			discline.Append(DateTime.Now);

			// Contact name and phone: the chairperson from the options dialog when that control
			// exists and is not blank, otherwise the candidate name and committee phone. Committee
			// types outside A to F show a message but are filled the same way.
			switch (DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text)
			{
				case "A"://Candidate's Committee - Statewide Office
				case "B"://Candidate's Committee - District-Legislative Office
				case "C"://S1513C 01/27/2017
				case "D"://S1513C 01/27/2017
				case "E"://S1513C 01/27/2017
				case "F"://S1513C 01/27/2017
					if (formLA.ctlChairperson != null)
					{
						if (formLA.ctlChairperson.Text.Trim() != "")
						{
							discline.Append(formLA.ctlChairperson.Text.Trim());
							discline.Append(formLA.ctlChairpersonPhone.Text.Trim());
						}
						else
						{
							discline.Append(DisclosureData.sqlcommittee.CandidateName.Text);
							discline.Append(DisclosureData.sqlcommittee.Phone.Text);
						}
					}
					else
					{
						discline.Append(DisclosureData.sqlcommittee.CandidateName.Text);
						discline.Append(DisclosureData.sqlcommittee.Phone.Text);
					}
					break;

				default:
					MessageBox.Show("Committee not set up correctly");
					if (formLA.ctlChairperson != null)
					{
						if (formLA.ctlChairperson.Text.Trim() != "")
						{
							discline.Append(formLA.ctlChairperson.Text.Trim());
							discline.Append(formLA.ctlChairpersonPhone.Text.Trim());
						}
						else
						{
							discline.Append(DisclosureData.sqlcommittee.CandidateName.Text);
							discline.Append(DisclosureData.sqlcommittee.Phone.Text);
						}
					}
					else
					{
						discline.Append(DisclosureData.sqlcommittee.CandidateName.Text);
						discline.Append(DisclosureData.sqlcommittee.Phone.Text);
					}
					break;
			}

			// Treasurer name and phone are blank on F100 and F101.
			if (FormTypeName.Equals("F100") || FormTypeName.Equals("F101"))
			{
				discline.Append("");
				discline.Append("");
			}
			else
			//NS1438C 01/12/2016
			{
				discline.Append(DisclosureData.sqlcommittee.TreasurerName.Text);
				discline.Append(DisclosureData.sqlcommittee.TreasurerPhone.Text);
			}

			// Notary city, state and name appear only on F101 and F201.
			if (FormTypeName.Equals("F101") || FormTypeName.Equals("F201"))
			{
				discline.Append(formLA.ctlNotaryCity.Text);//C1514C 12/06/2016
				discline.Append(formLA.ctlNotaryState.Text);//C1514C 12/06/2016
				discline.Append(formLA.ctlNotaryName.Text);//C1514C 12/06/2016
			}
			else
			{
				discline.Append("");
				discline.Append("");
				discline.Append("");
			}

			// Ends the CVR record.
			discline.AppendNewLine();

			return discline.ToString();
		}

		/// <summary>
		/// RecTally - Each filer must also populate the RecTally record to provide a count of all the Schedule A,
		/// Schedule B, Schedule C, and Schedule E records that were created for the report. 
		/// RecTally records are used as validators to ensure that the file is not missing any record types.
		/// </summary>
		/// <returns></returns>
		//C1504C 01/26/2017
		public string Create_Hdr_RecTally_F100_F101_103()
		{
			// Starts with the common [Header] block, then one RecTally line per CVR2 type whose
			// counter is above 0, with the count zero-padded to five digits. Used by the F100,
			// F101, F200 and F201 builders after CreateRow_Hdr2 has set the counters.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			discline = Create_F_Common_Header(discline);//C1445A 01/05/2016

			if (RecTallyPCM > 0)
			{
				discline.Append("RecTally", true);
				discline.Append("CVR2", true);
				discline.Append("PCM", true);
				discline.Append(PadLeft(RecTallyPCM), true);
				discline.Append();
			}

			if (RecTallyFIN > 0)
			{
				discline.Append("RecTally", true);
				discline.Append("CVR2", true);
				discline.Append("FIN", true);
				discline.Append(PadLeft(RecTallyFIN), true);
				discline.Append();
			}

			if (RecTallyTRE > 0)
			{
				discline.Append("RecTally", true);
				discline.Append("CVR2", true);
				discline.Append("TRE", true);
				discline.Append(PadLeft(RecTallyTRE), true);
				discline.Append();
			}

			if (RecTallyCHR > 0)
			{
				discline.Append("RecTally", true);
				discline.Append("CVR2", true);
				discline.Append("CHR", true);
				discline.Append(PadLeft(RecTallyCHR), true);
				discline.Append();
			}

			if (RecTallyPRE > 0)
			{
				discline.Append("RecTally", true);
				discline.Append("CVR2", true);
				discline.Append("PRE", true);
				discline.Append(PadLeft(RecTallyPRE), true);
				discline.Append();
			}

			// Closes the header section.
			discline.Append("[End Header]", true);
			discline.Append();

			return discline.ToString();
		}

		/// <summary>
		/// Create_Reports. Create_Reports.Create_Reports.Create_Reports.Create_Reports.
		/// </summary>
		//C1445A 01/05/2016
		public void Create_Reports()
		{
			// Holds the finished file text; it stays empty when the chosen form is not built.
			string displine1 = "";
			//C1517C 02/01/2017
			formDate = new TrlDesk_Compact_Disclosure_State(context, frmParent1, true);
			// First dialog: report title and period; Prepare runs before the titles are added.
			formDate.Prepare();

			//C1442C 12/13/2015
			formDate.ctlReportTitle.Add("Form 100 (Designation of Committees)", 0);
			// Title ids 0 to 10 are the values the switch below and SaveReport switch on, so
			// reordering titles means changing both switches.
			formDate.ctlReportTitle.Add("Form 101 (Candidate's Affidavit)", 1);
			formDate.ctlReportTitle.Add("Form 102 (Candidate Report)", 2);
			formDate.ctlReportTitle.Add("Form 103 (Candidate's Special Report)", 3);
			formDate.ctlReportTitle.Add("Form 104 (Candidate's Election Day Expenditures)", 4);
			formDate.ctlReportTitle.Add("Form 200 (Statment of Organization)", 5);
			formDate.ctlReportTitle.Add("Form 201 (Committee's Affidavit)", 6);
			formDate.ctlReportTitle.Add("Form 202 (Committee's Report)", 7);
			formDate.ctlReportTitle.Add("Form 203 (Committee's Special Report)", 8);
			formDate.ctlReportTitle.Add("Form 204 (Committee's Elections Day Expenditures", 9);
			formDate.ctlReportTitle.Add("Form 205 (Statement of Dissolution)", 10);


			formDate.ctlReportTitle.AutoSizeDropDownWidth();

			//C1442C 12/13/2015
			formDate.LaunchAsModalDialog();

			// Cancel here frees the first dialog and ends the workflow before any data is loaded.
			if (formDate.DialogResult == DialogResult.Cancel)
			{
				formDate.FreeResources();
				return;
			}

			//C1472C 12/29/2016
			DisclosureData = new TrlDesk_Card_Disclosure_Data_State(context, formDate);

			// The data state has been created from the first dialog's choices; rptid now takes the
			// chosen title id.
			rptid = formDate.ctlReportTitle.GetId();

			// The options dialog receives rptid, the chosen title id.
			formLA = new TrlDesk_Compact_Disclosure_State_LA(context, frmParent1, rptid, formDate);
			formLA.LaunchAsModalDialog();

			//C1514C 12/06/2016
			if (formLA.DialogResult == DialogResult.Cancel) return;

			// Both dialogs are attached to the data state before State_LA runs, and the builders
			// read the tables from the data state afterwards; only an options dialog closed
			// without Cancel gets here.
			DisclosureData.formLA = formLA;
			DisclosureData.formDate = formDate;
			//C1472C 12/29/2016
			DisclosureData.State_LA();

			// FormTypeName is set before each builder because the header and row builders compare
			// against it.
			switch (rptid)
			{
				case 0:
					FormTypeName = "F100";
					displine1 = Create_F100(DisclosureData);
					break;

				case 1:
					FormTypeName = "F101";
					displine1 = Create_F101(DisclosureData);
					break;

				case 2:
					FormTypeName = "F102";
					displine1 = Create_F102(DisclosureData);
					break;

				case 3:
					FormTypeName = "F103";
					displine1 = Create_F103(DisclosureData);
					break;

				case 4:
					FormTypeName = "F104";
					displine1 = Create_F104(DisclosureData);
					break;

				case 5:
					FormTypeName = "F200";
					displine1 = Create_F200(DisclosureData);
					break;

				case 6:
					FormTypeName = "F201";
					displine1 = Create_F201(DisclosureData);
					break;

				// Forms 202 to 205 are not built: a message is shown and nothing is saved.
				case 7:
					FormTypeName = "F202";
					MessageBox.Show("Report (Form 202) not supported.");
					return;

				case 8:
					FormTypeName = "F203";
					MessageBox.Show("Report (Form 203) not supported.");
					return;

				case 9:
					FormTypeName = "F204";
					MessageBox.Show("Report (Form 204) not supported.");
					return;

				case 10:
					FormTypeName = "F205";
					MessageBox.Show("Report (Form 205) not supported.");
					return;

				// Any other id also ends without saving.
				default:
					MessageBox.Show("Invalid Louisiana Report Selected");
					return;
			}

			// Repeats the options dialog cancel test.
			if (formLA != null)
			{
				if (formLA.DialogResult == DialogResult.Cancel) { return; }
			}

			// return if user canceled the save report
			if (!SaveReport(displine1))
			{
				// SaveReport returns false when the save dialog is not confirmed; only a
				// successful save goes on to Run_Validate, which needs the path SaveReport stored.
				MessageBox.Show("Save Report Canceled.");
			}
			else Run_Validate();
		}

		/// <summary>
		/// CreateRow_F102_SchA1. CreateRow_F102_SchA1. CreateRow_F102_SchA1. CreateRow_F102_SchA1. CreateRow_F102_SchA1.
		/// CreateRow_F102_SchA1. CreateRow_F102_SchA1. CreateRow_F102_SchA1. CreateRow_F102_SchA1. CreateRow_F102_SchA1. 
		/// </summary>
		/// <param name="DisclosureData"></param>
		//C1516B 02/01/2017
		public void CreateRow_F102_SchA1(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// One RCPT row with 20 numbered columns; the current contribution row and its
			// contributor, from the data state the caller passes, supply every value.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			// SCH A: List of Itemized Receipts
			// A-1: Contributions received (Cannot equal $0)
			string displine1 = "";
			string displine2 = "";

			line.AppendString(1, "RCPT");
			// Section A on F103, A-1 otherwise.
			if (FormTypeName == "F103") line.AppendString(2, "A");
			else line.AppendString(2, "A-1");

			string strContributor = FindContributorCode(DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data);
			//3
			line.AppendString(3, strContributor);

			//4
			switch (DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
			{
				// People, self-financing and candidate contributors get the length-limited name
				// from BuildName; organization, spouse, committee, PAC and party types use the
				// FirstName field alone; other types fall back to BuildName.
				case (int)VoterType.VotingEntityType.PERSON:
				case (int)VoterType.VotingEntityType.SELF_FINANCE://C1516D 02/01/2017
				case (int)VoterType.VotingEntityType.CANDIDATE:
					displine1 = BuildName(
										DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim());
					break;

				case (int)VoterType.VotingEntityType.ORGANIZATION:
				case (int)VoterType.VotingEntityType.SPOUSE:
				case (int)VoterType.VotingEntityType.Committee:
				case (int)VoterType.VotingEntityType.STATELY_PAC:
				case (int)VoterType.VotingEntityType.PARTY:
				case (int)VoterType.VotingEntityType.SMALL_PAC:
					displine1 = DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim();
					break;

				default:
					displine1 = BuildName(
										DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim());
					break;
			}

			line.AppendString(4, displine1.Trim());//Filer_Name

			//5
			line.AppendString(5, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);

			//6
			line.AppendString(6, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

			//7
			line.AppendString(7, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);

			//8
			line.AppendString(8, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);

			//9
			displine2 = DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
			// Trailing hyphens are removed, so a zip stored as 12345- is written as 12345.
			displine2 = displine2.TrimEnd('-');
			line.AppendString(9, displine2);

			//10
			if (DisclosureData.sqlcontribution.PaymentMethodId.Data == 4) line.AppendString(10, "I");
			else line.AppendString(10, FindReceiptType(DisclosureData.sqlcontribution.ContributionTypeId.Data));

			//11
			line.AppendDate(11, DisclosureData.sqlcontribution.ContributionDate.Data);

			//In Kind
			if (DisclosureData.sqlcontribution.PaymentMethodId.Data == 4)
			{
				line.AppendDecimal(12, DisclosureData.sqlcontribution.Amount.Data);
				line.AppendDecimal(13, aggregateCtr);
				line.AppendString(14, DisclosureData.sqlcontribution.NonMonetaryDescription.Text);
			}
			else
			{
				line.AppendDecimal(12, DisclosureData.sqlcontribution.Amount.Data);
				line.AppendDecimal(13, aggregateCtr);
				line.AppendString(14, DisclosureData.sqlcontribution.MemoText.Text);
			}

			// On F102, column 15 is true for PAC contributors and columns 16 and 17 are true for
			// PCM; other forms write false, blank and false.
			if (FormTypeName == "F102")
			{
				if (strContributor == "PAC")
				{
					line.AppendBool(15, true);
				}
				else
				{
					line.AppendBool(15, false);
				}

				if (strContributor == "PCM")
				{
					line.AppendBool(16, true);
					line.AppendBool(17, true);
				}
				else
				{
					line.AppendBool(16, false);
					line.AppendBool(17, false);
				}
			}
			else
			{
				line.AppendBool(15, false);
				line.AppendString(16, "");
				line.AppendBool(17, false);
			}

			line.AppendString(18, "");
			line.AppendString(19, "");
			line.AppendString(20, "");

			line.Append();

			// Appends to the contribution buffer; rows accumulate for the whole report.
			strF102ctrItemized = strF102ctrItemized + line.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchA2. CreateRow_F102_SchA2. CreateRow_F102_SchA2. CreateRow_F102_SchA2. CreateRow_F102_SchA2. 
		/// CreateRow_F102_SchA2. CreateRow_F102_SchA2. CreateRow_F102_SchA2. 
		/// </summary>
		/// <param name="DisclosureData"></param>
		//C1516B 02/01/2017
		public void CreateRow_F102_SchA2(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// One A-2 row for the current in-kind contribution, with the same 20-column layout as
			// A-1.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			strName = "";
			string displine2 = "";

			// SCH A: List of Itemized Receipts
			// A-2: Non-monetary contributions received (Form 102 Only) (Cannot equal $0)
			discline.AppendString(1, "RCPT");
			discline.AppendString(2, "A-2");

			string strContributor = FindContributorCode(DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data);
			//3
			discline.AppendString(3, strContributor);

			// Name rules match A-1 except that STATELY_PAC is not in the FirstName group, and the
			// fallback joins last, first, middle and suffix with spaces instead of calling
			// BuildName.
			switch (DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
			{
				case (int)VoterType.VotingEntityType.PERSON:
				case (int)VoterType.VotingEntityType.SELF_FINANCE://C1516D 02/01/2017
				case (int)VoterType.VotingEntityType.CANDIDATE:
					strName = BuildName(
										DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim());
					break;

				case (int)VoterType.VotingEntityType.ORGANIZATION:
				case (int)VoterType.VotingEntityType.SPOUSE:
				case (int)VoterType.VotingEntityType.Committee:
				case (int)VoterType.VotingEntityType.PARTY:
				case (int)VoterType.VotingEntityType.SMALL_PAC:
					strName = DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim();
					break;

				default:
					strName = DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim() + " " +
						DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim() + " " +
						DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim() + " " +
						DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim();
					break;
			}

			discline.AppendString(4, strName.Trim());

			//5
			discline.AppendString(5, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
			//6
			discline.AppendString(6, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);
			//7
			discline.AppendString(7, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
			//8
			discline.AppendString(8, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
			//9
			displine2 = DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
			// Trailing hyphens are dropped from the zip.
			displine2 = displine2.TrimEnd('-');
			discline.AppendString(9, displine2);
			//10
			discline.AppendString(10, "I");
			//11
			discline.AppendDate(11, DisclosureData.sqlcontribution.ContributionDate.Data);
			//12
			discline.AppendDecimal(12, DisclosureData.sqlcontribution.Amount.Data);
			//13
			discline.AppendDecimal(13, aggregateCtrInKind);
			//14
			if (DisclosureData.sqlcontribution.PaymentMethodId.Data == 4) discline.AppendString(14, DisclosureData.sqlcontribution.NonMonetaryDescription.Text);
			else discline.AppendString(14, DisclosureData.sqlcontribution.MemoText.Text);

			if (strContributor == "PAC")
			{
				discline.AppendBool(15, true);
			}
			else
			{
				discline.AppendBool(15, false);
			}

			if (strContributor == "PCM")
			{
				discline.AppendBool(16, true);
				discline.AppendBool(17, true);
			}
			else
			{
				discline.AppendBool(16, false);
				discline.AppendBool(17, false);
			}

			discline.AppendString(18, "");
			discline.AppendString(19, "");
			discline.AppendString(20, "");

			discline.Append();

			strF102ctrItemized = strF102ctrItemized + discline.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchA3. CreateRow_F102_SchA3. CreateRow_F102_SchA3. CreateRow_F102_SchA3. CreateRow_F102_SchA3.
		/// CreateRow_F102_SchA3. CreateRow_F102_SchA3. CreateRow_F102_SchA3. CreateRow_F102_SchA3. CreateRow_F102_SchA3.
		/// </summary>
		public void CreateRow_F102_SchA3()
		{
			//1/12/2016 - correct SchA3
			TrlCore_SqlTable_Payer sqlpayer = DisclosureData.sqlreceipt.sqlpayer;
			// A-3 row for the current receipt, with fields from the payer joined to it.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			discline.AppendString(1, "RCPT");
			discline.AppendString(2, "A-3");
			// A non-blank company name makes the payer ORG with that name; otherwise the payer is
			// IND, written as Last^First^^.
			if (sqlpayer.CompanyName.Text.Trim() != "")
				discline.AppendString(3, "ORG");
			else
				discline.AppendString(3, "IND");
			if (sqlpayer.CompanyName.Text.Trim() != "")
				discline.AppendString(4, sqlpayer.CompanyName.Text.Trim());
			else
				discline.AppendString(4, sqlpayer.LastName.Text.Trim() + "^" + sqlpayer.FirstName.Text.Trim() + "^^");
			discline.AppendString(5, sqlpayer.Street.Text);
			discline.AppendString(6, sqlpayer.Street2.Text);
			discline.AppendString(7, sqlpayer.City.Text);
			discline.AppendString(8, sqlpayer.State.Text);
			discline.AppendString(9, sqlpayer.ZipCode.Text);
			// Column 10 is O for these other receipts.
			discline.AppendString(10, "O");
			discline.AppendDate(11, DisclosureData.sqlreceipt.Date.Data);
			discline.AppendDecimal(12, DisclosureData.sqlreceipt.Amount.Data);
			// Aggregate column from the per-payer running total updated just before in
			// Create_F102_Receipts.
			discline.AppendDecimal(13, aggregateRcpt);
			discline.AppendString(14, DisclosureData.sqlreceipt.Description.Text);
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendString(17, "");
			discline.AppendString(18, "");
			discline.AppendString(19, "");
			discline.AppendString(20, "");
			discline.Append();

			strF102RcptOtherItemized = strF102RcptOtherItemized + discline.ToString();//C1516F 02/01/2017
		}

		/// <summary>
		/// CreateRow_F102_SchA3_ExpRC. CreateRow_F102_SchA3_ExpRC. CreateRow_F102_SchA3_ExpRC.
		/// </summary>
		public void CreateRow_F102_SchA3_ExpRC()
		{
			// A-3 row for a returned expenditure check: payee fields come from the expenditure's
			// payee memo, column 12 holds the negated amount (75 is written as -75, matching the
			// subtraction from decRcptOther) and column 13 the per-payee running total.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			string strZipCode = "";

			//C1516F 02/01/2017
			line.AppendString(1, "RCPT");
			line.AppendString(2, "A-3");

			//3 Filer Sts
			//C1516F 02/01/2017
			line.AppendString(3, FindPayeeCode(DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text));
			//4 Filer_Name
			switch (DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text)
			{
				// CAN and IND payees are written as Last^First^^; every other code uses the
				// company name.
				case "CAN"://required
				case "IND":
					line.AppendString(4, DisclosureData.sqlexpenditure.sqlpayeeMemo.LastName.Text.Trim() + "^"
																	+ DisclosureData.sqlexpenditure.sqlpayeeMemo.FirstName.Text.Trim() + "^^");

					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
				//C1516F 02/01/2017
				default:
					line.AppendString(4, DisclosureData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text.Trim());
					break;
			}
			//5
			//C1516F 02/01/2017
			line.AppendString(5, DisclosureData.sqlexpenditure.sqlpayeeMemo.Street.Text);
			//6
			//C1516F 02/01/2017
			line.AppendString(6, DisclosureData.sqlexpenditure.sqlpayeeMemo.Street2.Text);
			//7
			//C1516F 02/01/2017
			line.AppendString(7, DisclosureData.sqlexpenditure.sqlpayeeMemo.City.Text);

			//8
			//C1516F 02/01/2017
			line.AppendString(8, DisclosureData.sqlexpenditure.sqlpayeeMemo.State.Text);
			//9
			//C1516F 02/01/2017
			strZipCode = DisclosureData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim();
			// Trailing hyphens are dropped from the zip.
			strZipCode = strZipCode.TrimEnd('-');
			//C1516F 02/01/2017
			line.AppendString(9, strZipCode);
			//10
			line.AppendString(10, "O");
			//11
			//C1516F 02/01/2017
			line.AppendDate(11, DisclosureData.sqlexpenditure.ExpenditureDate.Data);
			//12
			//C1516F 02/01/2017
			line.AppendDecimal(12, decimal.Negate(DisclosureData.sqlexpenditure.Amount.Data));
			//13
			//C1516F 02/01/2017
			line.AppendDecimal(13, aggregateExpRC);
			//14
			//C1516F 02/01/2017
			line.AppendString(14, DisclosureData.sqlexpenditure.Description.Text);
			//15
			line.AppendString(15, "");
			//16
			line.AppendString(16, "");
			//17
			line.AppendString(17, "");
			//18
			line.AppendString(18, "");
			//19
			line.AppendString(19, "");
			//20
			line.AppendString(20, "");
			line.Append();

			strF102RcptOtherItemized = strF102RcptOtherItemized + line.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchA3_ExpRefunds. CreateRow_F102_SchA3_ExpRefunds. CreateRow_F102_SchA3_ExpRefunds.
		/// </summary>
		public void CreateRow_F102_SchA3_ExpRefunds()
		{
			// A-3 row for an expenditure refund, using the refund's payee; the amount stays
			// positive and a description longer than 90 characters is cut to its first 90.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			string strZipCode = "";
			//C1516A 02/01/2017
			line.AppendString(1, "RCPT");
			line.AppendString(2, "A-3");
			//3 Filer Sts
			//C1516A 02/01/2017
			line.AppendString(3, FindPayeeCode(DisclosureData.sqlexpenditurerefund.sqlPayee.EntityTypeCode.Text));
			//4 Filer_Name
			switch (DisclosureData.sqlexpenditurerefund.sqlPayee.EntityTypeCode.Text)
			{
				case "CAN"://required
				case "IND":
					line.AppendString(4, DisclosureData.sqlexpenditurerefund.sqlPayee.LastName.Text.Trim() + "^"
																	+ DisclosureData.sqlexpenditurerefund.sqlPayee.FirstName.Text.Trim() + "^^");

					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
				//C1516A 02/01/2017
				default:
					line.AppendString(4, DisclosureData.sqlexpenditurerefund.sqlPayee.CompanyName.Text.Trim());
					break;
			}
			//5
			//C1516A 02/01/2017
			line.AppendString(5, DisclosureData.sqlexpenditurerefund.sqlPayee.Street.Text);
			//6
			//C1516A 02/01/2017
			line.AppendString(6, DisclosureData.sqlexpenditurerefund.sqlPayee.Street2.Text);
			//7
			//C1516A 02/01/2017
			line.AppendString(7, DisclosureData.sqlexpenditurerefund.sqlPayee.City.Text);

			//8
			//C1516A 02/01/2017
			line.AppendString(8, DisclosureData.sqlexpenditurerefund.sqlPayee.State.Text);
			//9
			//C1516A 02/01/2017
			strZipCode = DisclosureData.sqlexpenditurerefund.sqlPayee.ZipCode.Text.Trim();
			strZipCode = strZipCode.TrimEnd('-');
			//C1516A 02/01/2017
			line.AppendString(9, strZipCode);
			//10
			line.AppendString(10, "O");
			//11
			//C1516A 02/01/2017
			line.AppendDate(11, DisclosureData.sqlexpenditurerefund.Date.Data);
			//12
			//C1516A 02/01/2017
			line.AppendDecimal(12, DisclosureData.sqlexpenditurerefund.Amount.Data);
			//13
			line.AppendDecimal(13, aggregateExpRefund);
			//14
			//C1516A 02/01/2017
			if (DisclosureData.sqlexpenditurerefund.Description.Text.Length > 90)
				line.AppendString(14, DisclosureData.sqlexpenditurerefund.Description.Text.Substring(0, 90));
			else
				line.AppendString(14, DisclosureData.sqlexpenditurerefund.Description.Text);
			//15
			line.AppendString(15, "");
			//16
			line.AppendString(16, "");
			//17
			line.AppendString(17, "");
			//18
			line.AppendString(18, "");
			//19
			line.AppendString(19, "");
			//20
			line.AppendString(20, "");
			line.Append();

			strF102RcptOtherItemized = strF102RcptOtherItemized + line.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchB_Guarantors. CreateRow_F102_SchB_Guarantors. CreateRow_F102_SchB_Guarantors.
		/// </summary>
		//C1516F 02/01/2017
		public void CreateRow_F102_SchB_Guarantors()
		{
			// LOAN B row with type G for the current guarantee, 19 columns; only identity, address
			// and the guaranteed amount in column 16 are filled.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			string strName = "";
			// Clears the EntityType field; FindContributorCode below writes it again while
			// producing column 4.
			EntityType = "";
			string strZipCode = "";

			line.AppendString(1, "LOAN");
			line.AppendString(2, "B");//C1516F 02/01/2017
			line.AppendString(3, "G");
			line.AppendString(4, FindContributorCode(DisclosureData.sqlloanguarantee.sqlvoter.ContributorTypeId.Data));//C1516F 02/01/2017

			// Name rules: BuildName for person, self-finance and candidate; FirstName alone for
			// the organization-like types; otherwise Last^First Middle^Suffix.
			switch (DisclosureData.sqlloanguarantee.sqlvoter.ContributorTypeId.Data)
			{
				case (int)VoterType.VotingEntityType.PERSON:
				case (int)VoterType.VotingEntityType.SELF_FINANCE://C1516D 02/01/2017
				case (int)VoterType.VotingEntityType.CANDIDATE:
					strName = BuildName(
										DisclosureData.sqlloanguarantee.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlloanguarantee.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlloanguarantee.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlloanguarantee.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlloanguarantee.sqlvoter.Suffix.Text.Trim());
					break;

				case (int)VoterType.VotingEntityType.ORGANIZATION:
				case (int)VoterType.VotingEntityType.SPOUSE:
				case (int)VoterType.VotingEntityType.Committee:
				case (int)VoterType.VotingEntityType.STATELY_PAC:
				case (int)VoterType.VotingEntityType.PARTY:
				case (int)VoterType.VotingEntityType.SMALL_PAC:
					strName = DisclosureData.sqlloanguarantee.sqlvoter.FirstName.Text.Trim();
					break;

				default:
					strName = DisclosureData.sqlloanguarantee.sqlvoter.LastName.Text.Trim() + "^" +
						DisclosureData.sqlloanguarantee.sqlvoter.FirstName.Text.Trim() + " " +
						DisclosureData.sqlloanguarantee.sqlvoter.MiddleName.Text.Trim() + "^" +
						DisclosureData.sqlloanguarantee.sqlvoter.Suffix.Text.Trim();
					break;
			}

			line.AppendString(5, strName.Trim());

			//6
			line.AppendString(6, DisclosureData.sqlloanguarantee.sqlvoter.sqladdressHome.Street.Text);
			//7
			line.AppendString(7, DisclosureData.sqlloanguarantee.sqlvoter.sqladdressHome.Street2.Text);
			//8
			line.AppendString(8, DisclosureData.sqlloanguarantee.sqlvoter.sqladdressHome.City.Text);
			//9
			line.AppendString(9, DisclosureData.sqlloanguarantee.sqlvoter.sqladdressHome.State.Text);
			//10
			strZipCode = DisclosureData.sqlloanguarantee.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
			strZipCode = strZipCode.TrimEnd('-');
			line.AppendString(10, strZipCode);

			line.AppendString(11, "");
			line.AppendString(12, "");
			line.AppendString(13, "");
			line.AppendString(14, "");
			line.AppendString(15, "");
			line.AppendDecimal(16, DisclosureData.sqlloanguarantee.Amount.Data);
			line.AppendString(17, "");
			line.AppendString(18, "");
			line.AppendString(19, "");
			line.Append();

			// Appended right after the loan row whose loop called this builder.
			strF102LnsItemized = strF102LnsItemized + line.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchB_Loan. CreateRow_F102_SchB_Loan. CreateRow_F102_SchB_Loan.
		/// </summary>
		//C1516F 02/01/2017
		public void CreateRow_F102_SchB_Loan()
		{
			// LOAN B row with type L for the current loan: lender code and name, lender address,
			// then date, interest rate, original amount and balance in columns 11 to 14.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			string strName = "";
			EntityType = "";
			string strZipCode = "";

			line.AppendString(1, "LOAN");
			line.AppendString(2, "B");
			line.AppendString(3, "L");
			line.AppendString(4, FindLenderCode(DisclosureData.sqlloan.sqllender.EntityTypeCode.Text));//C1516F 02/01/2017

			//C1516F 02/01/2017
			switch (DisclosureData.sqlloan.sqllender.EntityTypeCode.Text)
			{
				// CAN and IND lenders are written as Last^First^^, all others by company name.
				case "CAN":
				case "IND":
					strName = DisclosureData.sqlloan.sqllender.LastName.Text.Trim() + "^" +
						DisclosureData.sqlloan.sqllender.FirstName.Text.Trim() + "^^";
					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
				//C1516F 02/01/2017
				default:
					strName = DisclosureData.sqlloan.sqllender.CompanyName.Text;
					break;
			}

			//C1516F 02/01/2017
			line.AppendString(5, strName.Trim());

			//C1516F 02/01/2017
			line.AppendString(6, DisclosureData.sqlloan.sqllender.Street.Text);
			//7
			line.AppendString(7, DisclosureData.sqlloan.sqllender.Street2.Text);
			//8
			line.AppendString(8, DisclosureData.sqlloan.sqllender.City.Text);
			//9
			line.AppendString(9, DisclosureData.sqlloan.sqllender.State.Text);
			//10
			strZipCode = DisclosureData.sqlloan.sqllender.ZipCode.Text.Trim();
			strZipCode = strZipCode.TrimEnd('-');
			line.AppendString(10, strZipCode);
			line.AppendDate(11, DisclosureData.sqlloan.Date.Data);
			line.AppendDecimal(12, DisclosureData.sqlloan.InterestRate.Data);
			line.AppendDecimal(13, DisclosureData.sqlloan.Amount.Data);
			line.AppendDecimal(14, DisclosureData.sqlloan.Balance.Data);
			line.AppendString(15, "");
			line.AppendString(16, "");
			line.AppendString(17, "");
			line.AppendString(18, "");
			line.AppendString(19, "");
			line.Append();

			strF102LnsItemized = strF102LnsItemized + line.ToString();
		}

		//C1516F 02/01/2017
		public void CreateRow_F102_SchB_Payment()
		{
			// LOAN B row with type P for the current payment, using the lender of the payment's
			// loan; city and state come from the lender's zip code record, columns 11 to 16 are
			// blank, and columns 17 to 19 hold date, principal and interest.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			string strName = "";
			EntityType = "";
			string strZipCode = "";

			line.AppendString(1, "LOAN");
			line.AppendString(2, "B");
			line.AppendString(3, "P");
			line.AppendString(4, FindLenderCode(DisclosureData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text));

			switch (DisclosureData.sqlloanpayment.sqlloan.sqllender.EntityTypeCode.Text)
			{
				case "CAN":
				case "IND":
					strName = DisclosureData.sqlloanpayment.sqlloan.sqllender.LastName.Text.Trim() + "^" +
						DisclosureData.sqlloanpayment.sqlloan.sqllender.FirstName.Text.Trim() + "^^";
					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":

				default:
					strName = DisclosureData.sqlloanpayment.sqlloan.sqllender.CompanyName.Text;
					break;
			}

			line.AppendString(5, strName.Trim());//Filer_Name
			line.AppendString(6, DisclosureData.sqlloanpayment.sqlloan.sqllender.Street.Text);
			//7
			line.AppendString(7, DisclosureData.sqlloanpayment.sqlloan.sqllender.Street2.Text);
			//8
			//C1516F 02/01/2017
			line.AppendString(8, DisclosureData.sqlloanpayment.sqlloan.sqllender.sqlzipcode.City.Text);
			//9
			//C1516F 02/01/2017
			line.AppendString(9, DisclosureData.sqlloanpayment.sqlloan.sqllender.sqlzipcode.State.Text);
			//10
			//C1516F 02/01/2017
			strZipCode = DisclosureData.sqlloanpayment.sqlloan.sqllender.ZipCode.Text.Trim();
			strZipCode = strZipCode.TrimEnd('-');
			line.AppendString(10, strZipCode);

			//11
			line.AppendString(11, "");
			//12
			line.AppendString(12, "");
			//13
			line.AppendString(13, "");
			//14
			line.AppendString(14, "");
			//15
			line.AppendString(15, "");
			//16
			line.AppendString(16, "");
			//17
			//C1516F 02/01/2017
			line.AppendDate(17, DisclosureData.sqlloanpayment.Date.Data);
			//18
			line.AppendDecimal(18, DisclosureData.sqlloanpayment.AmountPrincipal.Data);
			//19
			line.AppendDecimal(19, DisclosureData.sqlloanpayment.AmountInterest.Data);
			line.Append();

			strF102LnsItemized = strF102LnsItemized + line.ToString();
		}

		//C1504C 01/26/2017
		/// <summary>
		/// CreateRow_F102_SchC. CreateRow_F102_SchC. 
		/// </summary>
		public void CreateRow_F102_SchC()
		{
			// Loads the category table on each call so a description can be produced when the
			// invoice has none.
			sqlExpenseCategory.SqlLoad();

			string strZipCode = "";
			//C1504C 01/26/2017 
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			// SCH C: List of Itemized Debts
			// C-1
			discline.AppendString(1, "DEBT");
			discline.AppendString(2, "C");
			discline.AppendString(3, "1");
			//C1516F 02/01/2017
			discline.AppendString(4, FindPayeeCode(DisclosureData.sqlinvoice.sqlpayee.EntityTypeCode.Text));

			// Column 4 comes from the invoice payee's entity code; CAN and IND names are written
			// Last^First^^, other codes by company name.
			switch (DisclosureData.sqlinvoice.sqlpayee.EntityTypeCode.Text)
			{
				case "CAN":
				case "IND":
					discline.AppendString(5, DisclosureData.sqlexpenditure.sqlpayeeMemo.LastName.Text + "^"
											 + DisclosureData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + "^^");
					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
				//C1516F 02/01/2017
				default:
					discline.AppendString(5, DisclosureData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text);
					break;
			}
			//C1516F 02/01/2017
			discline.AppendString(6, DisclosureData.sqlinvoice.sqlpayee.Street.Text);
			//(7) Street2
			//C1516F 02/01/2017
			discline.AppendString(7, DisclosureData.sqlinvoice.sqlpayee.Street2.Text);
			//8 City
			//9 State
			//Zip Code Lookup
			if (DisclosureData.sqlinvoice.sqlpayee.ZipCode.Text.Trim() != "")
			{
				// City and state are looked up in the zip table; any exception shows the payee id
				// and leaves both blank. With no zip, both are blank and column 10 stays empty.
				try
				{
					strZipCode = DisclosureData.sqlinvoice.sqlpayee.ZipCode.Text.Trim();
					strZipCode = strZipCode.TrimEnd('-');
					sqlZipCode.Read(strZipCode);
					discline.AppendString(8, sqlZipCode.City.Text);
					discline.AppendString(9, sqlZipCode.State.Text);
				}
				catch (Exception)
				{
					MessageBox.Show("City/State not found for ZipCode."
									 + "\nPayee Id = " + DisclosureData.sqlinvoice.sqlpayee.PayeeId.Data.ToString());
					discline.AppendString(8, "");
					discline.AppendString(9, "");
				}
			}
			else
			{
				discline.AppendString(8, "");
				discline.AppendString(9, "");
			}

			//10 ZipCode
			discline.AppendString(10, strZipCode);

			//11
			//C1516F 02/01/2017
			discline.AppendDecimal(11, decInvBegin);
			//12
			//C1516F 02/01/2017
			discline.AppendDecimal(12, decInvIncurred);
			//13
			discline.AppendDecimal(13, decInvPymts);
			//14
			//C1516F 02/01/2017
			if (DisclosureData.sqlinvoice.Description.Text.Trim() != "")
				discline.AppendString(14, DisclosureData.sqlinvoice.Description.Text);
			else
				discline.AppendString(14, sqlExpenseCategory.ReturnCategory(DisclosureData.sqlinvoice.ExpenditureCategoryId.Data));
			//15
			//C1516F 02/01/2017
			discline.AppendDecimal(15, DisclosureData.sqlinvoice.Balance.Data);

			// DEBT rows go into the same buffer as expenditure rows.
			strF102ExpItemized = strF102ExpItemized + discline.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchE1. CreateRow_F102_SchE1. 
		/// </summary>
		public void CreateRow_F102_SchE1()
		{
			/*
			 SCH E - C: List of Itemized Expeditures
			 (3.Payee Sts Entrent) (4.Payee Name(required))
			 (5.Address(required)) (6.Address Other)
			 (7.City) (8.State)
			 (9.Zip)
			 (10.Date(required))
			 (11.Amount(required))
			 (12.Description(required)) 
			 (13.Election Day Expenditure As) 
			*/
			//C1504C 01/26/2017
			string strZipCode = "";

			//C1504C 01/26/2017
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			// Column 2 is E-1 on F102, C on F103, and ElectionDayExp on any other form.
			discline.AppendString(1, "EXPN");

			if (FormTypeName == "F102")
				discline.AppendString(2, "E-1");
			else if (FormTypeName == "F103")
				discline.AppendString(2, "C");
			else
				discline.AppendString(2, ElectionDayExp);

			//C1504C 01/26/2017
			discline.AppendString(3, FindPayeeCode(DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text));

			// CAN and IND payees are written as Last^First^^ without trimming; other codes by
			// company name.
			switch (DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text)
			{
				case "CAN":
				case "IND":
					discline.AppendString(4, DisclosureData.sqlexpenditure.sqlpayeeMemo.LastName.Text + "^"
											 + DisclosureData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + "^^");
					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
				//C1504C 01/26/2017
				default:
					discline.AppendString(4, DisclosureData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text);
					break;
			}

			discline.AppendString(5, DisclosureData.sqlexpenditure.sqlpayeeMemo.Street.Text);//5
			//(6) Street2
			discline.AppendString(6, DisclosureData.sqlexpenditure.sqlpayeeMemo.Street2.Text);
			//7 City
			//8 State
			//Zip Code Lookup
			if (DisclosureData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim() != "")
			{
				// City and state from the zip table; on any exception a message names the payee
				// and both are left blank, while column 9 still gets the trimmed zip.
				try
				{
					strZipCode = DisclosureData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim();
					strZipCode = strZipCode.TrimEnd('-');
					sqlZipCode.Read(strZipCode);
					discline.AppendString(7, sqlZipCode.City.Text);
					discline.AppendString(8, sqlZipCode.State.Text);
				}
				catch (Exception)
				{
					MessageBox.Show("City/State not found for ZipCode."
									 + "\nPayee Id = " + DisclosureData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
					discline.AppendString(7, "");
					discline.AppendString(8, "");
				}
			}
			else
			{
				discline.AppendString(7, "");
				discline.AppendString(8, "");
			}

			//9 ZipCode
			discline.AppendString(9, strZipCode);

			discline.AppendDate(10, DisclosureData.sqlexpenditure.ExpenditureDate.Data);
			discline.AppendDecimal(11, DisclosureData.sqlexpenditure.Amount.Data);
			// Description is the invoice's, cut to 90 characters by Truncate.
			discline.AppendString(12, ExtCore_String.Truncate(context, DisclosureData.sqlexpenditure.sqlinvoice.Description.Text, 90));

			//13
			if (FormTypeName == "F104")
			{
				// On F104, ElectionDayExpId 1, 4 and 5 print T, R and N in column 13; other ids
				// and other forms leave it blank.
				if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 1)//S1431C 12/24/2015
					discline.AppendString(13, "T");
				else if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 4)//S1431C 12/24/2015
					discline.AppendString(13, "R");
				else if (DisclosureData.sqlexpenditure.sqlinvoice.ElectionDayExpId.Data == 5)//S1431C 12/24/2015
					discline.AppendString(13, "N");
				else
					discline.AppendString(13, "");
			}
			else
				discline.AppendString(13, "");

			discline.AppendString(14, "");
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendString(17, "");
			
			discline.Append();

			strF102ExpItemized = strF102ExpItemized + discline.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchE2_BankFee. CreateRow_F102_SchE2_BankFee.CreateRow_F102_SchE2_BankFee.CreateRow_F102_SchE2_BankFee.
		/// </summary>
		public void CreateRow_F102_SchE2_BankFee()
		{
			// E-2 row for a bank service charge; payee, address and zip handling match E-1, but
			// the description is the expenditure's own and column 17 carries its memo.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			EntityType = "";
			strName = "";

			string strZipCode = "";

			discline.AppendString(1, "EXPN");
			discline.AppendString(2, "E-2");
			//C1504C 01/26/2017
			discline.AppendString(3, FindPayeeCode(DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text));

			switch (DisclosureData.sqlexpenditure.sqlpayeeMemo.EntityTypeCode.Text)
			{
				case "CAN":
				case "IND":
					discline.AppendString(4, DisclosureData.sqlexpenditure.sqlpayeeMemo.LastName.Text + "^"
											 + DisclosureData.sqlexpenditure.sqlpayeeMemo.FirstName.Text + "^^");
					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
				//C1504C 01/26/2017
				default:
					discline.AppendString(4, DisclosureData.sqlexpenditure.sqlpayeeMemo.CompanyName.Text);
					break;
			}

			discline.AppendString(5, DisclosureData.sqlexpenditure.sqlpayeeMemo.Street.Text);//5
			//(6) Street2
			discline.AppendString(6, DisclosureData.sqlexpenditure.sqlpayeeMemo.Street2.Text);
			//7 City
			//8 State
			//Zip Code Lookup
			if (DisclosureData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim() != "")
			{
				try
				{
					strZipCode = DisclosureData.sqlexpenditure.sqlpayeeMemo.ZipCode.Text.Trim();
					strZipCode = strZipCode.TrimEnd('-');
					sqlZipCode.Read(strZipCode);
					discline.AppendString(7, sqlZipCode.City.Text);
					discline.AppendString(8, sqlZipCode.State.Text);
				}
				catch (Exception)
				{
					MessageBox.Show("City/State not found for ZipCode."
									 + "\nPayee Id = " + DisclosureData.sqlexpenditure.sqlpayeeMemo.PayeeId.Data.ToString());
					discline.AppendString(7, "");
					discline.AppendString(8, "");
				}
			}
			else
			{
				discline.AppendString(7, "");
				discline.AppendString(8, "");
			}

			//9 ZipCode
			discline.AppendString(9, strZipCode);

			discline.AppendDate(10, DisclosureData.sqlexpenditure.ExpenditureDate.Data);
			discline.AppendDecimal(11, DisclosureData.sqlexpenditure.Amount.Data);
			discline.AppendString(12, DisclosureData.sqlexpenditure.Description.Text);

			discline.AppendString(13, "");
			//S1423x 12/23/2015
			discline.AppendString(14, "");
			discline.AppendString(15, "");//15
			discline.AppendString(16, "");//16
			discline.AppendString(17, DisclosureData.sqlexpenditure.Memo.Text);
			discline.Append();

			strF102ExpOtherItemized = strF102ExpOtherItemized + discline.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchE2_CtrRefunded. CreateRow_F102_SchE2_CtrRefunded. CreateRow_F102_SchE2_CtrRefunded.
		/// </summary>
		public void CreateRow_F102_SchE2_CtrRefunded()
		{
			// E-2 row for a contribution refund, built from the refund's contributor; the amount
			// is written positive.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			EntityType = "";
			strName = "";
			string displine2 = "";

			discline.AppendString(1, "EXPN");
			discline.AppendString(2, "E-2");
			//C1516D 02/01/2017
			discline.AppendString(3, FindContributorCode(DisclosureData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data));
			// Here ORGANIZATION is grouped with people and gets BuildName, unlike in the A-1 rows.
			switch (DisclosureData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data)
			{
				case (int)VoterType.VotingEntityType.PERSON:
				case (int)VoterType.VotingEntityType.ORGANIZATION:
				case (int)VoterType.VotingEntityType.SELF_FINANCE://C1516D 02/01/2017
				case (int)VoterType.VotingEntityType.CANDIDATE:
					strName = BuildName(
										DisclosureData.sqlcontributionrefund.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.Suffix.Text.Trim());
					break;

				case (int)VoterType.VotingEntityType.SPOUSE:
				case (int)VoterType.VotingEntityType.Committee:
				case (int)VoterType.VotingEntityType.STATELY_PAC:
				case (int)VoterType.VotingEntityType.PARTY:
				case (int)VoterType.VotingEntityType.SMALL_PAC:
					strName = DisclosureData.sqlcontributionrefund.sqlvoter.FirstName.Text.Trim();
					break;

				default:
					strName = BuildName(
										DisclosureData.sqlcontributionrefund.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontributionrefund.sqlvoter.Suffix.Text.Trim());
					break;
			}

			discline.AppendString(4, strName.Trim());//Filer_Name
			//5
			discline.AppendString(5, DisclosureData.sqlcontributionrefund.sqlvoter.sqladdressHome.Street.Text);
			//6
			discline.AppendString(6, DisclosureData.sqlcontributionrefund.sqlvoter.sqladdressHome.Street2.Text);
			//7
			discline.AppendString(7, DisclosureData.sqlcontributionrefund.sqlvoter.sqladdressHome.City.Text);
			//8
			discline.AppendString(8, DisclosureData.sqlcontributionrefund.sqlvoter.sqladdressHome.State.Text);
			//9
			displine2 = DisclosureData.sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
			displine2 = displine2.TrimEnd('-');
			discline.AppendString(9, displine2);

			//C1516D 02/01/2017
			discline.AppendDate(10, DisclosureData.sqlcontributionrefund.Date.Data);
			// Console diagnostic only; it prints the current contribution row's amount and does
			// not change the file.
			Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " CtrAmount Refund=" + DisclosureData.sqlcontribution.Amount.Data.ToString());
			//C1516D 02/01/2017
			discline.AppendDecimal(11, DisclosureData.sqlcontributionrefund.Amount.Data);
			//C1516D 02/01/2017
			discline.AppendString(12, DisclosureData.sqlcontributionrefund.Description.Text);

			discline.AppendString(13, "");
			discline.AppendString(14, "");
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendString(17, "");
			discline.Append();

			strF102ExpOtherItemized = strF102ExpOtherItemized + discline.ToString();
		}

		/// <summary>
		/// CreateRow_F102_SchE2_CtrReturnedCheck. CreateRow_F102_SchE2_CtrReturnedCheck. CreateRow_F102_SchE2_CtrReturnedCheck.
		/// </summary>
		public void CreateRow_F102_SchE2_CtrReturnedCheck()
		{
			//F1516D 02/01/2017
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			// E-2 row for a returned contribution check, built from the current contribution;
			// column 11 holds the negated amount, so 40 becomes -40, and column 12 the memo.
			EntityType = "";
			strName = "";
			string displine2 = "";

			discline.AppendString(1, "EXPN");
			discline.AppendString(2, "E-2");
			//To get SchE2 into the SUM expense Void/Refund should be ContributionId=10 and a RefundDesc that does not
			//    reference Disavowal.
			//C1516D 02/01/2017
			discline.AppendString(3, FindContributorCode(DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data));
			switch (DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
			{
				case (int)VoterType.VotingEntityType.PERSON:
				case (int)VoterType.VotingEntityType.ORGANIZATION:
				case (int)VoterType.VotingEntityType.SELF_FINANCE:
				case (int)VoterType.VotingEntityType.CANDIDATE:
					strName = BuildName(
										DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim());
					break;

				case (int)VoterType.VotingEntityType.SPOUSE:
				case (int)VoterType.VotingEntityType.Committee:
				case (int)VoterType.VotingEntityType.STATELY_PAC:
				case (int)VoterType.VotingEntityType.PARTY:
				case (int)VoterType.VotingEntityType.SMALL_PAC:
					strName = DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim();
					break;

				default:
					strName = BuildName(
										DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim());
					break;
			}

			discline.AppendString(4, strName.Trim());//Filer_Name
			//5
			discline.AppendString(5, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
			//6
			discline.AppendString(6, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);
			//7
			discline.AppendString(7, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
			//8
			discline.AppendString(8, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
			//9
			displine2 = DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
			displine2 = displine2.TrimEnd('-');
			discline.AppendString(9, displine2);

			//C1516D 02/01/2017
			discline.AppendDate(10, DisclosureData.sqlcontribution.ContributionDate.Data);
			// Console diagnostic only; it does not change the file.
			Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " CtrAmount ReturnCheck=" + DisclosureData.sqlcontribution.Amount.Data.ToString());
			//C1516D 02/01/2017
			discline.AppendDecimal(11, decimal.Negate(DisclosureData.sqlcontribution.Amount.Data));
			discline.AppendString(12, DisclosureData.sqlcontribution.MemoText.Text);
			discline.AppendString(13, "");
			discline.AppendString(14, "");
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendString(17, "");
			discline.Append();

			strF102ExpOtherItemized = strF102ExpOtherItemized + discline.ToString();
		}

		/// <summary>
		/// CreateRow_F103_RecTally. CreateRow_F103_RecTally.
		/// </summary>
		/// <returns></returns>
		//S1496C 12/29/2016
		public string CreateRow_F103_RecTally()
		{
			// Common [Header] block, then CVR2 lines for non-zero counters (CHR before TRE in this
			// builder), then RCPT A, LOAN B and EXPN C counts from the F103 item passes.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			discline = Create_F_Common_Header(discline);//C1445A 01/05/2016

			//C1516E 02/01/2017
			if (RecTallyPCM > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "PCM", true);
				discline.AppendString(4, PadLeft(RecTallyPCM), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyFIN > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "FIN", true);
				discline.AppendString(4, PadLeft(RecTallyFIN), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyCHR > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "CHR", true);
				discline.AppendString(4, PadLeft(RecTallyCHR), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyTRE > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "TRE", true);
				discline.AppendString(4, PadLeft(RecTallyTRE), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyPRE > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "PRE", true);
				discline.AppendString(4, PadLeft(RecTallyPRE), true);
				discline.AppendNewLine();
			}

			if (RecTallyA > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "RCPT", true);
				discline.AppendString(3, "A", true);
				discline.AppendString(4, PadLeft(RecTallyA), true);
				discline.AppendNewLine();
			}

			if (RecTallyLnB > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "LOAN", true);
				discline.AppendString(3, "B", true);
				discline.AppendString(4, PadLeft(RecTallyLnB), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyEC > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "EXPN", true);
				discline.AppendString(3, "C", true);
				discline.AppendString(4, PadLeft(RecTallyEC), true);
				discline.AppendNewLine();
			}

			// Closes the header section.
			discline.AppendString(1, "[End Header]", true);
			discline.AppendNewLine();

			return discline.ToString();
		}

		/// <summary>
		/// CreateRow_F103_SchA. CreateRow_F103_SchA. CreateRow_F103_SchA.
		/// </summary>
		/// <param name="DisclosureData"></param>
		public void CreateRow_F103_SchA(TrlDesk_Card_Disclosure_Data_State DisclosureData)
		{
			// F103 schedule A row. Unlike A-1, the amount columns split by payment method: in-kind
			// rows put 0 in column 12 and the amount in column 13; other rows put the amount in 12
			// and 0 in 13.
			TrlDesk_Card_Disclosure_Line line = new TrlDesk_Card_Disclosure_Line(context);
			// SCH A: List of Itemized Receipts
			string displine1 = "";
			string displine2 = "";

			line.AppendString(1, "RCPT");
			line.AppendString(2, "A");

			string strContributor = FindContributorCode(DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data);
			//3
			line.AppendString(3, strContributor);

			//4
			switch (DisclosureData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
			{
				case (int)VoterType.VotingEntityType.PERSON:
				case (int)VoterType.VotingEntityType.SELF_FINANCE://C1516D 02/01/2017
				case (int)VoterType.VotingEntityType.CANDIDATE:
					displine1 = BuildName(
										DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim());
					break;

				case (int)VoterType.VotingEntityType.ORGANIZATION:
				case (int)VoterType.VotingEntityType.SPOUSE:
				case (int)VoterType.VotingEntityType.Committee:
				case (int)VoterType.VotingEntityType.STATELY_PAC:
				case (int)VoterType.VotingEntityType.PARTY:
				case (int)VoterType.VotingEntityType.SMALL_PAC:
					displine1 = DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim();
					break;

				default:
					displine1 = BuildName(
										DisclosureData.sqlcontribution.sqlvoter.FirstName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.MiddleName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.LastName.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Title.Text.Trim(),
										DisclosureData.sqlcontribution.sqlvoter.Suffix.Text.Trim());
					break;
			}

			line.AppendString(4, displine1.Trim());//Filer_Name

			//5
			line.AppendString(5, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);

			//6
			line.AppendString(6, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

			//7
			line.AppendString(7, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);

			//8
			line.AppendString(8, DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);

			//9
			displine2 = DisclosureData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
			displine2 = displine2.TrimEnd('-');
			line.AppendString(9, displine2);

			//10
			if (DisclosureData.sqlcontribution.PaymentMethodId.Data == 4) line.AppendString(10, "I");
			else line.AppendString(10, FindReceiptType(DisclosureData.sqlcontribution.ContributionTypeId.Data));

			//11
			line.AppendDate(11, DisclosureData.sqlcontribution.ContributionDate.Data);
			//In Kind
			if (DisclosureData.sqlcontribution.PaymentMethodId.Data == 4)
			{
				line.AppendDecimal(12, 0);
				line.AppendDecimal(13, DisclosureData.sqlcontribution.Amount.Data);
				//S1504C 01/26/2017
				line.AppendString(14, DisclosureData.sqlcontribution.NonMonetaryDescription.Text);
			}
			else
			{
				line.AppendDecimal(12, DisclosureData.sqlcontribution.Amount.Data);
				line.AppendDecimal(13, 0);
				//S1504C 01/26/2017
				line.AppendString(14, DisclosureData.sqlcontribution.MemoText.Text);
			}

			line.AppendString(15, "");
			line.AppendString(16, "");
			line.AppendString(17, "");
			line.AppendString(18, "");
			line.AppendString(19, "");
			line.AppendString(20, "");
			line.Append();

			strF102ctrItemized = strF102ctrItemized + line.ToString();
		}

		//C1504C 01/26/2017
		/// <summary>
		/// CreateRow_F104_Hdr2. CreateRow_F104_Hdr2. CreateRow_F104_Hdr2. CreateRow_F104_Hdr2. CreateRow_F104_Hdr2.
		/// </summary>
		/// <returns></returns>
		public string CreateRow_F104_Hdr2()
		{
			// F104 cover page 2: PCM with the custodian phone, a CHR record when the chairperson
			// control exists, and a PRE record for the custodian of records; there is no suppress
			// check and no FIN or TRE record.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			RecTallyPCM = 1;
			discline.AppendString(1, "CVR2");
			discline.AppendString(2, "PCM");
			discline.AppendString(3, DisclosureData.sqlcommittee.CommitteeName.Text);
			discline.AppendString(4, DisclosureData.sqlcommittee.Address1.Text);
			discline.AppendString(5, DisclosureData.sqlcommittee.Address2.Text);
			discline.AppendString(6, DisclosureData.sqlcommittee.City.Text);
			discline.AppendString(7, DisclosureData.sqlcommittee.State.Text);
			discline.AppendString(8, DisclosureData.sqlcommittee.ZipCode.Text);
			discline.AppendString(9, DisclosureData.sqlcommittee.CustodianOfRecordsPhone.Text.Trim());
			discline.AppendString(10, "");
			discline.AppendString(11, "");
			discline.AppendString(12, "");
			discline.AppendString(13, "");
			discline.AppendString(14, "");
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendNewLine();
			//C1504C 01/26/2017
			RecTallyCHR = 1;
			if (formLA.ctlChairperson != null)
			{
				RecTallyCHR = 1;
				discline.AppendString(1, "CVR2");
				discline.AppendString(2, "CHR");
				discline.AppendString(3, BuildCandidateName(formLA.ctlChairperson.Text.Trim()));
				discline.AppendString(4, formLA.ctlStreet1.Text.Trim());
				discline.AppendString(5, formLA.ctlStreet2.Text.Trim());
				discline.AppendString(6, formLA.ctlCity.Text.Trim());
				discline.AppendString(7, formLA.ctlState.Text.Trim());
				discline.AppendString(8, formLA.ctlZipCode.Text.Trim());
				discline.AppendString(9, DisclosureData.sqlcommittee.CustodianOfRecordsPhone.Text.Trim());
				discline.AppendString(10, "");
				discline.AppendString(11, "");
				discline.AppendString(12, "");
				discline.AppendString(13, "");
				discline.AppendString(14, "");
				discline.AppendString(15, "");
				discline.AppendString(16, "");
				discline.AppendNewLine();
			}

			//C1504C 01/26/2017
			RecTallyPRE = 1;
			// The PRE record is written even when the custodian name is blank, unlike in
			// CreateRow_Hdr2.
			discline.AppendString(1, "CVR2");
			discline.AppendString(2, "PRE");
			discline.AppendString(3, BuildCandidateName(DisclosureData.sqlcommittee.CustodianOfRecordsName.Text.Trim()));
			discline.AppendString(4, DisclosureData.sqlcommittee.CustodianOfRecordsAddress.Text.Trim());
			discline.AppendString(5, DisclosureData.sqlcommittee.CustodianOfRecordsAddress2.Text.Trim());
			discline.AppendString(6, DisclosureData.sqlcommittee.CustodianOfRecordsCity.Text.Trim());
			discline.AppendString(7, DisclosureData.sqlcommittee.CustodianOfRecordsState.Text.Trim());
			discline.AppendString(8, DisclosureData.sqlcommittee.CustodianOfRecordsZipCode.Text.Trim());
			discline.AppendString(9, DisclosureData.sqlcommittee.CustodianOfRecordsPhone.Text.Trim());
			discline.AppendString(10, "");
			discline.AppendString(11, "");
			discline.AppendString(12, "");
			discline.AppendString(13, "");
			discline.AppendString(14, "");
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendNewLine();

			return discline.ToString();
		}

		/// <summary>
		/// CreateRow_F104_RecTally. CreateRow_F104_RecTally. CreateRow_F104_RecTally. CreateRow_F104_RecTally.  CreateRow_F104_RecTally.
		/// </summary>
		/// <returns></returns>
		//C1504C 01/26/2017
		public string CreateRow_F104_RecTally()
		{
			// Common header, CVR2 counts, a fixed SUM F104 count of 5 matching
			// Create_F104_Summary, then counts of EXPN A, B and C rows.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			discline = Create_F_Common_Header(discline);//C1445A 01/05/2016

			if (RecTallyPCM > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "PCM", true);
				discline.AppendString(4, PadLeft(RecTallyPCM), true);
				discline.AppendNewLine();
			}

			if (RecTallyFIN > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "FIN", true);
				discline.AppendString(4, PadLeft(RecTallyFIN), true);
				discline.AppendNewLine();
			}

			if (RecTallyTRE > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "TRE", true);
				discline.AppendString(4, PadLeft(RecTallyTRE), true);
				discline.AppendNewLine();
			}

			if (RecTallyCHR > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "CHR", true);
				discline.AppendString(4, PadLeft(RecTallyCHR), true);
				discline.AppendNewLine();
			}

			if (RecTallyPRE > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "PRE", true);
				discline.AppendString(4, PadLeft(RecTallyPRE), true);
				discline.AppendNewLine();
			}

			// Fixed count; keep it equal to the number of SUM lines in Create_F104_Summary.
			discline.AppendString(1, "RecTally", true);
			discline.AppendString(2, "SUM", true);
			discline.AppendString(3, "F104", true);
			discline.AppendString(4, PadLeft(5), true);
			discline.AppendNewLine();

			if (RecTallyEA > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "EXPN", true);
				discline.AppendString(3, "A", true);
				discline.AppendString(4, PadLeft(RecTallyEA), true);
				discline.AppendNewLine();
			}

			if (RecTallyEB > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "EXPN", true);
				discline.AppendString(3, "B", true);
				discline.AppendString(4, PadLeft(RecTallyEB), true);
				discline.AppendNewLine();
			}

			//C1504C 01/26/2017
			if (RecTallyEC > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "EXPN", true);
				discline.AppendString(3, "C", true);
				discline.AppendString(4, PadLeft(RecTallyEC), true);
				discline.AppendNewLine();
			}

			discline.AppendString(1, "[End Header]", true);
			discline.AppendNewLine();

			return discline.ToString();
		}

		/// <summary>
		/// CreateRow_F104_SchE_B. CreateRow_F104_SchE_B. CreateRow_F104_SchE_B. CreateRow_F104_SchE_B. CreateRow_F104_SchE_B. 
		/// </summary>
		public void CreateRow_F104_SchE_B()
		{
			//ED-2 "Election Day - Worker Payments"
			string displine2 = "";

			// SCH E: List of Itemized Expeditures
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			//C1504C 01/26/2017
			discline.AppendString(1, "EXPN");
			// Schedule B worker row; column 3 is always IND.
			discline.AppendString(2, "B");

			//C1516A 02/01/2017
			discline.AppendString(3, "IND");

			// The branch is chosen by the class-level sqlPayee's entity code and zip, while the
			// values come from the worker's invoice payee for CAN and IND or from the worker's
			// voter record for all other codes.
			switch (sqlPayee.EntityTypeCode.Text)
			{
				case "CAN":
				case "IND"://required
					discline.AppendString(4, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.LastName.Text + "^" + DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.FirstName.Text + "^^");
					discline.AppendString(5, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.Street.Text);
					discline.AppendString(6, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.Street2.Text);

					// City and state lookup as in the other rows; column 9 gets the trimmed zip,
					// or stays empty when the zip is blank.
					if (sqlPayee.ZipCode.Text.Trim() != "")
					{
						try
						{
							displine2 = DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.ZipCode.Text.Trim();
							displine2 = displine2.TrimEnd('-');
							sqlZipCode.Read(displine2);
							discline.AppendString(7, sqlZipCode.City.Text);
							discline.AppendString(8, sqlZipCode.State.Text);
						}
						catch (Exception)
						{
							MessageBox.Show("City/State not found for ZipCode."
											 + "\nPayee Id = " + DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.PayeeId.Data.ToString());
							discline.AppendString(7, "");
							discline.AppendString(8, "");
						}
					}
					else
					{
						discline.AppendString(7, "");
						discline.AppendString(8, "");
					}

					//C1516B 02/01/2017
					discline.AppendString(9, displine2);

					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
					discline.AppendString(4, DisclosureData.sqlElectionDayWorkers.sqlvoter.LastName.Text + "^" + DisclosureData.sqlElectionDayWorkers.sqlvoter.FirstName.Text + "^^");
					discline.AppendString(5, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.Street.Text);
					discline.AppendString(6, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.Street2.Text);
					discline.AppendString(7, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.City.Text);
					discline.AppendString(8, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.State.Text);
					//C1516B 02/01/2017
					displine2 = DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
					displine2 = displine2.TrimEnd('-');
					discline.AppendString(9, displine2);
					break;

				default:
					discline.AppendString(4, DisclosureData.sqlElectionDayWorkers.sqlvoter.LastName.Text + "^" + DisclosureData.sqlElectionDayWorkers.sqlvoter.FirstName.Text + "^^");
					discline.AppendString(5, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.Street.Text);
					discline.AppendString(6, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.Street2.Text);
					discline.AppendString(7, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.City.Text);
					discline.AppendString(8, DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.State.Text);
					//C1516B 02/01/2017
					displine2 = DisclosureData.sqlElectionDayWorkers.sqlvoter.sqladdressHome.ZipCode.Text.Trim();
					displine2 = displine2.TrimEnd('-');
					discline.AppendString(9, displine2);
					break;
			}

			// Date is the invoice date; the amount is this worker's payment, not the invoice
			// total.
			discline.AppendDate(10, DisclosureData.sqlElectionDayWorkers.sqlinvoice.InvoiceDate.Data);
			discline.AppendDecimal(11, DisclosureData.sqlElectionDayWorkers.Amount.Data);
			discline.AppendString(12, ExtCore_String.Truncate(context, DisclosureData.sqlElectionDayWorkers.sqlinvoice.Description.Text, 90));
			//13
			discline.AppendString(13, "");
			//14
			switch (sqlPayee.EntityTypeCode.Text)
			{
				// Column 14 gets the worker's SSNumber for CAN, IND and organization codes;
				// organization codes also put sqlPayee's company name in column 15; other codes
				// leave both blank.
				case "CAN":
				case "IND"://required
					discline.AppendString(14, DisclosureData.sqlElectionDayWorkers.sqlvoter.SSNumber.Text);
					discline.AppendString(15, "");
					break;

				case "ORG":
				case "PTY":
				case "PAC":
				case "CCM":
				case "COM":
					discline.AppendString(14, DisclosureData.sqlElectionDayWorkers.sqlvoter.SSNumber.Text);
					discline.AppendString(15, sqlPayee.CompanyName.Text);
					break;

				default:
					discline.AppendString(14, "");
					discline.AppendString(15, "");
					break;
			}

			//16
			discline.AppendString(16, "");
			discline.AppendString(17, "");
			/* ED2 T	B	<Payee Type>	<Last Name or Business Name> ^<First Name> ^<Middle Name or Prefix>
			 * ^<Suffix>	<Street 1>	<Street 2>	<City>	<State>	<Zip Code>	<Date>	<Amount>
			 * <Worker Category>	<Worker Category Desc>	<Corresponds to ED-3 A7, P11, or P13>	<Beg Balance of Worker Payments>
			 */

			discline.Append();

			strF102ExpItemized = strF102ExpItemized + discline.ToString();
		}

		/// <summary>
		/// CreateRow_F104_SchE_C_AfterWorkers. CreateRow_F104_SchE_C_AfterWorkers. CreateRow_F104_SchE_C_AfterWorkers. CreateRow_F104_SchE_C_AfterWorkers. 
		/// </summary>
		public void CreateRow_F104_SchE_C_AfterWorkers()
		{
			//C1516F 02/01/2017
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			// SCH E: List of Itemized Expeditures
			// ED-2 "Election Day - Worker Payments - Other Costs"
			string displine2 = "";

			// Schedule C row for the unpaid part of a worker invoice, filed as ORG under the
			// invoice payee's company name and address, with decInvWkrAmountLeft as the amount.
			discline.AppendString(1, "EXPN");
			discline.AppendString(2, "C");
			discline.AppendString(3, "ORG");
			discline.AppendString(4, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.CompanyName.Text);

			discline.AppendString(5, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.Street.Text);
			//6
			discline.AppendString(6, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.Street2.Text);
			//7
			discline.AppendString(7, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.City.Text);
			//8
			discline.AppendString(8, DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.State.Text);
			//9
			displine2 = DisclosureData.sqlElectionDayWorkers.sqlinvoice.sqlpayee.ZipCode.Text.Trim();
			displine2 = displine2.TrimEnd('-');
			discline.AppendString(9, displine2);
			discline.AppendDate(10, DisclosureData.sqlElectionDayWorkers.sqlinvoice.InvoiceDate.Data);
			discline.AppendDecimal(11, decInvWkrAmountLeft);
			discline.AppendString(12, ExtCore_String.Truncate(context, DisclosureData.sqlElectionDayWorkers.sqlinvoice.Description.Text, 90));
			discline.AppendString(13, "");
			discline.AppendString(14, "");
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendString(17, "");
			discline.Append();
			strF102ExpItemized = strF102ExpItemized + discline.ToString();
		}
		#endregion CREATING COVERSHEET

		/// <summary>
		/// CreateRow_Hdr_F102. CreateRow_Hdr_F102. CreateRow_Hdr_F102. CreateRow_Hdr_F102. CreateRow_Hdr_F102. 
		/// </summary>
		/// <returns></returns>
		//C1517B 02/01/2017
		public string CreateRow_Hdr_F102()
		{
			// Column-numbered CVR for F102, 40 columns. Compared with the shared header builder:
			// dates only for F101, F102 and F202, the primary code always in column 16 with 17
			// blank, final-report flags 22 to 24 when their controls exist, and a wider office
			// mapping.
			string strElecOfficeCode = "";
			string strElecOfficeName = "";
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			// HDR record, same content as the shared builder.
			discline.AppendString(1, "HDR", true);
			discline.AppendString(2, "PDP", true);
			discline.AppendString(3, "LA", true);
			discline.AppendString(4, "1.00", true);
			discline.AppendString(5, "Trail Blazer");
			discline.AppendString(6, context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0, true);
			//C1544A 11/22/2016
			discline.AppendString(7, "^", true);//C1557C 11/22/2016
			discline.AppendNewLine();
			discline.AppendString(1, "CVR");
			discline.AppendString(2, FormTypeName);
			discline.AppendString(3, DisclosureData.sqlcommittee.CandidateFECNumber.Text);
			strCandidateName = BuildCandidateName(DisclosureData.sqlcommittee.CandidateName.Text);

			// Same mapping of codes A-B, C-F and others to CAN, PAC and PCM as the shared header.
			switch (DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text)
			{
				case "A":
				case "B":
					discline.AppendString(4, "CAN");
					discline.AppendString(5, strCandidateName);
					break;

				case "C"://S1514C 01/27/2017
				case "D"://S1514C 01/27/2017
				case "E"://S1514C 01/27/2017
				case "F"://S1514C 01/27/2017
					discline.AppendString(4, "PAC");
					discline.AppendString(5, DisclosureData.sqlcommittee.CommitteeName.Text.Trim());
					break;

				default:
					MessageBox.Show("Committee not set up correctly");
					discline.AppendString(4, "PCM");
					discline.AppendString(5, DisclosureData.sqlcommittee.CommitteeName.Text.Trim());
					break;
			}

			if (formLA.ctlAmendment.Checked) discline.AppendBool(6, true);
			else discline.AppendBool(6, false);

			discline.AppendDate(7, DateTime.Now);
			discline.AppendString(8, Rpt_Type);
			// Candidate committees report the candidate's home address from the voter table;
			// others report the committee address.
			if (DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text == "A" || DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text == "B")
			{
				//C1516E 02/01/2017
				sqlVoter.JoinOuter_HomeAddress_IfNormalized();
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.Street);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.Street2);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.City);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.State);
				sqlVoter.SelectColumn(sqlVoter.sqladdressHome.ZipCode);
				//C1516E 02/01/2017
				sqlVoter.SqlRead(DisclosureData.sqlcommittee.CandidateContactId.Data);

				discline.AppendString(9, sqlVoter.sqladdressHome.Street.Text);
				discline.AppendString(10, sqlVoter.sqladdressHome.Street2.Text);
				discline.AppendString(11, sqlVoter.sqladdressHome.City.Text);
				discline.AppendString(12, sqlVoter.sqladdressHome.State.Text);
				discline.AppendString(13, sqlVoter.sqladdressHome.ZipCode.Text);
			}
			else
			{
				discline.AppendString(9, DisclosureData.sqlcommittee.Address1.Text);
				discline.AppendString(10, DisclosureData.sqlcommittee.Address2.Text);
				discline.AppendString(11, DisclosureData.sqlcommittee.City.Text);
				discline.AppendString(12, DisclosureData.sqlcommittee.State.Text);
				discline.AppendString(13, DisclosureData.sqlcommittee.ZipCode.Text);
			}

			//C1516E 02/01/2017
			if (FormTypeName.Equals("F101") || FormTypeName.Equals("F102") || FormTypeName.Equals("F202"))
			{
				//C1516E 02/01/2017
				discline.AppendDate(14, formDate.XctlBeginTime.Value);
				discline.AppendDate(15, formDate.XctlEndTime.Value);
			}
			else
			{
				discline.AppendString(14, "");
				discline.AppendString(15, "");
			}

			//S1511C 01/27/2017
			discline.AppendString(16, formLA.ctlPrimaryElection.GetCode());

			discline.AppendString(17, "", true);

			//C1511C 01/27/2017
			discline.AppendString(18, "");
			discline.AppendString(19, "");
			discline.AppendString(20, "");
			discline.AppendString(21, "");
			/*
			 * 22	17	<Designation of Committee
			 * Final Report Withdrawal/Voluntary Termination Y
			 * Boolean V
			 * 1
			 */
			if (formLA.ctlFinalReport_Withdrawn != null)
				discline.AppendBool(22, formLA.ctlFinalReport_Withdrawn.Checked);
			else
				discline.AppendString(22, "");

			/*
			 * 23	17	<Designation of Committee
			 *	Unopposed Y
			 * Boolean V
			 * 1
			 */
			if (formLA.ctlFinalReport_Unopposed != null)
				discline.AppendBool(23, formLA.ctlFinalReport_Unopposed.Checked);
			else
				discline.AppendString(23, "");

			/*
			 * 24	17	<Designation of Committee
			 * Final Report Transfer of Funds Y
			 * Boolean V
			 * 1
			 */
			if (formLA.ctlFinalReport_After != null)
				discline.AppendBool(24, formLA.ctlFinalReport_After.Checked);
			else
				discline.AppendString(24, "");

			//25
			discline.AppendString(25, FindOfficeSought());

			// Adds the police chief id, which uses city and county together, and the council and
			// president ids to the county group.
			switch (DisclosureData.sqlcommittee.OfficeSought.Data)
			{
				case 46341://City, Police Chief
					strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCity.Text + " " + DisclosureData.sqlcommittee.JurisdictionCounty.Text;
					break;

				case 10521://Mayor
				case 10525://City Council
				case 42327://Judge[City or Court]
					strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCity.Text;
					break;

				case 10519://US Representative
					strElecOfficeCode = DisclosureData.sqlcommittee.JurisdictionCD.Text;
					break;

				case 10522:
				case 47979:
				case 45612:// Parish Council
				case 49159: //Parish President


				case 51168://District Attorney
				case 100001://Clerk of Court
				case 100002://Asessor
				case 10528://Board of Education
					strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCounty.Text;
					break;

				case 11467:
				case 11468:
				case 11469:
				case 11470:
				case 11471:
				case 11472:
				case 11473:
					break;

				case 10527://Library Board
					strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCounty.Text;
					break;

				case 10529://Park Board
					strElecOfficeName = DisclosureData.sqlcommittee.JurisdictionCounty.Text;
					break;

				case 10530://Att/General
				case 44114://Commissioner of Agriculture
				case 10532://Sec - Auditor
				case 10533://Sec - Treasurer
				case 10531://Secretary of State
				case 10520://Gov
				case 10526://US President
				case 10536://Sup Ct Justice

				case 10518://US Senator
					break;

				case 10524://State Rep
				case 10523://State Senator
					strElecOfficeCode = DisclosureData.sqlcommittee.JurisdictionLocalDistrict.Text;
					break;

				default:
					MessageBox.Show("Jurisdiction Name or Code Not set");
					break;
			}

			discline.AppendString(26, strElecOfficeName);
			discline.AppendString(27, strElecOfficeCode);
			//28
			discline.AppendString(28, "");
			//29
			discline.AppendString(29, "");
			//30
			discline.AppendString(30, "");
			//31
			discline.AppendString(31, "");
			//32
			discline.AppendString(32, "");
			//33
			discline.AppendDate(33, DateTime.Now);

			// Columns 34 and 35: the chairperson from the dialog when present and not blank,
			// otherwise the candidate name and committee phone.
			switch (DisclosureData.sqlcommitteetype.CommitteeTypeCode.Text)
			{
				case "A"://Candidate's Committee - Statewide Office
				case "B"://Candidate's Committee - District-Legislative Office
				case "C"://S1510C 01/27/2017
				case "D"://S1510C 01/27/2017
				case "E"://S1510C 01/27/2017
				case "F"://S1510C 01/27/2017
					if (formLA.ctlChairperson != null)
					{
						if (formLA.ctlChairperson.Text.Trim() != "")
						{
							discline.AppendString(34, formLA.ctlChairperson.Text.Trim());
							discline.AppendString(35, formLA.ctlChairpersonPhone.Text.Trim());
						}
						else
						{
							discline.AppendString(34, DisclosureData.sqlcommittee.CandidateName.Text);
							discline.AppendString(35, DisclosureData.sqlcommittee.Phone.Text);
						}
					}
					else
					{
						discline.AppendString(34, DisclosureData.sqlcommittee.CandidateName.Text);
						discline.AppendString(35, DisclosureData.sqlcommittee.Phone.Text);
					}
					break;

				default:
					MessageBox.Show("Committee not set up correctly");
					if (formLA.ctlChairperson != null)
					{
						if (formLA.ctlChairperson.Text.Trim() != "")
						{
							discline.AppendString(34, formLA.ctlChairperson.Text.Trim());
							discline.AppendString(35, formLA.ctlChairpersonPhone.Text.Trim());
						}
						else
						{
							discline.AppendString(34, DisclosureData.sqlcommittee.CandidateName.Text);
							discline.AppendString(35, DisclosureData.sqlcommittee.Phone.Text);
						}
					}
					else
					{
						discline.AppendString(34, DisclosureData.sqlcommittee.CandidateName.Text);
						discline.AppendString(35, DisclosureData.sqlcommittee.Phone.Text);
					}
					break;
			}

			// Treasurer name and phone are always written on F102.
			discline.AppendString(36, DisclosureData.sqlcommittee.TreasurerName.Text);
			discline.AppendString(37, DisclosureData.sqlcommittee.TreasurerPhone.Text);

			//C1516E 02/01/2017
			discline.AppendString(38, "");
			discline.AppendString(39, "");
			discline.AppendString(40, "");

			discline.AppendNewLine();

			return discline.ToString();
		}

		/// <summary>
		/// CreateRow_Hdr2. CreateRow_Hdr2. CreateRow_Hdr2. CreateRow_Hdr2. CreateRow_Hdr2. CreateRow_Hdr2.
		/// </summary>
		/// <returns></returns>
		public string CreateRow_Hdr2()
		{
			// Returns an empty string when the suppress box is checked; then no counters are
			// raised here and the RecTally block lists no CVR2 types.
			if (formLA.ctlSupressCoverPage2 != null)
			{
				if (formLA.ctlSupressCoverPage2.Checked) return "";
			}

			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			// Each CVR2 record sets its counter as it is written, which is why the RecTally block
			// must be built after this method.
			RecTallyPCM = 1;
			discline.AppendString(1, "CVR2");
			discline.AppendString(2, "PCM");
			discline.AppendString(3, DisclosureData.sqlcommittee.CommitteeName.Text);
			discline.AppendString(4, DisclosureData.sqlcommittee.Address1.Text);
			discline.AppendString(5, DisclosureData.sqlcommittee.Address2.Text);
			discline.AppendString(6, DisclosureData.sqlcommittee.City.Text);
			discline.AppendString(7, DisclosureData.sqlcommittee.State.Text);
			discline.AppendString(8, DisclosureData.sqlcommittee.ZipCode.Text);
			discline.AppendString(9, DisclosureData.sqlcommittee.Phone.Text.Trim());
			discline.AppendString(10, "");
			discline.AppendString(11, "");
			discline.AppendString(12, "");
			discline.AppendString(13, "");
			discline.AppendString(14, "");
			discline.AppendString(15, "");
			discline.AppendString(16, "");
			discline.AppendNewLine();//C1437C 12/17/2015 FINANCIAL INSTITUTIONS(Committee Bank Accounts)

			// One FIN record per active account, with city and state from the bank zip lookup;
			// column 8 keeps the trimmed zip as stored, hyphen included.
			if (DisclosureData.sqlaccount != null)
			{
				string displine2;

				for (int intId = 0; intId < DisclosureData.sqlaccount.dtable.Rows.Count; intId++)
				{
					DisclosureData.sqlaccount.GetData(intId);
					if (DisclosureData.sqlaccount.Inactive.Data == true) continue;
					RecTallyFIN++;//S1437C 12/17/2016
					discline.AppendString(1, "CVR2");
					discline.AppendString(2, "FIN");
					discline.AppendString(3, DisclosureData.sqlaccount.BankName.Text.Trim());
					discline.AppendString(4, DisclosureData.sqlaccount.BankStreet.Text.Trim());
					discline.AppendString(5, "");

					if (DisclosureData.sqlaccount.BankZipCode.Text.Trim() != "")
					{
						try
						{
							displine2 = DisclosureData.sqlaccount.BankZipCode.Text.Trim();
							displine2 = displine2.TrimEnd('-');
							sqlZipCode.Read(displine2);
							discline.AppendString(6, sqlZipCode.City.Text);
							discline.AppendString(7, sqlZipCode.State.Text);
						}
						catch (Exception)
						{
							MessageBox.Show("City/State not found for ZipCode."
											 + "\nAccount Id = " + DisclosureData.sqlaccount.AccountId.Data.ToString());
							discline.AppendString(6, "");
							discline.AppendString(7, "");
						}
					}
					else
					{
						discline.AppendString(6, "");
						discline.AppendString(7, "");
					}

					discline.AppendString(8, DisclosureData.sqlaccount.BankZipCode.Text.Trim());
					discline.AppendString(9, DisclosureData.sqlaccount.PhoneNumber.Text.Trim());
					discline.AppendString(10, "");
					discline.AppendString(11, "");
					discline.AppendString(12, "");
					discline.AppendString(13, "");
					discline.AppendString(14, "");
					discline.AppendString(15, "");
					discline.AppendString(16, "");
					discline.AppendNewLine();
				}
			}

			// Treasurer record only when a treasurer name is present.
			if (DisclosureData.sqlcommittee.TreasurerName.Text.Trim() != "")
			{
				RecTallyTRE = 1;
				discline.AppendString(1, "CVR2");
				discline.AppendString(2, "TRE");
				discline.AppendString(3, BuildCandidateName(DisclosureData.sqlcommittee.TreasurerName.Text.Trim()));
				discline.AppendString(4, DisclosureData.sqlcommittee.TreasurerAddress.Text.Trim());
				discline.AppendString(5, DisclosureData.sqlcommittee.TreasurerAddress2.Text.Trim());
				discline.AppendString(6, DisclosureData.sqlcommittee.TreasurerCity.Text.Trim());
				discline.AppendString(7, DisclosureData.sqlcommittee.TreasurerState.Text.Trim());
				discline.AppendString(8, DisclosureData.sqlcommittee.TreasurerZipCode.Text.Trim());
				discline.AppendString(9, DisclosureData.sqlcommittee.TreasurerPhone.Text.Trim());
				discline.AppendString(10, "");
				discline.AppendString(11, "");
				discline.AppendString(12, "");
				discline.AppendString(13, "");
				discline.AppendString(14, "");
				discline.AppendString(15, "");
				discline.AppendString(16, "");
				discline.AppendNewLine();
			}

			// CHAIRPERSON
			if (formLA.ctlChairperson != null)
			{
				// CHR record whenever the chairperson control exists, even if its text is blank.
				RecTallyCHR = 1;
				discline.AppendString(1, "CVR2");
				discline.AppendString(2, "CHR");
				discline.AppendString(3, BuildCandidateName(formLA.ctlChairperson.Text.Trim()));
				discline.AppendString(4, formLA.ctlStreet1.Text.Trim());
				discline.AppendString(5, formLA.ctlStreet2.Text.Trim());
				discline.AppendString(6, formLA.ctlCity.Text.Trim());
				discline.AppendString(7, formLA.ctlState.Text.Trim());
				discline.AppendString(8, formLA.ctlZipCode.Text.Trim());
				discline.AppendString(9, formLA.ctlChairpersonPhone.Text.Trim());
				discline.AppendString(10, "");
				discline.AppendString(11, "");
				discline.AppendString(12, "");
				discline.AppendString(13, "");
				discline.AppendString(14, "");
				discline.AppendString(15, "");
				discline.AppendString(16, "");
				discline.AppendNewLine();
			}

			// CUSTODIAN OF RECORDS
			// S1434C 12/15/2015
			if (DisclosureData.sqlcommittee.CustodianOfRecordsName.Text.Trim() != "")
			{
				// PRE record only when a custodian name is present.
				RecTallyPRE = 1;
				discline.AppendString(1, "CVR2");
				discline.AppendString(2, "PRE");
				discline.AppendString(3, BuildCandidateName(DisclosureData.sqlcommittee.CustodianOfRecordsName.Text.Trim()));
				discline.AppendString(4, DisclosureData.sqlcommittee.CustodianOfRecordsAddress.Text.Trim());
				discline.AppendString(5, DisclosureData.sqlcommittee.CustodianOfRecordsAddress2.Text.Trim());
				discline.AppendString(6, DisclosureData.sqlcommittee.CustodianOfRecordsCity.Text.Trim());
				discline.AppendString(7, DisclosureData.sqlcommittee.CustodianOfRecordsState.Text.Trim());
				discline.AppendString(8, DisclosureData.sqlcommittee.CustodianOfRecordsZipCode.Text.Trim());
				discline.AppendString(9, DisclosureData.sqlcommittee.CustodianOfRecordsPhone.Text.Trim());
				discline.AppendString(10, "");
				discline.AppendString(11, "");
				discline.AppendString(12, "");
				discline.AppendString(13, "");
				discline.AppendString(14, "");
				discline.AppendString(15, "");
				discline.AppendString(16, "");

				discline.AppendNewLine();
			}

			return discline.ToString();
		}

		/// <summary>
		/// CreateSummaryRow_Hdr_F102. CreateSummaryRow_Hdr_F102. CreateSummaryRow_Hdr_F102. CreateSummaryRow_Hdr_F102. 
		/// CreateSummaryRow_Hdr_F102. CreateSummaryRow_Hdr_F102. CreateSummaryRow_Hdr_F102. CreateSummaryRow_Hdr_F102. 
		/// CreateSummaryRow_Hdr_F102.
		/// summary
		/// 1 A 1 6 Total Contributions(other than loans) 
		/// 2 A 2 6 Total Contributions(other than loans) 
		/// 3 F102 1 A C5 plus lines 1 and 2 above (A 1 and A 2) 
		/// 4 F102 2 Enter amount from Col D, line 32 
		/// 5 F102 3 A 7 A 8 minus lines 3 and 4 above 
		/// 6 F102 4 lines 3 and 4 added together 
		/// 7 F102 5 A5 minus C13 minus E19B 
		/// 8 F102 6 A 6 
		/// 9 F102 7 Enter amount from Col D, line 9 
		/// 10 F102 8 lines 5, 6 and 7 added together 
		/// 11 F102 9 E 6 (Col D only)
		/// 12 F102 10 E 19B 
		/// 13 F102 11 C 11 
		/// 14 F102 12 Enter amount from Col D, line 22 
		/// 15 F102 13 sum lines 9 through 12 inclusive 
		/// 16 F102 14 Enter amount from C 2, line 17E 
		/// 17 F102 15 lines 3 and 8 combined 
		/// 18 F102 16 lines 9 through 12 combined 
		/// 19 F102 17 Enter amount from Col D, line 32 
		/// 20 F102 18 line 14 plus line 17 minus line 18 
		/// 21 F102 19 enter amount from C 4, line 33 
		/// 22 F102 20 enter amount from C 5, line 33 
		/// 23 F102 21 amount from C 6, line 5 
		/// 24 F102 22 amount from C 6, line 4 
		/// 25 F102 23 amount from A 9, line 18 
		/// 26 F102 24 amount from A 10, line 18 
		/// 27 F102 25
		/// </summary>
		/// <returns></returns>
		//C1504C 01/26/2017
		public string CreateSummaryRow_Hdr_F102()
		{
			//C1504C 01/26/2017
			decCtrOtherComm = 0;
			// Resets the summary totals, then runs the item passes, which append rows and add to
			// these totals. The SUM lines below read the totals, so the passes must finish first;
			// RecTally counters and buffers are not reset here.
			decCtrNonMonComm = 0;
			decCtrOther = 0;
			decCtrNonMon = 0;
			decRcptParaphernalia = 0;
			decRcptOther = 0;
			decLn = 0;
			decExp = 0;
			decExpOther = 0;
			decLnPymt = 0;
			decCtrNonMon = 0;
			decInvestmentsStart = 0;//C1445A 01/05/2016 
			decInvestments = 0;
			//C1504C 01/26/2017
			decFundsCan = 0;
			decCtrComm = 0;
			decRcptParaphernaliaTotal = 0;
			decRcptTicketSale = 0;

			// Pass order: contributions, expenditure refunds, receipts, loans, expenditures,
			// contribution refunds, investments; A-3 rows therefore list expenditure refunds
			// before receipts and returned expenditure checks.
			Create_F102_Contributions();
			Create_F102_ExpenditureRefunds();
			Create_F102_Receipts();
			Create_F102_Loans();
			Create_F102_Expenditures();
			Create_F102_Ctr_Refunds();
			Create_F102_Investments();

			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "A-1");
			discline.AppendString(3, "6");
			discline.AppendDecimal(4, decCtrOtherComm, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "A-2");
			discline.AppendString(3, "6");
			discline.AppendDecimal(4, decCtrNonMonComm, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "1");
			discline.AppendDecimal(4, decCtrOther, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "2");
			discline.AppendDecimal(4, decCtrNonMon, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "3");
			discline.AppendDecimal(4, decRcptParaphernalia, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "4");
			discline.AppendDecimal(4, decCtrOther + decCtrNonMon + decRcptParaphernalia, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "5");
			discline.AppendDecimal(4, decRcptOther, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "6");
			discline.AppendDecimal(4, decLn, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "7");
			discline.AppendDecimal(4, 0, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "8");
			discline.AppendDecimal(4, decCtrOther + decCtrNonMon + decRcptParaphernalia + decRcptOther + decLn, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "9");
			discline.AppendDecimal(4, decExp, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "10");
			discline.AppendDecimal(4, decExpOther, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "11");
			discline.AppendDecimal(4, decLnPymt, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "12");
			discline.AppendDecimal(4, 0, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "13");
			discline.AppendDecimal(4, decExp + decExpOther + decLnPymt, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "14");
			discline.AppendDecimal(4, formLA.ctlBeginningCash.Data, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "15");
			discline.AppendDecimal(4, decCtrOther + decCtrNonMon + decRcptParaphernalia + decRcptOther + decLn, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "16");
			discline.AppendDecimal(4, decExp + decExpOther + decLnPymt, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "17");
			discline.AppendDecimal(4, decCtrNonMon, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "18");
			discline.AppendDecimal(4, formLA.ctlBeginningCash.Data + decCtrOther + decCtrNonMon + decRcptParaphernalia + decRcptOther
				+ decLn - (decExp + decExpOther + decLnPymt) - decCtrNonMon, true);
			discline.AppendNewLine();

			TrlDesk_Compact_Report_DollarAmount autoform = new TrlDesk_Compact_Report_DollarAmount(context, frmParent1, "Investments Start", decInvestmentsStart);
			autoform.LaunchAsModalDialog();

			try
			{
				discline.AppendString(1, "SUM");
				discline.AppendString(2, "F102");
				discline.AppendString(3, "19");
				discline.AppendDecimal(4, autoform.ctlDollarAmount.Data, true);
				discline.AppendNewLine();
			}
			finally
			{
				autoform.FreeResources();
			}

			autoform = new TrlDesk_Compact_Report_DollarAmount(context, frmParent1, "Investments End", decInvestments);
			autoform.LaunchAsModalDialog();

			try
			{
				discline.AppendString(1, "SUM");
				discline.AppendString(2, "F102");
				discline.AppendString(3, "20");
				discline.AppendDecimal(4, autoform.ctlDollarAmount.Data, true);
				discline.AppendNewLine();
			}
			finally
			{
				autoform.FreeResources();
			}

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "21");
			discline.AppendDecimal(4, decFundsCan, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "22");
			discline.AppendDecimal(4, decCtrComm, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "23");
			discline.AppendDecimal(4, decRcptTicketSale, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "24");
			discline.AppendDecimal(4, decRcptParaphernaliaTotal, true);
			discline.AppendNewLine();

			discline.AppendString(1, "SUM");
			discline.AppendString(2, "F102");
			discline.AppendString(3, "25");
			discline.AppendDecimal(4, 0, true);
			discline.AppendNewLine();

			return discline.ToString();
		}

		/// <summary>
		/// CreateSummaryRow_Hdr_RecTally_F102. CreateSummaryRow_Hdr_RecTally_F102. CreateSummaryRow_Hdr_RecTally_F102.
		/// CreateSummaryRow_Hdr_RecTally_F102. CreateSummaryRow_Hdr_RecTally_F102. CreateSummaryRow_Hdr_RecTally_F102. 
		/// </summary>
		/// <returns></returns>
		//C1504C 01/26/2017
		public string CreateSummaryRow_Hdr_RecTally_F102()
		{
			// Common header, CVR2 counts, fixed counts of one SUM A-1, one SUM A-2 and 25 SUM F102
			// lines matching CreateSummaryRow_Hdr_F102, then the item counts. Built after the
			// summary so every counter is final.
			TrlDesk_Card_Disclosure_Line discline = new TrlDesk_Card_Disclosure_Line(context);
			discline = Create_F_Common_Header(discline);//C1445A 01/05/2016

			//C1516E 02/01/2017
			if (RecTallyPCM > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "PCM", true);
				discline.AppendString(4, PadLeft(RecTallyPCM), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyFIN > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "FIN", true);
				discline.AppendString(4, PadLeft(RecTallyFIN), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyTRE > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "TRE", true);
				discline.AppendString(4, PadLeft(RecTallyTRE), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyCHR > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "CHR", true);
				discline.AppendString(4, PadLeft(RecTallyCHR), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyPRE > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "CVR2", true);
				discline.AppendString(3, "PRE", true);
				discline.AppendString(4, PadLeft(RecTallyPRE), true);
				discline.AppendNewLine();
			}

			// Fixed counts; keep them equal to the SUM lines actually written.
			discline.AppendString(1, "RecTally", true);
			discline.AppendString(2, "SUM", true);
			discline.AppendString(3, "A-1", true);
			discline.AppendString(4, "00001", true);
			discline.AppendNewLine();

			discline.AppendString(1, "RecTally", true);
			discline.AppendString(2, "SUM", true);
			discline.AppendString(3, "A-2", true);
			discline.AppendString(4, "00001", true);
			discline.AppendNewLine();

			discline.AppendString(1, "RecTally", true);
			discline.AppendString(2, "SUM", true);
			discline.AppendString(3, "F102", true);
			discline.AppendString(4, "00025", true);
			discline.AppendNewLine();

			//C1516E 02/01/2017
			if (RecTallyA1 > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "RCPT", true);
				discline.AppendString(3, "A-1", true);
				discline.AppendString(4, PadLeft(RecTallyA1), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyA2 > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "RCPT", true);
				discline.AppendString(3, "A-2", true);
				discline.AppendString(4, PadLeft(RecTallyA2), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyA3 > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "RCPT", true);
				discline.AppendString(3, "A-3", true);
				discline.AppendString(4, PadLeft(RecTallyA3), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyLnB > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "LOAN", true);
				discline.AppendString(3, "B", true);
				discline.AppendString(4, PadLeft(RecTallyLnB), true);
				discline.AppendNewLine();
			}

			//C1504C 01/26/2017
			//C1516E 02/01/2017
			if (RecTallyC > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "DEBT", true);
				discline.AppendString(3, "C", true);
				discline.AppendString(4, PadLeft(RecTallyC), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyE1 > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "EXPN", true);
				discline.AppendString(3, "E-1", true);
				discline.AppendString(4, PadLeft(RecTallyE1), true);
				discline.AppendNewLine();
			}

			//C1516E 02/01/2017
			if (RecTallyE2 > 0)
			{
				discline.AppendString(1, "RecTally", true);
				discline.AppendString(2, "EXPN", true);
				discline.AppendString(3, "E-2", true);
				discline.AppendString(4, PadLeft(RecTallyE2), true);
				discline.AppendNewLine();
			}

			discline.AppendString(1, "[End Header]", true);
			discline.AppendNewLine();

			return discline.ToString();
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindAggregateAmount. FindAggregateAmount. FindAggregateAmount. FindAggregateAmount. FindAggregateAmount. 
		/// </summary>
		public void FindAggregateAmount()
		{
			// Rows whose CommitteeId is not 1 are ignored: the total and LastVoterId stay as they
			// were.
			if (!(DisclosureData.sqlcontribution.CommitteeId.Data == 1)) return;
			// The same contact as the previous row adds to the total; a new contact restarts it at
			// this amount and zeroes the in-kind total. Example: 100 and 50 from contact 7, then
			// 30 from contact 9, give 100, 150, 30. Totals only build across consecutive rows, so
			// a contact's rows must be adjacent.
			if (LastVoterId == DisclosureData.sqlcontribution.ContactId.Data)
				aggregateCtr += DisclosureData.sqlcontribution.Amount.Data;
			else
			{
				aggregateCtr = DisclosureData.sqlcontribution.Amount.Data;
				aggregateCtrInKind = 0;
			}

			LastVoterId = DisclosureData.sqlcontribution.ContactId.Data;
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindAggregateExpRCAmount. FindAggregateExpRCAmount. FindAggregateExpRCAmount. FindAggregateExpRCAmount. FindAggregateExpRCAmount. FindAggregateExpRCAmount. 
		/// </summary>
		public void FindAggregateExpRCAmount()
		{
			// Per-payee running total: it adds when PayeeId repeats the previous id and otherwise
			// restarts at this amount; there is no committee filter.
			if (LastVoterId == DisclosureData.sqlexpenditure.PayeeId.Data)
				aggregateExpRC += DisclosureData.sqlexpenditure.Amount.Data;
			else
				aggregateExpRC = DisclosureData.sqlexpenditure.Amount.Data;
			LastVoterId = DisclosureData.sqlexpenditure.PayeeId.Data;
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindAggregateExpRefAmount. FindAggregateExpRefAmount. FindAggregateExpRefAmount. FindAggregateExpRefAmount. FindAggregateExpRefAmount. FindAggregateExpRefAmount. 
		/// </summary>
		public void FindAggregateExpRefAmount()
		{
			// Same rule keyed on the refund's PayeeId.
			if (LastVoterId == DisclosureData.sqlexpenditurerefund.PayeeId.Data)
				aggregateExpRefund += DisclosureData.sqlexpenditurerefund.Amount.Data;
			else
				aggregateExpRefund = DisclosureData.sqlexpenditurerefund.Amount.Data;
			LastVoterId = DisclosureData.sqlexpenditurerefund.PayeeId.Data;
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindAggregateInKindAmount. FindAggregateInKindAmount. FindAggregateInKindAmount. FindAggregateInKindAmount. FindAggregateInKindAmount. FindAggregateInKindAmount. 
		/// </summary>
		public void FindAggregateInKindAmount()
		{
			// In-kind counterpart of FindAggregateAmount, without the CommitteeId filter; a new
			// contact restarts the in-kind total and zeroes aggregateCtr.
			if (LastVoterId == DisclosureData.sqlcontribution.ContactId.Data)
				aggregateCtrInKind += DisclosureData.sqlcontribution.Amount.Data;
			else
			{
				aggregateCtrInKind = DisclosureData.sqlcontribution.Amount.Data;
				aggregateCtr = 0;
			}

			LastVoterId = DisclosureData.sqlcontribution.ContactId.Data;
		}

		//C1516F 02/01/2017
		/// <summary>
		/// FindAggregateReceiptAmount. FindAggregateReceiptAmount. FindAggregateReceiptAmount. FindAggregateReceiptAmount. FindAggregateReceiptAmount. 
		/// </summary>
		public void FindAggregateReceiptAmount()
		{
			// Same rule keyed on the receipt's PayerId.
			if (LastVoterId == DisclosureData.sqlreceipt.PayerId.Data)
				aggregateRcpt += DisclosureData.sqlreceipt.Amount.Data;
			else
				aggregateRcpt = DisclosureData.sqlreceipt.Amount.Data;
			LastVoterId = DisclosureData.sqlreceipt.PayerId.Data;
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindBalance. FindBalance. 
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		public decimal FindBalance(int intId)
		{
			//C1504C 01/26/2017
			decBankBalance = 0;
			// Sets the shared transaction filter to this account, CL011380 equal to 0 and CL011372
			// on or before 23:59:00 of the period end date, then returns the sum of CL011373 minus
			// the sum of CL011376 under that filter. The filter stays on sqlTransaction
			// afterwards.
			sqlTransaction.strWhere = "CL011369 = " + intId.ToString() +
						" AND CL011380 = 0 AND CL011372 <= " + sqlTransaction.WrapDate(formDate.XctlEndTime.Value.ToString("MM/dd/yyyy") + " 23:59:00");
			decBankBalance = sqlTransaction.GetSumDecimal("CL011373") - sqlTransaction.GetSumDecimal("CL011376");
			return decBankBalance;
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindBeginningBalance. FindBeginningBalance. FindBeginningBalance. FindBeginningBalance. FindBeginningBalance. FindBeginningBalance. 
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		public decimal FindBeginningBalance(int intId)
		{
			//C1504C 01/26/2017
			decBankBalance = 0;
			sqlTransaction.strWhere = "";
			// Same query cut off at 23:59:00 on the period begin date, so transactions dated on
			// the begin day itself are included in the starting balance.
			sqlTransaction.strWhere = "CL011369 = " + intId.ToString() + " AND CL011380 = 0 AND CL011372 <= "
					 + sqlTransaction.WrapDate(formDate.XctlBeginTime.Value.ToString("MM/dd/yyyy") + " 23:59:00");
			decBankBalance = sqlTransaction.GetSumDecimal("CL011373") - sqlTransaction.GetSumDecimal("CL011376");
			return decBankBalance;
		}

		/// <summary>
		/// FindContributorCode. FindContributorCode. FindContributorCode. FindContributorCode. FindContributorCode. 
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		public string FindContributorCode(int intId)
		{
			// Maps contributor type to a filing code and also stores it in the EntityType field:
			// CANDIDATE to CAN, ORGANIZATION and PARTY to ORG, PERSON and SELF_FINANCE to IND, the
			// PAC types and SPOUSE to PAC, Committee to PCM, anything else to an empty string.
			switch (intId)
			{
				case (int)VoterType.VotingEntityType.CANDIDATE:
					EntityType = "CAN";     //candidate
					break;

				case (int)VoterType.VotingEntityType.ORGANIZATION:
				case (int)VoterType.VotingEntityType.PARTY:
					EntityType = "ORG";     //organization
					break;

				case (int)VoterType.VotingEntityType.PERSON:
				case (int)VoterType.VotingEntityType.SELF_FINANCE:
					EntityType = "IND";     //individual
					break;

				case (int)VoterType.VotingEntityType.SMALL_PAC:
				case (int)VoterType.VotingEntityType.STATELY_PAC:
				case (int)VoterType.VotingEntityType.FEDPAC:
				case (int)VoterType.VotingEntityType.SPOUSE:
					EntityType = "PAC";
					break;

				case (int)VoterType.VotingEntityType.Committee://S1496C 12/29/2016
					EntityType = "PCM";
					break;

				default:
					EntityType = "";
					break;
			}

			return EntityType;
		}

		//S1499C 12/29/2016
		/// <summary>
		/// FindLenderCode. 
		/// </summary>
		/// <param name="EntityType"></param>
		/// <returns></returns>
		public string FindLenderCode(string EntityType)
		{
			// Maps the lender entity code of the loan row currently loaded in
			// DisclosureData.sqlloan: CAN to CAN, ORG and PTY to ORG, IND to IND, PAC to PAC, CCM
			// and COM to COM, other codes to an empty string. The EntityType parameter holds the
			// local result, so the class field of that name is left unchanged.
			switch (DisclosureData.sqlloan.sqllender.EntityTypeCode.Text)
			{
				case "CAN":
					EntityType = "CAN";
					break;

				case "ORG":
				case "PTY":
					EntityType = "ORG";
					break;

				case "IND":
					EntityType = "IND";
					break;

				case "PAC":
					EntityType = "PAC";
					break;

				case "CCM":
				case "COM":
					EntityType = "COM";
					break;

				default:
					EntityType = "";
					break;
			}

			return EntityType;
		}

		/// <summary>
		/// FindLoanPaidOffDate. 
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		//C1516F 02/01/2017
		public DateTime FindLoanPaidOffDate(int intId)
		{
			// Returns the latest payment date among the payments of loan intId, or the parsed
			// starting value when the loan has no payments.
			DateTime datLoanPaidOffDate = DateTime.Parse("1/1/1900");

			for (int intId1 = 0; intId1 < DisclosureData.sqlloanpayment.dtable.Rows.Count; intId1++)
			{
				DisclosureData.sqlloanpayment.GetData(intId1);
				if (DisclosureData.sqlloanpayment.LoanId.Data == intId)
				{
					if (datLoanPaidOffDate < DisclosureData.sqlloanpayment.Date.Data)
						datLoanPaidOffDate = DisclosureData.sqlloanpayment.Date.Data;
				}
			}

			return datLoanPaidOffDate;
		}

		//C1516F 02/01/2017
		/// <summary>
		/// FindOfficeSought. FindOfficeSought. FindOfficeSought. FindOfficeSought. FindOfficeSought. FindOfficeSought. 
		/// </summary>
		/// <returns></returns>
		public string FindOfficeSought()
		{
			string OfficeSought = "";
			OfficeSought = "";
			// Logs the office id to the debug output file.
			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "DisclosureData.sqlcommittee.OfficeSought.Data  " + DisclosureData.sqlcommittee.OfficeSought.Data.ToString(), ExtCore_Debug.GetSourceLoc());
			// Maps the committee's OfficeSought id to an office name; three titles are prefixed
			// with the county label from the context's label settings, and the 11467 group and any
			// unknown id give an empty string.
			switch (DisclosureData.sqlcommittee.OfficeSought.Data)
			{
				// ***** LOCAL OFFICES ******

				case 100002:
					OfficeSought = "Assessor";
					break;

				case 100001:
					OfficeSought = "Clerk of Court";
					break;

				case 47979:
					OfficeSought = "Sheriff";
					break;

				case 51168:
					OfficeSought = "District Attorney";
					break;

				// ***** ELECTIVE OFFICES ****

				case 46341://City, Police Chief
					OfficeSought = "City, Police Chief";
					break;

				case 10525:
					OfficeSought = "City Council";
					break;

				case 10521:
					OfficeSought = "Mayor";
					break;

				case 42327:
					OfficeSought = "Judge";
					break;

				case 10522:
					OfficeSought = context.globalLabel.Address_County.Label + " Commissioner";
					break;

				case 45612:// Parish Council
					OfficeSought = context.globalLabel.Address_County.Label + " Council";
					break;

				case 49159: //Parish President
					OfficeSought = context.globalLabel.Address_County.Label + " President";
					break;

				case 11467:
				case 11468:
				case 11469:
				case 11470:
				case 11471:
				case 11472:
				case 11473:
					OfficeSought = "";
					break;

				case 10528:
					OfficeSought = "Board of Education";
					break;

				case 10527:
					OfficeSought = "Library Board";
					break;

				case 10529:
					OfficeSought = "Park Board";
					break;

				case 10530:
					OfficeSought = "State Attorney General";
					break;

				case 44114:
					OfficeSought = "Commissioner of Agiculture";
					break;

				case 10532:
					OfficeSought = "State Auditor";
					break;

				case 10520:
					OfficeSought = "Governor";
					break;

				case 10524:
					OfficeSought = "State Represenative";
					break;

				case 10531:
					OfficeSought = "State Secretary";
					break;

				case 10523:
					OfficeSought = "State Senator";
					break;

				case 10536:
					OfficeSought = "Supreme Court Justice";
					break;

				case 10533:
					OfficeSought = "State Treasurer";
					break;

				case 10526:
					OfficeSought = "President";
					break;

				case 10519:
					OfficeSought = "US Representative";
					break;

				case 10518:
					OfficeSought = "US Senator";
					break;
			}

			return OfficeSought;
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindPayeeCode. FindPayeeCode. FindPayeeCode. FindPayeeCode. FindPayeeCode. 
		/// </summary>
		/// <param name="EntityType"></param>
		/// <returns></returns>
		public string FindPayeeCode(string EntityType)
		{
			// Maps a payee entity code: CAN, IND, PAC and COM unchanged, PTY to ORG, CCM to PCM;
			// ORG becomes LEG when the payee memo of the currently loaded expenditure has creditor
			// type ICV, otherwise ORG. Codes not listed come back unchanged.
			switch (EntityType)
			{
				case "CAN"://required
					EntityType = "CAN";
					break;

				case "ORG":
					switch (DisclosureData.sqlexpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
					{
						case "ICV":
							EntityType = "LEG";
							break;

						case "UCV":
							EntityType = "ORG";
							break;

						default:
							EntityType = "ORG";
							break;
					}
					break;

				case "PTY":
					EntityType = "ORG";
					break;

				case "IND":
					EntityType = "IND";
					break;

				case "PAC":
					EntityType = "PAC";
					break;

				case "CCM":
					EntityType = "PCM";
					break;

				//S1496C 12/29/2016
				case "COM":
					EntityType = "COM";
					break;
			}

			return EntityType;
		}

		//C1504C 01/26/2017
		/// <summary>
		/// FindReceiptType. FindReceiptType. 
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		public string FindReceiptType(int intId)
		{
			// Stores and returns P for ContributionTypeId 1, T for 2 and M for anything else.
			switch (intId)
			{
				case 1:
					RcptType = "P";     //paraphernalia
					break;

				case 2:
					RcptType = "T";     //ticket
					break;

				default:
					RcptType = "M";     //monetary
					break;
			}

			return RcptType;
		}

		//C1516F 02/01/2017
		/// <summary>
		/// Launch. Launch. Launch. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventargs"></param>
		public static void Launch(object sender, System.EventArgs eventargs)
		{
			// Static event handler: sender supplies the context and must be an ExtDesk_Form.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			string displine1 = "";
			int intId;
			DialogResult result;
			// Reads committee row 1's candidate contact id; 0 means no candidate is linked, so a
			// message is shown and no report is started.
			TrlCore_SqlTable_Committee sqltable = new TrlCore_SqlTable_Committee(context);
			sqltable.SelectColumn(sqltable.CandidateContactId);
			sqltable.SqlRead(1);
			intId = sqltable.CandidateContactId.Data;

			if (intId == 0)
			{
				displine1 = "You have not yet identified the candidate within the committee card.";
				result = MessageBox.Show(displine1, "Missing Candidate Voter ID", MessageBoxButtons.OK);
			}
			else
			{
				Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " sqlcommittee.CandidateVoterId.Data " + sqltable.CandidateContactId.Data.ToString());
				ExtDesk_Form form = (ExtDesk_Form)sender;
				// Constructing the report runs the whole workflow; the instance is not kept.
				TrlDesk_Card_Disclosure_LA report = new TrlDesk_Card_Disclosure_LA(context, form);
			}
		}

		//C1544A 11/22/2016
		/// <summary>
		/// PadLeft. 
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		public string PadLeft(int intId)
		{
			// Zero-pads to five characters, so 3 becomes 00003; values with more than five digits
			// come back as they are, since PadLeft never truncates.
			string strId = intId.ToString();
			char chrpad = '0';
			strId = strId.PadLeft(5, chrpad);
			return strId;
		}

		/// <summary>
		/// Run_Validate. Run_Validate. Run_Validate. Run_Validate. Run_Validate. Run_Validate. 
		/// </summary>
		public void Run_Validate()
		{
			// Opens the follow-up report dialog pointing at the saved file, with a link to its
			// folder and its name.
			TrlDesk_Card_Disclosure_LA_Reports report = new TrlDesk_Card_Disclosure_LA_Reports(context, this, frmParent1);

			string mySSMfile = "";

			// Logs the saved path to the debug output.
			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strShortPath  " + strShortPath, ExtCore_Debug.GetSourceLoc());

			//Reference the file to copy 
			FileInfo f1 = new FileInfo(strShortPath);
			// strShortPath is set only by SaveReport, so this runs after a successful save; the
			// folder path gets a trailing backslash.
			mySSMfile = f1.DirectoryName + "\\";//directory name of open file
			LinkArea linkarea1 = new LinkArea(0, report.ctlLinkFolder.Width);
			report.ctlLinkFolder.LinkArea = linkarea1;
			report.ctlLinkFolder.Enabled = true;
			report.ctlLinkFolder.Text = mySSMfile;
			report.ctlFileName.Text = f1.Name;//file name of open file

			// Hands control to the dialog, passing the dialog itself.
			report.CallDialogDepending(report);
		}

		//C1470C 12/29/2016
		/// <summary>
		/// SaveReport. SaveReport. 
		/// </summary>
		/// <param name="strLineReport"></param>
		/// <returns></returns>
		public bool SaveReport(string strLineReport)
		{
			string LocalPath = "";

			// On a workstation the dialog starts in a fixed subfolder of the user's Personal
			// folder, created if missing; on an application server the dialog's own default folder
			// is used.
			if (!context.global.IsRunningOnAppServer())
			{
				LocalPath = Environment.GetFolderPath(
					Environment.SpecialFolder.Personal) + "\\Trail Blazer\\StateRpts";

				if (!Directory.Exists(LocalPath))
					Directory.CreateDirectory(LocalPath);
			}

			TextWriter tw;

			SaveFileDialog dialog = new SaveFileDialog();
			// Filter lists PDP files first, then text and all files.
			dialog.Filter = "PDP File (*.pdp)|*.pdp|text files (*.txt)|*.txt*|All files (*.*)|*.*";
			dialog.Title = "Louisisna Disclosure Report - Save As";
			dialog.FilterIndex = 0;

			if (!context.global.IsRunningOnAppServer())
			{
				dialog.RestoreDirectory = true;
				dialog.InitialDirectory = LocalPath;
			}

			//0,1,2,3,4,5,6,7,8,9,10
			//100,101,102,103,104,200,201,202,203,204,205
			switch (rptid)
			{
				// Default file name is the form code followed by today's date as MMddyy; an id
				// outside 0 to 10 shows a message and returns false.
				case 0:
					dialog.FileName = "F100" + DateTime.Now.ToString("MMddyy");
					break;
				case 1:
					dialog.FileName = "F101" + DateTime.Now.ToString("MMddyy");
					break;
				case 2:
					dialog.FileName = "F102" + DateTime.Now.ToString("MMddyy");
					break;
				case 3:
					dialog.FileName = "F103" + DateTime.Now.ToString("MMddyy");
					break;
				case 4:
					dialog.FileName = "F104" + DateTime.Now.ToString("MMddyy");
					break;
				case 5:
					dialog.FileName = "F200" + DateTime.Now.ToString("MMddyy");
					break;
				case 6:
					dialog.FileName = "F201" + DateTime.Now.ToString("MMddyy");
					break;
				case 7:
					dialog.FileName = "F202" + DateTime.Now.ToString("MMddyy");
					break;
				case 8:
					dialog.FileName = "F203" + DateTime.Now.ToString("MMddyy");
					break;
				case 9:
					dialog.FileName = "F204" + DateTime.Now.ToString("MMddyy");
					break;
				case 10:
					dialog.FileName = "F205" + DateTime.Now.ToString("MMddyy");
					break;

				default:
					MessageBox.Show("Invalid Louisiana Report Selected");
					return false;
			}

			// Any result but OK returns false and nothing is written.
			DialogResult result = dialog.ShowDialog();

			if (result != DialogResult.OK)
				return false;
			FileInfo f = new FileInfo(dialog.FileName);//S1146C 11/05/2015

			// Stores the short form of the folder path plus the long file name for Run_Validate.
			strShortPath = context.global.Win32.GetShortPathName(f.DirectoryName);
			strShortPath += "\\";
			strShortPath += System.IO.Path.GetFileName(dialog.FileName);

			// CreateText replaces any existing file; the whole report goes out in one WriteLine,
			// which adds a final line break.
			tw = f.CreateText();
			tw.WriteLine(strLineReport);
			tw.Close();

			return true;
		}
	}
}
