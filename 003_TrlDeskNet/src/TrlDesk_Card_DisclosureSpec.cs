/*
 * Edits one disclosure specification record in a card window. The constructor binds a
 * TrlCore_SqlTable_DisclosureSpec as the card's table. PrepareControls builds controls bound to
 * that record's columns and adds an Expenditure tab. Validate checks the typed description against
 * the loaded record and the database, returning 0 to accept and 1 to reject.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_DisclosureSpec : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlLimitAggregateToElection;
		public ExtDesk_CheckBox ctlUseDepositDate;
		public ExtDesk_ComboBox ctlAggregateStartType;
		public ExtDesk_ComboBox ctlFormat;
		public ExtDesk_ComboBox ctlSubmissionType;
		public ExtDesk_TextBox ctlDescription;
		public ExtDesk_TextBox ctlDisclosureID;
		public TrlCore_SqlTable_DisclosureSpec sqldisclosurespec;

		public TrlDesk_Card_DisclosureSpec(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			sqldisclosurespec = new TrlCore_SqlTable_DisclosureSpec(context);
			WindowId = 52009;
			WindowPreferenceVersion = 1;
			
			// Construction fails with an exception built from null unless the new table object
			// reports IsMaster.
			if (!sqldisclosurespec.IsMaster) throw new ExtCore_Exception(null);
			
			ShowSaveButton = false;
			ShowDeleteButton = true;
			IncludeTabControl = true;
			// Assigning sqltable gives the base card the same record whose columns the controls
			// below are bound to.
			sqltable = sqldisclosurespec;
		}
		
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn();
			ctlDisclosureID = layout.CreateTextBox("Disclosure ID",200,sqldisclosurespec.DisclosureSpecId,true);
			ctlDisclosureID.ReadOnly = true;
			ctlDescription = layout.CreateTextBox("Description",200,sqldisclosurespec.Description,true);
			layout.CloseColumn();
			
			layout.OpenColumn(120);
			ctlSubmissionType = layout.CreateComboBox("Submission Type",200,255,sqldisclosurespec.SubmissionType);
			ctlFormat = layout.CreateComboBox("Output File Format",200,255,sqldisclosurespec.Format);
			ctlAggregateStartType = layout.CreateComboBox("Aggregate Start Type",200,255,sqldisclosurespec.AggregateStartType);
			layout.CloseColumn();

			layout.OpenColumn();
			ctlUseDepositDate = layout.CreateCheckBox("Use Deposit Dates",200,sqldisclosurespec.UseDepositDate);
			// Moves the layout cursor up 4 units so the second check box sits closer to the first.
			layout.y -= 4;
			ctlLimitAggregateToElection = layout.CreateCheckBox("Limit Aggregate to Election",200,sqldisclosurespec.LimitAggregateToElection);
			layout.CloseColumn();

			ctlSubmissionType.Add("<none>",0);
			ctlSubmissionType.Add("Upload transactions",47371);
			ctlSubmissionType.Add("Upload report",47372);

			ctlFormat.Add("<none>",0);
			ctlFormat.Add("CSV",47356);
			ctlFormat.Add("Fixed Width Columns",47357);
			ctlFormat.Add("XML",47355);

			ctlAggregateStartType.Add("<none>",0);
			ctlAggregateStartType.Add("Day After Last Election",47364);
			ctlAggregateStartType.Add("January 1st",47365);
			
			ctlAggregateStartType.AutoSizeDropDownWidth();
			
			PrepareControls_Expenditure();
		}
		
		public void PrepareControls_Expenditure()
		{
			ExtDesk_Layout layout;
			ExtDesk_TabPage tabpage;
			
			tabpage = CreateTabPage("Expenditure");
			layout = tabpage.OpenLayout();
			layout.EventHandler_Activity = ActionActivity;
			int intlabelwidth = layout.intLabelWidth;
			layout.OpenColumn();

			layout.CloseColumn();
			tabpage.CloseLayout();
		}
		
		public override int Validate()
		{
			int ret;

			if (ctlDescription.Text == "")
			{
				ExtDesk_Util.DisplayError("Please enter description.");
				return 1;
			}
			// The lookup uses a separate table instance so it does not touch the card's own loaded
			// record, which is reached through this.sqldisclosurespec.
			TrlCore_SqlTable_DisclosureSpec sqldisclosurespec = new TrlCore_SqlTable_DisclosureSpec(context);
			sqldisclosurespec.SelectColumn(sqldisclosurespec.DisclosureSpecId);
			// The duplicate query runs only when the description differs from the loaded one,
			// ignoring case. A record re-saved under its own name therefore passes, and loaded
			// "Annual" with typed "annual" skips the query.
			if (ctlDescription.Text.ToLower() != this.sqldisclosurespec.Description.Text.ToLower())
			{
				sqldisclosurespec.AltWhere(sqldisclosurespec.Description,"=",ctlDescription.Text);
				ret = sqldisclosurespec.SqlReadConditional();
				// SqlReadConditional returning 0 is read as a matching row found, so another spec
				// already uses this description.
				if (ret == 0)
				{
					ExtDesk_Util.DisplayError("Disclosure specification \"" + ctlDescription.Text + "\" already exists.");
					return 1;
				}
			}
			return 0;
		}
	}
}
