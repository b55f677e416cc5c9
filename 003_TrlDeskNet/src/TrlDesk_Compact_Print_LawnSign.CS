using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet {

public class TrlDesk_Compact_Print_LawnSign : TrlDesk_Panel_Process {
public ExtDeskNet.ExtDesk_CheckBox	ctlPrintGridLines;
public ExtDeskNet.ExtDesk_TextBox	ctlTitle;

public TrlDesk_Compact_Print_LawnSign ( TrlCore.TrlCore_Context context, Control controlOwner ) : base ( context, controlOwner ) {
	WindowId = 51799;
	WindowPreferenceVersion = 1;
	return;
	}

public override DialogResult ActionProcess (object sender, System.EventArgs evArgs) {
	if ( ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked )
		ExtCore_User.SetRegistryBool ( context, 43752, ctlPrintGridLines.Checked);
	return DialogResult.OK;
	}
protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout) {
	Text = "Walking List";
	layout.OpenColumn();
	ctlTitle = layout.CreateTextBox ( "Report Title", 250, 255 );
	ctlTitle.Text = "Lawn Sign List";
	ctlPrintGridLines = layout.CreateCheckBox ( "Print Grid Lines", 300);
	ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool ( context, 43752 );
	ctlPrintGridLines.Checkpoint ();
	layout.CloseColumn();
	}
public override void VerifyParameters () {
	return;
	}
}
}
