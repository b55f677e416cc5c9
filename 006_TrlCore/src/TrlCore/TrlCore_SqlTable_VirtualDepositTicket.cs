using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
/// <summary>
/// A virtual table for deposit tickets. CreateDescriptors is empty, so each column's descriptor
/// exists only after its property is first read.
/// </summary>
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_VirtualDepositTicket : TrlCore_SqlTable
   {
   protected ExtCore_DescDateTime	_Date;
   public const int	_ID_Date	= 47009;			///<summary>ID for Date is 47009</summary>
   public const string	_CL_Date	= "CL047009";			///<summary>Source code uses this to reference column Date</summary>
   protected ExtCore_DescDecimal	_Amount;
   public const int	_ID_Amount	= 47010;			///<summary>ID for Amount is 47010</summary>
   public const string	_CL_Amount	= "CL047010";			///<summary>Source code uses this to reference column Amount</summary>
   protected ExtCore_DescInteger	_RefId;
   public const int	_ID_RefId	= 47006;			///<summary>ID for RefId is 47006</summary>
   public const string	_CL_RefId	= "CL047006";			///<summary>Source code uses this to reference column RefId</summary>
   protected ExtCore_DescInteger	_Sequence;
   public const int	_ID_Sequence	= 47004;			///<summary>ID for Sequence is 47004</summary>
   public const string	_CL_Sequence	= "CL047004";			///<summary>Source code uses this to reference column Sequence</summary>
   protected ExtCore_DescInteger	_Type;
   public const int	_ID_Type	= 47005;			///<summary>ID for Type is 47005</summary>
   public const string	_CL_Type	= "CL047005";			///<summary>Source code uses this to reference column Type</summary>
   protected ExtCore_DescString	_CheckNumber;
   public const int	_ID_CheckNumber	= 47008;			///<summary>ID for CheckNumber is 47008</summary>
   public const string	_CL_CheckNumber	= "CL047008";			///<summary>Source code uses this to reference column CheckNumber</summary>
   protected ExtCore_DescString	_Name;
   public const int	_ID_Name	= 47007;			///<summary>ID for Name is 47007</summary>
   public const string	_CL_Name	= "CL047007";			///<summary>Source code uses this to reference column Name</summary>

   public  TrlCore_Context	context {get {return base.context;} }
   static readonly ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
   /// <summary>
   /// The static data is held per class and shared by every instance of this table class.
   /// </summary>
   public override ExtCore_SqlTableStaticData	StaticData => _StaticData;

   // Create Descriptors
   [ColumnDescriptor]
   public ExtCore_DescDateTime	Date
      {
      get{
         if (_Date == null) {_Date = CreateDescDateTime(_ID_Date,_CL_Date,"Date");} 
         return _Date;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescDecimal	Amount
      {
      get{
         if (_Amount == null) {_Amount = CreateDescDecimal(_ID_Amount,_CL_Amount,"Amount",2);} 
         return _Amount;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescInteger	RefId
      {
      get{
         if (_RefId == null) {_RefId = CreateDescInteger(_ID_RefId,_CL_RefId,"RefId");} 
         return _RefId;
         }
      } /* endprop */
   /// <summary>general purpose sequence for subsidiaries of DepositTicket. Has no linkage with DepositTicket_base.Id</summary>
   [IdentityKey]
    [ColumnDescriptor]
   public ExtCore_DescInteger	Sequence
      {
      get{
         if (_Sequence == null) 
            {
	    // Sequence is the identity key but, unlike VenueSpaceId, RegisterLink is not called on it.
	    _Sequence = CreateDescInteger_Identity(_ID_Sequence,_CL_Sequence,"Sequence");
	    }
         return _Sequence;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescInteger	Type
      {
      get{
         if (_Type == null) {_Type = CreateDescInteger(_ID_Type,_CL_Type,"Type");} 
         return _Type;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescString	CheckNumber
      {
      get{
         // CheckNumber is a string of up to 255 characters, so leading zeros and non-digit
         // characters are kept as entered.
         if (_CheckNumber == null) {_CheckNumber = CreateDescString(_ID_CheckNumber,_CL_CheckNumber,"CheckNumber",255);} 
         return _CheckNumber;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescString	Name
      {
      get{
         if (_Name == null) {_Name = CreateDescString(_ID_Name,_CL_Name,"Name",255);} 
         return _Name;
         }
      } /* endprop */


// ***** Constructors

   /// <summary>empty constructor
   /// </summary>
   public TrlCore_SqlTable_VirtualDepositTicket(TrlCore_Context context) : base(context) {}

   /// <summary>constructor
   /// </summary>
   public TrlCore_SqlTable_VirtualDepositTicket(TrlCore_Context context,bool flgSelect) : base(context,flgSelect) {}

   public TrlCore_SqlTable_VirtualDepositTicket(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase) {}

   public TrlCore_SqlTable_VirtualDepositTicket(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect) {}
   
   /// <summary>
   /// This is a virtual table. No descriptors required.
   /// </summary>
   public override void CreateDescriptors()
      {
      }

   [AutoUpdate]
   protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
      {
      // The reflection lookup includes non-public instance fields, so the protected backing fields
      // such as _Amount are found as well as the public constants.
      return (GetType().GetProperties(),GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
      }


#pragma warning disable 1591

   /// <summary>
   /// This table registers no references to other tables.
   /// </summary>
   [AutoUpdate]
   public override void RegisterTableReferences()
      {
      }

   /// Configure the table
   public override void SetTableInfo()
      {
      TableName = "TB047003";
      TableId = 47003;
      ViewName = "viewDepositTicket";
      DisplayName = "Deposit Ticket";
      SymbolicName = "DepositTicket";
      // No triggers are supplied for this table, unlike VenueSpace.
      TriggersSupplied = false;
      // SqlInitialize runs last so it sees the table name, id and view set above.
      SqlInitialize();
      }
#pragma warning restore 1591

   } /* endclass */
} /* endnamespace */
