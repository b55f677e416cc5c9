/*
 * Info panel offering a single-choice list of two printable reports, each carried with a numeric
 * id, with the first one preselected. Validate always accepts, so the caller reads the chosen
 * entry from the public ctlListBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Int_Form_Select_ReportType_Product : TrlDesk_Panel_Info {
	  public new TrlCore_Context context {
	    get { return base.context; }
	  }
    public ExtDesk_ListBox ctlListBox;
    public TrlDesk_Int_Form_Select_ReportType_Product(
	      TrlCore_Context context, Control controlOwner)
      : base(context, controlOwner) {
    }

    protected override void PrepareControls(ExtDesk_Panel panel,
        ExtDesk_Layout layout) {
      this.Text = " Select a report to print";
      ExtDesk_GroupPanel groupPanel = layout.OpenGroupPanel("Reports",
          ExtDesk_Icon.print24, 300, 200);
      groupPanel.HeaderOnly = true;
      layout.y += 5;
      // The list is sized 20 smaller than the group panel and then docked to fill it, so it
      // follows the panel as the panel is anchored and resized.
      ctlListBox = layout.CreateListBox(groupPanel.Width - 20,
          groupPanel.Height - 20);
      ctlListBox.Dock = DockStyle.Fill;
      ctlListBox.Add("Assigned Task List    ", 9112);
      ctlListBox.Add("Task Status List", 9113);
      ctlListBox.SelectedIndex = 0;
      layout.CloseGroupPanel();
      groupPanel.AnchorAllSides();
    }

    protected override DialogResult Validate(object sender, EventArgs evArgs) {
      return DialogResult.OK;
    }

    public override void VerifyParameters() { }
  }
}
