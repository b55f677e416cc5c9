using System.Windows.Forms;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadDemos : TrlDesk_Panel_Load
    {
        /// <summary>
        /// This is the only filter applied, so every demo row for this voter is loaded.
        /// </summary>
        public int VoterId;

        /// <summary>
        /// the main data block
        /// </summary>
        public TrlCore_SqlTable_Demo
            sqldemo;

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadDemos(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51733;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Demos";

        }//end method

        //
        // empty Destructor not written, because Destructor is automatically called and do nothing
        //

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // The filter must be set before SqlLoad, which reads it when building the query. The
            // load has no explicit order.
            sqldemo.AltWhere(
                sqldemo.VoterId,
                "=",
                VoterId);

            // sqldemo must already be assigned by the caller. This class never creates it.
            sqldemo.SqlLoad(
                null
                );
        }//end method


    }
}
