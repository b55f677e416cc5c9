/*
 * Plain holder for an error's description, code and source location, plus the context.
 */
namespace ExtCore
{
    public class ExtCore_CreditCardsErrorObject
    {
		public ExtCore_Context context;

        public string Description;
        public string ErrorCode;
        public string SourceLocation;


		public ExtCore_CreditCardsErrorObject(ExtCore_Context context)
		{
			this.context = context;
		}
	}
}
