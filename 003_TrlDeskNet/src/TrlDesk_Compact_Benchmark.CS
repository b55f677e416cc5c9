using ExtDeskNet;
using System;

using ExtCore;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Compact_Benchmark : TrlDesk_Panel_Process {
	public ExtDesk_CheckBox ctlTranslateToNumeric;
	public ExtDesk_IntegerBox ctlIterations;

//===========================================================================
// TrlDesk_Compact_Benchmark -- .
//===========================================================================
public TrlDesk_Compact_Benchmark (TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner) {
	WindowId = 51574;
	WindowPreferenceVersion = 1;
	AutoAccept = true;
	AutoCancel = true;
} //end of TrlDesk_Compact_Benchmark

//===========================================================================
// ActionProcess -- .
//===========================================================================
public override System.Windows.Forms.DialogResult ActionProcess (object sender = null, EventArgs eventargs = null) {
	int kount, pos;
	decimal value;
	DateTime dateStart, dateEnd;
	TimeSpan span; 
	string number1 = "3456.20";
	string number2 = "1246.11";
	string number3 = "7892.10";
	string number4 = "3256.25";
	string testnumber = "";

	if (ctlIterations.Data == 0) {
		ExtDesk_Util.DisplayError (this, "Please enter the number of iterations to perform.");
		return System.Windows.Forms.DialogResult.Abort;
		}	

	//------------------------------------------------------------------
	// Main loop.
	//------------------------------------------------------------------
	dateStart = DateTime.Now;
	pos = 0;
	for (kount = 0; kount < ctlIterations.Data; kount++) {
		if (ctlTranslateToNumeric.Checked == true) {
			try {
				++pos;
				if (pos == 5)
					pos = 1;
				switch (pos) {
					case 1: 
						testnumber = number1;
						break;
					case 2:
						testnumber = number2;
						break;
					case 3: 
						testnumber = number3;
						break;
					case 4: 
						testnumber = number4;
						break;
					default:
						throw new ExtCore_Exception (null, ExtCore_Debug.GetSourceLoc ("ActionProcess"));
						}
				value = decimal.Parse (testnumber);
				} catch (Exception e) {
					throw;
					}
			} //end of if Translate to Numeric

	} //end of kount loop
	dateEnd = DateTime.Now;
	span = dateEnd - dateStart;
	ExtCore_Util.DisplayResult (context, "time span = " + span.ToString ());
	return System.Windows.Forms.DialogResult.OK;
} //end of ActionProcess

//===========================================================================
// Launch -- . 
//===========================================================================
public static void Launch (object sender, EventArgs evArgs) {
	TrlCore_Context context = (TrlCore_Context) ((ExtCore_Context) sender.GetContext ());
	TrlDesk_Compact_Benchmark dlg = new TrlDesk_Compact_Benchmark (context, null);
	dlg.LaunchAsModalDialog ();
	dlg.FreeResources ();
} //end of Launch

//===========================================================================
// PrepareControls -- .
//===========================================================================
protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout) {
	this.SupportsResizing = true;
	layout.OpenColumn ();
	ctlTranslateToNumeric = layout.CreateCheckBox ("Translate to numeric", 250);
	layout.y += 10;
	ctlIterations = layout.CreateIntegerBox ("Iterations", 100);
	layout.CloseColumn ();
	} //end of PrepareControls

//===========================================================================
// VerifyParameters -- .
//===========================================================================
public override void VerifyParameters () {
	} //end of VerifyParameters

} //end of class TrlDesk_Compact_Benchmark
} //end of namespace TrlDeskNet
