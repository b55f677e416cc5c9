/*
 * Describes one SQL table with two integer columns, each wrapped in a descriptor that is created
 * on first read from its numeric id, column label and name, then cached. SetTableInfo supplies the
 * table name, id, view, display names and application modes, and calls SqlInitialize last.
 * Per-table static data is held in one object shared by every instance.
 */
using System;
using System.Data.SqlClient;
using System.Dynamic;
using System.Reflection;
using System.Security.Claims;
using ExtCore;

namespace TrlCore
{
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_FEC_Form3P31:TrlCore_SqlTable
	{
		public TrlCore_Context context
		{
			get { return base.context; }
		}

		/// <summary>
		/// Each label is "CL" plus the six-digit id, so 20617 gives "CL020617".
		/// </summary>
		public const string _CL_F3PS_Identity = "CL020617";
		public const string _CL_F3PS_RptId = "CL020618";
		public const int _ID_F3PS_Identity = 20617;
		public const int _ID_F3PS_RptId = 20618;

		protected ExtCore.ExtCore_DescInteger _F3P31_Identity;
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore.ExtCore_DescInteger F3P31_Identity
		{
			get
			{
				if (_F3P31_Identity == null)
				{
					// The identity column is built by the identity-specific factory, unlike the
					// report id column.
					_F3P31_Identity = CreateDescInteger_Identity(_ID_F3PS_Identity, _CL_F3PS_Identity, "F3P31_Identity");
				}
				return _F3P31_Identity;
			}
		}
		protected ExtCore.ExtCore_DescInteger _F3P31_RptId;
		[ColumnDescriptor]
		public ExtCore.ExtCore_DescInteger F3P31_RptId
		{
			get
			{
				if (_F3P31_RptId == null)
				{
					// The same descriptor is also stored in descintegerOwnerKey, but only when
					// this getter is first read.
					descintegerOwnerKey = _F3P31_RptId = CreateDescInteger(_ID_F3PS_RptId, _CL_F3PS_RptId, "F3P31_RptId");
				}
				return _F3P31_RptId;
			}
		}

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData => _StaticData;
		public TrlCore_SqlTable_FEC_Form3P31(TrlCore_Context context) : base(context)
		{
		}


		public TrlCore_SqlTable_FEC_Form3P31(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_FEC_Form3P31(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_FEC_Form3P31(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}


		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Non-public instance fields such as the backing fields are included alongside public
			// properties.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			TableName = "TB020709";
			TableId = 20709;
			ViewName = "viewFEC_Form3P31";
			DisplayName = "FEC Form 3P31";
			SymbolicName = "FECForm3P31";

			TriggersSupplied = false;
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);

			// Runs after every table property above is assigned.
			SqlInitialize();
		}
	}
}
