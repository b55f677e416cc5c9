using System;

namespace ExtCore.Extension
{
    public class ExtCore_CreditCard_AuthorizeNetTransaction
    {
        public ExtCore_Context context;

        public long int64TransactionID;
        public string subscriptionid = "";
        public int intSubscriptionID;
        public string subscriptionpayNum = "";
        public string transId = "";
        public string submitTimeUTC = "";
        public string submitTimeLocal = "";
        public string transactionStatus = "";
        public string invoice = "";
        public string firstName = "";
        public string lastName = "";
        public string address = "";
        public string accountType = "";
        public string city = "";
        public string state = "";
        public string zip = "";
        public string country = "";
        public string settleAmount = "";
        public string email = "";




        public ExtCore_CreditCard_AuthorizeNetTransaction(ExtCore_Context context)
		{
            this.context = context;
        }



        public bool ParseSubscription()
        {
            bool _rs;
            if (string.IsNullOrEmpty(this.subscriptionid))
            {
                intSubscriptionID = 0;
                _rs = false;
            }

            else
            {
                this.intSubscriptionID = ExtCore_Int32.Parse(context, subscriptionid.Trim(), out _rs);
            }

            return _rs;
        }

        public bool ParseTransaction()
        {
            bool _rs;
            this.int64TransactionID = ExtCore_Int64.Parse(context, this.transId.Trim(), out _rs);
            return _rs;
        }

    }
}
