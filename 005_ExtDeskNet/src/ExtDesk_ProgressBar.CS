using System;
using System.Windows.Forms;
using System.Drawing;

using ExtCore;

namespace ExtDeskNet
  {
  /* WinForms ProgressBar wrapper class for strictly numeric progress bars */
  public class ExtDesk_ProgressBar : ProgressBar, ExtCore_IProgressBarControl
    {
    public ExtCore_Context context { get; set; }

    public ExtDesk_ProgressBar(ExtCore_Context context)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);
      SetupContextMenu();
    }

    public ExtDesk_Control_Extension Extension
    {
      get { return (ExtDesk_Control_Extension)base.Tag; }
    }

    public object Tag
    {
      get { return Extension.Tag; }
      set { Extension.Tag = value; }
    }

    public void OnControlProperties(object sender, EventArgs eventargs)
    {
      ExtDesk_Compact_PropertyGrid compact = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)(object)this.TopLevelControl, this);
      compact.LaunchAsModalDialog();
      compact.FreeResources();
    }

    int ExtCore_IProgressBarControl.Maximum
    {
      get { return Maximum; }
      set { Maximum = value; }
    }

    int ExtCore_IProgressBarControl.Minimum
    {
      get { return Minimum; }
      set { Minimum = value; }
    }

    int ExtCore_IProgressBarControl.Step
    {
      get { return Step; }
      set { Step = value; }
    }

    int ExtCore_IProgressBarControl.Value
    {
      get { return Value; }
      set { Value = value; }
    }

    void ExtCore_IProgressBarControl.PerformStep()
    {
      PerformStep();
    }

  public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
    {
      ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);
      if (context.global.Developer == true)
      {
        Extension.menuitemProperties = contextmenustrip.CreateMenuItem("[Internal] ProgressBar Properties...", null, OnControlProperties);
        Extension.menuitemProperties.Image = ExtDesk_Icon.properties16;
      }
      return contextmenustrip;
    }

    public void SetupContextMenu()
    {
      if (context.global.Developer == true)
      {
        this.SetContextMenuStrip(CreateContextMenuStrip());
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (this.IsDisposed)                           /* Protect from compound invocation - Version 2.0.0.2 */
        return;

      if (disposing)
      {
        Extension.Deregister();
      }
      base.Dispose(disposing);
    }

  }
}
