/*
 * Loads the recurrence types of one event, sorted by Sequence and then Description. The caller
 * sets EventID and assigns sqleventrecurrencetype; LoadData sets the order and the single EventId
 * condition and then calls SqlLoad.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;


namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadEventRecurrenceTypes : TrlDesk_Panel_Load

    {
        public int EventID;

        public TrlCore_SqlTable_EventRecurrenceType
            sqleventrecurrencetype;



        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadEventRecurrenceTypes(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51738;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Event Recurrence Types";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // Description orders rows whose Sequence values are equal.
            sqleventrecurrencetype.SetOrder(
                sqleventrecurrencetype.Sequence,
                sqleventrecurrencetype.Description);

            // Unlike the product loaders, no second type condition follows, so the load is
            // filtered by EventId alone.
            sqleventrecurrencetype.AltWhere(
                sqleventrecurrencetype.EventId,
                "=",
                EventID);

            sqleventrecurrencetype.SqlLoad(
                null);

        }//end method


    }
}
