/*
 * Holds a pivot's value settings: whether to add a record count, plus detail entries that
 * ExtCore_Pivot casts to ExtCore_PivotInfoDetail.
 */
namespace ExtCore
{
    public class ExtCore_PivotInfo
    {
        public ExtCore_Context context;
        public bool IncludeCount;
        public ExtCore_ArrayList arraylistDetail;

        public ExtCore_PivotInfo(ExtCore_Context context)
        {
            this.context = context;
            this.arraylistDetail = new ExtCore_ArrayList(context);
        }
    }
}
