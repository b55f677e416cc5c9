namespace ExtCore
{
    /// <summary>
    /// Represents a donation amount option.
    /// </summary>
    public class ExtCore_DonationAmountOption
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtCore_DonationAmountOption"/> class.
        /// </summary>
        /// <param name="context">The context for database operations.</param>
        public ExtCore_DonationAmountOption(ExtCore_Context context)
        {
            // The context is stored as passed, null included; DonationAmount and DonationDesc keep
            // their defaults, zero and null, until a caller sets them.
            this.context = context;
        }

        /// <summary>
        /// The donation amount.
        /// </summary>
        public decimal DonationAmount;
        
        /// <summary>
        /// The donation description.
        /// </summary>
        public string DonationDesc;
        
        /// <summary>
        /// The context for database operations.
        /// </summary>
        public ExtCore_Context context;
    }
}
