/*
 * A ToolStripSeparator that carries an ExtDesk_ToolStripItemExtension in its base Tag, exposes Tag
 * through it, and deregisters it on dispose.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_ToolStripSeparator : ToolStripSeparator
    {
        public ExtCore.ExtCore_Context context { get; set; }

        public ExtDesk_ToolStripItemExtension Extension
        {
            get
            {
                return (ExtDesk_ToolStripItemExtension)base.Tag;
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

        public ExtDesk_ToolStripSeparator(ExtCore.ExtCore_Context context)
        {
            this.context = context;
            base.Tag = new ExtDesk_ToolStripItemExtension(context, this);
        }

        /// <summary>
        /// The IsDisposed check skips repeat calls, and deregistration happens only on the
        /// disposing path, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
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
