/*
 * Picks the disclosure card class for a state code and builds it with the report's context and
 * owning panel form.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_DisclosureReport
    {
        //************************************************
        //**    GetCardDisclosure
        //************************************************
        public static TrlDesk_Card_Disclosure GetCardDisclosure(this TrlCore_SqlTable_DisclosureReport sqldisclosurereport, string strState)
        {
            // Only "CO", "NC" and "PA" are matched, case-sensitively. Any other code, including
            // null, shows an error and returns null, so callers must check the result.
            switch (strState)
            {
                case "CO": return new TrlDesk_Card_Disclosure_CO(sqldisclosurereport.context, sqldisclosurereport.panelformOwner);
                case "NC": return new TrlDesk_Card_Disclosure_NC(sqldisclosurereport.context, sqldisclosurereport.panelformOwner);
                case "PA": return new TrlDesk_Card_Disclosure_PA(sqldisclosurereport.context, sqldisclosurereport.panelformOwner);
                default:
                    {
                        ExtDesk_Util.DisplayError("Operation not supported for state \"" + strState + "\"");
                        return null;
                    }
            } //switch
        } //GetCardDisclosure
    } //class
} //namespace
