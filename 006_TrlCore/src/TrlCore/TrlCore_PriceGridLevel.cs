namespace TrlCore
{
	/// <summary>
	/// Holds the amounts of a price grid level
	/// </summary>
	public class TrlCore_PriceGridLevel
	{
		public TrlCore_Context context;//access to object space context

        /// <summary>
        /// Create a new price grid level core with a specific context
        /// </summary>
        /// <param name="context"></param>
        public TrlCore_PriceGridLevel(TrlCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// The four amounts are public fields and stay zero until a caller sets them.
        /// </summary>
        public decimal BaseAmount;
        public decimal DataPricePerBlock;
        public decimal LimitAmount;
        public decimal SoftwarePricePerBlock;
        
	}
}
