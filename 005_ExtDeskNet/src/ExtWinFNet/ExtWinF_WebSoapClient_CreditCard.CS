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
    public class ExtWinF_WebSoapClient_CreditCard : SoapHttpClientProtocol, ExtCore_Interface_CreditCard
    {
        public ExtWinF_WebSoapClient_CreditCard()
        {
            Url = "https://www.webservices.example/soap/sendmail.asmx";
        }

        public ExtWinF_WebSoapClient_CreditCard(string _Url)
        {
            Url = _Url;
        }

        public bool EndProcessCreditCard(IAsyncResult asyncResult)
        {
            object[] results;
            try
            {
                results = this.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                if (ExceptionExtensions.GetMessage(ex).IndexOf("keyword") != -1)
                {
                    return true;
                }
                throw new ExtCore_Exception(ExceptionExtensions.GetMessage(ex) + " " + ex.StackTrace + " " + Url, "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtWinFNet\\ExtWinF_WebSoapClient\\ExtWinF_WebSoapClient_CreditCard.CS", "EndProcessCreditCard", 62);
            }
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://webservices.example/WebMethod_Process", RequestNamespace = "http://webservices.example", ResponseNamespace = "http://webservices.example", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ExtCore_Soap_AuthorizationResponse WebMethod_Process(ExtCore_Soap_AuthorizationRequest authorizationRequest)
        {
            object[] results = this.Invoke("WebMethod_Process", new object[] { authorizationRequest });
            return ((ExtCore_Soap_AuthorizationResponse)(results[0]));
        }
    }

}
