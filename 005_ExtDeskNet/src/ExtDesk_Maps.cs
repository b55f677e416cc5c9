/*
 * Wraps the Syncfusion Maps control so that it carries an ExtDesk_Control_Extension in the base
 * Tag. The public Tag property is rerouted to the extension's own Tag slot. The constructor must
 * run first, because Extension casts base.Tag. Disposal deregisters the extension, and a
 * developer-mode check gates the context menu.
 */
using ExtCore;
using Syncfusion.Windows.Forms.Maps;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_Maps : Maps
   {
      // properties

      public ExtCore_Context context { get; set; }

      public ExtDesk_Maps(ExtCore_Context context)
      {
         this.context = context;
         // Base Tag is reserved for the extension, so callers reach their own value through the
         // new Tag property instead.
         base.Tag = new ExtDesk_Control_Extension(context, this);
      }

      public ExtDesk_Control_Extension Extension => (ExtDesk_Control_Extension)base.Tag;

      public new object Tag
      {
         get { return Extension.Tag; }
         set { Extension.Tag = value; }
      }

      // methods

      public new ExtDesk_ContextMenuStrip CreateContextMenuStrip() => new ExtDesk_ContextMenuStrip(context);

      protected override void Dispose(bool disposing)
      {
         // The guard keeps a second Dispose call from deregistering the extension again.
         if (this.IsDisposed)
            return;

         if (disposing)
         {
            Extension.Deregister();
         }

         base.Dispose(disposing);
      }

      private void OnMouseEnter(object sender, System.EventArgs eventargs)
      {
      }

      private void OnMouseLeave(object sender, System.EventArgs eventargs)
      {
      }

      public void SetupContextMenu()
      {
         if (context.global.Developer)
         {
            this.SetContextMenuStrip(CreateContextMenuStrip());
         }
      }

      public void UnRegisterClick(System.EventHandler eventhandler)
      {
         var extension = this.Extension;
         // Delegate.Remove drops the last matching invocation of the handler and leaves the list
         // unchanged when that handler is absent.
         extension.EventHandler_Click = (System.EventHandler)System.Delegate.Remove(extension.EventHandler_Click, eventhandler);
      }
   }
}
