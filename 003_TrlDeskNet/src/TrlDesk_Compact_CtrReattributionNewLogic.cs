/*
 * Builds a dialog that moves some or all of an existing contribution to a different contributor by
 * writing two offsetting contribution rows. Before the dialog runs, the caller sets
 * sqlcontribution to the original record and, optionally, one of the two forms that should show
 * the new rows. PrepareControls sets up both voter queries and lays out the controls. The user
 * searches by name through OnClickFindContributor and LoadListBox, picks a match, and enters an
 * amount and a date. OnClickUpdate checks that input and calls ActionApply, which inserts a
 * negative row for the original contributor and a positive row for the chosen one inside one audit
 * transaction.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
   /// <summary> Compact Contribution Reattribution New Logic Panel -
   /// </summary>
   public class TrlDesk_Compact_CtrReattributionNewLogic : TrlDesk_Panel_Form
   {

      // Panel components ...

      private ExtDesk_DateTimePicker ctlDate;
      private ExtDesk_DecimalBox ctlAmount;

      private ExtDesk_GroupBox ctlreattributionData;
      private ExtDesk_GroupBox ctlreattributionDescription;
      private ExtDesk_Label ctlreattrLabel;

      private ExtDesk_ListBox ctlListBox;
      private ExtDesk_TextBox ctlFirstName;
      private ExtDesk_TextBox ctlLastName;


      /// <summary>
      /// Identity of the negative row inserted first by ActionApply; it is written into the
      /// positive row's ReattributionContribId so the receiving row refers back to its negative
      /// counterpart.
      /// </summary>
      private int ReattributionContribId;
      private ExtDesk_Button ctlReattUpdate { get; set; }
      private TrlDesk_Card_Voter FormCardVoter { get; set; }
      /// <summary>
      /// When set, each new row is added to this card's contribution grid; it takes precedence over
      /// FormListContribution, and if both are null the rows are only written to the database.
      /// </summary>
      public TrlDesk_Card_Voter FormCardVoterContributionSource;
      public TrlDesk_List_Contribution FormListContribution;
      /// <summary>
      /// Original contribution being reattributed; the caller must load it before ActionApply,
      /// which copies its committee, deposit, check, payment and election data into both new rows.
      /// </summary>
      public TrlCore_SqlTable_Contribution sqlcontribution;
      /// <summary>
      /// One buffer serves both inserts; ActionApply calls SqlInitialize before filling each row.
      /// </summary>
      private TrlCore_SqlTable_Contribution sqlcontributionnew;
      /// <summary>
      /// Search query behind the list box; PrepareControls sets its columns and LoadListBox sets
      /// its filter.
      /// </summary>
      private TrlCore_SqlTable_Voter sqlvoter;
      /// <summary>
      /// Lookup for one voter by id; GetVoterName leaves the voter it last read in here, and
      /// ActionApply passes that record to FormListContribution.
      /// </summary>
      private TrlCore_SqlTable_Voter sqlvoterinfo;

      public TrlDesk_Compact_CtrReattributionNewLogic(TrlCore_Context context, Control controlOwner)
         : base(context, controlOwner)
      {
         sqlcontributionnew = new TrlCore_SqlTable_Contribution(context, true);
         sqlvoter = new TrlCore_SqlTable_Voter(context);
         sqlvoterinfo = new TrlCore_SqlTable_Voter(context);

      this.WindowId = 51611;
      this.WindowPreferenceVersion = 1;

      }
      
      
      /// <summary>
      /// Needs sqlcontribution loaded and a list box selection. For an entered amount of 50.00, the
      /// original contributor gets a row of -50.00 and the chosen contributor a row of 50.00, both
      /// on the same deposit, so together they net to zero.
      /// </summary>
      public void ActionApply()
      {
         
         
   
         
         
         ExtCore_SqlConn sqlconn = null;
         // BeginAuditTran assigns sqlconn; every later read and insert in this method passes it,
         // so all of them belong to the same audited transaction that is committed at the end.
         sqlcontributionnew.BeginAuditTran(ref sqlconn, 0, 0, "Re-attribute Contribution");

         //first record is data for negative amount
         sqlcontributionnew.SqlInitialize();

         sqlcontributionnew.ContactId.Data = sqlcontribution.ContactId.Data;
         sqlcontributionnew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
         sqlcontributionnew.ReattributionDate.Data = ctlDate.Value;
         sqlcontributionnew.ContributionDate.Data = ctlDate.Value;
         // The entered amount is subtracted from zero, so an entry of 50.00 stores -50.00 in both
         // Amount and AmountAfterRefunds.
         sqlcontributionnew.Amount.Data = 0 - ctlAmount.Data;
         sqlcontributionnew.AmountAfterRefunds.Data = 0 - ctlAmount.Data;
         sqlcontributionnew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
         sqlcontributionnew.Reported.Data = false;
         sqlcontributionnew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
         sqlcontributionnew.Deposited.Data = true;
         sqlcontributionnew.DepositDate.Data = sqlcontribution.DepositDate.Data;
         sqlcontributionnew.DepositId.Data = sqlcontribution.DepositId.Data;
         sqlcontributionnew.IncludeInDeposit.Data = true;
         sqlcontributionnew.InsufficientFundsFlag.Data = false;
         sqlcontributionnew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
         sqlcontributionnew.PaymentMethodId.Data = sqlcontribution.PaymentMethodId.Data;
         sqlcontributionnew.Redesignated.Data = false;
         sqlcontributionnew.Reattributed.Data = true;
         // Links the negative row back to the original contribution that it reduces.
         sqlcontributionnew.ReattributedContribId.Data = sqlcontribution.ContributionId.Data;
         sqlcontributionnew.ReturnedCheck.Data = false;
         sqlcontributionnew.Redesignation.Data = false;
         // Reads the chosen contributor into sqlvoterinfo; the memo joins first and last name with
         // a space.
         sqlcontributionnew.MemoText.Text = "Reattributed to " + GetVoterName(sqlconn,ctlListBox.GetId());
         sqlcontributionnew.ElectionId.Data = sqlcontribution.ElectionId.Data;
         sqlcontributionnew.SqlInsert(sqlconn);

         // The card's grid takes precedence; the list form also receives the original
         // contributor's voter record and the committee looked up from the new row.
         if (FormCardVoterContributionSource != null)
            FormCardVoterContributionSource.Datagridunitcontribution.AddRowFromMemory(sqlcontributionnew);
         else if (FormListContribution != null)
            FormListContribution.AddRowFromMemory(sqlcontributionnew,sqlcontribution.sqlvoter,context.global.sqldatabasePrimary.FindCommittee(sqlcontributionnew.CommitteeId.Data));
         else
         {
         }

         //get just inserted contribid from database
         ReattributionContribId = (int)sqlcontributionnew.GetIdentity(sqlconn);



         //second record is data for new positive amount
         sqlcontributionnew.SqlInitialize();

         // The positive row belongs to the contact picked in the list box; GetId returns the
         // ContactId stored with that entry by LoadListBox.
         sqlcontributionnew.ContactId.Data = ctlListBox.GetId();
         sqlcontributionnew.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
         sqlcontributionnew.CtrRedesignationDate.Data = ctlDate.Value;
         sqlcontributionnew.ContributionDate.Data = ctlDate.Value;
         sqlcontributionnew.Amount.Data = ctlAmount.Data;
         sqlcontributionnew.AmountAfterRefunds.Data = ctlAmount.Data;
         sqlcontributionnew.CheckNumber.Text = sqlcontribution.CheckNumber.Text;
         sqlcontributionnew.Reported.Data = false;
         sqlcontributionnew.DepositAccountId.Data = sqlcontribution.DepositAccountId.Data;
         sqlcontributionnew.Deposited.Data = true;
         sqlcontributionnew.DepositDate.Data = sqlcontribution.DepositDate.Data;
         sqlcontributionnew.DepositId.Data = sqlcontribution.DepositId.Data;
         sqlcontributionnew.IncludeInDeposit.Data = true;
         sqlcontributionnew.InsufficientFundsFlag.Data = false;
         sqlcontributionnew.AccountFecTypeId.Data = sqlcontribution.AccountFecTypeId.Data;
         sqlcontributionnew.PaymentMethodId.Data = sqlcontribution.PaymentMethodId.Data;
         sqlcontributionnew.Redesignated.Data = false;
         sqlcontributionnew.ReturnedCheck.Data = false;
         sqlcontributionnew.Reattribution.Data = true;
         // Points the positive row at the negative row whose identity was read right after the
         // first insert.
         sqlcontributionnew.ReattributionContribId.Data = ReattributionContribId;
         sqlcontributionnew.Reattributed.Data = false;
         // Explicitly nulls the link to an original contribution, because this row is the
         // receiving side rather than a reduced one.
         sqlcontributionnew.ReattributedContribId.NullValue_Actual = true;
         // Looking up the original contributor's name reloads sqlvoterinfo with that contributor.
         sqlcontributionnew.MemoText.Text = "Reattributed from " + GetVoterName(sqlconn, sqlcontribution.ContactId.Data);
         sqlcontributionnew.ElectionId.Data = sqlcontribution.ElectionId.Data;
         sqlcontributionnew.SqlInsert(sqlconn);

         // Reloads sqlvoterinfo with the new contributor, replacing the original contributor read
         // just above, so the list form row added next carries the receiving contributor; the
         // returned name is not used.
         GetVoterName(sqlconn, ctlListBox.GetId());

         if (FormCardVoterContributionSource != null)
            FormCardVoterContributionSource.Datagridunitcontribution.AddRowFromMemory(sqlcontributionnew);
         else if (FormListContribution != null)
            FormListContribution.AddRowFromMemory(sqlcontributionnew, sqlvoterinfo, context.global.sqldatabasePrimary.FindCommittee(sqlcontributionnew.CommitteeId.Data));
         else
         {
         }

         

         

         // Commits both rows together; this is reached only if no earlier step threw.
         sqlcontributionnew.CommitAuditTran(ref sqlconn);

      }

      /// <summary>
      /// Reads one voter by contact id on the given connection into sqlvoterinfo and returns first
      /// and last name joined by a space; the loaded record stays in sqlvoterinfo for the caller.
      /// </summary>
      public string GetVoterName(ExtCore_SqlConn sqlconn, int intId)
      {
         sqlvoterinfo.SqlRead(sqlconn, intId);

         return sqlvoterinfo.FirstName.Text + " " + sqlvoterinfo.LastName.Text;
         
      }


      /// <summary>
      /// Refills the list box from a name search. Both name boxes go through SetWhere with the same
      /// strWhere and boAnd pair, so the filter is built across the two calls and then handed to
      /// sqlvoter.
      /// </summary>
      public void LoadListBox()
      {
         ctlListBox.Clear();

         DialogResult DialogId;
         string strWhere = "";
         bool boAnd = false;

         // Clears state left by an earlier search before the new filter is applied.
         sqlvoter.SqlClear();
         ExtCore_SqlTable.SetWhere(context, sqlvoter.FirstName, ctlFirstName.Text, ref strWhere, ref boAnd);
         ExtCore_SqlTable.SetWhere(context, sqlvoter.LastName, ctlLastName.Text, ref strWhere, ref boAnd);
         sqlvoter.strWhere = strWhere;

         sqlvoter.SqlLoad();
         // With no match the user may create a contributor, but the list is not reloaded
         // afterwards, so a new search is needed to show that record.
         if (sqlvoter.dtable.Rows.Count == 0)
         {
            DialogId = MessageBox.Show("No Contributors Found with the last name\n" + "starting with the letter(s) " + ctlLastName.Text + ".\nWould you like to create a new Contributor?", "No Guarantors Found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (DialogId == DialogResult.Yes)
            {
               // The card is prepared, shown modally, and released once it closes.
               TrlDesk_Card_Voter voterguarantor = new TrlDesk_Card_Voter(this.context,this);
               voterguarantor.RecordID = 0;
               voterguarantor.Prepare();
               voterguarantor.LaunchAsModalDialog();
               voterguarantor.FreeResources();
            }
         }

         else
         {
            for (int intRandomRowIndex = 0; intRandomRowIndex < sqlvoter.dtable.Rows.Count; intRandomRowIndex++)
            {
               sqlvoter.GetData(intRandomRowIndex);
               // Each entry shows last name, first name, suffix and home street, and stores
               // ContactId as its id; an empty suffix leaves a space before the comma.
               ctlListBox.Add(
                  sqlvoter.LastName.Text + " " +
                  sqlvoter.FirstName.Text + " " +
                  sqlvoter.Suffix.Text + ", " +
                  sqlvoter.sqladdressHome.Street.Text,
                  sqlvoter.ContactId.Data);
            }
         }
      }






      public void OnClickCancel(object sender, EventArgs evArgs)
      {
         ReturnToParentForm(DialogResult.Cancel);
      }

      //---------------------------------------------------------------
      public void OnClickFindContributor(object sender, EventArgs evArgs)
      {
         // The list box is enabled as soon as a search is attempted, even when a name check below
         // stops the search.
         ctlListBox.Enabled = true;
         // Which name is required depends on the primary database name, compared in lower case: a
         // database named license needs a first name, and any other needs a last name unless
         // ApplMode equals 43958.
         if (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "license")
            if (ctlFirstName.Text == "")
            {
               MessageBox.Show("First name required.");
               return;
            }


         if (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() != "license")
            if (context.global.ApplMode != 43958)
               if (ctlLastName.Text == "")
               {
                  MessageBox.Show("Last Name required.");
                  return;
               }


         LoadListBox();
      }

      //---------------------------------------------------------------
      public void OnClickNewContributor()
      {
         // Opens a new voter card pre-filled from the search boxes and marks each copied field as
         // modified. Only the first character is upper-cased, and only when the text has two or
         // more characters: smith becomes Smith, while a single s is copied unchanged.
         string text,left,right;
         TrlDesk_Card_Voter voterguarantor = new TrlDesk_Card_Voter(this.context,this);
         voterguarantor.RecordID = 0;

         voterguarantor.Prepare();

         if (ctlLastName.Text != "")
         {
            text = ctlLastName.Text;
            
            //capitalized last name
            
            if (text.Length > 1)
            {
               left = text.Substring(0, 1);
               left = left.ToUpper();
               right = text.Substring(1);

               text = left + right;
            }

            voterguarantor.ctlLastName.Text = text;
            voterguarantor.ctlLastName.Modified = true;

         }

         // A first name made only of spaces is not copied; the last name check above compares the
         // text without trimming.
         if (ctlFirstName.Text.Trim() != "")
         {
            text = ctlFirstName.Text;

            //capitalized first name

            if (text.Length > 1)
            {
               left = text.Substring(0, 1);
               left = left.ToUpper();
               right = text.Substring(1);

               text = left + right;
            }

            voterguarantor.ctlFirstName.Text = text;
            voterguarantor.ctlFirstName.Modified = true;
         }

         voterguarantor.LaunchAsModalDialog();
         voterguarantor.FreeResources();
      }

      //---------------------------------------------------------------
      public void OnClickUpdate(object sender, EventArgs evArgs)
      {
         // A SelectedIndex of -1 means nothing is selected, so ActionApply would have no id for
         // the new contributor.
         if (this.ctlListBox.SelectedIndex == -1)
         {
            MessageBox.Show("Before hitting apply a new contributor must be chosen from the list box.\n" +
                     "To fill in the list box type in the desired last name in the Last Name textbox \n" +
                     "and click Find Contributor.");
             return;
         }

         // Only an amount of exactly zero is rejected here.
         if (this.ctlAmount.Data == 0)
         {
            MessageBox.Show("Before hitting apply an amount must be entered.");
            return;
         }


         ExtCore_Util.DisplayInformation(context, "The reattribution has been saved.");

         // Writes both rows, after which the dialog closes with OK.
         ActionApply();


         ReturnToParentForm(DialogResult.OK);
      }

      //---------------------------------------------------------------
      public void OnIndexChanged(object sender, EventArgs evArgs)
      {
      }


      //---------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
      {
         // Sets up both voter queries before any control exists, so their columns and joins are
         // ready when the user searches or applies.
         Text = "Reattribution";



         // The search query selects only the columns that LoadListBox displays or stores.
         sqlvoter.JoinOuter_HomeAddress_IfNormalized();
         sqlvoter.SelectColumn(sqlvoter.FirstName);
         sqlvoter.SelectColumn(sqlvoter.LastName);
         sqlvoter.SelectColumn(sqlvoter.Suffix);
         sqlvoter.SelectColumn(sqlvoter.ContactId);
         sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);

         // Gives sqlvoterinfo its own table alias and a wider column set, including mailing and
         // home address; the record it ends up holding is handed to FormListContribution in
         // ActionApply.
         sqlvoterinfo.TableNameAs = "TB008488";
         sqlvoterinfo.JoinOuter_HomeAddress_IfNormalized();
         sqlvoterinfo.JoinOuter_MailingAddress();
      sqlvoterinfo.SelectColumn(sqlvoterinfo.ContactId);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.FirstName);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.LastName);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.MiddleName);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.Suffix);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.PhoneHome);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.Employer);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.Occupation);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.ContributorTypeId);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.VoterNumber);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.PledgeOpenTotal);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.sqladdressMailing.Street);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.sqladdressMailing.Street2);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.sqladdressMailing.City);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.sqladdressMailing.State);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.sqladdressMailing.ZipCode);
         sqlvoterinfo.SelectColumn(sqlvoterinfo.sqladdressHome.Street);






         Layout.OpenColumn();
         ctlreattributionDescription = Layout.OpenGroup();
         ctlreattrLabel = Layout.CreateLabel("Both contributors have given you permission to allocate a portion of the received contribution as having come from the other contributor instead of the one originally listed.  This refund type creates a negative contribution transaction for the first contributor, and new positive contribution transaction for the new contributor.");
         ctlreattrLabel.Width += 260;
         ctlreattrLabel.Height += 45;
         Layout.CloseGroup();
         ctlreattributionDescription.Width += 265;
         ctlreattributionDescription.Height += 50;

         Layout.x += 5;
         Layout.y += 55;

         ctlreattributionData = Layout.OpenGroup("New Contributor");
         ctlLastName = Layout.CreateTextBox("Last Name", 120, 120, false);
         Layout.x += 20;
         Layout.CreateButton("Find Contributor...", 110, OnClickFindContributor);
         Layout.NewLine();


         ctlFirstName = Layout.CreateTextBox("First Name", 120, 120, false);
         Layout.NewLine();
         Layout.y += 10;

         // Created disabled; OnClickFindContributor enables it.
         ctlListBox = Layout.CreateListBox(375, 58);
         ctlListBox.RegisterSelectedIndexChanged(OnIndexChanged);
         ctlListBox.Enabled = false;
         Layout.NewLine();


         ctlAmount = Layout.CreateDecimalBox("Amount", 120, 2);
         // Starts at 0.00, which OnClickUpdate refuses until the user enters an amount.
         ctlAmount.Data = 0.00m;
      
         ctlDate = Layout.CreateDateTimePicker("Date", 120);
         ctlDate.Value = DateTime.Now;
         // With the checkbox hidden, the picker always supplies a date, which defaults to now.
         ctlDate.ShowCheckBox = false;

         Layout.CreateTextBox("Memo", 120, 120);


         Layout.CloseGroup();
         Layout.CloseColumn();
         Layout.SyncWidths(ctlreattributionDescription, ctlreattributionData);

         CreateControlButton("Cancel", OnClickCancel);
         ctlReattUpdate = CreateControlButton("Update", OnClickUpdate);
         
      }

      //---------------------------------------------------------------
      public void PrepareData()
      {

      }

      //---------------------------------------------------------------
      public override void VerifyParameters()
      {
      }

   }

}
