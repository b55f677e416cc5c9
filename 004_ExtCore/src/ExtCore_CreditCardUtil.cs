using System.Text.RegularExpressions;

namespace ExtCore
{
    /*******************************************************************************
     *
     *                             ExtCore_CreditCardUtil
     *
     *******************************************************************************
     */
    public class ExtCore_CreditCardUtil
    {
        public ExtCore_Context? context;

        /// <summary>
        /// The card type ids GetCardType returns.
        /// </summary>
        public static class CardType
        {
            public const int None = MenuIds.kintIdGeneralNone;
            public const int AmericanExpress = MenuIds.kintCreditCardTypeAmEx;
            public const int Discover = MenuIds.kintCreditCardTypeDiscover;
            public const int MasterCard = MenuIds.kintCreditCardTypeMasterCard;
            public const int Visa = MenuIds.kintCreditCardTypeVisa;
        }

        ///
        /// Regular expressions matching the leading digits of each card type
        /// 
        private const string StrAmexRegEx         = "^(3[47])";                               // AmericanExpress;        // Starts with 34 or 37
        private const string StrDiscoverRegEx     = "^(6001)";                                // Discover;               // Starts with 6001
        private const string StrMasterCardRegEx   = "^(5[1-5])";                              // MasterCard;       // Starts with 51 through 55
        private const string StrVisaRegEx         = "^(4)";                                   // Visa;             // Starts with 4

        /// <summary>
        /// Checks only the leading digits, not the length. Visa is tested first, and the prefixes
        /// do not overlap, so order does not change results. Formatting characters before the
        /// digits prevent a match.
        /// </summary>
        public static int GetCardType(ExtCore_Context context, string strCreditCard)
        {
            if (Regex.IsMatch(strCreditCard, StrVisaRegEx))
            {
                return (int)MenuIds.kintCreditCardTypeVisa;
            }

            if (Regex.IsMatch(strCreditCard, StrMasterCardRegEx))
            {
                return (int)MenuIds.kintCreditCardTypeMasterCard;
            }

            if (Regex.IsMatch(strCreditCard, StrDiscoverRegEx))
            {
                return (int)MenuIds.kintCreditCardTypeDiscover;
            }

            if (Regex.IsMatch(strCreditCard, StrAmexRegEx))
            {
                return (int)MenuIds.kintCreditCardTypeAmEx;
            }

            return (int)MenuIds.kintIdGeneralNone;
        }

        /// <summary>
        /// ExtCore_CreditCardUtil.IsValidNumber (strCreditCard)
        /// </summary>
        /// <param name="strCreditCard"></param>
        /// <returns></returns>
        public static bool IsValidNumber(ExtCore_Context context, string strCreditCard)
        {
            // A number passes only when both a known prefix and the Luhn check hold.
            if (GetCardType(context, strCreditCard) != (int)MenuIds.kintIdGeneralNone)
            {
                if (PassesLuhnTest(context, strCreditCard))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// ExtCore_CreditCardUtil.IsValidNumber (strCreditCard, out intCreditCardTypeId);
        /// </summary>
        /// <param name="strCreditCard"></param>
        /// <param name="intCreditCardTypeId"></param>
        /// <returns></returns>
        public static bool IsValidNumber(ExtCore_Context context, string strCreditCard, out int intCreditCardTypeId)
        {
            // The type is computed twice: once here for the out value and again inside the other
            // overload.
            intCreditCardTypeId = GetCardType(context, strCreditCard);

            return IsValidNumber(context, strCreditCard);
        }
        /// <summary>
        /// ExtCore_CreditCardUtil.PassesLuhnTest (strCreditCard);
        /// Luhm/Mod 10 validation routine is a simple algorithm that can be used 
        /// to validate some types of numbers, in particular credit card numbers and 
        /// National Provider Identifiers. It's used by Visa, MasterCard, Amex, Diners Club, 
        /// Novus, enRoute and Carte Blanch.
        /// </summary>
        /// <param name="strCardNumber"></param>
        /// <returns></returns>
        public static bool PassesLuhnTest(ExtCore_Context context, string strCardNumber)
        {
	        int 	intSum = 0;
            int     intVal;
	        bool	flgDouble = false;

            // radically simple check, but catch a lot of user input problems

            strCardNumber = strCardNumber.Replace("-", "");
            strCardNumber = strCardNumber.Replace(" ", "");

            int [] intCardNumberDigits = new int[strCardNumber.Length];
            for(int i = 0; i < strCardNumber.Length; i++)
	        {
		        intCardNumberDigits[i] = int.Parse(strCardNumber.Substring(i, 1));
	        }

            // Walks from the rightmost digit and doubles every second one. For example,
            // "79927398713" sums to 70, so it is valid.
            for (int i = intCardNumberDigits.Length - 1; i >= 0; i--)
	        {
                intVal = intCardNumberDigits[i];
		        if (flgDouble == true)
		        {			
			        intVal *= 2;
			        if (intVal > 9) 
			        {
				        // Subtracting 9 equals adding the two digits of the doubled value; for
				        // example, 8*2=16 becomes 7.
				        intVal -= 9;
			        }
		        }
		        intSum += intVal;
		        flgDouble = !flgDouble;
	        }
	   
	        //  If the total modulo 10 is equal to 0 then the number is valid
	        return ((intSum % 10) != 0) ? false : true;
        }
    }
}
