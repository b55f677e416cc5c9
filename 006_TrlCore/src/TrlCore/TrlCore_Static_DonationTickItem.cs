/*
 * Holds one record's ID, an address and name fields, together with the context object given to its
 * constructor.
 */
namespace TrlCore
{
    public class TrlCore_Static_DonationTickItem
    {
        public TrlCore_Context context;
        public int ID;
        public string Address;
        public string FirstLastName;
        public string FirstName;
        public string LastName;

        public TrlCore_Static_DonationTickItem(TrlCore_Context context)
        {
            this.context = context;
        }
    }
}
