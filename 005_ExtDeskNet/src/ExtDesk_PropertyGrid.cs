/*
 * Extends the WinForms property grid so that base.Tag holds a control extension bound to the
 * context. The public Tag property forwards to a separate value on that extension, and disposal
 * deregisters the extension once.
 */
using ExtCore;
using System.Windows.Forms;


namespace ExtDeskNet
{
    public class ExtDesk_PropertyGrid : PropertyGrid
    {
        public ExtCore_Context context { get; set; }
        public ExtDesk_PropertyGrid(ExtCore_Context context)
        {
            this.context = context;
            base.Tag     = new ExtDesk_Control_Extension(context, this);
        }

        public ExtDesk_Control_Extension Extension { get { return (ExtDesk_Control_Extension)base.Tag; } }
        public new object Tag { get { return Extension.Tag; } set { Extension.Tag = value; } }

        protected override void Dispose(bool disposing)
        {
            // This guard stops a second Dispose call from deregistering the extension again.
            if (this.IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                Extension.Deregister();
            }
            base.Dispose(disposing);
        }
    }

}
