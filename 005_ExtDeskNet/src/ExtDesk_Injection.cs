/*
 * Holds settable references to a DNS MX component and to credit card, mail and SMS SOAP client
 * types that callers can assign and read.
 */
using System.Windows.Forms;


using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Injection
    {
        public ExtDesk_DnsMx Injection_DnsMx { set; get; }
        public ExtDesk_WebSoapClient_CreditCard_Inject InjectionTemplate_WebSoapClient_CreditCard { set; get; }
        public ExtDesk_WebSoapClient_SendMail_Inject InjectionTemplate_WebSoapClient_SendMail { set; get; }
        public ExtDesk_WebSoapClient_SendSms_Inject InjectionTemplate_WebSoapClient_SendSms { set; get; }

    }
}
