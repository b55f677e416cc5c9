/*
 * Wraps a WinForms ToolStripDropDownButton with helpers that build its drop-down list. Add
 * overloads create ExtDesk_ToolStripMenuItem entries that share this button's context, set their
 * label, tooltip, image, click handler and tag, append them and return them. Other helpers add
 * nested buttons, labels and separators that are never doubled, and query or clear the checked
 * state of the entries. base.Tag holds the ExtDesk_ToolStripItemExtension made in the constructor.
 * The closed, opened and opening events each accept one handler, called through a wrapper that
 * routes exceptions and detached again in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
  public class ExtDesk_ToolStripDropDownButton : ToolStripDropDownButton
	{
    /// <summary>
    /// Public flags that mark which drop-down event already has a handler. Each Register method
    /// throws while its flag is set, and Dispose clears them.
    /// </summary>
    public bool HandlerActive_DropDownClosed = false;
    public bool HandlerActive_DropDownOpened = false;
    public bool HandlerActive_DropDownOpening = false;

    public ExtCore.ExtCore_Context context { get; set; }

    public ExtDesk_ToolStripItemExtension Extension
    {
      get
      {
        return (ExtDesk_ToolStripItemExtension)base.Tag;
      }
    }

    /// <summary>
    /// Hides the base Tag, whose slot holds the extension, so caller data lives on the extension.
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

    public ExtDesk_ToolStripDropDownButton (ExtCore.ExtCore_Context context)
    {
      this.context = context;
      base.Tag = new ExtDesk_ToolStripItemExtension(context, this);
    }

    /// <summary>
    /// Chains to the context constructor first so the extension exists before Text is set.
    /// </summary>
    public ExtDesk_ToolStripDropDownButton (ExtCore.ExtCore_Context context, string strLabel) : this(context)
    {
      Text = strLabel;
    }

    /// <summary>
    /// Each overload appends the item only after its text, tooltip, image, handler and tag are set,
    /// and returns it so the caller can keep configuring it.
    /// </summary>
    public ExtDesk_ToolStripMenuItem Add(string strLabel, EventHandler eventhandler)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.RegisterClick(eventhandler);
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    public ExtDesk_ToolStripMenuItem Add(string strLabel, AsyncEventHandler asynceventhandler)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.RegisterAsyncClick(asynceventhandler);
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    public ExtDesk_ToolStripMenuItem Add(string strLabel, EventHandler eventhandler, object objTag)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.RegisterClick(eventhandler);
      toolstripmenuitem.Tag = objTag;
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    /// <summary>
    /// These overloads attach no click handler; the caller can register one on the returned item.
    /// </summary>
    public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.ToolTipText = strTooltip;
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.ToolTipText = strTooltip;
      toolstripmenuitem.Image = image;
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image, EventHandler eventhandler)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.ToolTipText = strTooltip;
      toolstripmenuitem.Image = image;
      toolstripmenuitem.RegisterClick(eventhandler);
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image, AsyncEventHandler asynceventhandler)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.ToolTipText = strTooltip;
      toolstripmenuitem.Image = image;
      toolstripmenuitem.RegisterAsyncClick(asynceventhandler);
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    public ExtDesk_ToolStripMenuItem Add(string strLabel, string strTooltip, Image image, EventHandler eventhandler, object objTag)
    {
      ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem(context);
      toolstripmenuitem.Text = strLabel;
      toolstripmenuitem.ToolTipText = strTooltip;
      toolstripmenuitem.Image = image;
      toolstripmenuitem.RegisterClick(eventhandler);
      toolstripmenuitem.Tag = objTag;
      DropDownItems.Add(toolstripmenuitem);
      return toolstripmenuitem;
    }

    public ExtDesk_ToolStripDropDownButton AddDropDownButton(string strLabel, string strTooltip)
    {
      ExtDesk_ToolStripDropDownButton toolstripdropdownbutton = new ExtDesk_ToolStripDropDownButton(context, strLabel);
      toolstripdropdownbutton.ToolTipText = strTooltip;
      DropDownItems.Add(toolstripdropdownbutton);
      return toolstripdropdownbutton;
    }

    /// <summary>
    /// Same as AddDropDownButton: builds a nested button with the label and tooltip and appends it
    /// to this list.
    /// </summary>
    public ExtDesk_ToolStripDropDownButton AddDropDownItem(string strLabel, string strTooltip)
    {
      ExtDesk_ToolStripDropDownButton toolstripdropdownbutton = new ExtDesk_ToolStripDropDownButton(context, strLabel);
      toolstripdropdownbutton.ToolTipText = strTooltip;
      DropDownItems.Add(toolstripdropdownbutton);
      return toolstripdropdownbutton;
    }

    public ExtDesk_ToolStripLabel AddLabel(string strLabel, string strTooltip)
    {
      ExtDesk_ToolStripLabel extdesktoolstriplabel = new ExtDesk_ToolStripLabel(context);
      extdesktoolstriplabel.Text = strLabel;
      // A null tooltip falls back to the label text.
      if (strTooltip == null)
      {
        strTooltip = strLabel;
      }
      extdesktoolstriplabel.ToolTipText = strTooltip;
      DropDownItems.Add(extdesktoolstriplabel);
      return extdesktoolstriplabel;
    }

    // Add a divider if the last item is not a divider already.  This routine is
    // useful the case where toolstripitems can be added dynamically.  This way
    // dividers are not added twice in a sequence.
    public void CreateDivider ()
    {
      if (!IsSeparatorNeeded()) 
      {
        return;
      }
      ExtDesk_ToolStripSeparator toolstripseparator = new ExtDesk_ToolStripSeparator(context);
      DropDownItems.Add(toolstripseparator);
    }

    protected override void Dispose(bool disposing)	
    {
      if (IsDisposed)
      {
        return;
      }
      
      if (disposing) 
      {
        // Deregisters the extension before detaching the event wrappers; the IsDisposed check
        // above keeps a second call from doing this twice.
        Extension.Deregister();

        if (HandlerActive_DropDownClosed)
        {
          EventHandler_DropDownClosed -= EventHandler_DropDownClosed;
          this.DropDownClosed -= WrapOnDropDownClosed;
          HandlerActive_DropDownClosed = false;
        }

        if (HandlerActive_DropDownOpened)
        {
          EventHandler_DropDownOpened -= EventHandler_DropDownOpened;
          this.DropDownOpened -= WrapOnDropDownOpened;
          HandlerActive_DropDownOpened = false;
        }

        if (HandlerActive_DropDownOpening)
        {
          EventHandler_DropDownOpening -= EventHandler_DropDownOpening;
          this.DropDownOpening -= WrapOnDropDownOpening;
          HandlerActive_DropDownOpening = false;
        }
      }
      
      base.Dispose(disposing);
    }

    /// <summary>
    /// Returns the first entry whose Tag == objValue, or null when none matches. The cast expects
    /// every entry before a match to be a menu item.
    /// </summary>
    public ExtDesk_ToolStripMenuItem FindItem(object objValue)
    {
      for (int intIndex = 0; intIndex < DropDownItems.Count; intIndex++)
      {
        ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)DropDownItems[intIndex];

        if (toolstripmenuitem.Tag == objValue)
        {
          return toolstripmenuitem;
        }
      }
      return null;
    }

    /// <summary>
    /// Like FindItem, GetFirstChecked, IsAllChecked and UncheckAll, this casts every entry to
    /// ExtDesk_ToolStripMenuItem, so it expects the list to hold only menu items. The group
    /// overload below skips other item types instead.
    /// </summary>
    public int GetCheckedCount()
    {
      int intCount = 0;

      for (int intIndex = 0; intIndex < DropDownItems.Count; intIndex++)
      {
        if (((ExtDesk_ToolStripMenuItem)DropDownItems[intIndex]).Checked)
        {
          intCount++;
        }
      }
      return intCount;
    }

    /// <summary>
    /// Counts checked menu items in one group only; the type test skips separators, labels and
    /// nested buttons. Example: three checked items in groups 1, 1 and 2 give 2 for group 1.
    /// </summary>
    public int GetCheckedCount(int intGroup)
    {
      int intCount = 0;

      for (int intIndex = 0; intIndex < DropDownItems.Count; intIndex++)
      {
        ToolStripItem toolstripitem = DropDownItems[intIndex];
        if (toolstripitem is ExtDesk_ToolStripMenuItem)
        {
          ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)toolstripitem;
          if (toolstripmenuitem.Group == intGroup && toolstripmenuitem.Checked)
          {
            intCount++;
          }
        }
      }
      return intCount;
    }

    public ExtDesk_ToolStripMenuItem GetFirstChecked()
    {
      for (int intIndex = 0; intIndex < DropDownItems.Count; intIndex++)
      {
        ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)DropDownItems[intIndex];

        if (toolstripmenuitem.Checked)
        {
          return toolstripmenuitem;
        }
      }
      return null;
    }

    /// <summary>
    /// An empty list returns true, since no entry fails the test.
    /// </summary>
    public bool IsAllChecked()
    {
      for (int intIndex = 0; intIndex < DropDownItems.Count; intIndex++)
      {
        if (!((ExtDesk_ToolStripMenuItem)DropDownItems[intIndex]).Checked)
        {
          return false;
        }
      }
      return true;
    }

    public bool IsSeparatorNeeded ()
    {
      // An empty list needs no separator, so a divider never starts the menu, and none is added
      // right after another.
      if (DropDownItems.Count == 0)
      {
        return false;
      }

      if (DropDownItems[DropDownItems.Count - 1] is ExtDesk_ToolStripSeparator)
      {
        return false;
      }
      return true;
    }

    public void RegisterDropDownClosed (EventHandler eventhandler)
    {
      // One handler per event: a second call throws until Dispose clears the flag.
      if (HandlerActive_DropDownClosed)
      {
        throw new ExtCore.ExtCore_Exception("delegate already registered");
      }
      EventHandler_DropDownClosed += eventhandler;
      this.DropDownClosed += WrapOnDropDownClosed;
      HandlerActive_DropDownClosed = true;
    }

    public void RegisterDropDownOpened (EventHandler eventhandler)
    {
      if (HandlerActive_DropDownOpened)
      {
        throw new ExtCore.ExtCore_Exception("delegate already registered");
      }
      EventHandler_DropDownOpened += eventhandler;
      this.DropDownOpened += WrapOnDropDownOpened;
      HandlerActive_DropDownOpened = true;
    }

    public void RegisterDropDownOpening(EventHandler eventhandler)
    {
      if (HandlerActive_DropDownOpening)
      {
        throw new ExtCore.ExtCore_Exception("delegate already registered");
      }
      EventHandler_DropDownOpening += eventhandler;
      this.DropDownOpening += WrapOnDropDownOpening;
      HandlerActive_DropDownOpening = true;
    }

    public void UncheckAll() 
    {
      for (int intIndex = 0; intIndex < DropDownItems.Count; intIndex++)
      {
        ExtDesk_ToolStripMenuItem toolstripmenuitem = (ExtDesk_ToolStripMenuItem)DropDownItems[intIndex];

        // Writes Checked only where it is set, so unchecked items are left untouched.
        if (toolstripmenuitem.Checked)
        {
          toolstripmenuitem.Checked = false;
        }
      }
    }

    /// <summary>
    /// Public delegate fields, cleared in Dispose. Each wrapper invokes its field directly, so the
    /// field is set through the matching Register method before the wrapper is attached.
    /// </summary>
    public EventHandler EventHandler_DropDownClosed;
    public EventHandler EventHandler_DropDownOpened;
    public EventHandler EventHandler_DropDownOpening;

    public void WrapOnDropDownClosed(object sender, System.EventArgs eventargs)
    {
      try
      {
        EventHandler_DropDownClosed(sender, eventargs);
      }
      catch (System.Exception exception)
      { 
        // Rethrows only when a shutdown is flagged as unable to reconnect. Otherwise the exception
        // goes to the shared processing and the event completes normally.
        if (context.global.ShutdownRequested_UnableToReconnect) 
        {
          throw;
        }
        ExtCore.ExtCore_Util.ProcessException_Core(context, exception);
      }
    }

    public void WrapOnDropDownOpened(object sender, System.EventArgs eventargs)
    {
      try
      {
        EventHandler_DropDownOpened(sender, eventargs);
      }
      catch (System.Exception exception)
      { 
        if (context.global.ShutdownRequested_UnableToReconnect) 
        {
          throw;
        }
        ExtCore.ExtCore_Util.ProcessException_Core(context, exception);
      }
    }

    public void WrapOnDropDownOpening(object sender, System.EventArgs eventargs)
    {
      try
      {
        EventHandler_DropDownOpening(sender, eventargs);
      }
      catch (System.Exception exception)
      { 
        if (context.global.ShutdownRequested_UnableToReconnect) 
        {
          throw;
        }
        ExtCore.ExtCore_Util.ProcessException_Core(context, exception);
      }
    }
  }
}
