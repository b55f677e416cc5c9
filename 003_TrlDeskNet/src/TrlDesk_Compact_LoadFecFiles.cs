/*
 * Loads a directory of FEC filing files into the database, one row per filing, each time the
 * panel's process action runs. ActionProcess takes the numeric id from each file name, picks a
 * header parser by id range (V64, V70, V80 or V81), and that parser checks the HDR line, reads
 * amendment data and routes the second line by report type to an F1, F3, F3T or F3X handler. F1
 * handlers create the committee, its treasurer and its candidate when no organization has the
 * filer's FEC number, and the V81 handler can also amend an existing committee; the F3-type
 * handlers add a report row for a committee that already exists. All of these share the parsed Str
 * fields, the amendment fields, UpdatingFecFile and a set of table objects built at the start of
 * ActionProcess, so they only work after that setup and in the order the loop calls them. Each
 * handler returns 0 when the file was written and nonzero when it was skipped.
 */
namespace TrlDeskNet {
   using ExtCore;
   using ExtDeskNet;
   using System;

   using System.Threading;
   using System.Windows.Forms;

   using System.IO;

   using TrlCore;
   using System.Security.Cryptography;
   using System.Data;
   using System.Net;

   /***********************************************************************************/
   // TrlDesk_Compact_LoadFecFiles
   /***********************************************************************************/
   public class TrlDesk_Compact_LoadFecFiles:TrlDesk_Panel_Process {
      /// <summary>
      /// Browse button made in PrepareControls; its handler OnClickBrowse copies a chosen folder
      /// into ctlDir.
      /// </summary>
      public ExtDesk_Button         ctlBrowse;
      public ExtDesk_IntegerBox     ctlEnd;
      public ExtDesk_IntegerBox     ctlStart;
      /// <summary>
      /// Bold note at the top of the panel; PrepareControls fills it with fixed text and nothing
      /// else in this class writes to it.
      /// </summary>
      public ExtDesk_RichTextBox    ctlMessage;
      /// <summary>
      /// Directory text box. ActionProcess rejects it when empty or not an existing directory, then
      /// stores its text under registry key 52295, which PrepareControls reads back to seed the box
      /// on the next launch.
      /// </summary>
      public ExtDesk_TextBox        ctlDir;

      /// <summary>
      /// Amendment number parsed from header field 6. Each header parser resets it to 0 before
      /// parsing, so it stays 0 for a file that is not an amendment; UpdatePreviousFiling uses it
      /// to find the filing being replaced.
      /// </summary>
      public int AmendmentNumber = 0;
      /// <summary>
      /// Organization id of the committee an F1 file belongs to, set from the found organization
      /// row or right after CreateCommittee inserts one. It is kept apart from sqlorg because
      /// CreateCandidate later reuses sqlorg for the candidate's organization row, so by the time
      /// the FecFile row is built sqlorg.OrgId no longer names the committee.
      /// </summary>
      public int CommitteeOrgId = 0;
      /// <summary>
      /// Number taken from the header's "FEC-" field, e.g. "FEC-123456" gives 123456. Zero means
      /// the file is not an amendment; every handler checks it before copying the amendment columns
      /// and calling UpdatePreviousFiling.
      /// </summary>
      public int OriginalFecFileID = 0;
      /// <summary>
      /// Taken once at the start of ActionProcess and used as CreateDate for every voter and as the
      /// date of every relationship written in the run, so all records from one run share it.
      /// Attribute rows use DateTime.Now.Date instead.
      /// </summary>
      public DateTime DateTimeNow;

      /// <summary>
      /// Values parsed from the current file's F1 record (and from its header, for StrSoftware and
      /// StrSoftwareVersion) and read by CreateCommittee, CreateTreasurer, CreateCandidate,
      /// AmendCommittee and AmendTreasurer. They are fields rather than parameters, so the F1
      /// parser must fill them before those helpers run; a field the current parser does not assign
      /// keeps its value from an earlier file.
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
      /// <summary>
      /// Raw, untrimmed field 4 of the F1 record, assigned only by ProcessFile_V81_F1;
      /// AmendCommittee replaces the committee address only when it equals "X".
      /// </summary>
      public string StrCommitteeChangeOfAddress;
      public string StrCommitteeCity;
      public string StrCommitteeEmail;
      public string StrCommitteeName;
      public string StrCommitteeState;
      public string StrCommitteeStreet1;
      public string StrCommitteeStreet2;
      /// <summary>
      /// Committee type code that drives the attribute choice and organization type in
      /// CreateCommittee. The V64, V70 and V80 F1 parsers force "A"; ProcessFile_V81_F1 reads it
      /// from field 21.
      /// </summary>
      public string StrCommitteeType;
      public string StrCommitteeURL;
      public string StrCommitteeZipCode;
      /// <summary>
      /// yyyyMMdd text of F1 field 14, assigned by ProcessFile_V81_F1 and parsed by CreateCommittee
      /// and AmendCommittee.
      /// </summary>
      public string StrEffectiveDate;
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
      /// FecFile table object created once per run. ActionProcess reads the row for the current
      /// file id into it before parsing, and the F1 update path compares the new values against
      /// that loaded row; the insert paths call SqlInitialize first and reuse it as the row buffer.
      /// </summary>
      public TrlCore_SqlTable_FecFile sqlfecfile;
      /// <summary>
      /// Organization table object whose column list is set in ActionProcess. ReadbyCommitteeId
      /// loads the committee matching StrFECNumber into it, and later steps read OrgId and VoterId
      /// from whatever row it holds at that moment, so the order of reads, inserts and
      /// SqlInitialize calls on it matters.
      /// </summary>
      public TrlCore_SqlTable_Organization sqlorg;
      /// <summary>
      /// Address buffer shared by CreateCommittee, CreateTreasurer and AmendCommittee; after
      /// SqlInsertIfNotFound its AddressId feeds the link rows and voter address ids written next.
      /// </summary>
      public TrlCore_SqlTable_Address sqladdress;
      /// <summary>
      /// Voter table object reused as the buffer for committee, treasurer and candidate records.
      /// After CreateTreasurer it still holds the treasurer, which CreateCandidate relies on when
      /// the candidate's names match the treasurer's.
      /// </summary>
      public TrlCore_SqlTable_Voter sqlvoter;
      /// <summary>
      /// Buffer for voter-to-address link rows written by CreateCommittee, CreateTreasurer and
      /// AmendCommittee.
      /// </summary>
      public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
      /// <summary>
      /// Buffer for attribute rows: the committee attributes written by CreateCommittee and the
      /// attribute 10213 row written by the F3T handlers.
      /// </summary>
      public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment;
      /// <summary>
      /// Created in ActionProcess; AmendTreasurer declares a local object with the same name, so
      /// that method works on its own instance and not on this one.
      /// </summary>
      public TrlCore_SqlTable_VoterRelation sqlvoterrelation;

      /// <summary>
      /// True when the current file id already has a FecFile row. With it set, the F3, F3T and F3X
      /// dispatch cases return 1 at once, and the F1 handlers only update the stored row's address
      /// and treasurer columns instead of inserting anything.
      /// </summary>
      public bool UpdatingFecFile = false;

   /// <summary>
   /// Sets the base panel's window id, preference version and AutoAccept; the controls themselves
   /// are built later in PrepareControls.
   /// </summary>
   public TrlDesk_Compact_LoadFecFiles(TrlCore_Context context, Control controlOwner) : base(context,controlOwner) {
      WindowId = 51740; // Compact_LoadFecFile
      WindowPreferenceVersion = 1;
      AutoAccept = true;
   }

   /// <summary>
   /// Runs the load over every file in the chosen directory and reports the counts. Table objects
   /// and their column lists are set up first, then the directory is checked, then each file is
   /// handled in the order GetFiles returns: name check, id parse, lookup of an existing FecFile
   /// row, then the version handler chosen by id. A handler result of 0 counts the file as
   /// processed and any other value as skipped; files passed over for their name or for an id below
   /// 416815 add to neither count. Returns Abort on a bad directory and OK otherwise.
   /// </summary>
   public override DialogResult ActionProcess(object sender, EventArgs eventargs) {
      int intFecFileID,state;

                  int intCountProcessed = 0;
                  int intCountSkipped = 0;

                  // One timestamp for the whole run; see DateTimeNow.
                  DateTimeNow = DateTime.Now;
                  // SelectAll so the row read for each file carries every column the F1 update
                  // path compares and writes back.
                  sqlfecfile = new TrlCore_SqlTable_FecFile(context);
                  sqlfecfile.SelectAll();

      // Column list for organization reads such as ReadbyCommitteeId; OrgId and VoterId are the
      // values the handlers and helpers read back from it.
      sqlorg = new TrlCore_SqlTable_Organization(context);
      sqlorg.SelectColumn(sqlorg.OrgId);
      sqlorg.SelectColumn(sqlorg.FECNumber);
      sqlorg.SelectColumn(sqlorg.SoftwareId);
      sqlorg.SelectColumn(sqlorg.CandidateFECNumber);
      sqlorg.SelectColumn(sqlorg.CD);
      sqlorg.SelectColumn(sqlorg.CandidateOffice);
      sqlorg.SelectColumn(sqlorg.CandidateState);
      sqlorg.SelectColumn(sqlorg.DateNextOperation);
      sqlorg.SelectColumn(sqlorg.DateOrganized);
      sqlorg.SelectColumn(sqlorg.FilingStatusId);
      sqlorg.SelectColumn(sqlorg.NextOperationId);
      sqlorg.SelectColumn(sqlorg.NextOperationNote);
      sqlorg.SelectColumn(sqlorg.OfficeTypeId);
      sqlorg.SelectColumn(sqlorg.OrgTypeId);
      sqlorg.SelectColumn(sqlorg.VoterId);

      // Column list for voter reads; AmendCommittee reads the committee voter through it and uses
      // ContactId, the address ids and EffectiveAddressDate from that read.
      sqlvoter = new TrlCore_SqlTable_Voter(context);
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
      sqlvoter.SelectColumn(sqlvoter.EffectiveAddressDate);

      // The remaining table objects select all columns; they serve mostly as insert buffers for
      // the helpers.
      sqladdress = new TrlCore_SqlTable_Address(context);
      sqladdress.SelectAll();

      sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
      sqlvoteraddress.SelectAll();

      sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      sqlvoterattributeassignment.SelectAll();

      sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
      sqlvoterrelation.SelectAll();

      // The directory is checked only after the table objects are built, and an empty or missing
      // directory returns Abort before any file is read.
      if (ctlDir.Text == "") {
             ExtDesk_Util.DisplayError("Please enter a directory name");
             return DialogResult.Abort;
      }

      if (System.IO.Directory.Exists(ctlDir.Text) == false) {
             ExtDesk_Util.DisplayError("Directory \"" + ctlDir.Text + "\" not found.");
             return DialogResult.Abort;
      }

      // Remembers the directory under the same registry key PrepareControls reads, so the next
      // launch starts there.
      ExtCore_User.SetRegistry(context,52295, ctlDir.Text);

      // Every file in the directory is listed, not only .fec files, and the progress maximum is
      // that count, so files that are passed over still advance the bar.
      string[] strFile = System.IO.Directory.GetFiles(ctlDir.Text);
      ProgressBar_Overall.Maximum = strFile.Length;
      for (int i = 0; i < strFile.Length; i++) {
         // The label shows the counts before the current file is handled, so it lags one file
         // behind; the final message gives the real totals.
         Label_Overall.Text = "Loading FEC files -- " + intCountProcessed.ToString() + " files processed, " + intCountSkipped.ToString() + " files skipped";
         ProgressBar_Overall.PerformStep();
         // DoEvents lets the dialog process input between files, which is how a cancel can set
         // CancelFlag; the check comes before the next file is opened, so a file already being
         // loaded always finishes first.
         ExtCore_Application.DoEvents(context);
         if (CancelFlag == true) { break; }

         string strFullFileName = strFile[i];
         string strFileName = System.IO.Path.GetFileName(strFullFileName);
         string strFileID;
         // Ids have 6 or 7 digits: "123456.fec" is 10 characters and gives "123456", "1234567.fec"
         // is 11 and gives "1234567". Names of those lengths without a lowercase ".fec" ending are
         // passed over uncounted, since the compare is case-sensitive, and a name of any other
         // length throws, which ends the run.
         if (strFileName.Length == 10) {
            if (strFileName.Substring( 6, 4) != ".fec") continue;
            strFileID = strFileName.Substring(0, 6);
         } else if (strFileName.Length == 11) {
            if (strFileName.Substring( 7, 4) != ".fec") continue;
            strFileID = strFileName.Substring(0, 7);
         } else throw (new ExtCore_Exception(null));

         // Int32.Parse throws on a non-digit prefix such as "ab1234.fec", which also ends the run.
         intFecFileID = Int32.Parse(strFileID);
         ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - intFecFileID = " + intFecFileID);
         // -------------------------------------------------------------
         state = sqlfecfile.SqlReadConditional(null, intFecFileID);    // no lock

         // SqlReadConditional returning 0 means a row with this id already exists and is now
         // loaded in sqlfecfile; the handlers read UpdatingFecFile rather than this state value.
         if (state == 0) {
            // Update of existing FecFile
            UpdatingFecFile = true;
         } else {
            // New FecFile
            UpdatingFecFile = false;
         }
         // The reader is opened before the id range checks, so even a file that is then passed
         // over is opened; a null reader throws and ends the run.
         System.IO.StreamReader streamreader = TrlCore_SqlTable_FecFile.GetReaderFromFile(context,strFullFileName);
         if (streamreader == null) { throw(new ExtCore_Exception(null));}
         // The finally block closes the reader on every way out of this try, including continue, a
         // handler's nonzero return and an exception thrown by a header parser.
         try {
            // Ids below 416815 are passed over; the continue still runs the finally, but neither
            // counter is increased.
            if (intFecFileID < 416815) {
               continue;
            }
                        // The version is chosen from the id alone, not from the header: e.g.
                        // 720372 goes to ProcessFile_V64, 720373 through 746175 to V70, 746176
                        // through 900009 to V80, and 900010 or higher to V81. Each header parser
                        // then demands its own version string, so a file whose header disagrees
                        // with its id range is skipped by V64 and throws in the others.
                        if (intFecFileID < 720373) {
               state = ProcessFile_V64(intFecFileID,streamreader); 
               if (state != 0) { intCountSkipped++; continue; }
            } else if (intFecFileID < 746176) {
               state = ProcessFile_V70(intFecFileID,streamreader); 
               if (state != 0) { intCountSkipped++; continue; }
            } else if (intFecFileID < 900010) {
               state = ProcessFile_V80(intFecFileID,streamreader);
               if (state != 0) { intCountSkipped++; continue; }
            } else {
               state = ProcessFile_V81(intFecFileID,streamreader);
               if (state != 0) { intCountSkipped++; continue; }
            }
         } finally {
            streamreader.Close();
         }
         // Reached only when the handler returned 0.
         intCountProcessed++;
      }
      // Shown once after the loop, also after a cancel.
      string str = "FEC file load operation complete, " + intCountProcessed.ToString() + " FEC files processed, " + intCountSkipped.ToString() + " files skipped.";
      ExtCore_Util.DisplayResult(context,this,str);
      return DialogResult.OK;
   }

   /// <summary>
   /// Brings an existing committee in line with a newer F1. When the file flags a change of address
   /// ("X") and its effective date is later than the committee voter's EffectiveAddressDate, the
   /// committee's address is replaced; AmendTreasurer then runs in every case. It expects sqlorg to
   /// hold the committee's organization row, as loaded by ReadbyCommitteeId in ProcessFile_V81_F1,
   /// and StrCommitteeChangeOfAddress and StrEffectiveDate to be set by that parser; all writes use
   /// the caller's connection and audit transaction.
   /// </summary>
   public void AmendCommittee(ExtCore_SqlConn sqlconn) {
      // Takes the id from the organization row the caller read, so the FecFile row's OrgId stays
      // tied to this committee.
      CommitteeOrgId = sqlorg.OrgId.Data;

      // Loads the committee's voter record so its address ids and effective date can be compared
      // and then updated.
      sqlvoter.SqlRead(sqlconn,sqlorg.VoterId.Data);
      if (StrCommitteeChangeOfAddress == "X") {
         bool flag;
         // The parse flag is not consulted; only the date comparison below decides whether
         // anything changes.
         DateTime dateEffective = ExtCore_DateTime.ParseExact(context,StrEffectiveDate,"yyyyMMdd",out flag);
         // An equal or earlier effective date leaves the record untouched, so loading an older F1
         // after a newer one does not roll the address back.
         if (dateEffective > sqlvoter.EffectiveAddressDate.Data) {
            sqladdress.SqlInitialize();
            sqladdress.AddressTypeId.Data = 2;
            sqladdress.NationCode.Text = "US";
            sqladdress.City.Assign_Truncate(StrCommitteeCity);
            sqladdress.State.Assign_Truncate(StrCommitteeState);
            sqladdress.Street.Assign_Truncate(StrCommitteeStreet1);
            sqladdress.Street2.Assign_Truncate(StrCommitteeStreet2);
            sqladdress.ZipCode.Assign_Truncate(StrCommitteeZipCode);
            // Only a ZIP of at least five characters fills ZipCode5, e.g. "12345-6789" gives
            // "12345"; a shorter one leaves ZipCode5 as SqlInitialize set it.
            if (StrCommitteeZipCode.Length >= 5) sqladdress.ZipCode5.Assign_Truncate(StrCommitteeZipCode.Substring(0,5));
            // SqlInsertIfNotFound leaves AddressId set to either a new row or an existing matching
            // one, which the comparison below uses.
            sqladdress.SqlInsertIfNotFound(sqlconn);
            // If the new address is already the committee's display address, only the effective
            // date is written below.
            if (sqladdress.AddressId.Data != sqlvoter.AddressDefaultDisplayId.Data) {
               // Address is different - set the voter address record fields
               sqlvoteraddress.AltWhere(sqlvoteraddress.ContactId,"=",sqlvoter.ContactId.Data);
               sqlvoteraddress.AltWhereAnd (sqlvoteraddress.AddressId,"=",sqladdress.AddressId.Data);  
               // Looks for an existing link between this voter and address, so a link already
               // stored is not inserted a second time.
               int state = sqlvoteraddress.SqlReadConditional(sqlconn);      // no lock
               // No link found: a new one is inserted with the same four role flags
               // CreateCommittee sets for a committee address.
               if (state != 0) {
                  sqlvoteraddress.SqlInitialize();
                  sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
                  sqlvoteraddress.Flag_DefaultDisplay.Data = true;
                  sqlvoteraddress.Flag_Mailing.Data        = true;
                  sqlvoteraddress.Flag_MainWork.Data       = true;
                  sqlvoteraddress.Flag_Registration.Data   = true;
                  sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
                  sqlvoteraddress.SqlInsert(sqlconn);
               }

               // Points the four address roles used for committees at the new address;
               // AddressMainHomeId is not touched, matching the flags on the link.
               sqlvoter.AddressDefaultDisplayId.Data  = sqladdress.AddressId.Data;
               sqlvoter.AddressMailingId.Data         = sqladdress.AddressId.Data;
               sqlvoter.AddressMainWorkId.Data        = sqladdress.AddressId.Data;
               sqlvoter.AddressRegistrationId.Data    = sqladdress.AddressId.Data;
            }
            // Stored even when the address id did not change, so later files compare against this
            // effective date.
            sqlvoter.EffectiveAddressDate.Data = dateEffective;
            sqlvoter.SqlUpdate(sqlconn,sqlvoter.ContactId.Data);
         }
      }
      // Runs whether or not the address changed, and even when the change-of-address flag is
      // absent.
      AmendTreasurer(sqlconn);
   }

