using System;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;

namespace ExtDeskNet
{
  //<exclude> documented not
  public class ExtDesk_MenuStrip : MenuStrip
  {
    #region Properties
    public ExtCore_Context context {get;set;}
    /// <summary>
    /// The control's own Tag slot holds the extension object set in the constructor, so the public
    /// Tag is redirected to the extension.
    /// </summary>
    public ExtDesk_Control_Extension Extension => (ExtDesk_Control_Extension) base.Tag;
    public new object  Tag
      {
      get
        {
        return Extension.Tag;
        }
      set
        {
        Extension.Tag = value;
        }
      }
    public bool HideText { get;set;}
    /// <summary>
    /// Every add helper hides the new item while this is true; AddButton_ShowAdvanced sets it so
    /// that everything added after the toggle starts hidden as advanced content.
    /// </summary>
    public bool HideWhileCreating {get;set;}
    // ctlShowAdvanced
    public ExtDesk_ToolStripButton ctlShowAdvanced {get;set;}
    private EventHandler  EventHandler_AdvancedStateChanged  {get;set;}

    // Subordinate tool strip panel if any.
    public ExtDesk_ToolStripPanel toolstrippanel { get; set;}

    // Panel containing this tool strip if any.
    public ExtDesk_Panel panelContainer { get; set;}

    #endregion
    #region Constructors
    //<exclude/>
    public ExtDesk_MenuStrip(ExtCore_Context context)
    {
      this.context = context;
      // The extension must exist before SetupContextMenu, which writes
      // Extension.menuitemProperties in developer mode.
      base.Tag = new ExtDesk_Control_Extension(context, this);
      this.Cursor = Cursors.Default;

      SetupContextMenu();
      // Item reordering by the user is allowed only in developer mode.
      if (context.@global.Developer)
        this.AllowItemReorder = true;
    }
    #endregion
    #region Methods

    // Adds a button.
    public ExtDesk_ToolStripButton AddButton(
    string                strLabel,
    string                strTooltip,
    Image                 image,
    EventHandler          eventhandler)
      {
      // Text is dropped only when an image exists, so a button never ends up with neither label
      // nor image.
      if (this.HideText && image != null)
        strLabel = null;
      ExtDesk_ToolStripButton button = new ExtDesk_ToolStripButton(context, strLabel, image, eventhandler);
      button.ToolTipText = strTooltip;

      if (HideWhileCreating)
        button.Visible = false;

      Items.Add(button);
      return button;
      }

    // Adds a button.
    public ExtDesk_ToolStripButton AddButton(
    string                strLabel,
    string                strTooltip,
    Image                 image,
    EventHandler          eventhandler,
    object                objTag)
      {
      if (this.HideText && image != null)
        strLabel = null;
      ExtDesk_ToolStripButton button = new ExtDesk_ToolStripButton(context, strLabel, image, eventhandler);
      button.ToolTipText = strTooltip;
      button.Tag = objTag;

      if (HideWhileCreating)
        button.Visible = false;

      Items.Add(button);
      return button;
      }

    // Adds a button.
    public ExtDesk_ToolStripButton AddButton(
    string                strLabel,
    string                strTooltipOff,
    string                strTooltipOn,
    Bitmap                bitmapOff,
    Bitmap                bitmapOn,
    EventHandler          eventhandler)
      {
      if (this.HideText && bitmapOff != null)
        strLabel = null;
      ExtDesk_ToolStripButton button = new ExtDesk_ToolStripButton(context, strLabel, bitmapOff, eventhandler);
      // The off tooltip and bitmap are the initial state; SetModal receives both pairs for
      // toggling.
      button.SetModal( strTooltipOff, strTooltipOn, bitmapOff, bitmapOn);
      button.ToolTipText = strTooltipOff;

      if (HideWhileCreating)
        button.Visible = false;

      Items.Add(button);
      return button;
      }

    // Adds a switch for advanced content.
    public void AddButton_ShowAdvanced()
      {
      // The separator comes before the toggle, and the toggle itself is added before
      // HideWhileCreating is set, so it stays visible while later items are hidden.
      AddSeparator();
      ctlShowAdvanced = AddButton(
        null,
        "Show advanced functions.",
        "Hide advanced functions.",
        ExtDesk_Icon.last_track_blue16,
        ExtDesk_Icon.first_track_blue16,
        OnClickShowAdvanced);
      // Not reset here, so every later item on this strip starts hidden until the toggle is
      // checked.
      HideWhileCreating = true;
      }

