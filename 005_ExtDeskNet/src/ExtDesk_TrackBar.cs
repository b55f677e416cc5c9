using ExtCore;
using System;
using System.Windows.Forms;


namespace ExtDeskNet {

    // ── class ExtDesk_TrackBar ─────────────────────────────────────────────────────────
    public class ExtDesk_TrackBar : TrackBar {
        // ── properties ─────────────────────────────────────────────────────────────────
        public ExtCore_Context context { get; set; }
        public ExtCore_DescObj Dobj { get; set; }
        public EventHandler EventHandler_Scroll { get; set; }
        public bool HandlerActive_Scroll { get; set; }
        public bool Modified { get; set; }


        // ── constructor ────────────────────────────────────────────────────────────────
        public ExtDesk_TrackBar(ExtCore_Context context) {
            this.context = context;
            // The base Tag slot always holds the extension object, so callers' own tag values are
            // redirected into Extension.Tag by the property below.
            base.Tag = new ExtDesk_Control_Extension(context, this);
        }


        // ── property Extension ─────────────────────────────────────────────────────────
        public ExtDesk_Control_Extension Extension {
            get { return (ExtDesk_Control_Extension)base.Tag; }
        }


        // ── property Tag ───────────────────────────────────────────────────────────────
        public new object Tag {
            // Hides Control.Tag so code that sets Tag cannot overwrite the extension stored in
            // base.Tag.
            get { return Extension.Tag; }
            set { Extension.Tag = value; }
        }


        // ── method Dispose ─────────────────────────────────────────────────────────────
        protected override void Dispose(bool disposing) {
            // Dispose can be reached more than once; the guard keeps Deregister and the handler
            // removal from running twice.
            if (IsDisposed)
                return;
            if (disposing) {
                Extension.Deregister();
                if (HandlerActive_Scroll) {
                    // Subtracting the delegate from itself removes every handler it holds, leaving
                    // EventHandler_Scroll null.
                    EventHandler_Scroll -= EventHandler_Scroll;
                    Scroll -= Wrap_Scroll;
                    HandlerActive_Scroll = false; }
            }
            base.Dispose(disposing);
        }


        // ── method OnScroll_Layout ─────────────────────────────────────────────────────
        public void OnScroll_Layout(object sender, EventArgs evArgs) {
            // A trackbar on a dialog run from a panel reports its edits to that panel; otherwise
            // they go to the top-level form.
            ExtDesk_Panel_Form panelform = ExtDesk_Control_ExtensionMethods.GetTopLevelPanel(this);
            if (panelform == null) {
                ExtDesk_Form formtopmost = ExtDesk_Control_ExtensionMethods.GetTopLevelForm(this);
                if (formtopmost == null) return;
                // Values set while the form is loading are not user edits, so they must not mark
                // the form as changed.
                if (formtopmost.Initializing) return;
                formtopmost.ControlsUpdated = true;


                // If the trackbar contains values from the database (i.e.,
                // .Dobj is not null), then the trackbar may have been
                // modified, so indicate this for save processing
                if (Dobj != null) {
                    Modified = true;
                    formtopmost.BoundControlsUpdated = true;
                    formtopmost.BoundControlTextChanged(); }
                return; }

            // The control is on a dialog run from a panel
            if (panelform.Initializing) return;
            panelform.ControlsUpdated = true;

            // If the trackbar contains values from the database (i.e.,
            // .Dobj is not null), then the trackbar may have been
            // modified, so indicate this for save processing
            if (Dobj != null) {
                Modified = true;
                panelform.BoundControlsUpdated = true;
                panelform.BoundControlTextChanged(); }
        }


        // ── method RegisterScroll ──────────────────────────────────────────────────────
        public void RegisterScroll(EventHandler eventhandler) {
            // Only one wrapped handler is allowed; a second registration would hook Wrap_Scroll
            // twice and run the handler twice per scroll.
            if (HandlerActive_Scroll)
                throw new ExtCore_Exception();
            EventHandler_Scroll += eventhandler;
            Scroll += Wrap_Scroll;
            HandlerActive_Scroll = true;
        }


        // ── method Wrap_Scroll ─────────────────────────────────────────────────────────
        public void Wrap_Scroll(object sender, EventArgs eventargs) {
            // The order of these checks matters: each one drops the event before any flag is set,
            // so the finally block never clears a flag this call did not set.
            if (Extension.SkipEventProcessing) return;
            if (context.global.ShutdownRequested_UnableToReconnect) return;
            // Stops re-entry when the handler itself changes the value and raises Scroll again.
            if (Extension.Processing) return;
            // With lock processing on, a scroll that arrives while any other locked handler is
            // running is dropped rather than queued.
            if (Extension.PerformLockProcessing && context.global.Processing) return;
            try {
                // Flags are set inside the try so that the finally block always clears them, even
                // when the handler throws.
                Extension.Processing = true;
                if (Extension.PerformLockProcessing)
                    context.global.Processing = true;
                if (context.global.Developer && context.global.FlgAutoClear)
                    ExtCore_Console.Clear(context);
                EventHandler_Scroll(sender, eventargs); }


            catch (Exception ex) {

                // Check whether ShutDown has been requested and might happen within the
                // call to ProcessException below; if so then never allow processing to
                // continue since we need to shut down instead - need to check here in
                // addition to after the ProcessException call because if running as a test
                // the processing will throw an exception and never get to the code
                // following the ProcessException call within this 'catch' block
                if (context.global.ShutdownRequested_UnableToReconnect) {
                    context.global.ShutDown();
                    return; }
                ExtCore_Util.ProcessException_Core(context, ex); }
            finally {
                Extension.Processing = false;
                if (Extension.PerformLockProcessing)
                    context.global.Processing = false; }
        }
    }
}
