/*
 * Holds the tallies for one age band, from AgeBase to AgeLimit, split by female, male and unknown,
 * together with the grid row that displays them.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Counter_AgeGender
    {
        public ExtDesk_DataGridViewRow Datagridviewrow;

        public int AgeBase;
        public int AgeLimit;
        public int CountFemale;
        public int CountMale;      
        public int CountTotal;
        public int CountUnknown;
        public TrlCore_Context context { get; set; }

        public TrlDesk_Counter_AgeGender(TrlCore_Context context)
        {
            this.context = context;
        }
    }
}
