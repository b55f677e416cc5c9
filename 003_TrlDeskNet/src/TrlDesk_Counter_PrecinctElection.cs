/*
 * Holds one precinct's totals for an age band, along with name and count pairs for each election
 * and the grid row that shows them.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Counter_PrecinctElection
    {
        public ExtCore_ArrayList ArrayCountElection;
        public ExtDesk_DataGridViewRow Datagridviewrow;

        public int AgeBase;
        public int AgeLimit;
        public int CountTotal;
        public string PrecinctCode;
        public TrlCore_Context context { get; set; }

        public TrlDesk_Counter_PrecinctElection(TrlCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// ArrayCountElection is never created in this class, so the caller must assign it before
        /// the first call.
        /// </summary>
        public void AddElectionCount(string strName, int intCount)
        {
            ArrayCountElection.AddTuple(strName, intCount);
        }
    }
}
