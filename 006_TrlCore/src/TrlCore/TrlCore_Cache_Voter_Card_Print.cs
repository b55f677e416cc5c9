/*
 * Holds cached data for printing one voter card: a voter table plus one ExtCore_ArrayList per
 * category of related records. The constructor stores the context and creates all ten lists empty.
 */
namespace TrlCore
{
    using ExtCore;

    public class TrlCore_Cache_Voter_Card_Print
    {
        public TrlCore_Context context;

        /// <summary>
        /// Starts true, unlike most flags, which default to false.
        /// </summary>
        public bool flgsupport = true;

        public ExtCore_ArrayList aryContributions;
        public ExtCore_ArrayList aryElections;
        public ExtCore_ArrayList aryGroupsIssues;
        public ExtCore_ArrayList aryLawnSign;
        public ExtCore_ArrayList aryLogs;
        public ExtCore_ArrayList aryNote;
        public ExtCore_ArrayList aryParty;
        public ExtCore_ArrayList aryRelation;
        public ExtCore_ArrayList arySupport;
        public ExtCore_ArrayList aryVolunteer;

        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlCore_Cache_Voter_Card_Print(TrlCore_Context context)
        {
            this.context = context;

            aryContributions = new ExtCore_ArrayList(context);
            aryElections = new ExtCore_ArrayList(context);
            aryGroupsIssues = new ExtCore_ArrayList(context);
            aryLawnSign = new ExtCore_ArrayList(context);
            aryLogs = new ExtCore_ArrayList(context);
            aryNote = new ExtCore_ArrayList(context);
            aryParty = new ExtCore_ArrayList(context);
            aryRelation = new ExtCore_ArrayList(context);
            arySupport = new ExtCore_ArrayList(context);
            aryVolunteer = new ExtCore_ArrayList(context);
        }
    }
}