    // Adds a check box.
    public ExtDesk_ToolStripCheckBox AddCheckBox(
      string          strLabel,
      string          strToolTip)
      {
      ExtDesk_ToolStripCheckBox  ctlCheckBox = new ExtDesk_ToolStripCheckBox( context);

      // Set properties.
      ctlCheckBox.CheckBox.Text = strLabel;
      ctlCheckBox.ToolTipText = strToolTip;

      // Hide while hidden.
      if (HideWhileCreating)
        ctlCheckBox.Visible = false;

      // Add.
      Items.Add(ctlCheckBox);
      return ctlCheckBox;
      }

    // Adds a combo box.
    public ExtDesk_ToolStripComboBox AddComboBox()
      {
      return AddComboBox( null, 55);
      }

    // Adds a combo box.
    public ExtDesk_ToolStripComboBox AddComboBox( int intWidth)
      {
      return AddComboBox( null, intWidth);
      }

    // Adds a combo box.
    public ExtDesk_ToolStripComboBox AddComboBox(
      EventHandler  eventhandler,
      int                 intWidth)
      {
      // The handler argument is not attached to the combo box; only the width is applied, with
      // AutoSize off so the width sticks. The overloads without a width use 55.
      ExtDesk_ToolStripComboBox cbox = new ExtDesk_ToolStripComboBox(context);

      // Set properties.
      cbox.AutoSize = false;
      cbox.Width = intWidth;

      // Hide while hidden.
      if (HideWhileCreating)
        cbox.Visible = false;

      Items.Add(cbox);
      return cbox;
      }

    // Adds a drop down button.
    public ExtDesk_ToolStripDropDownButton AddDropDownButton(
    string                strLabel,
    string                strTooltip)
      {
      ExtDesk_ToolStripDropDownButton menu = new ExtDesk_ToolStripDropDownButton(context, strLabel);
      menu.ToolTipText = strTooltip;

      // Hide while hidden.
      if (HideWhileCreating)
        menu.Visible = false;

      Items.Add(menu);
      return menu;
      }

    // Adds a drop down button.
    public ExtDesk_ToolStripDropDownButton AddDropDownButton(
    string                strLabel,
    string                strTooltip,
    Image                 image)
      {
      ExtDesk_ToolStripDropDownButton menu = new ExtDesk_ToolStripDropDownButton(context, strLabel);
      menu.ToolTipText = strTooltip;
      menu.Image = image;

      // Hide while hidden.
      if (HideWhileCreating)
        menu.Visible = false;

      Items.Add(menu);
      return menu;
      }

    // Conditionally adds the help button if the help file exists.
    public ExtDesk_ToolStripButton AddHelpButton(
      string strName,
      EventHandler eventhandler)
      {
      ExtDesk_ToolStripButton ctlHelp = AddButton(
        null,
        "Display help information.",
        ExtDesk_Icon.help16,
        eventhandler);
      // The button is always added; a missing help entry only disables it.
      ctlHelp.Enabled = context.@global.IsHelpPresent( strName);
      return ctlHelp;
      }

    // Adds an integer box.
    public ExtDesk_ToolStripIntegerBox AddIntegerBox( string strToolTip)
      {
      ExtDesk_ToolStripIntegerBox  ctlIntegerBox = new ExtDesk_ToolStripIntegerBox( context);

      // Set properties.
      ctlIntegerBox.ToolTipText = strToolTip;

      // Hide while hidden.
      if (HideWhileCreating)
        ctlIntegerBox.Visible = false;

      // Add.
      Items.Add(ctlIntegerBox);
      return ctlIntegerBox;
      }

    // Adds an item.
    public ExtDesk_ToolStripMenuItem AddItem(string  strLabel)
      {
      return AddItem(  strLabel, null);
      }

    // Adds an item.
    public ExtDesk_ToolStripMenuItem AddItem(
    string                strLabel,
    string                StrToolTip)
      {
      ExtDesk_ToolStripMenuItem item = new ExtDesk_ToolStripMenuItem(context);
      item.Text = strLabel;
      // The underscore-prefixed label serves as the item name; duplicate labels produce duplicate
      // names.
      item.Name = "_" + strLabel;
      item.ToolTipText = StrToolTip;
      Items.Add(item);
      return item;
      }

    // Adds a label.
    public ExtDesk_ToolStripLabel AddLabel(string strLabel, string  StrToolTip)
      {
      ExtDesk_ToolStripLabel  ctlLabel = new ExtDesk_ToolStripLabel(context);
      ctlLabel.Text = strLabel;
      // A null tooltip falls back to the label text.
      if (StrToolTip == null) StrToolTip = strLabel;
      ctlLabel.ToolTipText = StrToolTip;

      // Hide while hidden.
      if (HideWhileCreating)
        ctlLabel.Visible = false;

      Items.Add(ctlLabel);
      return ctlLabel;
      }

