/*
 * Holds a context reference plus public integer and string settings for one join, which callers
 * fill in after construction; the constructor stores only the context.
 */
namespace ExtCore
{
    public class ExtCore_JoinOption
    {
        public ExtCore_Context context;
        public int BaseColumn2Id;
        public int BaseColumnId;
        public int JoinColumn2Id;
        public int JoinColumnId;
        public int JoinId;
        public int JoinTableId;
        public int JoinTableSubId;
        public int JoinType;
        public string Where;
        public ExtCore_JoinOption(ExtCore_Context context)
        {
            this.context = context;
        }
    }
}
