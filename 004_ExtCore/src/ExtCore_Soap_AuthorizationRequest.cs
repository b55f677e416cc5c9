/*
 * Carries the inputs of an authorization request as plain properties. Each property reads and
 * writes its own private backing field with no validation, trimming or conversion. A new instance
 * has only its context set; numbers start at 0 and strings at null until a caller assigns them.
 */
namespace ExtCore
   {
   public class ExtCore_Soap_AuthorizationRequest
      {
      #region Public Data
      /// <summary>
      /// Stored by the constructor and not read by any member of this class.
      /// </summary>
      public ExtCore_Context context;
      /// <summary>
      /// Held as decimal and kept exactly as set; no rounding or sign check is applied here.
      /// </summary>
      private decimal _Amount;
      /// <summary>
      /// These ids and the quantity default to 0, so a value that is never set cannot be told apart
      /// from an explicit 0.
      /// </summary>
      private int _FrequencyTypeId;
      private int _RecurringFrequencyQty;
      private int _VoterId;
      private int _EventId;
      private int _PaymentTypeId;
      /// <summary>
      /// String fields default to null, not empty, so code reading them must allow for null.
      /// </summary>
      private string _OrderTrackingOrInvoiceID;
      private string _Address1;
      private string _CardCode;
      private string _CardNumber;
      private string _City;
      private string _Description;
      private string _EmailAddress;
      /// <summary>
      /// Month and year are kept as text, so a width such as two or four digits is not enforced; a
      /// caller must format them.
      /// </summary>
      private string _ExpirationMonthMM;
      private string _ExpirationYearyyyy;
      private string _FirstName;
      private string _LastName;
      private string _NationCode;
      private string _Phone;
      private string _State;
      private string _Zip;

      /// <summary>
      /// Like every property in this class, a plain pass-through to its backing field, with the
      /// setter storing the value unchecked.
      /// </summary>
      public decimal Amount
         {
         get
            {
            return (_Amount);
            }
         set
            {
            _Amount = value;
            }
         }

      public int EventId
         {
         get
            {
            return (_EventId);
            }
         set
            {
            _EventId = value;
            }
         }

      public int PaymentTypeId
         {
         get
            {
            return (_PaymentTypeId);
            }
         set
            {
            _PaymentTypeId = value;
            }
         }

      public int FrequencyTypeId
         {
         get
            {
            return (_FrequencyTypeId);
            }
         set
            {
            _FrequencyTypeId = value;
            }
         }


      public int VoterId
         {
         get
            {
            return (_VoterId);
            }
         set
            {
            _VoterId = value;
            }
         }

      public int RecurringFrequencyQty
         {
         get
            {
            return (_RecurringFrequencyQty);
            }
         set
            {
            _RecurringFrequencyQty = value;
            }
         }

      /// <summary>
      /// Stored as given; this class does not check it for uniqueness.
      /// </summary>
      public string OrderTrackingOrInvoiceID
         {
         get
            {
            return (_OrderTrackingOrInvoiceID);
            }
         set
            {
            _OrderTrackingOrInvoiceID = value;
            }
         }

      public string FirstName
         {
         get
            {
            return (_FirstName);
            }
         set
            {
            _FirstName = value;
            }
         }

      public string LastName
         {
         get
            {
            return (_LastName);
            }
         set
            {
            _LastName = value;
            }
         }

      public string Address1
         {
         get
            {
            return (_Address1);
            }
         set
            {
            _Address1 = value;
            }
         }

      public string City
         {
         get
            {
            return (_City);
            }
         set
            {
            _City = value;
            }
         }

      public string State
         {
         get
            {
            return (_State);
            }
         set
            {
            _State = value;
            }
         }

      public string Zip
         {
         get
            {
            return (_Zip);
            }
         set
            {
            _Zip = value;
            }
         }

      public string NationCode
         {
         get
            {
            return (_NationCode);
            }
         set
            {
            _NationCode = value;
            }
         }

      public string Description
         {
         get
            {
            return (_Description);
            }
         set
            {
            _Description = value;
            }
         }

      /// <summary>
      /// Card number and card code are kept as given, with any spaces or dashes left in place.
      /// </summary>
      public string CardNumber
         {
         get
            {
            return (_CardNumber);
            }
         set
            {
            _CardNumber = value;
            }
         }

      /// <summary>
      /// A month set as "3" is returned as "3"; nothing pads it to "03".
      /// </summary>
      public string ExpirationMonthMM
         {
         get
            {
            return (_ExpirationMonthMM);
            }
         set
            {
            _ExpirationMonthMM = value;
            }
         }

      public string ExpirationYearyyyy
         {
         get
            {
            return (_ExpirationYearyyyy);
            }
         set
            {
            _ExpirationYearyyyy = value;
            }
         }


      public string CardCode
         {
         get
            {
            return (_CardCode);
            }
         set
            {
            _CardCode = value;
            }
         }

      public string Phone
         {
         get
            {
            return (_Phone);
            }
         set
            {
            _Phone = value;
            }
         }

      public string EmailAddress
         {
         get
            {
            return (_EmailAddress);
            }
         set
            {
            _EmailAddress = value;
            }
         }
      #endregion Public Data

      #region Constructors and Destructors
      /// <summary>
      /// Sets only the context; every other field keeps its default until a property is assigned.
      /// </summary>
      public ExtCore_Soap_AuthorizationRequest(ExtCore_Context context)
         {
         this.context = context;
         }
      #endregion Constructors and Destructors
      }
   }
