/*
 * A plain WinForms container whose base Tag holds an ExtDesk_Control_Extension built from the
 * context. The public Tag is forwarded to that extension, so setting Tag through this type leaves
 * the extension in place.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_ContainerControl : Control
   {
      public ExtCore_Context context { get; set; }

      public ExtDesk_ContainerControl (ExtCore_Context context)
      {
         this.context = context;
         base.Tag = new ExtDesk_Control_Extension (context, this);
      }

      public ExtDesk_Control_Extension Extension { get { return (ExtDesk_Control_Extension)base.Tag; } }
      public new Object Tag { get { return (Extension.Tag); } set { Extension.Tag = value; } }
   }
}
