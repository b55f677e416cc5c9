/*
 * Runs a batch over the voter rows already held by sqlvoter. For each row it fetches the FEC web
 * page through the row's organization record and, for each option the user ticked, corrects voter
 * or organization data in the database. ActionProcess refuses to start with no option ticked, asks
 * sqlvoter to load only the columns the ticked options need, then walks the rows, skipping
 * excluded ones and stopping on cancel. ProcessFile runs the ticked steps in a fixed order. Each
 * step scrapes page text, returns early when a marker or value is missing or nothing would change,
 * and otherwise writes inside an audit transaction begun and committed on one connection.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    //===================================
    // Class TrlDesk_Compact_UpdateVotersWithFecInfo
    //===================================

    public class TrlDesk_Compact_UpdateVotersWithFecInfo : TrlDesk_Panel_Process
    {
        //-------------------
        // Dialog fields

        // Dialog controls
        public ExtDesk_CheckBox ctlUpdateAddress;
        /// <summary>
        /// Each checkbox turns on one step in ProcessFile. ActionProcess also reads several of them
        /// to decide which extra voter columns to load, so a new option needs changes in both
        /// places.
        /// </summary>
        public ExtDesk_CheckBox ctlUpdateCD;
        public ExtDesk_CheckBox ctlUpdateInactiveStatus;
        public ExtDesk_CheckBox ctlUpdateIncumbentStatus;
        public ExtDesk_CheckBox ctlUpdateOrganizationDate;
        public ExtDesk_CheckBox ctlUpdateTerminationStatus;
        public ExtDesk_CheckBox ctlUpdateTreasurer;
        public ExtDesk_RichTextBox ctlMessage;

        // Class fields
        public int IntSourceID;
        public DateTime DateTimeNow;

        public string StrCandidateCD;
        public string StrCandidateFECNumber;
        public string StrCandidateFirstName;
        public string StrCandidateLastName;
        public string StrCandidateMiddleName;
        public string StrCandidateOffice;
        public string StrCandidatePrefix;
        public string StrCandidateState;
        public string StrCandidateSuffix;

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

        // SQL fields
        public TrlCore_SqlTable_FecFile sqlfecfile;
        /// <summary>
        /// ActionProcess recreates these three tables with SelectAll on each run. UpdateAddress and
        /// UpdateTreasurer declare locals with the same names, so their writes go through those
        /// locals and not through these fields.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdress;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
        public TrlCore_SqlTable_VoterRelation sqlvoterrelation;

        //-------------------
        // Constructor

        public TrlDesk_Compact_UpdateVotersWithFecInfo (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
		{
            // Sets the base panel's window identity and preference version, and turns on
            // AutoAccept, before PrepareControls builds the dialog.
            WindowId = 51880;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
		}
 
        //-------------------
        // Action (process) method

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            //---
            // Variable declarations

            int i;
            int x;
            int y;
            int s;
            bool flgUpdated;

            // x counts rows handed to ProcessFile and y counts rows where at least one step
            // reported a change. Both feed the progress label and the closing message.
            x = 0;
            y = 0;

            //---
            // Local variables

            var dlg_list = new ExtCore_ArrayList(context);
            // The list exists only so the no-selection check below can walk every option checkbox.
            // A new option checkbox must be added here too, or choosing only that option would be
            // reported as no selection.
            dlg_list.Add(ctlUpdateAddress);
            dlg_list.Add(ctlUpdateCD);
            dlg_list.Add(ctlUpdateInactiveStatus);
            dlg_list.Add(ctlUpdateIncumbentStatus);
            dlg_list.Add(ctlUpdateOrganizationDate);
            dlg_list.Add(ctlUpdateTerminationStatus);
            dlg_list.Add(ctlUpdateTreasurer);

            //---
            // Give a warning message if there are no choices

            for (i = 0; i < dlg_list.Count; i++)
            {
                // If no box is checked the loop runs to the end and i equals Count, which the test
                // below relies on. Any checked box breaks early with i less than Count.
                ExtDesk_CheckBox checkbox = (ExtDesk_CheckBox)dlg_list[i];
                if (checkbox.Checked) break;
            }
            if (i == dlg_list.Count)
            {
                // Returning Abort stops the run before any columns are selected or any rows are
                // touched.
                ExtDesk_Util.DisplayError("Please select a processing function.");
                return DialogResult.Abort;
            }

            //---
            // Initialize SQL fields

            this.DateTimeNow = DateTime.Now;

            // Column requests go between EnsureDataPresentOpen and EnsureDataPresentClose.
            // Include, ContactId and the name columns are always requested because the loop and
            // the audit descriptions use them.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.Include);
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            // The four address ids are needed only when UpdateAddress may run, since it compares
            // and rewrites them.
            if (ctlUpdateAddress.Checked)
            {
                sqlvoter.EnsureSelected(sqlvoter.AddressDefaultDisplayId);
                sqlvoter.EnsureSelected(sqlvoter.AddressMailingId);
                sqlvoter.EnsureSelected(sqlvoter.AddressMainWorkId);
                sqlvoter.EnsureSelected(sqlvoter.AddressRegistrationId);
            }
            // The treasurer relation key and the related voter's name parts feed UpdateTreasurer's
            // decision between editing the existing treasurer and replacing the relationship.
            if (ctlUpdateTreasurer.Checked)
            {
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.VoterRelationKey);
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Title);
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.LastName);
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.FirstName);
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.MiddleName);
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.Suffix);
            }
            if (ctlUpdateOrganizationDate.Checked)
                sqlvoter.EnsureSelected(sqlvoter.sqlorg.DateOrganized);
            // The organization id and FEC number are requested whatever is ticked, as is the
            // candidate relation key, because every step reaches the FEC page through the
            // organization.
            sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgId);
            sqlvoter.EnsureSelected(sqlvoter.sqlorg.FECNumber);
            sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationCandidate.ObjectVoterKey);
            sqlvoter.EnsureDataPresentClose();

            // These tables are created with all columns selected before the row loop, replacing
            // any from an earlier run.
            sqladdress = new TrlCore_SqlTable_Address(context);
            sqladdress.SelectAll();

            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
            sqlvoteraddress.SelectAll();

            sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelation.SelectAll();

            //-------------------

            ProgressBar_Overall.Maximum = sqlvoter.dtable.Rows.Count;

            // Each step of the loop loads row s into sqlvoter's fields with GetData. A nonzero
            // return skips the row before the progress bar steps.
            for (s = 0; s < sqlvoter.dtable.Rows.Count; s++)
            {
                int intReturn = sqlvoter.GetData(s);
                if (intReturn != 0) continue;

                // The label shows counts from before the current row. For example, on the fourth
                // included row it still reads 3 files processed.
                Label_Overall.Text = "Updating voter and/or organization records -- " + x.ToString() + " files processed, " + y.ToString() + " records updated";
                ProgressBar_Overall.PerformStep();
                ExtCore_Application.DoEvents(context);

                // CancelFlag is tested after DoEvents so that a cancel click handled during
                // DoEvents stops the loop before the next row is processed.
                if (CancelFlag) break;
                // Rows whose Include value is off still advance the progress bar but are not
                // counted in x.
                if (!sqlvoter.RowIncluded) continue;

                // flgUpdated is true when any ticked step wrote a change. One row counts once in y
                // however many steps changed it.
                ProcessFile(out flgUpdated);
                if (flgUpdated) y++;
                x++;
            }

            // The message reports x as records processed, although the in-loop label calls the
            // same count files.
            string str = "Voter and/or organization update operation complete, " + x.ToString() + " records processed, " + y.ToString() + " records updated.";
            ExtCore_Util.DisplayResult(context, this, str);
            return DialogResult.OK;
        }

        //-------------------
        // Launch method

        public static void Launch(object sender, EventArgs eventargs)
		{
            // The panel gets its context from the sender and has no owner control. FreeResources
            // runs only after the modal dialog returns.
            var context = (TrlCore_Context)sender.GetContext();
            var panel = new TrlDesk_Compact_UpdateVotersWithFecInfo(context, null);
            panel.LaunchAsModalDialog();
            panel.FreeResources();
		}

        //-------------------
        // Prepare controls method

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            //---
            Text = "Update Voter and/or Organization Records";

            //---
            layout.OpenSection();
            layout.OpenColumn();

            // A bold read-only message box of 320 by 60 explains the tool above the option
            // checkboxes.
            ctlMessage = layout.CreateRichTextBox(320, 60, true);
            ctlMessage.SetFontBold();
            ctlMessage.Text = "Voter and/or Organization records will be updated as appropriate using FEC information.  Please select the operations to be performed upon these records.";

            layout.NewLine();
            layout.NewHalfLine();

            // The checkboxes appear in this order on screen. ProcessFile runs the steps in its own
            // order, which does not follow this one.
            ctlUpdateTerminationStatus = layout.CreateCheckBox("If committee terminated, set 'Terminated' Not group", 300);
            ctlUpdateInactiveStatus = layout.CreateCheckBox("If appears inactive, set 'Inactivated' Not group", 300);
            ctlUpdateAddress = layout.CreateCheckBox("Update address", 300);
            ctlUpdateCD = layout.CreateCheckBox("Update CD", 300);
            ctlUpdateIncumbentStatus = layout.CreateCheckBox("Update incumbent status", 300);
            ctlUpdateOrganizationDate = layout.CreateCheckBox("Update organization date", 300);
            ctlUpdateTreasurer = layout.CreateCheckBox("Update treasurer", 300);

            layout.CloseColumn();
            layout.CloseSection();

            // A 30-unit overall label and a progress bar give ActionProcess space to report the
            // running counts.
            OverallLabelHeight = 30;
            IncludeProgressBar = true;
        }

        //-------------------
        // Top-level processing method

        // Process a file
        public void ProcessFile(out bool flgUpdated)
        {
            // The steps run in this order: address, CD, termination, inactive, incumbent,
            // organization date, treasurer. Each step's flag is OR-ed in, so one change anywhere
            // marks the row updated.
            bool flgStep;
            flgUpdated = false;
            if (ctlUpdateAddress.Checked) { UpdateAddress(out flgStep); flgUpdated |= flgStep; }
            if (ctlUpdateCD.Checked) { UpdateCD(out flgStep); flgUpdated |= flgStep; }
            if (ctlUpdateTerminationStatus.Checked) { UpdateTerminationStatus(out flgStep); flgUpdated |= flgStep; }
            if (ctlUpdateInactiveStatus.Checked) { UpdateInactiveStatus(out flgStep); flgUpdated |= flgStep; }
            if (ctlUpdateIncumbentStatus.Checked) { UpdateIncumbentStatus(out flgStep); flgUpdated |= flgStep; }
            if (ctlUpdateOrganizationDate.Checked) { UpdateOrganizationDate(out flgStep); flgUpdated |= flgStep; }
            if (ctlUpdateTreasurer.Checked) { UpdateTreasurer(out flgStep); flgUpdated |= flgStep; }
        }
        // Update the voter address
        public void UpdateAddress(out bool flgUpdated)
        {
            //---
            // Variable declarations

            int intReturn;

            // The flag turns true when the scraped address already exists in the address table, so
            // the existing address is reused and no new address row is inserted.
            bool flgNewDefaultDisplayAddress;

            string[] strarray;
            string strline;
            string strStreet;
            string strCity;
            string strState;
            string strZipCode;
            ExtCore_SqlConn sqlconn = null;

            // These start empty because ExtractCityStateZip fills them through ref parameters.
            strStreet = "";
            strCity = "";
            strState = "";
            strZipCode = "";

            //---

            flgUpdated = false;
            // Logs which voter is being processed before any scraping starts.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - voter = " + sqlvoter.GetDescription());

            //---
            // Get the address from the web page

            strarray = sqlvoter.sqlorg.GetFECWebPageLines();
            // The page must have a line at index 32 starting with the font-size marker. The street
            // must be at index 33 ending in "<BR>", and city, state and zip must be at index 34
            // ending in "<BR><BR>". Any mismatch leaves the voter unchanged.
            if (strarray == null) return;
            strline = strarray[32];
            if (!strline.StartsWith("<FONT SIZE=5>")) return;
            strline = strarray[33];
            if (!strline.EndsWith("<BR>")) return;
            // Replace strips every "<BR>" from the street line, not only the trailing one, and the
            // first letter is then uppercased.
            strline = strline.Replace("<BR>", "");
            strStreet = ExtCore_Util.SetFirstLetterToUpper(context, strline);

            strline = strarray[34];
            if (!strline.EndsWith("<BR><BR>")) return;
            strline = strline.Replace("<BR><BR>", "");
            // Only 5-character and 10-character zip codes are checked; other lengths pass through
            // as extracted. For example "20001-1234" passes: "20001" is numeric, index 5 is '-',
            // and "1234" is numeric.
            ExtCore_Util.ExtractCityStateZip(context, strline, ref strCity, ref strState, ref strZipCode);
            if (strZipCode.Length == 5)
            {
                if (!ExtCore_Util.IsNumeric(context, strZipCode)) return;
            }
            if (strZipCode.Length == 10)
            {
                if (!ExtCore_Util.IsNumeric(context, strZipCode.Substring(0, 5))) return;
                if (strZipCode[5] != '-') return;
                if (!ExtCore_Util.IsNumeric(context, strZipCode.Substring(6, 4))) return;
            }

            //---
            // Set the address object

            var sqladdressNew = new TrlCore_SqlTable_Address(context);
            // The new address is built in memory first and is inserted only if no matching row is
            // found below.
            sqladdressNew.SelectAll();

            sqladdressNew.NationCode.Text = "US";
            sqladdressNew.Street.Text = strStreet;
            sqladdressNew.City.Text = strCity;
            sqladdressNew.State.Text = strState;
            sqladdressNew.ZipCode.Text = strZipCode;

            // City and street are conformed before the lookup, so the search uses the same
            // normalized text that would be stored.
            sqladdressNew.Conform_City();
            sqladdressNew.Conform_Street();

            //---
            // Locate the target address

            flgNewDefaultDisplayAddress = false;
            // ReadConditional looks for an existing address with the same nation, state, city,
            // street lines and zip. A return of 0 means a match, whose AddressId is then loaded
            // into sqladdressNew.
            intReturn = sqladdressNew.ReadConditional(null, sqladdressNew.NationCode.Text, sqladdressNew.State.Text, sqladdressNew.City.Text,
                sqladdressNew.Street.Text, sqladdressNew.Street2.Text, sqladdressNew.Street3.Text, sqladdressNew.ZipCode.Text);
            if (intReturn == 0)
            {
                // If the matched address is already the voter's default display address, nothing
                // changes and the step reports no update.
                if (sqlvoter.AddressDefaultDisplayId.Data == sqladdressNew.AddressId.Data) return;
                flgNewDefaultDisplayAddress = true;
            }

            //---
            // Check for existing relationship to this address

            var sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
            sqlvoteraddress.SelectAll();
            // Loads every address link row for this voter. The rows are used both for the
            // duplicate check and for retiring current links.
            sqlvoteraddress.LoadRowsForVoter(null, sqlvoter.ContactId.Data);

            // If the voter already has a link row to the matched address, even a former one, the
            // step stops without changing anything.
            if (flgNewDefaultDisplayAddress)
            {
                sqlvoteraddress.FindRow(sqlvoteraddress.AddressId, sqladdressNew.AddressId.Data);
                if (sqlvoteraddress.drow != null) return;
            }

            //---
            // Working...

            sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Update Address for: " + sqlvoter.GetDescription());

            // intReturn is reused here as a row index. Rows already marked Former are skipped, and
            // any other row with a default, mailing, main work or registration flag set has those
            // flags cleared and is marked Former.
            for (intReturn = 0; intReturn < sqlvoteraddress.dtable.Rows.Count;  intReturn++)
            {
                sqlvoteraddress.GetData(intReturn);
                if (sqlvoteraddress.Flag_Former.Data) continue;
                bool modified = false;
                sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(false, ref modified);
                sqlvoteraddress.Flag_Mailing.AssignIfDifferent(false, ref modified);
                sqlvoteraddress.Flag_MainWork.AssignIfDifferent(false, ref modified);
                sqlvoteraddress.Flag_Registration.AssignIfDifferent(false, ref modified);
                // A row is written back only when one of its four flags actually changed, so
                // active links that carry none of the flags stay as they are.
                if (modified)
                {
                    sqlvoteraddress.Flag_Former.Data = true;
                    sqlvoteraddress.SqlUpdate(sqlconn, sqlvoteraddress.ContactAddressId.Data);
                }
            }

            // When no matching address was found, the new address is inserted here, which fills
            // AddressId for the link and voter updates below.
            if (!flgNewDefaultDisplayAddress)
            {
                sqladdressNew.AddressTypeId.Data = 2;
                sqladdressNew.SqlInsert(sqlconn);
            }

            // SqlInitialize clears the loaded row so the same table object can insert one fresh
            // link with all four role flags set.
            sqlvoteraddress.SqlInitialize();
            sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
            sqlvoteraddress.AddressId.Data = sqladdressNew.AddressId.Data;
            sqlvoteraddress.Flag_DefaultDisplay.Data = true;
            sqlvoteraddress.Flag_Mailing.Data = true;
            sqlvoteraddress.Flag_MainWork.Data = true;
            sqlvoteraddress.Flag_Registration.Data = true;
            sqlvoteraddress.SqlInsert(sqlconn);

            // The voter's four address ids all point to the one address, matching the link row
            // just inserted. The audit transaction then commits every write from this step
            // together.
            sqlvoter.AddressDefaultDisplayId.Data = sqladdressNew.AddressId.Data;
            sqlvoter.AddressMailingId.Data = sqladdressNew.AddressId.Data;
            sqlvoter.AddressMainWorkId.Data = sqladdressNew.AddressId.Data;
            sqlvoter.AddressRegistrationId.Data = sqladdressNew.AddressId.Data;
            sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
            sqlvoter.CommitAuditTran(ref sqlconn);

            //---
            // Refresh the displayed default address

            sqlvoter.sqladdressDefaultDisplay.Street.Text = sqladdressNew.Street.Text;
            // Copies the new address into the in-memory default display address so the row
            // reflects the change without being re-read. SetData then writes the fields back to
            // the current row.
            sqlvoter.sqladdressDefaultDisplay.Street2.Text = sqladdressNew.Street2.Text;
            sqlvoter.sqladdressDefaultDisplay.City.Text = sqladdressNew.City.Text;
            sqlvoter.sqladdressDefaultDisplay.State.Text = sqladdressNew.State.Text;
            sqlvoter.sqladdressDefaultDisplay.ZipCode.Text = sqladdressNew.ZipCode.Text;

            sqlvoter.SetData();
            flgUpdated = true;
        }
        // Update the CD identification
        public void UpdateCD(out bool flgUpdated)
        {
            //---
            // Variable declarations

            int intpos;
            int intReturn;
            string strContent;
            string strmatch;
            string strCD;
            ExtCore_SqlConn sqlconn = null;

            // Only a House candidate's page is used. The organization is looked up through the
            // candidate relation's voter ContactId, not through sqlvoter.sqlorg.
            flgUpdated = false;

            //---
            // Local variables

            var sqlorg = new TrlCore_SqlTable_Organization(context);
            sqlorg.SelectColumn(sqlorg.OrgId);
            sqlorg.SelectColumn(sqlorg.FECNumber);
            sqlorg.SelectColumn(sqlorg.CD);
            sqlorg.AltWhere(sqlorg.VoterId, "=", sqlvoter.sqlvoterrelationCandidate.sqlvoterObject.ContactId.Data);
            // A nonzero return means no organization row was found for the candidate, so there is
            // no page to read.
            intReturn = sqlorg.SqlReadConditional(null);
            if (intReturn != 0) return;

            strContent = sqlorg.GetFECWebPageContent();
            if (strContent == null) return;

            // Pages that do not name House as the office sought are ignored, so other candidates
            // are never given a CD.
            intpos = strContent.IndexOf("Office Sought: &nbsp;</B></TD><TD>House");
            if (intpos == -1) return;

            strmatch = "District: &nbsp;</B></TD><TD>";
            intpos = strContent.IndexOf(strmatch);
            // When the page has no district entry, the listed state codes get "01" and every other
            // state leaves the CD untouched.
            if (intpos == -1)
            {
                switch (sqlvoter.sqlorg.CandidateState.Text)
                {
                case "AK":
                case "MT":
                case "ND":
                case "SD":
                case "VT":
                case "DE":
                case "WY":
                    strCD = "01";
                    break;
                default:
                    return;
                }
            }
            else
            {
                // The CD is the two characters right after the district marker and must be
                // numeric. For example "District: &nbsp;</B></TD><TD>07" gives "07", and a value
                // that is not numeric ends the step without an update.
                intpos += strmatch.Length;
                strCD = ExtCore_String.Substring(context, strContent, intpos, 2);
                if (!ExtCore_Util.IsNumeric(context, strCD)) return;
            }

            // The comparison and the write use the CD loaded on sqlvoter.sqlorg, not the CD read
            // by the local organization query above.
            if (sqlvoter.sqlorg.CD.Text == strCD) return;

            sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Update CD");
            sqlvoter.sqlorg.CD.Text = strCD;
            sqlvoter.sqlorg.SqlUpdate(sqlconn, sqlvoter.sqlorg.OrgId.Data);
            sqlvoter.CommitAuditTran(ref sqlconn);

            // SetData writes the changed organization field back into sqlvoter's current row.
            sqlvoter.SetData();
            flgUpdated = true;
        }
        // Mark the committee inactive
        public void UpdateInactiveStatus(out bool flgUpdated)
        {
            int intReturn;
            int intpos;
            string strContent;
            ExtCore_SqlConn sqlconn = null;

            // Nothing is written when the voter already has attribute 10214, so rerunning the tool
            // never adds a second assignment.
            flgUpdated = false;

            //---
            // Local variables

            var sqlattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlattributeassignment.SelectAll();
            sqlattributeassignment.AltWhere(sqlattributeassignment.ContactId, "=", sqlvoter.ContactId.Data);
            sqlattributeassignment.AltWhereAnd(sqlattributeassignment.AttributeId, "=", 10214);
            // SqlReadConditional returns 0 when a matching assignment row exists, and that case
            // ends the step.
            intReturn = sqlattributeassignment.SqlReadConditional(null);
            if (intReturn == 0) return;

            strContent = sqlvoter.sqlorg.GetFECWebPageContent();
            if (strContent == null) return;

            // If the literal "2012" appears anywhere in the page text, the committee is left as it
            // is. Only pages without that text get the attribute.
            intpos = strContent.IndexOf("2012");
            if (intpos != -1) return;

            // The transaction is begun on the assignment table but audited under the voter's table
            // and contact id, so the history attaches to the voter.
            sqlattributeassignment.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Indicate FEC Committee Inactive");
            sqlattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
            sqlattributeassignment.AttributeId.Data = 10214;
            sqlattributeassignment.DateTimeSet.Data = DateTime.Now;
            sqlattributeassignment.SqlInsert(sqlconn);
            sqlattributeassignment.CommitAuditTran(ref sqlconn);
            flgUpdated = true;
        }
        // Update the candidate(s) incumbent status
        public void UpdateIncumbentStatus(out bool flgUpdated)
        {
            // This step only reads and logs. The flag comes back true when the candidate's page
            // text contains "INCUMBENT", and nothing is written to the database.
            flgUpdated = false;

            //---
            // Get the candidate organization

            var sqlorg = new TrlCore_SqlTable_Organization(context);
            sqlorg.SelectColumn(sqlorg.OrgId);
            sqlorg.SelectColumn(sqlorg.FECNumber);
            // As in UpdateCD, the organization is found through the candidate relation's voter
            // ContactId. A nonzero read result ends the step.
            sqlorg.AltWhere(sqlorg.VoterId, "=", sqlvoter.sqlvoterrelationCandidate.sqlvoterObject.ContactId.Data);
            int intReturn = sqlorg.SqlReadConditional(null);
            if (intReturn != 0) return;

            string strContent = sqlorg.GetFECWebPageContent();
            if (strContent == null) return;

            // The whole page content is written to the console before the search.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "\n\n" + strContent);
            int intpos = strContent.IndexOf("INCUMBENT");
            if (intpos == -1) return;
            flgUpdated = true;
        }
        // Update the organization date
        public void UpdateOrganizationDate(out bool flgUpdated)
        {
            string strContent;
            string strmatch;
            string strdate;
            DateTime datetimeNew;
            DateTime datetime;

            flgUpdated = false;

            strContent = sqlvoter.sqlorg.GetFECWebPageContent();
            if (strContent == null) return;

            int intpos = 0;
            // MaxValue marks "no date found yet", so the first parsed date always replaces it, and
            // later dates replace it only if earlier.
            datetime = DateTime.MaxValue;

            while (true)
            {
                strmatch = "STATEMENT OF ORGANIZATION";
                // Every "STATEMENT OF ORGANIZATION" entry is scanned and the earliest date wins.
                // For example 03/15/2010 followed by 11/02/2008 leaves 11/02/2008.
                intpos = strContent.IndexOf(strmatch, intpos);
                if (intpos == -1) break;

                // The date is expected right after the next "&nbsp;", in the form MM/DD/YYYY. That
                // is 10 characters, with slashes at index 2 and 5.
                intpos = strContent.IndexOf("&nbsp;", intpos);
                if (intpos == -1) return;
                intpos += 6;
                strdate = strContent.Substring(intpos, 10);
                if (strdate[2] != '/') return;
                if (strdate[5] != '/') return;
                // A date that fails to parse ends the whole step with no update, even if earlier
                // entries parsed.
                try { datetimeNew = DateTime.Parse(strdate); }
                catch (Exception) { return; }

                if (datetimeNew < datetime) datetime = datetimeNew;
                // Searching resumes just past the date just read, so the same entry is not read
                // twice. The loop ends when no further marker is found.
                intpos += 10;
                if (intpos >= strContent.Length) break;
            }

            // The step stops when no entry was found or when the earliest date already equals the
            // stored organization date.
            if (datetime == DateTime.MaxValue) return;
            if (datetime == sqlvoter.sqlorg.DateOrganized.Data) return;
            // DON'T UPDATE IF THE DATE IS THE SAME!

            ExtCore_SqlConn sqlconnDateOrganized = null;
            // The new date goes to sqlvoter.sqlorg and is saved by OrgId under an audit entry tied
            // to the voter.
            sqlvoter.BeginAuditTran(ref sqlconnDateOrganized, sqlvoter.TableId, sqlvoter.ContactId.Data, "Update Organization Date");
            sqlvoter.sqlorg.DateOrganized.Data = datetime;
            sqlvoter.sqlorg.SqlUpdate(sqlconnDateOrganized, sqlvoter.sqlorg.OrgId.Data);
            sqlvoter.CommitAuditTran(ref sqlconnDateOrganized);

            sqlvoter.SetData();
            flgUpdated = true;
        }

        // Mark the committee terminated
        public void UpdateTerminationStatus(out bool flgUpdated)
        {
            int intReturn;
            int intpos;
            string strContent;
            ExtCore_SqlConn sqlconn = null;

            flgUpdated = false;

            //---
            // Local variables

            var sqlattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlattributeassignment.SelectAll();
            // The step stops when attribute 10213 is already assigned to the voter, so repeated
            // runs never insert a duplicate.
            sqlattributeassignment.AltWhere(sqlattributeassignment.ContactId, "=", sqlvoter.ContactId.Data);
            sqlattributeassignment.AltWhereAnd(sqlattributeassignment.AttributeId, "=", 10213);
            intReturn = sqlattributeassignment.SqlReadConditional(null);
            if (intReturn == 0) return;

            strContent = sqlvoter.sqlorg.GetFECWebPageContent();
            if (strContent == null) return;

            // Either phrase marks the committee terminated. The step returns without change only
            // when both are absent.
            intpos = strContent.IndexOf("TERMINATION REPORT");
            if (intpos == -1)
            {
                intpos = strContent.IndexOf("TERMINATION APPROVAL");
                if (intpos == -1) return;
            }

            // The new assignment row gets the voter's contact id, attribute 10213 and the current
            // time, and the step reports an update after commit.
            sqlattributeassignment.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Indicate FEC Committee Terminated");
            sqlattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
            sqlattributeassignment.AttributeId.Data = 10213;
            sqlattributeassignment.DateTimeSet.Data = DateTime.Now;
            sqlattributeassignment.SqlInsert(sqlconn);
            sqlattributeassignment.CommitAuditTran(ref sqlconn);
            flgUpdated = true;
        }
        // Update the treasurer
        public void UpdateTreasurer(out bool flgUpdated)
        {
            //---
            // Variable declarations

            int intpos = 0;
            int intReturn;
            bool flgCPA;

            string[] strarray;
            string strline = null;
            string strmatch;
            string strnew_Title;
            string strnew_FirstName;
            string strnew_LastName;
            string strnew_MiddleName;
            string strnew_Suffix;
            ExtCore_SqlConn sqlconn = null;

            strnew_Title = "";
            strnew_FirstName = "";
            strnew_LastName = "";
            strnew_MiddleName = "";
            strnew_Suffix = "";
            // flgCPA records that ", CPA" was cut from the name text, so the suffix can be forced
            // after name parsing.
            flgCPA = false;

            //---
            // Recover the content

            flgUpdated = false;
            // The page is handled line by line here, unlike the steps that search the whole
            // content string.
            strarray = sqlvoter.sqlorg.GetFECWebPageLines();
            if (strarray == null) return;

            strmatch = "Treasurer Name:</B></TD><TD>";
            int intindex;
            // The search stops at the first line containing the treasurer marker. If the loop ends
            // without a match, intindex equals the line count and the step returns.
            for (intindex = 0; intindex < strarray.Length; intindex++)
            {
                strline = strarray[intindex];
                intpos = strline.IndexOf(strmatch);
                if (intpos != -1) break;
            }
            if (intindex == strarray.Length) return;
            // Check for treasurer data

            if (!strline.EndsWith("</TD></TR>")) return;
            // The marker line must end with the row-closing tags. The text after the marker is
            // then passed through Pop with those tags to get the name.
            intpos += strmatch.Length;
            strline = strline.Substring(intpos);
            strline = ExtCore_String.Pop(context, strline, "</TD></TR>");

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - strline = " + strline);
            // The name text is logged before and after the ", CPA" check.
            if (strline.EndsWith(", CPA"))
            {
                strline = ExtCore_String.Pop(context, strline, ", CPA");
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - strline = " + strline);
                flgCPA = true;
            }
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - strline = " + strline);

            // ExtractNameParts splits the name into title, first, middle, last and suffix through
            // ref parameters. A ", CPA" found earlier overrides whatever suffix was parsed.
            strline = ExtCore_Util.SetFirstLetterToUpper(context, strline);
            ExtCore_Util.ExtractNameParts(context, strline, ref strnew_Title, ref strnew_FirstName,
                ref strnew_MiddleName, ref strnew_LastName, ref strnew_Suffix);
            if (flgCPA)
                strnew_Suffix = "CPA";

            // The suffixes CPA, II and III are stored in upper case whatever case they were
            // scraped in. For example "iii" becomes "III", and other suffixes are kept as parsed.
            switch (strnew_Suffix.ToUpper())
            {
                case "CPA":
                case "II":
                case "III":
                    strnew_Suffix = strnew_Suffix.ToUpper();
                    break;
            }

            //---
            // Check if this is an update to the existing record, and return if it is not different

            var sqlvoterTreasurer = this.sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject;

            // Case-insensitive equality of last and first name means the page names the same
            // treasurer, and only title, middle name and suffix may then be edited in place.
            if (String.Compare(sqlvoterTreasurer.LastName.Text, strnew_LastName, true) == 0
                && String.Compare(sqlvoterTreasurer.FirstName.Text, strnew_FirstName, true) == 0)
            {
                // The step returns when all three parts already match. It also returns when the
                // scraped title is empty and the middle name and suffix match, because then the
                // only edit would blank a stored title.
                if (String.Compare(sqlvoterTreasurer.Title.Text, strnew_Title, true) == 0
                    && String.Compare(sqlvoterTreasurer.MiddleName.Text, strnew_MiddleName, true) == 0
                    && String.Compare(sqlvoterTreasurer.Suffix.Text, strnew_Suffix, true) == 0) return;
                // Check for no good change

                if (strnew_Title == ""
                    && String.Compare(sqlvoterTreasurer.MiddleName.Text, strnew_MiddleName, true) == 0
                    && String.Compare(sqlvoterTreasurer.Suffix.Text, strnew_Suffix, true) == 0) return;
                // Update the existing treasurer

                sqlvoterTreasurer.BeginAuditTran(ref sqlconn, this.sqlvoter.TableId, this.sqlvoter.ContactId.Data, "Update Voter: " + sqlvoterTreasurer.GetDescription());

                // The in-place edit changes only title, middle name and suffix on the existing
                // treasurer voter. The names stay, and the relationship is not touched.
                sqlvoterTreasurer.Title.AssignIfDifferent(strnew_Title);
                sqlvoterTreasurer.MiddleName.AssignIfDifferent(strnew_MiddleName);
                sqlvoterTreasurer.Suffix.AssignIfDifferent(strnew_Suffix);
                sqlvoterTreasurer.SqlUpdate(sqlconn, sqlvoterTreasurer.ContactId.Data);
                sqlvoterTreasurer.CommitAuditTran(ref sqlconn);

                // SetData pushes the edited treasurer fields back into sqlvoter's current row
                // before returning with an update.
                this.sqlvoter.SetData();
                flgUpdated = true;
                return;
            }

            //---
            // Prepare local voter relationship (dropped) SQL table

            var sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
            // These two tables hold the current treasurer relation and its reciprocal row while
            // both are removed.
            sqlvoterrelation.SelectAll();

            var sqlvoterrelationReciprocal = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelationReciprocal.SelectAll();

            //---
            // Look for the original treasurer relationship and break it

            this.sqlvoter.BeginAuditTran(ref sqlconn, this.sqlvoter.TableId, this.sqlvoter.ContactId.Data, "Update Treasurer for: " + this.sqlvoter.GetDescription());

            // A relation key of 0 means the voter has no treasurer yet, so there is nothing to
            // remove and the new treasurer is simply added.
            if (this.sqlvoter.sqlvoterrelationTreasurer.VoterRelationKey.Data != 0)
            {
                // The read and delete calls use the audit transaction's connection, so removing
                // the old relationship and creating the new one commit together.
                intReturn = sqlvoterrelation.SqlReadConditional(sqlconn, this.sqlvoter.sqlvoterrelationTreasurer.VoterRelationKey.Data);
                if (intReturn == 0)
                {
                    // The reciprocal row is loaded before its key is cleared on the primary row,
                    // since the delete needs that key.
                    sqlvoterrelationReciprocal.SqlRead(sqlconn, sqlvoterrelation.ReciprocalVoterRelationKey.Data);   // SET UP DELETE
                    // The primary row's link to the reciprocal is cleared and saved first, so the
                    // reciprocal row is no longer referenced when it is deleted. The primary row
                    // is deleted after it.
                    sqlvoterrelation.ReciprocalVoterRelationKey.AssignIfDifferent_NullIfZero(0);     // BREAK THE LINK
                    sqlvoterrelation.SqlUpdate(sqlconn, sqlvoterrelation.VoterRelationKey.Data);
                    sqlvoterrelationReciprocal.SqlDelete(sqlconn, sqlvoterrelationReciprocal.VoterRelationKey.Data);
                    sqlvoterrelation.SqlDelete(sqlconn, sqlvoterrelation.VoterRelationKey.Data);
                }
            }

            //---
            // Create the new voter and relationship

            var sqlvoterTreasurerNew = new TrlCore_SqlTable_Voter(context);
            // A different name always creates a new voter record for the treasurer. Existing
            // voters with that name are not searched for.
            sqlvoterTreasurerNew.SelectAll();

            sqlvoterTreasurerNew.Title.Text = strnew_Title;
            sqlvoterTreasurerNew.LastName.Text = strnew_LastName;
            sqlvoterTreasurerNew.FirstName.Text = strnew_FirstName;
            sqlvoterTreasurerNew.MiddleName.Text = strnew_MiddleName;
            sqlvoterTreasurerNew.Suffix.Text = strnew_Suffix;
            // The contributor type 1 and the relationship codes 85 and 84 passed below are used as
            // given.
            sqlvoterTreasurerNew.ContributorTypeId.Data = 1;
            sqlvoterTreasurerNew.SqlInsert(sqlconn);

            // CreateRelationship links the current voter to the new treasurer voter on the
            // transaction's connection, dated now.
            TrlCore_SqlTable_VoterRelation.CreateRelationship(context, sqlconn, DateTime.Now, this.sqlvoter.ContactId.Data,
                sqlvoterTreasurerNew.ContactId.Data, 85, 84);

            this.sqlvoter.CommitAuditTran(ref sqlconn);

            // The in-memory treasurer relation and voter are reset and given the new contact id
            // and the first, middle and last names. Title and suffix are not copied into memory
            // here. SetData then writes these into the current row.
            this.sqlvoter.sqlvoterrelationTreasurer.SqlInitialize();
            this.sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.SqlInitialize();
            this.sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.ContactId.Data = sqlvoterTreasurerNew.ContactId.Data;
            this.sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.LastName.Text = strnew_LastName;
            this.sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.FirstName.Text = strnew_FirstName;
            this.sqlvoter.sqlvoterrelationTreasurer.sqlvoterObject.MiddleName.Text = strnew_MiddleName;
            this.sqlvoter.SetData();
            flgUpdated = true;
        }
        //-------------------
        // Override VerifyParameters

        public override void VerifyParameters()
        {
            
        }
    }
}
