/*
 * Holds a pivot's row fields as detail entries that ExtCore_Pivot casts to ExtCore_PivotRowDetail,
 * in grouping order.
 */
namespace ExtCore
{
    public class ExtCore_PivotRow
    {
        public ExtCore_Context context;
        public ExtCore_ArrayList arraylistDetail;

        public ExtCore_PivotRow(ExtCore_Context context)
        {
            this.context = context;
            this.arraylistDetail = new ExtCore_ArrayList(context);
        }
    }
}
