/*
 * A standard WinForms ToolTip that also carries an ExtCore_Context, set by the constructor and
 * replaceable later; unlike the track bar and user control, it attaches no control extension.
 */
using ExtCore;


namespace ExtDeskNet {

    // ── class ExtDesk_ToolTip ──────────────────────────────────────────────────────────
    public class ExtDesk_ToolTip : System.Windows.Forms.ToolTip {
        // ── property context ───────────────────────────────────────────────────────────
        public ExtCore_Context context { get; set; }


        // ── constructor ────────────────────────────────────────────────────────────────
        public ExtDesk_ToolTip(ExtCore_Context context) {
            this.context = context;
        }
    }
}
