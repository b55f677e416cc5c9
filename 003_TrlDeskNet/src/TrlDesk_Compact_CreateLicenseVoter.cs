/*
 * Collects one organization and one participant person on a two-tab form, then writes both as
 * linked voter records inside a single audited transaction. CreatePage_General binds each input
 * control to a column of sqladdress, sqlvoterorganization or sqlvoterparticipant, so the controls
 * and these three table objects share state. ActionProcess inserts rows in a fixed order: address,
 * organization voter, organization row, voter-address link, participant, relation, attribute
 * assignments, then an optional note log. The order matters because later rows copy ContactId and
 * AddressId values read back from table objects already inserted. A File menu entry fills the form
 * from a two-line CSV lead file, and leaving the e-mail box may fill in the website from the
 * e-mail domain.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Process panel whose ActionProcess creates the records and then opens the new organization's
    /// card.
    /// </summary>
    public class TrlDesk_Compact_CreateLicenseVoter : TrlDesk_Panel_Process
    {
        public ExtDesk_CheckBox ctlBypassAddressConform;

        public ExtDesk_CheckBox ctlEmailFlag;

        /// <summary>
        /// Can be checked by the user, or is checked and then disabled by the CSV import. When it
        /// is checked, ActionProcess sets a fixed OrgTypeId and adds two more attribute
        /// assignments.
        /// </summary>
        public ExtDesk_CheckBox ctlSoftwareAdviceLead;

        private ExtDesk_ComboBox ctlNation;

        private ExtDesk_ComboBox ctlState;

        public ExtDesk_ComboBox ctlSuffix;

        public ExtDesk_ComboBox ctlTitle;

        public ExtDesk_PhoneBox ctlPhoneCell;

        public ExtDesk_PhoneBox ctlPhoneHome;

        public ExtDesk_PhoneBox ctlPhoneWork;

        /// <summary>
        /// Not bound to a table column; ActionProcess stores its text as a log row only when the
        /// text is non-empty.
        /// </summary>
        public ExtDesk_RichTextPanel ctlNote;

        public ExtDesk_TabControl TabControl;

        public ExtDesk_TabPage TabPageGeneral;

        public ExtDesk_TabPage TabPageNote;

        private ExtDesk_TextBox ctlCity;

        public ExtDesk_TextBox ctlEmail;

        public ExtDesk_TextBox ctlAltEmail;

        public ExtDesk_TextBox ctlFirstName;

        public ExtDesk_TextBox ctlLastName;

        public ExtDesk_TextBox ctlMiddleName;

        public ExtDesk_TextBox ctlNickName;

        /// <summary>
        /// Bound to sqlvoterorganization.FirstName, so the organization name is saved in the
        /// FirstName column of the organization's voter row.
        /// </summary>
        public ExtDesk_TextBox ctlOrganizationName;

        private ExtDesk_TextBox ctlStreet;

        private ExtDesk_TextBox ctlStreet2;

        private ExtDesk_TextBox ctlStreet3;

        /// <summary>
        /// Bound to sqlvoterorganization.WebSite; OnLeave_ParseEmailToWebsite can fill it from the
        /// participant's e-mail domain.
        /// </summary>
        private ExtDesk_TextBox ctlWebsite;

        private ExtDesk_TextBox ctlZipCode;

        /// <summary>
        /// Must be assigned before ActionProcess runs, because its sqlvoter is dereferenced when
        /// the new card is opened.
        /// </summary>
        public TrlDesk_List_Voter ListVoter;

        /// <summary>
        /// One address row, shared by the organization as its default display, mailing and main
        /// work address.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdress;

        /// <summary>
        /// Holds the organization's voter row; ActionProcess also opens and commits the audit
        /// transaction through this object.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterorganization;

        /// <summary>
        /// Holds the participant person's voter row; the name, phone and e-mail controls are bound
        /// to its columns.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterparticipant;

        /// <summary>
        /// The three table objects are created here because CreatePage_General binds controls to
        /// their columns. Each is built with flgSelect: true.
        /// </summary>
        public TrlDesk_Compact_CreateLicenseVoter(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            sqladdress = new TrlCore_SqlTable_Address(context, flgSelect: true);
            sqlvoterorganization = new TrlCore_SqlTable_Voter(context, flgSelect: true);
            sqlvoterparticipant = new TrlCore_SqlTable_Voter(context, flgSelect: true);
            WindowId = 51600;
            WindowPreferenceVersion = 2;
            AutoAccept = true;
            ShowToolStrip = true;
        }

        /// <summary>
        /// Returns Abort if both name boxes are empty. Otherwise it inserts every record, commits,
        /// opens the organization card and returns OK. The connection created by BeginAuditTran is
        /// passed by ref and then reused by every insert until CommitAuditTran.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            ExtCore.ExtCore_SqlConn extCore_SqlConn = null;
            TrlCore_SqlTable_Address sqlTable_Address = sqladdress;
            TrlCore_SqlTable_Voter sqlTable_Voter = sqlvoterorganization;
            // Only the case where both names are empty is rejected. For example, first name "Ann"
            // with an empty last name passes this check.
            if (((Control)ctlFirstName).Text == "" && ((Control)ctlLastName).Text == "")
            {
                ExtDesk_Util.DisplayError("Please enter " + context.global.VoterTitle.ToLower() + " name.");
                return DialogResult.Abort;
            }
            if (((Control)ctlOrganizationName).Text == "")
            {
                // Builds a default organization name from the person's names. First "Ann" and last
                // "Lee" give "Organization - Lee, Ann"; with an empty last name the result is
                // "Organization - , Ann".
                ctlOrganizationName.Assign("Organization - " + ((Control)ctlLastName).Text + ", " + ((Control)ctlFirstName).Text);
            }
            // One timestamp is captured so that every created row gets the same create date and
            // attribute time.
            DateTime now = DateTime.Now;
            // Voter-address link table with an explicit column list; CreateDataTable is called
            // once all columns are selected.
            TrlCore_SqlTable_VoterAddress trlCore_SqlTable_VoterAddress = new TrlCore_SqlTable_VoterAddress(context);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.AddressId);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_DefaultDisplay);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_Former);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_Mailing);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_MainHome);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_MainWork);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_OtherHome);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_OtherWork);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.Flag_Registration);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.ContactAddressId);
            trlCore_SqlTable_VoterAddress.SelectColumn(trlCore_SqlTable_VoterAddress.ContactId);
            trlCore_SqlTable_VoterAddress.CreateDataTable();
            // The organization and attribute-assignment tables select only the columns that the
            // inserts below fill.
            TrlCore_SqlTable_Organization trlCore_SqlTable_Organization = new TrlCore_SqlTable_Organization(context);
            trlCore_SqlTable_Organization.SelectColumn(trlCore_SqlTable_Organization.DateNextOperation);
            trlCore_SqlTable_Organization.SelectColumn(trlCore_SqlTable_Organization.OrgId);
            trlCore_SqlTable_Organization.SelectColumn(trlCore_SqlTable_Organization.VoterId);
            trlCore_SqlTable_Organization.SelectColumn(trlCore_SqlTable_Organization.OrgTypeId);
            TrlCore_SqlTable_VoterAttributeAssignment trlCore_SqlTable_VoterAttributeAssignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            trlCore_SqlTable_VoterAttributeAssignment.SelectColumn(trlCore_SqlTable_VoterAttributeAssignment.AttributeId);
            trlCore_SqlTable_VoterAttributeAssignment.SelectColumn(trlCore_SqlTable_VoterAttributeAssignment.DateTimeSet);
            trlCore_SqlTable_VoterAttributeAssignment.SelectColumn(trlCore_SqlTable_VoterAttributeAssignment.ContactId);
            // Runs before the transaction opens and before the fixed values below are assigned, so
            // those code assignments are the last writes to their columns.
            BindUpdate();
            sqlTable_Voter.BeginAuditTran(ref extCore_SqlConn, 0, 0, "Create New Organization / Participant Voter Records");
            // Sets a fixed address type, then conforms the street and city before inserting.
            // SqlInsertIfNotFound is used instead of SqlInsert, and its AddressId is then read for
            // all three address references.
            sqlTable_Address.AddressTypeId.Data = 2;
            sqlTable_Address.Conform_Street();
            sqlTable_Address.Conform_City();
            sqlTable_Address.SqlInsertIfNotFound(extCore_SqlConn);
            // The organization voter gets a fixed contributor type and points its default display,
            // mailing and main work addresses at the same AddressId.
            sqlTable_Voter.ContributorTypeId.Data = 3;
            sqlTable_Voter.CreateDate.Data = now;
            sqlTable_Voter.AddressDefaultDisplayId.Data = sqlTable_Address.AddressId.Data;
            sqlTable_Voter.AddressMailingId.Data = sqlTable_Address.AddressId.Data;
            sqlTable_Voter.AddressMainWorkId.Data = sqlTable_Address.AddressId.Data;
            sqlTable_Voter.DefaultDisplayAddressType.Data = 3;
            sqlTable_Voter.SqlInsert(extCore_SqlConn);
            trlCore_SqlTable_Organization.DateNextOperation.Data = now;
            // Links the organization row to the organization voter's ContactId read after its
            // insert. OrgTypeId is set only for a checked lead.
            trlCore_SqlTable_Organization.VoterId.Data = sqlTable_Voter.ContactId.Data;
            if (ctlSoftwareAdviceLead.Checked)
            {
                trlCore_SqlTable_Organization.OrgTypeId.Data = 47776;
            }
            trlCore_SqlTable_Organization.SqlInsert(extCore_SqlConn);
            // Link row that ties the shared address to the organization voter; it sets the same
            // three roles as the voter row's address columns.
            trlCore_SqlTable_VoterAddress.AddressId.Data = sqlTable_Address.AddressId.Data;
            trlCore_SqlTable_VoterAddress.Flag_MainWork.Data = true;
            trlCore_SqlTable_VoterAddress.Flag_DefaultDisplay.Data = true;
            trlCore_SqlTable_VoterAddress.Flag_Mailing.Data = true;
            trlCore_SqlTable_VoterAddress.ContactId.Data = sqlTable_Voter.ContactId.Data;
            trlCore_SqlTable_VoterAddress.SqlInsert(extCore_SqlConn);
            // The participant gets a different fixed contributor type and has e-mail enabled. Its
            // other fields come from the bound controls.
            sqlvoterparticipant.ContributorTypeId.Data = 1;
            sqlvoterparticipant.EmailEnabled.Data = true;
            sqlvoterparticipant.CreateDate.Data = now;
            sqlvoterparticipant.SqlInsert(extCore_SqlConn);
            // Relates the organization voter to the participant, passing the same relationship
            // type value for both sides.
            TrlCore_SqlTable_VoterRelation.CreateRelationship(context, extCore_SqlConn, now, sqlTable_Voter.ContactId.Data, sqlvoterparticipant.ContactId.Data, 71, 71);
            // One assignment table object is reused for every attribute row. Each row starts with
            // SqlInitialize and then sets ContactId, AttributeId and DateTimeSet before SqlInsert.
            trlCore_SqlTable_VoterAttributeAssignment.SqlInitialize();
            trlCore_SqlTable_VoterAttributeAssignment.ContactId.Data = sqlTable_Voter.ContactId.Data;
            // The first organization attribute depends on the logged-on user: user 43697 gets
            // 10503, and every other user gets 11124.
            if (context.global.UserId == 43697)
            {
                trlCore_SqlTable_VoterAttributeAssignment.AttributeId.Data = 10503;
            }
            else if (context.global.UserId == 48883)
            {
                trlCore_SqlTable_VoterAttributeAssignment.AttributeId.Data = 11124;
            }
            else
            {
                trlCore_SqlTable_VoterAttributeAssignment.AttributeId.Data = 11124;
            }
            trlCore_SqlTable_VoterAttributeAssignment.DateTimeSet.Data = now;
            trlCore_SqlTable_VoterAttributeAssignment.SqlInsert(extCore_SqlConn);
            // Attribute 10420 is assigned to both the organization and the participant.
            trlCore_SqlTable_VoterAttributeAssignment.SqlInitialize();
            trlCore_SqlTable_VoterAttributeAssignment.ContactId.Data = sqlTable_Voter.ContactId.Data;
            trlCore_SqlTable_VoterAttributeAssignment.AttributeId.Data = 10420;
            trlCore_SqlTable_VoterAttributeAssignment.DateTimeSet.Data = now;
            trlCore_SqlTable_VoterAttributeAssignment.SqlInsert(extCore_SqlConn);
            trlCore_SqlTable_VoterAttributeAssignment.SqlInitialize();
            trlCore_SqlTable_VoterAttributeAssignment.ContactId.Data = sqlvoterparticipant.ContactId.Data;
            trlCore_SqlTable_VoterAttributeAssignment.AttributeId.Data = 10420;
            trlCore_SqlTable_VoterAttributeAssignment.DateTimeSet.Data = now;
            trlCore_SqlTable_VoterAttributeAssignment.SqlInsert(extCore_SqlConn);
            // Lead records get attribute 10422 on the organization and 11278 on the participant.
            if (ctlSoftwareAdviceLead.Checked)
            {
                trlCore_SqlTable_VoterAttributeAssignment.SqlInitialize();
                trlCore_SqlTable_VoterAttributeAssignment.ContactId.Data = sqlTable_Voter.ContactId.Data;
                trlCore_SqlTable_VoterAttributeAssignment.AttributeId.Data = 10422;
                trlCore_SqlTable_VoterAttributeAssignment.DateTimeSet.Data = now;
                trlCore_SqlTable_VoterAttributeAssignment.SqlInsert(extCore_SqlConn);
                trlCore_SqlTable_VoterAttributeAssignment.SqlInitialize();
                trlCore_SqlTable_VoterAttributeAssignment.ContactId.Data = sqlvoterparticipant.ContactId.Data;
                trlCore_SqlTable_VoterAttributeAssignment.AttributeId.Data = 11278;
                trlCore_SqlTable_VoterAttributeAssignment.DateTimeSet.Data = now;
                trlCore_SqlTable_VoterAttributeAssignment.SqlInsert(extCore_SqlConn);
            }
            // The note is saved as a log row owned by the organization voter (fixed OwnerType),
            // created by the logged-on user's voter id.
            if (((Control)ctlNote).Text != "")
            {
                TrlCore_SqlTable_Log trlCore_SqlTable_Log = new TrlCore_SqlTable_Log(context);
                trlCore_SqlTable_Log.SelectAll();
                trlCore_SqlTable_Log.DateTimeCreated.Data = now;
                trlCore_SqlTable_Log.LogTypeId.Data = 2;
                trlCore_SqlTable_Log.OwnerType.Data = 6022;
                trlCore_SqlTable_Log.OwnerId.Data = sqlTable_Voter.ContactId.Data;
                trlCore_SqlTable_Log.Content.Text = ((Control)ctlNote).Text;
                trlCore_SqlTable_Log.CreateId.Data = context.global.LogonUserIdFromVoterTable;
                trlCore_SqlTable_Log.SqlInsert(extCore_SqlConn);
            }
            // Commits every insert above as one unit; after this the card is opened for the new
            // organization.
            sqlTable_Voter.CommitAuditTran(ref extCore_SqlConn);
            // The card shows the new organization's ContactId and takes its caller table reference
            // from ListVoter.sqlvoter.
            TrlDesk_Card_Voter obj = new TrlDesk_Card_Voter(context, ListVoter)
            {
                RecordID = sqlTable_Voter.ContactId.Data,
                sqltableCaller = (ExtCore_SqlTable)ListVoter.sqlvoter.GetReference()
            };
            obj.LaunchAsMDIForm(true, null);
            return DialogResult.OK;
        }

        /// <summary>
        /// Builds the General tab from four header-only group panels: lead source, name, address
        /// and contact. Controls are bound to columns so that their values reach the tables when
        /// ActionProcess calls BindUpdate.
        /// </summary>
        public void CreatePage_General()
        {
            TrlCore_SqlTable_Voter sqlTable_Participant = sqlvoterparticipant;
            TrlCore_SqlTable_Voter sqlTable_Voter = sqlvoterorganization;
            ExtDesk_GroupPanel extDesk_GroupPanel = null;
            TrlCore_SqlTable_Nation sqlTable_Nation = context.global.GetNations();
            TabPageGeneral = TabControl.CreateTabPage("General");
            ExtDesk_Layout extDesk_Layout = TabPageGeneral.OpenLayout();
            // Manual y offsets add vertical spacing before the section and at the top of each
            // group panel.
            extDesk_Layout.y += 5;
            extDesk_Layout.OpenSection();
            extDesk_Layout.OpenColumn();
            extDesk_Layout.y += 10;
            extDesk_GroupPanel = extDesk_Layout.OpenGroupPanel("Lead Source", ExtDesk_Icon.databases24, 430, 60);
            extDesk_Layout.y += 5;
            ctlSoftwareAdviceLead = extDesk_Layout.CreateCheckBox("Software Advice Lead", 250);
            extDesk_Layout.CloseGroupPanel();
            // HeaderOnly is set after each panel is closed; the same pattern repeats for every
            // group panel.
            extDesk_GroupPanel.HeaderOnly = true;
            extDesk_GroupPanel = extDesk_Layout.OpenGroupPanel("Name", ExtDesk_Icon.contact24a, 430, 135);
            extDesk_Layout.y += 5;
            // The Organization box is the only name field bound to sqlvoterorganization; the
            // First, Middle, Last and Nick Name boxes are bound to the participant.
            ctlOrganizationName = extDesk_Layout.CreateTextBox("Organization", 240, sqlTable_Voter.FirstName);
            ctlOrganizationName.PrepareFirstCharUpper();
            ctlFirstName = extDesk_Layout.CreateTextBox("First Name", 240, sqlTable_Participant.FirstName);
            ctlFirstName.PrepareFirstCharUpper();
            ctlMiddleName = extDesk_Layout.CreateTextBox("Middle Name", 240, sqlTable_Participant.MiddleName);
            ctlMiddleName.PrepareFirstCharUpper();
            ctlLastName = extDesk_Layout.CreateTextBox("Last Name", 240, sqlTable_Participant.LastName);
            ctlLastName.PrepareFirstCharUpper();
            ctlNickName = extDesk_Layout.CreateTextBox("Nick Name", 240, sqlTable_Participant.NickName);
            ctlNickName.PrepareFirstCharUpper();
            extDesk_Layout.CloseGroupPanel();
            extDesk_GroupPanel.HeaderOnly = true;
            extDesk_GroupPanel = extDesk_Layout.OpenGroupPanel("Address", ExtDesk_Icon.address_book24, 430, 135);
            extDesk_Layout.y += 5;
            // All address fields are bound to sqladdress, so they feed the shared address row.
            ctlStreet = extDesk_Layout.CreateTextBox("Street", 240, sqladdress.Street);
            ctlStreet.PrepareFirstCharUpper();
            ctlStreet2 = extDesk_Layout.CreateTextBox("Street2", 240, sqladdress.Street2);
            ctlStreet2.PrepareFirstCharUpper();
            ctlStreet3 = extDesk_Layout.CreateTextBox("Street3", 240, sqladdress.Street3);
            ctlStreet3.PrepareFirstCharUpper();
            // The City box carries the combined City/State/Zip label, and the state combo and zip
            // box after it are created with no label of their own.
            ctlCity = extDesk_Layout.CreateTextBox("City/State/Zip", 110, sqladdress.City, false, 0, 0);
            ctlCity.PrepareFirstCharUpper();
            ctlState = extDesk_Layout.CreateComboBox(null, 60, sqladdress.State, false);
            ctlZipCode = extDesk_Layout.CreateTextBox(null, 68, sqladdress.ZipCode);
            ctlNation = extDesk_Layout.CreateComboBox("Nation", 240, sqladdress.NationCode, true);
            ctlNation.CodePresent = true;
            // Fills the nation list from the global nation table, using the NationName and
            // NationCode columns.
            ctlNation.LoadSqlTable_Code(sqlTable_Nation, sqlTable_Nation.NationName, sqlTable_Nation.NationCode);
            ctlNation.AutoSizeDropDownWidth();
            extDesk_Layout.CloseGroupPanel();
            extDesk_GroupPanel.HeaderOnly = true;
            extDesk_GroupPanel = extDesk_Layout.OpenGroupPanel("Contact", ExtDesk_Icon.telephone_24, 430, 185);
            extDesk_Layout.y += 5;
            // Each phone box is followed by an unlabeled extension box bound to the matching
            // participant Ext column.
            ctlPhoneHome = extDesk_Layout.CreatePhoneBox("Home Phone", 110, sqlTable_Participant.PhoneHome, false);
            ((ExtDesk_PhoneBox)ctlPhoneHome).SetInitial();
            extDesk_Layout.CreateTextBox(null, 130, sqlTable_Participant.PhoneHomeExt);
            // The cell phone label comes from context.globalLabel rather than a fixed string.
            ctlPhoneCell = extDesk_Layout.CreatePhoneBox_SmartLabel(context.globalLabel.General_Cell, 110, sqlTable_Participant.PhoneCell, false);
            ((ExtDesk_PhoneBox)ctlPhoneCell).SetInitial();
            extDesk_Layout.CreateTextBox(null, 130, sqlTable_Participant.PhoneCellExt);
            ctlPhoneWork = extDesk_Layout.CreatePhoneBox("Work Phone", 110, sqlTable_Participant.PhoneBus, false);
            ((ExtDesk_PhoneBox)ctlPhoneWork).SetInitial();
            extDesk_Layout.CreateTextBox(null, 130, sqlTable_Participant.PhoneBusExt);
            ctlEmail = extDesk_Layout.CreateTextBox("E-Mail Address", 240, sqlTable_Participant.EmailAddress);
            ((Control)ctlEmail).RegisterLeave(OnLeave_ParseEmailToWebsite);
            ctlAltEmail = extDesk_Layout.CreateTextBox("Alt E-Mail Address", 240, sqlTable_Participant.AltEmailAddress);
            ctlEmailFlag = extDesk_Layout.CreateCheckBox("Subscribe to newsletter", 250, sqlTable_Participant.EmailListFlag);
            // The Website box sits in the Contact panel but is bound to the organization voter,
            // not the participant.
            ctlWebsite = extDesk_Layout.CreateTextBox("Website", 240, sqlTable_Voter.WebSite);
            extDesk_Layout.CloseGroupPanel();
            extDesk_GroupPanel.HeaderOnly = true;
            extDesk_Layout.CloseColumn();
            extDesk_Layout.CloseSection();
            TabPageGeneral.CloseLayout();
            // Runs after the layout is closed: it prepares the state list and selects the nation
            // from the logged-on committee's NationCode.
            ctlState.PrepareForStateSelection(context.global.sqlcommitteeLogon.NationCode.Text);
            ctlNation.SetIndex_Code(context.global.sqlcommitteeLogon.NationCode.Text, false);
        }

        /// <summary>
        /// Builds the Note tab with a single rich-text panel; ActionProcess reads its text
        /// directly.
        /// </summary>
        public void CreatePage_Note()
        {
            TabPageNote = TabControl.CreateTabPage("Note");
            ExtDesk_Layout extDesk_Layout = TabPageNote.OpenLayout();
            extDesk_Layout.y += 5;
            extDesk_Layout.OpenSection();
            extDesk_Layout.OpenColumn();
            extDesk_Layout.y += 10;
            ExtDesk_GroupPanel extDesk_GroupPanel = extDesk_Layout.OpenGroupPanel("Notes", ExtDesk_Icon.notepad24, 430, 450);
            extDesk_Layout.y += 5;
            ctlNote = extDesk_Layout.CreateRichTextPanel(350, 420, true, false);
            extDesk_Layout.CloseGroupPanel();
            extDesk_GroupPanel.HeaderOnly = true;
            extDesk_Layout.CloseColumn();
            extDesk_Layout.CloseSection();
            TabPageNote.CloseLayout();
        }

        /// <summary>
        /// Imports a lead CSV whose first line holds the headers and whose second line holds the
        /// values. Columns are paired by index, and each recognized header fills one form control.
        /// Further lines are not read.
        /// </summary>
        public void OnClick_ImportSoftwareAdvice(object sender, EventArgs eventargs)
        {
            string text = "";
            text = ExtDesk_Dialog.GetPath_CSV("");
            // A null path ends the import without a message.
            if (text == null)
            {
                return;
            }
            FileInfo fileInfo;
            // Building the FileInfo is guarded separately, so an invalid path gets its own error
            // text before any open is tried.
            try
            {
                fileInfo = new FileInfo(text);
            }
            catch (Exception)
            {
                ExtDesk_Util.DisplayError("File name \"" + text + "\" is of invalid format or contains invalid characters.  Please correct and retry.");
                return;
            }
            StreamReader streamReader;
            try
            {
                streamReader = fileInfo.OpenText();
            }
            catch (Exception ex2)
            {
                ExtDesk_Util.DisplayError("Unable to open file \"" + text + "\", error = " + ex2.GetMessage());
                return;
            }
            try
            {
                // Set for the whole import and cleared in the finally block, even if parsing
                // throws, together with closing the reader.
                ctlWebsite.Extension.SkipEventProcessing = true;
                string s = ExtCore_StreamReader.ReadLine(context, streamReader);
                string[] array = ExtCore.ExtCore_Util.ParseDelimited(context, s, ',');
                s = ExtCore_StreamReader.ReadLine(context, streamReader);
                string[] array2 = ExtCore.ExtCore_Util.ParseDelimited(context, s, ',');
                // Stops at the shorter of the two lines. For example, 5 headers and 3 values means
                // only the first 3 columns are processed.
                for (int i = 0; i < array.Length; i++)
                {
                    if (i == array2.Length)
                    {
                        break;
                    }
                    string keyword = array[i];
                    // Only the header is lower-cased, so header matching ignores case while values
                    // keep their original case.
                    keyword = keyword.ToLower();
                    string text2 = array2[i];
                    switch (keyword)
                    {
                    // Headers listed here, and in the later group, are recognized but ignored.
                    case "lead type":
                    case "timeframe":
                    case "applications":
                    case "integration":
                    case "deployment":
                    case "job title":
                    case "product":
                    case "segment":
                    case "campaign code":
                    case "size":
                    case "size 2":
                    case "size 3":
                        break;
                    case "company":
                        ctlOrganizationName.Assign_Truncate(text2);
                        break;
                    case "call notes":
                        // The note is replaced with a fixed heading followed by the call notes,
                        // and is marked modified.
                        ctlNote.SetText("Software Advice\n\n" + text2);
                        ctlNote.SetModified();
                        break;
                    case "first name":
                        ctlFirstName.Assign_Truncate(text2);
                        break;
                    case "last name":
                        ctlLastName.Assign_Truncate(text2);
                        break;
                    // A marker in the value selects the target box and the text is cut at the
                    // marker's position. For example, "555-1234 (Mobile)" goes to the cell box; a
                    // value with no marker goes to the work phone.
                    case "phone":
                        {
                            int num = text2.IndexOf("(Mobile)");
                            if (num != -1)
                            {
                                text2 = ExtCore.ExtCore_String.Truncate(context, text2, num);
                                ctlPhoneCell.Assign_Truncate(text2);
                                break;
                            }
                            num = text2.IndexOf("(Office)");
                            if (num != -1)
                            {
                                text2 = ExtCore.ExtCore_String.Truncate(context, text2, num);
                                ctlPhoneWork.Assign_Truncate(text2);
                                break;
                            }
                            num = text2.IndexOf("(Home)");
                            if (num != -1)
                            {
                                text2 = ExtCore.ExtCore_String.Truncate(context, text2, num);
                                ctlPhoneHome.Assign_Truncate(text2);
                                break;
                            }
                            ctlPhoneWork.Assign_Truncate(text2);
                            break;
                        }
                    // Skips values containing "Unspecified". Otherwise the same marker rules
                    // apply, but a box is filled only while its Modified flag is false, so an
                    // already modified box keeps its value.
                    case "phone 2":
                        {
                            if (text2.IndexOf("Unspecified") != -1)
                            {
                                break;
                            }
                            int num = text2.IndexOf("(Mobile)");
                            if (num != -1)
                            {
                                if (!((TextBoxBase)ctlPhoneCell).Modified)
                                {
                                    text2 = ExtCore.ExtCore_String.Truncate(context, text2, num);
                                    ctlPhoneCell.Assign_Truncate(text2);
                                }
                                break;
                            }
                            num = text2.IndexOf("(Office)");
                            if (num != -1)
                            {
                                if (!((TextBoxBase)ctlPhoneWork).Modified)
                                {
                                    text2 = ExtCore.ExtCore_String.Truncate(context, text2, num);
                                    ctlPhoneWork.Assign_Truncate(text2);
                                }
                                break;
                            }
                            num = text2.IndexOf("(Home)");
                            if (num != -1)
                            {
                                if (!((TextBoxBase)ctlPhoneHome).Modified)
                                {
                                    text2 = ExtCore.ExtCore_String.Truncate(context, text2, num);
                                    ctlPhoneHome.Assign_Truncate(text2);
                                }
                            }
                            else if (!((TextBoxBase)ctlPhoneWork).Modified)
                            {
                                ctlPhoneWork.Assign_Truncate(text2);
                            }
                            break;
                        }
                    case "email":
                        {
                            char[] separator = new char[5] { ' ', ',', ':', '\t', ';' };
                            string[] array3 = text2.Trim().Split(separator);
                            ctlEmail.Assign_Truncate(array3[0]);
                            if (array3.Length > 1)
                            {
                                StringBuilder stringBuilder = new StringBuilder();
                                for (int j = 1; j < array3.Length; j++)
                                {
                                    if (stringBuilder.Length > 0)
                                    {
                                        stringBuilder.Append(";");
                                    }
                                    stringBuilder.Append(array3[j].Trim());
                                }
                                ctlAltEmail.Assign_Truncate(stringBuilder.ToString().Trim());
                            }
                            break;
                        }
                    case "address":
                        ctlStreet.Assign_Truncate(text2);
                        break;
                    case "city":
                        ctlCity.Assign_Truncate(text2);
                        break;
                    case "website":
                        ctlWebsite.Assign_Truncate(text2);
                        break;
                    case "state":
                        ctlState.Assign_Truncate(text2);
                        break;
                    // A four-character zip gets a leading zero, so "2134" becomes "02134". This
                    // value is set with Assign rather than Assign_Truncate.
                    case "zip code":
                        text2 = text2.Trim();
                        if (text2.Length == 4)
                        {
                            text2 = "0" + text2;
                        }
                        ctlZipCode.Assign(text2);
                        break;
                    case "country":
                        ctlNation.Assign_Truncate(text2);
                        break;
                    // An unrecognized header shows an error naming it, but the loop continues with
                    // the next column.
                    default:
                        ExtDesk_Util.DisplayError(ExtCore.ExtCore_Debug.GetSourceLoc() + " - code missing for support of keyword \"" + keyword + "\"");
                        break;
                    case "request":
                    case "timestamp":
                    case "lead price":
                    case "appointment":
                        break;
                    }
                }
            }
            finally
            {
                streamReader.Close();
                ctlWebsite.Extension.SkipEventProcessing = false;
            }
            // Reached only if no exception escapes the loop. It marks the form as a lead and
            // disables the checkbox so the flag cannot be cleared.
            ctlSoftwareAdviceLead.Checked = true;
            ((Control)ctlSoftwareAdviceLead).Enabled = false;
        }

        public void OnLeave_ParseEmailToWebsite(object sender, EventArgs eventargs)
        {
            if (((Control)ctlWebsite).Text.Trim() == "")
            {
                string[] array = ((Control)ctlEmail).Text.Split(new char[1] { '@' });
                if (array.Length == 2)
                {
                    string text = array[1];
                    text = text.Trim();
                    ExtCore.ExtCore_Console.WriteLine(context, "domain==" + text + "==");
                    if (!(text == "gmail.com") && !(text == "hotmail.com") && !(text == "yahoo.com"))
                    {
                        ((Control)ctlWebsite).Text = "http://www." + text;
                        ((TextBoxBase)ctlWebsite).Modified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the caption, builds both tabs and gives initial focus to the organization name.
        /// CreatePage_General must run before Control_Select is set, because it is what creates
        /// ctlOrganizationName.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Create New Organization / Participant Contact Records";
            TabControl = layout.CreateTabControl(460, 590);
            CreatePage_General();
            CreatePage_Note();
            base.Control_Select = ctlOrganizationName;
        }

        /// <summary>
        /// Only the standard File/Edit strip is prepared here.
        /// </summary>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            PrepareToolStrip_FileEdit();
        }

        /// <summary>
        /// Adds the import command to MenuButton_File and wires it to OnClick_ImportSoftwareAdvice.
        /// </summary>
        public override void PrepareToolStrip_After(ExtDesk_ToolStrip toolstrip)
        {
            MenuButton_File.Add("Import Software Advice Lead", OnClick_ImportSoftwareAdvice);
        }

        /// <summary>
        /// Left empty; the name check happens in ActionProcess instead.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }
}
