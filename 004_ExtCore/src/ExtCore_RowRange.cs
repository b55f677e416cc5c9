/*
 * Describes an inclusive range of row numbers by base, limit and count, which the two setters keep
 * consistent: SetUsingCount derives the limit, and SetUsingLimit derives the count. Until a setter
 * or the three-argument constructor runs, the range is unset and every getter throws
 * ExtCore_Exception. Next and Prior give the rows just outside the range.
 */
namespace ExtCore
{
    public class ExtCore_RowRange
    {
        public ExtCore_Context context;
        private int BaseRowActual;
        private int CountActual;
        private int LimitRowActual;
        /// <summary>
        /// Stays true after the one-argument constructor, so reading any property before a setter
        /// call throws.
        /// </summary>
        private bool NullValue = true;

        public int BaseRow
        {
            get
            {
                if (this.NullValue)
                    throw new ExtCore_Exception("Attempt to access intRowBase, but row range data has not been set.", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "BaseRow", 16);
                return this.BaseRowActual;
            }
        }

        public int Count
        {
            get
            {
                if (this.NullValue)
                    throw new ExtCore_Exception("Attempt to access intRowwidth, but row range data has not been set.", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "Count", 26);
                return this.CountActual;
            }
        }

        public int LimitRow
        {
            get
            {
                if (this.NullValue)
                    throw new ExtCore_Exception("Attempt to access intRowlimit, but row range data has not been set.", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "LimitRow", 36);
                return this.LimitRowActual;
            }
        }

        /// <summary>
        /// Example: base 10 and count 5 give limit 14, so Next is 15 and Prior is 9; Prior is -1
        /// when the base is 0.
        /// </summary>
        public int Next
        {
            get
            {
                if (this.NullValue)
                    throw new ExtCore_Exception("Attempt to access intRowNext, but row range data has not been set.", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "Next", 46);
                return this.LimitRowActual + 1;
            }
        }

        public int Prior
        {
            get
            {
                if (this.NullValue)
                    throw new ExtCore_Exception("Attempt to access intRowPrior, but row range data has not been set.", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "Prior", 55);
                return this.BaseRowActual - 1;
            }
        }

        public ExtCore_RowRange(ExtCore_Context context) => this.context = context;

        public ExtCore_RowRange(ExtCore_Context context, int intRowBase, int intRowLimit)
        {
            this.context = context;
            this.SetUsingLimit(intRowBase, intRowLimit);
        }

        /// <summary>
        /// Rejects a negative base or count. A count of 0 is allowed and gives limit = base - 1;
        /// for example, base 3 and count 0 give limit 2.
        /// </summary>
        public void SetUsingCount(int intBase, int intCount)
        {
            if (intBase < 0)
                throw new ExtCore_Exception(string.Format("intBase={0}, intCount={1}", intBase, intCount), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "SetUsingCount", 77);
            if (intCount < 0)
                throw new ExtCore_Exception(string.Format("intBase={0}, intCount={1}", intBase, intCount), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "SetUsingCount", 80);
            // The limit is inclusive: base 10 and count 5 give 10 + 5 - 1 = 14.
            int intLimit = intBase + intCount - 1;
            this.BaseRowActual = intBase;
            this.LimitRowActual = intLimit;
            this.CountActual = intCount;
            // Fields are written only after both checks pass, so a rejected call leaves any
            // earlier range unchanged.
            this.NullValue = false;
        }

        /// <summary>
        /// The count is derived as limit - base + 1, so a limit equal to base - 1 gives an empty
        /// range (base 5, limit 4 gives count 0). Any smaller limit gives a negative count and
        /// throws; for example, base 5 and limit 3.
        /// </summary>
        public void SetUsingLimit(int intBase, int intLimit)
        {
            if (intBase < 0)
                throw new ExtCore_Exception(string.Format("intBase={0}, intLimit={1}", intBase, intLimit), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "SetUsingLimit", 96);
            int intCount = intLimit - intBase + 1;
            if (intCount < 0)
                throw new ExtCore_Exception(string.Format("intBase={0}, intLimit={1}", intBase, intLimit), "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_RowRange.CS", "SetUsingLimit", 100);
            this.BaseRowActual = intBase;
            this.LimitRowActual = intLimit;
            this.CountActual = intCount;
            // As in SetUsingCount, the state changes only after validation succeeds.
            this.NullValue = false;
        }
    }
}
