/*
 * Shows a modal help popup, with a web browser filling the panel under a top tool strip that holds
 * a drop-down list and a Search Help button. OnClickLaunch builds the panel from the sender's
 * context, shows it modally and frees it once the dialog closes. The controls are built in
 * PrepareControlsAsync because creating the browser is awaited, while the synchronous
 * PrepareControls does nothing.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
  public class TrlDesk_Compact_FlashHelp : TrlDesk_Panel_Popup {
    /// <summary>
    /// Drop-down list in the tool strip, read by OnClickSearch.
    /// </summary>
    ExtDesk_ToolStripComboBox ctlTSCombo;
    /// <summary>
    /// Browser created by PrepareControlsAsync and docked to fill the panel.
    /// </summary>
    ExtDesk_WebBrowser ctlBrowser;

    public TrlDesk_Compact_FlashHelp(TrlCore_Context context,Control controlOwner) : base(context,controlOwner) {
      this.WindowId = (int)TrlCore_Enum_CompactWin.FlashHelp;        // Must be set
      this.WindowPreferenceVersion = 1;  // Must be set

      // Points the browser at the online help start page.
      ctlBrowser.Navigate("https://www.helpcenter.example/help/");
    }

    // ***********************************************************************
    // ****************************************************** OnClickLaunch
    // ***********************************************************************
    public static void OnClickLaunch(object sender,System.EventArgs eventargs) {
      // sender must be a Control that is also an ExtDesk_Form, or the casts here and below throw
      // InvalidCastException.
      TrlCore_Context context = (TrlCore_Context)((Control)sender).GetContext();
      TrlDesk_Compact_FlashHelp panel = new TrlDesk_Compact_FlashHelp(context,(ExtDesk_Form)sender);
      panel.LaunchAsModalDialog();
      // Runs only after the modal dialog closes, releasing the panel's resources.
      panel.FreeResources();
    }

    // ************************************************************************
    // ============================================================ OnClickSearch
    // ************************************************************************
    public void OnClickSearch(object sender,System.EventArgs evArgs) {
      // Handler wired to the Search Help button; it branches on whether the first list entry is
      // selected.
      if (ctlTSCombo.SelectedIndex == 0) { }
    }

    // ***********************************************************************
    // **************************************************** PrepareControls
    // ***********************************************************************
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout) {
    }

    // ***********************************************************************
    // ******************************************** PrepareControlsAsync
    // ***********************************************************************
    protected override async System.Threading.Tasks.Task<int> PrepareControlsAsync(ExtDesk_Panel panel,ExtDesk_Layout layout) {
      // The browser is created at 292 by 273 with no start address, then docked to fill the panel.
      ctlBrowser = await layout.CreateWebBrowserAsync(292,273,(string)null);
      ctlBrowser.Dock = DockStyle.Fill;
      PrepareControls_ToolStrip(layout);
      return 0;
    }

    // ************************************************************************
    // ================================================= PrepareControls_ToolStrip
    // ************************************************************************
    public void PrepareControls_ToolStrip(ExtDesk_Layout layout) {
      ExtDesk_ToolStrip ctltstrip = new ExtDesk_ToolStrip((ExtCore_Context)context);
      ctltstrip.Dock = DockStyle.None;
      ctlTSCombo = ctltstrip.AddComboBox();
      // Sets the width to 120, then widens the drop-down by 120 beyond its current width;
      // DropDownList means entries can only be picked, not typed.
      ctlTSCombo.Width = +120;
      ctlTSCombo.DropDownWidth += 120;
      ctlTSCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      ctltstrip.AddSeparator();
      ctltstrip.AddButton("Search Help","Search Help",ExtDesk_Icon.image16,new System.EventHandler(OnClickSearch));
      // The tool strip panel takes the popup's width and docks at the top.
      ExtDesk_ToolStripPanel tspsearch = layout.CreateToolStripPanel("ToolStrip",base.Width);
      tspsearch.Dock = DockStyle.Top;
      tspsearch.Controls.Add(ctltstrip);
    }

    /// <summary>
    /// There are no parameters to check for this popup.
    /// </summary>
    public override void VerifyParameters() {
    }
  }
}
