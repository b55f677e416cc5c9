/*
 * Loads the ticket products of one event, ordered by Sequence and then product description. The
 * caller sets EventID and assigns sqleventproduct; LoadData sets the order, the EventId condition
 * and the Ticket product type condition before calling SqlLoad.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadEventTicketTypes : TrlDesk_Panel_Load

    {
        public int EventID;

        /// <summary>
        /// Supplied by the caller; LoadData uses it with no null check.
        /// </summary>
        public TrlCore_SqlTable_EventProduct
            sqleventproduct;



        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadEventTicketTypes(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51739;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Event Ticket Options";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            sqleventproduct.SetOrder(
                sqleventproduct.Sequence,
                sqleventproduct.sqlproduct.Description);

            sqleventproduct.AltWhere(
                sqleventproduct.EventId,
                "=",
                EventID);

            // AltWhereAnd adds the type check to the EventId condition, so only that event's
            // products whose type is Ticket are loaded; the window text calls them ticket options.
            sqleventproduct.AltWhereAnd(
                sqleventproduct.sqlproduct.ProductTypeId,
                "=",
                  (int)TrlCore_Enum_ProductType.Ticket);

            sqleventproduct.SqlLoad(
                null
                );

        }//end method

    }
}
