/*
 * Loads the membership products of one event, ordered by Sequence and then product description.
 * LoadData sets the order, the event condition and the product type condition on sqleventproduct
 * and only then calls SqlLoad, so all of them are in place when the query runs.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadEventMembership : TrlDesk_Panel_Load

    {
        public int EventID;

        public TrlCore_SqlTable_EventProduct
            sqleventproduct;



        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadEventMembership(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 52523;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Event Membership";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // Description breaks ties between products that share the same Sequence.
            sqleventproduct.SetOrder(
                sqleventproduct.Sequence,
                sqleventproduct.sqlproduct.Description);

            sqleventproduct.AltWhere(
                sqleventproduct.EventId,
                "=",
                EventID);

            // The And form joins this to the EventId condition, narrowing the rows to product type
            // Membership; the ticket and merchandise loaders use the same table type with a
            // different enum value.
            sqleventproduct.AltWhereAnd(
                sqleventproduct.sqlproduct.ProductTypeId,
                "=",
                  (int)TrlCore_Enum_ProductType.Membership);

            sqleventproduct.SqlLoad(
                null
                );

        }//end method

     }
}
