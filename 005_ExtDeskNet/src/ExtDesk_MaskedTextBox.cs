/*
 * A masked text box that sends its Tag through an extension object and offers an edit context menu
 * (undo, cut, copy, paste, delete, select all, and an optional Activity item). It also reports
 * text changes to the enclosing panel or form. Undo keeps a single snapshot: SaveUndoText stores
 * Text, Modified compares Text against it, and ActionUndo puts it back. CreateContextMenuStrip
 * must run before the menu opens, because OnOpening_ContextMenu reads the item fields it fills.
 * Setting InputMask applies one of four fixed masks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#region ReSharper

// ReSharper disable RedundantAttributeUsageProperty

#endregion

namespace ExtDeskNet
{
  //<exclude> documented not
  public class ExtDesk_MaskedTextBox : MaskedTextBox
  {
    #region Properties

    public ExtCore.ExtCore_Context context { get; set; }

    /// <summary>
    /// The constructor stores the extension in base.Tag. The Tag property below hides the base one
    /// and forwards to the extension's own Tag, so callers cannot overwrite the extension.
    /// </summary>
    public ExtDesk_Control_Extension Extension => (ExtDesk_Control_Extension) base.Tag;

    public new object Tag
    {
      get => Extension.Tag;
      set => Extension.Tag = value;
    }

    private ExtDesk_ToolStripMenuItem menuitemUndoStrip { get; set; }
    private ExtDesk_ToolStripMenuItem menuitemCopyStrip { get; set; }
    private ExtDesk_ToolStripMenuItem menuitemCutStrip { get; set; }
    private ExtDesk_ToolStripMenuItem menuitemPasteStrip { get; set; }
    private ExtDesk_ToolStripMenuItem menuitemDeleteStrip { get; set; }
    private ExtDesk_ToolStripMenuItem menuitemSelectAllStrip { get; set; }
    private ExtDesk_ToolStripMenuItem menuitemActivityStrip { get; set; }

    public EventHandler EventHandler_Activity { get; set; }

    // Input mask.
    private int _InputMask;

    public int InputMask
    {
      get => _InputMask;
      set
      {
        _InputMask = value;
        // Applies the mask at once. Values outside 0 to 3 change only TextMaskFormat and keep
        // whatever Mask was already set.
        SetInputMask(_InputMask);
      }
    }

    //<include file='Documentation/Dox.CS.xml' path='MyDox/MyMember'/>
    public ExtCore.ExtCore_DescObj Dobj { get; set; }

    public ExtDesk_Label ctlLabel { get; set; }

    //
    // Identifies whether the Debug features are used.
    //
    public bool DebugOpt { get; set; }

    // Captures whether the text box has been modified so that the
    // undo is activated or not.
    public new bool Modified
    {
      // True whenever Text differs from the snapshot, and assignments are ignored. Before
      // SaveUndoText is first called, UndoText is null, so even empty text counts as modified.
      get => Text == UndoText ? false : true;
      set {}
    }

    public string UndoText { get; set; }

    // This defines the context menu.
    public ExtDesk_ContextMenuStrip contextmenustrip => (ExtDesk_ContextMenuStrip) ContextMenuStrip;

    public int Data
    {
      // Parses the trimmed text. The parser's invalid flag is discarded, so what bad input yields
      // depends on ExtCore_Int32.Parse.
      get => ExtCore.ExtCore_Int32.Parse(context, Text.Trim(), out bool invalid);
      set => Text = value.ToString();
    }

    public decimal DecimalData
    {
      get => ExtCore.ExtCore_Decimal.Parse(context, Text.Trim(), out bool invalid);
      set => Text = value.ToString();
    }

    #endregion

    #region Constructors

    //<exclude/>
    public ExtDesk_MaskedTextBox(ExtCore.ExtCore_Context context)
    {
      this.context = context;
      // Must run before anything reads Extension or Tag, since both cast or dereference base.Tag.
      base.Tag = new ExtDesk_Control_Extension(context, this);
    }

    #endregion

    #region Methods

    //<exclude> internal documentation
    public void ActionActivity
    (
      object    sender,
      EventArgs eventargs
    )
    {
      try
      {
        EventHandler_Activity(this, eventargs);
      }
      catch (Exception exception)
      {
        // When the global shutdown flag ShutdownRequested_UnableToReconnect is set, the exception
        // is rethrown. Otherwise it is passed to ProcessException and does not leave the handler.
        // The OnContext handlers follow the same pattern.
        if (context.@global.ShutdownRequested_UnableToReconnect)
          throw;
        ExtCore.ExtCore_Util.ProcessException(context, exception);
      }
    }

    //<exclude> internal documentation
    public void ActionCopy()
    {
      // With no selection the whole text is copied.
      if (SelectionLength == 0)
        Clipboard.SetDataObject(Text);
      else
        Clipboard.SetDataObject(Text.Substring( SelectionStart, SelectionLength));
    }

    //<exclude> internal documentation
    public void ActionCut()
    {
      // A read-only box returns here, so Cut neither copies nor deletes.
      if (ReadOnly) return;
      ActionCopy();
      ActionDelete();
    }

    //<exclude> internal documentation
    public void ActionDelete()
    {
      if (ReadOnly) return;
      // With nothing selected, Delete clears the entire text rather than one character.
      if (SelectionLength != 0)
        Text = Text.Remove(SelectionStart, SelectionLength);
      else
        Text = "";
      // Sets the inherited MaskedTextBox flag, not the Modified property declared here, which
      // ignores assignment.
      base.Modified = true;
    }

    //<exclude> internal documentation
    public void ActionUndo()
    {
      // With no snapshot saved, undo clears the box.
      if (UndoText == null)
       Text = "";
      else
        Text = UndoText;
    }

    //
    // Creates the context menu for this control.
    //
    public void CreateContextMenuStrip()
    {
      this.SetContextMenuStrip(new ExtDesk_ContextMenuStrip(context));
      // The Activity item is created only if EventHandler_Activity is already set when this runs,
      // so assign the handler first.
      contextmenustrip.RegisterOpening(OnOpening_ContextMenu);
      /* Set Context Menu support. Item #1: Undo. */
      menuitemUndoStrip = contextmenustrip.CreateMenuItem
      (
        "&Undo",
        null,
        OnContextUndo
      );
      menuitemUndoStrip.Image = ExtDesk_Icon.undo_square16;
      /* Divider 1 */
      contextmenustrip.CreateDivider();
      /* Item #3: Cut. */
      menuitemCutStrip = contextmenustrip.CreateMenuItem
      (
        "Cu&t",
        null,
        OnContextCut
      );
      menuitemCutStrip.Image = ExtDesk_Icon.cut_clipboard16;
      /* Item #4: Copy. */
      menuitemCopyStrip = contextmenustrip.CreateMenuItem
      (
        "&Copy",
        null,
        OnContextCopy
      );
      menuitemCopyStrip.Image = ExtDesk_Icon.copy_clipboard16;
      /* Item #5: Paste. */
      menuitemPasteStrip = contextmenustrip.CreateMenuItem
      (
        "&Paste",
        null,
        OnContextPaste
      );
      menuitemPasteStrip.Image = ExtDesk_Icon.paste_clipboard16;
      /* Item #6: Delete. */
      menuitemDeleteStrip = contextmenustrip.CreateMenuItem
      (
        "&Delete",
        null,
        OnContextDelete
      );
      menuitemDeleteStrip.Image = ExtDesk_Icon.delete_x16;
      /* Divider 2 */
      contextmenustrip.CreateDivider();
      /* Item #8: Select all. */
      menuitemSelectAllStrip = contextmenustrip.CreateMenuItem
      (
        "Select &All",
        null,
        OnContextSelectAll
      );
      menuitemSelectAllStrip.Image = ExtDesk_Icon.select_all_16;
      // Add activity if any.
      if (EventHandler_Activity != null)
      {
        // Divider 3.
        contextmenustrip.CreateDivider();
        // Item #10: Activity (if needed).
        menuitemActivityStrip = contextmenustrip.CreateMenuItem
        (
          "Activity...",
          null,
          ActionActivity
        );
      }
    }

    //<exclude/>
    protected override void Dispose(bool disposing)
    {
      // Guards against a second disposal. The extension is deregistered only when disposing is
      // true, not on the finalizer path.
      if (IsDisposed) return;
      if (disposing)
        Extension.Deregister();
      base.Dispose(disposing);
    }

    //
    // Executes the Copy menu action.
    //
    public void OnContextCopy
    (
      object    sender,
      EventArgs eventargs
    )
    {
      try
        {
        ActionCopy();
        }
      catch (Exception exception)
        {
        if (context.@global.ShutdownRequested_UnableToReconnect)
          throw;
        ExtCore.ExtCore_Util.ProcessException(context, exception);
        }
    }

    //
    // Executes the Cut menu action.
    //
    public void OnContextCut
    (
      object    sender,
      EventArgs eventargs
    )
    {
      try
        {
        ActionCut();
        }
      catch (Exception exception)
        {
        if (context.@global.ShutdownRequested_UnableToReconnect)
          throw;
        ExtCore.ExtCore_Util.ProcessException(context, exception);
        }
    }

    //
    // Executes the Delete menu action.
    //
    public void OnContextDelete
    (
      object      sender,
      EventArgs   eventargs
    )
    {
      try
        {
        ActionDelete();
        }
      catch (Exception exception)
        {
        if (context.@global.ShutdownRequested_UnableToReconnect)
          throw;
        ExtCore.ExtCore_Util.ProcessException(context, exception);
        }
    }

    //
    // Executes the Paste menu action.
    //
    public void OnContextPaste
    (
      object    sender,
      EventArgs eventargs
    )
    {
      try
        {
        Paste();
        }
      catch (Exception exception)
        {
        if (context.@global.ShutdownRequested_UnableToReconnect)
          throw;
        ExtCore.ExtCore_Util.ProcessException(context, exception);
        }
    }

    //
    // Execute the Select All menu action.
    //
    public void OnContextSelectAll
    (
      object    sender,
      EventArgs eventargs
    )
    {
      try
        {
        SelectAll();
        }
      catch (Exception exception)
        {
        if (context.@global.ShutdownRequested_UnableToReconnect)
          throw;
        ExtCore.ExtCore_Util.ProcessException(context, exception);
        }
    }

    //
    // Execute the Undo menu action.
    //
    public void OnContextUndo
    (
      object    sender,
      EventArgs eventargs
    )
    {
      if (ReadOnly) return;
      ActionUndo();
    }

    // Processes the opening of the context menu.
    public void OnOpening_ContextMenu
    (
      object                    sender,
      System.ComponentModel.CancelEventArgs canceleventargs
    )
    {
      ExtDesk_ContextMenuStrip contextmenustrip = ( ExtDesk_ContextMenuStrip) sender;
      // Every opening first resets all items to the read-only defaults, where only Copy, Select
      // All and Activity are enabled. The edit items are enabled below only for an editable box.
      menuitemUndoStrip.Enabled = false;
      menuitemCutStrip.Enabled = false;
      menuitemCopyStrip.Enabled = true;
      menuitemPasteStrip.Enabled = false;
      menuitemDeleteStrip.Enabled = false;
      menuitemSelectAllStrip.Enabled = true;
      if (EventHandler_Activity != null)
        menuitemActivityStrip.Enabled = true;
      // Returning here also skips the focus call at the end, so a read-only box does not take
      // focus when its menu opens.
      if (ReadOnly) return;
      // Undo is offered only when the text differs from the last snapshot.
      if ( Text != UndoText) menuitemUndoStrip.Enabled = true;
      if ( Text != "")
        {
        menuitemCutStrip.Enabled = true;
        menuitemDeleteStrip.Enabled = true;
        }
      // Paste is enabled only when the clipboard holds data in text format.
      if ( (string) Clipboard.GetDataObject().GetData( DataFormats.Text) != null)
        menuitemPasteStrip.Enabled = true;
      {
      // Give focus to the control that opened this menu.
      ((ExtDesk_MaskedTextBox)contextmenustrip.SourceControl).Focus();
      }
    }

    //<exclude/>
    public void OnTextChanged_Layout
    (
      object         sender,
      EventArgs evArgs
    )
    {
      // A top-level panel takes priority; the form is used only when no panel is found.
      ExtDesk_Panel_Form tlp = ExtDesk_Control.GetTopLevelPanel( this);
      if (tlp == null)
        {
        ExtDesk_Form tlf = ExtDesk_Control.GetTopLevelForm( this);
        if (tlf == null) return;
        // Changes made while the form is still initializing are not reported.
        if (tlf.Initializing) return;
        tlf.ControlsUpdated = true;
        if (Dobj != null)
          {
          // Only controls bound through Dobj raise the bound-control flag and notification; other
          // controls just mark ControlsUpdated.
          tlf.BoundControlsUpdated = true;
          tlf.BoundControlTextChanged();
          }
        return;
        }
      else
        {
        if (tlp.Initializing) return;
        tlp.ControlsUpdated = true;
        if (Dobj != null)
          {
          tlp.BoundControlsUpdated = true;
          tlp.BoundControlTextChanged();
          }
        }
    }

    //
    // Records the current text for undo purposes
    //
    public void SaveUndoText()
    {
      // Call after loading a value, so later edits show as Modified and can be undone back to it.
      UndoText = Text;
    }

    // Sets the input mask
    private void SetInputMask
    (
      int              intwork
    )
    {
      // Text then reads back without literals or prompt characters. For example, (555) 123-4567
      // under the phone mask reads as 5551234567, which is the digit string that Data parses.
      TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
      switch (intwork)
      {
        case 0: // Zip code
          Mask = "00000-9999";
          break;
        case 1: // Phone
          Mask = "(999) 000-0000";
          break;
        case 2: // SSN
          Mask = "000-00-0000";
          break;
        case 3: // Money
          Mask = "$999,999.00";
          // Only the money mask sets a validating type, so its input is checked as a decimal.
          ValidatingType = typeof(decimal);
          break;
      }
    }

    #endregion
  }
}
