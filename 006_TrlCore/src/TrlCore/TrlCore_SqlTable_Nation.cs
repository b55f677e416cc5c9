/*
 * Describes the nation lookup table: boolean, identity integer and text columns, with each
 * descriptor created lazily by its property and cached in a protected field. Column names are
 * built from the column id, while display names are readable words. Nation code and name must each
 * be unique, rows sort by name, and only one column group, holding code and name, can be selected.
 * It also turns the stored hex currency value into a currency symbol, and its contents are
 * upgraded from the license.
 */
namespace TrlCore
{
   using sqlc = ExtCore.ExtCore_SqlConn;
	using ExtCore;
	using System;
	using System.Data.SqlClient;
	using System.Reflection;
	
	[AutoUpdateAttribute()]
	[SqlTableAttribute()]
	public class TrlCore_SqlTable_Nation : TrlCore_SqlTable
	{
		
		/// <summary>
		/// Shared by all instances of this table class and returned through StaticData.
		/// </summary>
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

		/// <summary>
		/// Fields are typed per column: a bool descriptor, an integer identity descriptor, and
		/// string descriptors for the rest.
		/// </summary>
		protected ExtCore_DescBool _Active;
		protected ExtCore_DescInteger _NationId;
		protected ExtCore_DescString _CurrencyCode;
		protected ExtCore_DescString _CurrencyName;
		protected ExtCore_DescString _CurrencyUnicodeHex;
		protected ExtCore_DescString _FIPS10_4;
		protected ExtCore_DescString _ISO1366_A2;
		protected ExtCore_DescString _ISO1366_A3;
		protected ExtCore_DescString _NationCode;
		protected ExtCore_DescString _NationName;
		protected ExtCore_DescString _Numeric;
		protected ExtCore_DescString _PhonePrefix;
		protected ExtCore_DescString _PrimaryDivision;
		protected ExtCore_DescString _SubDivision;

		public const int _ID_Active = 45816;
		public const int _ID_CurrencyCode = 50564;
		public const int _ID_CurrencyName = 50563;
		public const int _ID_CurrencyUnicodeHex = 50565;
		public const int _ID_FIPS10_4 = 49129;
		public const int _ID_ISO1366_A2 = 49130;
		public const int _ID_ISO1366_A3 = 49131;
		public const int _ID_NationCode = 6437;
		public const int _ID_NationId = 6449;
		public const int _ID_NationName = 6442;
		public const int _ID_Numeric = 49132;
		public const int _ID_PhonePrefix = 49133;
		public const int _ID_PrimaryDivision = 49134;
		public const int _ID_SubDivision = 49135;

		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}
		
