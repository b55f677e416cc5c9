#region "Initializations"
// CLASS
//		TrlDesk_Compact_VoterMerge
// DESCRIPTION
//		Implements a window proces for merging items in a file

using System;
using System.Windows.Forms;
using System.Drawing;

using ExtCore;
using ExtDeskNet;

using TrlCore;

// Define the TrlDeskNet namespace
namespace TrlDeskNet
{
	/// <summary>
	/// Window process that merges duplicate contacts, either across the current list or, when
	/// MergeAll is set, by handing off to a submitted merge job.
	/// </summary>
	public class TrlDesk_Compact_VoterMerge : TrlDesk_Panel_Process
	{
#endregion

#region "Properties"

		// Automatic Properties used by process
		public ExtDesk_CheckBox ctlIncludeSOSVoterNumber { get; set; }
		public ExtDesk_CheckBox ctlMarkPotentialDups { get; set; }
		public ExtDesk_RadioButton ctlHighest { get; set; }
		public ExtDesk_RadioButton ctlLowest { get; set; }
		public ExtDesk_RadioButton ctlMergeByCellPhoneNumber { get; set; }
		public ExtDesk_RadioButton ctlMergeByPhoneNumber { get; set; }
		public ExtDesk_RadioButton ctlMergeByEmail { get; set; }
		public ExtDesk_RadioButton ctlMergeByEmployeeID { get; set; }
		public ExtDesk_RadioButton ctlMergeByHomePhoneNumber { get; set; }
		public ExtDesk_RadioButton ctlMergeByNameHomeAddress { get; set; }
		public ExtDesk_RadioButton ctlMergeByNameWorkAddress { get; set; }
		public ExtDesk_RadioButton ctlMergeBySOSNumber { get; set; }
		public ExtDesk_RadioButton ctlMergeByUser001 { get; set; }
		ExtDesk_RichTextBox ctlExplanation { get; set; }
		ExtDesk_RichTextBox ctlInstructions { get; set; }
		public ExtDesk_TabControl ctlTabControl { get; set; }
		public ExtDesk_TabPage TabPage_Internal { get; set; }
		public ExtDesk_TabPage TabPage_Merge { get; set; }
		public ExtDesk_TabPage TabPage_Options { get; set; }
		public TrlCore_SqlTable_Voter sqlvoter { get; set; }
		/// <summary>
		/// Must be set before PrepareControls, since it changes the explanation text as well as the
		/// OK action.
		/// </summary>
		public bool MergeAll { get; set; } = false;
#endregion

#region "Construction/Initialization"
		public TrlDesk_Compact_VoterMerge(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 51883;
			WindowPreferenceVersion = 2;
		}
#endregion

