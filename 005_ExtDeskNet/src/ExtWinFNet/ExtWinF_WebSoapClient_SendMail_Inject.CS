using ExtCore;
using System;
using Ext;
namespace ExtWinFNet
{
    public class ExtWinF_WebSoapClient_SendMail_Inject : ExtDeskNet.ExtDesk_WebSoapClient_SendMail_Inject
    {
        public ExtWinF_WebSoapClient_SendMail Desk_WebSoapClient_SendMail;

        public ExtWinF_WebSoapClient_SendMail_Inject(ExtCore_Context context, ExtDeskNet.ExtDesk_WebSoapClient_SendMail core_websoapclientsendmail)
            : base(context)
        {
            if (core_websoapclientsendmail == null)
            {
                return;
            }
            Desk_WebSoapClient_SendMail = new ExtWinF_WebSoapClient_SendMail();
            Desk_WebSoapClient_SendMail.context = context;
        }

        public ExtWinF_WebSoapClient_SendMail_Inject(ExtCore_Context context, ExtDeskNet.ExtDesk_WebSoapClient_SendMail core_websoapclientsendmail, string strUrl)
            : base(context)
        {
            Desk_WebSoapClient_SendMail = new ExtWinF_WebSoapClient_SendMail(strUrl);
            Desk_WebSoapClient_SendMail.context = context;
        }

        public override IAsyncResult BeginSendMail(string strCustomerID, int intCampaignId, AsyncCallback asynccallback, object objAsyncState)
        {
            throw new ExtCore_Exception("code temporarily commented", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtWinFNet\\ExtWinF_WebSoapClient\\ExtWinF_WebSoapClient_SendMail_Inject.CS", "BeginSendMail", 30);
        }

        public override bool EndSendMail(IAsyncResult AsyncResult)
        {
            return Desk_WebSoapClient_SendMail.EndSendMail(AsyncResult);
        }


        public override ExtDeskNet.ExtDesk_WebSoapClient_SendMail_Inject Instantiate(ExtDeskNet.ExtDesk_WebSoapClient_SendMail core_websoapclientsendmail)
        {
            return new ExtWinF_WebSoapClient_SendMail_Inject(this.context, core_websoapclientsendmail);
        }


        public override ExtDeskNet.ExtDesk_WebSoapClient_SendMail_Inject Instantiate(ExtDeskNet.ExtDesk_WebSoapClient_SendMail core_websoapclientsendmail, string strUrl)
        {
            return new ExtWinF_WebSoapClient_SendMail_Inject(this.context, core_websoapclientsendmail, strUrl);
        }

        public override bool WebMethod_Delete(string strCustomerID, int intCampaignId)
        {
            return Desk_WebSoapClient_SendMail.WebMethod_Delete(strCustomerID, intCampaignId);
        }

        public override bool WebMethod_GenerateFecReport(string strCustomerID, int intDisclosureReportId)
        {
            return Desk_WebSoapClient_SendMail.GenerateFecReport(strCustomerID, intDisclosureReportId);
        }

        public override bool WebMethod_Reschedule(string strCustomerID, int intCampaignId, DateTime dateScheduled)
        {
            return Desk_WebSoapClient_SendMail.WebMethod_Reschedule(strCustomerID, intCampaignId, dateScheduled);
        }

        public override bool WebMethod_ScheduleMassEmail(string strCustomerID, int intCampaignId, DateTime dateScheduled)
        {
            return Desk_WebSoapClient_SendMail.WebMethod_ScheduleMassEmail(strCustomerID, intCampaignId, dateScheduled);
        }

        public override bool WebMethod_SendMailAppointmentNotify(string strCustomerID, int intAppointmentId)
        {
            return Desk_WebSoapClient_SendMail.WebMethod_SendMailAppointmentNotify(strCustomerID, intAppointmentId);
        }

        public override bool WebMethod_SendMailMass(string strCustomerID, int intCampaignId)
        {
            return Desk_WebSoapClient_SendMail.WebMethod_SendMailMass(strCustomerID, intCampaignId);
        }

        public override bool WebMethod_SendMailMass_Async(string strCustomerID, int intCampaignId)
        {
            return Desk_WebSoapClient_SendMail.WebMethod_SendMailMass_Async(strCustomerID, intCampaignId);
        }

        public override bool WebMethod_SendMailSingle(string strCustomerID, int intMessageId)
        {
            return Desk_WebSoapClient_SendMail.WebMethod_SendMailSingle(strCustomerID, intMessageId);
        }

        public override bool WebMethod_SubmitJob(string strCustomerID, int intJobId)
        {
            return Desk_WebSoapClient_SendMail.SubmitJob(strCustomerID, intJobId);
        }
    }
}
