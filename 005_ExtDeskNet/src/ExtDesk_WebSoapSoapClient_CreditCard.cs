/*
 * Client wrapper for a credit-card authorization SOAP call that hands all real work to an injected
 * ExtDesk_WebSoapClient_CreditCard_Inject. Each constructor takes the global desk from the context
 * and asks its credit-card injection template to Instantiate an implementation bound to this
 * wrapper, with or without an explicit URL. WebMethod_Process passes the request to that object
 * and returns its response unchanged.
 */
using System.Web.Services;
namespace ExtDeskNet
{
public class ExtDesk_WebSoapClient_CreditCard
{
  public ExtCore.ExtCore_Context context { get; set; }
  public ExtDesk_Global globalDesk { get; set; }
  public ExtDesk_WebSoapClient_CreditCard_Inject Injection { get; set; }

  public ExtDesk_WebSoapClient_CreditCard(ExtCore.ExtCore_Context context)
  {
  this.context = context;
  globalDesk = this.context.GlobalDesk();
  Injection = globalDesk.Injection.InjectionTemplate_WebSoapClient_CreditCard.Instantiate(this);
  }

  public ExtDesk_WebSoapClient_CreditCard(ExtCore.ExtCore_Context context, string strUrl)
  {
  this.context = context;
  globalDesk = this.context.GlobalDesk();
  Injection = globalDesk.Injection.InjectionTemplate_WebSoapClient_CreditCard.Instantiate(this, strUrl);
  }

  // Soap methods.
  public ExtCore.ExtCore_Soap_AuthorizationResponse WebMethod_Process(ExtCore.ExtCore_Soap_AuthorizationRequest authorizationRequest)
  {
  return Injection.WebMethod_Process(authorizationRequest);
  }
}

/// <summary>
/// Base for the concrete client: Instantiate is called on a template instance to produce the object
/// each wrapper delegates to, and its two overloads match the wrapper's two constructors.
/// </summary>
public abstract class ExtDesk_WebSoapClient_CreditCard_Inject
{
  public ExtCore.ExtCore_Context context { get; set; }

  public ExtDesk_WebSoapClient_CreditCard_Inject(ExtCore.ExtCore_Context context)
  {
  this.context = context;
  }

  public abstract ExtDesk_WebSoapClient_CreditCard_Inject Instantiate(ExtDesk_WebSoapClient_CreditCard websoapclientcreditcard);
  public abstract ExtDesk_WebSoapClient_CreditCard_Inject Instantiate(ExtDesk_WebSoapClient_CreditCard websoapclientcreditcard, string strUrl);

  // Soap methods.
  public abstract ExtCore.ExtCore_Soap_AuthorizationResponse WebMethod_Process(ExtCore.ExtCore_Soap_AuthorizationRequest authorizationRequest);
}
}