    // Adds a menu item.
    public ExtDesk_ToolStripMenuItem AddMenuItem(
    string                strLabel,
    string                strToolTip)
      {
      ExtDesk_ToolStripMenuItem menuItem = new ExtDesk_ToolStripMenuItem(context , strLabel);
      menuItem.ToolTipText = strToolTip;

      // Hide while hidden.
      if (HideWhileCreating)
        menuItem.Visible = false;

      Items.Add(menuItem);
      return menuItem;
      }

    // Adds a separator if one is needed.
    public ExtDesk_ToolStripSeparator AddSeparator()
      {
      // Returns null when the strip is empty or already ends with a separator, so callers must
      // allow a null result and separators never double up.
      if (!IsSeparatorNeeded()) return null;

      ExtDesk_ToolStripSeparator separator = new ExtDesk_ToolStripSeparator(context);

      // Hide while hidden.
      if (HideWhileCreating)
        separator.Visible = false;

      Items.Add(separator);
      return separator;
      }

    // Adds a button.
    public ExtDesk_ToolStripSplitButton AddSplitButton(
    string                        strLabel,
    string                        strTooltip,
    System.Drawing.Image          image,
    EventHandler                  eventhandler)
      {
      ExtDesk_ToolStripSplitButton button = new ExtDesk_ToolStripSplitButton(context);
      button.Text = strLabel;
      button.ToolTipText = strTooltip;
      button.Image = image;
      button.RegisterClick(eventhandler);

      // Hide while hidden.
      if (HideWhileCreating)
        button.Visible = false;

      Items.Add(button);
      return button;
      }

    // Adds a text box.
    public ExtDesk_ToolStripTextBox AddTextBox(
      string  strToolTip)
      {
      ExtDesk_ToolStripTextBox  ctlTextbox = new ExtDesk_ToolStripTextBox(context);

      // Set properties.
      ctlTextbox.ToolTipText = strToolTip;

      // Hide while hidden.
      if (HideWhileCreating)
        ctlTextbox.Visible = false;

      // Add.
      Items.Add(ctlTextbox);
      return ctlTextbox;
      }

    // Self-anchoring: Anchors to the right margin and then the controls in turn.
    public void self( 
      Control  control)
      {
      // Right-aligns the container with the given control; throws if panelContainer is null.
      panelContainer.Left = control.Right - panelContainer.Width;
      }

    //
    // Anchors the control so that it adjusts accordingly.
    //
    public new void AnchorAllButBottom()
      {
      // Anchoring is applied to the container panel when present, since the container, not this
      // strip, is what gets laid out.
      if (panelContainer == null)
        ExtDesk_Control_ExtensionMethods.AnchorAllButBottom(this);
      else
        panelContainer.AnchorAllButBottom();
      }

    //
    // Anchors the control so that it adjusts accordingly.
    //
    public new void AnchorAllSides()
      {
      if (panelContainer == null)
        ExtDesk_Control_ExtensionMethods.AnchorAllSides(this);
      else
        panelContainer.AnchorAllSides();
      }

    /// <summary>
    /// Anchors the control so that it appears in the bottom right corner.
    /// </summary>
    public new void AnchorRight()
      {
      if (panelContainer == null)
        ExtDesk_Control_ExtensionMethods.AnchorRight(this);
      else
        panelContainer.AnchorRight();
      }

    /// <summary>
    /// Anchors the control so that it appears in the top right corner.
    /// </summary>
    public void AnchorTopRigt()
      {
      if (panelContainer == null)
        this.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      else
        panelContainer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      }

    // Creates the context menu strip for this control.
    public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
      {
      ExtDesk_ContextMenuStrip contextmenu = new ExtDesk_ContextMenuStrip( context);
      if (context.@global.Developer)
        {
        // Stored on the extension so the properties item can be reached outside this strip.
        Extension.menuitemProperties= contextmenu.CreateMenuItem(
          "[Internal] ToolStrip Properties...",
          null,
          OnClickControlProperties);
        Extension.menuitemProperties.Image = ExtDesk_Icon.properties16;
        // Internal extensions for development only.
        contextmenu.CreateMenuItem(
          "[Internal] ToolStrip Settings...",
          null,
          OnClickSettings);
        }
      return contextmenu;
      }

    //<exclude/>
    protected override void Dispose(bool disposing)
    {
      if (IsDisposed) return;
      if (disposing)
      {
        Extension.Deregister();
        // Clears the single registered handler so it is not kept alive after disposal.
        EventHandler_AdvancedStateChanged = null;
      }
      base.Dispose(disposing);
    }