		// Provides action to be performed on OK button from this process
		public override DialogResult ActionProcess(
			object sender,	// object triggering the event
			EventArgs evArgs) // event argumentstr
		{
			TrlCore_VoterMergeTable voterMergeTable = null;

			// Neither primary-record button starts checked, so the user is sent to the Options tab
			// until one is chosen.
			if (!ctlLowest.Checked && !ctlHighest.Checked)
			{
				ctlTabControl.SelectedTab = TabPage_Options;
				ExtDesk_MessageBox.DisplayInputRequest(
					"Please select which record is to be considered the primary in a merge operation.");
				return DialogResult.Abort;
			}

            // Merging the whole database is handed to the job-submission dialog instead of running
            // here; its result decides OK or Abort, and its resources are freed on both paths.
            if (MergeAll)
            {
                TrlDesk_Compact_SubmitContactMergeJob panel = new TrlDesk_Compact_SubmitContactMergeJob(context, this);
                DialogResult Result = panel.LaunchAsModalDialog();
                try
                {
                    if (Result != DialogResult.OK)
                        return DialogResult.Abort;

                    return DialogResult.OK;
                }
                finally
                {
                    panel.FreeResources();
                }
            }


			// The merge-method buttons form one radio group, so at most one of these assignments
			// applies.
			if (ctlMergeByEmail.Checked)
				voterMergeTable = new TrlCore_VoterMergeTable_Email(context);
			if (ctlMergeByEmployeeID.Checked)
				voterMergeTable = new TrlCore_VoterMergeTable_EmployeeID(context);
			if (ctlMergeByNameHomeAddress.Checked)
				voterMergeTable = new TrlCore_VoterMergeTable_NameAddress_Home(context);
			if (ctlMergeByNameWorkAddress.Checked)
				voterMergeTable = new TrlCore_VoterMergeTable_NameAddress_Work(context);
			// The SOS-number button does not exist in application mode 43958, so it is
			// null-checked.
			if (ctlMergeBySOSNumber != null)
			{
				if (ctlMergeBySOSNumber.Checked)
					voterMergeTable = new TrlCore_VoterMergeTable_VoterNumber(context);
			}
			if (ctlMergeByPhoneNumber.Checked)
				voterMergeTable = new TrlCore_VoterMergeTable_Phone(context);

			// The User001 button exists only for developers.
			if(context.global.Developer)
			{
				if (ctlMergeByUser001.Checked)
					voterMergeTable = new TrlCore_VoterMergeTable_User001(context);
			}

			// Reached only when no method button is checked.
			if (voterMergeTable == null)
				throw new ExtCore_Exception("Merge method not recognized.");

			voterMergeTable.PanelprocessOwner = this;
			voterMergeTable.sqlvoter = this.sqlvoter;

			voterMergeTable.Flg_Merge_Lowest = ctlLowest.Checked;
			// Non-developers have no Internal tab, so these fixed values apply: include the SOS
			// number and mark no potential duplicates.
			if (context.global.Developer)
			{
				voterMergeTable.Flg_Merge_IncludeSOSVoterNumber = ctlIncludeSOSVoterNumber.Checked;
				voterMergeTable.Flg_Merge_MarkPotentialDuplicates = ctlMarkPotentialDups.Checked;
			}
			else
			{
				voterMergeTable.Flg_Merge_IncludeSOSVoterNumber = true;
				voterMergeTable.Flg_Merge_MarkPotentialDuplicates = false;
			}

			// Controls stay disabled while the merge runs, so the settings cannot change midway.
			Enable_DisableControls(false);
			ExtCore_SqlConn sqlconn =
						OpenBulkConnection(
									sqlvoter.sqldatabase,
									"Merge " + context.global.VoterTitlePlural);
			// A null connection means the bulk connection was not opened, and the merge is
			// cancelled.
			if (sqlconn == null)
				return DialogResult.Cancel;

			// The connection is closed even if the merge throws.
			try
			{
				ExtDesk_SqlRecovery sqlrecovery = new ExtDesk_SqlRecovery(context, this);
				voterMergeTable.Merge(sqlconn, sqlrecovery);
			}
			finally
			{
				sqlconn.Close();
			}

			// Controls are re-enabled only after a normal finish; if the merge throws, they stay
			// disabled.
			Enable_DisableControls(true);
			return DialogResult.OK;
		}

		// Creates layout and controls for internal tab
		public void CreatePage_Internal()
		{
			TabPage_Internal = ctlTabControl.CreateTabPage("Internal");
			ExtDesk_Layout layout = TabPage_Internal.OpenLayout();
			layout.x += 5;
			layout.y += 5;
			layout.OpenColumn();
			layout.OpenGroup();

			ctlIncludeSOSVoterNumber =
				layout.CreateCheckBox("Include SOS registration number in comparison?", 400, true);
			ctlIncludeSOSVoterNumber.Checked = true;
			layout.y -= 4;
			ctlMarkPotentialDups =
				layout.CreateCheckBox("Create source group 'Possible Duplicate Record, Merge Failed'", 400, true);
			ctlMarkPotentialDups.Checked = false;
			layout.CloseGroup();
			layout.CloseColumn();
			TabPage_Internal.CloseLayout();
		}

		// Creates layout and controls for merge tab
		public void CreatePage_Merge()
		{
			TabPage_Merge = ctlTabControl.CreateTabPage("Merge");
			string s;
			ExtDesk_Layout layout = TabPage_Merge.OpenLayout();
			layout.AdjustVerticalSpacingBetweenRadioButtons = true;
			layout.x += 5;
			layout.OpenColumn();
			layout.y += 5;
			ctlExplanation = layout.CreateRichTextBox(420, 100, true);
			if (MergeAll)
			{
				ctlExplanation.Text = "For each " + context.global.VoterTitle.ToLower() + " in the database, ";
				ctlExplanation.Text += "search for and merge with duplicates using the method specified below.  ";
			}
			else
			{
				ctlExplanation.Text = "For each " + context.global.VoterTitle.ToLower() + " in the current list, ";
				ctlExplanation.Text += "search for and merge with duplicates in the full database using the method specified below.  ";
			}
			ctlExplanation.Text += "\n\nIn addition to the conditions employed by the merge method selected below, ";
			ctlExplanation.Text += "a merge will take place only if";
			ctlExplanation.Text += "\n - the state SOS registration number (if present in both records) matches.";
			ctlExplanation.Text += "\n - the birth date (if present in both records) matches.";
			ctlExplanation.ReadOnly = true;
			ctlExplanation.BackColor = Color.White;
			layout.NewLine();
			layout.y += 5;
			s = "Merge " + context.global.VoterTitlePlural.ToLower() + " where ";
			ctlMergeByNameHomeAddress = layout.CreateRadioButton(s + "name and home address match.", 390);
			ctlMergeByNameWorkAddress = layout.CreateRadioButton(s + "name and work address match.", 390);
			ctlMergeByEmail = layout.CreateRadioButton(s + "email address and name match.", 390);
			ctlMergeByPhoneNumber = layout.CreateRadioButton(s + "phone number (either home or cell) and name match.", 390);
			// In application mode 43958 the SOS-number method is left out and its field stays
			// null.
			if(this.context.global.ApplMode != 43958)
				ctlMergeBySOSNumber = layout.CreateRadioButton(s + "SOS registration number matches.", 390);
			ctlMergeByEmployeeID = layout.CreateRadioButton(s + "employee ID matches.", 390);
			if (context.global.Developer)
			{
				ctlMergeByUser001 = layout.CreateRadioButton("[Internal] " + s + "user field 1 matches.", 390);
			}
			layout.CloseColumn();
			TabPage_Merge.CloseLayout();
			// Name and home address is the default method, so a method is always selected.
			ctlMergeByNameHomeAddress.Checked = true;
		}