   /// <summary>
   /// Reconciles the committee's treasurer relationships (relation key 85, the key CreateTreasurer
   /// writes) with the treasurer named in the file. Only last and first names are compared, after
   /// ToLower; a relationship whose treasurer differs is moved to relation key 71 together with its
   /// reciprocal row, and a new treasurer is created when no matching one remains. A treasurer with
   /// the same names but a different first street line is left as it is.
   /// </summary>
   public void AmendTreasurer(ExtCore_SqlConn sqlconn) {
      // Local object shadowing the field of the same name, so the join and column list set up here
      // stay separate from the field.
      TrlCore_SqlTable_VoterRelation sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
      // Joins each relation to its object voter and, by outer join, that voter's mailing address,
      // so a treasurer without a mailing address still appears in the result.
      sqlvoterrelation.Join_VoterObject();
      sqlvoterrelation.sqlvoterObject.JoinOuter_MailingAddress();

      sqlvoterrelation.SelectColumn(sqlvoterrelation.VoterRelationKey       );
      sqlvoterrelation.SelectColumn(sqlvoterrelation.RelationKey            );
      sqlvoterrelation.SelectColumn(sqlvoterrelation.ReciprocalVoterRelationKey);
      sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterObject.LastName     );
      sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterObject.FirstName    );
      sqlvoterrelation.SelectColumn(sqlvoterrelation.sqlvoterObject.sqladdressMailing.Street );
      // Filters to the committee's own relations: subject is the committee voter taken from
      // sqlorg, and relation key 85 as written by CreateTreasurer.
      sqlvoterrelation.AltWhere(sqlvoterrelation.SubjectVoterKey,"=",sqlorg.VoterId.Data);
      sqlvoterrelation.AltWhereAnd(sqlvoterrelation.RelationKey,"=",85);
      // Loads all matching rows into dtable; the branches below act on 0 rows, exactly 1 row, or
      // more than 1 row.
      sqlvoterrelation.SqlLoad(sqlconn);      // no lock

       /* if there is no existing treasurer relationship, create one for the committee. */

