/*
 * Pairs a source and a destination committee ID with the context object passed in at construction.
 */
namespace TrlCore
{
    public class TrlCore_TranslateCommittee
    {
        public TrlCore_Context context;

        public int DestCommitteeId;
        public int SourceCommitteeId;

        public TrlCore_TranslateCommittee(TrlCore_Context context)
        {
            this.context = context;
        }
    }
}
