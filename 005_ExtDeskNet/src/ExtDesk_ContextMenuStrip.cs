/*
 * Builds context menus out of ExtDesk menu items and separators. It wraps the Closed and Opening
 * events so that one registered handler per event runs inside a try block. Exceptions from that
 * handler go to ExtCore_Util.ProcessException_Core unless a shutdown after a failed reconnect is
 * pending. The base Tag holds an ExtDesk_Control_Extension created in the constructor. Dispose
 * deregisters that extension and detaches any wrappers. Each event can be registered only once; a
 * second call throws.
 */
using ExtCore;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_ContextMenuStrip : ContextMenuStrip
   {
      //fields
      public ExtCore_Context context { get; set; }

      /// <summary>
      /// Holds the caller's Closed handler; WrapOnClosed invokes it, and HandlerActivated_Closed
      /// records whether the wrapper is attached.
      /// </summary>
      ToolStripDropDownClosedEventHandler EventHandler_Closed { get; set; }
      CancelEventHandler EventHandler_Opening { get; set; }

      /// <summary>
      /// Set by the Register methods and cleared in Dispose; they stop a wrapper from being
      /// attached twice.
      /// </summary>
      bool HandlerActivated_Closed { get; set; }
      bool HandlerActivated_Opening { get; set; }

      //constructors
      public ExtDesk_ContextMenuStrip (ExtCore_Context context)
      {
         this.context = context;
         // base.Tag must keep holding this extension object, because the Extension property casts
         // it back on every access.
         base.Tag = new ExtDesk_Control_Extension (context, this);
      }

      public ExtDesk_Control_Extension Extension { get { return (ExtDesk_Control_Extension)base.Tag; } }
      /// <summary>
      /// Hides Control.Tag and forwards to Extension.Tag. Because new hides rather than overrides,
      /// code that reaches this object through a Control or ContextMenuStrip reference still reads
      /// and writes base.Tag.
      /// </summary>
      public new Object Tag { get { return (Extension.Tag); } set { Extension.Tag = value; } }

      //create divider
      public void CreateDivider ()
      {
         // No divider is added to an empty menu or straight after another separator. For example,
         // [] stays [], [A] becomes [A, separator], and a second call leaves it unchanged.
         if (Items.Count == 0) { return; }
         if (Items[Items.Count - 1] is ExtDesk_ToolStripSeparator) { return; }
         Items.Add (new ExtDesk_ToolStripSeparator (context));
      }

      //create menu items
      public ExtDesk_ToolStripMenuItem CreateMenuItem (String strLabel, Object objData, EventHandler eventhandler)
      {
         // Every overload builds the item the same way: set the label, store the data in the
         // item's Tag, register the handler, append it to Items, and return it for further
         // changes.
         ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem (context);
         toolstripmenuitem.Text = strLabel;
         toolstripmenuitem.Tag = objData;
         toolstripmenuitem.RegisterClick (eventhandler);
         Items.Add (toolstripmenuitem);

         return (toolstripmenuitem);
      }
      /// <summary>
      /// Identical to the synchronous overload except that the handler goes through
      /// RegisterAsyncClick.
      /// </summary>
      public ExtDesk_ToolStripMenuItem CreateMenuItem (String strLabel, Object objData, AsyncEventHandler asynceventhandler)
      {
         ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem (context);
         toolstripmenuitem.Text = strLabel;
         toolstripmenuitem.Tag = objData;
         toolstripmenuitem.RegisterAsyncClick (asynceventhandler);
         Items.Add (toolstripmenuitem);

         return (toolstripmenuitem);
      }

      public ExtDesk_ToolStripMenuItem CreateMenuItem (Int32 intImageIndex, String strLabel, Object objData, EventHandler eventhandler)
      {
         ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem (context);
         toolstripmenuitem.ImageIndex = intImageIndex;
         toolstripmenuitem.Text = strLabel;
         toolstripmenuitem.Tag = objData;
         toolstripmenuitem.RegisterClick (eventhandler);
         Items.Add (toolstripmenuitem);

         return (toolstripmenuitem);
      }
      public ExtDesk_ToolStripMenuItem CreateMenuItem (Int32 intImageIndex, String strLabel, Object objData, AsyncEventHandler asynceventhandler)
      {
         ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem (context);
         toolstripmenuitem.ImageIndex = intImageIndex;
         toolstripmenuitem.Text = strLabel;
         toolstripmenuitem.Tag = objData;
         toolstripmenuitem.RegisterAsyncClick (asynceventhandler);
         Items.Add (toolstripmenuitem);

         return (toolstripmenuitem);
      }

      public ExtDesk_ToolStripMenuItem CreateMenuItem (Image image, String strLabel, Object objData, EventHandler eventhandler)
      {
         ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem (context);
         toolstripmenuitem.Image = image;
         toolstripmenuitem.Text = strLabel;
         toolstripmenuitem.Tag = objData;
         toolstripmenuitem.RegisterClick (eventhandler);
         Items.Add (toolstripmenuitem);

         return (toolstripmenuitem);
      }

      public ExtDesk_ToolStripMenuItem CreateMenuItem (Image image, String strLabel, String strTooltip, Object objWork, EventHandler eventhandler)
      {
         ExtDesk_ToolStripMenuItem toolstripmenuitem = new ExtDesk_ToolStripMenuItem (context);
         toolstripmenuitem.Image = image;
         toolstripmenuitem.Text = strLabel;
         // A null tooltip leaves both the item and the strip untouched. Once any item gets a
         // tooltip, ShowItemToolTips stays on for the whole strip.
         if (strTooltip != null) {
            ShowItemToolTips = true;
            toolstripmenuitem.ToolTipText = strTooltip;
         }
         toolstripmenuitem.Tag = objWork;
         toolstripmenuitem.RegisterClick (eventhandler);
         Items.Add (toolstripmenuitem);

         return (toolstripmenuitem);
      }

      //dispose
      protected override void Dispose (bool disposing)
      {
         // A repeated Dispose call returns here, so deregistration and handler removal happen only
         // once.
         if (IsDisposed) { return; }

         // Managed cleanup runs only when disposing is true: the extension is deregistered, and
         // each attached wrapper is removed and its stored delegate cleared.
         if (disposing) {
            //deregister instance
            Extension.Deregister ();

            //deregister handlers
            if (HandlerActivated_Closed == true) {
               // Removing the delegate from itself leaves null, which empties the stored handler
               // before the wrapper is unsubscribed.
               EventHandler_Closed = (ToolStripDropDownClosedEventHandler)Delegate.Remove (EventHandler_Closed, EventHandler_Closed);
               Closed -= WrapOnClosed;
               HandlerActivated_Closed = false;
            }

            if (HandlerActivated_Opening == true) {
               EventHandler_Opening = (CancelEventHandler)Delegate.Remove (EventHandler_Opening, EventHandler_Opening);
               Opening -= WrapOnOpening;
               HandlerActivated_Opening = false;
            }
         }
         base.Dispose (disposing);
      }

      /// <summary>
      /// Has the Closed handler signature and disposes the strip. Passing it to RegisterClosed
      /// therefore frees the menu once it closes.
      /// </summary>
      public void OnClosed (Object sender, ToolStripDropDownClosedEventArgs toolstripdropdownclosedeventargs)
      {
         Dispose ();
      }

      //other event handling
      public void RegisterClosed (ToolStripDropDownClosedEventHandler toolstripdropdownclosedeventhandler)
      {
         if (HandlerActivated_Closed == true) {
            // Only one handler per event is allowed; a second registration throws instead of
            // combining handlers.
            throw (new ExtCore_Exception (null));
         } 

         // The field is null before the first registration, so Combine yields just the given
         // handler.
         EventHandler_Closed = (ToolStripDropDownClosedEventHandler)Delegate.Combine (EventHandler_Closed, toolstripdropdownclosedeventhandler);
         Closed += WrapOnClosed;
         HandlerActivated_Closed = true;
      }

      public void RegisterOpening (CancelEventHandler canceleventhandler)
      {
         if (HandlerActivated_Opening == true) {
            throw (new ExtCore_Exception (null));
         }

         EventHandler_Opening = (CancelEventHandler)Delegate.Combine (EventHandler_Opening, canceleventhandler);
         Opening += WrapOnOpening;
         HandlerActivated_Opening = true;
      }

      /// <summary>
      /// Runs the stored handler and sends any exception it throws to ProcessException_Core with
      /// this context. During a shutdown requested after a failed reconnect, the exception is
      /// rethrown to whoever raised the event instead.
      /// </summary>
      public void WrapOnClosed (Object sender, ToolStripDropDownClosedEventArgs toolstripdropdownclosedeventargs)
      {
         try {
            EventHandler_Closed (sender, toolstripdropdownclosedeventargs);
         }
         catch (Exception exception) {
            //if a shutdown was requested because reconnecting failed, then don't process the exception message here
            if (context.@global.ShutdownRequested_UnableToReconnect == true) {
               throw;
            }

            //process toplevel exception messages
            ExtCore_Util.ProcessException_Core (context, exception);
         }
      }

      /// <summary>
      /// Same pattern for Opening. The CancelEventArgs is passed through unchanged, so the handler
      /// can still set Cancel to stop the menu from opening.
      /// </summary>
      public void WrapOnOpening (Object sender, CancelEventArgs canceleventargs)
      {
         try {
            EventHandler_Opening (sender, canceleventargs);
         }
         catch (Exception exception) {
            //if a shutdown was requested because reconnecting failed, then don't process the exception message here
            if (context.@global.ShutdownRequested_UnableToReconnect == true) {
               throw;
            }

            //process toplevel exception messages
            ExtCore_Util.ProcessException_Core (context, exception);
         }
      }
   }
}
