/*
 * Wraps a WinForms ToolStripComboBox whose items are ExtDesk_ListBoxItem objects. It adds Add
 * overloads that can keep the list ordered by text, lookup and selection by item ID, and fitting
 * of the drop-down width to the widest entry. The base Tag slot holds an
 * ExtDesk_ToolStripItemExtension made in the constructor, and the public Tag and
 * SkipEventProcessing route through it. Key-down and selection-changed handlers are registered
 * once each, through wrappers that hand exceptions to the shared handler unless a shutdown is
 * flagged. Dispose unhooks those handlers and deregisters the extension.
 */
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
	public class ExtDesk_ToolStripComboBox : ToolStripComboBox
	{
    /// <summary>
    /// Set by the Register methods and cleared in Dispose; while a flag is set, a second
    /// registration for that event throws. The selection flag is shared by the sync and async
    /// overloads, so only one of them can be active.
    /// </summary>
    private bool HandlerActive_SelectedIndexChanged = false;
    private bool HandlerActive_KeyDown = false;

    public ExtCore.ExtCore_Context context { get; set; }

    /// <summary>
    /// Read only by Add(ExtDesk_ListBoxItem); turning it on later does not reorder items already in
    /// the list.
    /// </summary>
    public bool Sorted = false;

    public ExtDesk_ToolStripItemExtension Extension
    {
      get
      {
        return (ExtDesk_ToolStripItemExtension)base.Tag;
      }
    }

    /// <summary>
    /// Hides the base Tag, whose slot already holds the extension object, so caller data is kept on
    /// the extension instead.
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

    /// <summary>
    /// When true, the selection-changed wrappers return without calling the registered handler, so
    /// code can change the selection without triggering it.
    /// </summary>
    public bool SkipEventProcessing
    {
      get
      {
        return Extension.SkipEventProcessing;
      }
      set
      {
        Extension.SkipEventProcessing = value;
      }
    }

    public ExtDesk_ToolStripComboBox (ExtCore.ExtCore_Context context)
    {
      this.context = context;
      // Must run before Extension, Tag or SkipEventProcessing are used, since all of them cast
      // base.Tag.
      base.Tag = new ExtDesk_ToolStripItemExtension(context, this);
    }

    public void Add(string strText)
    {
      // The current item count goes where Add(string, int) passes an ID, so items added this way
      // get 0, 1, 2 and so on in order of addition.
      ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, strText, Items.Count);
      Add(listboxitem);
    }

    public void Add(string strText, object objValue)
    {
      ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, strText, objValue);
      Add(listboxitem);
    }

    public void Add(string strText, int intId)
    {
      ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, strText, intId);
      Add(listboxitem);
    }

    public void Add(string strText, int intId, object objValue)
    {
      ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, strText, intId, objValue);
      Add(listboxitem);
    }

    public void Add(string strText, string strCode)
    {
      // A null code falls back to the display text.
      if (strCode == null)
      {
        strCode = strText;
      }
      ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, strText, strCode);
      Add(listboxitem);
    }

    public void Add(string strText, int intId, string strCode)
    {
      ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, strText, intId, strCode);
      Add(listboxitem);
    }

    public void Add(ExtDesk_ListBoxItem listboxitem)
    {
      if (Sorted)
      {
        int intIndex;
        // Inserts before the first item whose text compares greater, so equal texts keep their
        // order of addition. Example: with Apple and Cherry in the list, adding Banana stops at
        // index 1. The order holds only if every item was added here while Sorted was true.
        for (intIndex = 0; intIndex < Items.Count; intIndex++)
        {
          if (string.Compare(((ExtDesk_ListBoxItem)Items[intIndex]).Text, listboxitem.Text) > 0)
          {
            break;
          }
        } 
        Items.Insert(intIndex, listboxitem);
      } 
      else
      {
        Items.Add(listboxitem);
      }
    }

    public void AutoSizeDropDownWidth()
    {
      using (System.Drawing.Graphics graphics = ComboBox.CreateGraphics())
      {
        int intMaxWidth = 0;
        int intIndex;
        ExtDesk_ListBoxItem listboxitem;
        System.Drawing.SizeF sizef;


        for (intIndex = 0; intIndex < Items.Count; intIndex++) 
        {
          listboxitem = (ExtDesk_ListBoxItem)Items[intIndex];
          sizef = graphics.MeasureString(listboxitem.Text, Font);
          if (ComboBox.DrawMode == System.Windows.Forms.DrawMode.OwnerDrawFixed) 
          {
            intMaxWidth = System.Math.Max(intMaxWidth, (int)sizef.Width + 1);
          } 
          else 
          {
            intMaxWidth = System.Math.Max(intMaxWidth, (int)sizef.Width);
          }
        } 

        intMaxWidth += 20;

        System.Drawing.Point point = ComboBox.PointToScreen(new System.Drawing.Point(0, ComboBox.Left));
        int intScreenLocX = point.X;
        // Clamps the width to the room between the control's screen X and the right edge of the
        // primary screen's working area, then raises it to at least the control's own width.
        // Example: widest text 130.6 gives 130 + 20 = 150; at X 1800 on a 1920-wide area it
        // becomes 120, and a 100-wide control keeps 120.
        if (intMaxWidth > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - intScreenLocX)
        {
          intMaxWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - intScreenLocX;
        }
        DropDownWidth = System.Math.Max(intMaxWidth, Width);
      }
    }

    public string Checkpoint_Text = "";

    /// <summary>
    /// Saves the current text in Checkpoint_Text so callers can compare against it later.
    /// </summary>
    public void Checkpoint()
    {
      Checkpoint_Text = Text;
    }

    protected override void Dispose(bool disposing)	
    {
      // Keeps a second Dispose from deregistering and unhooking again.
      if (IsDisposed)
      {
        return;
      }

      if (disposing) 
      {
        Extension.Deregister();

        if (HandlerActive_KeyDown)
        {
          // Removing the delegate field from itself empties it before the wrapper is detached from
          // the event.
          EventHandler_KeyDown -= EventHandler_KeyDown;
          this.KeyDown -= WrapOnKeyDown;
          HandlerActive_KeyDown = false;
        }

        if (HandlerActive_SelectedIndexChanged)
        {
          EventHandler_SelectedIndexChanged -= EventHandler_SelectedIndexChanged;
          SelectedIndexChanged -= WrapOnSelectedIndexChanged;
          HandlerActive_SelectedIndexChanged = false;
        }

      }
      
      base.Dispose(disposing);
    }

    public int FindIndex_ID(int intId)
    {
      for (int intIndex = 0; intIndex < Items.Count; intIndex++)
      {
        if (((ExtDesk_ListBoxItem)Items[intIndex]).ID == intId)
        {
          return intIndex;
        }
      }
      return -1;
    }

    /// <summary>
    /// Requires a selected item; unlike GetItem, it has no check for an index of -1.
    /// </summary>
    public int GetID()
    {
      return ((ExtDesk_ListBoxItem)Items[SelectedIndex]).ID;
    }

    // Get the currently selected item, or null if nothing is selected.
    public ExtDesk_ListBoxItem GetItem()
    {
      if (SelectedIndex == -1)
      {
        return null;
      }   
      
      return (ExtDesk_ListBoxItem)Items[SelectedIndex];
    }

    public void Register_KeyDown(System.Windows.Forms.KeyEventHandler keyeventhandler)
    {
      if (HandlerActive_KeyDown)
      {
        throw new ExtCore.ExtCore_Exception("Key delegate already registered");
      }
      EventHandler_KeyDown += keyeventhandler;
      this.KeyDown += WrapOnKeyDown;
      HandlerActive_KeyDown = true;
    }

    public void RegisterSelectedIndexChanged(EventHandler eventhandler)
    {
      if (HandlerActive_SelectedIndexChanged)
      {
        throw new ExtCore.ExtCore_Exception("delegate already registered");
      }
      EventHandler_SelectedIndexChanged += eventhandler;
      SelectedIndexChanged += WrapOnSelectedIndexChanged;
      HandlerActive_SelectedIndexChanged = true;
    }

    public void RegisterSelectedIndexChanged(AsyncEventHandler asynceventhandler)
    {
      if (HandlerActive_SelectedIndexChanged)
      {
        throw new ExtCore.ExtCore_Exception("delegate already registered");
      }
      AsyncEventHandler_SelectedIndexChanged += asynceventhandler;
      SelectedIndexChanged += WrapOnSelectedIndexChangedAsync;
      HandlerActive_SelectedIndexChanged = true;
    }


    public void SetIndex_ID(int intId)
    {
      // An ID that is not found gives -1, which clears the selection.
      SelectedIndex = FindIndex_ID(intId);
    }

    private EventHandler EventHandler_SelectedIndexChanged;
    private AsyncEventHandler AsyncEventHandler_SelectedIndexChanged;

    public void WrapOnKeyDown(object sender, System.Windows.Forms.KeyEventArgs keyeventargs)
    {
      try
      {
        EventHandler_KeyDown(sender, keyeventargs);
      }
      catch (System.Exception exception)
      { 
        // During a shutdown flagged as unable to reconnect, the exception is rethrown. Otherwise
        // it goes to the shared exception processing and the event returns normally.
        if (context.global.ShutdownRequested_UnableToReconnect) 
        {
          throw;
        }
        ExtCore.ExtCore_Util.ProcessException_Core(context, exception);
      }
    }

    System.Windows.Forms.KeyEventHandler EventHandler_KeyDown;

    public void WrapOnSelectedIndexChanged(object sender, EventArgs eventargs)
    {
      if (Extension.SkipEventProcessing)
      {
        return;
      }

      try
      {
        EventHandler_SelectedIndexChanged(sender, eventargs);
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

    /// <summary>
    /// Async void so it can be subscribed to the plain SelectedIndexChanged event. Exceptions from
    /// the awaited handler, including those after its first await, are caught by the same try.
    /// </summary>
    public async void WrapOnSelectedIndexChangedAsync(object sender, EventArgs eventargs)
    {
      if (Extension.SkipEventProcessing)
      {
        return;
      }

      try
      {
        await AsyncEventHandler_SelectedIndexChanged(sender, eventargs);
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
