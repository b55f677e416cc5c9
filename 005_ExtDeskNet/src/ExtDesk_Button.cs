/*
 * A Windows Forms button that keeps an ExtDesk_Control_Extension in the control's own Tag slot and
 * gives callers a separate Tag that is stored on that extension. Every constructor stores the
 * context and creates the extension before any other step, because Extension, Tag, Dispose and
 * UnRegisterClick all read the extension back out of base.Tag. The constructors then wire hover
 * tracking, optionally a click handler, the developer context menu and the theme. The constructors
 * differ only in whether a label and a click or async click handler are set.
 */
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Button : System.Windows.Forms.Button
  {
    /// <summary>
    /// Casts base.Tag back to the extension. It is non-null for any button built through these
    /// constructors, since each one fills base.Tag first.
    /// </summary>
    public ExtDesk_Control_Extension Extension
    {
      get
      {
        return (ExtDesk_Control_Extension) base.Tag;
      }
    }

    /// <summary>
    /// Callers' Tag values go to Extension.Tag, so they never overwrite the extension held in the
    /// control's own Tag slot.
    /// </summary>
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
    /// <summary>
    /// True between a mouse-enter and the next mouse-leave, kept current by the two private
    /// handlers below.
    /// </summary>
    public bool Hovering {get; set;}
    public bool LaunchesUpdateOperation {get; set;}
    /// <summary>
    /// Set only when the developer menu is built, and null otherwise.
    /// </summary>
    public ExtDesk_ToolStripMenuItem menuitemPropertiesStrip {get; set;}

    public ExtDesk_Button(ExtCore_Context context)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);

      this.RegisterMouseEnter(OnMouseEnter);
      this.RegisterMouseLeave(OnMouseLeave);

      SetupContextMenu();

      this.SetTheme(context);

      // When visual styles are active the button is made one pixel taller than its default height.
      if (System.Windows.Forms.Application.RenderWithVisualStyles)
      {
        Height += 1;
      }
    }

    public ExtDesk_Button(ExtCore_Context context, string strLabel)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);

      Text = strLabel;

      this.RegisterMouseEnter(OnMouseEnter);
      this.RegisterMouseLeave(OnMouseLeave);

      SetupContextMenu();

      this.SetTheme(context);

      if (System.Windows.Forms.Application.RenderWithVisualStyles)
      {
        Height += 1;
      }
    }

    public ExtDesk_Button(ExtCore_Context context, string strLabel, System.EventHandler eventhandler)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);

      Text = strLabel;

      ((System.Windows.Forms.Control) this).RegisterClick(eventhandler);
      this.RegisterMouseEnter(OnMouseEnter);
      this.RegisterMouseLeave(OnMouseLeave);

      SetupContextMenu();

      this.SetTheme(context);

      if (System.Windows.Forms.Application.RenderWithVisualStyles)
      {
        Height += 1;
      }
    }

    /// <summary>
    /// Same as the other constructors, but the click goes through RegisterAsyncClick so the handler
    /// can be awaited.
    /// </summary>
    public ExtDesk_Button(ExtCore_Context context, string strLabel, AsyncEventHandler asynceventhandler)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);

      Text = strLabel;

      this.RegisterAsyncClick(asynceventhandler);
      this.RegisterMouseEnter(OnMouseEnter);
      this.RegisterMouseLeave(OnMouseLeave);

      SetupContextMenu();

      this.SetTheme(context);

      if (System.Windows.Forms.Application.RenderWithVisualStyles)
      {
        Height += 1;
      }
    }

    /// <summary>
    /// Opens a modal property grid for this button, owned by the top-level control cast to
    /// ExtDesk_Form, and frees its resources once the dialog returns.
    /// </summary>
    public void OnControlProperties(object sender, System.EventArgs eventargs)
    {
      var ob = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form) TopLevelControl, this);

      ob.LaunchAsModalDialog();
      ob.FreeResources();
    }

    private void OnMouseEnter(object sender, System.EventArgs eventargs)
    {
      Hovering = true;
    }

    private void OnMouseLeave(object sender, System.EventArgs eventargs)
    {
      Hovering = false;
    }

    /// <summary>
    /// The strip has a properties item only in developer mode, and otherwise comes back empty.
    /// </summary>
    public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
    {
      var cms = new ExtDesk_ContextMenuStrip(context);

      if (context.global.Developer)
      {
        menuitemPropertiesStrip = cms.CreateMenuItem("[Internal] Button Properties...", null, OnControlProperties);
        menuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;
      }

      return cms;
    }

    /// <summary>
    /// A repeated Dispose returns at once. The extension is deregistered only on explicit disposal,
    /// not from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (IsDisposed)
        return;

      if (disposing)
      {
        Extension.Deregister();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Outside developer mode no context menu strip is attached at all.
    /// </summary>
    public void SetupContextMenu()
    {
      if (context.global.Developer)
        this.SetContextMenuStrip(CreateContextMenuStrip());
    }

    /// <summary>
    /// Delegate.Remove leaves the chain unchanged when the handler is not in it, and yields null
    /// when the last handler is removed.
    /// </summary>
    public void UnRegisterClick(System.EventHandler eventhandler)
    {
      ExtDesk_Control_Extension ext = Extension;

      ext.EventHandler_Click = (System.EventHandler) System.Delegate.Remove(ext.EventHandler_Click, eventhandler);
    }
  }
}
