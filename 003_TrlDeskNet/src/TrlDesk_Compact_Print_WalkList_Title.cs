/*
 * Builds a one-field panel that asks for the walking-list report title, prefilled with "Walking
 * List" inside a single layout section. Processing always returns OK, and there is nothing to
 * verify.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>Compact print walk list.</summary>
	public class TrlDesk_Compact_Print_WalkList_Title : TrlDesk_Panel_Process
	{
		public ExtDesk_CheckBox		ctlNewPageOnStreetChange			;
		public ExtDesk_CheckBox		ctlOddEvenOrder						;
		public ExtDesk_CheckBox		ctlPrintGridLines					;
		public ExtDesk_CheckBox		ctlStartStreetOnOddPage				;
		public ExtDesk_TextBox		ctlTitle							;
		/// <summary>Constructor.</summary>
		public TrlDesk_Compact_Print_WalkList_Title(TrlCore_Context context,Control controlOwner):base(context,controlOwner)
		{
			
			WindowId									= 51813		;
		 	WindowPreferenceVersion						=  1		;
		}
		/// <summary>Process form button.</summary>
		public override DialogResult ActionProcess(object sender,EventArgs evArgs)
		{
			return DialogResult.OK;
		}
		/// <summary>Prepare controls.</summary>
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
			Text = "Walking List";
			// The layout position moves 10 down and 10 right before the section opens, so the
			// title box is inset from the panel edge.
			layout.y+=10;
		    layout.x+=10;
			layout.OpenSection();
			//  Create control for title.
			ctlTitle						= layout.CreateTextBox      ("Report Title"					,250 ,255				)			;
			ctlTitle						.Text									 = "Walking List"												;
			layout.CloseSection();

		}
		/// <summary>Verify parameters.</summary>
		public override void VerifyParameters()
		{
		}                       
	}
}
