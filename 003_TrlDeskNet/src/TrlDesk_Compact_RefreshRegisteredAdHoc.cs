/*
 * Refreshes local voter records against a state registered-voter database picked by the
 * committee's logon state, then reports name mismatches in a CSV exception list. ActionProcess
 * prepares the central voter table and opens one central connection. It walks each included row of
 * the local voter table sqlvoter, reads the matching central row by voter number, and hands
 * matches to Process_Found. Process_Found and its helpers compare fields, write at most one
 * exception line per record into the shared SbException buffer, and commit changes through
 * Process_Update inside an audit transaction. The connection is opened before the loop and closed
 * in a finally block once the loop ends.
 */
using System.Text;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Process panel that runs the refresh as an ad hoc batch job. It keeps the local and central
    /// table objects in fields so the Process_ helpers can share the current row without passing it
    /// around.
    /// </summary>
    public class TrlDesk_Compact_RefreshRegisteredAdHoc : TrlDesk_Panel_Process
    {
        #region << Constructors >>

        /// <summary>
        /// Construct a refresh registered voter dialog
        /// </summary>
        /// <param name="context"></param>
        /// <param name="controlOwner"></param>
        public TrlDesk_Compact_RefreshRegisteredAdHoc(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            // Establish the window identification
            //
            WindowId = 51_825;
            WindowPreferenceVersion = 1; // only change from 0 if you change the format of your window preferences below
        }
        #endregion
        /// <summary>
        /// True once the current record has an exception line. Process_Found resets it for each
        /// record, and WriteExceptionIfNeeded checks it, so a record that fails several comparisons
        /// still adds only one line.
        /// </summary>
        public bool ExceptionRecordCreated;
        /// <summary>
        /// Buffer for the CSV exception report, created fresh at the start of each ActionProcess
        /// run. An empty buffer means no heading has been written yet and no report is saved.
        /// </summary>
        public StringBuilder SbException;
        /// <summary>
        /// Local address table. It is filled only by Process_PrepareTable_Address and is the target
        /// that Process_AssignAddress copies central values into.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdress;
        /// <summary>
        /// Registration address of the central voter. It is the joined table returned by
        /// JoinOuter_RegistrationAddress, so it is loaded by the same central read as
        /// sqlvotercentral.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdresscentral;
        /// <summary>
        /// Local voter table. This class never assigns it, so it must already refer to a table
        /// before ActionProcess runs, because EnsureDataPresent, GetData and every comparison read
        /// it.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        /// <summary>
        /// Central voter table. Its database is switched to the state database in
        /// Process_PrepareTable_VoterCentral, and it is reloaded by each per-row read in
        /// ActionProcess.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvotercentral;
        /// <summary>
        /// Local voter-address link table, set up by Process_PrepareTable_VoterAddress.
        /// </summary>
        public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
        #region << Action Process >>

        /// <summary>
        /// The ActionProcess executes the program
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventargs"></param>
        /// <returns>DialogResult</returns>
        public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs eventargs)
        {
            // Locals
            //
            ExtCore_SqlConn sqlconn = null;
            // Holds the status of the last read. Zero means a row was loaded, and any other value
            // means the row is skipped.
            int intPos;
            // Counts only records where Process_Found actually called Process_Update. Unchanged
            // matches are not counted.
            int intRowsUpdated = 0;
            int intRowsDeleted = 0;
            string strMessage;

            // Prepare Work Area
            //
            SbException = new StringBuilder(250_000);

            // Prepare the SQL Tables
            //
            Process_PrepareTable_VoterCentral();

            // Create Central Connection
            //
            sqlconn = sqlvotercentral.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);

            // Prepare the file for reading
            //
            Process_EnsureDataPresent();
            // Returning here skips the loop and the report when the user cancels the data
            // retrieval in Process_EnsureDataPresent.
            if (sqlvoter.EnsureDataPresentCancelled) return System.Windows.Forms.DialogResult.Cancel;

            // Start the reading process
            //
            ProgressBar_Overall.Maximum = sqlvoter.dtable.Rows.Count;
            // The finally block closes the central connection even when a state is rejected or a
            // read or update throws partway through the rows.
            try
            {
                // Read until EOF
                //
                for (int intRow = 0; intRow < sqlvoter.dtable.Rows.Count; intRow++)
                {
                    // Get the next select row
                    //
                    intPos = sqlvoter.GetData(intRow);
                    // A nonzero result from GetData means the row could not be loaded into the
                    // field objects, so nothing below would have valid data to compare.
                    if (intPos != 0) continue;

                    // Test to see if we are canceled
                    //
                    if (CancelFlag) break;
                    // The step comes before the RowIncluded test, so excluded rows still advance
                    // the bar and it reaches its maximum, the total row count. Rows skipped by the
                    // GetData test or the cancel break do not step it.
                    ProgressBar_Overall.PerformStep();

                    // Rows that the table does not mark as included are counted for progress but
                    // are never looked up at the state.
                    if (!sqlvoter.RowIncluded) continue;

                    // Update the Banner
                    //
                    Label_Overall.Text = "Refreshing " + context.global.VoterTitlePlural.ToLower() + " -- "
                             + intRow.ToString()+" "+context.global.VoterTitlePlural +" processed, "
                             + intRowsUpdated.ToString()+" updates occurred, "
                             + intRowsDeleted.ToString()+" deletes occurred.";

                    // Ensure a state id is present
                    //
                    if (sqlvoter.VoterNumber.Text == "") continue;

                    // Now see if present at central
                    //
                    sqlvotercentral.Conditional = true;
                    // Each state's list is keyed differently, so the lookup method is chosen by
                    // the logon state. Every branch reuses the one bulk connection and loads the
                    // result into sqlvotercentral and its joined sqladdresscentral.
                    switch (context.global.sqlcommitteeLogon.State.Text)
                    {
                        case "AK":
                        case "AR":
                        case "CO":
                        case "DC":
                        case "IN":
                        case "MI":
                        case "MN":
                        case "OH":
                        case "OK":
                        case "NJ":
                        case "NY":
                        case "VT":
                        case "WA":
                            // For these states the state voter number alone is enough to find the
                            // central row.
                            intPos = sqlvotercentral.ReadBySOS(sqlconn, sqlvoter.VoterNumber.Text);
                            break;
                        case "MO":
                            // For Missouri the voter number is paired with the county name from
                            // the local registration address. A blank or differing county name on
                            // the local side therefore changes what the lookup matches.
                            intPos = sqlvotercentral.ReadBySOSCounty_Registration(sqlconn, sqlvoter.VoterNumber.Text, sqlvoter.sqladdressRegistration.County.Text);
                            break;
                        case "LA":
                        case "NC":
                            // For Louisiana and North Carolina the voter number is paired with the
                            // county code of the local registration address, not the county name.
                            intPos = sqlvotercentral.ReadBySOSCountyCode_Registration(sqlconn, sqlvoter.VoterNumber.Text, sqlvoter.sqladdressRegistration.CountyCode.Text);
                            break;
                        default:
                            // FL, ID, MS and RI pass table preparation, which has a database for
                            // them, but they reach this branch. They throw here on the first
                            // included row with a voter number, and the finally block still closes
                            // the connection.
                            throw new ExtCore_Exception("Not a state we can refresh.");

                    }

                    // Only found rows are processed. A voter number missing at the state leaves
                    // intPos nonzero, and the record is left untouched.
                    if (intPos == 0)
                    {
                        // Row is present, update
                        //
                        Process_Found(ref intRowsUpdated);
                    }
                }
            }
            finally
            {
                // Closing here ends the connection that every per-row central read shares.
                sqlconn.Close();
            }

            // Did we have any exceptions?
            if (SbException.Length != 0)
            {
                // Store Exception File for user to see contents
                //
                var export = new TrlDesk_Export_Utilities(context);
                // The buffered CSV text, heading first, is handed to the export utility under the
                // name SOS_Except.csv so the user can review the mismatches.
                export.Launch_SaveInStateReport(SbException.ToString(), "SOS_Except.csv");
                ExtCore_Util.DisplayWarning(context, this, "Warning -- Names updated.  Please review list saved in My Documents\\Trail Blazer\\StateRpts\\SOS_Except.txt");
            }

            // Return
            //
            if (CancelFlag) return System.Windows.Forms.DialogResult.Cancel;
            // The counts in the message are the running totals kept through the loop.
            strMessage = "Refresh operation complete, " + intRowsUpdated.ToString() + " "+context.global.VoterTitlePlural.ToLower()+" updated, " +
                    intRowsDeleted.ToString() + " "+context.global.VoterTitlePlural.ToLower()+" deleted.";
            // The result dialog only appears on a completed, uncancelled run. A cancelled run
            // returns above after any exception report has been saved.
            ExtCore_Util.DisplayResult(context, this, strMessage);
            // OK is returned only after the loop finished without a cancel and without a thrown
            // exception.
            return System.Windows.Forms.DialogResult.OK;
        }
        #endregion
        #region << Prepare Controls >>

        /// <summary>
        /// The PrepareControls process prepares the control layout and controls on the panel
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="layout"></param>
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Establish the dialog name
            //
            Text = "Refresh " + context.global.VoterTitle + " Using Information from SOS List.";


            // Open the first section
            //
            layout.OpenSection();
            // A single column section holds only the information text. The progress bar is
            // configured separately through the properties below.
            layout.OpenColumn();

            // Information text
            //
            var richtextInformation = layout.CreateRichTextBox(380, 80, true);
            // Bold is applied to the control before its text is set.
            richtextInformation.SetFontBold();
            // The Text property is assigned again on the next line, so only that later text
            // followed by the question appended after it is shown.
            richtextInformation.Text = context.global.VoterTitle + " information will be refreshed based upon the state's registered voter database.  ";
            richtextInformation.Text = "This is an adhoc utility that refreshes voter data based upon information in the state's registered votere database.  The code in the class TrlCore/Compact/RefreshRegisteredAdHoc should be reviewed before proceeding.";
            richtextInformation.Text += "  Do you wish to proceed?";

            // Close out the layout
            //
            layout.CloseColumn();
            // The column and the section are closed in the reverse order of opening.
            layout.CloseSection();


            // Progress bar
            //
            IncludeProgressBar = true;
            // Only the overall bar is used, because ActionProcess steps ProgressBar_Overall once
            // per loaded row and has no phases.
            IncludePhaseProgressBar = false;
            ProgressBarWidth = 360;
            // The overall label height is increased because the banner set in ActionProcess packs
            // processed, update and delete counts onto one label.
            OverallLabelHeight += 30;
        }
        #endregion
        #region << Process Routines >>
        /// <summary>
        /// Copies each central registration-address field onto the local address. The one flag is
        /// passed by reference to every AssignIfDifferent call, so the caller reads a single
        /// combined result for the whole address.
        /// </summary>
        public void Process_AssignAddress(ref bool flgUpdateAddress)
        {
            // AddressInformation -- Update?
            //
            sqladdress.AddressTypeId.AssignIfDifferent(sqladdresscentral.AddressTypeId, ref flgUpdateAddress);
            sqladdress.CD.AssignIfDifferent(sqladdresscentral.CD, ref flgUpdateAddress);
            sqladdress.City.AssignIfDifferent(sqladdresscentral.City, ref flgUpdateAddress);
            sqladdress.CityCouncilDistrict.AssignIfDifferent(sqladdresscentral.CityCouncilDistrict, ref flgUpdateAddress);
            sqladdress.COA.AssignIfDifferent(sqladdresscentral.COA, ref flgUpdateAddress);
            sqladdress.Commissioner_PoliceJuryDistrict.AssignIfDifferent(sqladdresscentral.Commissioner_PoliceJuryDistrict, ref flgUpdateAddress);
            // County and county code are copied only when the central value is non-empty, so a
            // blank county at the state does not overwrite a local value.
            if (sqladdresscentral.County.Text != "") sqladdress.County.AssignIfDifferent(sqladdresscentral.County, ref flgUpdateAddress);
            if (sqladdresscentral.CountyCode.Text != "") sqladdress.CountyCode.AssignIfDifferent(sqladdresscentral.CountyCode, ref flgUpdateAddress);
            sqladdress.DSF.AssignIfDifferent(sqladdresscentral.DSF, ref flgUpdateAddress);
            sqladdress.FIPS.AssignIfDifferent(sqladdresscentral.FIPS, ref flgUpdateAddress);
            sqladdress.HospitalDistrict.AssignIfDifferent(sqladdresscentral.HospitalDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_AppealsCourtDistrict.AssignIfDifferent(sqladdresscentral.Judicial_AppealsCourtDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_DistrictCourtDistrict.AssignIfDifferent(sqladdresscentral.Judicial_DistrictCourtDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_JusticeofPeaceDistrict.AssignIfDifferent(sqladdresscentral.Judicial_JusticeofPeaceDistrict, ref flgUpdateAddress);
            sqladdress.Judicial_SupremeCourtDistrict.AssignIfDifferent(sqladdresscentral.Judicial_SupremeCourtDistrict, ref flgUpdateAddress);
            sqladdress.LD.AssignIfDifferent(sqladdresscentral.LD, ref flgUpdateAddress);
            sqladdress.LOO.AssignIfDifferent(sqladdresscentral.LOO, ref flgUpdateAddress);
            sqladdress.LOT.AssignIfDifferent(sqladdresscentral.LOT, ref flgUpdateAddress);
            sqladdress.MailCarrierRoute.AssignIfDifferent(sqladdresscentral.MailCarrierRoute, ref flgUpdateAddress);
            sqladdress.MailDeliveryPoint.AssignIfDifferent(sqladdresscentral.MailDeliveryPoint, ref flgUpdateAddress);
            sqladdress.McdName.AssignIfDifferent(sqladdresscentral.McdName, ref flgUpdateAddress);
            sqladdress.NationCode.AssignIfDifferent(sqladdresscentral.NationCode, ref flgUpdateAddress);
            sqladdress.ParkDistrict.AssignIfDifferent(sqladdresscentral.ParkDistrict, ref flgUpdateAddress);
            sqladdress.PrecinctCode.AssignIfDifferent(sqladdresscentral.PrecinctCode, ref flgUpdateAddress);
            sqladdress.PrecinctName.AssignIfDifferent(sqladdresscentral.PrecinctName, ref flgUpdateAddress);
            sqladdress.PublicServiceComm.AssignIfDifferent(sqladdresscentral.PublicServiceComm, ref flgUpdateAddress);
            sqladdress.SchoolDistrict.AssignIfDifferent(sqladdresscentral.SchoolDistrict, ref flgUpdateAddress);
            sqladdress.SchoolSub_BoardDistrict.AssignIfDifferent(sqladdresscentral.SchoolSub_BoardDistrict, ref flgUpdateAddress);
            sqladdress.SD.AssignIfDifferent(sqladdresscentral.SD, ref flgUpdateAddress);
            sqladdress.SoilWaterDistrict.AssignIfDifferent(sqladdresscentral.SoilWaterDistrict, ref flgUpdateAddress);
            sqladdress.State.AssignIfDifferent(sqladdresscentral.State, ref flgUpdateAddress);
            sqladdress.StateBoard_BESE.AssignIfDifferent(sqladdresscentral.StateBoard_BESE, ref flgUpdateAddress);
            sqladdress.StateMcdCode.AssignIfDifferent(sqladdresscentral.StateMcdCode, ref flgUpdateAddress);
            sqladdress.Street.AssignIfDifferent(sqladdresscentral.Street, ref flgUpdateAddress);
            sqladdress.Street2.AssignIfDifferent(sqladdresscentral.Street2, ref flgUpdateAddress);
            sqladdress.Street3.AssignIfDifferent(sqladdresscentral.Street3, ref flgUpdateAddress);
            sqladdress.StreetFraction.AssignIfDifferent(sqladdresscentral.StreetFraction, ref flgUpdateAddress);
            sqladdress.StreetName.AssignIfDifferent(sqladdresscentral.StreetName, ref flgUpdateAddress);
            sqladdress.StreetNumber.AssignIfDifferent(sqladdresscentral.StreetNumber, ref flgUpdateAddress);
            sqladdress.VoterWardCode.AssignIfDifferent(sqladdresscentral.VoterWardCode, ref flgUpdateAddress);
            // Zip codes use their own rule. If the central code has 5 characters, the local code
            // has 10, and their first five characters match, the local code is kept. For example,
            // local "12345-6789" and central "12345" leave both ZipCode and ZipCode5 unchanged.
            if (sqladdress.ZipCode.Text != sqladdresscentral.ZipCode.Text)
            {
                // Overwrite zip codes as long as they are not a 5 out of 9
                //
                if (sqladdresscentral.ZipCode.Text.Length == 5 && sqladdress.ZipCode.Text.Length == 10
                    && ExtCore_String.Substring(context, sqladdress.ZipCode.Text, 0, 5) == ExtCore_String.Substring(context, sqladdresscentral.ZipCode.Text, 0, 5))
                {
                    // Skip these changes -- 5 out of 9 is correct
                }
                else
                {
                    // Any other difference, such as "12345" against "54321" or a 10-character
                    // central code, replaces both ZipCode and ZipCode5. When the zip codes already
                    // match, the branch below copies ZipCode5 only if the central ZipCode5 is
                    // non-empty.
                    sqladdress.ZipCode.AssignIfDifferent(sqladdresscentral.ZipCode, ref flgUpdateAddress);
                    sqladdress.ZipCode5.AssignIfDifferent(sqladdresscentral.ZipCode5, ref flgUpdateAddress);
                }
            }
            else
            {
                // Correct the ZipCode5 if we have to
                //
                if (sqladdresscentral.ZipCode5.Text != "") sqladdress.ZipCode5.AssignIfDifferent(sqladdresscentral.ZipCode5, ref flgUpdateAddress);
            }
        }
        /// <summary>
        /// Makes sure the local voter rows hold every column that the loop, the lookups and the
        /// exception report read. The open and close calls bracket the list, and the retrieval
        /// happens on close, which may set EnsureDataPresentCancelled.
        /// </summary>
        public void Process_EnsureDataPresent()
        {
            // We have out columns selected
            //
            sqlvoter.EnsureDataPresentOpen();
            // ContactId keys updates and audits, VoterNumber drives the state lookup, and the name
            // columns feed the exception report. Removing one of these leaves the code that reads
            // it without data.
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.NickName);
            sqlvoter.EnsureSelected(sqlvoter.Suffix);
            sqlvoter.EnsureSelected(sqlvoter.AddressDefaultDisplayId);
            sqlvoter.EnsureSelected(sqlvoter.AddressMailingId);
            sqlvoter.EnsureSelected(sqlvoter.AddressMainHomeId);
            sqlvoter.EnsureSelected(sqlvoter.AddressMainWorkId);
            sqlvoter.EnsureSelected(sqlvoter.AddressRegistrationId);
            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.Party);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
            sqlvoter.EnsureSelected(sqlvoter.EffectiveAddressDate);
            sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);

            // Retrieval
            //
            sqlvoter.EnsureDataPresentClose();
        }
        /// <summary>
        /// Compares one matched record and writes it back when something differs. Only Party is
        /// compared, and flgUpdateAddress stays false here, so any update is driven by a party
        /// difference alone.
        /// </summary>
        public void Process_Found(ref int intRowsUpdated)
        {
            // Reset exception flag for this record
            //
            ExceptionRecordCreated = false;

            // Build and write update for this row
            //
            bool flgUpdateVoter;
            // Both flags start false. Each AssignIfDifferent call receives a flag by reference,
            // and the update below runs only if either flag ends up true.
            bool flgUpdateAddress = false;

            // Determine what is changing

            // VoterMainData -- Update?
            //
            flgUpdateVoter = false;

            // VoterInformation -- Update?
            //
            sqlvoter.Party.AssignIfDifferent(sqlvotercentral.Party, ref flgUpdateVoter);

            // Update when anything has occurred
            //
            if (flgUpdateVoter || flgUpdateAddress)
            {
                // The counter passed in by reference is increased only after Process_Update
                // returns. An exception thrown inside the update leaves the count unchanged.
                Process_Update(flgUpdateVoter, flgUpdateAddress);
                intRowsUpdated += 1;
            }
        }
        /// <summary>
        /// Decides how the local and central last names are compared. Names starting with Mc or
        /// Mac, names with an apostrophe or hyphen after the first character, and names that
        /// IsMultiCaseChanges flags go to the looser comparison in Process_LastName_Detail. All
        /// other names must match exactly, so "Smith" against "SMITH" counts as a difference here.
        /// </summary>
        public void Process_LastName(ref bool flgUpdateVoter)
        {
            // Resolves last names that start with Mc arriving in all lower-case
            // from the state's database
            //
            if (sqlvoter.LastName.Text.StartsWith("Mc")) Process_LastName_Detail(ref flgUpdateVoter);
            else if (sqlvoter.LastName.Text.StartsWith("Mac")) Process_LastName_Detail(ref flgUpdateVoter);
            else if (sqlvoter.LastName.Text.IndexOf("'") > 0) Process_LastName_Detail(ref flgUpdateVoter);
            else if (sqlvoter.LastName.Text.IndexOf("-") > 0) Process_LastName_Detail(ref flgUpdateVoter);
            else if (sqlvoter.LastName.IsMultiCaseChanges()) Process_LastName_Detail(ref flgUpdateVoter);
            else
            {
                // On an exact mismatch, the exception line is written before the assignment. The
                // report therefore records the local name as it was before the central value
                // replaced it.
                if (sqlvoter.LastName.Text != sqlvotercentral.LastName.Text)
                {
                    // For the current record this writes at most one line, shared with any other
                    // mismatch found for the same record.
                    WriteExceptionIfNeeded(sqlvoter, sqlvotercentral);
                    sqlvoter.LastName.AssignIfDifferent(sqlvotercentral.LastName, ref flgUpdateVoter);
                }
            }
        }
        /// <summary>
        /// Compares last names ignoring case and anything RemoveNonAlpha strips. For example,
        /// "McDonald" and "MCDONALD" both become "mcdonald", so they match and nothing changes. A
        /// real spelling difference writes an exception line and copies the central name unchanged,
        /// with its original case and punctuation.
        /// </summary>
        public void Process_LastName_Detail(ref bool flgUpdateVoter)
        {
            // Clear both names of spaces, single quotes, hyphens and make all lower-case
            //
            string strLastName = sqlvoter.LastName.Text.ToLower();
            // Both names are lowercased and stripped the same way, so the comparison depends only
            // on which letters remain and their order.
            strLastName = ExtCore_String.RemoveNonAlpha(context, strLastName);
            string strLastNameCentral = sqlvotercentral.LastName.Text.ToLower();
            strLastNameCentral = ExtCore_String.RemoveNonAlpha(context, strLastNameCentral);
            // The normalized strings decide only whether to act. What gets assigned is the raw
            // central LastName field.
            if (strLastName != strLastNameCentral)
            {
                WriteExceptionIfNeeded(sqlvoter, sqlvotercentral);
                sqlvoter.LastName.AssignIfDifferent(sqlvotercentral.LastName, ref flgUpdateVoter);
            }
        }
        /// <summary>
        /// Checks whether a record that was not found at the state carries any local data of its
        /// own. It reads the record's contact fields plus counts of related records by ContactId,
        /// and returns as soon as any field is non-empty or any count is nonzero.
        /// </summary>
        public void Process_NotFound(ref int intRowsDeleted)
        {
            // Address and history tables for this member
            //
            TrlCore_SqlTable_VoterAddress sqlAddress;
            TrlCore_SqlTable_VoterHistory sqlHistory;

            // SQL Select Count for this member's contact history
            //
            var sqlContactHistory = new TrlCore_SqlTable_Voter(context);
            // The record-count descriptors are created before the RecordCount_ columns are
            // selected below.
            sqlContactHistory.CreateRecordCountDescriptors();
            sqlContactHistory.SelectColumn(sqlContactHistory.ContactId);
            sqlContactHistory.SelectColumn(sqlContactHistory.EmailAddress);
            sqlContactHistory.SelectColumn(sqlContactHistory.AltEmailAddress);
            sqlContactHistory.SelectColumn(sqlContactHistory.NickName);
            sqlContactHistory.SelectColumn(sqlContactHistory.PhoneAlt);
            sqlContactHistory.SelectColumn(sqlContactHistory.PhoneAlt2);
            sqlContactHistory.SelectColumn(sqlContactHistory.PhoneCell);
            sqlContactHistory.SelectColumn(sqlContactHistory.PhoneBus);
            sqlContactHistory.SelectColumn(sqlContactHistory.PhoneBusDirect);
            sqlContactHistory.SelectColumn(sqlContactHistory.PhoneFax);
            sqlContactHistory.SelectColumn(sqlContactHistory.PhoneBusFax);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_AttributeAssignment);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_Contribution);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_VoterEvent);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_Image);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_LawnSign);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_Log);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_MarketingNotion);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_PledgeHeader);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_Poll);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_RelationAsObject);
            sqlContactHistory.SelectColumn(sqlContactHistory.RecordCount_RelationAsSubject);
            // The read uses a null connection and the current local ContactId, so the counts
            // belong to the record loaded by GetData.
            int intPos = sqlContactHistory.SqlRead(null, sqlvoter.ContactId.Data);
            // A ContactId that is missing from the local table stops processing with an exception,
            // because the checks below would read an empty row.
            if (intPos != 0) throw new ExtCore_Exception();
            // Any stored e-mail address, nickname or extra phone number is treated as user-entered
            // data, and the record is kept.
            if (sqlContactHistory.EmailAddress.Text != "") return;
            if (sqlContactHistory.AltEmailAddress.Text != "") return;
            if (sqlContactHistory.NickName.Text != "") return;
            if (sqlContactHistory.PhoneAlt.Text != "") return;
            if (sqlContactHistory.PhoneAlt2.Text != "") return;
            if (sqlContactHistory.PhoneCell.Text != "") return;
            if (sqlContactHistory.PhoneBus.Text != "") return;
            if (sqlContactHistory.PhoneBusDirect.Text != "") return;
            if (sqlContactHistory.PhoneFax.Text != "") return;
            if (sqlContactHistory.PhoneBusFax.Text != "") return;
            // Any related record, such as a contribution, an event, a log entry or a relation in
            // either direction, also keeps the record.
            if (sqlContactHistory.RecordCount_AttributeAssignment.Data != 0) return;
            if (sqlContactHistory.RecordCount_Contribution.Data != 0) return;
            if (sqlContactHistory.RecordCount_VoterEvent.Data != 0) return;
            if (sqlContactHistory.RecordCount_Image.Data != 0) return;
            if (sqlContactHistory.RecordCount_LawnSign.Data != 0) return;
            if (sqlContactHistory.RecordCount_Log.Data != 0) return;
            if (sqlContactHistory.RecordCount_MarketingNotion.Data != 0) return;
            if (sqlContactHistory.RecordCount_PledgeHeader.Data != 0) return;
            if (sqlContactHistory.RecordCount_Poll.Data != 0) return;
            if (sqlContactHistory.RecordCount_RelationAsObject.Data != 0) return;
            if (sqlContactHistory.RecordCount_RelationAsSubject.Data != 0) return;

            // Well, we have to delete the record from TrailBlazer
            //
            sqlAddress = new TrlCore_SqlTable_VoterAddress(context);
            // When every check passes, the address and history tables are constructed. The next
            // line then throws, so this method never removes a record.
            sqlHistory = new TrlCore_SqlTable_VoterHistory(context);
            throw new ExtCore_Exception("code needs updated if we decide to reactivate this routine");
        }


        /// <summary>
        /// Builds the local address table with every field that Process_AssignAddress compares,
        /// plus the AddressId key and the User01 to User10 columns, then creates its data table.
        /// </summary>
        public void Process_PrepareTable_Address()
        {
            // Prepare SqlRead
            //
            sqladdress = new TrlCore_SqlTable_Address(context);
            sqladdress.SelectColumn(sqladdress.AddressId);
            sqladdress.SelectColumn(sqladdress.AddressTypeId);
            sqladdress.SelectColumn(sqladdress.CD);
            sqladdress.SelectColumn(sqladdress.City);
            sqladdress.SelectColumn(sqladdress.CityCouncilDistrict);
            sqladdress.SelectColumn(sqladdress.COA);
            sqladdress.SelectColumn(sqladdress.Commissioner_PoliceJuryDistrict);
            sqladdress.SelectColumn(sqladdress.County);
            sqladdress.SelectColumn(sqladdress.CountyCode);
            sqladdress.SelectColumn(sqladdress.DSF);
            sqladdress.SelectColumn(sqladdress.FIPS);
            sqladdress.SelectColumn(sqladdress.HospitalDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_AppealsCourtDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_DistrictCourtDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_JusticeofPeaceDistrict);
            sqladdress.SelectColumn(sqladdress.Judicial_SupremeCourtDistrict);
            sqladdress.SelectColumn(sqladdress.LD);
            sqladdress.SelectColumn(sqladdress.LOO);
            sqladdress.SelectColumn(sqladdress.LOT);
            sqladdress.SelectColumn(sqladdress.MailCarrierRoute);
            sqladdress.SelectColumn(sqladdress.MailDeliveryPoint);
            sqladdress.SelectColumn(sqladdress.McdName);
            sqladdress.SelectColumn(sqladdress.NationCode);
            sqladdress.SelectColumn(sqladdress.ParkDistrict);
            sqladdress.SelectColumn(sqladdress.PrecinctCode);
            sqladdress.SelectColumn(sqladdress.PrecinctName);
            sqladdress.SelectColumn(sqladdress.PublicServiceComm);
            sqladdress.SelectColumn(sqladdress.SchoolDistrict);
            sqladdress.SelectColumn(sqladdress.SchoolSub_BoardDistrict);
            sqladdress.SelectColumn(sqladdress.SD);
            sqladdress.SelectColumn(sqladdress.SoilWaterDistrict);
            sqladdress.SelectColumn(sqladdress.State);
            sqladdress.SelectColumn(sqladdress.StateBoard_BESE);
            sqladdress.SelectColumn(sqladdress.StateMcdCode);
            sqladdress.SelectColumn(sqladdress.Street);
            sqladdress.SelectColumn(sqladdress.Street2);
            sqladdress.SelectColumn(sqladdress.Street3);
            sqladdress.SelectColumn(sqladdress.StreetFraction);
            sqladdress.SelectColumn(sqladdress.StreetName);
            sqladdress.SelectColumn(sqladdress.StreetNumber);
            sqladdress.SelectColumn(sqladdress.VoterWardCode);
            sqladdress.SelectColumn(sqladdress.ZipCode);
            sqladdress.SelectColumn(sqladdress.ZipCode5);
            sqladdress.SelectColumn(sqladdress.User01);
            sqladdress.SelectColumn(sqladdress.User02);
            sqladdress.SelectColumn(sqladdress.User03);
            sqladdress.SelectColumn(sqladdress.User04);
            sqladdress.SelectColumn(sqladdress.User05);
            sqladdress.SelectColumn(sqladdress.User06);
            sqladdress.SelectColumn(sqladdress.User07);
            sqladdress.SelectColumn(sqladdress.User08);
            sqladdress.SelectColumn(sqladdress.User09);
            sqladdress.SelectColumn(sqladdress.User10);
            sqladdress.CreateDataTable();
        }
        /// <summary>
        /// Builds the local voter-address link table. It selects the address and contact ids, the
        /// link id, and each address-role flag, then creates its data table.
        /// </summary>
        public void Process_PrepareTable_VoterAddress()
        {
            // Prepare SqlRead
            //
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_DefaultDisplay);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Former);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Mailing);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainHome);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainWork);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherHome);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherWork);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Registration);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);
            sqlvoteraddress.CreateDataTable();
        }
        /// <summary>
        /// Builds the central voter table against the state database that matches the committee's
        /// logon state. It must run before ActionProcess opens the central connection, which is
        /// taken from this table.
        /// </summary>
        public void Process_PrepareTable_VoterCentral()
        {
            // Prepare SqlRead
            //
            sqlvotercentral = new TrlCore_SqlTable_Voter(context);
            // The outer join supplies the registration-address table that sqladdresscentral keeps.
            // A central read then fills the voter and its registration address together, and
            // voters with no address row can still be returned.
            sqladdresscentral = sqlvotercentral.JoinOuter_RegistrationAddress();
            // The case list here is wider than the lookup switch in ActionProcess. A state
            // accepted here can still be rejected when the loop looks up a row.
            switch (context.global.sqlcommitteeLogon.State.Text)
            {
                case "AK":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAAlaska;
                    break;
                case "AR":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAArkansas;
                    break;
                case "CO":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAColorado;
                    break;
                case "DC":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSADC;
                    break;
                case "FL":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAFlorida;
                    break;
                case "ID":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAIdaho;
                    break;
                case "IN":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAIndiana;
                    break;
                case "LA":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSALouisiana;
                    break;
                case "MI":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMichigan;
                    break;
                case "MN":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMinnesota;
                    break;
                case "MS":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMississippi;
                    break;
                case "MO":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAMissouri;
                    break;
                case "NJ":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSANewJersey;
                    break;
                case "NY":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSANewYork;
                    break;
                case "NC":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSANorthCarolina;
                    break;
                case "OH":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAOhio;
                    break;
                case "OK":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAOklahoma;
                    break;
                case "RI":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSARhodeIsland;
                    break;
                case "VT":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAVermont;
                    break;
                case "WA":
                    sqlvotercentral.sqldatabase = context.global.sqldatabaseUSAWashington;
                    break;
                default:
                    // Any state without a case stops the run before a connection is opened,
                    // because the table would have no database to read.
                    throw new ExtCore_Exception();
            }


            // Only the identity, name, phone, date and party columns are selected, and the central
            // values are read from these.
            sqlvotercentral.SelectColumn(sqlvotercentral.ContactId);
            sqlvotercentral.SelectColumn(sqlvotercentral.VoterNumber);
            sqlvotercentral.SelectColumn(sqlvotercentral.LastName);
            sqlvotercentral.SelectColumn(sqlvotercentral.FirstName);
            sqlvotercentral.SelectColumn(sqlvotercentral.MiddleName);
            sqlvotercentral.SelectColumn(sqlvotercentral.Suffix);
            sqlvotercentral.SelectColumn(sqlvotercentral.PhoneHome);
            sqlvotercentral.SelectColumn(sqlvotercentral.BirthDate);
            sqlvotercentral.SelectColumn(sqlvotercentral.RegistrationDate);
            sqlvotercentral.SelectColumn(sqlvotercentral.EffectiveAddressDate);
            sqlvotercentral.SelectColumn(sqlvotercentral.Party);
            // The data table is created after the database and every column are set, so it has a
            // column for each selected field.
            sqlvotercentral.CreateDataTable();
        }
        /// <summary>
        /// Writes one voter's changes inside an audit transaction labelled with the voter's
        /// description. Only the voter row is written here, keyed by ContactId.
        /// </summary>
        public void Process_Update(bool flgUpdateVoter, bool flgUpdateAddress)
        {
            // declarations
            //
            ExtCore_SqlConn sqlupdate = null;
            // The description recorded in the audit log is built from the record as it currently
            // stands, after the central values were assigned.
            string strUpdateDescription = "Refresh Registered Voter: " + sqlvoter.GetDescription();
            // The audit transaction opens its own connection into sqlupdate, separate from the
            // central bulk connection, and ties the audit entry to this table and ContactId.
            sqlvoter.BeginAuditTran(ref sqlupdate, sqlvoter.TableId, sqlvoter.ContactId.Data, strUpdateDescription);

            // Update existing voter if needed
            //
            if (flgUpdateVoter)
            {
                // The update writes the changed field values to the row identified by ContactId,
                // using the transaction connection.
                sqlvoter.SqlUpdate(sqlupdate, sqlvoter.ContactId.Data);
                // SetData is called after the update. Its position ties it to a successful write.
                sqlvoter.SetData();
            }

            // The commit is reached only if the update did not throw, because no try block
            // surrounds it.
            sqlvoter.CommitAuditTran(ref sqlupdate);
        }
        /// <summary>
        /// Appends one CSV line showing the local and central identity of a mismatched record. The
        /// first call of a run also writes the heading, because the buffer is still empty then.
        /// </summary>
        public void WriteException(TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter sqlvoterCentral)
        {
            string strException = "";
            // Checking the buffer length instead of a separate flag ties the heading to the first
            // data line. A run with no mismatches leaves the buffer empty and produces no report.
            if (SbException.Length == 0) WriteExceptionHeading();

            // Your information
            //
            strException += sqlvoter.LastName.Text + ",";
            strException += sqlvoter.FirstName.Text + ",";
            strException += sqlvoter.MiddleName.Text + ",";
            strException += sqlvoter.Suffix.Text + ",";
            strException += sqlvoter.NickName.Text + ",";
            strException += sqlvoter.VoterNumber.Text + ",";
            strException += sqlvoter.ContactId.Data.ToString() + ",";

            // State infomation
            //
            strException += sqlvoterCentral.LastName.Text + ",";
            strException += sqlvoterCentral.FirstName.Text + ",";
            strException += sqlvoterCentral.MiddleName.Text + ",";
            strException += sqlvoterCentral.Suffix.Text + ",";
            strException += sqlvoterCentral.VoterNumber.Text + ",";
            // The line has 13 values, 7 local and 6 central, matching the 13 headings. The central
            // side has no nickname, and its last value carries no trailing comma.
            strException += sqlvoterCentral.ContactId.Data.ToString();
            SbException.AppendLine(strException);
            // Setting this flag makes WriteExceptionIfNeeded skip further lines for the same
            // record until Process_Found resets it.
            ExceptionRecordCreated = true;
        }
        /// <summary>
        /// Writes the CSV heading row. Its column order must stay in step with WriteException, or
        /// values land under the wrong headings.
        /// </summary>
        public void WriteExceptionHeading()
        {
            string strException = "";
            strException += "Your DB Last Name,";
            strException += "Your DB First Name,";
            strException += "Your DB Middle Name,";
            strException += "Your DB Suffix,";
            strException += "Your DB Nick Name,";
            strException += "Your DB SOS Voter Number,";
            // The voter title from the global settings is placed into the ID column headings, so
            // the wording follows how the application names voters.
            strException += "Your DB TB " + context.global.VoterTitle + "ID,";
            strException += "SOS Last Name,";
            strException += "SOS First Name,";
            strException += "SOS Middle Name,";
            strException += "SOS Suffix,";
            strException += "SOS SOS Voter Number,";
            strException += "SOS TB " + context.global.VoterTitle + "ID";
            SbException.AppendLine(strException);
        }
        /// <summary>
        /// Writes the exception line only on the first mismatch of the current record. Callers
        /// invoke it just before assigning a central value, so the line shows the values from
        /// before the change.
        /// </summary>
        public void WriteExceptionIfNeeded(TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter sqlvoterCentral)
        {
            // Because the flag is reset per record in Process_Found, each matched record adds at
            // most one line to the report.
            if (!ExceptionRecordCreated) WriteException(sqlvoter, sqlvoterCentral);
        }

    }
    #endregion
}