		public override ExtCore.ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}

		/// <summary>
		/// Column names follow the id padded to six digits with a "CL" prefix; for example, id
		/// 45816 gives "CL045816". The third argument passed to the create call is the display
		/// name.
		/// </summary>
		public const string _CL_Active = "CL045816";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescBool Active
		{
			get
			{
				if ((_Active == null)) {
					// Bool descriptors take no length argument, unlike the string columns.
					_Active = CreateDescBool(_ID_Active, _CL_Active, "Active");
				}
				return _Active;
			}
		}

		public const string _CL_CurrencyCode = "CL050564";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString CurrencyCode
		{
			get
			{
				if ((_CurrencyCode == null)) {
					// String lengths vary by column: 3 here, 2 for FIPS10_4 and ISO1366_A2, 3 for
					// ISO1366_A3, and up to 255 for the division columns.
					_CurrencyCode = CreateDescString(_ID_CurrencyCode, _CL_CurrencyCode, "CurrencyCode", 3);
				}
				return _CurrencyCode;
			}
		}

		public const string _CL_CurrencyName = "CL050563";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString CurrencyName
		{
			get
			{
				if ((_CurrencyName == null)) {
					_CurrencyName = CreateDescString(_ID_CurrencyName, _CL_CurrencyName, "CurrencyName", 100);
				}
				return _CurrencyName;
			}
		}

		public const string _CL_CurrencyUnicodeHex = "CL050565";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString CurrencyUnicodeHex
		{
			get
			{
				if ((_CurrencyUnicodeHex == null)) {
					_CurrencyUnicodeHex = CreateDescString(_ID_CurrencyUnicodeHex, _CL_CurrencyUnicodeHex, "CurrencyUnicodeHex", 100);
				}
				return _CurrencyUnicodeHex;
			}
		}

		public const string _CL_FIPS10_4 = "CL049129";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString FIPS10_4
		{
			get
			{
				if ((_FIPS10_4 == null)) {
					_FIPS10_4 = CreateDescString(_ID_FIPS10_4, _CL_FIPS10_4, "FIPS10_4", 2);
				}
				return _FIPS10_4;
			}
		}

		public const string _CL_ISO1366_A2 = "CL049130";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString ISO1366_A2
		{
			get
			{
				if ((_ISO1366_A2 == null)) {
					_ISO1366_A2 = CreateDescString(_ID_ISO1366_A2, _CL_ISO1366_A2, "ISO1366_A2", 2);
				}
				return _ISO1366_A2;
			}
		}

		public const string _CL_ISO1366_A3 = "CL049131";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString ISO1366_A3
		{
			get
			{
				if ((_ISO1366_A3 == null)) {
					_ISO1366_A3 = CreateDescString(_ID_ISO1366_A3, _CL_ISO1366_A3, "ISO1366_A3", 3);
				}
				return _ISO1366_A3;
			}
		}

		public const string _CL_NationCode = "CL006437";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString NationCode
		{
			get
			{
				if ((_NationCode == null)) {
					_NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, "NationCode", 2);
					// Only NationCode, NationId and NationName call RegisterLink, once each, right
					// after the descriptor is created.
					_NationCode.RegisterLink();
				}
				return _NationCode;
			}
		}

		public const string _CL_NationId = "CL006449";
		/// <summary>
		/// The identity key column is created with CreateDescInteger_Identity instead of the plain
		/// integer factory.
		/// </summary>
		[IdentityKeyAttribute()]
		[ColumnDescriptorAttribute()]
		public ExtCore_DescInteger NationId
		{
			get
			{
				if ((_NationId == null)) {
					_NationId = CreateDescInteger_Identity(_ID_NationId, _CL_NationId, "NationId");
					_NationId.RegisterLink();
				}
				return _NationId;
			}
		}

		public const string _CL_NationName = "CL006442";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString NationName
		{
			get
			{
				if ((_NationName == null)) {
					_NationName = CreateDescString(_ID_NationName, _CL_NationName, "NationName", 100);
					_NationName.RegisterLink();
				}
				return _NationName;
			}
		}

		public const string _CL_Numeric = "CL049132";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString Numeric
		{
			get
			{
				if ((_Numeric == null)) {
					_Numeric = CreateDescString(_ID_Numeric, _CL_Numeric, "Numeric", 20);
				}
				return _Numeric;
			}
		}

		public const string _CL_PhonePrefix = "CL049133";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString PhonePrefix
		{
			get
			{
				if ((_PhonePrefix == null)) {
					_PhonePrefix = CreateDescString(_ID_PhonePrefix, _CL_PhonePrefix, "PhonePrefix", 100);
				}
				return _PhonePrefix;
			}
		}

		public const string _CL_PrimaryDivision = "CL049134";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString PrimaryDivision
		{
			get
			{
				if ((_PrimaryDivision == null)) {
					_PrimaryDivision = CreateDescString(_ID_PrimaryDivision, _CL_PrimaryDivision, "PrimaryDivision", 255);
				}
				return _PrimaryDivision;
			}
		}

		public const string _CL_SubDivision = "CL049135";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString SubDivision
		{
			get
			{
				if ((_SubDivision == null)) {
					_SubDivision = CreateDescString(_ID_SubDivision, _CL_SubDivision, "SubDivision", 255);
				}
				return _SubDivision;
			}
		}

		public TrlCore_SqlTable_Nation(TrlCore_Context context) : 
				base(context)
		{
		}

		public TrlCore_SqlTable_Nation(TrlCore_Context context, bool flgSelect) : 
				base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_Nation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
				base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_Nation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
				base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateDescriptors()
		{
		}

		/// <summary>
		/// GetInstance_Nation is called only while _TableExtension is null, so a call after the
		/// extension has been set does nothing.
		/// </summary>
		public override void CreateTableExtension()
		{
			if ((_TableExtension == null)) {
				context.global.TableExtensions.GetInstance_Nation(this);
			}
		}

		/// <summary>
		/// No two rows may share a nation code, and no two may share a nation name.
		/// </summary>
		public override void DefineConstraints()
		{
			DefineConstraint_Unique(NationCode);
			DefineConstraint_Unique(NationName);
		}

		/// <summary>
		/// Converts CurrencyUnicodeHex.Text into a string and falls back to "$". The
		/// flgIncludeDecimalPositions argument is not read in this body.
		/// </summary>
		public string GetCurrencySymbolByCountry(bool flgIncludeDecimalPositions)
		{
			string strReturnVal = "";

			bool flgResult;

			strReturnVal = ExtCore_Char.HexCurrencyUnicodeToString(context, CurrencyUnicodeHex.Text, out flgResult);

			// "$" is returned whenever the out flag comes back true or the converted string is
			// null or empty; otherwise the converted text is returned unchanged.
			if(flgResult || String.IsNullOrEmpty(strReturnVal))
			{
				strReturnVal = "$"; //Default Currency being the U.S. Dollar
			}

			return strReturnVal;
		}


		/// <summary>
		/// Returns public properties and all instance fields, public or not, which includes the
		/// protected descriptor fields but not static or const members.
		/// </summary>
		[AutoUpdateAttribute()]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(
							BindingFlags.NonPublic
							| BindingFlags.Instance
							| BindingFlags.Public));
		}

		[AutoUpdateAttribute()]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Only group id 131704 is accepted; any other value throws before ColumnGroupSelected is
		/// touched.
		/// </summary>
		public override void SelectColumnGroup(int intSelectColumnGroup)
		{
			if ((intSelectColumnGroup == 131704))
			{
				SelectColumnGroup_Group1();
			}
			else
			{
				throw new ExtCore_Exception((string)null);
			}
			ColumnGroupSelected = intSelectColumnGroup;
		}

		public void SelectColumnGroup_Group1()
		{
			// Guards against a second selection on the same instance: any nonzero
			// ColumnGroupSelected, including this same group, raises an error before columns are
			// selected.
			if ((ColumnGroupSelected != 0))
			{
				ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc("SelectColumnGroup_Group1"));
			}
			SelectColumn(NationCode);
			SelectColumn(NationName);
			// SelectColumnGroup assigns this same value again after the call returns.
			ColumnGroupSelected = 131704;
		}

		public override void SetDefaultOrder()
		{
				// Sorts by name, with NationId breaking ties between equal names.
				SetOrder(NationName, NationId);
		}

		public override void SetTableInfo()
		{
			// The table name uses the "TB" prefix with the table id 6452 padded to six digits.
			TableName = "TB006452";
			TableId = 6452;
			ViewName = "viewNation";
			DisplayName = "Nation";
			SymbolicName = "Nation";
			TriggersSupplied = true;

			TableBuildType = 45808; //FixedRP

			SkipExport = true;

			SqlInitialize();
		}

		public override void UpgradeContents()
		{
			// UpgradeContents Base
			// Pull from license and update any associated data
			UpgradeContents_FromLicense();
		}
	}
}
