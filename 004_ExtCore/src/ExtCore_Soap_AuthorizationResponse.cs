/*
 * Carries the outcome of an authorization as plain properties backed by private fields. One
 * constructor sets only the context; the other also fills the authorization flag, gateway
 * references and request header values. ContributionId, AuthResponse and ErrorMessage are set by
 * neither constructor, so they stay 0 or null until assigned.
 */
namespace ExtCore
   {
   public class ExtCore_Soap_AuthorizationResponse
      {
      #region Public Data
      /// <summary>
      /// Stored by both constructors and not read by any member of this class.
      /// </summary>
      public ExtCore_Context context;
      private bool _Authorized;
      private int _ContributionId;
      private string _AuthResponse;
      private string _ErrorMessage;
      private string _HTTP_ACCEPT;
      private string _HTTP_REMOTE_IP_ADDR;
      private string _HTTP_USER_AGENT;
      private string _GatewayCustomerRef;
      private string _GatewayTransactionRefId;
      private string _GatewaySubscriptionId;

      /// <summary>
      /// Defaults to false, so a response built with the context-only constructor reads as not
      /// authorized.
      /// </summary>
      public bool Authorized
         {
         get
            {
            return (_Authorized);
            }
         set
            {
            _Authorized = value;
            }
         }

      public string AuthResponse
         {
         get
            {
            return (_AuthResponse);
            }
         set
            {
            _AuthResponse = value;
            }
         }

      /// <summary>
      /// Stays 0 unless assigned after construction.
      /// </summary>
      public int ContributionId
         {
         get
            {
            return (_ContributionId);
            }
         set
            {
            _ContributionId = value;
            }
         }

      /// <summary>
      /// Stays null unless assigned, including on a response built with Authorized set to false.
      /// </summary>
      public string ErrorMessage
         {
         get
            {
            return (_ErrorMessage);
            }
         set
            {
            _ErrorMessage = value;
            }
         }

      public string GatewayCustomerRef
         {
         get
            {
            return (_GatewayCustomerRef);
            }
         set
            {
            _GatewayCustomerRef = value;
            }
         }

      public string GatewayTransactionRefId
         {
         get
            {
            return (_GatewayTransactionRefId);
            }
         set
            {
            _GatewayTransactionRefId = value;
            }
         }

      public string GatewaySubscriptionId
         {
         get
            {
            return (_GatewaySubscriptionId);
            }
         set
            {
            _GatewaySubscriptionId = value;
            }
         }

      public string HTTP_REMOTE_IP_ADDR
         {
         get
            {
            return (_HTTP_REMOTE_IP_ADDR);
            }
         set
            {
            _HTTP_REMOTE_IP_ADDR = value;
            }
         }

      public string HTTP_ACCEPT
         {
         get
            {
            return (_HTTP_ACCEPT);
            }
         set
            {
            _HTTP_ACCEPT = value;
            }
         }

      public string HTTP_USER_AGENT
         {
         get
            {
            return (_HTTP_USER_AGENT);
            }
         set
            {
            _HTTP_USER_AGENT = value;
            }
         }

      #endregion Public Data

      #region Constructors and Destructors
      /// <summary>
      /// Leaves every field at its default: false, 0 or null.
      /// </summary>
      public ExtCore_Soap_AuthorizationResponse(ExtCore_Context context)
         {
         this.context = context;
         }

      /// <summary>
      /// Parameter names match the private field names, so inside this body they refer to the
      /// parameters, and the values reach the fields through the property setters.
      /// </summary>
      public ExtCore_Soap_AuthorizationResponse(ExtCore_Context context,
       bool _Authorized,         
      string  _GatewayCustomerRef,
    string     _GatewaySubscriptionId,
      string  _GatewayTransactionRefId,
     string    _HTTP_ACCEPT,
     string    _HTTP_REMOTE_IP_ADDR,
      string    _HTTP_USER_AGENT)
         {
         this.context = context;
         Authorized = _Authorized;
         GatewayCustomerRef = _GatewayCustomerRef;
         GatewaySubscriptionId = _GatewaySubscriptionId;
         GatewayTransactionRefId = _GatewayTransactionRefId;
         HTTP_ACCEPT = _HTTP_ACCEPT;
         HTTP_REMOTE_IP_ADDR = _HTTP_REMOTE_IP_ADDR;
         HTTP_USER_AGENT = _HTTP_USER_AGENT;

         }
      #endregion Constructors and Destructors
      }
   }
