/*
 * Card for editing one search phrase record: the phrase text plus flags for rank monitoring,
 * non-profit and political type, all bound to sqlsearchphrase, with the save button hidden.
 */
using System;

using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Int_Card_SearchPhrase : TrlDesk_Panel_Card
	{
		

		public ExtDesk_CheckBox ctlMonitorRank;
		public ExtDesk_CheckBox ctlNonProfit;
		public ExtDesk_CheckBox ctlPolitical;
		public ExtDesk_TextBox ctlSearchPhrase;

		public TrlCore_SqlTable_SearchPhrase sqlsearchphrase;

		public TrlDesk_Int_Card_SearchPhrase(TrlCore_Context context, object objOwner) : base(context, objOwner)
		{			
			sqlsearchphrase = new TrlCore_SqlTable_SearchPhrase(context);
			
			WindowId = (int)TrlCore_Enum_Int_CardWin.SearchPhrase;
			WindowPreferenceVersion = 1;

			ShowSaveButton = false;

			// Makes sqlsearchphrase the base card's record table.
			sqltable = sqlsearchphrase;

		
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);
			
			layout.OpenColumn();

			

			ctlSearchPhrase = layout.CreateTextBox("Search Phrase", 350, sqlsearchphrase.SearchPhrase, true, 0, 0);
			ctlMonitorRank = layout.CreateCheckBox("Monitor Search Rank", 200, sqlsearchphrase.MonitorSearchRank);

			layout.y += 4;
			ctlNonProfit = layout.CreateCheckBox("Non-Profit", 200, sqlsearchphrase.Type_NonProfit);
			ctlPolitical = layout.CreateCheckBox("Political", 200, sqlsearchphrase.Type_Political);


			layout.CloseColumn();


		}
		
		/// <summary>
		/// Returns 1 and moves focus to the phrase box when the phrase is empty or only whitespace;
		/// otherwise returns 0.
		/// </summary>
		public virtual int Validate()
		{
			if (ctlSearchPhrase.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError("Please supply search phrase.");
				ctlSearchPhrase.Focus();
				return 1;
			}


			return 0;
		}

		public override void VerifyParameters()
		{

		}


	}
}
