/*
 * Edits one voted-type row in a single-column card; the row holds a code and a description. The
 * constructor creates the table object and passes it to the base card as sqltable. PrepareControls
 * titles the card from the description, or with a create title when RecordID is 0, and binds one
 * text box to each of the two columns. Save, cancel and save-and-close are always shown; delete is
 * shown only for developers.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
{
	/// <summary>
	///	Summary description for TrlDesk_Card_VoterElectionType.
	/// </summary>
	public class TrlDesk_Card_VoterElectionTypes : TrlDesk_Panel_Card
	{
		#region Control Declarations

		private ExtDesk_GroupBox ctlGpElectionDates;
		private ExtDesk_TextBox ctlTypeCode;
		private ExtDesk_TextBox ctlTypeName;

		#endregion

		#region SQL Table Objects

        private TrlCore_SqlTable_VotedType sqlvoterelectiontypes;

		#endregion

		#region View Card Construction

		/// <summary>
		/// TrlDesk_Card_VoterElectionTypes
		/// </summary>
		public TrlDesk_Card_VoterElectionTypes(TrlCore_Context context, object objCreator) : 
			base(context, objCreator)
		{
			sqlvoterelectiontypes = new TrlCore_SqlTable_VotedType(context, true);

			this.WindowId = 52102;
			this.WindowPreferenceVersion = 1;
			//
			this.IncludeTabControl = false;
			//
			this.ShowSaveButton = true;
			this.ShowCancelButton = true;
			if (context.global.Developer) this.ShowDeleteButton = true;
			this.ShowPrintButton = false;
			this.ShowSaveAndCloseButton = true;
			//
			this.sqltable = sqlvoterelectiontypes;

		}

		#endregion

		#region Overrides

		/// <summary>
		/// GetTransactionDescription
		/// </summary>
		public override string GetTransactionDescription()
		{
			string strTransactionDescription;

			if (this.CreateNewFlag) strTransactionDescription = "Create ";
			else strTransactionDescription = "Update ";

			// Yields "Create Voter Election Type" when CreateNewFlag is set and "Update Voter
			// Election Type" otherwise.
			strTransactionDescription += "Voter Election Type";

			return (strTransactionDescription);

		}

		#endregion

		#region Layout

		/// <summary>
		/// PrepareControls
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{

			// Header

			if (sqlvoterelectiontypes.RecordID == 0) this.Text = "Create New - Voted Method Type";
			else this.Text = sqlvoterelectiontypes.Description.Text +
				" Voted Method Type Card";

			// Coordinate Controls

			layout.EventHandler_Activity = new EventHandler(ActionActivity);

			// ***** Primary Section and Column *****

			layout.OpenSection();
			layout.OpenColumn();

			// Voter Type

			ctlGpElectionDates = layout.OpenGroup("Voted Type Information");
			ctlGpElectionDates.HeaderOnly = true;

			ctlTypeCode =  layout.CreateTextBox("Type Code", 150,
				sqlvoterelectiontypes.Code,true);
			ctlTypeName =  layout.CreateTextBox("Voted Type Name", 150,
                sqlvoterelectiontypes.Description,true);

			layout.CloseGroup();

			layout.CloseColumn();
			
			layout.CloseSection();

		}

		#endregion

		#region Menu Overrides

		/// <summary>
		/// Both menu overrides are empty, so no Edit or File menu entries are added by this card.
		/// </summary>
		public override void PrepareMenu_Edit(
			ExtDesk_ToolStripDropDownButton menuedit,
			ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
			ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		#endregion
	}

	}
