/*
 * Loads the merchandise products of one event, in Sequence order with product description as the
 * tie-break. sqleventnotion must be assigned and EventID set before LoadData, which sets the order
 * and both conditions before calling SqlLoad.
 */
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadEventMerchandise : TrlDesk_Panel_Load

    {
        public int EventID;

        /// <summary>
        /// Event product table object supplied by the caller; LoadData dereferences it without a
        /// null check.
        /// </summary>
        public TrlCore_SqlTable_EventProduct
            sqleventnotion;



        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadEventMerchandise(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51736;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Event Merchandise";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            sqleventnotion.SetOrder(
                sqleventnotion.Sequence,
                sqleventnotion.sqlproduct.Description);


            sqleventnotion.AltWhere(
                sqleventnotion.EventId,
                "=",
                EventID);

            // Combined with the EventId condition through AltWhereAnd, so only rows of that event
            // whose product type is Merchandise are loaded.
            sqleventnotion.AltWhereAnd(
                sqleventnotion.sqlproduct.ProductTypeId,
                "=",
                  (int)TrlCore_Enum_ProductType.Merchandise);

            sqleventnotion.SqlLoad(
                null
                );

        }//end method


    }
}
