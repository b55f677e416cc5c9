using System;
using System.Collections.Generic;
using System.Reflection;
using ExtCore;
namespace TrlCore {
	[Copyright("Copyright (c) Northwind Outreach Group, Inc.  All rights reserved.")]
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_MetaDatabaseStatus: ExtCore_SqlTable {
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
			
		protected ExtCore_DescInteger _MetaDatabaseStatusId;
		protected ExtCore_DescString _StatusDescription;

		public const int _ID_MetaDatabaseStatusId = 47098;
		public const int _ID_StatusDescription = 47099;

		public const string _CL_MetaDatabaseStatusId = "CL047098";
		public const string _CL_StatusDescription = "CL047099";

		public new ExtCore_Context context { get { return base.context; } }
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		
		//public constructor(s)
		public TrlCore_SqlTable_MetaDatabaseStatus(ExtCore_Context context) : base(context) { }
		public TrlCore_SqlTable_MetaDatabaseStatus(ExtCore_Context context, Boolean flgSelect) : base(context, flgSelect) { }
		public TrlCore_SqlTable_MetaDatabaseStatus(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
		public TrlCore_SqlTable_MetaDatabaseStatus(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) { }
		
		[IdentityKey][ColumnDescriptor]	public ExtCore_DescInteger MetaDatabaseStatusId { get {
			// The descriptor is created on first access and reused after that. Its column id 47098
			// and column label "CL047098" must stay in step with the constants above.
			if (_MetaDatabaseStatusId == null) _MetaDatabaseStatusId = CreateDescInteger_Identity(_ID_MetaDatabaseStatusId, _CL_MetaDatabaseStatusId, nameof(MetaDatabaseStatusId));
			return _MetaDatabaseStatusId; }  }

		[ColumnDescriptor] public ExtCore_DescString StatusDescription { get {
			// Status descriptions are limited to 255 characters.
			if (_StatusDescription == null) _StatusDescription = CreateDescString(_ID_StatusDescription, _CL_StatusDescription, nameof(StatusDescription), 255);
			return _StatusDescription; }  }

		protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

		public override void CreateDescriptors() { }

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)); }

		public override void Load(ExtCore_SqlConn sqlconn) {
			// Identity insert is switched on so the seed rows keep their fixed ids instead of
			// taking generated ones; the finally block turns it off again even if an insert
			// throws.
			SetIdentityInsert(sqlconn, true);
			try {
				Load_Detail(sqlconn, 1, "Not Yet Created");
				Load_Detail(sqlconn, 2, "Creating");
				// The ids are not contiguous (1, 2, 47100, 47101, 47102, 56442), so code that
				// matches a status should use these exact values and not assume a sequence.
				Load_Detail(sqlconn, 47100, "Active");
				Load_Detail(sqlconn, 47101, "Offline");
				Load_Detail(sqlconn, 47102, "Deleted");
				Load_Detail(sqlconn, 56442, "Provisioned");
			} finally { SetIdentityInsert(sqlconn, false); }
		}

		public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intId, String strStatus) {
			// Each row is reset before its values are set, so nothing carries over from the
			// previous insert into the next one.
			SqlInitialize();
			MetaDatabaseStatusId.Data = intId;
			StatusDescription.Text = strStatus;
			SqlInsert(sqlconn);
		}

		[AutoUpdate]
		public override void RegisterRelatedTables() { }

		[AutoUpdate]
		public override void RegisterTableReferences() { }

		public override void SetTableInfo() {
			TableName = ExtCore_TableNames.MetaDatabaseStatus;
			TableId = 47097;
			ViewName = "viewMetaDatabaseStatus";
			DisplayName = "Meta-Database Status";
			SymbolicName = "MetaDatabaseStatus";
			TriggersSupplied = true;
			SqlInitialize();
			// With this flag set, the table is meant only for the databases registered here, which
			// is just "License".
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
		}
	} //End of class TrlCore_SqlTable_MetaDatabaseStatus
} //End of namespace