      if (sqlvoterrelation.dtable.Rows.Count == 0) {
         /* set the FEC treasurer/committee voter relation */
         CreateTreasurer(sqlconn);

      } else if (sqlvoterrelation.dtable.Rows.Count == 1) {

         /* get the existing treasurer relationship from the database. */

         sqlvoterrelation.GetData(0);

         /* determine if the existing relationship is the same as the file information. */

         /* if the information on the relationship is different, then create a new
            treasurer and associate it with a new relationship and retire the old
            relationship. */

         if (sqlvoterrelation.sqlvoterObject.LastName.Text.ToLower() != StrTreasurerLastName.ToLower() ||
             sqlvoterrelation.sqlvoterObject.FirstName.Text.ToLower() != StrTreasurerFirstName.ToLower()) {

                /* it is a new relationship- discontinue the old relationship. */
            sqlvoterrelation.RelationKey.Data = 71;
            // Writes key 71 to this row by its VoterRelationKey, which takes it out of the key-85
            // filter on later runs.
            sqlvoterrelation.SqlUpdate(sqlconn,sqlvoterrelation.VoterRelationKey.Data);

                /* discontinue the reciprocal relationship. */
            sqlvoterrelation.SqlRead(sqlconn,sqlvoterrelation.ReciprocalVoterRelationKey.Data);
            // The reciprocal row has just been read into the same object, replacing the treasurer
            // row, and is given key 71 as well before the new treasurer is created.
            sqlvoterrelation.RelationKey.Data = 71;
            sqlvoterrelation.SqlUpdate(sqlconn,sqlvoterrelation.VoterRelationKey.Data);

                /* create the new relationship. */
            CreateTreasurer(sqlconn);

        } else if (sqlvoterrelation.sqlvoterObject.sqladdressMailing.Street.Text.ToLower() != StrTreasurerStreet1.ToLower()) {
                /* same treasurer with a different address - the address is left unchanged. */
        }
      } else {
            /* there are more than 1 existing relationships.
               find the relationship with the same name, and discontinue the others */

      TrlCore_SqlTable_VoterRelation sqlvoterrelationup = new TrlCore_SqlTable_VoterRelation(context);
      // Separate object for the reciprocal rows, so reading one does not disturb the row
      // GetData(j) placed in sqlvoterrelation.
      sqlvoterrelationup.SelectColumn(sqlvoterrelationup.VoterRelationKey);
      sqlvoterrelationup.SelectColumn(sqlvoterrelationup.RelationKey     );

      // Starts at the row count and drops by one per retired relation; e.g. 3 rows of which 1
      // matches the file's treasurer end at 1, so no new treasurer is made, while 3 mismatches end
      // at 0 and one new treasurer is created after the loop.
      int intSameCount = sqlvoterrelation.dtable.Rows.Count;
      for (int j = 0; j < sqlvoterrelation.dtable.Rows.Count;j++) {
         sqlvoterrelation.GetData(j);

         // Same test as the single-row case: last and first names after ToLower; middle name,
         // suffix and address are not compared.
         if (sqlvoterrelation.sqlvoterObject.LastName.Text.ToLower() != StrTreasurerLastName.ToLower() ||
             sqlvoterrelation.sqlvoterObject.FirstName.Text.ToLower() != StrTreasurerFirstName.ToLower()) {

                /* it is a new relationship- discontinue the old relationship. */
            sqlvoterrelation.RelationKey.Data = 71;
            sqlvoterrelation.SqlUpdate(sqlconn,sqlvoterrelation.VoterRelationKey.Data);

            // The reciprocal row is read by the key stored on the current relation row and then
            // set to 71 too.
            sqlvoterrelationup.SqlRead(sqlconn,sqlvoterrelation.ReciprocalVoterRelationKey.Data);
            sqlvoterrelationup.RelationKey.Data = 71;
            sqlvoterrelationup.SqlUpdate(sqlconn,sqlvoterrelationup.VoterRelationKey.Data);
            intSameCount--;
         }
      }

      // A new treasurer is created only when every existing relation was retired.
      if (intSameCount == 0) CreateTreasurer(sqlconn);
      }
   }

   /// <summary>
   /// Adds the candidate named in the F1 record: a voter, or the treasurer's voter when the names
   /// match, a relationship from the committee voter with keys 81 and 80, and an organization row
   /// carrying the candidate's FEC id. It must run right after CreateTreasurer, while sqlvoter
   /// still holds the treasurer and sqlorg the committee's organization, because it reads
   /// sqlvoter.ContactId and sqlorg.VoterId. It leaves sqlorg holding the candidate's organization,
   /// which is why CreateCommittee takes CommitteeOrgId before calling it.
   /// </summary>
   public void CreateCandidate(ExtCore_SqlConn sqlconn) {
    
        /* if the candidate name information in the FEC file is blank, don't create
           a candidate voter. */

      if (StrCandidateLastName == "" && StrCandidateFirstName == "") return;

      // Exact, case-sensitive match on last, first and middle names; when all three equal the
      // treasurer's, sqlvoter still holds the treasurer, so the relationship below points at that
      // same voter. Blank middle names on both sides count as equal.
      if (StrCandidateLastName == StrTreasurerLastName && StrCandidateFirstName == StrTreasurerFirstName && StrCandidateMiddleName == StrTreasurerMiddleName) {
                    // the candidate is the treasurer just created - reuse that voter
      } else {
                    // If there is new information for the candidate, always create a new voter
         sqlvoter.SqlInitialize();
         // Contributor type 1, the same value CreateTreasurer gives the treasurer.
         sqlvoter.ContributorTypeId.Data = 1;
         sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
         sqlvoter.CreateDate.Data = this.DateTimeNow;
         sqlvoter.LastName     .Assign_Truncate(StrCandidateLastName);
         sqlvoter.FirstName    .Assign_Truncate(StrCandidateFirstName);
         sqlvoter.MiddleName   .Assign_Truncate(StrCandidateMiddleName);
         sqlvoter.Title        .Assign_Truncate(StrCandidatePrefix);
         sqlvoter.Suffix       .Assign_Truncate(StrCandidateSuffix);
         sqlvoter.SqlInsert(sqlconn);
      }
      // Relationship from the committee voter (sqlorg.VoterId) to the candidate voter, dated with
      // the run's DateTimeNow.
      TrlCore_SqlTable_VoterRelation.CreateRelationship(context,sqlconn,this.DateTimeNow,sqlorg.VoterId.Data,sqlvoter.ContactId.Data,
              81,
              80);

      // Reinitializes sqlorg, so the committee row it held is gone from the buffer; the new row
      // ties the candidate FEC id to the candidate voter.
      sqlorg.SqlInitialize();
      sqlorg.FECNumber.Assign_Truncate(StrCandidateFECNumber);
      sqlorg.VoterId.Data = sqlvoter.ContactId.Data;
      sqlorg.SqlInsert(sqlconn);

   }

   /// <summary>
   /// Creates a committee from scratch when no organization has the file's FEC number: a committee
   /// voter, its attribute rows, its address and link, an organization row, then the treasurer and
   /// the candidate. Each step reads ids produced by the step before it (voter ContactId,
   /// AddressId, OrgId), so the steps cannot be reordered freely. CommitteeOrgId is captured right
   /// after the organization insert, before CreateCandidate reuses sqlorg.
   /// </summary>
   public void CreateCommittee(ExtCore_SqlConn sqlconn) {
      bool flagNonStandard = false;
      bool flag;
      // Effective date from StrEffectiveDate; it becomes the voter's EffectiveAddressDate and, for
      // an F1N file, the organization's DateOrganized.
      DateTime dateEffective = ExtCore_DateTime.ParseExact(context,StrEffectiveDate,"yyyyMMdd",out flag);

      /* create a new committee voter record. */
      sqlvoter.SqlInitialize();
      // Contributor type 4 marks the committee voter; the committee name is stored in FirstName
      // and there is no last name.
      sqlvoter.ContributorTypeId.Data = 4;
      sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
      sqlvoter.CreateDate.Data = this.DateTimeNow;
      sqlvoter.FirstName        .Assign_Truncate(StrCommitteeName);
      sqlvoter.Party            .Assign_Truncate(StrParty);
      sqlvoter.EmailAddress     .Assign_Truncate(StrCommitteeEmail);
      sqlvoter.WebSite          .Assign_Truncate(StrCommitteeURL);
      sqlvoter.EffectiveAddressDate.Data = dateEffective;
      // The insert gives sqlvoter the ContactId that the attribute, address link, address update
      // and organization row below all use.
      sqlvoter.SqlInsert(sqlconn);

      /* create the FEC_Candidate_Committee_File attribute */

      sqlvoterattributeassignment.SqlInitialize();
      // Attribute 10259 is added to every committee this method creates, before the standard or
      // non-standard choice.
      sqlvoterattributeassignment.AttributeId.Data = 10259;
      sqlvoterattributeassignment.DateTimeSet.Data = DateTime.Now.Date;
      sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
      sqlvoterattributeassignment.SqlInsert(sqlconn);

      /* create the appropriate committee or party attribute. */

      switch (StrCommitteeType) {
      // Type "A" is non-standard unless the party is "REP", and office "P" makes it non-standard
      // for any party; types "G" and "H" are non-standard, and every other type stays standard.
      // E.g. A/REP/H gives standard, while A/DEM/H and A/REP/P give non-standard.
      case "A": /* campaign committee (House, Senate or President) */
         if (StrParty != "REP") flagNonStandard = true;
         switch (StrCandidateOffice) {
         case "H":
            break;
         case "P":
            flagNonStandard = true;
            break;
         }
         break;
      case "G":
      case "H":
         flagNonStandard = true;
         break;
      }

      // Exactly one of attribute 11067 (non-standard) or 10209 (standard) is added.
      if (flagNonStandard) {

         /* create the FEC_Campaign_Committee_Non_Standard attribute */

         sqlvoterattributeassignment.SqlInitialize();
         sqlvoterattributeassignment.AttributeId.Data = 11067;
         sqlvoterattributeassignment.DateTimeSet.Data = DateTime.Now.Date;
         sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
         sqlvoterattributeassignment.SqlInsert(sqlconn);
      } else {

         /* create the FEC_Campaign_Committee_Standard attribute */

         sqlvoterattributeassignment.SqlInitialize();
         sqlvoterattributeassignment.AttributeId.Data = 10209;
         sqlvoterattributeassignment.DateTimeSet.Data = DateTime.Now.Date;
         sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
         sqlvoterattributeassignment.SqlInsert(sqlconn);

      }

      /* create the committee address */

      sqladdress.SqlInitialize();
      // Address type 2 and nation "US" are fixed here, the same values used for treasurer and
      // amended committee addresses.
      sqladdress.AddressTypeId.Data = 2;
      sqladdress.NationCode.Text = "US";
      sqladdress.City.Assign_Truncate(StrCommitteeCity);
      sqladdress.State.Assign_Truncate(StrCommitteeState);
      sqladdress.Street.Assign_Truncate(StrCommitteeStreet1);
      sqladdress.Street2.Assign_Truncate(StrCommitteeStreet2);
      sqladdress.ZipCode.Assign_Truncate(StrCommitteeZipCode);
      // ZipCode5 takes the first five characters only when the ZIP has at least five, e.g.
      // "12345-6789" gives "12345".
      if (StrCommitteeZipCode.Length >= 5) sqladdress.ZipCode5.Assign_Truncate(StrCommitteeZipCode.Substring(0,5));

      // Reuses a matching stored address when there is one; either way AddressId is set for the
      // link below.
      sqladdress.SqlInsertIfNotFound(sqlconn);

      /* create the voter address record using other address information */

      sqlvoteraddress.SqlInitialize();
      // The committee's link is flagged for default display, mailing, main work and registration,
      // the same four roles the voter's address ids are pointed at next.
      sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
      sqlvoteraddress.Flag_DefaultDisplay.Data = true;
      sqlvoteraddress.Flag_Mailing.Data        = true;
      sqlvoteraddress.Flag_MainWork.Data       = true;
      sqlvoteraddress.Flag_Registration.Data   = true;
      sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
      sqlvoteraddress.SqlInsert(sqlconn);

      /* update the committee voter record to point to the committee address*/

      sqlvoter.ResetModifiedFlags();
      // With the modified flags just reset, only these four ids are marked changed for the update
      // that follows.
      sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;
      sqlvoter.AddressMailingId.Data        = sqladdress.AddressId.Data;
      sqlvoter.AddressMainWorkId.Data       = sqladdress.AddressId.Data;
      sqlvoter.AddressRegistrationId.Data   = sqladdress.AddressId.Data;
      sqlvoter.SqlUpdate(sqlconn,sqlvoter.ContactId.Data);

      /* create an organization record linking it with the committee voter record. */
      sqlorg.SqlInitialize();
      // Organization row for the committee; office, state, district and candidate FEC id come from
      // the F1 record.
      sqlorg.FECNumber.Assign_Truncate(StrFECNumber);
      sqlorg.CandidateOffice.Assign_Truncate(StrCandidateOffice);
      sqlorg.CandidateState.Assign_Truncate(StrCandidateState);
      sqlorg.CD.Assign_Truncate(StrCandidateCD);
      sqlorg.CandidateFECNumber.Assign_Truncate(StrCandidateFECNumber);
      sqlorg.VoterId.Data = sqlvoter.ContactId.Data;
      // DateOrganized is set only for a new filing, F1N; an F1A leaves it as SqlInitialize set it.
      if (StrReportType == "F1N") {
         sqlorg.DateOrganized.Data       = dateEffective;
      }
      // Filing status 47208 is set for every committee created here.
      sqlorg.FilingStatusId.Data      = 47208;

      // Type and follow-up by committee type and office: A/H gets office 10519, type 47777 and
      // next operation 47711 due today; A/P gets office 10526 and type 47777 with no next
      // operation; A with another office gets type 47779; G and H set none of these; any other
      // type gets 47779 plus the same next operation as A/H.
      switch (StrCommitteeType) {
      case "A": /* campaign committee */
         switch (StrCandidateOffice) {
         case "H": // house
            sqlorg.OfficeTypeId.Data        = 10519;
            sqlorg.OrgTypeId.Data           = 47777;
            sqlorg.NextOperationId.Data    = 47711;
            sqlorg.NextOperationNote.Text  = "FEC lead, send initial letter";
            sqlorg.DateNextOperation.Data  = DateTime.Now.Date;
            break;
         case "P": // president
            sqlorg.OfficeTypeId.Data        = 10526;
            sqlorg.OrgTypeId.Data           = 47777;
            break;
         default:
            sqlorg.OrgTypeId.Data           = 47779;
            break;
         }
         break;
      case "G":
      case "H":
         break;
      default:
         sqlorg.OrgTypeId.Data           = 47779;
         sqlorg.NextOperationId.Data    = 47711;
         sqlorg.NextOperationNote.Text  = "FEC lead, send initial letter";
         sqlorg.DateNextOperation.Data  = DateTime.Now.Date;
         break;
      }
      // The insert gives sqlorg the committee's OrgId, and sqlorg.VoterId still names the
      // committee voter for CreateTreasurer and CreateCandidate.
      sqlorg.SqlInsert(sqlconn);
      // Taken now because CreateCandidate reinitializes sqlorg; the caller's FecFile row uses this
      // value as its OrgId.
      CommitteeOrgId = sqlorg.OrgId.Data;

      /* create the committee treasurer */
      CreateTreasurer(sqlconn);

      /* create the candidate, and the candidate/committee relationship. */
      CreateCandidate(sqlconn);

   }

   /// <summary>
   /// Creates a new treasurer voter from the treasurer fields, gives it an address, a link and
   /// address ids, and relates the committee voter in sqlorg.VoterId to it with keys 85 and 84.
   /// Called by CreateCommittee for a new committee and by AmendTreasurer when no matching
   /// treasurer remains. It inserts a new voter each time without looking for an existing person of
   /// the same name, and leaves sqlvoter holding the treasurer for CreateCandidate.
   /// </summary>
   public void CreateTreasurer(ExtCore_SqlConn sqlconn) {

      /* create a new FEC treasurer voter record */
      sqlvoter.SqlInitialize();
      // Contributor type 1, as for a candidate; the committee's email address is copied onto the
      // treasurer below.
      sqlvoter.ContributorTypeId.Data = 1;
      sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
      sqlvoter.CreateDate.Data = this.DateTimeNow;
      sqlvoter.LastName     .Assign_Truncate(StrTreasurerLastName);
      sqlvoter.FirstName    .Assign_Truncate(StrTreasurerFirstName);
      sqlvoter.MiddleName   .Assign_Truncate(StrTreasurerMiddleName);
      sqlvoter.Title        .Assign_Truncate(StrTreasurerPrefix);
      sqlvoter.Suffix       .Assign_Truncate(StrTreasurerSuffix);
      sqlvoter.PhoneHome    .Assign_Truncate(StrTreasurerPhone);
      sqlvoter.EmailAddress.Assign_Truncate(StrCommitteeEmail);
      sqlvoter.SqlInsert(sqlconn);

      /* create the FEC treasurer address */
      sqladdress.AddressTypeId.Data = 2;
      // Address type 2 and nation "US", as for committee addresses; SqlInsertIfNotFound below then
      // sets AddressId for the link.
      sqladdress.NationCode.Text = "US";
      sqladdress.Street.Assign_Truncate(StrTreasurerStreet1);
      sqladdress.Street2.Assign_Truncate(StrTreasurerStreet2);
      sqladdress.City.Assign_Truncate(StrTreasurerCity);
      sqladdress.State.Assign_Truncate(StrTreasurerState);
      sqladdress.ZipCode.Assign_Truncate(StrTreasurerZipCode);
      // ZipCode5 is filled only from a ZIP of at least five characters, e.g. "12345-6789" gives
      // "12345".
      if (StrTreasurerZipCode.Length >= 5) sqladdress.ZipCode5.Assign_Truncate(StrTreasurerZipCode.Substring(0,5));
      sqladdress.SqlInsertIfNotFound(sqlconn);

      /* create the voter address record using other address information */
      sqlvoteraddress.SqlInitialize();
      sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;
      sqlvoteraddress.Flag_DefaultDisplay.Data = true;
      sqlvoteraddress.Flag_Mailing.Data        = true;
      // The treasurer's link uses MainHome where committee links use MainWork, and the voter's
      // AddressMainHomeId below matches that.
      sqlvoteraddress.Flag_MainHome.Data       = true;
      sqlvoteraddress.Flag_Registration.Data   = true;
      sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
      sqlvoteraddress.SqlInsert(sqlconn);

      /* overwrite the utility generated voter record address information
         with the treasurer's address. */
      sqlvoter.ResetModifiedFlags();
      sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;
      // With the flags just reset, only these four ids are marked changed, so the update leaves
      // the rest of the newly inserted voter as it is.
      sqlvoter.AddressMailingId.Data        = sqladdress.AddressId.Data;
      sqlvoter.AddressMainHomeId.Data       = sqladdress.AddressId.Data;
      sqlvoter.AddressRegistrationId.Data   = sqladdress.AddressId.Data;
      sqlvoter.SqlUpdate(sqlconn,sqlvoter.ContactId.Data);

      /* create the realtionship between the committee and its treasurer. */
      TrlCore_SqlTable_VoterRelation.CreateRelationship(context,sqlconn,this.DateTimeNow,sqlorg.VoterId.Data,sqlvoter.ContactId.Data,
                 85, 84);

   }

   /// <summary>
   /// Downloads the filing with the given id over HTTP and returns its whole text, or null when the
   /// request fails with a WebException, which covers a timeout. Other exceptions propagate to the
   /// caller. The '#' placeholders format the id with no leading zeros, and an id of 0 formats as
   /// an empty string.
   /// </summary>
   public string GetFECFile(int intFecFileID) {
      HttpWebRequest httpwebrequest;
      HttpWebResponse httpWebResponse;

      string URI = "http://query.nictusa.com/dcdev/posted/" + intFecFileID.ToString("########") + ".fec";
      try {
         // Sets TLS 1.2 on the process-wide ServicePointManager, which affects every later request
         // made through it in this process, not only this one.
         ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
         httpwebrequest = (HttpWebRequest) HttpWebRequest.Create(URI);
         // 2000 ms timeout; a server slower than that ends in the WebException handler and a null
         // result.
         httpwebrequest.Timeout = 2000;
         httpWebResponse = (HttpWebResponse)httpwebrequest.GetResponse();
         StreamReader streamreader = new StreamReader(httpWebResponse.GetResponseStream());
         // Reads the full response body into one string in memory.
         string strFile = streamreader.ReadToEnd();
         streamreader.Close();
         return strFile;
      } catch (WebException) {
         // Null tells the caller the download failed; no error is shown here.
         return null;
      }
   }

   /// <summary>
   /// Menu handler: takes the context from the sender, runs the panel as a modal dialog with no
   /// owner control, and frees its resources once the dialog closes.
   /// </summary>
   public static void Launch(object sender,EventArgs eventargs) {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_Compact_LoadFecFiles dialog = new TrlDesk_Compact_LoadFecFiles(context,null);
      dialog.LaunchAsModalDialog();
      dialog.FreeResources();
   }

   /// <summary>
   /// Decides whether the incoming F1 file is newer than the F1N or F1A filing that sorts first for
   /// the committee in sqlorg. It loads at most one such row, ordered by FecFileId with order code
   /// 48683, and returns true when none exists or the incoming id is greater than that row's id;
   /// e.g. a returned 905000 with incoming 910000 gives true, incoming 904000 gives false.
   /// ProcessFile_V81_F1 calls it before inserting the new row, so the file does not compare with
   /// its own row.
   /// </summary>
   public bool IsMostRecentF1(ExtCore_SqlConn sqlconn,int intFecFileID) {
      // Local object shadowing the sqlfecfile field, so the row the loop loaded into the field
      // stays untouched.
      TrlCore_SqlTable_FecFile sqlfecfile = new TrlCore_SqlTable_FecFile(context);
      sqlfecfile.SelectColumn(sqlfecfile.FecFileId);
      sqlfecfile.AltWhere(sqlfecfile.OrgId,"=",sqlorg.OrgId.Data);
      // Builds "ReportType = F1N OR ReportType = F1A" and ANDs it with the OrgId condition, so
      // F3-type rows for the committee are ignored.
      string strWhere = ExtCore_SqlTable.StringFromRelation(context, this.sqlfecfile.ReportType, "=", "F1N", true);
      strWhere = ExtCore_SqlTable.StringFromRelationOr(context, strWhere, this.sqlfecfile.ReportType, "=", "F1A", true);
      sqlfecfile.WhereAnd(strWhere);
      sqlfecfile.SetOrder(sqlfecfile.FecFileId, 48683);
      // Top 1 limits the load to the first row of the ordering; more than one row throws below.
      sqlfecfile.strTop = "1";
      sqlfecfile.SqlLoad(sqlconn);        // no lock
      // No stored F1 for the committee: the incoming file counts as the newest.
      if (sqlfecfile.dtable.Rows.Count == 0) return true;
      if (sqlfecfile.dtable.Rows.Count != 1) throw(new ExtCore_Exception(null));
      sqlfecfile.GetData(0);
      // Equal ids return false, so only a strictly greater id counts as newer.
      if (intFecFileID > sqlfecfile.FecFileId.Data) return true;
      return false;
   }


   /// <summary>
   /// Opens a folder picker starting at the current directory text and copies the choice back only
   /// on OK; Cancel leaves ctlDir unchanged.
   /// </summary>
   public void OnClickBrowse(object sender,EventArgs eventargs) {
      DialogResult result;
      FolderBrowserDialog folderbrowserdialog = new FolderBrowserDialog();
      folderbrowserdialog.SelectedPath = ctlDir.Text;
      result = folderbrowserdialog.ShowDialog();
      if (result != DialogResult.OK) return;
      ctlDir.Text = folderbrowserdialog.SelectedPath;
   }
   /// <summary>
   /// Builds the panel: a note, the directory box and the Browse button in one column of width 60,
   /// and turns on the progress display.
   /// </summary>
   protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout) {
      Text = "Load FEC Files";

      layout.OpenSection();
         layout.OpenColumn(60);

            ctlMessage        = layout.CreateRichTextBox(320,60,true);
            ctlMessage.SetFontBold();
            ctlMessage.Text   = "Information will be loaded for each FEC file in the specified directory that has not previously been loaded.";

            layout.NewLine();

            ctlDir            = layout.CreateTextBox("Directory",280,255,true);
            // Seeds the directory from registry key 52295, the key ActionProcess writes after a
            // valid directory is chosen; the default path applies until a run has stored one.
            ctlDir.Text       = ExtCore_User.GetRegistry(context,52295, "E:\\FEC");

            layout.NewLine();

            ctlBrowse         = layout.CreateButton("Browse", new EventHandler(OnClickBrowse));


            layout.NewHalfLine();

         layout.CloseColumn();
      layout.CloseSection();

      // Turns on the progress bar and label that ActionProcess updates for each file.
      IncludeProgressBar = true;
   }


   /***********************************************************************************/

   public int ProcessFile_V64(int intFecFileID,System.IO.StreamReader streamreader) {
      // Parses the header line of a version 6.4 file, then routes the second line by report type.
      // Returns 1 on a missing or short header, a header that is not HDR, FEC and 6.4, or a
      // malformed amendment reference, and -1 when the second line is missing; ActionProcess
      // treats any nonzero value as a skip. Unlike the 7.0, 8.0 and 8.1 parsers, this one skips a
      // bad record type, form name or version instead of throwing, and it logs the source location
      // on each rejection.
      char[] charSeparators = new char[] { '\x1C' };
      string[] strWords;
      string str;

                  // Fields on each line are separated by the ASCII file separator character 0x1C,
                  // not by commas.
                  str = streamreader.ReadLine();
                  if (str == null) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  strWords = str.Split(charSeparators);
                  // At least five fields: record type, form name, version, software name and
                  // software version.
                  if (strWords.Length < 5) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[0]);
                  if (str != "HDR") {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[1]);
                  if (str != "FEC") {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[2]);
                  if (str != "6.4") {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  // The software name is later turned into a SoftwareId by
                  // GetSoftwareID_CreateIfNotFound in each handler.
                  this.StrSoftware = ExtCore_String.TrimLiteral(context,strWords[3]);
                  this.StrSoftwareVersion = ExtCore_String.TrimLiteral(context,strWords[4]);

            // Reset for every file so a non-amendment does not inherit the previous file's
            // amendment data.
            OriginalFecFileID = 0;
            AmendmentNumber = 0;
                  // Amendment data is looked for only when the header has seven or more fields and
                  // field 5 is not empty; e.g. "FEC-123456" with field 6 "2" gives
                  // OriginalFecFileID 123456 and AmendmentNumber 2.
                  if (strWords.Length >= 7) {
                     str = ExtCore_String.TrimLiteral(context,strWords[5]);
                     if (str.Length > 0) {
                        // "FEC-" with nothing after it is under five characters and rejected.
                        if (str.Length < 5) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        if (str.StartsWith("FEC-") == false) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        bool flag;
                        // ExtCore_Int32.Parse reports failure through flag; a true flag rejects
                        // the file.
                        this.OriginalFecFileID = ExtCore_Int32.Parse(context,str.Substring(4),out flag);
                        if (flag) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        str = ExtCore_String.TrimLiteral(context,strWords[6]);
                        AmendmentNumber = ExtCore_Int32.Parse(context,str,out flag);
                        if (flag) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                     }
                  }

            // The second line holds the form record: field 0 is the report type and field 1 the
            // filer's FEC number used to find the committee.
            str = streamreader.ReadLine();
                  if (str == null) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return - 1;
                  }
                  strWords = str.Split(charSeparators);
                  this.StrReportType = ExtCore_String.TrimLiteral(context,strWords[0]);
                  this.StrFECNumber = ExtCore_String.TrimLiteral(context,strWords[1]);
            int state;
                  // F1N and F1A go to the F1 handler even when UpdatingFecFile is set, since that
                  // handler can update the stored row; the F3-type forms are skipped outright for
                  // an id already loaded. Any other report type is logged and skipped.
                  switch (this.StrReportType) {
                  case "F1N":
                  case "F1A":
                     state = ProcessFile_V64_F1(intFecFileID,strWords);
                     return state;
                  case "F3N":
                  case "F3A":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V64_F3(intFecFileID,strWords);
                     return state;
                  case "F3T":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V64_F3T(intFecFileID,strWords);
                     return state;
                  case "F3XN":
                  case "F3XA":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V64_F3X(intFecFileID,strWords);
                     return state;
                  default:
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - bypassing report type " + '"' + this.StrReportType + '"');
                     return 1;
                  }
   }

   /// <summary>
   /// Handles a 6.4 F1 record: fills the Str fields from fixed positions, parses the date in field
   /// 14, then either updates the stored FecFile row (when UpdatingFecFile) or, inside one audit
   /// transaction, finds or creates the committee and inserts a new FecFile row for this id. At
   /// least 75 fields are needed because the treasurer phone is field 74. Returns 0 when something
   /// was written and 1 otherwise.
   /// </summary>
   public int ProcessFile_V64_F1(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;

      // The en-US culture fixes how the yyyyMMdd date below is read, whatever the machine's
      // settings.
      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // A short record returns before any Str field is assigned, so those fields keep the values
      // from an earlier file.
      if (strWords.Length < 75) return 1;
            /*151974 - NAME OF COMMITTEE (F1) 200 X(200)*/  this.StrCommitteeName = ExtCore_String.TrimLiteral(context,strWords[3]);
            /*151975 - STREET 1 (F1) 34 X(34)*/  this.StrCommitteeStreet1 = ExtCore_String.TrimLiteral(context,strWords[5]);
            /*151976 - STREET 2 (F1) 34 X(34)*/  this.StrCommitteeStreet2 = ExtCore_String.TrimLiteral(context,strWords[6]);
            /*151977 - CITY OR TOWN (F1) 30 X(30)*/  this.StrCommitteeCity = ExtCore_String.TrimLiteral(context,strWords[7]);
            /*147660 - STATE (F1) 2 X(2)*/  this.StrCommitteeState = ExtCore_String.TrimLiteral(context,strWords[8]);
            /*151978 - ZIP CODE (F1) 9 X(9)*/  this.StrCommitteeZipCode = ExtCore_String.TrimLiteral(context,strWords[9]);
                  // A 9-character ZIP gets a dash after the fifth character, e.g. "123456789"
                  // becomes "12345-6789"; other lengths are kept as read.
                  if (this.StrCommitteeZipCode.Length == 9) {
                     this.StrCommitteeZipCode = this.StrCommitteeZipCode.Substring(0,5) + '-' + this.StrCommitteeZipCode.Substring(5,4);
                  }

            /*151984 - PARTY (F1) 3 X(3)*/  this.StrParty = ExtCore_String.TrimLiteral(context,strWords[31]);
            /*151985 - COMMITTEE EMAIL (F1) 90 X(90)*/  this.StrCommitteeEmail = ExtCore_String.TrimLiteral(context,strWords[11]);
            /*151986 - COMMITTEE WEBSITE (F1) 90 X(90)*/  this.StrCommitteeURL = ExtCore_String.TrimLiteral(context,strWords[13]);

            // Committee type is fixed to "A" for this format, so CreateCommittee takes its
            // campaign-committee branches.
            this.StrCommitteeType = "A";

            /*152031 - CANDIDATE FEC ID (F1) 9 X(9)*/  this.StrCandidateFECNumber = ExtCore_String.TrimLiteral(context,strWords[22]);
            /*151987 - CANDIDATE LAST NAME (F1) 30 X(30)*/  this.StrCandidateLastName = ExtCore_String.TrimLiteral(context,strWords[23]);
            /*151988 - CANDIDATE FIRST NAME (F1) 20 X(20)*/  this.StrCandidateFirstName = ExtCore_String.TrimLiteral(context,strWords[24]);
            /*151989 - CANDIDATE MIDDLE NAME (F1) 20 X(20)*/  this.StrCandidateMiddleName = ExtCore_String.TrimLiteral(context,strWords[25]);
            /*151990 - CANDIDATE PREFIX (F1) 10 X(10)*/  this.StrCandidatePrefix = ExtCore_String.TrimLiteral(context,strWords[26]);
            /*151991 - CANDIDATE SUFFIX (F1) 10 X(10)*/  this.StrCandidateSuffix = ExtCore_String.TrimLiteral(context,strWords[27]);
            /*151992 - CANDIDATE OFFICE (F1) 1 X(1)*/  this.StrCandidateOffice = ExtCore_String.TrimLiteral(context,strWords[28]);
            /*151993 - CANDIDATE STATE (F1) 2 X(2)*/  this.StrCandidateState = ExtCore_String.TrimLiteral(context,strWords[29]);
            /*151994 - CANDIDATE DISTRICT (F1) 2 X(2) CD - if house candidate*/  this.StrCandidateCD = ExtCore_String.TrimLiteral(context,strWords[30]);

            /*151995 - TREASURER LAST NAME (F1) 30 X(30)*/  this.StrTreasurerLastName = ExtCore_String.TrimLiteral(context,strWords[63]);
            /*151996 - TREASURER FIRST NAME (F1) 20 X(20)*/  this.StrTreasurerFirstName = ExtCore_String.TrimLiteral(context,strWords[64]);
            /*151997 - TREASURER MIDDLE NAME (F1) 20 X(20)*/  this.StrTreasurerMiddleName = ExtCore_String.TrimLiteral(context,strWords[65]);
            /*151998 - TREASURER PREFIX (F1) 10 X(10)*/  this.StrTreasurerPrefix = ExtCore_String.TrimLiteral(context,strWords[66]);
            /*151999 - TREASURER SUFFIX (F1) 10 X(10)*/  this.StrTreasurerSuffix = ExtCore_String.TrimLiteral(context,strWords[67]);
            /*152000 - TREASURER'S STREET 1 (F1) 34 X(34)*/  this.StrTreasurerStreet1 = ExtCore_String.TrimLiteral(context,strWords[68]);
            /*152001 - TREASURER'S STREET 2 (F1) 34 X(34)*/  this.StrTreasurerStreet2 = ExtCore_String.TrimLiteral(context,strWords[69]);
            /*152002 - TREASURER'S CITY (F1) 30 X(30)*/  this.StrTreasurerCity = ExtCore_String.TrimLiteral(context,strWords[70]);
            /*152003 - TREASURER'S STATE (F1) 2 X(2)*/  this.StrTreasurerState = ExtCore_String.TrimLiteral(context,strWords[71]);
            /*152004 - TREASURER'S ZIP CODE (F1) 9 X(9)*/  this.StrTreasurerZipCode = ExtCore_String.TrimLiteral(context,strWords[72]);
                  // Same dash rule for the treasurer ZIP as for the committee ZIP above.
                  if (this.StrTreasurerZipCode.Length == 9) {
                     this.StrTreasurerZipCode = this.StrTreasurerZipCode.Substring(0,5) + '-' + this.StrTreasurerZipCode.Substring(5,4);
                  }

            /*152005 - TREASURER'S TELEPHONE (F1) 10 X(10)*/  this.StrTreasurerPhone = ExtCore_String.TrimLiteral(context,strWords[74]);
                  // The phone is rewritten by ExtCore_Phone.GetStoredFromUnknownFormat; that
                  // stored form is what the update path compares with the FecFile row and what
                  // CreateTreasurer writes.
                  this.StrTreasurerPhone = ExtCore_Phone.GetStoredFromUnknownFormat(context,this.StrTreasurerPhone);

                  //date of first receipt (F1) 8 X(8)
                  try {
                     // Field 14 must be a yyyyMMdd date; a bad or empty value skips the whole file
                     // before anything is written.
                     dateReceipt = DateTime.ParseExact(
                                                ExtCore_String.TrimLiteral(context,strWords[14]),
                                                "yyyyMMdd",
                                                cultureinfo.DateTimeFormat);
                  } catch (Exception) {
                     return 1;
                  }

                  // Id already loaded: only the committee address, email, URL and treasurer
                  // columns are compared; the committee and candidate names and the related voter
                  // and organization records are not changed on this path.
                  if (UpdatingFecFile) {
                     bool flagModified = false;
                     // AssignIfDifferent sets flagModified once any column changes, so one
                     // differing field is enough to trigger the update.
                     sqlfecfile.CommitteeCity     .AssignIfDifferent(this.StrCommitteeCity,     ref flagModified);
                     sqlfecfile.CommitteeEmail    .AssignIfDifferent(this.StrCommitteeEmail,    ref flagModified);
                     sqlfecfile.CommitteeState    .AssignIfDifferent(this.StrCommitteeState,    ref flagModified);
                     sqlfecfile.CommitteeStreet1  .AssignIfDifferent(this.StrCommitteeStreet1,  ref flagModified);
                     sqlfecfile.CommitteeStreet2  .AssignIfDifferent(this.StrCommitteeStreet2,  ref flagModified);
                     sqlfecfile.CommitteeURL      .AssignIfDifferent(this.StrCommitteeURL,      ref flagModified);
                     sqlfecfile.CommitteeZipCode  .AssignIfDifferent(this.StrCommitteeZipCode,  ref flagModified);
                     sqlfecfile.TreasurerCity     .AssignIfDifferent(this.StrTreasurerCity,     ref flagModified);
                     sqlfecfile.TreasurerFirstName.AssignIfDifferent(this.StrTreasurerFirstName,ref flagModified);
                     sqlfecfile.TreasurerLastName .AssignIfDifferent(this.StrTreasurerLastName, ref flagModified);
                     sqlfecfile.TreasurerMiddleName.AssignIfDifferent(this.StrTreasurerMiddleName, ref flagModified);
                     sqlfecfile.TreasurerPhone    .AssignIfDifferent(this.StrTreasurerPhone,    ref flagModified);
                     sqlfecfile.TreasurerPrefix   .AssignIfDifferent(this.StrTreasurerPrefix,   ref flagModified);
                     sqlfecfile.TreasurerState    .AssignIfDifferent(this.StrTreasurerState,    ref flagModified);
                     sqlfecfile.TreasurerStreet1  .AssignIfDifferent(this.StrTreasurerStreet1,  ref flagModified);
                     sqlfecfile.TreasurerStreet2  .AssignIfDifferent(this.StrTreasurerStreet2,  ref flagModified);
                     sqlfecfile.TreasurerSuffix   .AssignIfDifferent(this.StrTreasurerSuffix,   ref flagModified);
                     sqlfecfile.TreasurerZipCode  .AssignIfDifferent(this.StrTreasurerZipCode,  ref flagModified);
                     // A changed row is updated in its own audit transaction keyed by the file id
                     // and returns 0.
                     if (flagModified) {
                        sqlfecfile.BeginAuditTran(ref sqlconn,13996,sqlfecfile.FecFileId.Data,"Update FEC File - Type " + StrReportType);
                        sqlfecfile.SqlUpdate(sqlconn,sqlfecfile.FecFileId.Data);
                        sqlfecfile.CommitAuditTran(ref sqlconn);
                        return 0;
                     } else {
                        // An unchanged file returns 1 and is counted as skipped.
                        return 1;
                     }
                  }

            // The audit transaction is opened with key 0 before the committee lookup, so committee
            // creation and the FecFile insert run on one connection and are committed together.
            sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);
            // Looks the committee up by the filer's FEC number; nonzero means none was found.
            int localstate = sqlorg.ReadbyCommitteeId(sqlconn,StrFECNumber);  //no lock
            // In this format a found committee is used as it is, never amended; only a missing one
            // is created, together with its treasurer and candidate.
            if (localstate != 0) CreateCommittee(sqlconn); else CommitteeOrgId = sqlorg.OrgId.Data;

            // Reinitialized after any committee work so no values from the loaded row or an
            // earlier file carry into the new row.
            sqlfecfile.SqlInitialize();
            /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
            /*151946 - OrgId 0 int*/                 sqlfecfile.OrgId.Data                    = CommitteeOrgId;
            /*151947*- SubmissionDate NULL datetime*/sqlfecfile.SubmissionDate.Data           = dateReceipt;
            /*151948*- ActivityDate NULL datetime*/  sqlfecfile.ActivityDate.Data             = dateReceipt;
            /*151949 - ReportType NULL varchar(3)*/  sqlfecfile.ReportType.Text               = this.StrReportType;
            /*151957 - Software NULL varchar(80)*/   sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
            // Amendment data is copied and the filing it replaces is flagged Amended before this
            // row is inserted.
            if (OriginalFecFileID != 0) {
               sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
               sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
               this.UpdatePreviousFiling(sqlconn);
            }

            /*151975 - CommitteeStreet1 NULL varchar(34)*/       sqlfecfile.CommitteeStreet1.Text          = this.StrCommitteeStreet1;
            /*151976 - CommitteeStreet2 NULL varchar(34)*/       sqlfecfile.CommitteeStreet2.Text          = this.StrCommitteeStreet2;
            /*151977 - CommitteeCity NULL varchar(30)*/          sqlfecfile.CommitteeCity.Text             = this.StrCommitteeCity;
            /*147660 - CommitteeState NULL varchar(2)*/          sqlfecfile.CommitteeState.Text            = this.StrCommitteeState;
            /*151978 - CommitteeZipCode NULL varchar(9)*/        sqlfecfile.CommitteeZipCode.Text          = this.StrCommitteeZipCode;

            /*151985 - CommitteeEmail NULL varchar(90)*/         sqlfecfile.CommitteeEmail.Text            = this.StrCommitteeEmail;
            /*151986 - CommitteeURL NULL varchar(90)*/           sqlfecfile.CommitteeURL.Text              = this.StrCommitteeURL;

            /*151995 - TreasurerLastName NULL varchar(30)*/      sqlfecfile.TreasurerLastName.Text         = this.StrTreasurerLastName;
            /*151996 - TreasurerFirstName NULL varchar(20)*/     sqlfecfile.TreasurerFirstName.Text        = this.StrTreasurerFirstName;
            /*151997 - TreasurerMiddleName NULL varchar(20)*/    sqlfecfile.TreasurerMiddleName.Text       = this.StrTreasurerMiddleName;
            /*151998 - TreasurerPrefix NULL varchar(10)*/        sqlfecfile.TreasurerPrefix.Text           = this.StrTreasurerPrefix;
            /*151999 - TreasurerSuffix NULL varchar(10)*/        sqlfecfile.TreasurerSuffix.Text           = this.StrTreasurerSuffix;
            /*152000 - TreasurerStreet1 NULL varchar(34)*/       sqlfecfile.TreasurerStreet1.Text          = this.StrTreasurerStreet1;
            /*152001 - TreasurerStreet2 NULL varchar(34)*/       sqlfecfile.TreasurerStreet2.Text          = this.StrTreasurerStreet2;
            /*152002 - TreasurerCity NULL varchar(30)*/          sqlfecfile.TreasurerCity.Text             = this.StrTreasurerCity;
            /*152003 - TreasurerState NULL varchar(2)*/          sqlfecfile.TreasurerState.Text            = this.StrTreasurerState;
            /*152004 - TreasurerZipCode NULL varchar(9)*/        sqlfecfile.TreasurerZipCode.Text          = this.StrTreasurerZipCode;
            /*152005 - TreasurerPhone NULL varchar(10)*/         sqlfecfile.TreasurerPhone.Text            = this.StrTreasurerPhone;

            // Identity insert is on only around the insert so FecFileId can be the number from the
            // file name instead of a generated value.
            sqlfecfile.SetIdentityInsert(sqlconn,true);
            sqlfecfile.SqlInsert(sqlconn);
            sqlfecfile.SetIdentityInsert(sqlconn,false);

            // Commits the committee records, if any were created, and the new FecFile row.
            sqlfecfile.CommitAuditTran(ref sqlconn);

      return 0;
   }

   /// <summary>
   /// Handles an F3N or F3A record: needs an existing committee for the filer's FEC number, parses
   /// the period dates and four cash totals, and inserts a FecFile row with them. Returns 1 without
   /// writing when the record has fewer than 62 fields, the committee is unknown, or any date or
   /// amount fails to parse.
   /// </summary>
   public int ProcessFile_V64_F3(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      if (strWords.Length < 62) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // The lookup is called with a null connection, before any transaction; sqlorg now holds the
      // committee whose OrgId is stored below, and a later run retries an unknown committee
      // because no row was written for this id.
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginningPeriod;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEndPeriod;
      try {
            // Field 15 becomes PeriodStartDate, field 16 both PeriodEndDate and ActivityDate.
            dateReceipt      = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[15]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[16]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            // Amounts come from fields 57, 45, 56 and 29; decimal.Parse uses the current culture
            // and throws on an empty field, which the catch turns into a skip.
            decimalCashOnHandBeginningPeriod = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[57]));
            decimalReceipts                  = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[45]));
            decimalDisbursements             = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[56]));
            decimalCashOnHandEndPeriod       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[29]));
      } catch (Exception) {
         return 1;
      }
        
      
      // The transaction opens only after parsing succeeds, so a rejected record leaves nothing
      // half written.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/          sqlfecfile.FecFileId.Data             = intFecFileID;
      /*151946 - Committee 0 int*/          sqlfecfile.OrgId.Data                 = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data      = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data        = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data         = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text            = this.StrReportType;
      /*151957 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data            = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // Same amendment handling as the F1 handler: the prior filing is flagged before this one is
      // inserted.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }
      /*08113 - CashOnHandCloseOfPeriod NULL decimal(12, 2)*/    sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEndPeriod;
      /*06635 - Receipts NULL decimal(12, 2)*/                   sqlfecfile.Receipts.Data                = decimalReceipts;
      /*08123 - Disbursements NULL decimal(12, 2)*/              sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*06627 - CashOnHandBeginningPeriod NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginningPeriod;

      // Explicit FecFileId insert, as in the F1 handler.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);

      return 0;
   }

   /// <summary>
   /// Handles a termination report: needs an existing committee, field 11 equal to "TER" and
   /// yyyyMMdd dates in fields 15 and 16, then inserts a FecFile row and gives the committee voter
   /// attribute 10213. Returns 1 without writing when any check fails.
   /// </summary>
   public int ProcessFile_V64_F3T(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;
      string str;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // Only 12 fields are required up front, but fields 15 and 16 are read inside the try below,
      // so a record with 12 to 16 fields ends in the catch and is skipped as well.
      if (strWords.Length < 12) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Unknown committee: skipped, and a later run retries it since no row was written for this
      // id.
      if (state != 0) return 1;

      // An F3T record whose field 11 is not "TER" is skipped.
      str = ExtCore_String.TrimLiteral(context,strWords[11]);
      if (str != "TER") return 1;

      // Field 15 becomes PeriodStartDate, field 16 both PeriodEndDate and ActivityDate.
      try {  
         str = ExtCore_String.TrimLiteral(context,strWords[15]);
         dateReceipt      = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
         str = ExtCore_String.TrimLiteral(context,strWords[16]);
         dateDisbursement = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
      } catch (Exception) {
         return 1;
      }

      // Transaction opened only after all checks passed.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
      /*151946 - OrgId 0 int*/                 sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data           = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data             = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data              = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text               = this.StrReportType;
      /*152019 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }

      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

              /* create the FEC_Terminate attribute */
              sqlvoterattributeassignment.SqlInitialize();
              // The attribute goes to the committee voter held in sqlorg since the lookup above.
              sqlvoterattributeassignment.AttributeId.Data          = 10213;
              sqlvoterattributeassignment.DateTimeSet.Data          = DateTime.Now.Date;
              sqlvoterattributeassignment.ContactId.Data            = sqlorg.VoterId.Data;
              // A failed attribute insert is swallowed, and the method still goes on to commit the
              // FecFile row.
              try {
                 sqlvoterattributeassignment.SqlInsert(sqlconn);
              } catch (Exception) {
                 // the voter may already have the attribute - continue
              }

      // Commits the report row and, if it was inserted, the attribute.
      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }

   /// <summary>
   /// Handles an F3XN or F3XA record: same flow as the F3 handler but with a shorter layout, dates
   /// in fields 13 and 14 and amounts in fields 22, 23, 25 and 26. At least 27 fields are required,
   /// so field 26 is always present.
   /// </summary>
   public int ProcessFile_V64_F3X(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // 27 fields cover the highest index read, field 26.
      if (strWords.Length < 27) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Unknown committee: skipped, and a later run retries it.
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginning;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEnding;
      try {
            // Field 13 is the period start, field 14 the period end, which also becomes the
            // activity date.
            dateReceipt         = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[13]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement    = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[14]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            // Beginning cash from field 22, receipts from 23, disbursements from 25 and ending
            // cash from 26; field 24 is not read.
            decimalCashOnHandBeginning = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[22]));
            decimalReceipts            = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[23]));
            decimalDisbursements       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[25]));
            decimalCashOnHandEnding    = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[26]));
      } catch (Exception) {
         return 1;
      }


      // Transaction begins after all parsing, as in the F3 handler.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      sqlfecfile.FecFileId.Data                = intFecFileID;
      sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      sqlfecfile.PeriodStartDate.Data          = dateReceipt;
      sqlfecfile.PeriodEndDate.Data            = dateDisbursement;
      sqlfecfile.ActivityDate.Data             = dateDisbursement;
      sqlfecfile.ReportType.Text               = this.StrReportType;
      sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // The superseded filing is flagged before this row is inserted.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }

      /*18996 - CashOnHandBeginning NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginning;
      /*18997 - Receipts NULL decimal(12, 2)*/             sqlfecfile.Receipts.Data                = decimalReceipts;
      /*18998 - Disbursements NULL decimal(12, 2)*/        sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*18999 - CashOnHandEnding NULL decimal(12, 2)*/     sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEnding;


      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }

   /// <summary>
   /// Header parser for version 7.0 files, laid out like the 6.4 one. A wrong record type, form
   /// name or version throws an ExtCore_Exception, which leaves ActionProcess after its finally
   /// closes the reader and stops the remaining files; a short or missing header and a bad
   /// amendment reference still return 1.
   /// </summary>
   public int ProcessFile_V70(int intFecFileID,System.IO.StreamReader streamreader) {
      char[] charSeparators = new char[] { '\x1C' };
      string[] strWords;
      string str;

                  // An empty file returns 1.
                  str = streamreader.ReadLine();
                  if (str == null) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  strWords = str.Split(charSeparators);
                  if (strWords.Length < 5) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[0]);
                  // A first field other than "HDR" throws rather than skipping.
                  if (str != "HDR") {
                     throw (new ExtCore_Exception(null));
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[1]);
                  if (str != "FEC") {
                     throw (new ExtCore_Exception(null));
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[2]);
                  // The version must read exactly "7.0"; a file in this id range with any other
                  // version stops the run.
                  if (str != "7.0") {
                     throw (new ExtCore_Exception(null));
                  }
                  this.StrSoftware = ExtCore_String.TrimLiteral(context,strWords[3]);
                  this.StrSoftwareVersion = ExtCore_String.TrimLiteral(context,strWords[4]);

            // Amendment fields are reset for each file, then parsed exactly as in ProcessFile_V64.
            OriginalFecFileID = 0;
            AmendmentNumber = 0;
                  if (strWords.Length >= 7) {
                     str = ExtCore_String.TrimLiteral(context,strWords[5]);
                     if (str.Length > 0) {
                        if (str.Length < 5) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        if (str.StartsWith("FEC-") == false) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        bool flag;
                        this.OriginalFecFileID = ExtCore_Int32.Parse(context,str.Substring(4),out flag);
                        if (flag) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        str = ExtCore_String.TrimLiteral(context,strWords[6]);
                        AmendmentNumber = ExtCore_Int32.Parse(context,str,out flag);
                        if (flag) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                     }
                  }

            // A missing second line returns -1, which the caller counts as a skip like any nonzero
            // value.
            str = streamreader.ReadLine();
                  if (str == null) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return - 1;
                  }
                  strWords = str.Split(charSeparators);
                  this.StrReportType = ExtCore_String.TrimLiteral(context,strWords[0]);
                  this.StrFECNumber = ExtCore_String.TrimLiteral(context,strWords[1]);
            int state;
                  // Same routing as the 6.4 parser, to the V70 handlers; F3-type forms are dropped
                  // when the id was already loaded.
                  switch (this.StrReportType) {
                  case "F1N":
                  case "F1A":
                     state = ProcessFile_V70_F1(intFecFileID,strWords);
                     return state;
                  case "F3N":
                  case "F3A":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V70_F3(intFecFileID,strWords);
                     return state;
                  case "F3T":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V70_F3T(intFecFileID,strWords);
                     return state;
                  case "F3XN":
                  case "F3XA":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V70_F3X(intFecFileID,strWords);
                     return state;
                  default:
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - bypassing report type " + '"' + this.StrReportType + '"');
                     return 1;
                  }
   }
   /***********************************************************************************/
   public int ProcessFile_V70_F1(int intFecFileID,string[] strWords) {
      // Version 7.0 F1 handler with the same field positions and write path as ProcessFile_V64_F1:
      // committee type forced to "A", the update path compares against the stored row, and the
      // insert path creates a missing committee without amending an existing one.
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // The treasurer phone at field 74 sets the 75-field minimum; a short record returns before
      // any Str field changes.
      if (strWords.Length < 75) return 1;
            /*151974 - NAME OF COMMITTEE (F1) 200 X(200)*/  this.StrCommitteeName = ExtCore_String.TrimLiteral(context,strWords[3]);
            /*151975 - STREET 1 (F1) 34 X(34)*/  this.StrCommitteeStreet1 = ExtCore_String.TrimLiteral(context,strWords[5]);
            /*151976 - STREET 2 (F1) 34 X(34)*/  this.StrCommitteeStreet2 = ExtCore_String.TrimLiteral(context,strWords[6]);
            /*151977 - CITY OR TOWN (F1) 30 X(30)*/  this.StrCommitteeCity = ExtCore_String.TrimLiteral(context,strWords[7]);
            /*147660 - STATE (F1) 2 X(2)*/  this.StrCommitteeState = ExtCore_String.TrimLiteral(context,strWords[8]);
            /*151978 - ZIP CODE (F1) 9 X(9)*/  this.StrCommitteeZipCode = ExtCore_String.TrimLiteral(context,strWords[9]);
                  // Dashes a 9-character ZIP after the fifth character; the treasurer ZIP below
                  // gets the same treatment.
                  if (this.StrCommitteeZipCode.Length == 9) {
                     this.StrCommitteeZipCode = this.StrCommitteeZipCode.Substring(0,5) + '-' + this.StrCommitteeZipCode.Substring(5,4);
                  }

            /*151984 - PARTY (F1) 3 X(3)*/  this.StrParty = ExtCore_String.TrimLiteral(context,strWords[31]);
            /*151985 - COMMITTEE EMAIL (F1) 90 X(90)*/  this.StrCommitteeEmail = ExtCore_String.TrimLiteral(context,strWords[11]);
            /*151986 - COMMITTEE WEBSITE (F1) 90 X(90)*/  this.StrCommitteeURL = ExtCore_String.TrimLiteral(context,strWords[13]);

            // Forced type "A" makes CreateCommittee apply its campaign-committee rules.
            this.StrCommitteeType = "A";

            /*152031 - CANDIDATE FEC ID (F1) 9 X(9)*/  this.StrCandidateFECNumber = ExtCore_String.TrimLiteral(context,strWords[22]);
            /*151987 - CANDIDATE LAST NAME (F1) 30 X(30)*/  this.StrCandidateLastName = ExtCore_String.TrimLiteral(context,strWords[23]);
            /*151988 - CANDIDATE FIRST NAME (F1) 20 X(20)*/  this.StrCandidateFirstName = ExtCore_String.TrimLiteral(context,strWords[24]);
            /*151989 - CANDIDATE MIDDLE NAME (F1) 20 X(20)*/  this.StrCandidateMiddleName = ExtCore_String.TrimLiteral(context,strWords[25]);
            /*151990 - CANDIDATE PREFIX (F1) 10 X(10)*/  this.StrCandidatePrefix = ExtCore_String.TrimLiteral(context,strWords[26]);
            /*151991 - CANDIDATE SUFFIX (F1) 10 X(10)*/  this.StrCandidateSuffix = ExtCore_String.TrimLiteral(context,strWords[27]);
            /*151992 - CANDIDATE OFFICE (F1) 1 X(1)*/  this.StrCandidateOffice = ExtCore_String.TrimLiteral(context,strWords[28]);
            /*151993 - CANDIDATE STATE (F1) 2 X(2)*/  this.StrCandidateState = ExtCore_String.TrimLiteral(context,strWords[29]);
            /*151994 - CANDIDATE DISTRICT (F1) 2 X(2) CD - if house candidate*/  this.StrCandidateCD = ExtCore_String.TrimLiteral(context,strWords[30]);

            /*151995 - TREASURER LAST NAME (F1) 30 X(30)*/  this.StrTreasurerLastName = ExtCore_String.TrimLiteral(context,strWords[63]);
            /*151996 - TREASURER FIRST NAME (F1) 20 X(20)*/  this.StrTreasurerFirstName = ExtCore_String.TrimLiteral(context,strWords[64]);
            /*151997 - TREASURER MIDDLE NAME (F1) 20 X(20)*/  this.StrTreasurerMiddleName = ExtCore_String.TrimLiteral(context,strWords[65]);
            /*151998 - TREASURER PREFIX (F1) 10 X(10)*/  this.StrTreasurerPrefix = ExtCore_String.TrimLiteral(context,strWords[66]);
            /*151999 - TREASURER SUFFIX (F1) 10 X(10)*/  this.StrTreasurerSuffix = ExtCore_String.TrimLiteral(context,strWords[67]);
            /*152000 - TREASURER'S STREET 1 (F1) 34 X(34)*/  this.StrTreasurerStreet1 = ExtCore_String.TrimLiteral(context,strWords[68]);
            /*152001 - TREASURER'S STREET 2 (F1) 34 X(34)*/  this.StrTreasurerStreet2 = ExtCore_String.TrimLiteral(context,strWords[69]);
            /*152002 - TREASURER'S CITY (F1) 30 X(30)*/  this.StrTreasurerCity = ExtCore_String.TrimLiteral(context,strWords[70]);
            /*152003 - TREASURER'S STATE (F1) 2 X(2)*/  this.StrTreasurerState = ExtCore_String.TrimLiteral(context,strWords[71]);
            /*152004 - TREASURER'S ZIP CODE (F1) 9 X(9)*/  this.StrTreasurerZipCode = ExtCore_String.TrimLiteral(context,strWords[72]);
                  if (this.StrTreasurerZipCode.Length == 9) {
                     this.StrTreasurerZipCode = this.StrTreasurerZipCode.Substring(0,5) + '-' + this.StrTreasurerZipCode.Substring(5,4);
                  }

            /*152005 - TREASURER'S TELEPHONE (F1) 10 X(10)*/  this.StrTreasurerPhone = ExtCore_String.TrimLiteral(context,strWords[74]);
                  // Normalized phone, the form used both for comparison and for the new treasurer
                  // voter.
                  this.StrTreasurerPhone = ExtCore_Phone.GetStoredFromUnknownFormat(context,this.StrTreasurerPhone);
                  //date of first receipt (F1) 8 X(8)
                  try {
                     // The first-receipt date in field 14 becomes both SubmissionDate and
                     // ActivityDate of a new row; a bad value skips the file.
                     dateReceipt = DateTime.ParseExact(
                                                ExtCore_String.TrimLiteral(context,strWords[14]),
                                                "yyyyMMdd",
                                                cultureinfo.DateTimeFormat);
                  } catch (Exception) {
                     return 1;
                  }

                  // Update path: no committee lookup, no transaction unless a column differs, and
                  // an unchanged file counts as skipped.
                  if (UpdatingFecFile) {
                     bool flagModified = false;
                     sqlfecfile.CommitteeCity      .AssignIfDifferent(this.StrCommitteeCity,     ref flagModified);
                     sqlfecfile.CommitteeEmail     .AssignIfDifferent(this.StrCommitteeEmail,    ref flagModified);
                     sqlfecfile.CommitteeState     .AssignIfDifferent(this.StrCommitteeState,    ref flagModified);
                     sqlfecfile.CommitteeStreet1   .AssignIfDifferent(this.StrCommitteeStreet1,  ref flagModified);
                     sqlfecfile.CommitteeStreet2   .AssignIfDifferent(this.StrCommitteeStreet2,  ref flagModified);
                     sqlfecfile.CommitteeURL       .AssignIfDifferent(this.StrCommitteeURL,      ref flagModified);
                     sqlfecfile.CommitteeZipCode   .AssignIfDifferent(this.StrCommitteeZipCode,  ref flagModified);
                     sqlfecfile.TreasurerCity      .AssignIfDifferent(this.StrTreasurerCity,     ref flagModified);
                     sqlfecfile.TreasurerFirstName .AssignIfDifferent(this.StrTreasurerFirstName,ref flagModified);
                     sqlfecfile.TreasurerLastName  .AssignIfDifferent(this.StrTreasurerLastName, ref flagModified);
                     sqlfecfile.TreasurerMiddleName.AssignIfDifferent(this.StrTreasurerMiddleName, ref flagModified);
                     sqlfecfile.TreasurerPhone     .AssignIfDifferent(this.StrTreasurerPhone,    ref flagModified);
                     sqlfecfile.TreasurerPrefix    .AssignIfDifferent(this.StrTreasurerPrefix,   ref flagModified);
                     sqlfecfile.TreasurerState     .AssignIfDifferent(this.StrTreasurerState,    ref flagModified);
                     sqlfecfile.TreasurerStreet1   .AssignIfDifferent(this.StrTreasurerStreet1,  ref flagModified);
                     sqlfecfile.TreasurerStreet2   .AssignIfDifferent(this.StrTreasurerStreet2,  ref flagModified);
                     sqlfecfile.TreasurerSuffix    .AssignIfDifferent(this.StrTreasurerSuffix,   ref flagModified);
                     sqlfecfile.TreasurerZipCode   .AssignIfDifferent(this.StrTreasurerZipCode,  ref flagModified);
                     // Update and commit only when at least one compared column changed.
                     if (flagModified) {
                        sqlfecfile.BeginAuditTran(ref sqlconn,13996,sqlfecfile.FecFileId.Data,"Update FEC File - Type " + StrReportType);
                        sqlfecfile.SqlUpdate(sqlconn,sqlfecfile.FecFileId.Data);
                        sqlfecfile.CommitAuditTran(ref sqlconn);
                        return 0;
                     } else {
                        return 1;
                     }
                  }

            // From here on committee creation and the FecFile insert run on one connection in one
            // audit transaction.
            sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);
            int localstate = sqlorg.ReadbyCommitteeId(sqlconn,StrFECNumber);  //no lock
            // CommitteeOrgId comes from the found row or from CreateCommittee; it is read again
            // for the new row's OrgId.
            if (localstate != 0) CreateCommittee(sqlconn); else CommitteeOrgId = sqlorg.OrgId.Data;

            sqlfecfile.SqlInitialize();
            /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
            /*151946 - OrgId 0 int*/                 sqlfecfile.OrgId.Data                    = CommitteeOrgId;
            /*151947*- SubmissionDate NULL datetime*/sqlfecfile.SubmissionDate.Data           = dateReceipt;
            /*151948*- ActivityDate NULL datetime*/  sqlfecfile.ActivityDate.Data             = dateReceipt;
            /*151949 - ReportType NULL varchar(3)*/  sqlfecfile.ReportType.Text               = this.StrReportType;
            /*151957 - Software NULL varchar(80)*/   sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
            // The superseded filing is flagged through a separate table object, so the values
            // already set on sqlfecfile stay in place.
            if (OriginalFecFileID != 0) {
               sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
               sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
               this.UpdatePreviousFiling(sqlconn);
            }

            /*151975 - CommitteeStreet1 NULL varchar(34)*/       sqlfecfile.CommitteeStreet1.Text          = this.StrCommitteeStreet1;
            /*151976 - CommitteeStreet2 NULL varchar(34)*/       sqlfecfile.CommitteeStreet2.Text          = this.StrCommitteeStreet2;
            /*151977 - CommitteeCity NULL varchar(30)*/          sqlfecfile.CommitteeCity.Text             = this.StrCommitteeCity;
            /*147660 - CommitteeState NULL varchar(2)*/          sqlfecfile.CommitteeState.Text            = this.StrCommitteeState;
            /*151978 - CommitteeZipCode NULL varchar(9)*/        sqlfecfile.CommitteeZipCode.Text          = this.StrCommitteeZipCode;

            /*151985 - CommitteeEmail NULL varchar(90)*/         sqlfecfile.CommitteeEmail.Text            = this.StrCommitteeEmail;
            /*151986 - CommitteeURL NULL varchar(90)*/           sqlfecfile.CommitteeURL.Text              = this.StrCommitteeURL;

            /*151995 - TreasurerLastName NULL varchar(30)*/      sqlfecfile.TreasurerLastName.Text         = this.StrTreasurerLastName;
            /*151996 - TreasurerFirstName NULL varchar(20)*/     sqlfecfile.TreasurerFirstName.Text        = this.StrTreasurerFirstName;
            /*151997 - TreasurerMiddleName NULL varchar(20)*/    sqlfecfile.TreasurerMiddleName.Text       = this.StrTreasurerMiddleName;
            /*151998 - TreasurerPrefix NULL varchar(10)*/        sqlfecfile.TreasurerPrefix.Text           = this.StrTreasurerPrefix;
            /*151999 - TreasurerSuffix NULL varchar(10)*/        sqlfecfile.TreasurerSuffix.Text           = this.StrTreasurerSuffix;
            /*152000 - TreasurerStreet1 NULL varchar(34)*/       sqlfecfile.TreasurerStreet1.Text          = this.StrTreasurerStreet1;
            /*152001 - TreasurerStreet2 NULL varchar(34)*/       sqlfecfile.TreasurerStreet2.Text          = this.StrTreasurerStreet2;
            /*152002 - TreasurerCity NULL varchar(30)*/          sqlfecfile.TreasurerCity.Text             = this.StrTreasurerCity;
            /*152003 - TreasurerState NULL varchar(2)*/          sqlfecfile.TreasurerState.Text            = this.StrTreasurerState;
            /*152004 - TreasurerZipCode NULL varchar(9)*/        sqlfecfile.TreasurerZipCode.Text          = this.StrTreasurerZipCode;
            /*152005 - TreasurerPhone NULL varchar(10)*/         sqlfecfile.TreasurerPhone.Text            = this.StrTreasurerPhone;

            // Explicit FecFileId insert with identity insert on only around it.
            sqlfecfile.SetIdentityInsert(sqlconn,true);
            sqlfecfile.SqlInsert(sqlconn);
            sqlfecfile.SetIdentityInsert(sqlconn,false);

            sqlfecfile.CommitAuditTran(ref sqlconn);

      // Reached only after the commit.
      return 0;
   }

   /// <summary>
   /// Version 7.0 F3 handler with the same positions as the 6.4 one: the committee must exist,
   /// dates are at 15 and 16, amounts at 57, 45, 56 and 29, and any parse failure skips the file.
   /// </summary>
   public int ProcessFile_V70_F3(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // 62 fields are required because field 57 is the highest index read.
      if (strWords.Length < 62) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Unknown committee: the report is skipped, and a later run retries it since no row was
      // written for this id.
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginningPeriod;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEndPeriod;
      try {
            // Field 15 is the period start, field 16 the period end and activity date.
            dateReceipt      = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[15]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[16]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            // decimal.Parse throws on an empty or non-numeric amount, which the catch turns into a
            // skip.
            decimalCashOnHandBeginningPeriod = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[57]));
            decimalReceipts                  = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[45]));
            decimalDisbursements             = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[56]));
            decimalCashOnHandEndPeriod       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[29]));
      } catch (Exception) {
         return 1;
      }
        
      
      // Transaction opened only after parsing succeeded.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/          sqlfecfile.FecFileId.Data             = intFecFileID;
      /*151946 - Committee 0 int*/          sqlfecfile.OrgId.Data                 = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data      = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data        = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data         = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text            = this.StrReportType;
      /*151957 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data            = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // Amendment columns copied and the prior filing flagged before the insert.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }
      /*08113 - CashOnHandCloseOfPeriod NULL decimal(12, 2)*/    sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEndPeriod;
      /*06635 - Receipts NULL decimal(12, 2)*/                   sqlfecfile.Receipts.Data                = decimalReceipts;
      /*08123 - Disbursements NULL decimal(12, 2)*/              sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*06627 - CashOnHandBeginningPeriod NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginningPeriod;

      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);

      return 0;
   }

   /// <summary>
   /// Version 7.0 termination handler, with the same checks, positions and writes as
   /// ProcessFile_V64_F3T.
   /// </summary>
   public int ProcessFile_V70_F3T(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;
      string str;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // The minimum of 12 covers field 11; fields 15 and 16 are covered by the try below instead.
      if (strWords.Length < 12) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Unknown committee: skipped without writing.
      if (state != 0) return 1;

      str = ExtCore_String.TrimLiteral(context,strWords[11]);
      // F3T records whose field 11 is not "TER" are skipped.
      if (str != "TER") return 1;

      // A bad date, or a record too short to have fields 15 and 16, skips the file.
      try {
            str = ExtCore_String.TrimLiteral(context,strWords[15]);
            dateReceipt      = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
            str = ExtCore_String.TrimLiteral(context,strWords[16]);
            dateDisbursement = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
      } catch (Exception) {
         return 1;
      }

      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
      /*151946 - OrgId 0 int*/                 sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data           = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data             = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data              = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text               = this.StrReportType;
      /*152019 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         // The superseded filing is flagged before this row is inserted.
         this.UpdatePreviousFiling(sqlconn);
      }

      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

              /* create the FEC_Terminate attribute */
              sqlvoterattributeassignment.SqlInitialize();
              sqlvoterattributeassignment.AttributeId.Data          = 10213;
              sqlvoterattributeassignment.DateTimeSet.Data          = DateTime.Now.Date;
              sqlvoterattributeassignment.ContactId.Data            = sqlorg.VoterId.Data;
              // A failed attribute insert is ignored so the report row still reaches the commit
              // below.
              try {
                 sqlvoterattributeassignment.SqlInsert(sqlconn);
              } catch (Exception) {
                 // the voter may already have the attribute - continue
              }

      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }

   /// <summary>
   /// Version 7.0 F3X handler with the same positions and rules as ProcessFile_V64_F3X.
   /// </summary>
   public int ProcessFile_V70_F3X(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // 27 fields cover field 26, the highest index read.
      if (strWords.Length < 27) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Skipped when no committee matches; a later run retries it.
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginning;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEnding;
      try {
            // Any bad date or amount skips the file before a transaction starts.
            dateReceipt         = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[13]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement    = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[14]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            decimalCashOnHandBeginning = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[22]));
            decimalReceipts            = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[23]));
            decimalDisbursements       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[25]));
            decimalCashOnHandEnding    = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[26]));
      } catch (Exception) {
         return 1;
      }


      // The transaction covers the software lookup, the amendment flag and the insert.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      sqlfecfile.FecFileId.Data                = intFecFileID;
      sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      sqlfecfile.PeriodStartDate.Data          = dateReceipt;
      sqlfecfile.PeriodEndDate.Data            = dateDisbursement;
      sqlfecfile.ActivityDate.Data             = dateDisbursement;
      sqlfecfile.ReportType.Text               = this.StrReportType;
      sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // Amendment columns copied and the prior filing flagged before the insert.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }

      /*18996 - CashOnHandBeginning NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginning;
      /*18997 - Receipts NULL decimal(12, 2)*/             sqlfecfile.Receipts.Data                = decimalReceipts;
      /*18998 - Disbursements NULL decimal(12, 2)*/        sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*18999 - CashOnHandEnding NULL decimal(12, 2)*/     sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEnding;


      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }

   /***********************************************************************************/
   public int ProcessFile_V80(int intFecFileID,System.IO.StreamReader streamreader) {
      // Header parser for version 8.0 files, the same as the 7.0 parser except that the version
      // field must read "8.0"; a bad record type, form name or version throws and stops the run.
      char[] charSeparators = new char[] { '\x1C' };
      string[] strWords;
      string str;

                  // An empty file returns 1.
                  str = streamreader.ReadLine();
                  if (str == null) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  strWords = str.Split(charSeparators);
                  if (strWords.Length < 5) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return 1;
                  }
                  // A first field other than "HDR" throws rather than skipping.
                  str = ExtCore_String.TrimLiteral(context,strWords[0]);
                  if (str != "HDR") {
                     throw (new ExtCore_Exception(null));
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[1]);
                  if (str != "FEC") {
                     throw (new ExtCore_Exception(null));
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[2]);
                  // A file in this id range whose version is not exactly "8.0" stops the run.
                  if (str != "8.0") {
                     throw (new ExtCore_Exception(null));
                  }
                  this.StrSoftware = ExtCore_String.TrimLiteral(context,strWords[3]);
                  this.StrSoftwareVersion = ExtCore_String.TrimLiteral(context,strWords[4]);

            // Amendment reset and parse, as in ProcessFile_V64.
            OriginalFecFileID = 0;
            AmendmentNumber = 0;
                  if (strWords.Length >= 7) {
                     str = ExtCore_String.TrimLiteral(context,strWords[5]);
                     if (str.Length > 0) {
                        if (str.Length < 5) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        if (str.StartsWith("FEC-") == false) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        bool flag;
                        this.OriginalFecFileID = ExtCore_Int32.Parse(context,str.Substring(4),out flag);
                        if (flag) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                        str = ExtCore_String.TrimLiteral(context,strWords[6]);
                        AmendmentNumber = ExtCore_Int32.Parse(context,str,out flag);
                        if (flag) {
                           System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                           return 1;
                        }
                     }
                  }

            // Second line: report type in field 0 and filer FEC number in field 1; a missing line
            // returns -1.
            str = streamreader.ReadLine();
                  if (str == null) {
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc());
                     return - 1;
                  }
                  strWords = str.Split(charSeparators);
                  StrReportType = ExtCore_String.TrimLiteral(context,strWords[0]);
                  StrFECNumber = ExtCore_String.TrimLiteral(context,strWords[1]);
            int state;
                  // Routing to the V80 handlers; F3-type forms are dropped when the id was already
                  // loaded, other types are logged and skipped.
                  switch (StrReportType) {
                  case "F1N":
                  case "F1A":
                     state = ProcessFile_V80_F1(intFecFileID,strWords);
                     return state;
                  case "F3N":
                  case "F3A":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V80_F3(intFecFileID,strWords);
                     return state;
                  case "F3T":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V80_F3T(intFecFileID,strWords);
                     return state;
                  case "F3XN":
                  case "F3XA":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V80_F3X(intFecFileID,strWords);
                     return state;
                  default:
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - bypassing report type " + '"' + StrReportType + '"');
                     return 1;
                  }
   }
   /***********************************************************************************/
   public int ProcessFile_V80_F1(int intFecFileID,string[] strWords) {
      // Version 8.0 F1 handler; positions and flow match ProcessFile_V70_F1, including the fixed
      // committee type "A" and no amendment of an existing committee.
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // A record shorter than 75 fields returns 1 before any Str field is changed, so those fields
      // keep the previous file's values.
      if (strWords.Length < 75) return 1;
            /*151974 - NAME OF COMMITTEE (F1) 200 X(200)*/  StrCommitteeName = ExtCore_String.TrimLiteral(context,strWords[3]);
            /*151975 - STREET 1 (F1) 34 X(34)*/  StrCommitteeStreet1 = ExtCore_String.TrimLiteral(context,strWords[5]);
            /*151976 - STREET 2 (F1) 34 X(34)*/  StrCommitteeStreet2 = ExtCore_String.TrimLiteral(context,strWords[6]);
            /*151977 - CITY OR TOWN (F1) 30 X(30)*/  StrCommitteeCity = ExtCore_String.TrimLiteral(context,strWords[7]);
            /*147660 - STATE (F1) 2 X(2)*/  StrCommitteeState = ExtCore_String.TrimLiteral(context,strWords[8]);
            /*151978 - ZIP CODE (F1) 9 X(9)*/  StrCommitteeZipCode = ExtCore_String.TrimLiteral(context,strWords[9]);
                  // A 9-character ZIP becomes "12345-6789" style; other lengths are kept as read.
                  if (StrCommitteeZipCode.Length == 9) {
                     StrCommitteeZipCode = StrCommitteeZipCode.Substring(0,5) + '-' + StrCommitteeZipCode.Substring(5,4);
                  }

            /*151984 - PARTY (F1) 3 X(3)*/  StrParty = ExtCore_String.TrimLiteral(context,strWords[31]);
            /*151985 - COMMITTEE EMAIL (F1) 90 X(90)*/  StrCommitteeEmail = ExtCore_String.TrimLiteral(context,strWords[11]);
            /*151986 - COMMITTEE WEBSITE (F1) 90 X(90)*/  StrCommitteeURL = ExtCore_String.TrimLiteral(context,strWords[13]);

            // Forced type "A", as in the older F1 handlers.
            StrCommitteeType = "A";

            /*152031 - CANDIDATE FEC ID (F1) 9 X(9)*/  StrCandidateFECNumber = ExtCore_String.TrimLiteral(context,strWords[22]);
            /*151987 - CANDIDATE LAST NAME (F1) 30 X(30)*/  StrCandidateLastName = ExtCore_String.TrimLiteral(context,strWords[23]);
            /*151988 - CANDIDATE FIRST NAME (F1) 20 X(20)*/  StrCandidateFirstName = ExtCore_String.TrimLiteral(context,strWords[24]);
            /*151989 - CANDIDATE MIDDLE NAME (F1) 20 X(20)*/  StrCandidateMiddleName = ExtCore_String.TrimLiteral(context,strWords[25]);
            /*151990 - CANDIDATE PREFIX (F1) 10 X(10)*/  StrCandidatePrefix = ExtCore_String.TrimLiteral(context,strWords[26]);
            /*151991 - CANDIDATE SUFFIX (F1) 10 X(10)*/  StrCandidateSuffix = ExtCore_String.TrimLiteral(context,strWords[27]);
            /*151992 - CANDIDATE OFFICE (F1) 1 X(1)*/  StrCandidateOffice = ExtCore_String.TrimLiteral(context,strWords[28]);
            /*151993 - CANDIDATE STATE (F1) 2 X(2)*/  StrCandidateState = ExtCore_String.TrimLiteral(context,strWords[29]);
            /*151994 - CANDIDATE DISTRICT (F1) 2 X(2) CD - if house candidate*/  StrCandidateCD = ExtCore_String.TrimLiteral(context,strWords[30]);

            /*151995 - TREASURER LAST NAME (F1) 30 X(30)*/  StrTreasurerLastName = ExtCore_String.TrimLiteral(context,strWords[63]);
            /*151996 - TREASURER FIRST NAME (F1) 20 X(20)*/  StrTreasurerFirstName = ExtCore_String.TrimLiteral(context,strWords[64]);
            /*151997 - TREASURER MIDDLE NAME (F1) 20 X(20)*/  StrTreasurerMiddleName = ExtCore_String.TrimLiteral(context,strWords[65]);
            /*151998 - TREASURER PREFIX (F1) 10 X(10)*/  StrTreasurerPrefix = ExtCore_String.TrimLiteral(context,strWords[66]);
            /*151999 - TREASURER SUFFIX (F1) 10 X(10)*/  StrTreasurerSuffix = ExtCore_String.TrimLiteral(context,strWords[67]);
            /*152000 - TREASURER'S STREET 1 (F1) 34 X(34)*/  StrTreasurerStreet1 = ExtCore_String.TrimLiteral(context,strWords[68]);
            /*152001 - TREASURER'S STREET 2 (F1) 34 X(34)*/  StrTreasurerStreet2 = ExtCore_String.TrimLiteral(context,strWords[69]);
            /*152002 - TREASURER'S CITY (F1) 30 X(30)*/  StrTreasurerCity = ExtCore_String.TrimLiteral(context,strWords[70]);
            /*152003 - TREASURER'S STATE (F1) 2 X(2)*/  StrTreasurerState = ExtCore_String.TrimLiteral(context,strWords[71]);
            /*152004 - TREASURER'S ZIP CODE (F1) 9 X(9)*/  StrTreasurerZipCode = ExtCore_String.TrimLiteral(context,strWords[72]);
                  if (this.StrTreasurerZipCode.Length == 9) {
                     this.StrTreasurerZipCode = this.StrTreasurerZipCode.Substring(0,5) + '-' + this.StrTreasurerZipCode.Substring(5,4);
                  }

            /*152005 - TREASURER'S TELEPHONE (F1) 10 X(10)*/  this.StrTreasurerPhone = ExtCore_String.TrimLiteral(context,strWords[74]);
                  // Normalized phone, used for both the comparison and the new treasurer voter.
                  this.StrTreasurerPhone = ExtCore_Phone.GetStoredFromUnknownFormat(context,this.StrTreasurerPhone);
                  //date of first receipt (F1) 8 X(8)
                  try {
                     // Field 14 must parse as yyyyMMdd, or the file is skipped.
                     dateReceipt = DateTime.ParseExact(
                                                ExtCore_String.TrimLiteral(context,strWords[14]),
                                                "yyyyMMdd",
                                                cultureinfo.DateTimeFormat);
                  } catch (Exception) {
                     return 1;
                  }

                  // Update path for an id already loaded: compare the listed columns and write
                  // only on a change.
                  if (UpdatingFecFile) {
                     bool flagModified = false;
                     sqlfecfile.CommitteeCity      .AssignIfDifferent(StrCommitteeCity,     ref flagModified);
                     sqlfecfile.CommitteeEmail     .AssignIfDifferent(StrCommitteeEmail,    ref flagModified);
                     sqlfecfile.CommitteeState     .AssignIfDifferent(StrCommitteeState,    ref flagModified);
                     sqlfecfile.CommitteeStreet1   .AssignIfDifferent(StrCommitteeStreet1,  ref flagModified);
                     sqlfecfile.CommitteeStreet2   .AssignIfDifferent(StrCommitteeStreet2,  ref flagModified);
                     sqlfecfile.CommitteeURL       .AssignIfDifferent(StrCommitteeURL,      ref flagModified);
                     sqlfecfile.CommitteeZipCode   .AssignIfDifferent(StrCommitteeZipCode,  ref flagModified);
                     sqlfecfile.TreasurerCity      .AssignIfDifferent(StrTreasurerCity,     ref flagModified);
                     sqlfecfile.TreasurerFirstName .AssignIfDifferent(StrTreasurerFirstName,ref flagModified);
                     sqlfecfile.TreasurerLastName  .AssignIfDifferent(StrTreasurerLastName, ref flagModified);
                     sqlfecfile.TreasurerMiddleName.AssignIfDifferent(StrTreasurerMiddleName, ref flagModified);
                     sqlfecfile.TreasurerPhone     .AssignIfDifferent(StrTreasurerPhone,    ref flagModified);
                     sqlfecfile.TreasurerPrefix    .AssignIfDifferent(StrTreasurerPrefix,   ref flagModified);
                     sqlfecfile.TreasurerState     .AssignIfDifferent(StrTreasurerState,    ref flagModified);
                     sqlfecfile.TreasurerStreet1   .AssignIfDifferent(StrTreasurerStreet1,  ref flagModified);
                     sqlfecfile.TreasurerStreet2   .AssignIfDifferent(StrTreasurerStreet2,  ref flagModified);
                     sqlfecfile.TreasurerSuffix    .AssignIfDifferent(StrTreasurerSuffix,   ref flagModified);
                     sqlfecfile.TreasurerZipCode   .AssignIfDifferent(StrTreasurerZipCode,  ref flagModified);
                     // Update and commit only when at least one compared column changed; otherwise
                     // the file counts as skipped.
                     if (flagModified) {
                        sqlfecfile.BeginAuditTran(ref sqlconn,13996,sqlfecfile.FecFileId.Data,"Update FEC File - Type " + StrReportType);
                        sqlfecfile.SqlUpdate(sqlconn,sqlfecfile.FecFileId.Data);
                        sqlfecfile.CommitAuditTran(ref sqlconn);
                        return 0;
                     } else {
                        return 1;
                     }
                  }

            // One audit transaction for committee creation and the FecFile insert.
            sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);
            int localstate = sqlorg.ReadbyCommitteeId(sqlconn,StrFECNumber);  //no lock
            // Committee found: its OrgId is used as it is; not found: CreateCommittee builds it
            // with its treasurer and candidate.
            if (localstate != 0) CreateCommittee(sqlconn); else CommitteeOrgId = sqlorg.OrgId.Data;

            sqlfecfile.SqlInitialize();
            /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
            /*151946 - OrgId 0 int*/                 sqlfecfile.OrgId.Data                    = CommitteeOrgId;
            /*151947*- SubmissionDate NULL datetime*/sqlfecfile.SubmissionDate.Data           = dateReceipt;
            /*151948*- ActivityDate NULL datetime*/  sqlfecfile.ActivityDate.Data             = dateReceipt;
            /*151949 - ReportType NULL varchar(3)*/  sqlfecfile.ReportType.Text               = StrReportType;
            /*151957 - Software NULL varchar(80)*/   sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,StrSoftware);
            // The superseded filing is flagged before this row is inserted.
            if (OriginalFecFileID != 0) {
               sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
               sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
               this.UpdatePreviousFiling(sqlconn);
            }

            /*151975 - CommitteeStreet1 NULL varchar(34)*/       sqlfecfile.CommitteeStreet1.Text          = StrCommitteeStreet1;
            /*151976 - CommitteeStreet2 NULL varchar(34)*/       sqlfecfile.CommitteeStreet2.Text          = StrCommitteeStreet2;
            /*151977 - CommitteeCity NULL varchar(30)*/          sqlfecfile.CommitteeCity.Text             = StrCommitteeCity;
            /*147660 - CommitteeState NULL varchar(2)*/          sqlfecfile.CommitteeState.Text            = StrCommitteeState;
            /*151978 - CommitteeZipCode NULL varchar(9)*/        sqlfecfile.CommitteeZipCode.Text          = StrCommitteeZipCode;

            /*151985 - CommitteeEmail NULL varchar(90)*/         sqlfecfile.CommitteeEmail.Text            = StrCommitteeEmail;
            /*151986 - CommitteeURL NULL varchar(90)*/           sqlfecfile.CommitteeURL.Text              = StrCommitteeURL;

            /*151995 - TreasurerLastName NULL varchar(30)*/      sqlfecfile.TreasurerLastName.Text         = StrTreasurerLastName;
            /*151996 - TreasurerFirstName NULL varchar(20)*/     sqlfecfile.TreasurerFirstName.Text        = StrTreasurerFirstName;
            /*151997 - TreasurerMiddleName NULL varchar(20)*/    sqlfecfile.TreasurerMiddleName.Text       = StrTreasurerMiddleName;
            /*151998 - TreasurerPrefix NULL varchar(10)*/        sqlfecfile.TreasurerPrefix.Text           = StrTreasurerPrefix;
            /*151999 - TreasurerSuffix NULL varchar(10)*/        sqlfecfile.TreasurerSuffix.Text           = StrTreasurerSuffix;
            /*152000 - TreasurerStreet1 NULL varchar(34)*/       sqlfecfile.TreasurerStreet1.Text          = StrTreasurerStreet1;
            /*152001 - TreasurerStreet2 NULL varchar(34)*/       sqlfecfile.TreasurerStreet2.Text          = StrTreasurerStreet2;
            /*152002 - TreasurerCity NULL varchar(30)*/          sqlfecfile.TreasurerCity.Text             = StrTreasurerCity;
            /*152003 - TreasurerState NULL varchar(2)*/          sqlfecfile.TreasurerState.Text            = StrTreasurerState;
            /*152004 - TreasurerZipCode NULL varchar(9)*/        sqlfecfile.TreasurerZipCode.Text          = StrTreasurerZipCode;
            /*152005 - TreasurerPhone NULL varchar(10)*/         sqlfecfile.TreasurerPhone.Text            = StrTreasurerPhone;

            // Explicit FecFileId insert, as in the other handlers.
            sqlfecfile.SetIdentityInsert(sqlconn,true);
            sqlfecfile.SqlInsert(sqlconn);
            sqlfecfile.SetIdentityInsert(sqlconn,false);

            sqlfecfile.CommitAuditTran(ref sqlconn);

      return 0;
   }

   /// <summary>
   /// Version 8.0 F3 handler with the same positions and rules as ProcessFile_V70_F3.
   /// </summary>
   public int ProcessFile_V80_F3(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // 62 fields cover field 57, the highest index read.
      if (strWords.Length < 62) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Unknown committee: skipped without writing; a later run retries it.
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginningPeriod;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEndPeriod;
      // A bad date or amount skips the file before the transaction starts.
      try {
            dateReceipt      = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[15]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[16]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            decimalCashOnHandBeginningPeriod = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[57]));
            decimalReceipts                  = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[45]));
            decimalDisbursements             = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[56]));
            decimalCashOnHandEndPeriod       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[29]));
      } catch (Exception) {
         return 1;
      }
        
      
      // Transaction opened only after parsing succeeded.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/          sqlfecfile.FecFileId.Data             = intFecFileID;
      /*151946 - Committee 0 int*/          sqlfecfile.OrgId.Data                 = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data      = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data        = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data         = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text            = this.StrReportType;
      /*151957 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data            = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // Amendment columns copied and the prior filing flagged before the insert.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }
      /*08113 - CashOnHandCloseOfPeriod NULL decimal(12, 2)*/    sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEndPeriod;
      /*06635 - Receipts NULL decimal(12, 2)*/                   sqlfecfile.Receipts.Data                = decimalReceipts;
      /*08123 - Disbursements NULL decimal(12, 2)*/              sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*06627 - CashOnHandBeginningPeriod NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginningPeriod;

      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);

      return 0;
   }

   /// <summary>
   /// Version 8.0 termination handler, with the same checks and writes as ProcessFile_V70_F3T.
   /// </summary>
   public int ProcessFile_V80_F3T(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;
      string str;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // The minimum covers field 11; fields 15 and 16 are covered by the try below.
      if (strWords.Length < 12) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      if (state != 0) return 1;

      // F3T records whose field 11 is not "TER" are skipped.
      str = ExtCore_String.TrimLiteral(context,strWords[11]);
      if (str != "TER") return 1;

      // A bad date, or a record too short to have fields 15 and 16, skips the file.
      try {
            str = ExtCore_String.TrimLiteral(context,strWords[15]);
            dateReceipt      = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
            str = ExtCore_String.TrimLiteral(context,strWords[16]);
            dateDisbursement = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
      } catch (Exception) {
         return 1;
      }

      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
      /*151946 - OrgId 0 int*/                 sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data           = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data             = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data              = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text               = this.StrReportType;
      /*152019 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }

      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

              /* create the FEC_Terminate attribute */
              sqlvoterattributeassignment.SqlInitialize();
              sqlvoterattributeassignment.AttributeId.Data          = 10213;
              sqlvoterattributeassignment.DateTimeSet.Data          = DateTime.Now.Date;
              sqlvoterattributeassignment.ContactId.Data            = sqlorg.VoterId.Data;
              // A failed attribute insert is ignored so the report row still commits.
              try {
                 sqlvoterattributeassignment.SqlInsert(sqlconn);
              } catch (Exception) {
                 // the voter may already have the attribute - continue
              }

      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }

   /// <summary>
   /// Version 8.0 F3X handler with the same positions and rules as ProcessFile_V70_F3X.
   /// </summary>
   public int ProcessFile_V80_F3X(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // 27 fields cover field 26, the highest index read.
      if (strWords.Length < 27) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginning;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEnding;
      // Dates from fields 13 and 14, amounts from 22, 23, 25 and 26; any parse failure skips the
      // file.
      try {
            dateReceipt         = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[13]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement    = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[14]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            decimalCashOnHandBeginning = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[22]));
            decimalReceipts            = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[23]));
            decimalDisbursements       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[25]));
            decimalCashOnHandEnding    = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[26]));
      } catch (Exception) {
         return 1;
      }


      // Transaction opened only after parsing succeeded.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      sqlfecfile.FecFileId.Data                = intFecFileID;
      sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      sqlfecfile.PeriodStartDate.Data          = dateReceipt;
      sqlfecfile.PeriodEndDate.Data            = dateDisbursement;
      sqlfecfile.ActivityDate.Data             = dateDisbursement;
      sqlfecfile.ReportType.Text               = this.StrReportType;
      sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // Amendment columns copied and the prior filing flagged before the insert.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }

      /*18996 - CashOnHandBeginning NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginning;
      /*18997 - Receipts NULL decimal(12, 2)*/             sqlfecfile.Receipts.Data                = decimalReceipts;
      /*18998 - Disbursements NULL decimal(12, 2)*/        sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*18999 - CashOnHandEnding NULL decimal(12, 2)*/     sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEnding;


      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }

   /***********************************************************************************/
   public int ProcessFile_V81(int intFecFileID,System.IO.StreamReader streamreader) {
      // Header parser for version 8.1 files. It checks the same things as the 8.0 parser but
      // returns 1 without logging on a short header or a bad amendment reference, throws on a
      // wrong record type, form name or version, and routes to the V81 handlers.
      char[] charSeparators = new char[] { '\x1C' };
      string[] strWords;
      string str;

                  str = streamreader.ReadLine();
                  // An empty file returns 1.
                  if (str == null) return 1;
                  strWords = str.Split(charSeparators);
                  // Fewer than five header fields returns 1.
                  if (strWords.Length < 5) return 1;
                  str = ExtCore_String.TrimLiteral(context,strWords[0]);
                  if (str != "HDR") {
                     throw (new ExtCore_Exception(null));
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[1]);
                  if (str != "FEC") {
                     throw (new ExtCore_Exception(null));
                  }
                  str = ExtCore_String.TrimLiteral(context,strWords[2]);
                  // "8.1" is required for ids from 900010 up; any other version there stops the
                  // run.
                  if (str != "8.1") {
                     throw (new ExtCore_Exception(null));
                  }
                  this.StrSoftware = ExtCore_String.TrimLiteral(context,strWords[3]);
                  this.StrSoftwareVersion = ExtCore_String.TrimLiteral(context,strWords[4]);

            // Reset for each file so a non-amendment does not inherit earlier amendment data.
            OriginalFecFileID = 0;
            AmendmentNumber = 0;
                  if (strWords.Length >= 7) {
                     str = ExtCore_String.TrimLiteral(context,strWords[5]);
                     if (str.Length > 0) {
                        // Rejects, as skips, an amendment field shorter than "FEC-" plus one
                        // digit, one that does not start with "FEC-", or a number that fails to
                        // parse.
                        if (str.Length < 5) return 1;
                        if (str.StartsWith("FEC-") == false) return 1;
                        bool flag;
                        this.OriginalFecFileID = ExtCore_Int32.Parse(context,str.Substring(4),out flag);
                        if (flag) return 1;
                        str = ExtCore_String.TrimLiteral(context,strWords[6]);
                        AmendmentNumber = ExtCore_Int32.Parse(context,str,out flag);
                        if (flag) return 1;
                     }
                  }

            str = streamreader.ReadLine();
                  // -1 when the form line is missing; the caller counts it as a skip.
                  if (str == null) return - 1;
                  strWords = str.Split(charSeparators);
                  StrReportType = ExtCore_String.TrimLiteral(context,strWords[0]);
                  StrFECNumber = ExtCore_String.TrimLiteral(context,strWords[1]);
            int state;
                  // F1A and F1N reach ProcessFile_V81_F1 whether or not the id was already loaded;
                  // the F3-type forms are skipped for ids already loaded; other types are logged
                  // and skipped.
                  switch (StrReportType) {
                  case "F1A":
                  case "F1N":
                     state = ProcessFile_V81_F1(intFecFileID,strWords);
                     return state;
                  case "F3N":
                  case "F3A":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V81_F3(intFecFileID,strWords);
                     return state;
                  case "F3T":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V81_F3T(intFecFileID,strWords);
                     return state;
                  case "F3XN":
                  case "F3XA":
                     if (UpdatingFecFile) return 1;
                     state = ProcessFile_V81_F3X(intFecFileID,strWords);
                     return state;
                  default:
                     System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - bypassing report type " + '"' + this.StrReportType + '"');
                     return 1;
                  }
   }
   /***********************************************************************************/
   public int ProcessFile_V81_F1(int intFecFileID,string[] strWords) {
      // Version 8.1 F1 handler. Beyond the older F1 handlers it normalizes the case of names,
      // committee street lines and city, reads the committee type and change-of-address flag from
      // the record, and on the insert path amends an existing committee through AmendCommittee
      // when this file is newer than the latest stored F1. The update path for an id already
      // loaded is the same as in the older handlers.
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
      // 75 fields are needed because field 74 is the treasurer phone; a short record returns
      // before any Str field changes.
      if (strWords.Length < 75) return 1;
            /*151974 - NAME OF COMMITTEE (F1) 200 X(200)*/  StrCommitteeName = ExtCore_String.TrimLiteral(context,strWords[3]);
               // The re-cased name is what CreateCommittee stores on a new committee voter.
               StrCommitteeName = ExtCore_Util.SetCase_OrganizationName(context, StrCommitteeName);
            /*151975 - STREET 1 (F1) 34 X(34)*/  StrCommitteeStreet1 = ExtCore_String.TrimLiteral(context,strWords[5]);
                    // Field 4 is kept untrimmed; AmendCommittee acts only on an exact "X".
                    StrCommitteeChangeOfAddress = strWords[4];
                  // Committee street lines and city are re-cased here; the treasurer's address
                  // fields below are kept as read.
                  StrCommitteeStreet1 = ExtCore_Util.SetFirstLetterToUpperAddress(context, StrCommitteeStreet1);
            /*151976 - STREET 2 (F1) 34 X(34)*/  StrCommitteeStreet2 = ExtCore_String.TrimLiteral(context,strWords[6]);
                  StrCommitteeStreet2 = ExtCore_Util.SetFirstLetterToUpperAddress(context, StrCommitteeStreet2);
            /*151977 - CITY OR TOWN (F1) 30 X(30)*/  StrCommitteeCity = ExtCore_String.TrimLiteral(context,strWords[7]);
                  StrCommitteeCity = ExtCore_Util.SetCase_City(context, StrCommitteeCity);
            /*147660 - STATE (F1) 2 X(2)*/  StrCommitteeState = ExtCore_String.TrimLiteral(context,strWords[8]);
            /*151978 - ZIP CODE (F1) 9 X(9)*/  StrCommitteeZipCode = ExtCore_String.TrimLiteral(context,strWords[9]);

                  // A 9-character ZIP becomes "12345-6789" style; other lengths are kept as read.
                  if (StrCommitteeZipCode.Length == 9) {
                     StrCommitteeZipCode = StrCommitteeZipCode.Substring(0,5) + '-' + StrCommitteeZipCode.Substring(5,4);
                  }

            /*151984 - PARTY (F1) 3 X(3)*/  StrParty = ExtCore_String.TrimLiteral(context,strWords[31]);
                  // fix by uppercasing
                  StrParty = StrParty.ToUpper();
            /*151985 - COMMITTEE EMAIL (F1) 90 X(90)*/  StrCommitteeEmail = ExtCore_String.TrimLiteral(context,strWords[11]);
            /*151986 - COMMITTEE WEBSITE (F1) 90 X(90)*/  StrCommitteeURL = ExtCore_String.TrimLiteral(context,strWords[13]);
            /*151955 - EffectiveDate NULL datetime*/  StrEffectiveDate = ExtCore_String.TrimLiteral(context,strWords[14]);

            // Committee type comes from field 21 here, so CreateCommittee can take its "G", "H"
            // and default branches, which the older handlers never reach with their fixed "A".
            StrCommitteeType = ExtCore_String.TrimLiteral(context,strWords[21]);

               /*152031 - CANDIDATE FEC ID (F1) 9 X(9)*/  StrCandidateFECNumber = ExtCore_String.TrimLiteral(context, strWords[22]);
               /*151987 - CANDIDATE LAST NAME (F1) 30 X(30)*/  StrCandidateLastName = ExtCore_String.TrimLiteral(context, strWords[23]);
                   // Candidate and treasurer names pass through the same case helpers, so the
                   // exact name comparison in CreateCandidate sees both in the same form.
                   StrCandidateLastName = ExtCore_Util.SetCase_LastName(context, StrCandidateLastName);
               /*151988 - CANDIDATE FIRST NAME (F1) 20 X(20)*/  StrCandidateFirstName = ExtCore_String.TrimLiteral(context, strWords[24]);
                  StrCandidateFirstName = ExtCore_Util.SetCase_FirstName(context, StrCandidateFirstName);
               /*151989 - CANDIDATE MIDDLE NAME (F1) 20 X(20)*/  StrCandidateMiddleName = ExtCore_String.TrimLiteral(context, strWords[25]);
                  StrCandidateMiddleName = ExtCore_Util.SetCase_MiddleName(context, StrCandidateMiddleName);
               /*151990 - CANDIDATE PREFIX (F1) 10 X(10)*/  StrCandidatePrefix = ExtCore_String.TrimLiteral(context, strWords[26]);
               /*151991 - CANDIDATE SUFFIX (F1) 10 X(10)*/  StrCandidateSuffix = ExtCore_String.TrimLiteral(context, strWords[27]);
               /*151992 - CANDIDATE OFFICE (F1) 1 X(1)*/  StrCandidateOffice = ExtCore_String.TrimLiteral(context, strWords[28]);
               /*151993 - CANDIDATE STATE (F1) 2 X(2)*/  StrCandidateState = ExtCore_String.TrimLiteral(context, strWords[29]);
               /*151994 - CANDIDATE DISTRICT (F1) 2 X(2) CD - if house candidate*/  StrCandidateCD = ExtCore_String.TrimLiteral(context, strWords[30]);

            /*151995 - TREASURER LAST NAME (F1) 30 X(30)*/  StrTreasurerLastName = ExtCore_String.TrimLiteral(context,strWords[63]);
                  // AmendTreasurer compares these names with stored ones after ToLower, so a
                  // difference in case alone does not replace a treasurer.
                  StrTreasurerLastName = ExtCore_Util.SetCase_LastName(context, StrTreasurerLastName);
            /*151996 - TREASURER FIRST NAME (F1) 20 X(20)*/  StrTreasurerFirstName = ExtCore_String.TrimLiteral(context,strWords[64]);
                  StrTreasurerFirstName = ExtCore_Util.SetCase_FirstName(context, StrTreasurerFirstName);
            /*151997 - TREASURER MIDDLE NAME (F1) 20 X(20)*/  StrTreasurerMiddleName = ExtCore_String.TrimLiteral(context,strWords[65]);
                  StrTreasurerMiddleName = ExtCore_Util.SetCase_MiddleName(context, StrTreasurerMiddleName);
            /*151998 - TREASURER PREFIX (F1) 10 X(10)*/  StrTreasurerPrefix = ExtCore_String.TrimLiteral(context,strWords[66]);
            /*151999 - TREASURER SUFFIX (F1) 10 X(10)*/  StrTreasurerSuffix = ExtCore_String.TrimLiteral(context,strWords[67]);
            /*152000 - TREASURER'S STREET 1 (F1) 34 X(34)*/  StrTreasurerStreet1 = ExtCore_String.TrimLiteral(context,strWords[68]);
            /*152001 - TREASURER'S STREET 2 (F1) 34 X(34)*/  StrTreasurerStreet2 = ExtCore_String.TrimLiteral(context,strWords[69]);
            /*152002 - TREASURER'S CITY (F1) 30 X(30)*/  StrTreasurerCity = ExtCore_String.TrimLiteral(context,strWords[70]);
            /*152003 - TREASURER'S STATE (F1) 2 X(2)*/  StrTreasurerState = ExtCore_String.TrimLiteral(context,strWords[71]);
            /*152004 - TREASURER'S ZIP CODE (F1) 9 X(9)*/  StrTreasurerZipCode = ExtCore_String.TrimLiteral(context,strWords[72]);
                  if (this.StrTreasurerZipCode.Length == 9) {
                     this.StrTreasurerZipCode = this.StrTreasurerZipCode.Substring(0,5) + '-' + this.StrTreasurerZipCode.Substring(5,4);
                  }

            /*152005 - TREASURER'S TELEPHONE (F1) 10 X(10)*/  StrTreasurerPhone = ExtCore_String.TrimLiteral(context,strWords[74]);
                  // Normalized phone, used for both the comparison and the new treasurer voter.
                  StrTreasurerPhone = ExtCore_Phone.GetStoredFromUnknownFormat(context,this.StrTreasurerPhone);
                  //date of first receipt (F1) 8 X(8)
                  try {
                     // Field 14 is read twice: as StrEffectiveDate text above and here as the
                     // receipt date; a bad value skips the file.
                     dateReceipt = DateTime.ParseExact(
                                                ExtCore_String.TrimLiteral(context,strWords[14]),
                                                "yyyyMMdd",
                                                culture.DateTimeFormat);
                  } catch (Exception) {
                     return 1;
                  }

                  // Update path for an id already loaded: committee and treasurer are not amended
                  // here, only the FecFile row's columns.
                  if (UpdatingFecFile) {
                     bool flagModified = false;
                     sqlfecfile.CommitteeCity      .AssignIfDifferent(StrCommitteeCity,     ref flagModified);
                     sqlfecfile.CommitteeEmail     .AssignIfDifferent(StrCommitteeEmail,    ref flagModified);
                     sqlfecfile.CommitteeState     .AssignIfDifferent(StrCommitteeState,    ref flagModified);
                     sqlfecfile.CommitteeStreet1   .AssignIfDifferent(StrCommitteeStreet1,  ref flagModified);
                     sqlfecfile.CommitteeStreet2   .AssignIfDifferent(StrCommitteeStreet2,  ref flagModified);
                     sqlfecfile.CommitteeURL       .AssignIfDifferent(StrCommitteeURL,      ref flagModified);
                     sqlfecfile.CommitteeZipCode   .AssignIfDifferent(StrCommitteeZipCode,  ref flagModified);
                     sqlfecfile.TreasurerCity      .AssignIfDifferent(StrTreasurerCity,     ref flagModified);
                     sqlfecfile.TreasurerFirstName .AssignIfDifferent(StrTreasurerFirstName,ref flagModified);
                     sqlfecfile.TreasurerLastName  .AssignIfDifferent(StrTreasurerLastName, ref flagModified);
                     sqlfecfile.TreasurerMiddleName.AssignIfDifferent(StrTreasurerMiddleName, ref flagModified);
                     sqlfecfile.TreasurerPhone     .AssignIfDifferent(StrTreasurerPhone,    ref flagModified);
                     sqlfecfile.TreasurerPrefix    .AssignIfDifferent(StrTreasurerPrefix,   ref flagModified);
                     sqlfecfile.TreasurerState     .AssignIfDifferent(StrTreasurerState,    ref flagModified);
                     sqlfecfile.TreasurerStreet1   .AssignIfDifferent(StrTreasurerStreet1,  ref flagModified);
                     sqlfecfile.TreasurerStreet2   .AssignIfDifferent(StrTreasurerStreet2,  ref flagModified);
                     sqlfecfile.TreasurerSuffix    .AssignIfDifferent(StrTreasurerSuffix,   ref flagModified);
                     sqlfecfile.TreasurerZipCode   .AssignIfDifferent(StrTreasurerZipCode,  ref flagModified);
                     // Update and commit only when at least one compared column changed; otherwise
                     // the file counts as skipped.
                     if (flagModified) {
                        sqlfecfile.BeginAuditTran(ref sqlconn,13996,sqlfecfile.FecFileId.Data,"Update FEC File - Type " + StrReportType);
                        sqlfecfile.SqlUpdate(sqlconn,sqlfecfile.FecFileId.Data);
                        sqlfecfile.CommitAuditTran(ref sqlconn);
                        return 0;
                     } else {
                        return 1;
                     }
                  }

            // One audit transaction for committee amendment or creation and the FecFile insert.
            sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);
                  // Looks the committee up by the filer's FEC number; 0 means found and loaded
                  // into sqlorg.
                  int state = sqlorg.ReadbyCommitteeId(sqlconn,StrFECNumber);  //no lock
                  // Found: its OrgId is kept and, only when IsMostRecentF1 says this file is newer
                  // than the latest stored F1N or F1A, the address and treasurer are amended; an
                  // older F1 is still recorded but changes nothing else. Not found:
                  // CreateCommittee.
                  if (state == 0) {
                     CommitteeOrgId = sqlorg.OrgId.Data;
                     // IsMostRecentF1 runs before this file's row is inserted below.
                     if (IsMostRecentF1(sqlconn,intFecFileID)) AmendCommittee(sqlconn);
                  } else {
                     CreateCommittee(sqlconn);
                  }
            // Reinitialized after any committee work so only this file's values go into the new
            // row.
            sqlfecfile.SqlInitialize();
            /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
                         /*151946 - OrgId 0 int*/   sqlfecfile.OrgId.Data                    = CommitteeOrgId;
            /*151947*- SubmissionDate NULL datetime*/sqlfecfile.SubmissionDate.Data           = dateReceipt;
            /*151948*- ActivityDate NULL datetime*/  sqlfecfile.ActivityDate.Data             = dateReceipt;
            /*151949 - ReportType NULL varchar(3)*/  sqlfecfile.ReportType.Text               = StrReportType;
            /*151957 - Software NULL varchar(80)*/   sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,StrSoftware);
            // The superseded filing is flagged before this row is inserted.
            if (OriginalFecFileID != 0) {
               sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
               sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
               this.UpdatePreviousFiling(sqlconn);
            }

            /*151975 - CommitteeStreet1 NULL varchar(34)*/       sqlfecfile.CommitteeStreet1.Text          = StrCommitteeStreet1;
            /*151976 - CommitteeStreet2 NULL varchar(34)*/       sqlfecfile.CommitteeStreet2.Text          = StrCommitteeStreet2;
            /*151977 - CommitteeCity NULL varchar(30)*/          sqlfecfile.CommitteeCity.Text             = StrCommitteeCity;
            /*147660 - CommitteeState NULL varchar(2)*/          sqlfecfile.CommitteeState.Text            = StrCommitteeState;
            /*151978 - CommitteeZipCode NULL varchar(9)*/        sqlfecfile.CommitteeZipCode.Text          = StrCommitteeZipCode;

            /*151985 - CommitteeEmail NULL varchar(90)*/         sqlfecfile.CommitteeEmail.Text            = StrCommitteeEmail;
            /*151986 - CommitteeURL NULL varchar(90)*/           sqlfecfile.CommitteeURL.Text              = StrCommitteeURL;

            /*151995 - TreasurerLastName NULL varchar(30)*/      sqlfecfile.TreasurerLastName.Text         = StrTreasurerLastName;
            /*151996 - TreasurerFirstName NULL varchar(20)*/     sqlfecfile.TreasurerFirstName.Text        = StrTreasurerFirstName;
            /*151997 - TreasurerMiddleName NULL varchar(20)*/    sqlfecfile.TreasurerMiddleName.Text       = StrTreasurerMiddleName;
            /*151998 - TreasurerPrefix NULL varchar(10)*/        sqlfecfile.TreasurerPrefix.Text           = StrTreasurerPrefix;
            /*151999 - TreasurerSuffix NULL varchar(10)*/        sqlfecfile.TreasurerSuffix.Text           = StrTreasurerSuffix;
            /*152000 - TreasurerStreet1 NULL varchar(34)*/       sqlfecfile.TreasurerStreet1.Text          = StrTreasurerStreet1;
            /*152001 - TreasurerStreet2 NULL varchar(34)*/       sqlfecfile.TreasurerStreet2.Text          = StrTreasurerStreet2;
            /*152002 - TreasurerCity NULL varchar(30)*/          sqlfecfile.TreasurerCity.Text             = StrTreasurerCity;
            /*152003 - TreasurerState NULL varchar(2)*/          sqlfecfile.TreasurerState.Text            = StrTreasurerState;
            /*152004 - TreasurerZipCode NULL varchar(9)*/        sqlfecfile.TreasurerZipCode.Text          = StrTreasurerZipCode;
            /*152005 - TreasurerPhone NULL varchar(10)*/         sqlfecfile.TreasurerPhone.Text            = StrTreasurerPhone;

            // Explicit FecFileId insert with identity insert on only around it.
            sqlfecfile.SetIdentityInsert(sqlconn,true);
            sqlfecfile.SqlInsert(sqlconn);
            sqlfecfile.SetIdentityInsert(sqlconn,false);

            sqlfecfile.CommitAuditTran(ref sqlconn);

      return 0;
   }

   /// <summary>
   /// Version 8.1 F3 handler with the same positions and rules as the older F3 handlers.
   /// </summary>
   public int ProcessFile_V81_F3(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // 62 fields cover field 57, the highest index read.
      if (strWords.Length < 62) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Unknown committee: skipped without writing; a later run retries it.
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginningPeriod;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEndPeriod;
      try {
            // Dates from fields 15 and 16, amounts from 57, 45, 56 and 29; any parse failure skips
            // the file.
            dateReceipt      = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[15]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[16]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            decimalCashOnHandBeginningPeriod = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[57]));
            decimalReceipts                  = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[45]));
            decimalDisbursements             = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[56]));
            decimalCashOnHandEndPeriod       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[29]));
      } catch (Exception) {
         return 1;
      }
        
      
      // Transaction opened only after parsing succeeded.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/          sqlfecfile.FecFileId.Data             = intFecFileID;
      /*151946 - Committee 0 int*/          sqlfecfile.OrgId.Data                 = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data      = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data        = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data         = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text            = this.StrReportType;
      /*151957 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data            = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // Amendment columns copied and the prior filing flagged before the insert.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }
      /*08113 - CashOnHandCloseOfPeriod NULL decimal(12, 2)*/    sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEndPeriod;
      /*06635 - Receipts NULL decimal(12, 2)*/                   sqlfecfile.Receipts.Data                = decimalReceipts;
      /*08123 - Disbursements NULL decimal(12, 2)*/              sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*06627 - CashOnHandBeginningPeriod NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginningPeriod;

      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);

      return 0;
   }

   /// <summary>
   /// Version 8.1 termination handler, with the same checks and writes as the older F3T handlers.
   /// </summary>
   public int ProcessFile_V81_F3T(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;
      string str;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // The minimum covers field 11; fields 15 and 16 are covered by the try below.
      if (strWords.Length < 12) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      if (state != 0) return 1;

      str = ExtCore_String.TrimLiteral(context,strWords[11]);
      // F3T records whose field 11 is not "TER" are skipped.
      if (str != "TER") return 1;

      // A bad date, or a record too short to have fields 15 and 16, skips the file.
      try {
            str = ExtCore_String.TrimLiteral(context,strWords[15]);
            dateReceipt      = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
            str = ExtCore_String.TrimLiteral(context,strWords[16]);
            dateDisbursement = DateTime.ParseExact(str,"yyyyMMdd",cultureinfo.DateTimeFormat);
      } catch (Exception) {
         return 1;
      }

      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      /*151945 - FecFileId 0 int*/             sqlfecfile.FecFileId.Data                = intFecFileID;
      /*151946 - OrgId 0 int*/                 sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      /*151955 - PeriodStartDate NULL datetime*/sqlfecfile.PeriodStartDate.Data           = dateReceipt;
      /*151956 - PeriodEndDate NULL datetime*/  sqlfecfile.PeriodEndDate.Data             = dateDisbursement;
      /*151948*- ActivityDate NULL datetime*/   sqlfecfile.ActivityDate.Data              = dateDisbursement;
      /*151949 - ReportType NULL varchar(3)*/   sqlfecfile.ReportType.Text               = this.StrReportType;
      /*152019 - Software NULL varchar(80)*/    sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }

      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

              /* create the FEC_Terminate attribute */
              sqlvoterattributeassignment.SqlInitialize();
              sqlvoterattributeassignment.AttributeId.Data          = 10213;
              sqlvoterattributeassignment.DateTimeSet.Data          = DateTime.Now.Date;
              sqlvoterattributeassignment.ContactId.Data            = sqlorg.VoterId.Data;
              // A failed attribute insert is ignored so the report row still commits.
              try {
                 sqlvoterattributeassignment.SqlInsert(sqlconn);
              } catch (Exception) {
                 // the voter may already have the attribute - continue
              }

      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }

   /// <summary>
   /// Version 8.1 F3X handler with the same positions and rules as the older F3X handlers.
   /// </summary>
   public int ProcessFile_V81_F3X(int intFecFileID,string[] strWords) {
      ExtCore_SqlConn sqlconn = null;
      DateTime dateReceipt;
      DateTime dateDisbursement;

      System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("en-US");
      // 27 fields cover field 26, the highest index read.
      if (strWords.Length < 27) return 1;

      /* if there is no committee with this file number, return to try loading another file. */
      int state = sqlorg.ReadbyCommitteeId(null,StrFECNumber);    // no lock
      // Unknown committee: skipped without writing; a later run retries it.
      if (state != 0) return 1;

      decimal decimalCashOnHandBeginning;
      decimal decimalReceipts;
      decimal decimalDisbursements;
      decimal decimalCashOnHandEnding;
      // Dates from fields 13 and 14, amounts from 22, 23, 25 and 26; any parse failure skips the
      // file.
      try {
            dateReceipt         = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[13]),"yyyyMMdd",cultureinfo.DateTimeFormat);
            dateDisbursement    = DateTime.ParseExact(ExtCore_String.TrimLiteral(context,strWords[14]),"yyyyMMdd",cultureinfo.DateTimeFormat);

            decimalCashOnHandBeginning = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[22]));
            decimalReceipts            = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[23]));
            decimalDisbursements       = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[25]));
            decimalCashOnHandEnding    = decimal.Parse(ExtCore_String.TrimLiteral(context,strWords[26]));
      } catch (Exception) {
         return 1;
      }


      // Transaction opened only after parsing succeeded.
      sqlfecfile.BeginAuditTran(ref sqlconn,13996,0,"Load FEC File - Type " + StrReportType);

      sqlfecfile.SqlInitialize();
      sqlfecfile.FecFileId.Data                = intFecFileID;
      sqlfecfile.OrgId.Data                    = sqlorg.OrgId.Data;
      sqlfecfile.PeriodStartDate.Data          = dateReceipt;
      sqlfecfile.PeriodEndDate.Data            = dateDisbursement;
      sqlfecfile.ActivityDate.Data             = dateDisbursement;
      sqlfecfile.ReportType.Text               = this.StrReportType;
      sqlfecfile.SoftwareId.Data               = TrlCore_SqlTable_FecCompetitorSoftware.GetSoftwareID_CreateIfNotFound(context,sqlconn,this.StrSoftware);
      // Amendment columns copied and the prior filing flagged before the insert.
      if (OriginalFecFileID != 0) {
         sqlfecfile.OriginalFecFileId.Data   = OriginalFecFileID;
         sqlfecfile.AmendmentNumber.Data     = AmendmentNumber;
         this.UpdatePreviousFiling(sqlconn);
      }

      /*18996 - CashOnHandBeginning NULL decimal(12, 2)*/  sqlfecfile.CashOnHandBeginning.Data    = decimalCashOnHandBeginning;
      /*18997 - Receipts NULL decimal(12, 2)*/             sqlfecfile.Receipts.Data                = decimalReceipts;
      /*18998 - Disbursements NULL decimal(12, 2)*/        sqlfecfile.Disbursements.Data           = decimalDisbursements;
      /*18999 - CashOnHandEnding NULL decimal(12, 2)*/     sqlfecfile.CashOnHandEnding.Data        = decimalCashOnHandEnding;


      // Explicit FecFileId insert, as in the other handlers.
      sqlfecfile.SetIdentityInsert(sqlconn,true);
      sqlfecfile.SqlInsert(sqlconn);
      sqlfecfile.SetIdentityInsert(sqlconn,false);

      sqlfecfile.CommitAuditTran(ref sqlconn);
      return 0;
   }
   /***********************************************************************************/

   public void UpdatePreviousFiling(ExtCore_SqlConn sqlconn) {
      // Marks the filing that the current amendment replaces as Amended, using a separate table
      // object so the row being built in sqlfecfile is not disturbed. Amendment 1 replaces the
      // original filing, read by its id; amendment n replaces the row with the same
      // OriginalFecFileId and AmendmentNumber n-1, e.g. amendment 3 of 123456 flags the stored row
      // for 123456 with amendment 2. If no such row is stored, nothing changes. It runs on the
      // caller's connection inside its audit transaction.
      TrlCore_SqlTable_FecFile sqlfecfiletmp = new TrlCore_SqlTable_FecFile(context);
      sqlfecfiletmp.SelectColumn(sqlfecfiletmp.FecFileId);
      sqlfecfiletmp.SelectColumn(sqlfecfiletmp.OriginalFecFileId);
      sqlfecfiletmp.SelectColumn(sqlfecfiletmp.AmendmentNumber);
      sqlfecfiletmp.SelectColumn(sqlfecfiletmp.Amended);
      int state;
      // Amendment 1 looks up the original filing directly by its own FecFileId.
      if (AmendmentNumber == 1) {
         state = sqlfecfiletmp.SqlReadConditional(sqlconn,OriginalFecFileID);    // no lock
      } else {
         // Later amendments are found by original id plus the previous amendment number.
         sqlfecfiletmp.AltWhere(sqlfecfiletmp.OriginalFecFileId,"=",OriginalFecFileID);
         sqlfecfiletmp.AltWhereAnd (sqlfecfiletmp.AmendmentNumber,"=",AmendmentNumber - 1);
         state = sqlfecfiletmp.SqlReadConditional(sqlconn);                      // no lock
      }
      // 0 means the previous filing was found and loaded.
      if (state == 0) {
         sqlfecfiletmp.Amended.Data = true;
         // Only the Amended column is set before the update by FecFileId.
         sqlfecfiletmp.SqlUpdate(sqlconn,sqlfecfiletmp.FecFileId.Data);
      }
   }

   /// <summary>
   /// Performs no checks; ActionProcess validates the directory itself and returns Abort when it is
   /// empty or missing.
   /// </summary>
   public override void VerifyParameters() {
   }
    }
}
