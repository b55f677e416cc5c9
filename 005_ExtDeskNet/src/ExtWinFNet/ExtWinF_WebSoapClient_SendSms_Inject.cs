/*
 * Adapts the WinForms SOAP client to the desktop layer's abstract SMS client, so desktop code can
 * call the service without referencing the WinForms assembly. The constructor creates the wrapped
 * client for the given URL. Each override forwards its arguments unchanged and returns the
 * client's result, including the Begin/End pair for asynchronous mass sending.
 */
using System;
using ExtCore;
namespace ExtWinFNet
{
    public class ExtWinF_WebSoapClient_SendSms_Inject : ExtDeskNet.ExtDesk_WebSoapClient_SendSms_Inject
    {

        /// <summary>
        /// Stays null when the constructor gets a null client argument.
        /// </summary>
        public ExtWinF_WebSoapClient_SendSms Desk_WebSoapClient_SendSms;

        public ExtWinF_WebSoapClient_SendSms_Inject(ExtCore_Context context, ExtDeskNet.ExtDesk_WebSoapClient_SendSms core_websoapclientsendsms, String strUrl)
            : base(context)
        {
            // Only whether this argument is null matters here; when it is, no client is built and
            // every forwarding method below throws NullReferenceException.
            if (core_websoapclientsendsms == null)
            {
                return;
            }
            Desk_WebSoapClient_SendSms = new ExtWinF_WebSoapClient_SendSms(context, strUrl);
        }

        public override IAsyncResult BeginSendSmsMass(string strCustomerID, int intCampaignId, AsyncCallback asynccallback, object objAsyncState)
        {
            return Desk_WebSoapClient_SendSms.BeginSendSmsMass(strCustomerID, intCampaignId, asynccallback, objAsyncState);
        }

        public override bool EndSendSmsMass(IAsyncResult AsyncResult)
        {
            // Expects the IAsyncResult returned by BeginSendSmsMass.
            return Desk_WebSoapClient_SendSms.EndSendSmsMass(AsyncResult);
        }


        public override ExtDeskNet.ExtDesk_WebSoapClient_SendSms_Inject Instantiate(ExtDeskNet.ExtDesk_WebSoapClient_SendSms core_websoapclientsendsms, string strUrl)
        {
            // Factory used through the base type: the new adapter shares this context but gets its
            // own client for the given URL.
            return new ExtWinF_WebSoapClient_SendSms_Inject(this.context, core_websoapclientsendsms, strUrl);
        }

        public override bool WebMethod_Delete(string strCustomerID, int intCampaignId)
        {
            return Desk_WebSoapClient_SendSms.WebMethod_Delete(strCustomerID, intCampaignId);
        }

        public override bool WebMethod_Reschedule(string strCustomerID, int intCampaignId, DateTime dateScheduled)
        {
            return Desk_WebSoapClient_SendSms.WebMethod_Reschedule(strCustomerID, intCampaignId, dateScheduled);
        }

        public override bool WebMethod_ScheduleMassSms(string strCustomerID, int intCampaignId, DateTime dateScheduled)
        {
            return Desk_WebSoapClient_SendSms.WebMethod_ScheduleMassSms(strCustomerID, intCampaignId, dateScheduled);
        }

        public override bool WebMethod_SendSmsMass(string strCustomerID, int intCampaignId)
        {
            return Desk_WebSoapClient_SendSms.WebMethod_SendSmsMass(strCustomerID, intCampaignId);
        }

        public override bool WebMethod_SendSmsSingle(string strCustomerID, int intMessageId)
        {
            return Desk_WebSoapClient_SendSms.WebMethod_SendSmsSingle(strCustomerID, intMessageId);
        }

    }
}
