using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// load opens all rows for contribution (Compact_ContributionForm) 
    /// </summary>
    public class TrlDesk_Compact_LoadContributionMatches : TrlDesk_Panel_Load
    {
        /// <summary>
        /// Set by the caller before LoadData runs. It is passed straight through with no check, so
        /// 0 simply selects whatever rows match 0.
        /// </summary>
        public int ContributionId;

        /// <summary>
        /// name or number of all people who match something
        /// </summary>
        public TrlCore_SqlTable_ContributionMatch
            sqlcontributionmatch;

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadContributionMatches(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51729;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Contribution Matches";

        }//end method

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // sqlcontributionmatch is never created here, so the caller must assign it before
            // LoadData or this line throws NullReferenceException. The first argument is passed as
            // null.
            sqlcontributionmatch
                .LoadRowsForPrimaryContribution(
                null,
                ContributionId);


        }//end method


    }
}
