/*
 * Maps the venue-space table to column descriptors that are each built lazily on first access and
 * keyed by a numeric ID and column code. Each row hangs under a venue through VenueId. The
 * constraints require VenueId plus SpaceName to be unique and require VenueId to reference a
 * column of table TB052168, and Join_Venue builds an inner join on that same link. DeleteChildren
 * loads every VenueChart row that points at this space and removes each one after its own
 * children, so VenueSpaceId must already hold data.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_VenueSpace : TrlCore_SqlTable
   {
   protected ExtCore_DescInteger	_VenueId;
   public const int	_ID_VenueId	= 52208;			///<summary>ID for VenueId is 52208</summary>
   public const string	_CL_VenueId	= "CL052208";			///<summary>Source code uses this to reference column VenueId</summary>
   protected ExtCore_DescInteger	_VenueSpaceId;
   public const int	_ID_VenueSpaceId	= 52207;			///<summary>ID for VenueSpaceId is 52207</summary>
   public const string	_CL_VenueSpaceId	= "CL052207";			///<summary>Source code uses this to reference column VenueSpaceId</summary>
   protected ExtCore_DescString	_SpaceName;
   public const int	_ID_SpaceName	= 52206;			///<summary>ID for SpaceName is 52206</summary>
   public const string	_CL_SpaceName	= "CL052206";			///<summary>Source code uses this to reference column SpaceName</summary>

   /// <summary>
   /// Set only by Join_Venue; a non-null value means the join was already requested, so a second
   /// request throws.
   /// </summary>
   public TrlCore_SqlTable_Venue	sqlvenue;

   public  TrlCore_Context	context {get {return base.context;} }
   /// <summary>
   /// Static, so every instance of this class shares one static-data object.
   /// </summary>
   static readonly ExtCore_SqlTableStaticData	_StaticData = new ExtCore_SqlTableStaticData();
   public override ExtCore_SqlTableStaticData	StaticData => _StaticData;

   // Create Descriptors
   [ColumnDescriptor]
   public ExtCore_DescInteger	VenueId
      {
      get{
         // Built on the first read and reused afterwards, so repeated reads return the same
         // descriptor object.
         if (_VenueId == null) {_VenueId = CreateDescInteger(_ID_VenueId,_CL_VenueId,"VenueId");} 
         return _VenueId;
         }
      } /* endprop */
   [IdentityKey]
    [ColumnDescriptor]
   public ExtCore_DescInteger	VenueSpaceId
      {
      get{
         if (_VenueSpaceId == null) 
            {
	    // Unlike VenueId, the identity key and SpaceName call RegisterLink right after they are
	    // created.
	    _VenueSpaceId = CreateDescInteger_Identity(_ID_VenueSpaceId,_CL_VenueSpaceId,"VenueSpaceId");
      	    _VenueSpaceId.RegisterLink();
	    }
         return _VenueSpaceId;
         }
      } /* endprop */
   [ColumnDescriptor]
   public ExtCore_DescString	SpaceName
      {
      get{
         if (_SpaceName == null) 
            {
	    // Passes 255 as the string size for SpaceName.
	    _SpaceName = CreateDescString(_ID_SpaceName,_CL_SpaceName,"SpaceName",255);
      	    _SpaceName.RegisterLink();
	    }
         return _SpaceName;
         }
      } /* endprop */


// ***** Constructors

   /// <summary>empty constructor
   /// </summary>
   public TrlCore_SqlTable_VenueSpace(TrlCore_Context context) : base(context) {}

   /// <summary>constructor
   /// </summary>
   public TrlCore_SqlTable_VenueSpace(TrlCore_Context context,bool flgSelect) : base(context,flgSelect) {}

   public TrlCore_SqlTable_VenueSpace(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase) {}

   public TrlCore_SqlTable_VenueSpace(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect) {}
   
   public override void CreateTableExtension()
      {
      // Skips the global lookup when an extension is already attached to this instance.
      if (_TableExtension != null) return;
      context.global.TableExtensions.GetInstance_VenueSpace(this);
      }

   public override void DefineConstraints()
      {
      // Unique pair: one venue cannot have two spaces with the same name, while different venues
      // may reuse a name.
      DefineConstraint_Unique(VenueId,SpaceName);
      DefineConstraint_Foreign(VenueId,"TB052168","CL052166");
      }

   public override void DeleteChildren(ExtCore_SqlConn sqlconn)
      {
      TrlCore_SqlTable_VenueChart	sqltable = new TrlCore_SqlTable_VenueChart(context);
      sqltable.SelectColumn(sqltable.VenueChartId);
      sqltable.SelectColumn(sqltable.VenueSpaceId);
      // Filters charts by this instance's VenueSpaceId.Data, which must be loaded before this
      // runs.
      sqltable.AltWhere(sqltable.VenueSpaceId,"=",this.VenueSpaceId.Data);
      sqltable.SqlLoad(sqlconn);
      for(int ii=0;ii<sqltable.dtable.Rows.Count;ii++)
         {
         sqltable.GetData(ii);
         // Guard: any loaded row whose value differs from the filter throws instead of deleting
         // another space's charts.
         if (sqltable.VenueSpaceId.Data != this.VenueSpaceId.Data) throw new ExtCore_Exception();
         // Grandchildren are removed first and the chart row afterwards by its VenueChartId, so no
         // chart is deleted while rows under it remain.
         sqltable.DeleteChildren(sqlconn);
         sqltable.SqlDelete(sqlconn,sqltable.VenueChartId.Data);
         }
      }

   [AutoUpdate]
   protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
      {
      // Returns public properties and all instance fields, public or not, so the protected backing
      // fields are included.
      return (GetType().GetProperties(),GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
      }

///<summary>
///A method generated to support the SQL Join Statement 
/// TrlCore_SqlTable_VenueSpace INNER JOIN TB052168 (VenueId=VenueId)
/// TrlCore_SqlTable_VenueSpace has defining constraint VenueSpace_Venue with table TB052168
///</summary>
   [AutoUpdate]
   [JoinInner]
   [JoinLinkage("VenueId", "VenueId")]
   [JoinTableReference("sqlvenue")]
   [JoinIdentity("VenueSpace_Venue")]
   public TrlCore_SqlTable_Venue	Join_Venue()
      {
      if (sqlvenue != null) throw new ExtCore_Exception("redundant join request");
      sqlvenue = new TrlCore_SqlTable_Venue(context);
      // Links this table's VenueId to the joined table's VenueId; the caller receives the joined
      // table to select columns or filter on it.
      Join(52209, sqlvenue, VenueId, sqlvenue.VenueId);
      return sqlvenue;
      }
      
#pragma warning disable 1591



// ***** Where methods

   /// <summary>select rows for VenueId match</summary>
   public string SelectRowsForVenue(ExtCore_SqlParm sqlparmVenueId)
      {
      // Adds the equality filter and builds the select; the caller gets the generated text read
      // from strSql.
      Where(VenueId,"=",sqlparmVenueId);
      SetSqlSelect();
      return strSql;
      }

#pragma warning restore 1591

      /// Configure the table
      public override void SetTableInfo()
      {
      TableName = "TB052205";
      TableId = 52205;
      ViewName = "viewVenueSpace";
      DisplayName = "Venue Space";
      SymbolicName = "VenueSpace";
      TriggersSupplied = true;
      // Runs last, after the name, ID, view and trigger settings are assigned.
      SqlInitialize();
      }
   } /* endclass */
} /* endnamespace */
