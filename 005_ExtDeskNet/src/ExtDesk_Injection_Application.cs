using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Application-level injections of the desktop global object. Injection_CreateCompacts makes
    /// the compact forms; an application subclass replaces it with its own.
    /// </summary>
    public class ExtDesk_Injection_Application
    {
        public ExtCore_Context context { get; set; }

        public ExtDesk_CreateCompacts Injection_CreateCompacts { get; set; }

        public ExtDesk_Injection_Application(ExtCore_Context context)
        {
            this.context = context;
            Injection_CreateCompacts = new ExtDesk_CreateCompacts(context);
        }
    }
}
