using ExtCore;
namespace ExtWinFNet
{
    public class ExtWinF_WebSoapClient_CreditCard_Inject : ExtDeskNet.ExtDesk_WebSoapClient_CreditCard_Inject
    {

        public ExtWinF_WebSoapClient_CreditCard Desk_WebSoapClient_CreditCard;

        public ExtWinF_WebSoapClient_CreditCard_Inject(ExtCore_Context context, ExtDeskNet.ExtDesk_WebSoapClient_CreditCard core_websoapclientcreditcard)
            : base(context)
        {
            if (core_websoapclientcreditcard == null)
            {
                return;
            }
            Desk_WebSoapClient_CreditCard = new ExtWinF_WebSoapClient_CreditCard();
        }

        public ExtWinF_WebSoapClient_CreditCard_Inject(ExtCore_Context context, ExtDeskNet.ExtDesk_WebSoapClient_CreditCard core_websoapclientcreditcard, string strUrl)
            : base(context)
        {
            Desk_WebSoapClient_CreditCard = new ExtWinF_WebSoapClient_CreditCard(strUrl);
        }

        public override ExtDeskNet.ExtDesk_WebSoapClient_CreditCard_Inject Instantiate(ExtDeskNet.ExtDesk_WebSoapClient_CreditCard core_websoapclientcreditcard)
        {
            return new ExtWinF_WebSoapClient_CreditCard_Inject(this.context, core_websoapclientcreditcard);
        }


        public override ExtDeskNet.ExtDesk_WebSoapClient_CreditCard_Inject Instantiate(ExtDeskNet.ExtDesk_WebSoapClient_CreditCard core_websoapclientcreditcard, string strUrl)
        {
            return new ExtWinF_WebSoapClient_CreditCard_Inject(this.context, core_websoapclientcreditcard, strUrl);
        }

        public override ExtCore_Soap_AuthorizationResponse WebMethod_Process(ExtCore_Soap_AuthorizationRequest authorizationRequest)
        {
            return Desk_WebSoapClient_CreditCard.WebMethod_Process(authorizationRequest);
        }

    }
}
