using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>Ask how to punch out when the last punch in was yesterday.</summary>
	public class TrlDesk_Compact_PunchOutQuestion : TrlDesk_Panel_Popup
	{
		//  Other page objects.
		public TrlCore_SqlTable_TimeLog			sqltimelog			;
		// Medium section.
		public ExtDesk_RadioButton				ctlYesterday        ;
		/// <summary>
		/// Neither radio button starts checked, so OnClickOK requires the user to pick one.
		/// </summary>
		public ExtDesk_RadioButton				ctlCurrent          ;


		/// <summary>Constructor.</summary>
		public TrlDesk_Compact_PunchOutQuestion(TrlCore_Context context,Control controlOwner):base(context,controlOwner)
		{		
			WindowId									= 53752				;
		 	WindowPreferenceVersion						=  1				;
		}		
		/// <summary>Handle OK button click.</summary>
		/// <param name="sender">Sending object, which is button in this case.</param>
		/// <param name="evArgs">Event arguments.</param>
		protected override void OnClickOK(object sender, EventArgs evArgs)
		{

			//  Determine if either of the required radio buttons are checked. 
			if ((!ctlYesterday.Checked) && (!ctlCurrent.Checked) )
			{
				// The dialog stays open until an option is chosen.
				ExtDesk_Util.DisplayError("Please select one of the above options.");
				return;
			}

			//  Now do the standard OK action.
			StandardOK() ;
		}

		/// <summary>Prepare OK and Cancel buttons.</summary>
		public override void PrepareControlButtons()
		{
			//  Make "OK" and "Cancel" buttons.
			CreateControlButton_Cancel	()															;
			// Enter triggers OK, which still goes through the selection check in OnClickOK.
			AcceptButton				= CreateControlButton_OK()									;
		}

		/// <summary>Prepare the controls for the tab page.</summary>
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{

			Text = "Punch Out Option";
			layout.OpenColumn();

			// sqltimelog must be set before the dialog is prepared, since its EndTime is read
			// here. "t" gives the short time in the current culture.
			string header = "You last punched in yesterday at " + sqltimelog.EndTime.Data.ToString("t") + ".";
			header +=       "  This might indicate that you unintentionally neglected to punch out yesterday.  " ;
			header +=       "  Please select one of the following options:";
			layout.CreateLabel(header,360,60);
			layout.NewLine();
			ctlYesterday		= layout.CreateRadioButton	("Punch out yesterday -- I'll provide the correct time."		,360	)		;
			ctlCurrent			= layout.CreateRadioButton	("Punch out with the current time."								,360   )		;

			layout.CloseColumn();
		}
	}
}
