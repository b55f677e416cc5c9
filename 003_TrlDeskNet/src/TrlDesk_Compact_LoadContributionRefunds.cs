/*
 * Loads the refund rows of one contribution for a compact panel. The caller sets ContributionId
 * and assigns sqlcontributionrefund before LoadData, which passes the id to
 * LoadRowsForContribution with null as the first argument.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Load opens all rows for contribution refund (Compact_ContributionForm) 
    /// </summary>
    public class TrlDesk_Compact_LoadContributionRefunds : TrlDesk_Panel_Load
    {
        public int ContributionId;

        /// <summary>
        /// Supplied by the caller; LoadData dereferences it without a null check, so it must be set
        /// first.
        /// </summary>
        public TrlCore_SqlTable_ContributionRefund
            sqlcontributionrefund;

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadContributionRefunds(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            // WindowId 51731 differs from the ids set by every other load panel in this document.
            WindowId                    = 51731;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Contribution Refunds";

        }//end method

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            sqlcontributionrefund
                .LoadRowsForContribution(
                null,
                ContributionId);
        }//end method
    }
}
