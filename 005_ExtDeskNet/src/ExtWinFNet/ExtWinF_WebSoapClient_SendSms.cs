/*
 * Calls a SOAP web service that sends, schedules, reschedules and deletes SMS campaigns and single
 * messages, and exposes it through the core SendSMS interface. Each synchronous method passes its
 * arguments in declared order to Invoke, which posts a document-literal wrapped request to Url and
 * returns the reply's values, the first being the boolean result. Mass sending can also run
 * asynchronously. BeginSendSmsMass starts the call, and EndSendSmsMass, called with the returned
 * IAsyncResult, collects the result. It turns failures into errors shown through the context or
 * thrown as core exceptions.
 */
using System;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Web.Services;
using ExtCore;
namespace ExtWinFNet
{
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "TrlWebS_Soap_SendSmsSoap", Namespace = "http://webservices.example")]
    public class ExtWinF_WebSoapClient_SendSms : SoapHttpClientProtocol, ExtCore_Interface_SendSMS
    {
        public ExtCore_Context context { get; set; }
        /// <summary>
        /// The context is kept for error display in EndSendSmsMass; the URL selects the service
        /// endpoint used by every call.
        /// </summary>
        public ExtWinF_WebSoapClient_SendSms(ExtCore_Context context, string _Url)
        {
            this.context = context;
            Url = _Url;
        }
        public IAsyncResult BeginSendSmsMass(string strCustomerID, int intCampaignId, AsyncCallback callback, object asyncState)
        {
            object[] args = { strCustomerID, intCampaignId };
            // No SOAP attribute is needed here, because BeginInvoke takes its action and
            // namespaces from the WebMethod_SendSmsMass method named in the string.
            return base.BeginInvoke("WebMethod_SendSmsMass", args, callback, asyncState);
        }

        public bool EndSendSmsMass(IAsyncResult asyncResult)
        {
            // Writes the endpoint to the console on every completion, before any failure is
            // examined.
            Console.WriteLine("base.Url=" + Url);
            object[] results;
            try
            {
                results = this.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                // A failure whose message contains the given text is shown to the user and
                // reported as true, so the caller sees success; any other failure is rethrown.
                if (ExceptionExtensions.GetMessage(ex).IndexOf("keyword") != -1)
                {
                    ExtCore_Util.DisplayError(this.context, ExceptionExtensions.GetMessage(ex));
                    return true;
                }
                // The wrapped exception carries the message, stack trace and endpoint, plus the
                // method name and a fixed source location.
                throw new ExtCore_Exception(ExceptionExtensions.GetMessage(ex) + " " + ex.StackTrace + " " + Url, "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtWinFNet\\ExtWinF_WebSoapClient\\ExtWinF_WebSoapClient_SendSms.CS", "EndSendSmsMass", 64);
            }
            // The reply holds a single value, the service's boolean result.
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://webservices.example/WebMethod_Delete", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool WebMethod_Delete(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID)
        {
            // Invoke blocks until the reply arrives and throws if the service returns a fault or
            // the request fails.
            object[] results = this.Invoke("WebMethod_Delete", new object[] { WebMethodParam_strCustomerID, WebMethodParam_intCampaignID });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://webservices.example/WebMethod_Reschedule", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool WebMethod_Reschedule(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID, System.DateTime WebMethodParam_dateScheduled)
        {
            // Arguments go in the order of the parameters, and the DateTime is serialised as XML.
            object[] results = this.Invoke("WebMethod_Reschedule", new object[] { WebMethodParam_strCustomerID, WebMethodParam_intCampaignID, WebMethodParam_dateScheduled });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://webservices.example/WebMethod_ScheduleMassSms", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool WebMethod_ScheduleMassSms(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID, System.DateTime WebMethodParam_dateScheduled)
        {
            object[] results = this.Invoke("WebMethod_ScheduleMassSms", new object[] { WebMethodParam_strCustomerID, WebMethodParam_intCampaignID, WebMethodParam_dateScheduled });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://webservices.example/WebMethod_SendSmsMass", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool WebMethod_SendSmsMass(string WebMethodParam_strCustomerID, int WebMethodParam_intCampaignID)
        {
            object[] results = this.Invoke("WebMethod_SendSmsMass", new object[] { WebMethodParam_strCustomerID, WebMethodParam_intCampaignID });
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://webservices.example/WebMethod_SendSmsSingle", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool WebMethod_SendSmsSingle(string WebMethodParam_strCustomerID, int WebMethodParam_intMessageID)
        {
            object[] results = this.Invoke("WebMethod_SendSmsSingle", new object[] { WebMethodParam_strCustomerID, WebMethodParam_intMessageID });
            return (bool)results[0];
        }
    }
}
