using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet {
public class TrlDesk_Compact_Print_Note : TrlDesk_Panel_Info {
public ExtDeskNet.ExtDesk_TextBox	ctlNote;

public TrlDesk_Compact_Print_Note ( TrlCore.TrlCore_Context context, Control controlOwner ) : base ( context, controlOwner ) {
	WindowId = 51800;
	WindowPreferenceVersion = 1;
	return;
	}

protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout) {
	Text = "Authorized Committee Information";
	layout.OpenColumn ();
	ctlNote =  layout.CreateTextBox ("Note", 350, 350 );
	layout.CloseColumn ();
	}
protected override DialogResult Validate (object sender, System.EventArgs evArgs) {
	return DialogResult.OK;
	}
public override void VerifyParameters () {
	return;
	}
}
}
