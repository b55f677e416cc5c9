/*
 * Loads contribution rows for one id, choosing between two table loaders by the code held in
 * StrIdCol. The constructor sets StrIdCol to the first supported code, so the first loader is used
 * unless the caller changes StrIdCol to the second code before LoadData. After loading, LoadData
 * checks that the table was filled.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// load all pure rows for primary/partner (trldesk_s_compact_contributionform) 
    /// </summary>
    public class TrlDesk_Compact_LoadContributions : TrlDesk_Panel_Load
    {
        public int IntId;

        public TrlCore_SqlTable_Contribution
            sqlcontribution;

        /// <summary>
        /// Only the two codes compared in LoadData are accepted; any other value makes LoadData
        /// throw before anything is loaded.
        /// </summary>
        public string StrIdCol ="";

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadContributions(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51732;
            WindowPreferenceVersion     = 1;
            StrIdCol                    = "CL010562";
            Text                        = "Load Contributions";

        }//end method

        /// <summary>
        /// notice no runquery, because the multiple conditions would be needed to determine the issue.
        /// </summary>
        public override void LoadData()
        {
            if ((StrIdCol == "CL010562")==true)
            {
                sqlcontribution
                .LoadRowsForVoter_DateSequence(
                null,
                IntId);
            }
            else if ((StrIdCol == "CL011198")==true)
            {
                sqlcontribution
                .LoadRowsForParnterCtrId(
                null,
                IntId);
            }
            else
            {
                throw new ExtCore_Exception("Unsupported LodData for sqlcontribution");
            }
            // Runs after either branch, so a caller never goes on with a table whose dtable is
            // still null once the load returns.
            if (sqlcontribution.dtable == null)
            {
                throw new ExtCore_Exception("sqlcontribution.dtable = null");
            }
        }//end method


    }//end class
}
