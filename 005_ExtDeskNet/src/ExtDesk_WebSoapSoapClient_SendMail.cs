/*
 * Client wrapper for a mail-sending SOAP service that delegates every call to an injected
 * ExtDesk_WebSoapClient_SendMail_Inject. Each constructor takes the global desk from the context
 * and asks its SendMail injection template to Instantiate an implementation for this wrapper, with
 * or without an explicit URL. Every public method then passes its arguments straight to that
 * object and returns its result unchanged, so the wrapper keeps no state beyond the context and
 * the injected object.
 */
using System;
using System.Web.Services;
namespace ExtDeskNet
{
public class ExtDesk_WebSoapClient_SendMail
{
  public ExtCore.ExtCore_Context context { get; set; }
  public ExtDesk_WebSoapClient_SendMail_Inject Injection { get; set; }

  /// <summary>
  /// Uses the Instantiate overload without a URL, so the address is left to the implementation.
  /// </summary>
  public ExtDesk_WebSoapClient_SendMail(ExtCore.ExtCore_Context context)
  {
  this.context = context;
  var globalDesk = context.GlobalDesk();
  Injection = globalDesk.Injection.InjectionTemplate_WebSoapClient_SendMail.Instantiate(this);
  }

  /// <summary>
  /// The URL given here reaches the implementation through the second Instantiate overload.
  /// </summary>
  public ExtDesk_WebSoapClient_SendMail(ExtCore.ExtCore_Context context, string strUrl)
  {
  this.context = context;
  var globalDesk = context.GlobalDesk();
  Injection = globalDesk.Injection.InjectionTemplate_WebSoapClient_SendMail.Instantiate(this, strUrl);
  }

  // Soap methods.
  public IAsyncResult BeginSendMail(string strCustomerID, int intCampaignId, AsyncCallback asynccallback, object objAsyncState)
  {
  // Asynchronous pair: the IAsyncResult returned here is what EndSendMail takes to finish the call
  // and yield its bool result.
  return Injection.BeginSendMail(strCustomerID, intCampaignId, asynccallback, objAsyncState);
  }

  public bool EndSendMail(IAsyncResult AsyncResult)
  {
  return Injection.EndSendMail(AsyncResult);
  }

  /// <summary>
  /// Each operation names the customer by strCustomerID plus one record id: a campaign, message,
  /// appointment, job or disclosure report.
  /// </summary>
  public bool WebMethod_Delete(string strCustomerID, int intCampaignId)
  {
  return Injection.WebMethod_Delete(strCustomerID, intCampaignId);
  }

  public bool WebMethod_GenerateFecReport(string strCustomerID, int intDisclosureReportId)
  {
  return Injection.WebMethod_GenerateFecReport(strCustomerID, intDisclosureReportId);
  }

  public bool WebMethod_Reschedule(string strCustomerID, int intCampaignId, DateTime dateScheduled)
  {
  return Injection.WebMethod_Reschedule(strCustomerID, intCampaignId, dateScheduled);
  }

  public bool WebMethod_ScheduleMassEmail(string strCustomerID, int intCampaignId, DateTime dateScheduled)
  {
  return Injection.WebMethod_ScheduleMassEmail(strCustomerID, intCampaignId, dateScheduled);
  }

  public bool WebMethod_SendMailAppointmentNotify(string strCustomerID, int intAppointmentId)
  {
  return Injection.WebMethod_SendMailAppointmentNotify(strCustomerID, intAppointmentId);
  }

  public bool WebMethod_SendMailMass(string strCustomerID, int intCampaignId)
  {
  return Injection.WebMethod_SendMailMass(strCustomerID, intCampaignId);
  }

  /// <summary>
  /// From the wrapper's side this returns its bool directly like the other web methods; only the
  /// Begin/End pair splits a call in two.
  /// </summary>
  public bool WebMethod_SendMailMass_Async(string strCustomerID, int intCampaignId)
  {
  return Injection.WebMethod_SendMailMass_Async(strCustomerID, intCampaignId);
  }

  public bool WebMethod_SendMailSingle(string strCustomerID, int intMessageId)
  {
  return Injection.WebMethod_SendMailSingle(strCustomerID, intMessageId);
  }

  public bool WebMethod_SubmitJob(string strCustomerID, int intJobId)
  {
  return Injection.WebMethod_SubmitJob(strCustomerID, intJobId);
  }
}

/// <summary>
/// Base for the concrete SendMail client; its abstract methods mirror the wrapper's one for one,
/// and Instantiate is called on a template instance to create the object a wrapper delegates to.
/// </summary>
public abstract class ExtDesk_WebSoapClient_SendMail_Inject
{
  public ExtCore.ExtCore_Context context { get; set; }

  public ExtDesk_WebSoapClient_SendMail_Inject(ExtCore.ExtCore_Context context)
  {
  this.context = context;
  }

  public abstract ExtDesk_WebSoapClient_SendMail_Inject Instantiate(ExtDesk_WebSoapClient_SendMail websoapclientsendmail);

  // Soap methods.
  public abstract IAsyncResult BeginSendMail(string strCustomerID, int intCampaignId, AsyncCallback asynccallback, object objAsyncState);
  public abstract bool EndSendMail(IAsyncResult AsyncResult);
  /// <summary>
  /// Counterpart of the wrapper's URL constructor; the other overload serves the constructor
  /// without a URL.
  /// </summary>
  public abstract ExtDesk_WebSoapClient_SendMail_Inject Instantiate(ExtDesk_WebSoapClient_SendMail websoapclientsendmail, string strUrl);
  public abstract bool WebMethod_Delete(string strCustomerID, int intCampaignId);
  public abstract bool WebMethod_GenerateFecReport(string strCustomerID, int intDisclosureReportId);
  public abstract bool WebMethod_Reschedule(string strCustomerID, int intCampaignId, DateTime dateScheduled);
  public abstract bool WebMethod_ScheduleMassEmail(string strCustomerID, int intCampaignId, DateTime dateScheduled);
  public abstract bool WebMethod_SendMailAppointmentNotify(string strCustomerID, int intAppointmentId);
  public abstract bool WebMethod_SendMailMass(string strCustomerID, int intCampaignId);
  public abstract bool WebMethod_SendMailMass_Async(string strCustomerID, int intCampaignId);
  public abstract bool WebMethod_SendMailSingle(string strCustomerID, int intMessageId);
  public abstract bool WebMethod_SubmitJob(string strCustomerID, int intJobId);
}
}
