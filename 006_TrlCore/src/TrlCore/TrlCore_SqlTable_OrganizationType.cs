/*
 * Describes a lookup table of organization types, each with an identity key and a description, and
 * seeds it with fixed rows. Load turns identity insert on, then has Load_Detail fill and insert
 * one row per type with an explicit id, and always turns it off again. GetDescription builds each
 * row's display text. SetTableInfo ties the table to a registered database and then calls
 * SqlInitialize.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	/// <summary>Organization type 'enumeration'.</summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_OrganizationType : TrlCore_SqlTable
	{
		protected ExtCore_DescInteger _OrganizationTypeId;
		protected ExtCore_DescString _OrganizationTypeDescription;

		public const int _ID_OrganizationTypeDescription = 47774;
		public const int _ID_OrganizationTypeId = 47775;
		public const string _CL_OrganizationTypeDescription = "CL047774";
		public const string _CL_OrganizationTypeId = "CL047775";

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public new TrlCore_Context context
		{
			get { return (TrlCore_Context)base.context; }
		}
		public override ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger OrganizationTypeId
		{
			get
			{
				// This key is an identity column, which is why Load must enable identity insert
				// before it supplies ids of its own.
				if (_OrganizationTypeId == null) _OrganizationTypeId = CreateDescInteger_Identity(_ID_OrganizationTypeId, _CL_OrganizationTypeId, "OrganizationTypeId");
				return (_OrganizationTypeId);
			}
		}
		[ColumnDescriptor]
		public ExtCore_DescString OrganizationTypeDescription
		{
			get
			{
				if (_OrganizationTypeDescription == null) _OrganizationTypeDescription = CreateDescString(_ID_OrganizationTypeDescription, _CL_OrganizationTypeDescription, "OrganizationTypeDescription", 255, true);
				return (_OrganizationTypeDescription);
			}
		}

		public TrlCore_SqlTable_OrganizationType(TrlCore_Context context)
			: base(context)
		{
			return;
		}
		public TrlCore_SqlTable_OrganizationType(TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
			return;
		}
		public TrlCore_SqlTable_OrganizationType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
			return;
		}
		public TrlCore_SqlTable_OrganizationType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
			return;
		}

		public override void CreateDescriptors()
		{
			return;
		}
		public override string GetDescription()
		{
			// Joins the description text and RecordID. For example, the text Internal with a
			// RecordID of 7 gives "Internal [7]".
			return OrganizationTypeDescription.Text + " [" + RecordID.ToString() + "]";
		}
		[AutoUpdate]
		protected override(PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// Identity insert lets each row keep the id given to Load_Detail instead of one
			// generated by the database. The ids are fixed and are not inserted in ascending
			// order: 50264 comes first, then 53900, then 47839.
			SetIdentityInsert(sqlconn, true);
			try
			{
				Load_Detail(sqlconn, 50264, "Employee");
				Load_Detail(sqlconn, 53900, "Corporation");
				Load_Detail(sqlconn, 47839, "Non-Profit");
				Load_Detail(sqlconn, 47782, "Non-Profit Consultant");
				Load_Detail(sqlconn, 47776, "Non-Profit Organization");
				Load_Detail(sqlconn, 47838, "Political");
				Load_Detail(sqlconn, 47779, "Political Action Committee (PAC)");
				Load_Detail(sqlconn, 47777, "Political Campaign");
				Load_Detail(sqlconn, 47781, "Political Consultant");
				Load_Detail(sqlconn, 47780, "Political Party Unit");
				Load_Detail(sqlconn, 50266, "State Voter");
				Load_Detail(sqlconn, 50265, "Internal");
				Load_Detail(sqlconn, 53901, "Reseller");
				Load_Detail(sqlconn, 53899, "Unknown");
			}
			finally
			{
				// This runs even when an insert throws, so the connection is not left with
				// identity insert on for later statements.
				SetIdentityInsert(sqlconn, false);
			}
			return;
		}
		public void Load_Detail(ExtCore_SqlConn sqlconn, int intTypeId, string strDescription)
		{
			// Reinitializes before each row. Both columns are then set explicitly, so the values
			// written never depend on the previous row.
			SqlInitialize();
			OrganizationTypeId.Data = intTypeId;
			OrganizationTypeDescription.Text = strDescription;
			SqlInsert(sqlconn);
		}
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}
		public override void SetTableInfo()
		{
			TableName = "TB047773";
			TableId = 47773;
			ViewName = "viewOrganizationType";
			DisplayName = "Organization Type";
			SymbolicName = "OrganizationType";
			TriggersSupplied = true;
			/* Only databases which are explicitly registered on a table-by-table basis are allowed to be used. */
			RegisteredDatabasesOnly = true;
			// Combined with RegisteredDatabasesOnly, this single registration limits the table to
			// that one database. SqlInitialize is called only after all of these settings are in
			// place.
			RegisterDatabase("License");
			SqlInitialize();
		}
	}
}
