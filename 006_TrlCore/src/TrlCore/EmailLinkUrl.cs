/*
 * Maps a table of distinct link URLs keyed by an identity column, with the same shape as the image
 * URL table. Column descriptors are made on first read and kept, SetTableInfo sets the table's
 * names and id before initializing it, and DefineConstraints keeps each Url unique.
 */
using System;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdateAttribute]
	public class TrlCore_SqlTable_EmailLinkUrl 
		:
		TrlCore_SqlTable {

		protected ExtCore_DescInteger 	 _EmailLinkUrlId = null;
		protected ExtCore_DescString 	 _Url = null;

		public TrlCore_Context context {
			get {
				return base.context as TrlCore_Context;
			}
		}

		/// <summary>
		/// Each _CL code is "CL" plus the matching _ID padded to six digits, e.g. 51251 gives
		/// "CL051251".
		/// </summary>
		public const Int32 _ID_EmailLinkUrlId 	= 51250;
		public const Int32 _ID_Url 	= 51251;

		public const String _CL_EmailLinkUrlId 	= "CL" + "051250";
		public const String _CL_Url 	= "CL" + "051251";

		/// <summary>
		/// Static, so all instances of this class share one StaticData object.
		/// </summary>
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {
			get {
				return TrlCore_SqlTable_EmailLinkUrl._StaticData;
			}
		}

		[IdentityKey]
		[ColumnDescriptor]
		public 	ExtCore_DescInteger 	 EmailLinkUrlId 	{
			get {
				if (_EmailLinkUrlId == null) {
					_EmailLinkUrlId = CreateDescInteger_Identity ( _ID_EmailLinkUrlId, _CL_EmailLinkUrlId, "EmailLinkUrlId" );
				}
				return _EmailLinkUrlId;
			}
		}

		[ColumnDescriptor]
		public 	ExtCore_DescString 	 Url 	{
			get {
				if (_Url == null) {
					// Url holds at most 2494 characters, the same limit as the image URL table.
					_Url = CreateDescString ( _ID_Url, _CL_Url, "Url", 2494 );
				}
				return _Url;
			}
		}

		public TrlCore_SqlTable_EmailLinkUrl ( TrlCore_Context context)
			: base (context)
		{
			// intentional
		}
		public TrlCore_SqlTable_EmailLinkUrl ( TrlCore_Context context, Boolean flgSelect )
			: base (context, flgSelect )
		{
			// intentional
		}

		public TrlCore_SqlTable_EmailLinkUrl ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base (context, sqldatabase)
		{
			// intentional
		}

		public TrlCore_SqlTable_EmailLinkUrl ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect )
			: base (context, sqldatabase, flgSelect )
		{
			// intentional
		}

		// ============================================================
		// Class EmailLinkUrl
		// ============================================================
	
		public override void CreateDescriptors ()
		{
			// intentional
		}

		public override void DefineConstraints ()
		{
			// Inserting a link URL already present is refused by this unique constraint.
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
			this.TableName = "TB" + "051249";
			this.TableId = 51249;
			this.ViewName = "viewEmailLinkUrl";
			this.DisplayName = "Email Link Url";
			this.SymbolicName = "EmailLinkUrl";
			this.TriggersSupplied = true;
			this.SqlInitialize();
		}

	}
}
