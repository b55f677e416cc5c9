/*
 * Base factory that holds a shared context. CreateCheckedListPanel_VoterHistory throws unless a
 * subclass overrides it.
 */
namespace ExtDeskNet
{
    using ExtCore;

    public class ExtDesk_CreateCompacts
    {
        public ExtCore_Context context { get; set; }


        public ExtDesk_CreateCompacts(ExtCore_Context context)
        {
            this.context = context;
        }

        public virtual ExtDesk_CheckedListPanel CreateCheckedListPanel_VoterHistory(ExtDesk_TabControl tabcontrol)
        {
            throw new ExtCore_Exception_MissingOverride();
        }

    }

}
