/*
 * Loads expenditure rows for one payee for the ethics memo compact panel, titled Load Messages.
 * The caller sets PayeeID and assigns sqlexpenditure before LoadData calls
 * LoadRowsforPayee_EthicMemo with null and that id.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;



namespace TrlDeskNet
{
    /// <summary>
    /// load opens all rows for ethics transaction (trldesk_s_compact_ethicsmemoform.cs) 
    /// </summary>
    public class TrlDesk_Compact_LoadEthicsMemoExpenditures : TrlDesk_Panel_Load
    {
        public int PayeeID;

        /// <summary>
        /// Must be assigned by the caller; LoadData uses it with no null check.
        /// </summary>
        public TrlCore_SqlTable_Expenditure
            sqlexpenditure;

        /***************************************************************************/
        // Constructor NEW OBJECT
        /***************************************************************************/
        public TrlDesk_Compact_LoadEthicsMemoExpenditures(
            TrlCore_Context context,
            Control controlOwner
            ):base(context,controlOwner)
        {
            WindowId                    = 51735;
            WindowPreferenceVersion     = 1;
            Text                        = "Load Messages";

        }//end method

        /// <summary>
        /// load data
        /// </summary>
        public override void LoadData()
        {
            // PayeeID is read at call time, so it can be set at any point before LoadData.
            sqlexpenditure.LoadRowsforPayee_EthicMemo(
                null,
                PayeeID);


        }//end method


    }
}
