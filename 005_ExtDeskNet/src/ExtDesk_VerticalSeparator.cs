/*
 * A separator control that adds no behavior to ExtDesk_UserControl; the context goes to the base
 * constructor, which attaches the control extension.
 */
using ExtCore;


namespace ExtDeskNet {

    // ── class ExtDesk_VerticalSeparator ────────────────────────────────────────────────
    public class ExtDesk_VerticalSeparator : ExtDesk_UserControl {
        // ── constructor ────────────────────────────────────────────────────────────────
        public ExtDesk_VerticalSeparator(ExtCore_Context context) : base(context) {
        }


        // ── method Dispose ─────────────────────────────────────────────────────────────
        protected override void Dispose(bool disposing) {
            // Repeated Dispose calls return here before reaching the base, which deregisters the
            // extension on the first explicit dispose.
            if (IsDisposed)
                return;
            base.Dispose(disposing);
        }
    }
}