    //
    // Hides the advanced portion of the tool strip
    //
    public void HideAdvancedToolStrip()
      {
      // Walks backward from the last item and stops at the toggle, so only items after it are
      // affected. The lower bound of 1 means index 0 is never touched, and with no toggle present
      // every item but the first is hidden.
      for (int i=Items.Count-1;1 <= i;i--)
        {
        // Stepdown.
        ToolStripItem item = Items[i];

        // Ok if found the show/hide control.
        if (item == ctlShowAdvanced) break;

        // Hide until then.
        item.Visible = false;
        }

      // Update toggle to new status.
      ctlShowAdvanced.GetExtension().SkipEventProcessing = true;
      ctlShowAdvanced.Checked = false;
      ctlShowAdvanced.GetExtension().SkipEventProcessing = false;
      }

    // Tests for help availability.
    public bool IsHelpPresent(
      string strName)
      {
      return true;
      }

    // Returns 'true' if a separator is needed.
    public bool IsSeparatorNeeded()
      {
      if (Items.Count == 0) return false;
      if (Items[Items.Count-1] is ExtDesk_ToolStripSeparator) return false;
      return true;
      }

    //
    // Display control properties when invoked by context menu.
    //
    public void OnClickControlProperties(
      object sender,
      EventArgs eventargs)
      {
// Bottom container.
      ExtDesk_Compact_PropertyGrid form1 = new ExtDesk_Compact_PropertyGrid( context, (ExtDesk_Form) this.TopLevelControl, this);
      // Each dialog is freed right after it closes; the strip is shown first, then its tool strip
      // panel if one is set.
      form1.LaunchAsModalDialog();
      form1.FreeResources();
// If there is a tool strip, the top container.
      if (toolstrippanel != null)
        {
        ExtDesk_Compact_PropertyGrid form2 = new ExtDesk_Compact_PropertyGrid( context, (ExtDesk_Form) this.TopLevelControl, toolstrippanel);
        form2.LaunchAsModalDialog();
        form2.FreeResources();
        }
      }

    // Launches the property display
    public void OnClickSettings(
      object sender,
      EventArgs eventargs)
      {
      ExtDesk_Compact_ToolStripSettings form = new ExtDesk_Compact_ToolStripSettings( context, this);
      form.toolstripSettings = this;
      form.LaunchAsModalDialog();
      form.FreeResources();
      }

    // Called when the user toggles the advanced functions.
    public void OnClickShowAdvanced(
      object    sender,
      EventArgs eventargs)
      {
      // Checked already reflects the new state when the click handler runs, so a checked toggle
      // means show.
      if (ctlShowAdvanced.Checked)
        {
        // Activate.
        ShowAdvancedToolStrip();
        }
      else
        {
        // Deactivate.
        HideAdvancedToolStrip();
        }
      // Update status.
      if (EventHandler_AdvancedStateChanged != null)
        EventHandler_AdvancedStateChanged( sender, eventargs);
      }

    // Registers the advanced tool strip state change handler.
    public void RegisterAdvancedStateChanged(
      EventHandler  eventhandler)
      {
      // Only one handler may be registered; a second registration throws.
      if (EventHandler_AdvancedStateChanged != null)
        {
        throw new ExtCore_Exception(
          null,
          "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_MenuStrip.CS",
          "RegisterAdvancedStateChanged",
          507);
        }
      EventHandler_AdvancedStateChanged += eventhandler;
      }

    // Removes the last item
    public void RemoveLastItem()
      {
      // Throws when the strip has no items.
      Items.RemoveAt(Items.Count-1);
      }

    // Sets up the context menu when desired.
    public void SetupContextMenu()
      {
      if (context.@global.Developer)
        this.SetContextMenuStrip( CreateContextMenuStrip());
      }

    //
    // Displays the advanced portion of the tool strip
    //
    public void ShowAdvancedToolStrip()
      {
      // Mirror of HideAdvancedToolStrip with the same bounds: items after the toggle are shown and
      // index 0 is skipped.
      for (int i=Items.Count-1;1 <= i;i--)
        {
        // Stepdown.
        ToolStripItem item = Items[i];

        // Ok if found the show/hide control.
        if (item == ctlShowAdvanced) break;

        // Show until then.
        item.Visible = true;
        }

      // Update toggle to new status.
      ctlShowAdvanced.GetExtension().SkipEventProcessing = true;
      ctlShowAdvanced.Checked = true;
      ctlShowAdvanced.GetExtension().SkipEventProcessing = false;
      }
    #endregion
  }
}
