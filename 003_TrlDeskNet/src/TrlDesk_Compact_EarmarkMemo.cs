/*
 * Shows an incoming earmark contribution memo, with the conduit committee's name read-only and the
 * date received editable, and writes that date back to sqlcontributionEarmark when processed. The
 * caller must assign sqlcontributionEarmark, and any DenyUpdateAccess value, before the controls
 * and tool strip are prepared, because both are read there. Saving and the Delete tool button both
 * close the form with OK, so the caller tells them apart by checking deleteRecordRequested.
 */
namespace TrlDeskNet
{
   public class TrlDesk_Compact_EarmarkMemo: TrlDesk_Panel_Process
   {
      public bool deleteRecordRequested = false;

      public bool DenyUpdateAccess = false;

      public ExtDeskNet.ExtDesk_DateTimePicker ctlDateReceivedByCandidateCommittee;
      public ExtDeskNet.ExtDesk_TextBox ctlConduitCommitteeName;

      public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;
      public TrlCore.TrlCore_SqlTable_Contribution sqlcontributionEarmark;

      public TrlDesk_Compact_EarmarkMemo (TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner)
      {
         WindowId = 54063;
         WindowPreferenceVersion = 1;
         
         this.Text = "Incoming Earmark Contribution Memo";
         ShowToolStrip = true;
      }
      public override System.Windows.Forms.DialogResult ActionProcess (object sender, System.EventArgs evArgs)
      {
         // AssignIfDifferent leaves the column untouched when the user kept the loaded date.
         sqlcontributionEarmark.ContributionDate.AssignIfDifferent(ctlDateReceivedByCandidateCommittee.Value);   
         
         return (System.Windows.Forms.DialogResult.OK);
      }
      void OnClickDelete (object sender, System.EventArgs args)
      {
         var answer = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel("This incoming earmark contribution memo record will be deleted, allowing you to create a new record associated with a different conduit.  Do you wish to proceed?");

         // Any answer other than OK leaves the form open and the flag unchanged.
         if (answer != System.Windows.Forms.DialogResult.OK) return;

         deleteRecordRequested = true;

         ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
      }
      protected override void PrepareControls (ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
      {
         // With update access denied, the layout is display-only, and the process button and the
         // Delete tool button are also disabled, so the memo can be viewed but not changed or
         // deleted.
         if (DenyUpdateAccess == true) layout.DisplayOnly = true;

         layout.OpenColumn(160);

         layout.OpenGroup();

         this.ctlConduitCommitteeName = layout.CreateInfoBox("Conduit Committee", 200, 255);

         this.ctlDateReceivedByCandidateCommittee = layout.CreateDateTimePicker("Date Received from Conduit", 100);
         this.ctlDateReceivedByCandidateCommittee.ShowCheckBox = false;
         
         layout.CloseGroup();

         layout.CloseColumn();
         
         this.ctlConduitCommitteeName.Text = this.sqlcontributionEarmark.sqlvoter.GetFullName();
         this.ctlDateReceivedByCandidateCommittee.Value = this.sqlcontributionEarmark.ContributionDate.Data;
         
         if (DenyUpdateAccess == true) DisableProcessButton();
      }
      public override void PrepareToolStrip (ExtDeskNet.ExtDesk_ToolStrip toolstrip)
      {
         var toolbutton = toolstrip.AddButton("Delete", "Delete incoming earmark conduit coantribution memo record.", ExtDeskNet.ExtDesk_Icon.delete_x16, OnClickDelete);

         if (DenyUpdateAccess == true) toolbutton.Enabled = false;
      }
   }
}
