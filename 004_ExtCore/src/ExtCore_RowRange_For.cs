/*
 * Range built from a base row and a count through SetUsingCount; the context property re-exposes
 * the base field unchanged.
 */
namespace ExtCore
{
    public class ExtCore_RowRange_For : ExtCore_RowRange
    {
        public new ExtCore_Context context => base.context;

        public ExtCore_RowRange_For(ExtCore_Context context, int intRowBase, int intCount)
          : base(context)
        {
            this.SetUsingCount(intRowBase, intCount);
        }
    }
}
