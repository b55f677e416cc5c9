/*
 * Resizable message dialog with a rich text box and Close and Print buttons. Each static Launch
 * overload creates the form, runs Prepare, fills the text, shows it modally and then frees its
 * resources. PrepareControls makes the text read-only with no word wrap. The first overload can
 * make it editable, while the second keeps it read-only and accepts an optional owner panel. Print
 * opens the text box's print dialog.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_MessageBox:ExtDesk_Panel_Form
    /*********************************************************************************/
  {
    /// <summary>
    /// Held only for the form's lifetime; clicking it goes to OnClickPrint.
    /// </summary>
    ExtDesk_Button ctlPrint { get; set; }

    public ExtDesk_RichTextBox ctlMessage { get; set; }

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_MessageBox(ExtCore.ExtCore_Context context, System.Windows.Forms.Control controlOwner):
      base(context, controlOwner)
    {
      WindowId = 51932;
      WindowPreferenceVersion = 2;
    }

    /*********************************************************************************/
    // Operations

    public static void Launch(ExtCore.ExtCore_Context context, string strMessage, bool flgReadOnly)
    {
      ExtDesk_Compact_MessageBox Form = new ExtDesk_Compact_MessageBox(context, null);

      // Prepare runs before ctlMessage is touched, because ctlMessage is assigned only in
      // PrepareControls.
      Form.Prepare();

      // Overrides the read-only default set in PrepareControls; passing false lets the user edit
      // the shown text.
      Form.ctlMessage.ReadOnly = flgReadOnly;
      Form.ctlMessage.Text = strMessage;

      Form.LaunchAsModalDialog();
      // Resources are freed only after the modal dialog has returned.
      Form.FreeResources();
    }

    public static void Launch(ExtCore.ExtCore_Context context, string strMessage, ExtDesk_Panel panelOwner = null)
    {
      ExtDesk_Compact_MessageBox Form = new ExtDesk_Compact_MessageBox(context, panelOwner);

      Form.Prepare();

      // Leaves ReadOnly at the true set in PrepareControls.
      Form.ctlMessage.Text = strMessage;

      Form.LaunchAsModalDialog();
      Form.FreeResources();
    }

    public void OnClickPrint(object sender, System.EventArgs evArgs)
    {
      ctlMessage.ShowPrintDialog();
    }

    /*********************************************************************************/
    // Generated code

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "";

      SupportsResizing = true;

      // Lines.

      ctlMessage = layout.CreateRichTextBox(300, 240, true);

      ctlMessage.ReadOnly = true;
      // Without wrapping, long lines scroll horizontally instead of reflowing when the dialog is
      // resized.
      ctlMessage.WordWrap = false;

      ctlMessage.AnchorAllSides();

      CreateControlButton_Close();

      ctlPrint = CreateControlButton("Print", ExtDesk_Icon.print16, OnClickPrint);
    }

    /*********************************************************************************/
  }
}
