/*
 * Client wrapper for an SMS-sending SOAP service that forwards every call to an injected
 * ExtDesk_WebSoapClient_SendSms_Inject. The constructor takes the global desk from the context and
 * asks its SendSms injection template to Instantiate an implementation bound to this wrapper and
 * the given URL. Each public method passes its arguments through and returns the result unchanged.
 */
using System;
using System.Web.Services;
namespace ExtDeskNet
{
public class ExtDesk_WebSoapClient_SendSms
{
  public ExtCore.ExtCore_Context context { get; set; }
  public ExtDesk_WebSoapClient_SendSms_Inject Injection { get; set; }

  /// <summary>
  /// This is the only constructor, unlike the mail and credit-card wrappers, so an address is
  /// always handed to Instantiate.
  /// </summary>
  public ExtDesk_WebSoapClient_SendSms(ExtCore.ExtCore_Context context, string strUrl)
  {
  this.context = context;
  var globalDesk = context.GlobalDesk();
  Injection = globalDesk.Injection.InjectionTemplate_WebSoapClient_SendSms.Instantiate(this, strUrl);
  }

  // Soap methods.
  public IAsyncResult BeginSendSmsMass(string strCustomerID, int intCampaignId, AsyncCallback asynccallback, object objAsyncState)
  {
  // Asynchronous pair: pass the IAsyncResult returned here to EndSendSmsMass to complete the call
  // and get its bool.
  return Injection.BeginSendSmsMass(strCustomerID, intCampaignId, asynccallback, objAsyncState);
  }

  public bool EndSendSmsMass(IAsyncResult AsyncResult)
  {
  return Injection.EndSendSmsMass(AsyncResult);
  }

  /// <summary>
  /// Like the mail client, each call pairs strCustomerID with a campaign or message id.
  /// </summary>
  public bool WebMethod_Delete(string strCustomerID, int intCampaignId)
  {
  return Injection.WebMethod_Delete(strCustomerID, intCampaignId);
  }

  public bool WebMethod_Reschedule(string strCustomerID, int intCampaignId, DateTime dateScheduled)
  {
  return Injection.WebMethod_Reschedule(strCustomerID, intCampaignId, dateScheduled);
  }

  public bool WebMethod_ScheduleMassSms(string strCustomerID, int intCampaignId, DateTime dateScheduled)
  {
  return Injection.WebMethod_ScheduleMassSms(strCustomerID, intCampaignId, dateScheduled);
  }

  public bool WebMethod_SendSmsMass(string strCustomerID, int intCampaignId)
  {
  return Injection.WebMethod_SendSmsMass(strCustomerID, intCampaignId);
  }

  public bool WebMethod_SendSmsSingle(string strCustomerID, int intMessageId)
  {
  return Injection.WebMethod_SendSmsSingle(strCustomerID, intMessageId);
  }
}

/// <summary>
/// Base for the concrete SMS client; it has a single Instantiate overload with a URL, which matches
/// the wrapper's single constructor.
/// </summary>
public abstract class ExtDesk_WebSoapClient_SendSms_Inject
{
  public ExtCore.ExtCore_Context context { get; set; }

  public ExtDesk_WebSoapClient_SendSms_Inject(ExtCore.ExtCore_Context context)
  {
  this.context = context;
  }

  // Soap methods.
  public abstract IAsyncResult BeginSendSmsMass(string strCustomerID, int intCampaignId, AsyncCallback asynccallback, object objAsyncState);
  public abstract bool EndSendSmsMass(IAsyncResult AsyncResult);
  public abstract ExtDesk_WebSoapClient_SendSms_Inject Instantiate(ExtDesk_WebSoapClient_SendSms websoapclientsendsms, string strUrl);

  public abstract bool WebMethod_Delete(string strCustomerID, int intCampaignId);
  public abstract bool WebMethod_Reschedule(string strCustomerID, int intCampaignId, DateTime dateScheduled);
  public abstract bool WebMethod_ScheduleMassSms(string strCustomerID, int intCampaignId, DateTime dateScheduled);
  public abstract bool WebMethod_SendSmsMass(string strCustomerID, int intCampaignId);
  public abstract bool WebMethod_SendSmsSingle(string strCustomerID, int intMessageId);
}
}
