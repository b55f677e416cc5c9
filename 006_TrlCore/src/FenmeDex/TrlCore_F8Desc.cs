//******************************************************
// purpose: to hold Form F8 info
//******************************************************

using System;
using ExtCore;

namespace TrlCore
{
     //=========================================================
    //
    //=========================================================

    public class TrlCore_F8Desc
    {
        //----- Class fields --------------------

        public TrlCore_Context context;

        /// <summary>
        /// Fields of one creditor entry plus totals for the form's parts.
        /// </summary>
        public int intCreditorCount;
        public int intCreditorCountPart2;
        public decimal decAmountOwed;
        public decimal decDebtPart2Total;
        public decimal decDebtTotal;
        public decimal decDisbursementTotal;
        public decimal decPaymentPart2Total;
        public decimal decReceiptTotal;
        /// <summary>
        /// Defaults to true until set otherwise.
        /// </summary>
        public bool boolSufficientFundsPart3 = true;
        /// <summary>
        /// Defaults to the moment of construction, not to any date from the form.
        /// </summary>
        public DateTime dtDateIncurred = DateTime.Now;
        public string strAddress = "";
        public string strCity = "";
        public string strCompanyName = "";
        public string strCreditorCode = "";
        public string strEntityTypeCode = "";
        public string strFirstName = "";
        public string strLastName = "";
        public string strName = "";
        public string strPaymentPlanPart3 = "";
        public string strState = "";
        public string strStreet = "";
        public string strStreet2 = "";
        public string strTranId = "";
        public string strZip = "";
        public string strFilerId = "";

        //----- Class properties ----------------

        //-------------------------------------------

        public TrlCore_F8Desc(TrlCore_Context context)
        {
            this.context = context;
        }

        //-------------------------------------------

        public void Clear()
        {
            strAddress = "";
            strCity = "";
            strCompanyName = "";
            strCreditorCode = "";
            strFirstName = "";
            strLastName = "";
            strName = "";
            strState = "";
            strStreet = "";
            strStreet2 = "";
            strZip = "";
        }
    }
}
