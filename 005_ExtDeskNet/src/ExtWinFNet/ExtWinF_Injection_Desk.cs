using ExtCore;
namespace ExtWinFNet
{
    /// <summary>
    /// The Windows Forms DNS lookup and web service client templates that Program.Main hands to
    /// the desktop global object's Injection.
    /// </summary>
    public class ExtWinF_Injection_Desk : ExtDeskNet.ExtDesk_Injection
    {
        public ExtCore_Context context;

        public ExtWinF_Injection_Desk(ExtCore_Context context)
        {
            this.context = context;
            Injection_DnsMx = new ExtWinF_DnsMx(context);
            InjectionTemplate_WebSoapClient_CreditCard = new ExtWinF_WebSoapClient_CreditCard_Inject(context, null);
            InjectionTemplate_WebSoapClient_SendMail = new ExtWinF_WebSoapClient_SendMail_Inject(context, null);
            InjectionTemplate_WebSoapClient_SendSms = new ExtWinF_WebSoapClient_SendSms_Inject(context, null, null);
        }
    }
}
