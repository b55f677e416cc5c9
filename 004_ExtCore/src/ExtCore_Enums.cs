/*
 * Integer constants for credit card payment providers and card types, grouped in two classes whose
 * instances only carry a context reference.
 */
namespace ExtCore {
	public class ExtCore_CreditCard_Provider_Enum {
		public ExtCore_Context context;
		/// <summary>
		/// Zero means no provider; the provider values run from 0 through 9 with no gaps.
		/// </summary>
		public const int None = 0;
		public const int AuthorizeNet = 1;
		public const int Payjunction = 2;
		public const int PaymentsPro = 3;
		public const int Vanco = 4;
		public const int PurchaseOrders = 5;
		public const int Anedot = 6;
		public const int xxxCheckingOrSavings = 7;
		public const int ICSAccess = 8;
		public const int PayPalPayFlow = 9;

		/// <summary>
		/// Stores the given context as it is, without a null check.
		/// </summary>
		public ExtCore_CreditCard_Provider_Enum (ExtCore_Context context) {
			this.context = context;
		}
	}

	public class ExtCore_CreditCard_Type_Enum {
		public ExtCore_Context context;
		/// <summary>
		/// Zero marks an unrecognized card; the known types run from 1 through 7.
		/// </summary>
		public const int Unknown = 0;
		public const int Visa = 1;
		public const int MasterCard = 2;
		public const int Discover = 3;
		public const int Amex = 4;
		public const int DinersClub = 5;
		public const int JCB = 6;
		public const int EnRoute = 7;

		public ExtCore_CreditCard_Type_Enum (ExtCore_Context context) {
			this.context = context;
		}
	}
}
