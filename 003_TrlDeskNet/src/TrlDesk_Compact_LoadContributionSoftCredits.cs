/*
 * Loads the soft credit rows of one contribution for a compact panel. The caller sets
 * ContributionId and assigns sqlsoftcredit, then LoadData calls LoadRowsForContribution on it with
 * null and that id.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;



namespace TrlDeskNet
{
    /// <summary>
    /// load opens all rows for contribution (Compact_ContributionForm) 
    /// </summary>
    public class TrlDesk_Compact_LoadContributionSoftCredits : TrlDesk_Panel_Load
    {
        public int ContributionId;

        /// <summary>
        /// Not created here; it must be assigned before LoadData or the call throws
        /// NullReferenceException.
        /// </summary>
        public TrlCore_SqlTable_SoftCredit
            sqlsoftcredit;

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadContributionSoftCredits(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 53790;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Soft Credits";

        }//end method

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // ContributionId stays 0 if never set, and that 0 is then passed through unchanged.
            sqlsoftcredit
                .LoadRowsForContribution(
                null,
                ContributionId);

        }//end method


    }
}
