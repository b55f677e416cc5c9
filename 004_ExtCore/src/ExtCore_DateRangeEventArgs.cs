/*
 * Event data holding a context and a date range; Start and End are not stored but are computed on
 * every read by abstract methods each subclass supplies.
 */
namespace ExtCore
{
    using System;

    public abstract class ExtCore_DateRangeEventArgs : EventArgs
    {
        public ExtCore_Context context;

        public System.DateTime Start
        {
            get => this.Access_Start();
        }

        public System.DateTime End
        {
            get => this.Access_End();
        }

        public ExtCore_DateRangeEventArgs(ExtCore_Context context)
        {
            // The context is stored as given, with no null check.
            this.context = context;
        }

        public abstract DateTime Access_End();

        public abstract System.DateTime Access_Start();
    }   
}
