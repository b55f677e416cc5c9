/*
 * Imports a comma-delimited file of new FEC committee registrations into the contact and
 * organization tables. ActionProcess first calls ActionProcess_VerifyFormat, which checks the
 * header and every data line and counts the data lines. It then opens the table objects and reads
 * the file a second time, passing each data line to ActionProcess_Detail inside one bulk
 * connection and tallying loaded and skipped committees. Detail calls ExtractData, which fills the
 * shared Str fields for that line, cleans and filters them, then writes the committee, its
 * address, organization row and treasurer in one recovery-wrapped audit transaction. The table
 * objects and Str fields are instance state reused for every line, so they are only valid after
 * ActionProcess has opened the tables and ExtractData has run for the current line.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
    ///<summary>
    /// A process to link new FEC Committees
    ///</summary>
	public class TrlDesk_Compact_LoadFecNewCommitteeRegistrations : TrlDesk_Panel_Process

	{
		/// <summary>
		/// Created in PrepareControls; ctlFile holds the path read by ActionProcess,
		/// ActionProcess_VerifyFormat and OnClickBrowse.
		/// </summary>
		public ExtDesk_Button ctlBrowse;
		public ExtDesk_RichTextBox ctlMessage;
		public ExtDesk_TextBox ctlFile;

		/// <summary>
		/// Set once per run to today's date with the time stripped, so every row created in one run
		/// carries the same creation date.
		/// </summary>
		public DateTime DatetimeNow;
		/// <summary>
		/// Per-line values overwritten by each ExtractData call; StrCandidateOffice is the
		/// exception, set only by the type switch in ActionProcess_Detail.
		/// </summary>
		public string StrCandidateOffice;
		public string StrCommitteeFECId;
		public string StrEmail;
		public string StrName;
		public string StrTreasurerName;
		public string StrStreet1;
		public string StrStreet2;
		public string StrCity;
		public string StrState;
		public string StrZIP;
		public string StrFECDesignation;
		public string StrFECTypeDesignation;
		public string StrFileFrequency;
		public string StrReceiptDate;
		public string StrURL;

		/// <summary>
		/// Opened once in ActionProcess and reused as row buffers for every line; sqlvoter holds
		/// the committee contact and sqlvotertreasurer the treasurer person, so both can be live at
		/// once for the relationship row.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore_SqlTable_Voter sqlvotertreasurer;
		public TrlCore_SqlTable_VoterRelation sqlvoterrelation;
		public TrlCore_SqlTable_Address sqladdress;
		TrlCore_SqlTable_Organization sqlorg;
		public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
		public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment;


		///<summary>
		/// Constructor
		///</summary>
		public TrlDesk_Compact_LoadFecNewCommitteeRegistrations(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 52548;
			WindowPreferenceVersion = 1;
		} //constructor

		///<summary>
		/// Execute the process, which comprises all the actions associated with the window "OK" button
		///</summary>
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			int intErrors = 0, intSuccesses = 0;
			string strLine;

			StreamReader streamreader;
			FileInfo fileinfo;

			// An empty path aborts before any file or database work.
			if (ctlFile.Text == "") {
				ExtDesk_Util.DisplayError("Please enter a file name");
				return DialogResult.Abort;
			}

			fileinfo = new FileInfo(ctlFile.Text);

			//Verify format by examining every line.
			//Also counts number of entries.
			int intLines;
			// The whole file is scanned before anything is written, so a bad line anywhere aborts
			// the run with no rows inserted; intLines counts data lines only, not the header.
			int intResult = ActionProcess_VerifyFormat(fileinfo, out intLines);
			if (intResult != 0) return DialogResult.Abort;

			// The path is remembered only after validation succeeds; PrepareControls reads the
			// same registry key to prefill the box next time.
			ExtCore_User.SetRegistry(context, 52344, ctlFile.Text);

			//Open SQL tables

			sqlorg = new TrlCore_SqlTable_Organization(context);
			// The table objects must exist before ActionProcess_Detail runs, since it uses these
			// fields directly.
			sqlorg.SelectAll();

			sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlvoter.SelectAll();

			sqlvotertreasurer = new TrlCore_SqlTable_Voter(context);
			sqlvotertreasurer.SelectAll();

			sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelation.SelectAll();

			sqladdress = new TrlCore_SqlTable_Address(context);
			sqladdress.SelectAll();

			sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
			sqlvoteraddress.SelectAll();

			sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			sqlvoterattributeassignment.SelectAll();

			DatetimeNow = System.DateTime.Now.Date;


			//For the actual processing, we open the file again.
			streamreader = fileinfo.OpenText();
			if (streamreader == null) throw new ExtCore_Exception((string)null);

			//Skip the header
			strLine = streamreader.ReadLine();

			// Maximum is the data-line count from the verify pass, and PerformStep runs once per
			// data line below, so the bar tracks lines read.
			ProgressBar_Overall.Maximum = intLines;

			try {
				// If no connection is returned the process ends with Cancel; the outer finally
				// still closes the reader.
				ExtCore_SqlConn sqlconn = OpenBulkConnection(context.global.sqldatabasePrimary, "Load FEC new committee registrations");
				if (sqlconn == null) return DialogResult.Cancel;

				try {
					while (true) {
						// The header was consumed above, so the first read here is the first data
						// line.
						strLine = streamreader.ReadLine();

						if (strLine == null) break;

						// Updated before the line is processed, so the counts shown cover the
						// previous lines only.
						Label_Overall.Text = "Loading FEC new committee registrations -- " + intSuccesses.ToString() + " committees loaded, " + intErrors.ToString() + " committees skipped";

						ProgressBar_Overall.PerformStep();

						// DoEvents lets the window handle a cancel request; the check comes before
						// processing, so the cancelled line is neither loaded nor counted, while
						// committees already committed stay in the database.
						ExtCore_Application.DoEvents(context);
						if (CancelFlag) break;

						// Every nonzero result counts as skipped: filtered frequency, unsupported
						// type, already-loaded FEC id, or a deadlock result.
						intResult = ActionProcess_Detail(sqlconn, strLine);

						if (intResult != 0) {
							intErrors++;
						}
						else intSuccesses++;
					}
				}
				finally {
					// Runs even when ActionProcess_Detail throws, for example on a line without 17
					// fields or an unparseable date, before the outer finally closes the reader.
					sqlconn.Close();
				}
			}
			finally {
				streamreader.Close();
			}

			ExtCore_Util.DisplayResult(context, this, "Operation complete -- " + intSuccesses.ToString() + " committees loaded, " + intErrors.ToString() + " committees skipped");

			return DialogResult.OK;
		}   //ActionProcess 


		///<summary>
		/// Process each line in the file.  Return nonzero if operation is unsuccessful.
		///</summary>
		public int ActionProcess_Detail(ExtCore_SqlConn sqlconn, string strLine)
		{
			int intOrgTypeId;
			int intOfficeTypeId = 0;

			string strTitle, strNameFirst, strNameMiddle, strNameLast, strSuffix;

			//Extract data from CSV

			ExtractData(strLine);


			//*************************
			//Clean up the data fields
			//*************************
			StrCommitteeFECId = StrCommitteeFECId.Trim();

			// The replace runs after capitalization, which turns "US Senate" into "Us Senate";
			// this puts the acronym back.
			StrName = ExtCore_Util.SetFirstLetterToUpper(context, StrName.Trim());
			StrName = StrName.Replace("Us Senate", "US Senate");

			StrTreasurerName = ExtCore_Util.SetFirstLetterToUpper(context, StrTreasurerName.Trim());

			StrStreet1 = ExtCore_Util.SetFirstLetterToUpperAddress(context, StrStreet1.Trim());
			StrStreet2 = ExtCore_Util.SetFirstLetterToUpperAddress(context, StrStreet2.Trim());
			StrCity = ExtCore_Util.SetFirstLetterToUpper(context, StrCity.Trim());

			StrState = StrState.Trim();
			StrZIP = StrZIP.Trim();
			StrFECTypeDesignation = StrFECTypeDesignation.Trim();
			StrFECDesignation = StrFECDesignation.Trim();
			StrFileFrequency = StrFileFrequency.Trim();

			StrReceiptDate = StrReceiptDate.Trim();

			StrEmail = StrEmail.Trim();
			// Lowercased so the treasurer's stored email has one consistent case.
			StrEmail = StrEmail.ToLower();

			StrURL = StrURL.Trim();

			//We ignore filing frequencies "T" and "A".
			if (StrFileFrequency.ToUpper() == "T") return 1;
			if (StrFileFrequency.ToUpper() == "A") return 1;


			// H and S committees are kept only with designation "P" and get an office; N, O, Q, V
			// and W become other committees with no office; any other type is skipped. Example:
			// type "S" with designation "A" returns 1 at the inner check.
			switch (StrFECTypeDesignation) {
				case "H":
					if (StrFECDesignation != "P") return 1;
					StrCandidateOffice = "House";
					intOfficeTypeId = 10519;
					intOrgTypeId = 47777;   //Political Committee, Candidate
					break;
				case "S":
					if (StrFECDesignation != "P") return 1;
					StrCandidateOffice = "Senate";
					intOfficeTypeId = 10518;
					intOrgTypeId = 47777;   //Political Committee, Candidate
					break;
				case "N":
				case "O":
				case "Q":
				case "V":
				case "W":
					StrCandidateOffice = "";
					intOfficeTypeId = 0;
					intOrgTypeId = 47779;   //Other Committee
					break;
				default:
					return 1;
			}

			//Skip if already loaded
			sqlorg.AltWhere(sqlorg.FECNumber, "=", StrCommitteeFECId);
			if (sqlorg.IfFound(sqlconn, sqlorg.strWhere, sqlorg.sqlparmlistWhere)) return 1;



			// All writes for one committee run inside this delegate between BeginAuditTran and
			// CommitAuditTran; only a DeadlockDetection result is treated as failure by the caller
			// below.
			SqlResult sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
				delegate ()
				{
					// The committee contact is inserted first because its ContactId is needed by
					// the attribute, address link, organization and relationship rows that follow.
					sqlvoter.BeginAuditTran(sqlconn, 0, 0, "Import FEC Committee");
					sqlvoter.SqlInitialize();
					sqlvoter.ContributorTypeId.Data = 4;    //Organization
					sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
					sqlvoter.CreateDate.Data = DatetimeNow;
					sqlvoter.FirstName.Assign_Truncate(StrName);
					sqlvoter.WebSite.AssignIfDifferent(StrURL);
					sqlvoter.SqlInsert(sqlconn);

					// SqlInitialize is called before each of the two attribute rows so the second
					// insert carries no values left from the first.
					sqlvoterattributeassignment.SqlInitialize();
					sqlvoterattributeassignment.AttributeId.Data = 10259;   //FEC auto-selected for organization merge

					sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
					sqlvoterattributeassignment.DateTimeSet.Data = DatetimeNow;
					sqlvoterattributeassignment.SqlInsert(sqlconn);

					//Auto-selected for vote statistics
					sqlvoterattributeassignment.SqlInitialize();
					sqlvoterattributeassignment.AttributeId.Data = 10209;

					sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
					sqlvoterattributeassignment.DateTimeSet.Data = DatetimeNow;
					sqlvoterattributeassignment.SqlInsert(sqlconn);


					sqladdress.SqlInitialize();
					sqladdress.AddressTypeId.Data = 2;
					sqladdress.NationCode.Text = "US";
					sqladdress.City.Assign_Truncate(StrCity);
					sqladdress.State.Assign_Truncate(StrState);
					sqladdress.Street.Assign_Truncate(StrStreet1);
					sqladdress.Street2.Assign_Truncate(StrStreet2);
					sqladdress.ZipCode.Assign_Truncate(StrZIP);
					sqladdress.ZipCode5.Assign_Truncate(StrZIP);
					// Whatever AddressId this call leaves in sqladdress is what the contact and
					// its address link are tied to below.
					sqladdress.SqlInsertIfNotFound(sqlconn);

					sqlvoteraddress.SqlInitialize();
					sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
					sqlvoteraddress.Flag_DefaultDisplay.Data = true;
					sqlvoteraddress.Flag_Mailing.Data = true;
					sqlvoteraddress.Flag_MainWork.Data = true;        //Main work flag -- In TrlC100 use registration address as mainwork
					sqlvoteraddress.Flag_Registration.Data = true;
					sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
					sqlvoteraddress.SqlInsert(sqlconn);

					// The contact was inserted before the address existed, so its four address ids
					// are filled in here and written with SqlUpdate.
					sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;
					sqlvoter.AddressMailingId.Data = sqladdress.AddressId.Data;
					sqlvoter.AddressMainWorkId.Data = sqladdress.AddressId.Data;
					sqlvoter.AddressRegistrationId.Data = sqladdress.AddressId.Data;

					sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

					sqlorg.SqlInitialize();
					sqlorg.FECNumber.Assign_Truncate(StrCommitteeFECId);
					sqlorg.FECDesignation.Assign_Truncate(StrFECDesignation);
					sqlorg.FECTypeDesignation.Assign_Truncate(StrFECTypeDesignation);
					sqlorg.CandidateOffice.Assign_Truncate(StrCandidateOffice);
					// The candidate state is taken from the committee's mailing state.
					sqlorg.CandidateState.Text = StrState;
					sqlorg.FileFrequency.Assign_Truncate(StrFileFrequency);
					sqlorg.FilingStatusId.Data = 47208;     //Filing - Quarterly
					sqlorg.VoterId.Data = sqlvoter.ContactId.Data;
					sqlorg.OrgTypeId.Data = intOrgTypeId;
					// Other committees have office type 0 here, so OfficeTypeId keeps its
					// initialized value.
					if (intOfficeTypeId != 0) sqlorg.OfficeTypeId.Data = intOfficeTypeId;
					sqlorg.NextOperationId.Data = 47711;			//FEC lead, send initial letter
					sqlorg.NextOperationNote.Text = "FEC lead, send initial letter";
					sqlorg.DateNextOperation.Data = System.DateTime.Now.Date;
					// DateTime.Parse throws a FormatException if the receipt date is not a date in
					// the current culture's formats.
					sqlorg.DateOrganized.Data = System.DateTime.Parse(StrReceiptDate);
					sqlorg.SqlInsert(sqlconn);

					//Treasurer

					strTitle = "";
					strNameFirst = "";
					strNameMiddle = "";
					strNameLast = "";
					strSuffix = "";
					// Splits the cleaned treasurer name into parts through the ref arguments; only
					// last, first and middle are stored on the person row.
					ExtCore_Util.ExtractNameParts(context, StrTreasurerName, ref strTitle, ref strNameFirst, ref strNameMiddle, ref strNameLast, ref strSuffix);

					sqlvotertreasurer.SqlInitialize();
					sqlvotertreasurer.ContributorTypeId.Data = 1;    //Person
					sqlvotertreasurer.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
					sqlvotertreasurer.CreateDate.Data = DatetimeNow;
					sqlvotertreasurer.LastName.Text = strNameLast;
					sqlvotertreasurer.FirstName.Text = strNameFirst;
					sqlvotertreasurer.MiddleName.Text = strNameMiddle;

					// With an empty email neither EmailAddress nor EmailEnabled is assigned, so
					// both keep their initialized values.
					if (StrEmail != "") {
						sqlvotertreasurer.EmailAddress.Text = StrEmail;
						sqlvotertreasurer.EmailEnabled.Data = true;
					}

					sqlvotertreasurer.SqlInsert(sqlconn);

					// Links the committee contact to the new treasurer contact, passing the two
					// relationship type codes 85 and 84.
					TrlCore_SqlTable_VoterRelation.CreateRelationship(context, sqlconn, DatetimeNow, sqlvoter.ContactId.Data, sqlvotertreasurer.ContactId.Data, 85, 84);

					sqlvoter.CommitAuditTran(sqlconn);
					return SqlResult.OK;
				}
				);

			//SqlRecovery
			if (sqlresult == SqlResult.DeadlockDetection) return 1;
			return 0;
		}   //ActionProcess_Detail


		///<summary>
		/// Verify the format of the file.  With the process, we wish scan the entire file before we process any lines, and we
		/// also wish to count the total number of lines, so that we can use thatstatistic for the progress bar.
		///</summary>
		public int ActionProcess_VerifyFormat(FileInfo fileinfo, out int intLines)
		{
			bool fError;
			string strLine;

			intLines = 0;

			// Opened separately from the processing pass and closed in the finally below.
			StreamReader streamreader = fileinfo.OpenText();
			if (streamreader == null) {
				ExtDesk_Util.DisplayError(this, "Unable to open file \"" + ctlFile.Text + "\"");
				return 1;
			}

			try {
				//********
				//Read every line

				strLine = streamreader.ReadLine();
				// Padding keeps the fixed-position checks in range on short lines; the data-line
				// check reads up to index 9, as Substring(2, 8) needs 10 characters.
				if (strLine.Length < 283) strLine = strLine.PadRight(283);  //Just in case quotes are suppressed.



				//Check that the heading exists
				string strErrorMessage;
				// A header mismatch shows the column-specific message from VerifyHeader and stops
				// before any data line is read.
				int intError = VerifyHeader(strLine, out strErrorMessage);
				if (intError != 0) {
					ExtDesk_Util.DisplayError(strErrorMessage);
					return intError;
				}


				while (true) {

					strLine = streamreader.ReadLine();

					if (strLine == null) break;

					if (strLine.Length < 283) strLine = strLine.PadRight(283);  //Just in case quotes are suppressed.

					fError = false;
					if (!fError) {
						// Each data line must start with C and eight digits, optionally after a
						// quote. Example: C00123456 passes with the unquoted offsets, and
						// "C00123456 passes with every offset moved right by one.
						if (strLine[0] == '\"') {
							if (strLine[1] != 'C') fError = true;
							if (!ExtCore_String.IsNumeric(context, strLine.Substring(2, 8))) fError = true;
						}
						else {
							if (strLine[0] != 'C') fError = true;
							if (!ExtCore_String.IsNumeric(context, strLine.Substring(1, 8))) fError = true;
						}
					}

					if (fError) {
						ExtDesk_Util.DisplayError("File \"" + ctlFile.Text + "\" is not of correct format.");
						return 1;
					}

					//Valid line
					intLines++;
				}

				//********
				//End of file loop
			}
			finally {
				streamreader.Close();
			}

			return 0;   //OK
		}   //ActionProcess_VerifyFormat


		///<summary>
		/// Verify that the header is in the correct format (17 fields, quoted, form as expected).
		/// Returns 0 if header is okay, nonzero if there is a problem..
		///</summary>
		int VerifyHeader(string strLine, out string errorMessage)
		{
			//Extract data from CSV

			int ii;
			string[] Header = { "COMMITTEE_ID", "COMMITTEE_NAME", "COMMITTEE_STREET_1", "COMMITTEE_STREET_2", "COMMITTEE_CITY", "COMMITTEE_STATE", "COMMITTEE_ZIP", "AFFILIATED_COMMITTEE_NAME", "FILED_COMMITTEE_TYPE", "FILED_COMMITTEE_DESIGNATION", "FILING_FREQUENCY", "ORGANIZATION_TYPE", "TREASURER_NAME", "RECEIPT_DATE", "COMMITTEE_EMAIL", "COMMITTEE_WEB_URL", "BEGIN_IMAGE_NUMBER" };

			// ExtractData throws unless there are exactly 17 fields, so the loop never indexes
			// past the array; it also fills the Str fields with header labels, which the first
			// data line overwrites.
			string[] strFields = ExtractData(strLine);


			// Compares labels in order and reports the first mismatch with a 1-based column, so a
			// wrong second label is reported as column 2.
			for (ii = 0; ii < Header.Length; ii++) {
				if (strFields[ii] != Header[ii]) {
					errorMessage = string.Format("Format incorrect -- In column {0},  expected label \"{1}\", found label \"{2}\"", ii + 1, Header[ii], strFields[ii]);
					return 1;
				}
			}

			errorMessage = null;
			return 0;
		}   //VerifyHeader


		///<summary>
		/// Extract data from the String.  The data fields must be in the order shown
		/// in the header array.  The fields are comma delimited.
		///</summary>
		public string [] ExtractData(string strLine)
		{
			// Indices follow the Header array in VerifyHeader; fields 7, 11 and 16 are returned in
			// the array but not copied into the Str fields.
			string[] strFields = ExtCore_Util.ParseDelimited(context, strLine, ',');

			//21 in the old format
			if (strFields.Length != 17) throw new ExtCore_Exception(String.Format("Expecting 17 items in line, but only {0} present", strFields.Length));

			StrCommitteeFECId = strFields[0];
			StrName = strFields[1];
			StrStreet1 = strFields[2];
			StrStreet2 = strFields[3];
			StrCity = strFields[4];
			StrState = strFields[5];
			StrZIP = strFields[6];
			StrFECTypeDesignation = strFields[8];
			StrFECDesignation = strFields[9];
			StrFileFrequency = strFields[10];
			StrTreasurerName = strFields[12];
			StrReceiptDate = strFields[13];
			StrEmail = strFields[14];
			StrURL = strFields[15];

			return strFields;
		}  //ExtractData


		///<summary>
		/// Launch from context menu
		///</summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			// Takes the context from the sender and opens the panel with no owner control.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_Compact_LoadFecNewCommitteeRegistrations dialog = new TrlDesk_Compact_LoadFecNewCommitteeRegistrations(context, null);
			dialog.LaunchAsModalDialog();
			// Called after the modal dialog closes.
			dialog.FreeResources();
		}   //Launch


		///<summary>
		/// Browse button
		///</summary>
		public void OnClickBrowse(object sender, EventArgs eventargs)
		{
			OpenFileDialog dialog = new OpenFileDialog();

			// The browser starts in the folder of the current path; if the user cancels, ctlFile
			// keeps its old text.
			dialog.InitialDirectory = System.IO.Path.GetDirectoryName(ctlFile.Text);
			dialog.RestoreDirectory = true;

			if (dialog.ShowDialog() != DialogResult.OK) return;
			ctlFile.Text = dialog.FileName;

		}  //OnClickBrowse


		///<summary>
		/// Layout - called by the framework
		///</summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Load New FEC Committee Registrations";

			OverallLabelHeight = OverallLabelHeight + 10;

			layout.OpenSection();
			layout.OpenColumn(60);

			ctlMessage = layout.CreateRichTextBox(320, 60, true);
			ctlMessage.SetFontBold();
			ctlMessage.Text = "Information will be loaded for each committee not previously loaded.";

			layout.NewLine();

			ctlFile = layout.CreateTextBox("File", 280, 255, true);
			// Uses the path remembered by ActionProcess under the same registry key, or the given
			// default path when none is stored.
			ctlFile.Text = ExtCore_User.GetRegistry(context, 52344, @"E:\FEC");

			layout.NewLine();
			ctlBrowse = layout.CreateButton("Browse", OnClickBrowse);

			layout.NewHalfLine();
			layout.CloseColumn();
			layout.CloseSection();

			IncludeProgressBar = true;

		}  //PrepareControls
	}
}
