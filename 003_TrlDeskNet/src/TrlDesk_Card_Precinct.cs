/*
 * Edits one precinct record through a card panel whose controls are bound to columns of a precinct
 * table object, which is also handed to the base card as its table. PrepareControls builds a
 * two-column layout of name, code, poll address, two flags and four percentage goals. ErrorsFound
 * blocks a new record whose name is blank or already stored, and leaving the zip box looks up a
 * city and state to fill any that are empty. The name is checked only on create and is read-only
 * for existing records, so an edit cannot turn a saved name into a duplicate through this card.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Precinct : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlElectionAnalysisEnabled { get; set; } = null;
		public ExtDesk_CheckBox ctlPollWatchEnabled { get; set; } = null;
		public ExtDesk_ComboBox ctlPollNationCode { get; set; } = null;
		public ExtDesk_DecimalBox ctlCanvassingGoal { get; set; } = null;
		public ExtDesk_DecimalBox ctlFavorableGoal { get; set; } = null;
		public ExtDesk_DecimalBox ctlLawnSignGoal { get; set; } = null;
		public ExtDesk_DecimalBox ctlVotedGoal { get; set; } = null;
		public ExtDesk_TextBox ctlPollCity { get; set; } = null;
		public ExtDesk_TextBox ctlPollLocation { get; set; } = null;
		public ExtDesk_TextBox ctlPollState { get; set; } = null;
		public ExtDesk_TextBox ctlPollStreet { get; set; } = null;
		public ExtDesk_TextBox ctlPollStreet2 { get; set; } = null;
		public ExtDesk_TextBox ctlPollZipCode { get; set; } = null;
		public ExtDesk_TextBox ctlPrecinctCode { get; set; } = null;
		public ExtDesk_TextBox ctlPrecinctName { get; set; } = null;

		public TrlCore_SqlTable_Precinct sqlprecinct { get; set; }

		public TrlDesk_Card_Precinct(TrlCore_Context context, object objCreator)
			: base(context, objCreator)
		{
			WindowId = 52076;
			WindowPreferenceVersion = 2;

			// Selects every column before the table is handed to the base class, so each column
			// bound in PrepareControls is part of what gets read.
			sqlprecinct = new TrlCore_SqlTable_Precinct(context);
			sqlprecinct.SelectAll();

			IncludeTabControl = false;

			ShowSaveButton = true;
			ShowCancelButton = true;
			ShowDeleteButton = true;
			ShowSaveAndCloseButton = true;

			// Gives the base card the table that its standard apply and delete actions work on.
			sqltable = sqlprecinct;
		}

		public override void ActionApply()
		{
			StandardApply();
		}

		public override bool ErrorsFound()
		{
			// Only new records are validated; existing records pass because their name box is
			// read-only.
			if (CreateNewFlag)
			{
				if (ctlPrecinctName.Text == "")
				{
					ExtDesk_Util.DisplayError("Please enter a precinct name value.");
					return true;
				}
				else
				{
					// Runs a conditional read filtered on the entered name. A zero result is
					// treated as a stored row with that name and blocks the save; any other result
					// lets it through.
					sqlprecinct.AltWhere(sqlprecinct.PrecinctName, "=", ctlPrecinctName.Text);

					int result = sqlprecinct.SqlReadConditional(null);

					if (result == 0)
					{
						ExtDesk_Util.DisplayError("Precinct \"" + ctlPrecinctName.Text + "\" is already present in database.");
						return true;
					}
					else
						return false;
				}
			}
			else
				return false;
		}

		public override string GetTransactionDescription()
		{
			string returnval;

			// Picks "Create " or "Update " from CreateNewFlag and appends a fixed noun, so a new
			// record gives "Create Zip Code ".
			if (CreateNewFlag)
				returnval = "Create ";
			else
				returnval = "Update ";

			returnval = returnval + "Zip Code ";

			return returnval;
		}

		/// <summary>
		/// Runs when focus leaves the zip box. It does a lookup only while the city or state box is
		/// empty, so values the user typed are never overwritten.
		/// </summary>
		private void OnLeave_ZipCode(object sender, EventArgs eventargs)
		{
			TrlCore_SqlTable_ZipCode sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
			sqlzipcode.SelectColumn(sqlzipcode.City);
			sqlzipcode.SelectColumn(sqlzipcode.State);
			sqlzipcode.SelectColumn(sqlzipcode.County);

			if (ctlPollCity.Text == "" || ctlPollState.Text == "")
			{
				int result;

				// Only the first five characters are looked up, so "12345-6789" searches for
				// "12345".
				string find = ExtCore_String.Truncate(context, ctlPollZipCode.Text, 5);

				sqlzipcode.DoEvents = false;
				// Conditional mode is on only for this one read. A zero result is taken as a
				// match, and its City and State values are then copied.
				sqlzipcode.Conditional = true;
				result = sqlzipcode.Read(find);
				sqlzipcode.Conditional = false;

				if (result == 0)
				{
					// Each field is filled on its own, so a typed city is kept while a blank state
					// is still filled.
					if (ctlPollCity.Text.Trim() == "")
					{
						ctlPollCity.Text = sqlzipcode.City.Text;
					}

					if (ctlPollState.Text.Trim() == "")
					{
						ctlPollState.Text = sqlzipcode.State.Text;
					}
				}
			}
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Gives the layout the activity handler for the controls it creates.
			layout.EventHandler_Activity = new EventHandler(ActionActivity);

			layout.OpenColumn();
			var left = layout.OpenGroup("");

			ctlPrecinctName = layout.CreateTextBox("Precinct Name", 225, sqlprecinct.PrecinctName, true);
			ctlPrecinctCode = layout.CreateTextBox("Precinct Code", 225, sqlprecinct.PrecinctCode, true);

			ctlPollLocation = layout.CreateTextBox("Poll Location", 225, sqlprecinct.PollLocation, true);
			ctlPollStreet = layout.CreateTextBox("Street", 225, sqlprecinct.PollStreet, true);
			ctlPollStreet2 = layout.CreateTextBox("Street 2", 225, sqlprecinct.PollStreet2, true);
			ctlPollCity = layout.CreateTextBox("City", 225, sqlprecinct.PollCity, true);
			ctlPollState = layout.CreateTextBox_SmartLabel(context.globalLabel.General_State, 225, sqlprecinct.PollState, true);
			ctlPollZipCode = (ExtDesk_TextBox)layout.CreateTextBox_SmartLabel(context.globalLabel.General_Zip, 225, sqlprecinct.PollZipCode);

			// Wires the zip lookup, which is why city and state can appear filled after the zip is
			// entered.
			ctlPollZipCode.RegisterLeave(OnLeave_ZipCode);

			layout.NewLine();

			ctlElectionAnalysisEnabled = layout.CreateCheckBox("Enabled for election analysis", 300, sqlprecinct.ElectionAnalysisEnabled);
			ctlPollWatchEnabled = layout.CreateCheckBox("Enabled for poll watching", 300, sqlprecinct.PollWatchEnabled);

			layout.CloseGroup();
			layout.CloseColumn();

			layout.OpenColumn(140);
			// Goals are percentages of a voter count; the voter term is taken from global settings
			// and lower-cased for the group title.
			var right = layout.OpenGroup("Goals (% of target " + context.@global.VoterTitle.ToLower() + " count)");

			ctlCanvassingGoal = layout.CreateDecimalBox("Canvassing Completed", 80, sqlprecinct.CanvassingGoal);
			ctlFavorableGoal = layout.CreateDecimalBox("Favorables Identified", 80, sqlprecinct.FavorablesGoal);
			ctlLawnSignGoal = layout.CreateDecimalBox("Lawn Signs Installed", 80, sqlprecinct.LawnSignsGoal);
			ctlVotedGoal = layout.CreateDecimalBox("Voted (Poll Watch)", 80, sqlprecinct.VotedGoal);

			layout.CloseGroup();

			layout.CloseColumn();

			// Makes the left and right groups the same height.
			layout.SyncHeights(left, right);

			// Locks the name on existing records, because uniqueness is checked only when
			// creating.
			if (!CreateNewFlag)
				ctlPrecinctName.ReadOnly = true;

			// An id of 0 means the record has not been saved yet, so the title says create.
			// Otherwise it shows the name followed by the id.
			if (sqlprecinct.PrecinctId.Data == 0)
				Text = "Create New Precinct Card";
			else
				Text = sqlprecinct.PrecinctName.Text + " (" + sqlprecinct.PrecinctId.Data.ToString() + ") Precinct Card";
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
	}
}
