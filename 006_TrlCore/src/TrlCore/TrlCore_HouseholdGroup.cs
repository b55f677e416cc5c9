/*
 * Loads registry rows for the logged-on user, plus rows with user id zero, into the table shared
 * on the context, and defines a household group holding an address id, two street lines, an
 * odd-number flag and a voter list.
 */
using ExtCore;

namespace TrlCore
{
    public class TrlCore_Global_Registry
    {
        public TrlCore_Context context;
        public static void GetRegistry(TrlCore_Context context, ExtCore_SqlConn sqlconn)
        {
            ExtCore_SqlTable_Registry sregistry = context.global.sqlregistry;
            sregistry.Clear();
            // Each call matches the logged-on user's id or zero, ordered by registry id.
            sregistry.AltWhere(sregistry.UserId, "=", context.global.LogonUserIdFromVoterTable);
            sregistry.WhereOr(sregistry.UserId, "=", 0);
            sregistry.SetOrder(sregistry.RegistryId);
            sregistry.SqlLoad(sqlconn);
            // Passes on to the context-only overload once the table has loaded.
            GetRegistry(context);
        }

        public static void GetRegistry(TrlCore_Context context)
        {
        }
    }

    public class TrlCore_HouseholdGroup
    {
        public TrlCore_Context context;
        public bool OddHouseNumber;
        public ExtCore_ArrayList Voters;
        public int AddressID;
        public string Street;
        public string Street2;

        public TrlCore_HouseholdGroup(TrlCore_Context context)
        {
            this.context = context;
            // The list starts empty, never null.
            Voters = new ExtCore_ArrayList(context);
        }
    }
}
