using System.Reflection;
using ExtCore;

namespace TrlCore
{
/// <summary>
/// A virtual table of error and warning rows tied to a disclosure report. CreateDescriptors is
/// empty, so descriptors come into being only as their properties are read.
/// </summary>
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_VirtualError : TrlCore_SqlTable
   {
   /// <summary>
   /// AutoId is an ordinary integer and gets no identity handling here.
   /// </summary>
   protected ExtCore_DescInteger	_AutoId;
   public const int	_ID_AutoId	= 7764;			///<summary>ID for AutoId is 7764</summary>
   public const string	_CL_AutoId	= "CL007764";			///<summary>Source code uses this to reference column AutoId</summary>
   protected ExtCore_DescInteger	_BackReferenceTableId;
   public const int	_ID_BackReferenceTableId	= 7908;			///<summary>ID for BackReferenceTableId is 7908</summary>
   public const string	_CL_BackReferenceTableId	= "CL007908";			///<summary>Source code uses this to reference column BackReferenceTableId</summary>
   protected ExtCore_DescInteger	_IdentityValue;
   public const int	_ID_IdentityValue	= 7899;			///<summary>ID for IdentityValue is 7899</summary>
   public const string	_CL_IdentityValue	= "CL007899";			///<summary>Source code uses this to reference column IdentityValue</summary>
   protected ExtCore_DescInteger	_DisclosureReportId;
   public const int	_ID_DisclosureReportId	= 57756;			///<summary>ID for DisclosureReportId is 57756</summary>
   public const string	_CL_DisclosureReportId	= "CL057756";			///<summary>Source code uses this to reference column DisclosureReportId</summary>
   protected ExtCore_DescInteger	_SqlWarningId;
   public const int	_ID_SqlWarningId	= 57755;			///<summary>ID for SqlWarningId is 57755</summary>
   public const string	_CL_SqlWarningId	= "CL057755";			///<summary>Source code uses this to reference column SqlWarningId</summary>
   protected ExtCore_DescString	_DescriptionCode;
   public const int	_ID_DescriptionCode	= 7773;			///<summary>ID for DescriptionCode is 7773</summary>
   public const string	_CL_DescriptionCode	= "CL007773";			///<summary>Source code uses this to reference column DescriptionCode</summary>
   protected ExtCore_DescString	_DescriptionFull;
   public const int	_ID_DescriptionFull	= 7767;			///<summary>ID for DescriptionFull is 7767</summary>
   public const string	_CL_DescriptionFull	= "CL007767";			///<summary>Source code uses this to reference column DescriptionFull</summary>
   protected ExtCore_DescString	_SourceLocation;
   public const int	_ID_SourceLocation	= 6230;			///<summary>ID for SourceLocation is 6230</summary>
   public const string	_CL_SourceLocation	= "CL006230";			///<summary>Source code uses this to reference column SourceLocation</summary>

   public  TrlCore_Context	context {get {return base.context;} }
   static readonly ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
   public override ExtCore_SqlTableStaticData	StaticData => _StaticData;

   // Create Descriptors
   [ColumnDescriptor]
   public ExtCore_DescInteger	AutoId
      {
      get{
         if (_AutoId == null) {_AutoId = CreateDescInteger(_ID_AutoId,_CL_AutoId,"AutoId");} 
         return _AutoId;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescInteger	BackReferenceTableId
      {
      get{
         if (_BackReferenceTableId == null) {_BackReferenceTableId = CreateDescInteger(_ID_BackReferenceTableId,_CL_BackReferenceTableId,"BackReferenceTableId");} 
         return _BackReferenceTableId;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescInteger	DisclosureReportId
      {
      get{
         // The first read of DisclosureReportId also makes it descintegerOwnerKey. Until this
         // property has been read, that owner key is not set by this class.
         if (_DisclosureReportId == null) {descintegerOwnerKey = _DisclosureReportId = CreateDescInteger(_ID_DisclosureReportId,_CL_DisclosureReportId,"DisclosureReportId");} 
         return _DisclosureReportId;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescInteger	IdentityValue
      {
      get{
         if (_IdentityValue == null) {_IdentityValue = CreateDescInteger(_ID_IdentityValue,_CL_IdentityValue,"IdentityValue");} 
         return _IdentityValue;
         }
      } /* endprop */
   /// <summary>
   /// SqlWarningId is the identity key. AutoId, despite its name, is created as a plain integer
   /// column.
   /// </summary>
   [IdentityKey]
    [ColumnDescriptor]
   public ExtCore_DescInteger	SqlWarningId
      {
      get{
         if (_SqlWarningId == null) 
            {
	    _SqlWarningId = CreateDescInteger_Identity(_ID_SqlWarningId,_CL_SqlWarningId,"SqlWarningId");
	    }
         return _SqlWarningId;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescString	DescriptionCode
      {
      get{
         // The three text columns each allow up to 1000 characters, four times the 255 used by the
         // other tables' string columns.
         if (_DescriptionCode == null) {_DescriptionCode = CreateDescString(_ID_DescriptionCode,_CL_DescriptionCode,"DescriptionCode",1000);} 
         return _DescriptionCode;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescString	DescriptionFull
      {
      get{
         if (_DescriptionFull == null) {_DescriptionFull = CreateDescString(_ID_DescriptionFull,_CL_DescriptionFull,"DescriptionFull",1000);} 
         return _DescriptionFull;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescString	SourceLocation
      {
      get{
         if (_SourceLocation == null) {_SourceLocation = CreateDescString(_ID_SourceLocation,_CL_SourceLocation,"SourceLocation",1000);} 
         return _SourceLocation;
         }
      } /* endprop */


// ***** Constructors

   /// <summary>empty constructor
   /// </summary>
   public TrlCore_SqlTable_VirtualError(TrlCore_Context context) : base(context) {}

   /// <summary>constructor
   /// </summary>
   public TrlCore_SqlTable_VirtualError(TrlCore_Context context,bool flgSelect) : base(context,flgSelect) {}

   public TrlCore_SqlTable_VirtualError(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase) {}

   public TrlCore_SqlTable_VirtualError(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect) {}
   
   /// <summary>
   /// This is a virtual table. No descriptors required.
   /// </summary>
   public override void CreateDescriptors()
      {
      }

   /// <summary>
   /// This is static, so callers need no loaded instance, only the context, an open connection and
   /// the report id.
   /// </summary>
   public static void DeleteRowsForReport(TrlCore_Context context,ExtCore_SqlConn sqlconn,int intId)
      {
      var sqlerror = new TrlCore_SqlTable_VirtualError(context,true);
      // Deletes every row whose DisclosureReportId equals intId in one statement, with no per-row
      // child handling as in VenueSpace.DeleteChildren.
      sqlerror.AltWhere(sqlerror.DisclosureReportId,"=",intId);sqlerror.SqlDelete(sqlconn);
      }

   [AutoUpdate]
   protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
      {
      // The reflection lookup includes non-public instance fields, so the protected backing fields
      // are found along with the public constants.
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
      TableName = "TB007771";
      TableId = 7771;
      DisplayName = "Virtual Error";
      SymbolicName = "VirtualError";
      ViewName = "viewVirtualError";
      // No triggers are supplied for this table.
      TriggersSupplied = false;
      }
#pragma warning restore 1591

   } /* endclass */
} /* endnamespace */
