/*
 * Edits or creates a matching-contribution record, linking a contribution to the organization or
 * individual expected to match it. Candidates come from a cached voter-match table on the record's
 * database, reloaded on demand through a "<refresh list>" entry whose id is -2. Choosing a
 * candidate computes the expected amount from the candidate's percentage and optional maximum.
 * ActionProcess validates the input, rejects a second record for the same matcher on new records,
 * writes the bound fields and copies the matcher's id and names into the joined columns. Delete
 * works through the DeleteRequested flag, as in the fund editor.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /*  ----------------------------------------------------------------
     *  DESK Class: TrlDesk_Compact_EditContributionMatch
    */
    public class TrlDesk_Compact_EditContributionMatch: TrlDesk_Panel_Process
    {
    #region public
      public bool                       FlgReadOnly = false;
      public bool                       CreateNewFlag = false;
      public bool                       DeleteRequested = false;

      /// <summary>
      /// Base amount for computing the expected match in OnSelectedIndexChanged_Match.
      /// </summary>
      public decimal                    ContributionAmountAfterRefunds;

      public ExtDesk_ComboBox           ctlMatch;
      public ExtDesk_DecimalBox         ctlAmountExpected;
      public ExtDesk_ToolStripButton    ctlDelete;

      public TrlCore_SqlTable_Contribution sqlcontribution;
      public TrlCore_SqlTable_ContributionMatch sqlcontributionmatch;
      /// <summary>
      /// Replaced by a freshly loaded table when the user picks the refresh entry.
      /// </summary>
      public TrlCore_SqlTable_VoterMatch sqlvotermatch;

    /*  ----------------------------------------------------------------
     *  Constructor
    */
        public TrlDesk_Compact_EditContributionMatch( TrlCore_Context context, Control controlOwner):base(context, controlOwner){
            WindowId              = 51649;
            WindowPreferenceVersion  = 1;
            AutoAccept            = true;
            ShowToolStrip         = true;
        }
        /*  ----------------------------------------------------------------
         *  Action Process -- ok button
        */
        public override DialogResult ActionProcess(
                            object sender,
                            EventArgs evArgs
        ){
            // Also catches the state right after a refresh, which clears the selection.
            if (ctlMatch.SelectedIndex < 0)
            {
                ExtDesk_Util.DisplayError("Please select the organization (or individual) that will provide a matching contribution.");
                return DialogResult.Abort;
            }

            if(ctlAmountExpected.Data == 0)
            {
                ExtDesk_Util.DisplayError("Please select the amount the organization (or individual) will contribute.");
                return DialogResult.Abort;
            }

            int ContactId = ctlMatch.GetId();

                // Positions sqlvotermatch on the chosen matcher, whose names are read below; an id
                // missing from the table throws.
                sqlvotermatch.FindRow(sqlvotermatch.VoterId, ContactId);
                if (sqlvotermatch.drow == null) throw new ExtCore_Exception();

            if (CreateNewFlag)
            {
                DataRow drow;
                // Searches the existing match rows for the same matcher. This runs only for new
                // records, so an edited record is never compared against itself.
                drow = sqlcontributionmatch.FindRow_Alt(sqlcontributionmatch.MatchContactId, ContactId);
                if (drow != null) { 
                    ExtDesk_Util.DisplayError("A matching contribution by " + sqlvotermatch.sqlvoter.GetFullName() + " has already been defined.");
                    return DialogResult.Abort;
                }

            }

            Layout_Panel.BindUpdate();

            if (CreateNewFlag)
            {
                // New rows take their primary contact and contribution ids from the parent
                // contribution; existing rows keep the ids they already have.
                sqlcontributionmatch.PrimaryContactId.Data = sqlcontribution.ContactId.Data;
                sqlcontributionmatch.PrimaryContributionId.Data = sqlcontribution.ContributionId.Data;
            }
            
            sqlcontributionmatch.MatchContactId.AssignIfDifferent(sqlvotermatch.VoterId.Data);
            // The joined name columns are filled from the matcher, so the record shows the
            // matcher's name without a reload.
            sqlcontributionmatch.sqlvoterMatch.LastName.AssignIfDifferent(sqlvotermatch.sqlvoter.LastName.Text);
            sqlcontributionmatch.sqlvoterMatch.FirstName.AssignIfDifferent(sqlvotermatch.sqlvoter.FirstName.Text);
            sqlcontributionmatch.sqlvoterMatch.MiddleName.AssignIfDifferent(sqlvotermatch.sqlvoter.MiddleName.Text);

            ActionUnbind();
            return DialogResult.OK;
        }
        /*  ----------------------------------------------------------------
         *  Action Unbind
        */
        public override void ActionUnbind(){
            sqlcontributionmatch.UnbindAll();
        }
        /*  ----------------------------------------------------------------
         *  Load the match list
        */
        public  void LoadMatchList(){
        
            // The refresh entry is always added first, ahead of the candidates.
            ctlMatch.Items.Clear();
            ctlMatch.BeginUpdate();
            try
            {
                ctlMatch.Add("<refresh list>", -2);

                for (int row = 0; row < sqlvotermatch.dtable.Rows.Count; row++){
                
                    sqlvotermatch.GetData(row);

                    string label = sqlvotermatch.sqlvoter.GetFullName();

                    ctlMatch.Add(label, sqlvotermatch.VoterId.Data);
                }
            }
            finally
            {
                // EndUpdate runs even if reading a row throws, so the combo is not left suspended.
                ctlMatch.EndUpdate();
            }
        }
        /*  ----------------------------------------------------------------
         *  Event Delete
        */
           public  void OnClickDelete(
                            object sender,
                            EventArgs eventargs
            ){
            DialogResult DR;
            DR = ExtDesk_MessageBox.VerifyIntent(this, "This contribution match record will be deleted.  Do you wish to proceed?");
            if (DR != DialogResult.OK) return;

            DeleteRequested = true;

            ActionUnbind();
            ReturnToParentForm(DialogResult.OK);
        }
        /*  ----------------------------------------------------------------
         *  ctlMatch
        */
        public  void OnSelectedIndexChanged_Match(
                    object sender, 
                    EventArgs evArgs
        ){
            int idselected = ctlMatch.GetId();
            // The refresh entry forces a reload, rebuilds the list, clears the selection and sets
            // the amount to zero.
            if (idselected == -2)
            {
                sqlvotermatch = sqlcontributionmatch.sqldatabase.LoadCached_GetVoterMatch(forceLoad: true);
                LoadMatchList();
                ctlMatch.AutoSizeDropDownWidth();

                ExtCore_Util.DisplayInformation(this.context, "Match organization list refreshed.");
                ctlMatch.SelectedIndex = -1;

                ctlAmountExpected.AssignIfDifferent(0);

                return;
            }


            sqlvotermatch.FindRow(sqlvotermatch.VoterId, ctlMatch.GetId());
            if (sqlvotermatch.drow == null) throw new ExtCore_Exception();

            decimal amount, matchamount;

            // Example: with a contribution of 500 and a maximum of 0, the base is 500. With a
            // maximum of 200 the base is 200. At a 50 percent match these give 250 and 100.
            if (sqlvotermatch.MatchMaximum.Data == 0) amount = ContributionAmountAfterRefunds; else
                amount = ExtCore_Decimal.GetMinimum(context, ContributionAmountAfterRefunds, sqlvotermatch.MatchMaximum.Data);

            // The percentage is stored as a whole number, so 50 means half of the base amount.
            matchamount = amount * sqlvotermatch.MatchPercentage.Data / 100;

            // Only sets the box; the user can still overwrite the computed amount before pressing
            // OK.
            ctlAmountExpected.ModifyData(matchamount);

        }
        /*  ----------------------------------------------------------------
         *  Prepare Controls
        */
        protected override void PrepareControls(
                            ExtDesk_Panel panel, 
                            ExtDesk_Layout layout
        ){
            ExtDesk_Layout  L = layout;
            ExtDesk_Panel   P = panel;

            Text = "Contribution Match";

            L.OpenColumn(120);
            ctlMatch = L.CreateComboBox("Match Organization", 200, 255, sqlcontributionmatch.MatchContactId);
            ctlAmountExpected = L.CreateDecimalBox("Amount Expected", 100, sqlcontributionmatch.AmountExpected);
         
            L.CloseColumn();

            // Uses the cached table unless it has expired; the refresh entry forces a reload
            // instead.
            sqlvotermatch = sqlcontributionmatch.sqldatabase.LoadCached_GetVoterMatch_IfExpired();

            // The list is loaded before BindDisplay, so the bound MatchContactId can select an
            // existing entry.
            LoadMatchList();
            ctlMatch.AutoSizeDropDownWidth();

            L.BindDisplay();

            // Registered after BindDisplay, so the initial bound selection does not run the
            // handler or overwrite the stored expected amount.
            ctlMatch.RegisterSelectedIndexChanged(this.OnSelectedIndexChanged_Match);

            if (FlgReadOnly)
            {
                P.DisableEditOperations();
                ctlDelete.Enabled = false;
            }

        }
        /*  ----------------------------------------------------------------
         *  Prepare Toolstrip
        */
        public override void PrepareToolStrip(
                            ExtDesk_ToolStrip toolstrip
        ){
            ctlDelete               = toolstrip.AddButton(null, "Delete this contribution match record.", 
                                                ExtDesk_Icon.delete_x16, 
                                                this.OnClickDelete);
        }

        /*  ----------------------------------------------------------------
         *  Verify Parameters
         *  Called after controls are prepared and before binding
        */
        public override void VerifyParameters(
        ){
        }
    #endregion
    }
}
