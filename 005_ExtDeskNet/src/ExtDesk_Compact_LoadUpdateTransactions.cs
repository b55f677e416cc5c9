/*
 * Load panel that fetches the update-transaction rows for one voter. LoadData passes VoterId to
 * LoadRowsForVoter on sqlupdatetransaction. The caller must assign both public fields beforehand.
 */
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_LoadUpdateTransactions:ExtDesk_Panel_Load
    /*********************************************************************************/
  {
    /*********************************************************************************/
    // Data members

    public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction;
    public int VoterId;

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_LoadUpdateTransactions(ExtCore.ExtCore_Context context, System.Windows.Forms.Control controlOwner):
      base(context, controlOwner)
    {
      WindowId = 51929;
      WindowPreferenceVersion = 1;

      Text = "Load Transactions";
    }

    /*********************************************************************************/
    // Operations

    public override void LoadData()
    {
      // The first argument is null and the filter is only VoterId; a VoterId left at 0 is passed
      // through unchanged.
      sqlupdatetransaction.LoadRowsForVoter(null, VoterId);
    }

    /*********************************************************************************/
  }
}
