/*
 * Loads the promotions of one event, ordered by promo code. The caller sets EventID and assigns
 * sqleventpromo; LoadData sets the order and the EventId condition before SqlLoad runs the query.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadEventPromos : TrlDesk_Panel_Load

    {
        public int EventID;

        public TrlCore_SqlTable_EventPromo
            sqleventpromo;



        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadEventPromos(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51737;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Event Promotions";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // Only one sort column is given, so no tie-breaker is set for promotions that share a
            // PromoCode.
            sqleventpromo.SetOrder(
                sqleventpromo.PromoCode);

            sqleventpromo.AltWhere(
                sqleventpromo.EventId,
                "=",
                EventID);

            // Null is passed here as in the other loaders; the order and condition set above must
            // come before this call.
            sqleventpromo.SqlLoad(
                null);

        }//end method


    }
}
