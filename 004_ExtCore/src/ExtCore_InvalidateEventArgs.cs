/*
 * Event data that carries a context and a rectangle.
 */
using System;
namespace ExtCore {
    public class ExtCore_InvalidateEventArgs: EventArgs {
        /// <summary>
        /// This is a public field. It stays Rectangle.Empty until the creator assigns it.
        /// </summary>
        public System.Drawing.Rectangle InvalidRect;

        /// 'Constructors
        public ExtCore_InvalidateEventArgs(ExtCore_Context context) {
            this.context = context;
            // End of Constructor
        }

        public ExtCore_Context context;
    }
}
// End of Namespace
