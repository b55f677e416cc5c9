using System;
using System.Windows.Forms;
using System.Data;                      // ROW, etc.
using System.Collections.Generic;       // List<...>

using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
	//-------------------------------------------------------------------------------------
	// Window to update the begin / hold / end time of marketing notion requests
	//-------------------------------------------------------------------------------------
	public class TrlDesk_Compact_MarketingNotionRequest_Update : TrlDesk_Panel_Info
	{
		// Primary fields
		// Controls
		public  ExtDesk_CheckBox                        ctlUpdateTime;
		public  ExtDesk_DateTimePicker                  ctlSetUpdateTime;
        // Generic function name
        public  string                                  StrFunction;    // "Begin" / "Hold" / "End"
		//-------------------------------------------------------------------------------------
		// Constructor
		//-------------------------------------------------------------------------------------
		public TrlDesk_Compact_MarketingNotionRequest_Update(TrlCore_Context context,Control controlOwner)
			: base(context,controlOwner)
		{
			WindowId						= 51785;
            WindowPreferenceVersion         = 1;
		}
		//-------------------------------------------------------------------------------------
		// Prepare controls
		//-------------------------------------------------------------------------------------
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
			// Window is displayed
			Text = "Update Marketing Notion Requests - " + StrFunction;
			
			layout.OpenColumn();							// Begin column
			ctlUpdateTime       = layout.CreateCheckBox("Update Time",true);
            ctlSetUpdateTime    = layout.CreateDateTimePicker( StrFunction + ":",100,false);
            ctlSetUpdateTime.ShowCheckBox = false;
			ctlSetUpdateTime.Value = DateTime.Now;
            layout.CloseColumn();							// End column

		}
		//-------------------------------------------------------------------------------------
		// Validate
		//-------------------------------------------------------------------------------------
		protected override DialogResult Validate(object sender,EventArgs evArgs)
		{
			return(DialogResult.OK);
		}

		//-------------------------------------------------------------------------------------
		// Verify parameters (throw abend if problem found)
		//-------------------------------------------------------------------------------------
		public override void VerifyParameters()
		{
			// Verify required parameters are present
			if ( StrFunction				== null	) ExtCore_Util.Abend_ParameterMissing(context,ExtCore_Debug.GetSourceLoc(),"strFunction"		);
		}
	}
}