		// Creates layout and controls for options tab
		public void CreatePage_Options()
		{
			TabPage_Options = ctlTabControl.CreateTabPage("Options");
			ExtDesk_Layout layout = TabPage_Options.OpenLayout();
			layout.AdjustVerticalSpacingBetweenRadioButtons = true;
			layout.x += 5;
			layout.y += 5;
			layout.OpenColumn();
			layout.OpenGroup("When merging, which " + context.global.VoterTitle.ToLower() + " record is considered the primary?");
			ctlLowest = layout.CreateRadioButton("the one with the lowest " + context.global.VoterTitle.ToLower() + " ID", 250);
			ctlHighest = layout.CreateRadioButton("the one with the highest " + context.global.VoterTitle.ToLower() + " ID", 250);
			layout.y += 10;
			ctlInstructions = layout.CreateRichTextBox(400, 140, true);
			ctlInstructions.Text = "In a merge operation, the primary record will be preserved, and the other record will be deleted after transferring information to the primary.  ";
			ctlInstructions.Text += "In general, the primary record takes precedence over the other record when information in the two records is different.  ";
			ctlInstructions.Text += "\n\nThe " + context.global.VoterTitle.ToLower() + " with the lowest ID is the record that has been in the database the longest, ";
			ctlInstructions.Text += "while the one with the highest ID is the one that has been added most recently.";
			ctlInstructions.ReadOnly = true;
			ctlInstructions.BackColor = Color.White;
			layout.CloseGroup();
			layout.CloseColumn();
			TabPage_Options.CloseLayout();
		}

		// Enables and disables selected controls
		private void Enable_DisableControls(
			bool IsTrueFalse) // show enabled or disabled?
		{
			ctlLowest.Enabled = IsTrueFalse;
			ctlHighest.Enabled = IsTrueFalse;
			ctlMergeByNameHomeAddress.Enabled = IsTrueFalse;
			ctlMergeByNameWorkAddress.Enabled = IsTrueFalse;
			ctlMergeByEmail.Enabled = IsTrueFalse;
			ctlMergeByPhoneNumber.Enabled = IsTrueFalse;
			ctlMergeByEmployeeID.Enabled = IsTrueFalse;
			if (ctlMergeBySOSNumber != null)
				ctlMergeBySOSNumber.Enabled = IsTrueFalse;
			// The developer-only controls exist only when the Internal tab and the User001 button
			// were created.
			if (context.global.Developer)
			{
				ctlMergeByUser001.Enabled = IsTrueFalse;
				ctlIncludeSOSVoterNumber.Enabled = IsTrueFalse;
				ctlMarkPotentialDups.Enabled = IsTrueFalse;
			}
		}

		// Prepares the controls to be used by the window process
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Merge " + context.global.VoterTitlePlural;

			// The tab pages are filled in afterwards and attach to this control.
			ctlTabControl = layout.CreateTabControl(440, 300);
			layout.NewLine();
			layout.y += 5;
			CreatePage_Merge();
			CreatePage_Options();
			if (context.global.Developer)
				CreatePage_Internal();

			IncludeProgressBar = true;
			ProgressBarWidth = 415;
			// Makes room for the progress bar shown during the merge.
			OverallLabelHeight += 30;
		}

		public override void VerifyParameters()
		{
		}
	}
}
