/*
 * Describes a platform lookup table with an integer identity key and a text description, and seeds
 * it with fixed rows. Column descriptors are created only on first access. Load turns identity
 * insert on so each seeded row can carry its own key, then inserts rows one at a time through
 * Load_Detail. SetTableInfo binds the table to the primary database and sets its names and numeric
 * id.
 */
#pragma warning disable IDE1006

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace ExtCore
{
	[Copyright("Copyright (c) Northwind Data Services, Inc.  All rights reserved.")]
	[AutoUpdate]
	[SqlTable]
	public class ExtCore_SqlTable_Platform : ExtCore_SqlTable
	{
		#region _StaticData and _TableReferencesList

		/// <summary>
		/// Static, so every instance of this table shares one StaticData object.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Also static, and handed out through the _TableReferenceList override, so all instances
		/// share one list.
		/// </summary>
		private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();

		#endregion

		#region Public Props

		protected ExtCore_DescInteger _PlatformId;
		protected ExtCore_DescString _Description;

		public const int _ID_Description = 53571;

		public const int _ID_PlatformId = 53570;

		/// <summary>
		/// Each column label is "CL" followed by the matching _ID value padded to six digits.
		/// </summary>
		public const string _CL_Description = "CL053571";

		public const string _CL_PlatformId = "CL053570";

		public ExtCore_Context context => base.context;

		public override ExtCore_SqlTableStaticData StaticData => _StaticData;

		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger PlatformId
		{
			get
			{
				//
				// Lazy instantiation.  Allows empty table to be initialized without memory allocation.
				//
				if (_PlatformId == null)
				{
					_PlatformId = CreateDescInteger_Identity(_ID_PlatformId, _CL_PlatformId, "PlatformId");
				}

				return _PlatformId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Description
		{
			get
			{
				//
				// Lazy instantiation.
				// Fields not yet assigned will not have memory allocated.
				// Allows entire table to be initialized without any allocated fields.
				//
				if (_Description == null)
				{
					_Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
				}

				return _Description;
			}
		}

		protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;

		#endregion

		#region Constructors

		public ExtCore_SqlTable_Platform(ExtCore_Context context) : base(context)
		{
		}

		public ExtCore_SqlTable_Platform(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public ExtCore_SqlTable_Platform(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public ExtCore_SqlTable_Platform(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		#endregion

		#region Virtual & Abstract

		public override void Correct(ExtCore_SqlConn sqlconn)
		{
		}

		public override void CreateDescriptors()
		{
		}

		public override void DefineConstraints()
		{
		}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Also collects non-public instance fields, so reflection can see the protected
			// backing fields _PlatformId and _Description as well as the public properties.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
		}

		public override void Load(ExtCore_SqlConn sqlconn)
		{
			//
			// Identity Insert required when forcing PK to a specific value
			//
			SetIdentityInsert(sqlconn, true);
			// The finally block switches identity insert back off even if one of the inserts
			// throws.
			try
			{
				Load_Detail(sqlconn, 53572, "Desktop Macintosh");
				Load_Detail(sqlconn, 53573, "Desktop Windows");
				// Keys are not sequential: 1, then values in the 53000s and 56447. This is why
				// identity insert must stay on for these rows.
				Load_Detail(sqlconn, 1, "IQ");
				Load_Detail(sqlconn, 53487, "Mobile Android");
				Load_Detail(sqlconn, 53486, "Mobile iOS");
				Load_Detail(sqlconn, 56447, "Mobile Macintosh");
				Load_Detail(sqlconn, 53488, "Mobile Windows");
				Load_Detail(sqlconn, 53574, "Web Browser");
			}
			finally
			{
				SetIdentityInsert(sqlconn, false);
			}
		}

		public void Load_Detail(ExtCore_SqlConn sqlconn, int intPlatformId, string strDescription)
		{
			// Reinitializes the row first so values from the previous insert do not carry into
			// this one; reading PlatformId and Description then creates their descriptors if
			// needed.
			SqlInitialize();
			PlatformId.Data = intPlatformId;
			Description.Text = strDescription;
			SqlInsert(sqlconn);
		}

		[AutoUpdate]
		public override void RegisterRelatedTables()
		{
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			// Uses the primary database from the context's global settings.
			sqldatabase = context.@global.sqldatabasePrimary;
			TableName = ExtCore_TableNames.Platform;
			TableId = 53569;
			DisplayName = "Platform";
			SymbolicName = "Platform";
			ViewName = "viewPlatform";
			TriggersSupplied = true;
			RegisteredDatabasesOnly = true;
			// Registers the database name "License"; RegisteredDatabasesOnly is set to true just
			// above.
			RegisterDatabase("License");
			SqlInitialize();
		}
		#endregion
	}
}

#pragma warning restore IDE1006
