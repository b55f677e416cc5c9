/*
 * A Windows Forms check box that can be bound to a descriptor object, turn its state into a SQL
 * equality relation, and compare itself with a saved checkpoint. Change detection has two bases.
 * IsUpdated compares against the bound ExtCore_DescBool's Data, while the checkpoint methods
 * compare against Checkpoint_Checked, which stays false until Checkpoint is called. Register
 * methods add handlers to private delegate chains and attach the matching wrapper to the base
 * event only once, tracked by the HandlerActive flags. The wrappers return early while the
 * extension's SkipEventProcessing is set. They also send exceptions to
 * ExtCore_Util.ProcessException_Core, except that they rethrow once a shutdown after failed
 * reconnection is requested. Dispose deregisters the extension and detaches the checked-changed
 * wrapper.
 */
using System;
using System.ComponentModel;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_CheckBox : System.Windows.Forms.CheckBox
  {
    public ExtDesk_Control_Extension Extension
    {
      get
      {
        return (ExtDesk_Control_Extension) base.Tag;
      }
    }

    public object Tag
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

    public ExtCore_Context context {get; set;}
    public System.Windows.Forms.AnchorStyles anchorstylesSave {get; set;}
    public ExtDesk_CheckBoxGroup checkboxgroup {get; set;}
    /// <summary>
    /// Set while a checked-changed wrapper is running, so a handler that changes Checked again does
    /// not re-enter the chain.
    /// </summary>
    public bool CheckedChangedActive {get; set;}
    /// <summary>
    /// State saved by Checkpoint, and the baseline for HasChangedSinceCheckpoint,
    /// IsUpdated_Unbound, Restore and SetUserRegistryBool.
    /// </summary>
    public bool Checkpoint_Checked {get; set;}
    public ExtCore_DescObj Dobj {get; set;}
    private AsyncEventHandler AsyncEventHandler_CheckedChanged {get; set;}
    public System.EventHandler EventHandler_Activity {get; set;}
    private System.EventHandler EventHandler_CheckedChanged {get; set;}
    private System.EventHandler EventHandler_Leave {get; set;}
    private System.EventHandler EventHandler_LostFocus;
    private bool HandlerActive_CheckedChanged {get; set;}
    private bool HandlerActive_Leave {get; set;}
    private bool HandlerActive_LostFocus {get; set;}
    public ExtDesk_ToolStripMenuItem menuitemActivityStrip {get; set;}
    public ExtDesk_ToolStripMenuItem menuitemPropertiesStrip { get; set; }
    private static System.Drawing.Font _FontRegular;
    private static System.Drawing.Font _FontBold;

    /// <summary>
    /// Built once and shared by all instances. The font is taken from a temporary plain CheckBox,
    /// so it is the framework default rather than the font set in the constructor.
    /// </summary>
    public static System.Drawing.Font FontRegular
    {
      get
      {
        if (_FontRegular == null)
        {
          using (var ob = new System.Windows.Forms.CheckBox())
          {
            _FontRegular = ob.Font;
          }
        }

        return _FontRegular;
      }
    }

    /// <summary>
    /// Built lazily as a bold variant of FontRegular, and also shared across instances.
    /// </summary>
    public static System.Drawing.Font FontBold
    {
      get
      {
        if (_FontBold == null)
        {
          _FontBold = new System.Drawing.Font(FontRegular, System.Drawing.FontStyle.Bold);
        }

        return _FontBold;
      }
    }

    public ExtDesk_CheckBox(ExtCore_Context context)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);

      // Instances start with this font, not FontRegular, until SetFontBold or SetFontRegular is
      // called.
      Font = ExtDesk_Font.MicrosoftSansSerif_8pt_Regular;

      SetupContextMenu();
    }

    /// <summary>
    /// Requires a bound descriptor and throws when Dobj is null. The column name comes from the
    /// descriptor.
    /// </summary>
    public string GetSql()
    {
      if (Dobj == null)
        throw new ExtCore_Exception(null);

      return GetSql(Dobj.SqlColName);
    }

    /// <summary>
    /// For example, a checked box and column "Active" gives the relation Active = true as built by
    /// ExtCore_SqlTable.StringFromRelation. Unchecked gives the same relation with false.
    /// </summary>
    public virtual string GetSql(string strColumnName)
    {
      string strExpr;

      if (Checked)
      {
        strExpr = ExtCore.ExtCore_SqlTable.StringFromRelation(context, strColumnName, "=", true);
      }
      else
      {
        strExpr = ExtCore.ExtCore_SqlTable.StringFromRelation(context, strColumnName, "=", false);
      }

      return strExpr;
    }

    public void Hide(bool hide)
    {
      if (hide)
        Hide();
      else
        Show();
    }

    public void Show(bool show)
    {
      if (show)
        Show();
      else
        Hide();
    }

    public void Hide()
    {
      base.Hide();
    }

    public void Show()
    {
      base.Show();
    }

    /// <summary>
    /// Runs the activity handler from the context menu, with the same exception handling as the
    /// event wrappers.
    /// </summary>
    public void ActionActivity(object sender, System.EventArgs eventargs)
    {
      try
      {
        EventHandler_Activity((object) this, eventargs);
      }
      catch (Exception ex)
      {
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;

        ExtCore_Util.ProcessException_Core(context, ex);
      }
    }

    public void Assign(bool flgValue)
    {
      Checked = flgValue;
    }

    public void AssignIfDifferent(bool flgValue)
    {
      if (Checked != flgValue)
      {
        Checked = flgValue;
      }
    }

    /// <summary>
    /// Unlike SetCheckedWithoutFiringEvents, this does not test whether suppression is already on,
    /// and it ends with SkipEventProcessing false.
    /// </summary>
    public void AssignWithoutFiringEvents(bool flgValue)
    {
      Extension.SkipEventProcessing = true;
      Checked = flgValue;
      Extension.SkipEventProcessing = false;
    }

    public void Checkpoint()
    {
      Checkpoint_Checked = Checked;
    }

    /// <summary>
    /// A null check box is ignored.
    /// </summary>
    public static void Clear(ExtDesk_CheckBox checkbox)
    {
      if (checkbox == null)
        return;

      checkbox.Checked = false;
    }

    /// <summary>
    /// The Activity item is added only if EventHandler_Activity is already set when the strip is
    /// built. SetupContextMenu runs from the constructor, before this class assigns that handler.
    /// </summary>
    public virtual ExtDesk_ContextMenuStrip CreateContextMenuStrip()
    {
      var cms = new ExtDesk_ContextMenuStrip(context);

      if (EventHandler_Activity != null)
      {
        menuitemActivityStrip = cms.CreateMenuItem("Activity...", null, ActionActivity);
      }

      if (context.global.Developer)
      {
        menuitemPropertiesStrip = cms.CreateMenuItem("[Internal] CheckBox Properties...", null, OnControlProperties);
        menuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;
      }

      return cms;
    }

    protected override void Dispose(bool disposing)
    {
      if (IsDisposed)
        return;

      if (disposing)
      {
        Extension.Deregister();

        // Detaches the synchronous wrapper, so a registered async wrapper stays attached here.
        if (HandlerActive_CheckedChanged)
        {
          EventHandler_CheckedChanged = null;
          CheckedChanged -= WrapOnCheckedChanged;
          HandlerActive_CheckedChanged = false;
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Guarantees that at least one of the pair is checked. If both are clear, the argument is
    /// checked and this box is left unchanged.
    /// </summary>
    public void EnsureOneOfTwoChecked(ExtDesk_CheckBox checkbox)
    {
      if (Checked || checkbox.Checked)
        return;

      checkbox.Checked = true;
    }

    public ExtDesk_Form GetTopLevelForm()
    {
      return ExtDesk_Control.GetTopLevelForm(this);
    }

    public ExtDesk_Panel_Form GetTopLevelPanel()
    {
      return ExtDesk_Control.GetTopLevelPanel(this);
    }

    public bool HasChangedSinceCheckpoint()
    {
      if (Checked == Checkpoint_Checked)
        return false;

      return true;
    }

    public void HideControl()
    {
      Visible = false;
    }

    public bool IsDataPresent()
    {
      if (Checked)
        return true;

      return false;
    }

    /// <summary>
    /// True only when bound to an ExtCore_DescBool whose Data differs from Checked. For example,
    /// Data true and unchecked gives true. With no descriptor, or a descriptor of another type, the
    /// result is false.
    /// </summary>
    public bool IsUpdated()
    {
      if ((Dobj != null) && (Dobj is ExtCore_DescBool))
      {
        if (((ExtCore_DescBool) Dobj).Data)
        {
          if (!Checked)
            return true;
        }
        else
        {
          if (Checked)
            return true;
        }
      }

      return false;
    }

    public bool IsUpdated_Unbound()
    {
      if (Checked != Checkpoint_Checked)
        return true;

      return false;
    }

    /// <summary>
    /// Marks the nearest top-level panel as changed, or the top-level form when there is no panel.
    /// Nothing is marked while that container is initializing. The bound-control flags and callback
    /// apply only when Dobj is set.
    /// </summary>
    public void OnCheckedChanged_Layout(object sender, System.EventArgs evArgs)
    {
      ExtDesk_Panel_Form panelform = GetTopLevelPanel();

      if (panelform == null)
      {
        ExtDesk_Form form = GetTopLevelForm();

        if (form == null)
        { return; }

        if (form.Initializing)
          return;

        form.ControlsUpdated = true;

        if (Dobj != null)
        {
          form.BoundControlsUpdated = true;
          form.BoundControlCheckedChanged();
        }
      }
      else
      {
        if (panelform.Initializing)
          return;

        panelform.ControlsUpdated = true;

        if (Dobj != null)
        {
          panelform.BoundControlsUpdated = true;
          panelform.BoundControlCheckedChanged();
        }
      }
    }

    public void OnControlProperties(object sender, System.EventArgs eventargs)
    {
      var ob = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form) TopLevelControl, this);

      ob.LaunchAsModalDialog();
      ob.FreeResources();
    }

    /// <summary>
    /// Enables the Activity item on opening and moves focus to the check box the menu was opened
    /// on.
    /// </summary>
    public void OnOpening_FileListContextMenu(object sender, CancelEventArgs canceleventargs)
    {
      ExtDesk_ContextMenuStrip cms = (ExtDesk_ContextMenuStrip) sender;

      if (EventHandler_Activity != null)
      {
        menuitemActivityStrip.Enabled = true;
      }

      ((ExtDesk_CheckBox) cms.SourceControl).Focus();
    }

    public void OnPopup(object sender, System.EventArgs eventargs)
    {
    }

    /// <summary>
    /// The old descriptor stops binding its display before the new one is bound. descobj must not
    /// be null, since Bind is called on it.
    /// </summary>
    public void Rebind(ExtCore_DescObj descobj)
    {
      if (Dobj != null)
        Dobj.BindDisplay = false;

      Dobj = descobj;
      descobj.Bind();
    }

    public void RegisterCheckedChanged(System.EventHandler eventhandler)
    {
      EventHandler_CheckedChanged = (System.EventHandler) System.Delegate.Combine(EventHandler_CheckedChanged, eventhandler);

      if (HandlerActive_CheckedChanged == false)
      {
        CheckedChanged += WrapOnCheckedChanged;
        HandlerActive_CheckedChanged = true;
      }
    }

    /// <summary>
    /// Shares HandlerActive_CheckedChanged with the synchronous overload, so whichever overload is
    /// called first decides which wrapper is attached to CheckedChanged.
    /// </summary>
    public void RegisterCheckedChanged(AsyncEventHandler asynceventhandler)
    {
      AsyncEventHandler_CheckedChanged = (AsyncEventHandler) System.Delegate.Combine(AsyncEventHandler_CheckedChanged, asynceventhandler);

      if (HandlerActive_CheckedChanged == false)
      {
        CheckedChanged += WrapOnCheckedChangedAsync;
        HandlerActive_CheckedChanged = true;
      }
    }

    public void RegisterLeave(System.EventHandler eventhandler)
    {
      EventHandler_Leave = (System.EventHandler) System.Delegate.Combine(EventHandler_Leave, eventhandler);

      if (HandlerActive_Leave == false)
      {
        Leave += WrapOnLeave;
        HandlerActive_Leave = true;
      }
    }

    public void RegisterLostFocus(System.EventHandler eventhandler)
    {
      EventHandler_LostFocus += eventhandler;

      if (HandlerActive_LostFocus == false)
      {
        LostFocus += WrapOnLostFocus;
        HandlerActive_LostFocus = true;
      }
    }

    public void Restore()
    {
      if (Checked != Checkpoint_Checked)
        Checked = Checkpoint_Checked;
    }

    /// <summary>
    /// Throws if suppression is already on, so nested calls are refused rather than ending an outer
    /// suppression early.
    /// </summary>
    public void SetCheckedWithoutFiringEvents(bool flgChecked)
    {
      if (Extension.SkipEventProcessing)
        throw new ExtCore_Exception(null);

      Extension.SkipEventProcessing = true;
      Checked = flgChecked;
      Extension.SkipEventProcessing = false;
    }

    public void SetFontBold()
    {
      Font = FontBold;
    }

    public void SetFontRegular()
    {
      Font = FontRegular;
    }

    public void SetupContextMenu()
    {
      ExtDesk_ContextMenuStrip cms = CreateContextMenuStrip();
      this.SetContextMenuStrip(cms);
      cms.RegisterOpening(OnOpening_FileListContextMenu);
    }

    /// <summary>
    /// Writes to the user registry only when the state differs from the checkpoint.
    /// </summary>
    public void SetUserRegistryBool(int intKey)
    {
      if (Checked == Checkpoint_Checked)
        return;

      ExtCore_User.SetRegistryBool(context, intKey, Checked);
    }

    public void ShowControl()
    {
      Visible = true;
    }

    /// <summary>
    /// Stacks controls vertically. For example, with inty 10 and Height 17, Top becomes 10 and inty
    /// becomes 27 for the next control.
    /// </summary>
    public void ShowControl(ref int inty)
    {
      Visible = true;
      Top = inty;
      inty = inty + Height;
    }

    /// <summary>
    /// The first value is saved before it is overwritten. AssignIfDifferent skips the assignment
    /// when the two already match, so no CheckedChanged fires in that case.
    /// </summary>
    public static void Swap(ExtDesk_CheckBox checkbox1, ExtDesk_CheckBox checkbox2)
    {
      bool flgValue = checkbox1.Checked;

      checkbox1.AssignIfDifferent(checkbox2.Checked);
      checkbox2.AssignIfDifferent(flgValue);
    }

    /// <summary>
    /// Suppression and the re-entry guard are checked before the chain runs. Changes made while the
    /// guard is set are not passed on.
    /// </summary>
    public void WrapOnCheckedChanged(object sender, System.EventArgs eventargs)
    {
      try
      {
        if (Extension.SkipEventProcessing)
          return;

        if (CheckedChangedActive)
          return;

        CheckedChangedActive = true;

        EventHandler_CheckedChanged(sender, eventargs);

        CheckedChangedActive = false;
      }
      catch (Exception ex)
      {
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;

        ExtCore_Util.ProcessException_Core(context, ex);
      }
    }

    /// <summary>
    /// Runs as async void. The guard stays set across the await, so checked changes made while the
    /// handler is pending are ignored.
    /// </summary>
    public async void WrapOnCheckedChangedAsync(object sender, System.EventArgs eventargs)
    {
      try
      {
        if (Extension.SkipEventProcessing)
          return;

        if (CheckedChangedActive)
          return;

        CheckedChangedActive = true;

        await AsyncEventHandler_CheckedChanged(sender, eventargs);

        CheckedChangedActive = false;
      }
      catch (Exception ex)
      {
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;

        ExtCore_Util.ProcessException_Core(context, ex);
      }
    }

    /// <summary>
    /// The suppression check sits outside the try, so it returns before any handler runs.
    /// </summary>
    public void WrapOnLeave(object sender, System.EventArgs eventargs)
    {
      if (Extension.SkipEventProcessing)
        return;

      try
      {
        EventHandler_Leave(sender, eventargs);
      }
      catch (Exception ex)
      {
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;

        ExtCore_Util.ProcessException_Core(context, ex);
      }
    }

    public void WrapOnLostFocus(object sender, System.EventArgs eventargs)
    {
      if (Extension.SkipEventProcessing)
        return;

      try
      {
        EventHandler_LostFocus(sender, eventargs);
      }
      catch (Exception ex)
      {
        if (context.global.ShutdownRequested_UnableToReconnect)
          throw;

        ExtCore_Util.ProcessException_Core(context, ex);
      }
    }
  }
}
