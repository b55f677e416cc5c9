/*
 * Declares an empty class with a constructor that does nothing and no state.
 */
namespace ExtDeskNet
{
    using ExtCore;

    public class ExtDesk_Context
    {
        public ExtDesk_Context()
        {
        }
    }

}
