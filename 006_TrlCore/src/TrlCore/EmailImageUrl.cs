/*
 * Maps a table of distinct image URLs with an identity key, built like the other table classes
 * here. Each column descriptor is created on first access and cached, SetTableInfo gives the table
 * its names and id, and DefineConstraints makes Url unique so each address is stored once.
 */
using System;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdateAttribute]
	public class TrlCore_SqlTable_EmailImageUrl 
		:
		TrlCore_SqlTable {

		protected ExtCore_DescInteger 	 _EmailImageUrlId = null;
		protected ExtCore_DescString 	 _Url = null;

		public TrlCore_Context context {
			get {
				return base.context as TrlCore_Context;
			}
		}

		/// <summary>
		/// Each _CL code is "CL" plus the matching _ID padded to six digits, e.g. 51248 gives
		/// "CL051248".
		/// </summary>
		public const Int32 _ID_EmailImageUrlId 	= 51247;
		public const Int32 _ID_Url 	= 51248;

		public const String _CL_EmailImageUrlId 	= "CL" + "051247";
		public const String _CL_Url 	= "CL" + "051248";

		/// <summary>
		/// Static, so all instances of this class share one StaticData object.
		/// </summary>
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {
			get {
				return TrlCore_SqlTable_EmailImageUrl._StaticData;
			}
		}

		[IdentityKey]
		[ColumnDescriptor]
		public 	ExtCore_DescInteger 	 EmailImageUrlId 	{
			get {
				if (_EmailImageUrlId == null) {
					_EmailImageUrlId = CreateDescInteger_Identity ( _ID_EmailImageUrlId, _CL_EmailImageUrlId, "EmailImageUrlId" );
				}
				return _EmailImageUrlId;
			}
		}

		[ColumnDescriptor]
		public 	ExtCore_DescString 	 Url 	{
			get {
				if (_Url == null) {
					// Url holds at most 2494 characters; unlike the EmailDomain strings, no
					// boolean flag is passed here.
					_Url = CreateDescString ( _ID_Url, _CL_Url, "Url", 2494 );
				}
				return _Url;
			}
		}

		public TrlCore_SqlTable_EmailImageUrl ( TrlCore_Context context)
			: base (context)
		{
			// intentional
		}
		public TrlCore_SqlTable_EmailImageUrl ( TrlCore_Context context, Boolean flgSelect )
			: base (context, flgSelect )
		{
			// intentional
		}

		public TrlCore_SqlTable_EmailImageUrl ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base (context, sqldatabase)
		{
			// intentional
		}

		public TrlCore_SqlTable_EmailImageUrl ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect )
			: base (context, sqldatabase, flgSelect )
		{
			// intentional
		}

		// ============================================================
		// Class EmailImageUrl
		// ============================================================
	
		public override void CreateDescriptors ()
		{
			// intentional
		}

		public override void DefineConstraints ()
		{
			// Inserting a URL already present is refused by this unique constraint.
			this.DefineConstraint_Unique ( this.Url );
		}

		[AutoUpdateAttribute]
		protected override ValueTuple<PropertyInfo[],FieldInfo[]> GetReflectionInfo ( )
		{
			// Reads the runtime type, returning public properties and instance fields of every
			// visibility.
			return (
				GetType().GetProperties(),
				this.GetType().GetFields ( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance )
			);
		}

		// ============================================================
		// Class Database
		// ============================================================

		[AutoUpdateAttribute]
		public override void RegisterTableReferences ()
		{
			// intentional
		}

		public override void SetTableInfo ()
		{
			// TableName is "TB" plus TableId padded to six digits, and SqlInitialize runs only
			// after all names are set.
			this.TableName = "TB" + "051246";
			this.TableId = 51246;
			this.ViewName = "viewEmailImageUrl";
			this.DisplayName = "Email Image Url";
			this.SymbolicName = "EmailImageUrl";
			this.TriggersSupplied = true;
			this.SqlInitialize();
		}

	}
}
