using System;

using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Holds the values for one printed check; the Show flags say which parts are printed.
    /// </summary>
    public class ExtDesk_i_Draw_CheckItem
    {
        public ExtCore_Context context { get; set; }

        /// <summary>
        /// Default area size for one check.
        /// </summary>
        public int Width = 780;
        public int Height = 300;

        //Print format(y-coord offsets from top-left of area of label to start outputting data)
        public int Format;

        //Check Position
        public int FormatCheckPosition;

        public bool ShowAccountNumber;
        public bool ShowBankName;
        public bool ShowCheckMemo;
        public bool ShowCheckNumber;
        public bool ShowPayeeAddress;
        public bool ShowPayerName;
        public decimal CheckAmount; //Amt paid
        public DateTime CheckDate; //Paid to date
        public string BankAddress; //Customer Address Line 1
        public string BankCityStateZip; //Customer Address Line 2;
        public string BankName; //Used for Check Bank Name
        public string CheckMemo; //Used for Reason Code
        public string CheckNameOnCheck;
        public string CheckNumber; //Used for Reason Code
        public string PayeeCityStateZip; //Customer Job Street Address Line 5
        public string PayeeName; //Name used on Check
        public string PayeeStreet1; //Customer Job Street Address Line 1
        public string PayeeStreet2; //Customer Job Street Address Line 2
        public string PayerCityStateZip; //Company Address Line 2;
        public string PayerName; //Company Name
        public string PayerStreet1; //Company Address Line 1
        public string PayerStreet2; //Non-Standard Address Coupon Book Address Data
        public string PayerStreet3; //Non-Standard Address Coupon Book Address Data Branch Code or name

        //Used for sorting
        public int X;
        public int Y;

        public ExtDesk_i_Draw_CheckItem(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// This constructor leaves context null, unlike the other one.
        /// </summary>
        public ExtDesk_i_Draw_CheckItem(string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip)
        {
            PayerName = strName;
            PayerStreet1 = strStreet1;
            PayerStreet2 = strStreet2;
            PayerStreet3 = strStreet3;
            PayerCityStateZip = strCityStateZip;
        }
    }
}
