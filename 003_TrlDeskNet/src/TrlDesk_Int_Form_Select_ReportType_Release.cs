/*
 * Form counterpart of the report picker. It lists the same two report ids and preselects the
 * second, then closes back to the parent form with an OK or Cancel result. The caller inspects
 * that result along with ctlListBox's selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Int_Form_Select_ReportType_Release : TrlDesk_Int_Form {
	  public new TrlCore_Context context {
	    get { return base.context; }
	  }
    private ExtDesk_Button ctlcancel;
    private ExtDesk_Button ctlok;
    public ExtDesk_ListBox ctlListBox;
    public TrlDesk_Int_Form_Select_ReportType_Release(
	      TrlCore_Context context, ExtDesk_Form frmPar)
      : base(context, frmPar) {
      // Controls are built in the constructor, so the form is complete as soon as it is created.
      Initialize();
    }

    public void Initialize() {
      ExtDesk_Layout layout = new ExtDesk_Layout(context, this);
      this.Text = " Select a report to print";
      ExtDesk_GroupPanel groupPanel = layout.OpenGroupPanel("Reports",
          ExtDesk_Icon.print24, 210, 225);
      groupPanel.HeaderOnly = true;
      layout.y += 5;
      ctlListBox = layout.CreateListBox(groupPanel.Width - 20, 200);
      ctlListBox.Dock = DockStyle.Fill;
      ctlListBox.Add("Assigned List    ", 9112);
      ctlListBox.Add("Status List", 9113);
      ctlListBox.SelectedIndex = 1;
      layout.CloseGroupPanel();
      ctlok = layout.CreateButton("OK", 125, OnClickOK);
      ctlcancel = layout.CreateButton("Cancel", 125, OnClickCancel);
    }

    /// <summary>
    /// Both handlers set DialogResult before returning to the parent so the caller sees the choice.
    /// Any exception goes to ProcessException instead of escaping the click event.
    /// </summary>
    private void OnClickCancel(object sender, EventArgs evArgs) {
      try {
        DialogResult = DialogResult.Cancel;
        ReturnToParentForm();
      } catch (Exception exception) {
        ProcessException(exception);
      }
    }

    private void OnClickOK(object sender, EventArgs evArgs) {
      try {
        DialogResult = DialogResult.OK;
        ReturnToParentForm();
      } catch (Exception exception) {
        ProcessException(exception);
      }
    }

  }
}
