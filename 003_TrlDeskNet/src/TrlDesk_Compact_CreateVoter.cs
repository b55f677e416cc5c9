/*
 * Builds and runs a tabbed dialog that enters one new voter, either a person or an organization,
 * and saves it in a single audited transaction. PrepareControls creates the General, Contact,
 * Work, Attributes and Comment pages and binds most controls to the address, household, voter,
 * primary-contact and log table objects held in fields. It then calls
 * AdjustControlsForContributorType, which switches between person and organization fields and sets
 * IsIndividual and IsOrganization as a pair. ActionProcess checks the entry and moves control
 * values into those tables. It then inserts the address, household, voter, link, log, attribute
 * and primary-contact rows in a fixed order, and finally adds the new voter to ListVoter when one
 * is set. ProcessCmdKey_User is hooked in OnFormAttached and lets Tab and Ctrl+Tab move between
 * pages.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using static ExtCore.ExtCore_User;

namespace TrlDeskNet
{
   /// <summary>
   /// IsCreatingHouseholdMember and FullVoterFormOption are read while the pages are built, so they
   /// must be set before PrepareControls runs; changing them later does not rebuild the layout.
   /// </summary>
   public class TrlDesk_Compact_CreateVoter : TrlDesk_Panel_Process
   {
      #region Properties

      /// <summary>
      /// Top of the Title row, captured in CreatePage_General. Organizations move the name box up
      /// to this spot, because the Title row is hidden for them.
      /// </summary>
      public int YPos_Name;
      /// <summary>
      /// The first-name box's own top, used to move it back when a person type is chosen again.
      /// </summary>
      public int YPos_FirstName;

      public ExtDesk_CheckBox ctlBypassAddressConform;
      public ExtDesk_CheckBox ctlEmailFlag;
      /// <summary>
      /// Created only when FullVoterFormOption is true, so it stays null otherwise.
      /// </summary>
      public ExtDesk_CheckBox ctlFullVoterFormOption;
      ExtDesk_ComboBox ctlCity;
      ExtDesk_ComboBox ctlContributorType;
      ExtDesk_ComboBox ctlNation;
      public ExtDesk_ComboBox ctlPrimaryContactSuffix;
      public ExtDesk_ComboBox ctlPrimaryContactTitle;
      ExtDesk_ComboBox       ctlState;
      public ExtDesk_ComboBox ctlSuffix;
      public ExtDesk_ComboBox ctlTitle;
      /// <summary>
      /// GroupPanelHousehold and GroupPanelPrimaryContact are drawn at the same place on the
      /// Contact page; AdjustControlsForContributorType shows one and hides the other.
      /// </summary>
      public ExtDesk_GroupPanel GroupPanelHousehold;
      public ExtDesk_GroupPanel GroupPanelPhone;
      public ExtDesk_GroupPanel GroupPanelEmail;
      public ExtDesk_GroupPanel GroupPanelPrimaryContact;
      public ExtDesk_PhoneBox ctlPhoneCell;
      public ExtDesk_PhoneBox ctlPhoneHome;
      public ExtDesk_PhoneBox ctlPhoneWork;
      public ExtDesk_TabControl TabControl;
      public ExtDesk_TabPage TabPageAttribute;
      public ExtDesk_TabPage TabPageComment;
      public ExtDesk_TabPage TabPageContact;
      public ExtDesk_TabPage TabPageGeneral;
      public ExtDesk_TabPage TabPageWork;
      public ExtDesk_RichTextPanel ctlComment;
      public ExtDesk_TextBox ctlEmail;
      public ExtDesk_TextBox ctlEmployer;
      public ExtDesk_TextBox ctlJobTitle;
      public ExtDesk_TextBox ctlOccupation;
      public ExtDesk_TextBox ctlFecCode;
      public ExtDesk_TextBox ctlFirstName;
      public ExtDesk_TextBox ctlHouseholdName;
      public ExtDesk_TextBox ctlHouseholdEnvelopeName;
      public ExtDesk_TextBox ctlHouseholdSalutationName;
      public ExtDesk_TextBox ctlLastName;
      public ExtDesk_TextBox ctlMiddleName;
      public ExtDesk_TextBox ctlNickName;
      public ExtDesk_TextBox ctlPrimaryContactFirstName;
      public ExtDesk_TextBox ctlPrimaryContactLastName;
      public ExtDesk_TextBox ctlPrimaryContactMiddleName;
      public ExtDesk_TextBox ctlPrimaryContactNickName;
      ExtDesk_TextBox        ctlStreet;
      ExtDesk_TextBox        ctlStreet2;
      ExtDesk_TextBox        ctlStreet3;
      ExtDesk_TextBox        ctlZipCode;
      public ExtDesk_TreeGridUnit_Attribute_CreateNew ctlAttributes;

      /// <summary>
      /// Optional list that receives the new voter after a successful save. When it is null the
      /// save still happens, but no grid is updated.
      /// </summary>
      public TrlDesk_List_Voter ListVoter;
      public TrlCore_SqlTable_Address sqladdress;
      public TrlCore_SqlTable_Household sqlhousehold;
      public TrlCore_SqlTable_Log sqllog;
      public TrlCore_SqlTable_Voter sqlvoter;
      /// <summary>
      /// Second voter row, for an organization's primary contact. Its columns back the Primary
      /// Contact fields and, when a contact name is given, the phone and e-mail controls as well.
      /// </summary>
      public TrlCore_SqlTable_Voter sqlvoterprimarycontact;
      /// <summary>
      /// Both attribute references are taken from the database in CreatePage_Attributes, not in the
      /// constructor.
      /// </summary>
      public TrlCore_SqlTable_VoterAttribute sqlvoterattribute;
      public TrlCore_SqlTable_VoterAttributeProfile sqlvoterattributeprofile;

      /// <summary>
      /// Read in PrepareControls to decide whether the "Open full form on close" check box is
      /// created.
      /// </summary>
      public bool FullVoterFormOption  = false;
      /// <summary>
      /// When true, the household boxes are unbound, read-only copies of sqlhousehold, no household
      /// row is inserted or updated on save, and the contributor type is read-only.
      /// </summary>
      public bool IsCreatingHouseholdMember = false;
      /// <summary>
      /// IsOrganization and IsIndividual are set together by AdjustControlsForContributorType. They
      /// decide which fields ActionProcess clears and which rows it writes.
      /// </summary>
      public bool IsOrganization = false;
      public bool IsIndividual = true;
      /// <summary>
      /// Re-entrancy guard for the ZIP lookup in OnLeave_ZipCode.
      /// </summary>
      public bool Processing = false;

      #endregion

      #region Constructors

      public TrlDesk_Compact_CreateVoter(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
         // Each table object is created once here and bound to controls when the pages are built,
         // so ActionProcess reads the entered values from these same objects.
         sqladdress = new TrlCore_SqlTable_Address(context, true);
         sqlhousehold = new TrlCore_SqlTable_Household(context, true);
         sqllog = new TrlCore_SqlTable_Log(context, true);
         sqlvoter = new TrlCore_SqlTable_Voter(context, true);
         sqlvoterprimarycontact = new TrlCore_SqlTable_Voter(context, true);
         
         WindowId = (int)TrlCore_Enum_CompactWin.CreateVoter;
         WindowPreferenceVersion = 1;
         AutoAccept = true;
         VerifyIfUpdated = true;
      }

      #endregion

      #region ActionProcess

      /// <summary>
      /// Saves the entered voter and returns OK. It returns Abort when the name check fails or the
      /// transaction does not return SqlResult.OK. Control values reach the tables through
      /// BindUpdate, so every change to controls and bindings is made before that call.
      /// </summary>
      public override DialogResult ActionProcess(object sender, EventArgs evArgs)
      {
         string str;

         DateTime datetimeNow = DateTime.Now;
         bool     flgAddressFound = true;
         bool     s = false;

         // A name is required only when no e-mail is given. A record with an e-mail address but no
         // first or last name passes; one with neither aborts with a message that uses the
         // configured voter title.
         if (ctlEmail.Text == "")
         {
            if (ctlFirstName.Text == "" && ctlLastName.Text == "")
            {
               ExtDesk_Util.DisplayError("Please enter " + context.global.VoterTitle.ToLower() + " name.");

               return DialogResult.Abort;
            }
         }

         if (IsOrganization)
         {
            // For an organization with any primary-contact name field filled, the phone and e-mail
            // controls are rebound to the contact's columns before BindUpdate, so those values go
            // to the contact instead of the organization. With no contact name they stay on
            // sqlvoter.
            if (ctlPrimaryContactFirstName.Text != "" || ctlPrimaryContactMiddleName.Text != "" || ctlPrimaryContactLastName.Text != "")
            {
               ctlPhoneHome.Rebind(sqlvoterprimarycontact.PhoneHome);
               ctlPhoneCell.Rebind(sqlvoterprimarycontact.PhoneCell);
               ctlPhoneWork.Rebind(sqlvoterprimarycontact.PhoneBus);
               ctlEmail.Rebind(sqlvoterprimarycontact.EmailAddress);
               ctlEmailFlag.Rebind(sqlvoterprimarycontact.EmailListFlag);
            }
         }

         // Link row between the new voter and its address. The columns selected here are the ones
         // filled and inserted once the voter exists.
         TrlCore_SqlTable_VoterAddress sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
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

         // Assignment row reused for the manually-entered source attribute of the voter and, when
         // one is created, of the primary contact.
         TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.AttributeId);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.DateTimeSet);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.Note);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactAttributeAssignId);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactId);

         // Subscription is cleared when the e-mail box is empty. This undoes the check that
         // OnTextChanged_Email sets on any edit, including one that erases the text.
         if (ctlEmail.Text == "") ctlEmailFlag.Checked = false;

         // Organizations keep only the name in ctlFirstName. The person-only fields are emptied
         // and marked unmodified, so text typed before the type was switched does not carry into
         // the organization row.
         if (IsOrganization)
         {
            ctlLastName.AssignIfDifferent("");
            ctlLastName.Modified = false;
            ctlMiddleName.AssignIfDifferent("");
            ctlMiddleName.Modified = false;

            if (ctlTitle.Text != "") ctlTitle.SetIndex_Text("");
            if (ctlSuffix.Text != "") ctlSuffix.SetIndex_Text("");
            ctlNickName.AssignIfDifferent("");
            ctlNickName.Modified = false;
         }

         // Runs after the clearing and rebinding above, so those changes are in effect when
         // control values move into the bound tables.
         BindUpdate();

         // Every insert and update below shares one connection inside an audit transaction opened
         // and committed in this delegate. A result other than SqlResult.OK makes the dialog
         // abort.
         SqlResult x = ProcessTransaction(sqlvoter.sqldatabase, delegate (ExtCore_SqlConn sqlconn)
         {
            sqlvoter.BeginAuditTran(sqlconn, 0, 0, "Create New " + context.global.VoterTitle);

            // Address type 2 for organizations and 1 otherwise. The later checks for 1 choose the
            // home and registration flags over the work flags.
            if (IsOrganization) sqladdress.AddressTypeId.Data = 2;
            else                sqladdress.AddressTypeId.Data = 1;

            // An address counts as present only if city, state or a street line has non-blank
            // text. ZIP code and nation are not included, so a ZIP alone creates no address row.
            // Example: if every box is empty except spaces in Street2, the trimmed string is empty
            // and flgAddressFound becomes false.
            str = ctlCity.Text + ctlState.Text + ctlStreet.Text + ctlStreet2.Text + ctlStreet3.Text;
            str = str.Trim();
            if (str == "") flgAddressFound = false;

            if (flgAddressFound)
            {
               // Street and city are conformed unless the bypass check box bound to this column is
               // checked. The insert then either finds a matching address or adds one, and
               // AddressId is read from it below.
               if (!sqladdress.BypassAddressConform.Data)
               {
                  sqladdress.Conform_Street();
                  sqladdress.Conform_City();
               }

               sqladdress.SqlInsertIfNotFound(sqlconn);
            }

            // The voter's address ids are filled before the voter insert, so the new row points at
            // the address from the start. Example: a person gets the same id as default display,
            // mailing, main home and registration address, with display type 1. An organization
            // gets it as default display, mailing and main work address, with display type 3.
            if (flgAddressFound)
            {
               sqlvoter.AddressDefaultDisplayId.Data = sqladdress.AddressId.Data;
               sqlvoter.AddressMailingId.Data = sqladdress.AddressId.Data;

               if (sqladdress.AddressTypeId.Data == 1)
               {
                  sqlvoter.AddressMainHomeId.Data   = sqladdress.AddressId.Data;
                  sqlvoter.AddressRegistrationId.Data = sqladdress.AddressId.Data;
                  sqlvoter.DefaultDisplayAddressType.Data = 1;
               }
               else
               {
                  sqlvoter.AddressMainWorkId.Data = sqladdress.AddressId.Data;
                  sqlvoter.DefaultDisplayAddressType.Data = 3;
               }
            }

            // A household is created only for a person, outside household-member mode, with both
            // first and last name and a non-empty household name. Its id is stored on the voter
            // before the voter is inserted.
            if (IsIndividual)
            {
               if (IsCreatingHouseholdMember)
               {
               }
               else
               {
                  if (ctlLastName.Text != "" && ctlFirstName.Text != "")
                  {
                     if (ctlHouseholdName.Text != "")
                     {
                        sqlhousehold.SqlInsert(sqlconn);
                        sqlvoter.HouseholdId.Data = sqlhousehold.HouseholdId.Data;
                     }
                  }
               }
            }

            // E-mail is enabled whenever the bound address is non-empty, whatever the subscribe
            // flag says.
            if (sqlvoter.EmailAddress.Text != "") sqlvoter.EmailEnabled.Data = true;

            // The creator is the logged-on user's voter id. All rows in this save share the one
            // timestamp taken at the start of ActionProcess.
            sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
            sqlvoter.CreateDate.Data = datetimeNow;
            // The rows written after this insert take the new voter's id from sqlvoter.ContactId.
            sqlvoter.SqlInsert(sqlconn);

            // The link row needs the voter id, so it follows the voter insert. Its flags mirror
            // the address ids set on the voter above.
            if (flgAddressFound)
            {
               sqlvoteraddress.AddressId.Data = sqladdress.AddressId.Data;

               if (sqladdress.AddressTypeId.Data == 1)
               {
                  sqlvoteraddress.Flag_MainHome.Data = true;
                  sqlvoteraddress.Flag_Registration.Data = true;
               }
               else
                  sqlvoteraddress.Flag_MainWork.Data = true;

               sqlvoteraddress.Flag_DefaultDisplay.Data = true;
               sqlvoteraddress.Flag_Mailing.Data = true;
               sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
               sqlvoteraddress.SqlInsert(sqlconn);
            }

            if (IsIndividual)
            {
               if (IsCreatingHouseholdMember)
               {
               }
               else
               {
                  // Household and voter refer to each other, so the household's primary voter is
                  // written in a second step, once the voter id exists. The household table is
                  // re-initialized, only PrimaryVoterId is set, and the row is updated by the
                  // stored HouseholdId.
                  if (sqlvoter.HouseholdId.Data != 0)
                  {
                     sqlhousehold.SqlInitialize();
                     sqlhousehold.PrimaryVoterId.Data = sqlvoter.ContactId.Data;
                     sqlhousehold.SqlUpdate(sqlconn, (long)sqlvoter.HouseholdId.Data);
                  }
               }
            }

            // Text from the Comment page, bound to sqllog.Content, becomes a note owned by the new
            // voter. An empty comment writes no log row.
            if (sqllog.Content.Text != "")
            {
               sqllog.LogTypeId.Data = (int)ExtCore_Enum_LogType.Note;
               sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable;
               sqllog.DateTimeCreated.Data = datetimeNow;
               sqllog.OwnerType.Data = (int)TrlCore_TableClassIds.Voter;
               sqllog.OwnerId.Data = sqlvoter.ContactId.Data;
               sqllog.SqlInsert(sqlconn);
            }

            // Every new voter is tagged with the manually-entered source attribute. The attributes
            // chosen on the Attributes page are then inserted for the same voter and time.
            sqlvoterattributeassignment.AttributeId.Data = (int)TrlCore_Enum_Attr.Source_ManuallyEntered;
            sqlvoterattributeassignment.DateTimeSet.Data = datetimeNow;
            sqlvoterattributeassignment.ContactId.Data = sqlvoter.ContactId.Data;
            sqlvoterattributeassignment.SqlInsert(sqlconn);
            
            ctlAttributes.Insert(sqlconn, sqlvoter.ContactId.Data, datetimeNow);

            // The primary contact is written only for an organization with at least one contact
            // name field filled, the same test that decided the rebinding earlier.
            if (IsOrganization)
            {
               if (ctlPrimaryContactFirstName.Text != "" || ctlPrimaryContactMiddleName.Text != "" || ctlPrimaryContactLastName.Text != "")
               {
                  // The contact is always stored as an individual, whatever type the organization
                  // has.
                  sqlvoterprimarycontact.ContributorTypeId.Data = (int)TrlCore_Enum_ContributorType.Individual;
                  sqlvoterprimarycontact.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
                  sqlvoterprimarycontact.CreateDate.Data      = datetimeNow;
                  if (sqlvoterprimarycontact.EmailAddress.Text != "") sqlvoterprimarycontact.EmailEnabled.Data = true;
                  sqlvoterprimarycontact.SqlInsert(sqlconn);

                  // The assignment row is re-initialized before reuse, so nothing from the voter's
                  // assignment carries over, then it tags the contact with the same source
                  // attribute.
                  sqlvoterattributeassignment.SqlInitialize();
                  sqlvoterattributeassignment.AttributeId.Data = (int)TrlCore_Enum_Attr.Source_ManuallyEntered;
                  sqlvoterattributeassignment.DateTimeSet.Data = datetimeNow;
                  sqlvoterattributeassignment.ContactId.Data = sqlvoterprimarycontact.ContactId.Data;
                  sqlvoterattributeassignment.SqlInsert(sqlconn);

                  // The same relation type (Undefined, as the license contact dialog passes) is
                  // passed for both directions, so the organization and its contact are linked.
                  TrlCore_SqlTable_VoterRelation.CreateRelationship(context, sqlconn, datetimeNow, sqlvoter.ContactId.Data, sqlvoterprimarycontact.ContactId.Data,
                                                        (int)TrlCore_Enum_Relation.Undefined,
                                                        (int)TrlCore_Enum_Relation.Undefined);
               }
            }

            // The commit is the last step and is reached only after every insert and update above
            // has run.
            sqlvoter.CommitAuditTran(sqlconn);
            return SqlResult.OK;
         });

         if (x != SqlResult.OK) return DialogResult.Abort;

         // When a list is attached, the saved voter and its address are copied into the list's own
         // table objects. The row is marked included and added, and the grid is resized and
         // positioned on it.
         if (ListVoter != null)
         {
            s = false;
            ListVoter.sqlvoter.SqlInitialize();

            ListVoter.sqlvoter.CopySelectedIfDifferent(sqlvoter, false, ref s);
            // The list's display-address table may be null; then only the voter columns are
            // copied.
            if (ListVoter.sqlvoter.sqladdressDefaultDisplay != null)
               ListVoter.sqlvoter.sqladdressDefaultDisplay.CopySelectedIfDifferent(sqladdress, false, ref s);

            ListVoter.sqlvoter.Include.Data = true;
            ListVoter.sqlvoter.CreateDataRow();
            ListVoter.DataGridUnit.PrepareSummaryGrid_Size();
            ListVoter.DataGridUnit.PositionRowByCurrentSqlTableRow();
         }

         return DialogResult.OK;
      }

      #endregion

      #region AdjustControlsForContributorType

      /// <summary>
      /// Switches the Name group, the Contact groups and the Work page between person and
      /// organization layouts from the selected contributor type id, and sets IsIndividual and
      /// IsOrganization to match. It runs once at the end of PrepareControls and again on every
      /// type change.
      /// </summary>
      public void AdjustControlsForContributorType()
      {
         int x = ctlContributorType.GetId();

         // The default label shares the organization branch, so any id other than the four in the
         // second group gets the organization layout.
         switch (x)
         {
            case (int)TrlCore_Enum_ContributorType.Corporation:
            case (int)TrlCore_Enum_ContributorType.Government:
            case (int)TrlCore_Enum_ContributorType.UnitedEmployee:
            case (int)TrlCore_Enum_ContributorType.UnitedMerchant:
            case (int)TrlCore_Enum_ContributorType.Organization:
            default:
               ctlTitle.Enabled = false;
               // For organizations the single name box is relabeled and moved up into the hidden
               // Title row, and the FEC ID box shows in the row the name box left.
               ctlFirstName.SetLabel("Name:");
               ctlFirstName.SetPosition_Vertical(YPos_Name);
               ctlLastName.Enabled = false;
               ctlMiddleName.Enabled = false;
               ctlSuffix.Enabled = false;
               ctlNickName.Enabled = false;
               ctlTitle.SetVisible(false);
               ctlLastName.SetVisible(false);
               ctlMiddleName.SetVisible(false);
               ctlSuffix.SetVisible(false);
               ctlNickName.SetVisible(false);
               ctlFecCode.SetVisible(true);

               // IsPartOfTabPageCollection tracks whether the Work page is in the tab control, so
               // repeated type changes never remove it or add it twice.
               if (TabPageWork.IsPartOfTabPageCollection)
               {
                  TabControl.TabPages.Remove(TabPageWork);
                  TabPageWork.IsPartOfTabPageCollection = false;
               }

               GroupPanelPrimaryContact.Visible = true;
               GroupPanelHousehold.Visible = false;
               // Replaces the Contact page's first control set in CreatePage_Contact, so
               // page-crossing Tab keys land on the visible group's first field.
               TabPageContact.FirstControl = ctlPrimaryContactTitle;

               IsIndividual = false;
               IsOrganization = true;
               break;

            case (int)TrlCore_Enum_ContributorType.Individual:
            case (int)TrlCore_Enum_ContributorType.UnitedCorporation:
            case (int)TrlCore_Enum_ContributorType.UnitedCouple:
            case (int)TrlCore_Enum_ContributorType.UnitedLabor:
               ctlTitle.Enabled = true;
               ctlFirstName.SetLabel("First Name:");
               // Persons get the first-name box back in its own row with its own label, FEC ID
               // hidden and the person fields shown again.
               ctlFirstName.SetPosition_Vertical(YPos_FirstName);
               ctlLastName.Enabled = true;
               ctlMiddleName.Enabled = true;
               ctlSuffix.Enabled = true;
               ctlNickName.Enabled = true;
               ctlTitle.SetVisible(true);
               ctlLastName.SetVisible(true);
               ctlMiddleName.SetVisible(true);
               ctlSuffix.SetVisible(true);
               ctlNickName.SetVisible(true);
               ctlFecCode.SetVisible(false);

               if (!TabPageWork.IsPartOfTabPageCollection)
               {
                  TabControl.Add(TabPageWork);
                  TabPageWork.IsPartOfTabPageCollection = true;
               }

               GroupPanelPrimaryContact.Visible = false;
               GroupPanelHousehold.Visible = true;
               TabPageContact.FirstControl = ctlHouseholdName;

               IsIndividual = true;
               IsOrganization = false;
               break;
         }
      }

      #endregion

      #region CreatePage...

      /// <summary>
      /// Builds the Attributes page around a tree grid that lists voter attributes and lets the
      /// user choose assignments. The choices are written later by ctlAttributes.Insert in
      /// ActionProcess.
      /// </summary>
      public void CreatePage_Attributes()
      {
         TabPageAttribute = TabControl.CreateTabPage("Attributes");

         ctlAttributes = new ExtDesk_TreeGridUnit_Attribute_CreateNew(context);
         TabPageAttribute.PlaceControl(ctlAttributes);

         sqlvoterattribute = sqlvoter.sqldatabase.sqlvoterattribute.GetReference();
         // Both the primary database's attribute table and the reference taken from sqlvoter's
         // database must have a data view loaded; otherwise building the page throws.
         if (context.global.sqldatabasePrimary.sqlvoterattribute.dataview == null) throw new ExtCore_Exception(null);
         if (sqlvoterattribute.dataview == null) throw new ExtCore_Exception(null);

         sqlvoterattributeprofile = sqlvoter.sqldatabase.sqlvoterattributeprofile.GetReference();

         // A page-local assignment table tells the grid which columns an assignment has. Its Note
         // column's maximum length caps the value column.
         TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.AttributeId);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactAttributeAssignId);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactId);
         sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.DateTimeSet);


         ctlAttributes.SpecifyAttributeTable(sqlvoterattribute);
         ctlAttributes.SpecifyAttributeAssignmentTable(sqlvoterattributeassignment);
         ctlAttributes.SpecifyAttributeProfileTable(sqlvoterattributeprofile);
         ctlAttributes.ColumnWidth_Tree = 380;
         ctlAttributes.ColumnWidth_Value = 190;
         ctlAttributes.ValueColumnMaxLength = sqlvoterattributeassignment.Note.MaxLength;
         ctlAttributes.Heading_Tree = "Attribute";
         ctlAttributes.Heading_Include = "Yes";
         ctlAttributes.OwnerTitle = context.global.VoterTitle;
         // Editing attributes follows the customization permission, while assigning them follows
         // the voter update permission.
         ctlAttributes.AllowAttributeUpdates = context.global.AllowCustomization_Attributes;
         ctlAttributes.AllowAttributeAssignment = context.global.AllowUpdate_Voter;
         ctlAttributes.Prepare();
         ctlAttributes.PrepareAfter();

         // Caps how far the grid grows when the resizable dialog is enlarged, while anchoring on
         // all sides lets it follow the page.
         ctlAttributes.MaximumSize = new System.Drawing.Size(1200, 1000);

         ctlAttributes.AnchorAllSides();

         // Specify tab stop info
         TabPageAttribute.FirstControl = ctlAttributes.treegridview;
         // The grid is both the first and the last control, so Tab from it leaves the page through
         // ProcessCmdKey_User.
         TabPageAttribute.LastControl = ctlAttributes.treegridview;
      }

      /// <summary>
      /// Builds the Comment page with one rich-text panel bound to sqllog.Content, which
      /// ActionProcess saves as a note when it is not empty.
      /// </summary>
      public void CreatePage_Comment()
      {
         TabPageComment = TabControl.CreateTabPage("Comment");

         ExtDesk_Layout layout = TabPageComment.OpenLayout();

         layout.y = layout.y + 5;

         layout.OpenSection();
         layout.OpenColumn();

         ExtDesk_GroupPanel gbox;

         gbox = layout.OpenGroupPanel("Comment", ExtDesk_Icon.notepad24, 510, 420);
         layout.y = layout.y + 5;
         ctlComment = layout.CreateRichTextPanel(420, 360, sqllog.Content);
         layout.CloseGroupPanel();
         gbox.HeaderOnly = true;

         layout.CloseColumn();
         layout.CloseSection();
         TabPageComment.CloseLayout();


         // Anchor controls
         ctlComment.AnchorAllSides();
         gbox.AnchorAllSides();

         // Specify tab stop info
         TabPageComment.FirstControl = ctlComment.richtextbox;
         TabPageComment.LastControl = ctlComment.richtextbox;
      }

      /// <summary>
      /// Builds the Contact page: the primary-contact and household groups drawn at one spot, then
      /// the phone and e-mail groups below them.
      /// </summary>
      public void CreatePage_Contact()
      {
         TabPageContact = TabControl.CreateTabPage("Contact");

         ExtDesk_Layout layout = TabPageContact.OpenLayout();

         layout.y = layout.y + 5;

         layout.OpenSection();
         layout.OpenColumn();

         layout.y = layout.y + 10;

         // The primary-contact fields are bound to sqlvoterprimarycontact, not sqlvoter, so they
         // fill the second voter row an organization can create.
         GroupPanelPrimaryContact = layout.OpenGroupPanel("Primary Contact", ExtDesk_Icon.user24b, 430, 160);
         layout.y = layout.y + 5;

         ctlPrimaryContactTitle = layout.CreateComboBox("Title", 100, sqlvoterprimarycontact.Title);
         ctlPrimaryContactTitle.PrepareAutoFill(null);
         PrepareControls_VoterTitlePrefix(ctlPrimaryContactTitle);

         ctlPrimaryContactFirstName = layout.CreateTextBox("First Name", 240, sqlvoterprimarycontact.FirstName);
         ctlPrimaryContactFirstName.PrepareFirstCharUpper();

         ctlPrimaryContactMiddleName = layout.CreateTextBox("Middle Name", 240, sqlvoterprimarycontact.MiddleName);
         ctlPrimaryContactMiddleName.PrepareFirstCharUpper();

         ctlPrimaryContactLastName = layout.CreateTextBox("Last Name", 240, sqlvoterprimarycontact.LastName);
         ctlPrimaryContactLastName.PrepareFirstCharUpper();

         ctlPrimaryContactSuffix = layout.CreateComboBox("Suffix", 100, sqlvoterprimarycontact.Suffix);
         ctlPrimaryContactSuffix.PrepareAutoFill(null);
         PrepareControls_VoterTitleSuffix(ctlPrimaryContactSuffix);

         ctlPrimaryContactNickName = layout.CreateTextBox("Nickname", 240, sqlvoterprimarycontact.NickName);
         ctlPrimaryContactNickName.PrepareFirstCharUpper();

         layout.CloseGroupPanel();
         GroupPanelPrimaryContact.HeaderOnly = true;

         // yTop keeps the position below the primary-contact group. layout.y goes back to that
         // group's top, so the household group is drawn at the same spot, and is restored
         // afterwards so the phone group starts below both.
         int yTop = layout.y;
         layout.y = GroupPanelPrimaryContact.Top;

         GroupPanelHousehold = layout.OpenGroupPanel("Household", ExtDesk_Icon.home_purple24, 430, 160);
         layout.y = layout.y + 5;

         // In household-member mode the household boxes are unbound and only show sqlhousehold's
         // current values, so nothing typed there reaches the table; they are also made read-only
         // further down.
         if (IsCreatingHouseholdMember)
         {
            ctlHouseholdName = layout.CreateTextBox("Name", 240, 255);
            ctlHouseholdName.Text = sqlhousehold.HouseholdName.Text;
            ctlHouseholdSalutationName = layout.CreateTextBox("Salutation Name", 240, 255);
            ctlHouseholdSalutationName.Text = sqlhousehold.SalutationName.Text;
            ctlHouseholdEnvelopeName = layout.CreateTextBox("Envelope Name", 240, 255);
            ctlHouseholdEnvelopeName.Text = sqlhousehold.EnvelopeName.Text;
         }
         else
         {
            ctlHouseholdName = layout.CreateTextBox("Name", 240, sqlhousehold.HouseholdName);
            ctlHouseholdSalutationName = layout.CreateTextBox("Salutation Name", 240, sqlhousehold.SalutationName);
            ctlHouseholdEnvelopeName = layout.CreateTextBox("Envelope Name", 240, sqlhousehold.EnvelopeName);
         }

         layout.CloseGroupPanel();
         GroupPanelHousehold.HeaderOnly = true;

         layout.y = yTop;
         GroupPanelPhone = layout.OpenGroupPanel("Phone", ExtDesk_Icon.telephone_24, 430, 95);
         layout.y = layout.y + 5;
         // OnSelectedIndexChanged_Nation calls SetInitial again after restyling, for boxes that
         // still show their initial text.
         ctlPhoneHome = layout.CreatePhoneBox("Home Phone", 110, sqlvoter.PhoneHome);
         ctlPhoneHome.SetInitial();

         ctlPhoneCell = layout.CreatePhoneBox_SmartLabel(context.globalLabel.General_Cell, 110, sqlvoter.PhoneCell, true);
         ctlPhoneCell.SetInitial();

         ctlPhoneWork = layout.CreatePhoneBox("Work Phone", 110, sqlvoter.PhoneBus);
         ctlPhoneWork.SetInitial();

         layout.CloseGroupPanel();
         GroupPanelPhone.HeaderOnly = true;

         GroupPanelEmail = layout.OpenGroupPanel("E-Mail", ExtDesk_Icon.mail_find24, 430, 80);
         layout.y = layout.y + 5;

         ctlEmail = layout.CreateTextBox("E-Mail Address", 240, sqlvoter.EmailAddress);

         ctlEmailFlag = layout.CreateCheckBox("Subscribe", 100, sqlvoter.EmailListFlag);

         layout.CloseGroupPanel();
         GroupPanelEmail.HeaderOnly = true;

         layout.CloseColumn();
         layout.CloseSection();

         // Complete layout
         if (IsCreatingHouseholdMember)
         {
            ctlHouseholdName.ReadOnly = true;
            ctlHouseholdSalutationName.ReadOnly = true;
            ctlHouseholdEnvelopeName.ReadOnly = true;
         }

         // Any text change in the e-mail box checks Subscribe; ActionProcess clears it again if
         // the box ends up empty.
         ctlEmail.RegisterTextChanged(OnTextChanged_Email);

         TabPageContact.CloseLayout();

         // Specify tab stop info
         TabPageContact.FirstControl = ctlPhoneHome;
         // The first control set just above is replaced by AdjustControlsForContributorType once
         // it runs.
         TabPageContact.LastControl = ctlEmailFlag;
      }

      /// <summary>
      /// Builds the General page: contributor type and name fields, then address fields bound to
      /// sqladdress. It also wires the type, last-name, ZIP and nation events.
      /// </summary>
      public void CreatePage_General()
      {
         int yContributorType;

         ExtDesk_Layout layout;
         ExtDesk_GroupPanel groupbox;
         TrlCore_SqlTable_Nation sqlnation_base = context.global.GetNations();

         TabPageGeneral = TabControl.CreateTabPage("General");

         layout = TabPageGeneral.OpenLayout();

         layout.y = layout.y + 5;

         layout.OpenSection();
         layout.OpenColumn();

         layout.y = layout.y + 10;

         groupbox = layout.OpenGroupPanel("Name", ExtDesk_Icon.contact24a, 430, 185);
         layout.y = layout.y + 5;

         ctlContributorType = layout.CreateComboBox(context.global.VoterTitle + " Type", 240, 240, sqlvoter.ContributorTypeId);
         TrlDesk_ComboBox.LoadContributorTypes(context, ctlContributorType);
         // Starts on contributor type id 1. AdjustControlsForContributorType, called after all
         // pages exist, applies the matching layout.
         ctlContributorType.SetIndex_Id(1);
         ctlContributorType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_ContributorType);
         ctlContributorType.AutoSizeDropDownWidth();

         ctlTitle = layout.CreateComboBox("Title", 100, sqlvoter.Title);
         ctlTitle.PrepareAutoFill(null);
         PrepareControls_VoterTitlePrefix(ctlTitle);

         // The Title row's top becomes the organization position for the name box.
         YPos_Name = ctlTitle.Top;

         ctlFirstName = layout.CreateTextBox("First/Org Name", 240, sqlvoter.FirstName);
         ctlFirstName.PrepareFirstCharUpper();

         YPos_FirstName = ctlFirstName.Top;

         // FEC ID is placed over the first-name row and layout.y is put back, so it takes no row
         // of its own. It shows only for organizations, once the name box has moved up.
         yContributorType = layout.y;
         ctlFecCode = layout.CreateTextBox("FEC ID", 120, sqlvoter.EntityFilerId);
         ctlFecCode.CharacterCasing = CharacterCasing.Upper;
         ctlFecCode.Visible = false;
         ctlFecCode.Top = ctlFirstName.Top;
         ctlFecCode.ctlLabel.Top = ctlFirstName.ctlLabel.Top;
         layout.y = yContributorType;

         ctlMiddleName = layout.CreateTextBox("Middle Name", 240, sqlvoter.MiddleName);
         ctlMiddleName.PrepareFirstCharUpper();

         ctlLastName = layout.CreateTextBox("Last Name", 240, sqlvoter.LastName);
         ctlLastName.PrepareFirstCharUpper();

         ctlSuffix = layout.CreateComboBox("Suffix", 100, sqlvoter.Suffix);
         ctlSuffix.PrepareAutoFill(null);
         PrepareControls_VoterTitleSuffix(ctlSuffix);

         ctlNickName = layout.CreateTextBox("Nickname", 240, sqlvoter.NickName);
         ctlNickName.PrepareFirstCharUpper();

         layout.CloseGroupPanel();
         groupbox.HeaderOnly = true;

         groupbox = layout.OpenGroupPanel("Address", ExtDesk_Icon.address_book24, 430, 165);
         layout.y = layout.y + 5;

         ctlStreet = layout.CreateTextBox("Street", 240, sqladdress.Street);
         ctlStreet.PrepareFirstCharUpper();

         ctlStreet2 = layout.CreateTextBox("", 240, sqladdress.Street2);
         ctlStreet2.PrepareFirstCharUpper();

         ctlStreet3 = layout.CreateTextBox("", 240, sqladdress.Street3);
         ctlStreet3.PrepareFirstCharUpper();

         ctlCity = layout.CreateComboBox("City/State/Zip", 110, sqladdress.City, false);

         ctlState = layout.CreateComboBox(null, 60, sqladdress.State, false);

         ctlZipCode = layout.CreateTextBox(null, 68, sqladdress.ZipCode);

         ctlNation = layout.CreateComboBox("Nation", 240, sqladdress.NationCode, true);
         ctlNation.CodePresent = true;
         ctlNation.LoadSqlTable_Code(sqlnation_base, sqlnation_base.NationName, sqlnation_base.NationCode);
         ctlNation.AutoSizeDropDownWidth();

         // Bound to sqladdress.BypassAddressConform, which ActionProcess checks before conforming
         // street and city.
         ctlBypassAddressConform = layout.CreateCheckBox("Bypass address conform", 200, sqladdress.BypassAddressConform);

         layout.CloseGroupPanel();
         groupbox.HeaderOnly = true;

         layout.CloseColumn();
         layout.CloseSection();

         TabPageGeneral.CloseLayout();

         // Prepare drop down list boxes
         ctlCity.PrepareAutoFill(((TrlCore_SqlTable)sqladdress).sqldatabase.Cities);
         // The drop-downs are filled after CloseLayout: city autofill from the database's city
         // list, and the states and default nation from the logged-on committee's nation code.
         ctlState.PrepareForStateSelection(context.global.sqlcommitteeLogon.NationCode.Text);
         ctlNation.SetIndex_Code(context.global.sqlcommitteeLogon.NationCode.Text, false);

         // Complete layout
         if (IsCreatingHouseholdMember) ctlContributorType.ReadOnly = true;

         // Leaving the last name proposes household names; leaving the ZIP code looks up city and
         // state.
         ctlLastName.RegisterLeave(OnLeave_LastName);
         ctlZipCode.RegisterLeave(OnLeave_ZipCode);

         TabPageGeneral.FirstControl = ctlContributorType;
         TabPageGeneral.LastControl = ctlBypassAddressConform;

         // Registered after the default nation is set above.
         ctlNation.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Nation);
      }

      /// <summary>
      /// Builds the Work page with employer, occupation and job title bound to sqlvoter.
      /// AdjustControlsForContributorType removes this page for organizations.
      /// </summary>
      public void CreatePage_Work()
      {
         TabPageWork = TabControl.CreateTabPage("Work");

         ExtDesk_Layout layout = TabPageWork.OpenLayout();

         layout.y = layout.y + 5;

         layout.OpenSection();
         layout.OpenColumn();

         layout.y = layout.y + 10;

         ExtDesk_GroupPanel gbox;

         gbox = layout.OpenGroupPanel("Work", ExtDesk_Icon.point_of_sale24, 430, 185);
         layout.y = layout.y + 5;
         ctlEmployer = layout.CreateTextBox("Employer", 240, sqlvoter.Employer);
         ctlEmployer.PrepareFirstCharUpper();

         ctlOccupation = layout.CreateTextBox("Occupation", 240, sqlvoter.Occupation);
         ctlOccupation.PrepareFirstCharUpper();

         ctlJobTitle = layout.CreateTextBox("Job Title", 240, sqlvoter.JobTitle);
         ctlJobTitle.PrepareFirstCharUpper();

         layout.CloseGroupPanel();
         gbox.HeaderOnly = true;

         layout.CloseColumn();
         layout.CloseSection();
         TabPageWork.CloseLayout();

         // Specify tab stop info
         TabPageWork.FirstControl = ctlEmployer;
         TabPageWork.LastControl = ctlJobTitle;
      }

      #endregion

      #region OnCheckedChanged_OpenFullForm

      /// <summary>
      /// Stores the check box state in the user's registry settings, under the key PrepareControls
      /// reads with a default of true.
      /// </summary>
      public void OnCheckedChanged_OpenFullForm
         (
         object sender,
         EventArgs evArgs
         )
      {
         ExtCore_User.SetRegistryBool(context, (int)TrlCore_Enum_Key.CreateVoterForm_Option1, ctlFullVoterFormOption.Checked);
      }

      #endregion

      #region OnFormAttached

      /// <summary>
      /// Hooks ProcessCmdKey_User into the hosting form's command-key event, so page-crossing Tab
      /// keys reach it.
      /// </summary>
      protected override void OnFormAttached(object sender, EventArgs evArgs)
      {
         base.formContainer.EventHandler_ProcessCmdKey += ProcessCmdKey_User;
      }

      #endregion

      #region OnLeave...

      /// <summary>
      /// Fills the three household names from the person's name. It acts only for a person outside
      /// household-member mode, when all three household boxes are empty and both first and last
      /// name are present. Example: First Ann, Middle B, Last Lee gives household name "Lee, Ann
      /// B", salutation "Ann" and envelope "Ann Lee". Any text already in a household box stops the
      /// fill.
      /// </summary>
      void OnLeave_LastName(object? sender, EventArgs eventargs)
      {
         if (IsIndividual)
         {
            if (IsCreatingHouseholdMember)
            {
            }
            else
            {
               if (ctlHouseholdName.Text == "" && ctlHouseholdSalutationName.Text == "" && ctlHouseholdEnvelopeName.Text == "")
               {
                  if (ctlLastName.Text != "" && ctlFirstName.Text != "")
                  {
                     string str = ctlLastName.Text + ", " + ctlFirstName.Text;
                     if (ctlMiddleName.Text != "") str += " " + ctlMiddleName.Text;
                     ctlHouseholdName.Assign(str);
                     str = ctlFirstName.Text;
                     ctlHouseholdSalutationName.Assign(str);
                     str = ctlFirstName.Text + " " + ctlLastName.Text;
                     ctlHouseholdEnvelopeName.Assign(str);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Looks up city and state from the ZIP code into the nation, city and state boxes; a new
      /// combo box is passed for the country argument. Processing blocks a nested call while the
      /// lookup runs and is reset in finally, even if the lookup throws.
      /// </summary>
      void OnLeave_ZipCode(object sender, EventArgs eventargs)
      {
         if (Processing) return;

         Processing = true;

         try
         {
            ExtDesk_ComboBox Country = new ExtDesk_ComboBox(context);

            TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context, null, ctlNation, ctlCity, ctlState, ctlZipCode, Country);
         }
         finally
         {
            Processing = false;
         }
      }

      #endregion

      #region OnSelectedIndexChanged...

      /// <summary>
      /// Applies the layout again on every contributor type change.
      /// </summary>
      public void OnSelectedIndexChanged_ContributorType
         (
         object sender,
         EventArgs evArgs
         )
      {
         AdjustControlsForContributorType();
      }

      /// <summary>
      /// Restyles the three phone boxes for the newly selected nation. Each box's initial text is
      /// read before restyling. A box whose text still equals it was not typed in, so it gets the
      /// new nation's initial text; a number the user typed is left as entered.
      /// </summary>
      public void OnSelectedIndexChanged_Nation
         (
         object sender,
         EventArgs evArgs
         )
      {
         string NationCode;
         string strPhoneHome, strPhoneCell, strPhoneWork;

         strPhoneHome = ctlPhoneHome.GetInitialText();
         strPhoneCell = ctlPhoneCell.GetInitialText();
         strPhoneWork = ctlPhoneWork.GetInitialText();

         NationCode = ctlNation.GetCode();
         ctlPhoneHome.SetStyleForNation(NationCode);
         ctlPhoneCell.SetStyleForNation(NationCode);
         ctlPhoneWork.SetStyleForNation(NationCode);

         if (ctlPhoneHome.Text == strPhoneHome) ctlPhoneHome.SetInitial();
         if (ctlPhoneCell.Text == strPhoneCell) ctlPhoneCell.SetInitial();
         if (ctlPhoneWork.Text == strPhoneWork) ctlPhoneWork.SetInitial();
      }

      #endregion

      #region OnTextChanged...

      /// <summary>
      /// Checks Subscribe on any edit, including one that empties the box.
      /// </summary>
      public void OnTextChanged_Email
         (
         object sender,
         EventArgs evArgs
         )
      {
         ctlEmailFlag.Checked = true;
      }

      #endregion

      #region PrepareControls...

      /// <summary>
      /// Builds the whole dialog: a resizable tab control, the optional full-form check box, then
      /// the pages in the order General, Contact, Work, Attributes, Comment.
      /// AdjustControlsForContributorType must run after all pages exist, because it touches
      /// controls on General and Contact and adds or removes the Work page.
      /// </summary>
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         SupportsResizing = true;
         Text = "Create New " + context.global.VoterTitle;

         layout.OpenSection();
         TabControl = layout.CreateTabControl(540, 420);
         layout.CloseSection();
         TabControl.AnchorAllSides();

         if (FullVoterFormOption)
         {
            layout.OpenSection();
            ctlFullVoterFormOption = layout.CreateCheckBox("Open full form on close", 300);
            // Reads the saved choice from the user's registry cache, defaulting to checked.
            ctlFullVoterFormOption.Checked = ExtCore_User.GetRegistryFromCacheNewBool(context, (int)TrlCore_Enum_Key.CreateVoterForm_Option1, true);
            ctlFullVoterFormOption.RegisterCheckedChanged(OnCheckedChanged_OpenFullForm);
            layout.CloseSection();
         }

         CreatePage_General();

         CreatePage_Contact();

         CreatePage_Work();

         CreatePage_Attributes();

         CreatePage_Comment();

         AdjustControlsForContributorType();

         Control_Select = ctlContributorType;
      }

      /// <summary>
      /// Adds every salutation whose enum type is 0 to the combo box; the suffix method below takes
      /// type 1 instead. GetData moves the shared global title-type table through each row, so the
      /// table is left on its last row.
      /// </summary>
      public void PrepareControls_VoterTitlePrefix(ExtDesk_ComboBox combobox)
      {
         int x;

         for (x = 0; x < context.global.sqldatabasePrimary.sqlvotertitletype.dtable.Rows.Count; x++)
         {
            context.global.sqldatabasePrimary.sqlvotertitletype.GetData(x);
            if (context.global.sqldatabasePrimary.sqlvotertitletype.SalutationEnumType.Data == 0) combobox.Add(context.global.sqldatabasePrimary.sqlvotertitletype.Salutation.Text);
         }
      }

      public void PrepareControls_VoterTitleSuffix(ExtDesk_ComboBox combobox)
      {
         int x;

         for (x = 0; x < context.global.sqldatabasePrimary.sqlvotertitletype.dtable.Rows.Count; x++)
         {
            context.global.sqldatabasePrimary.sqlvotertitletype.GetData(x);
            if (context.global.sqldatabasePrimary.sqlvotertitletype.SalutationEnumType.Data == 1) combobox.Add(context.global.sqldatabasePrimary.sqlvotertitletype.Salutation.Text);
         }
      }

      #endregion

      #region ProcessCmdKey_User

      /// <summary>
      /// Returns true when it handled the key, and Alt combinations pass through. Ctrl+Tab and
      /// Ctrl+Shift+Tab cycle the selected page with wrap-around and focus its first control; with
      /// five pages, index 4 goes to 0 and index 0 goes back to 4. Plain Tab and Shift+Tab cross
      /// pages only when focus is on a page's last or first control; otherwise they return false
      /// and normal focus order applies.
      /// </summary>
      protected bool ProcessCmdKey_User(ref Message Msg, Keys keyData)
      {
         KeyEventArgs evArgs = new KeyEventArgs(keyData);

         if (evArgs.Alt)
         {
            return false;
         }
         else if (evArgs.Control)
         {
            switch (evArgs.KeyCode)
            {
               case Keys.Tab:
                  try
                  {
                     if (evArgs.Shift)
                     {
                        if (TabControl.SelectedIndex == 0)
                           TabControl.SelectedIndex = (TabControl.TabPages.Count - 1);
                        else
                           TabControl.SelectedIndex = (TabControl.SelectedIndex - 1);

                        ExtDesk_TabPage tabpage = (ExtDesk_TabPage)TabControl.SelectedTab;
                        tabpage.FirstControl.Focus();
                        return true;
                     }
                     else
                     {
                        if (TabControl.SelectedIndex == (TabControl.TabPages.Count - 1))
                           TabControl.SelectedIndex = 0;
                        else
                           TabControl.SelectedIndex = (TabControl.SelectedIndex + 1);

                        ExtDesk_TabPage tabpage = (ExtDesk_TabPage)TabControl.SelectedTab;
                        tabpage.FirstControl.Focus();
                        return true;
                     }
                  }
                  catch (Exception ex)
                  {
                     // An exception on Ctrl+Tab is reported through the form, and the key is not
                     // consumed.
                     formContainer.ProcessException(ex);
                  }
                  return false;
            }
         }
         else
         {
            switch (evArgs.KeyCode)
            {
               case Keys.Tab:
                  try
                  {
                     ExtDesk_TabPage tabpage;

                     if (evArgs.Shift)
                     {
                        for (int x = 0; x < TabControl.TabPages.Count; x++)
                        {
                           tabpage = (ExtDesk_TabPage)TabControl.TabPages[x];
                           if (tabpage.FirstControl.Focused)
                           {
                              ExtDesk_TabPage prevtabpage;
                              if (x == 0)
                                 prevtabpage = (ExtDesk_TabPage)TabControl.TabPages[(TabControl.TabPages.Count - 1)];
                              else
                                 prevtabpage = (ExtDesk_TabPage)TabControl.TabPages[(x - 1)];

                              // If the previous page has no last control, the key is left to
                              // normal handling.
                              if (prevtabpage.LastControl == null) return false;
                              TabControl.SelectedTab = prevtabpage;
                              prevtabpage.LastControl.Focus();
                              return true;
                           }
                        }
                        return false;
                     }
                     else
                     {
                        for (int x = 0; x < TabControl.TabPages.Count; x++)
                        {
                           tabpage = (ExtDesk_TabPage)TabControl.TabPages[x];
                           if (tabpage.LastControl.Focused)
                           {
                              ExtDesk_TabPage nexttabpage;
                              if (x == (TabControl.TabPages.Count - 1))
                                 nexttabpage = (ExtDesk_TabPage)TabControl.TabPages[0];
                              else
                                 nexttabpage = (ExtDesk_TabPage)TabControl.TabPages[(x + 1)];

                              if (nexttabpage.FirstControl == null) return false;
                              TabControl.SelectedTab = nexttabpage;
                              nexttabpage.FirstControl.Focus();
                              return true;
                           }
                        }
                        return false;
                     }
                  }
                  catch (Exception ex)
                  {
                     // Here an exception is reported and the key is consumed, unlike on the
                     // Ctrl+Tab path.
                     formContainer.ProcessException(ex);
                  }
                  return true;
            }
         }

         return false;
      }

      #endregion

      #region VerifyParameters

      /// <summary>
      /// Performs no parameter checks.
      /// </summary>
      public override void VerifyParameters()
      {}

      #endregion
   }
}
