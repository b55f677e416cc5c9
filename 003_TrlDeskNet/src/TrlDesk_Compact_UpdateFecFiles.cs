/*
 * Goes through every stored FEC file record, opens the file behind each one, and, when the
 * checkbox is ticked, marks the filing that the record amends as amended. For version 6.4 F1N and
 * F1A reports it also copies party, email and website from the file onto the joined voter row.
 * ActionProcess drives the loop and ProcessFile checks the header and dispatches by report type.
 * ProcessFile_F1 fills the public string fields, which the Create methods then read to insert
 * voter, address, organization and relationship rows. The Create methods share the table objects
 * as cursors, so CreateCommittee must set sqlorg before CreateTreasurer and CreateCandidate link
 * to sqlorg.VoterId.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Desktop form used to update FEC file records, including amendment status.
	/// </summary>

	public class TrlDesk_Compact_UpdateFecFiles : TrlDesk_Panel_Process
	{
		/// <summary>
		/// When checked, ProcessFile calls UpdatePreviousFiling for each record that has a nonzero
		/// OriginalFecFileId, before the file's contents are read.
		/// </summary>
		public ExtDesk_CheckBox ctlUpdateAmendmentStatus;
		public ExtDesk_IntegerBox ctlEnd;
		public ExtDesk_IntegerBox ctlStart;
		public ExtDesk_RichTextBox ctlMessage;

		public int AmendmentNumber;
		public int IntNotID_Terminated;
		public int IntSourceID;
		public int OriginalFecFileID;
		/// <summary>
		/// Captured once at the start of ActionProcess, so every row and relationship the Create
		/// methods insert in one run gets the same creation time.
		/// </summary>
		public DateTime DateTimeNow;
		/// <summary>
		/// Filled from the F1 record by ProcessFile_F1, except StrReportType and StrFECNumber,
		/// which ProcessFile sets, and read by the Create methods. A field keeps its value from the
		/// previous file until a later F1 record overwrites it.
		/// </summary>
		public string StrCandidateCD;
		public string StrCandidateFECNumber;
		public string StrCandidateFirstName;
		public string StrCandidateLastName;
		public string StrCandidateMiddleName;
		public string StrCandidateOffice;
		public string StrCandidatePrefix;
		public string StrCandidateState;
		public string StrCandidateSuffix;
		public string StrCommitteeCity;
		public string StrCommitteeEmail;
		public string StrCommitteeName;
		public string StrCommitteeState;
		public string StrCommitteeStreet1;
		public string StrCommitteeStreet2;
		public string StrCommitteeURL;
		public string StrCommitteeZipCode;
		public string StrFECNumber;
		public string StrParty;
		public string StrReportType;
		public string StrSoftware;
		public string StrSoftwareVersion;
		public string StrTreasurerCity;
		public string StrTreasurerFirstName;
		public string StrTreasurerLastName;
		public string StrTreasurerMiddleName;
		public string StrTreasurerPhone;
		public string StrTreasurerPrefix;
		public string StrTreasurerState;
		public string StrTreasurerStreet1;
		public string StrTreasurerStreet2;
		public string StrTreasurerSuffix;
		public string StrTreasurerZipCode;

		/// <summary>
		/// Shared table objects that act as cursors. ActionProcess creates them, and each Create
		/// method reinitializes and reuses them, so a call replaces the row the previous call left
		/// in them.
		/// </summary>
		public TrlCore_SqlTable_FecFile                  sqlfecfile;
		public TrlCore_SqlTable_Organization             sqlorg;
		public TrlCore_SqlTable_Address                  sqladdress;
		public TrlCore_SqlTable_Voter                    sqlvoter;
		public TrlCore_SqlTable_VoterAddress             sqlvoteraddress;
		public TrlCore_SqlTable_VoterRelation            sqlvoterrelation;

		public TrlDesk_Compact_UpdateFecFiles(TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
		{
			WindowId = 51879;
			WindowPreferenceVersion = 1;
			AutoAccept = true;
		}

		/// <summary>
		/// Loads every FEC file row with its organization and voter columns and processes each file
		/// in turn. It counts files opened and amendment updates made, then shows a summary and
		/// returns OK. A cancelled run ends the loop early but still reports the partial counts.
		/// </summary>
		public override DialogResult ActionProcess
		(
			Object             sender,
			EventArgs          eventargs
		)
		{
			DateTimeNow = DateTime.Now;
			// The organization and voter tables are joined to the FEC file table, so a single load
			// supplies the voter fields that ProcessFile_F1 compares and updates.
			sqlfecfile		= new TrlCore_SqlTable_FecFile(context);
			sqlorg = sqlfecfile.Join_Organization();
			sqlvoter = sqlorg.Join_Voter();
			sqlfecfile.SelectAll();
			sqlorg.SelectColumn(sqlorg.OrgId);
			sqlorg.SelectColumn(sqlorg.FECNumber);
			sqlorg.SelectColumn(sqlorg.SoftwareId);
			sqlorg.SelectColumn(sqlorg.CandidateFECNumber);
			sqlorg.SelectColumn(sqlorg.CD);
			sqlorg.SelectColumn(sqlorg.CandidateOffice);
			sqlorg.SelectColumn(sqlorg.CandidateState);
			sqlorg.SelectColumn(sqlorg.VoterId);
			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.CreateContactId);
			sqlvoter.SelectColumn(sqlvoter.ContributorTypeId);
			sqlvoter.SelectColumn(sqlvoter.CreateDate);
			sqlvoter.SelectColumn(sqlvoter.LastName);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.MiddleName);
			sqlvoter.SelectColumn(sqlvoter.Title);
			sqlvoter.SelectColumn(sqlvoter.Suffix);
			sqlvoter.SelectColumn(sqlvoter.EmailAddress);
			sqlvoter.SelectColumn(sqlvoter.WebSite);
			sqlvoter.SelectColumn(sqlvoter.PhoneHome);
			sqlvoter.SelectColumn(sqlvoter.Party);
			sqlvoter.SelectColumn(sqlvoter.AddressDefaultDisplayId);
			sqlvoter.SelectColumn(sqlvoter.AddressMailingId);
			sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
			sqlvoter.SelectColumn(sqlvoter.AddressMainWorkId);
			sqlvoter.SelectColumn(sqlvoter.AddressRegistrationId);
			// These tables are not joined. They are used on their own for inserts and lookups by
			// the Create methods and ProcessFile_F1.
			sqladdress = new TrlCore_SqlTable_Address(context);
			sqladdress.SelectAll();
			sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
			sqlvoteraddress.SelectAll();
			sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterrelation.SelectAll();

			sqlfecfile.SqlLoad();
			// One progress step per loaded row, matching the PerformStep call made on each pass.
			ProgressBar_Overall.Maximum = sqlfecfile.dtable.Rows.Count;
			int i1;
			int intRecords = 0;
			int intOperations = 0;
			for (i1=0; i1<sqlfecfile.dtable.Rows.Count; i1++)
			{
				sqlfecfile.GetData(i1);
				// The label shows the totals from before the current row is processed, so the
				// first pass reads "0 files processed, 0 records updated".
				Label_Overall.Text = "Updating FecFile records -- " + intRecords + " files processed, " + intOperations + " records updated";
				ProgressBar_Overall.PerformStep();
				ExtCore_Application.DoEvents(context);
				// The cancel flag is tested after DoEvents so that a click processed during that
				// call stops the loop before the next file is opened.
				if (CancelFlag == true) break;
				StreamReader streamreader = TrlCore_SqlTable_FecFile.GetReaderFromFile(context, sqlfecfile.FecFileId.Data);
				// A file that cannot be opened is logged and skipped and does not add to
				// intRecords, so the final record count can be lower than the number of rows
				// loaded.
				if (streamreader == null)
				{
					ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - unable to open FecFile " + sqlfecfile.FecFileId.Data);
					continue;
				}
				try
				{
					bool flgUpdated;
					// flgUpdated reports only whether UpdatePreviousFiling changed a row, so
					// intOperations counts amendment status changes.
					ProcessFile(streamreader,out flgUpdated);
					if (flgUpdated == true) intOperations++;
				}
				finally
				{
					// The reader is closed in finally, so it is released even if ProcessFile
					// throws.
					streamreader.Close();
				}
				intRecords++;
			}
			
			string strMessage = "FecFile update operation complete, " + intRecords + " records processed, " + intOperations + " records updated.";
			ExtCore_Util.DisplayResult(context, this, strMessage);
			return DialogResult.OK;
		}

		/// <summary>
		/// Inserts the candidate as a contributor-type-1 voter and links it to the voter currently
		/// held in sqlorg.VoterId with relation keys 81 and 80. It then inserts an organization row
		/// that carries the candidate FEC number and points at the new voter.
		/// </summary>
		public void CreateCandidate
		(
			ExtCore_SqlConn				sqlconn
		)
		{
			sqlvoter.SqlInitialize();
			sqlvoter.ContributorTypeId.Data = 1;
			sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
			sqlvoter.CreateDate.Data = DateTimeNow;
			sqlvoter.LastName.Assign_Truncate(StrCandidateLastName);
			sqlvoter.FirstName.Assign_Truncate(StrCandidateFirstName);
			sqlvoter.MiddleName.Assign_Truncate(StrCandidateMiddleName);
			sqlvoter.Title.Assign_Truncate(StrCandidatePrefix);
			sqlvoter.Suffix.Assign_Truncate(StrCandidateSuffix);
			sqlvoter.SqlInsert(sqlconn);
			TrlCore_SqlTable_VoterRelation.CreateRelationship(context, sqlconn, DateTimeNow, sqlorg.VoterId.Data, sqlvoter.ContactId.Data, 81, 80);
			
			// sqlorg is reinitialized only after CreateRelationship has read the committee voter
			// id from it. Swapping these steps would link the candidate to nothing.
			sqlorg.SqlInitialize();
			sqlorg.FECNumber.Assign_Truncate(StrCandidateFECNumber);
			sqlorg.VoterId.Data = sqlvoter.ContactId.Data;
			sqlorg.SqlInsert(sqlconn);
		}

		/// <summary>
		/// Inserts the committee as a contributor-type-4 voter, attaches one address that serves as
		/// its default display, mailing, main work and registration address, and inserts its
		/// organization row. It then creates the treasurer and candidate, which link back to that
		/// organization's voter.
		/// </summary>
		public void CreateCommittee
		(
			ExtCore_SqlConn             sqlconn
		)
		{
			sqlvoter.SqlInitialize();
			sqlvoter.ContributorTypeId.Data = 4;
			sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
			sqlvoter.CreateDate.Data = DateTimeNow;
			// The committee name is stored in the voter's FirstName column and no LastName is set.
			sqlvoter.FirstName.Assign_Truncate(StrCommitteeName);
			sqlvoter.Party.Assign_Truncate(StrParty);
			sqlvoter.EmailAddress.Assign_Truncate(StrCommitteeEmail);
			sqlvoter.WebSite.Assign_Truncate(StrCommitteeURL);
			sqlvoter.SqlInsert(sqlconn);
			
			sqladdress.SqlInitialize();
			sqladdress.AddressTypeId.Data = 2;
			sqladdress.NationCode.Text = "US";
			sqladdress.City.Assign_Truncate(StrCommitteeCity);
			sqladdress.State.Assign_Truncate(StrCommitteeState);
			sqladdress.Street.Assign_Truncate(StrCommitteeStreet1);
			sqladdress.Street2.Assign_Truncate(StrCommitteeStreet2);
			sqladdress.ZipCode.Assign_Truncate(StrCommitteeZipCode);
			// For example, "12345-6789" sets ZipCode5 to "12345". A code shorter than five
			// characters leaves ZipCode5 unset.
			if (StrCommitteeZipCode.Length >= 5) sqladdress.ZipCode5.Assign_Truncate(StrCommitteeZipCode.Substring(0,5));
			// The address id read on the next lines comes from this call, whether the address was
			// inserted or already existed.
			sqladdress.SqlInsertIfNotFound(sqlconn);
			
			sqlvoteraddress.SqlInitialize();
			sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
			sqlvoteraddress.Flag_DefaultDisplay.Data = true;
			sqlvoteraddress.Flag_Mailing.Data = true;
			sqlvoteraddress.Flag_MainWork.Data = true;
			sqlvoteraddress.Flag_Registration.Data = true;
			sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
			sqlvoteraddress.SqlInsert(sqlconn);
			
			// The modified flags are cleared after the insert, and then only the four address id
			// columns are assigned and written back by ContactId.
			sqlvoter.ResetModifiedFlags();
			sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;
			sqlvoter.AddressMailingId.Data = sqladdress.AddressId.Data;
			sqlvoter.AddressMainWorkId.Data = sqladdress.AddressId.Data;
			sqlvoter.AddressRegistrationId.Data = sqladdress.AddressId.Data;
			sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

			sqlorg.SqlInitialize();
			sqlorg.FECNumber.Assign_Truncate(StrFECNumber);
			sqlorg.CandidateOffice.Assign_Truncate(StrCandidateOffice);
			sqlorg.CandidateState.Assign_Truncate(StrCandidateState);
			sqlorg.CD.Assign_Truncate(StrCandidateCD);
			sqlorg.CandidateFECNumber.Assign_Truncate(StrCandidateFECNumber);
			sqlorg.VoterId.Data = sqlvoter.ContactId.Data;
			sqlorg.SqlInsert(sqlconn);
			
			// These must follow the organization insert, because both read sqlorg.VoterId, which
			// still holds the committee's voter id at this point.
			CreateTreasurer(sqlconn);
			CreateCandidate(sqlconn);
		}

		/// <summary>
		/// Inserts the treasurer as a contributor-type-1 voter with a home address flagged as
		/// default display, mailing, main home and registration. It then links the treasurer to the
		/// committee voter in sqlorg.VoterId with relation keys 85 and 84.
		/// </summary>
		public void CreateTreasurer
		(
			ExtCore_SqlConn    		sqlconn
		)
		{
			sqlvoter.SqlInitialize();
			sqlvoter.ContributorTypeId.Data = 1;
			sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
			sqlvoter.CreateDate.Data = DateTimeNow;
			sqlvoter.LastName.Assign_Truncate(StrTreasurerLastName);
			sqlvoter.FirstName.Assign_Truncate(StrTreasurerFirstName);
			sqlvoter.MiddleName.Assign_Truncate(StrTreasurerMiddleName);
			sqlvoter.Title.Assign_Truncate(StrTreasurerPrefix);
			sqlvoter.Suffix.Assign_Truncate(StrTreasurerSuffix);
			sqlvoter.PhoneHome.Assign_Truncate(StrTreasurerPhone);
			sqlvoter.SqlInsert(sqlconn);

			sqladdress.AddressTypeId.Data = 2;
			sqladdress.NationCode.Text = "US";
			sqladdress.Street.Assign_Truncate(StrTreasurerStreet1);
			sqladdress.Street2.Assign_Truncate(StrTreasurerStreet2);
			sqladdress.City.Assign_Truncate(StrTreasurerCity);
			sqladdress.State.Assign_Truncate(StrTreasurerState);
			sqladdress.ZipCode.Assign_Truncate(StrTreasurerZipCode);
			if (StrTreasurerZipCode.Length >= 5) sqladdress.ZipCode5.Assign_Truncate(StrTreasurerZipCode.Substring(0,5));
			sqladdress.SqlInsertIfNotFound(sqlconn);
			
			sqlvoteraddress.SqlInitialize();
			sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
			sqlvoteraddress.Flag_DefaultDisplay.Data = true;
			sqlvoteraddress.Flag_Mailing.Data = true;
			sqlvoteraddress.Flag_MainHome.Data = true;
			sqlvoteraddress.Flag_Registration.Data = true;
			sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
			sqlvoteraddress.SqlInsert(sqlconn);
			
			sqlvoter.ResetModifiedFlags();
			sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;
			sqlvoter.AddressMailingId.Data = sqladdress.AddressId.Data;
			sqlvoter.AddressMainHomeId.Data = sqladdress.AddressId.Data;
			sqlvoter.AddressRegistrationId.Data = sqladdress.AddressId.Data;
			sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);

			// Relation key 85 is the same key ProcessFile_F1 uses when it looks up a relationship
			// for the current voter.
			TrlCore_SqlTable_VoterRelation.CreateRelationship(context, sqlconn, DateTimeNow, sqlorg.VoterId.Data, sqlvoter.ContactId.Data, 85, 84);
		}

		/// <summary>
		/// Downloads one filing as text from a fixed URI built from the file id, and returns null
		/// when the request raises a WebException. The id is formatted with "#" placeholders, so
		/// 1234567 gives "1234567.fec" and 0 gives an empty name.
		/// </summary>
		public string GetFECFile(int intFecFileID)
		{
			string strUri = "http://query.nictusa.com/dcdev/posted/" + intFecFileID.ToString("########") + ".fec";
			try
			{
				// SecurityProtocol is a process-wide setting, so this call forces TLS 1.2 for
				// every later request the application makes through ServicePointManager.
				ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strUri);
				request.Timeout = 2000;  // 2 seconds
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				StreamReader streamreader = new System.IO.StreamReader(response.GetResponseStream());
				string strFECFile = streamreader.ReadToEnd();
				streamreader.Close();
				return strFECFile;
			}
			catch (WebException)
			{
				return null;
			}
		}

		/// <summary>
		/// Static menu entry point that takes the context from the sender, runs the form as a modal
		/// dialog with no owner control, and frees its resources once the dialog closes.
		/// </summary>
		public static void Launch
		(
			Object          sender,
			EventArgs       eventargs
		)
		{
			TrlCore_Context       context = (TrlCore_Context)sender.GetContext();
			
			TrlDesk_Compact_UpdateFecFiles process = new TrlDesk_Compact_UpdateFecFiles(context, null);
			process.LaunchAsModalDialog();
			process.FreeResources();
		}

		/// <summary>
		/// Builds a one-column layout with a bold instruction box and the amendment-status
		/// checkbox, and enables the progress bar that ActionProcess drives.
		/// </summary>
		protected override void PrepareControls
		(
			ExtDesk_Panel      panel,
			ExtDesk_Layout     layout
		)
		{
			Text = "Update FEC Files";
			
			layout.OpenSection();
			layout.OpenColumn();
			
			ctlMessage = layout.CreateRichTextBox(320,60,true);
			ctlMessage.SetFontBold();
			ctlMessage.Text = "FEC file records will be updated as appropriate.  Please select the operations to be performed upon these records.";
			layout.NewLine();
			layout.NewHalfLine();
			
			ctlUpdateAmendmentStatus = layout.CreateCheckBox("Update amendment Status",200);
				
			layout.CloseColumn();
			layout.CloseSection();
			
			IncludeProgressBar = true;
		}

		/// <summary>
		/// Runs the optional amendment update first, independently of the file's contents, and then
		/// parses the file. It dispatches on the second line only when the header line has at least
		/// five fields, begins with "HDR" and "FEC", and declares version "6.4". Any other file
		/// returns after the amendment step.
		/// </summary>
		public void ProcessFile
		(
			StreamReader                    streamreader,
			out bool                        flgUpdated
		)
		{
			// Fields within a line are split on control character 28, not on commas.
			char[] fieldSeparatorChar = { (char)28 };
			flgUpdated = false;
			
			if (ctlUpdateAmendmentStatus.Checked == true)
			{
				if (sqlfecfile.OriginalFecFileId.Data != 0)
				{
					UpdatePreviousFiling(out flgUpdated);
				}
			}
			string [] strWords;
			string strLine = streamreader.ReadLine();
			if (strLine == null) return;
		
			strWords = strLine.Split(fieldSeparatorChar);
			if (strWords.Length < 5) return;
			string str = ExtCore_String.TrimLiteral(context, strWords[0]);
			if (str != "HDR") return;
			
			str = ExtCore_String.TrimLiteral(context, strWords[1]);
			if (str != "FEC") return;
			
			string strFECVersion = ExtCore_String.TrimLiteral(context, strWords[2]);
			if (strFECVersion != "6.4") return;
			
			strLine = streamreader.ReadLine();
			if (strLine == null) return;
			
			strWords = strLine.Split(fieldSeparatorChar);

			// Field 0 of the second line selects the handler and field 1 is kept as the filer's
			// FEC number. Report types other than F1N and F1A fall through the switch without
			// further work.
			StrReportType = ExtCore_String.TrimLiteral(context, strWords[0]);
			StrFECNumber = ExtCore_String.TrimLiteral(context, strWords[1]);
			switch (StrReportType)
			{
				case "F1N" :
				case "F1A" :
		        ProcessFile_F1(-999, strWords);
				break;
			}
		}

        /// <summary>
        /// Reads committee, candidate and treasurer details from an F1 line of at least 75 fields,
        /// because index 74 is the highest one read. If the date in field 14 parses, it copies any
        /// changed party, email or website onto the current voter row inside an audit transaction.
        /// </summary>
        public void ProcessFile_F1
        (
		 	int              intFecFileID,
			string []        strWords
        )
        {
			if (strWords.Length < 75) return;
			
			StrCommitteeName = ExtCore_String.TrimLiteral(context, strWords[3]);
			StrCommitteeStreet1 = ExtCore_String.TrimLiteral(context, strWords[5]);
			StrCommitteeStreet2 = ExtCore_String.TrimLiteral(context, strWords[6]);
			StrCommitteeCity = ExtCore_String.TrimLiteral(context, strWords[7]);
			StrCommitteeState = ExtCore_String.TrimLiteral(context, strWords[8]);
			StrCommitteeZipCode = ExtCore_String.TrimLiteral(context, strWords[9]);
			// A bare nine-digit code gets a hyphen, so "123456789" becomes "12345-6789", which
			// CreateCommittee later cuts back to "12345" for ZipCode5.
			if (StrCommitteeZipCode.Length == 9) StrCommitteeZipCode = StrCommitteeZipCode.Substring(0,5) + "-" + StrCommitteeZipCode.Substring(5,4);
			StrParty = ExtCore_String.TrimLiteral(context, strWords[31]);
			StrCommitteeEmail = ExtCore_String.TrimLiteral(context, strWords[11]);
			StrCommitteeURL  =  ExtCore_String.TrimLiteral(context, strWords[13]);
			
			StrCandidateFECNumber = ExtCore_String.TrimLiteral(context, strWords[22]);
			StrCandidateLastName = ExtCore_String.TrimLiteral(context, strWords[23]);
			StrCandidateFirstName = ExtCore_String.TrimLiteral(context, strWords[24]);
			StrCandidateMiddleName = ExtCore_String.TrimLiteral(context, strWords[25]);
			StrCandidatePrefix = ExtCore_String.TrimLiteral(context, strWords[26]);
			StrCandidateSuffix = ExtCore_String.TrimLiteral(context, strWords[27]);
			StrCandidateOffice = ExtCore_String.TrimLiteral(context, strWords[28]);
			StrCandidateState = ExtCore_String.TrimLiteral(context, strWords[29]);
			StrCandidateCD = ExtCore_String.TrimLiteral(context, strWords[30]);

			StrTreasurerLastName = ExtCore_String.TrimLiteral(context, strWords[63]);
			StrTreasurerFirstName = ExtCore_String.TrimLiteral(context, strWords[64]);
			StrTreasurerMiddleName = ExtCore_String.TrimLiteral(context, strWords[65]);
			StrTreasurerPrefix = ExtCore_String.TrimLiteral(context, strWords[66]);
			StrTreasurerSuffix = ExtCore_String.TrimLiteral(context, strWords[67]);
			StrTreasurerStreet1 = ExtCore_String.TrimLiteral(context, strWords[68]);
			StrTreasurerStreet2 = ExtCore_String.TrimLiteral(context, strWords[69]);
			StrTreasurerCity = ExtCore_String.TrimLiteral(context, strWords[70]);
			StrTreasurerState = ExtCore_String.TrimLiteral(context, strWords[71]);
			StrTreasurerZipCode = ExtCore_String.TrimLiteral(context, strWords[72]);
			if (StrTreasurerZipCode.Length == 9) StrTreasurerZipCode = StrTreasurerZipCode.Substring(0,5) + "-" + StrTreasurerZipCode.Substring(5,4);
			StrTreasurerPhone = ExtCore_String.TrimLiteral(context, strWords[74]);
			// The raw treasurer phone text is rewritten by ExtCore_Phone.GetFullFromBadPhone_USA
			// before it is stored.
			StrTreasurerPhone = ExtCore_Phone.GetFullFromBadPhone_USA(context,StrTreasurerPhone);

			DateTime datetime;
			CultureInfo UStimeZone = new CultureInfo("en-US");
			// Field 14 must parse as yyyyMMdd, such as "20120415". If it does not, the method
			// returns before any database write.
			try
			{
				datetime = DateTime.ParseExact(ExtCore_String.TrimLiteral(context, strWords[14]),"yyyyMMdd",UStimeZone.DateTimeFormat);
			}
			catch (Exception)
			{
				return;
			}
			// AssignIfDifferent sets flgDifferent when any of the three values differs from what
			// sqlvoter holds, so the audited update runs only when there is a change.
			bool flgDifferent = false;
			sqlvoter.Party.AssignIfDifferent(StrParty, ref flgDifferent);
			sqlvoter.EmailAddress.AssignIfDifferent(StrCommitteeEmail, ref flgDifferent);
			sqlvoter.WebSite.AssignIfDifferent(StrCommitteeURL, ref flgDifferent);
			if (flgDifferent == true)
			{
				ExtCore_SqlConn sqlconn = null;
				sqlvoter.BeginAuditTran(ref sqlconn, 0, 0, "Update Voter and/or Organization for FEC F1 info");
				sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
				sqlvoter.CommitAuditTran(ref sqlconn);
			}
			// Looks for a relationship with key 85 whose subject is this voter, the same key
			// CreateTreasurer writes.
			sqlvoterrelation.AltWhere(sqlvoterrelation.SubjectVoterKey,"=",sqlvoter.ContactId.Data);
			sqlvoterrelation.AltWhereAnd(sqlvoterrelation.RelationKey,"=",85);
			sqlvoterrelation.SqlReadConditional();
        }

        public int ProcessFile_F3
        (
		 	int              intFecFileID,
			string []        strWords
        )
        {
			return 0;
        }

        public int ProcessFile_F3T
        (
		 	int              intFecFileID,
			string []        strWords
        )
        {
			return 0;
        }

        public int ProcessFile_F3X
        (
		 	int              intFecFileID,
			string []        strWords
        )
        {
			return 0;
        }
        
        /// <summary>
        /// Finds the filing that the current record amends and sets its Amended flag, reporting
        /// true only when it actually changes that flag.
        /// </summary>
        public void UpdatePreviousFiling(out bool flgUpdated
        )
        {
			flgUpdated = false;
			TrlCore_SqlTable_FecFile sqlfecfileprev = new TrlCore_SqlTable_FecFile(context);
			sqlfecfileprev.SelectColumn(sqlfecfileprev.FecFileId);
			sqlfecfileprev.SelectColumn(sqlfecfileprev.OriginalFecFileId);
			sqlfecfileprev.SelectColumn(sqlfecfileprev.AmendmentNumber);
			sqlfecfileprev.SelectColumn(sqlfecfileprev.Amended);
			
			int intRetcode;
			
			// For the first amendment, the previous filing is the original itself and is read by
			// its key. Otherwise the code finds the sibling with the same original id and the next
			// lower number, so amendment 3 of original 500 looks for original 500, amendment 2.
			if (sqlfecfile.AmendmentNumber.Data == 1)
				intRetcode = sqlfecfileprev.SqlReadConditional(null,sqlfecfile.OriginalFecFileId.Data);
			else
			{
				sqlfecfileprev.AltWhere(sqlfecfileprev.OriginalFecFileId,"=",sqlfecfile.OriginalFecFileId.Data);
				sqlfecfileprev.AltWhereAnd(sqlfecfileprev.AmendmentNumber,"=",sqlfecfile.AmendmentNumber.Data - 1);
				intRetcode = sqlfecfileprev.SqlReadConditional();
			}
			// A return code of 0 means a row was found. When no row is found, nothing is written
			// and flgUpdated stays false.
			if (intRetcode == 0)
			{
				// A filing already marked as amended is left alone and not counted, so running the
				// process again does not increase the update count.
				if (sqlfecfileprev.Amended.Data == false)
				{
					ExtCore_SqlConn sqlconn = null;
					sqlfecfileprev.BeginAuditTran(ref sqlconn, 0, 0, "Update FEC File Amendment Status");
					sqlfecfileprev.Amended.Data = true;
					sqlfecfileprev.SqlUpdate(sqlconn,sqlfecfileprev.FecFileId.Data);
					sqlfecfileprev.CommitAuditTran(ref sqlconn);
					flgUpdated = true;
				}
			}
        }

		/// <summary>
		/// No parameters are checked, so the run starts with whatever state the checkbox has.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
