using ExtCore;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Web.Services;
using System;
namespace Ext
{
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "SendMailSoap", Namespace = "http://webservices.example")]
    public class ExtWinF_WebSoapClient_SendMail : SoapHttpClientProtocol
    {
        public ExtCore_Context context { get; set; }
        public ExtWinF_WebSoapClient_SendMail()
        {
            Url = "https://www.webservices.example/soap/testingdatabase/SendMail.asmx";
            if (context != null && context.global.Developer)
            {
                Console.WriteLine(ExtCore_Debug.GetSourceLoc(".ctor", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtWinFNet\\ExtWinF_WebSoapClient\\ExtWinF_WebSoapClient_SendMail.CS", 34) + " [Soap Url - RETIRED SHOULD NOT GET THIS] " + Url);
            }
        }
        public ExtWinF_WebSoapClient_SendMail(string _Url)
        {
            Url = _Url;
        }
        public bool EndSendMail(IAsyncResult asyncResult)
        {
            return EndInvokeSendMail(asyncResult);
        }
        public bool EndInvokeSendMail(IAsyncResult asyncResult)
        {
            Console.WriteLine("base.Url=" + Url);
            object[] results;
            try
            {
                results = this.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                if (ExceptionExtensions.GetMessage(ex).IndexOf("keyword") != -1)
                {
                    ExtCore_Util.DisplayError(this.context, ExceptionExtensions.GetMessage(ex));
                    return true;
                }
                throw new ExtCore_Exception(ExceptionExtensions.GetMessage(ex) + " " + ex.StackTrace + " " + Url, "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtWinFNet\\ExtWinF_WebSoapClient\\ExtWinF_WebSoapClient_SendMail.CS", "EndInvokeSendMail", 70);
            }
            return (bool)results[0];
        }
        public bool WebMethod_Delete(string strCustomerId, int intCampaignId)
        {
            return _FU111561(strCustomerId, intCampaignId);
        }
        [SoapDocumentMethod("http://webservices.example/_FU111561", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool _FU111561(string _DA146952, int _DA146953)
        {
            object[] results = this.Invoke("_FU111561", new object[] { _DA146952, _DA146953 });
            return (bool)results[0];
        }
        [SoapDocumentMethod("http://webservices.example/GenerateFecReport", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GenerateFecReport(string CustomerId, int DisclosureReportId)
        {
            object[] results = this.Invoke("GenerateFecReport", new object[] { CustomerId, DisclosureReportId });
            return (bool)results[0];
        }
        public bool WebMethod_Reschedule(string strCustomerId, int intCampaignId, System.DateTime dateScheduled)
        {
            return _FU111558(strCustomerId, intCampaignId, dateScheduled);
        }
        [SoapDocumentMethod("http://webservices.example/_FU111558", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool _FU111558(string _DA146952, int _DA146953, System.DateTime _DA146954)
        {
            object[] results = this.Invoke("_FU111558", new object[] { _DA146952, _DA146953, _DA146954 });
            return (bool)results[0];
        }
        public bool WebMethod_ScheduleMassEmail(string strCustomerID, int intCampaignID, System.DateTime dateScheduled)
        {
            return _FU111499(strCustomerID, intCampaignID, dateScheduled);
        }
        [SoapDocumentMethod("http://webservices.example/_FU111499", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool _FU111499(string _DA146952, int _DA146953, System.DateTime _DA146954)
        {
            object[] results = this.Invoke("_FU111499", new object[] { _DA146952, _DA146953, _DA146954 });
            return (bool)results[0];
        }
        public bool WebMethod_SendMailAppointmentNotify(string strCustomerID, int intAppointmentID)
        {
            return _FU111521(strCustomerID, intAppointmentID);
        }
        [SoapDocumentMethod("http://webservices.example/_FU111521", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool _FU111521(string _DA146952, int _DA146955)
        {
            object[] results = this.Invoke("_FU111521", new object[] { _DA146952, _DA146955 });
            return (bool)results[0];
        }
        public bool WebMethod_SendMailMass(string strCustomerId, int intCampaignId)
        {
            return _FU111156(strCustomerId, intCampaignId);
        }
        [SoapDocumentMethod("http://webservices.example/_FU111156", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool _FU111156(string _DA146952, int _DA146953)
        {
            object[] results = this.Invoke("_FU111156", new object[] { _DA146952, _DA146953 });
            return (bool)results[0];
        }
        public bool WebMethod_SendMailMass_Async(string strCustomerId, int intCampaignId)
        {
            return _FU111156(strCustomerId, intCampaignId);
        }
        public bool WebMethod_SendMailSingle(string strCustomerId, int intMessageId)
        {
            return _FU111518(strCustomerId, intMessageId);
        }
        [SoapDocumentMethod("http://webservices.example/_FU111518", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool _FU111518(string _DA146952, int _DA146987)
        {
            object[] results = this.Invoke("_FU111518", new object[] { _DA146952, _DA146987 });
            return (bool)results[0];
        }
        [SoapDocumentMethod("http://webservices.example/SubmitJob", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SubmitJob(string CustomerId, int JobId)
        {
            object[] results = this.Invoke("SubmitJob", new object[] { CustomerId, JobId });
            return (bool)results[0];
        }
    }
}
