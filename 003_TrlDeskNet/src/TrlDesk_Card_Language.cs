/*
 * Gives a card for a language record with a single Language text field. The constructor throws
 * unless the language table is the master. It hides the Save button and shows Delete.
 */
#pragma warning disable CA1305
#pragma warning disable CA1063 // Implement IDisposable Correctly
#pragma warning disable IDE0008 // Use explicit type
#pragma warning disable IDE0052 // Remove unread private members
#pragma warning disable IDE0058 // Expression value is never used
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using system = System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;


namespace TrlDeskNet
{
	public class TrlDesk_Card_Language : TrlDesk_Panel_Card
	{	
	
		#region sql
		
		public TrlCore_SqlTable_Language sqllanguage;

		#endregion
	
		#region constructor
		
		public TrlDesk_Card_Language(TrlCore_Context context, object objCreator) : base (context, objCreator)
		{
			sqllanguage = new TrlCore_SqlTable_Language(context);
			
		    this.WindowId = 52048;
		    this.WindowPreferenceVersion = 1;
		    // Building the card fails with an exception unless the table is the master.
		    if (sqllanguage.IsMaster == false) throw new ExtCore_Exception();
			this.ShowSaveButton = false;
			this.ShowDeleteButton = true;
			this.sqltable = sqllanguage;
		}

		#endregion

		#region PrepareControls

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			#region define controls on card

			layout.EventHandler_Activity = ActionActivity;

			layout.OpenColumn();
			layout.CreateTextBox("Language",250,sqllanguage.Language, true, 0, 0);
			layout.CloseColumn();

			#endregion
		}
		#endregion
		#region Methods

		/// <summary>
		/// Adds no parameter checks of its own.
		/// </summary>
		public override void VerifyParameters()
		{
		}

		#endregion	
	}
}
