/*
 * A base WinForms UserControl that carries an ExtCore_Context and keeps an
 * ExtDesk_Control_Extension in the inherited Tag slot. The public Tag is redirected into that
 * extension, so callers can still use Tag without overwriting it. Dispose deregisters the
 * extension on the first explicit dispose. DumpAdditionalInfo is an empty virtual hook for
 * subclasses.
 */
using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet {

    // ── class ExtDesk_UserControl ──────────────────────────────────────────────────────
    public class ExtDesk_UserControl : UserControl {
        // ── property context ───────────────────────────────────────────────────────────
        public ExtCore_Context context { get; set; }


        // ── constructor ────────────────────────────────────────────────────────────────
        public ExtDesk_UserControl(ExtCore_Context context) {
            this.context = context;
            // The Extension getter casts base.Tag back to ExtDesk_Control_Extension, so base.Tag
            // must keep holding this object for the control's whole life.
            base.Tag = new ExtDesk_Control_Extension(context, this);
        }


        // ── property Extension ─────────────────────────────────────────────────────────
        public ExtDesk_Control_Extension Extension {
            get { return (ExtDesk_Control_Extension)base.Tag; }
        }


        // ── property Tag ───────────────────────────────────────────────────────────────
        public new object Tag {
            // Because Tag is declared with new and is not an override, this redirect applies only
            // through references typed as ExtDesk_UserControl or a subclass; code that holds the
            // control as a plain Control still reaches base.Tag.
            get { return Extension.Tag; }
            set { Extension.Tag = value; }
        }


        // ── method Dispose ─────────────────────────────────────────────────────────────
        protected override void Dispose(bool disposing) {
            // A second Dispose call returns here, so Deregister runs at most once.
            if (IsDisposed)
                return;
            // The extension is deregistered only on an explicit dispose (disposing true), never on
            // the finalizer path.
            if (disposing)
                Extension.Deregister();
            base.Dispose(disposing);
        }


        // ── method DumpAdditionalInfo ──────────────────────────────────────────────────
        public virtual void DumpAdditionalInfo(ExtCore_DumpInfo dumpinfo) {
        }
    }
}
