/*
 * Loads the rows tied to one contribution into a soft credit table object for a compact panel
 * titled as notifications. A caller sets ContributionId and assigns sqlcontributionnotify, then
 * LoadData hands the id to LoadRowsForContribution.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// load opens all rows for contribution (Compact_ContributionForm) 
    /// </summary>
    public class TrlDesk_Compact_LoadContributionNotifys : TrlDesk_Panel_Load
    {
        public int ContributionId;

        /// <summary>
        /// Must be assigned before LoadData runs, since LoadData calls through it with no null
        /// check.
        /// </summary>
        public TrlCore_SqlTable_SoftCredit
            sqlcontributionnotify;

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadContributionNotifys(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51730;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Contribution Notifications";

        }//end method

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // ContributionId is read here at call time, so setting it after construction but
            // before LoadData is enough.
            sqlcontributionnotify
                .LoadRowsForContribution(
                null,
                ContributionId);


        }//end method


    }//end class
}
