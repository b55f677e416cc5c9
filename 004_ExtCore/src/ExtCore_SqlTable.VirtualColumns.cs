using System;
using ExtCore;

namespace ExtCore
{
	public abstract partial class ExtCore_SqlTable : IComparable
	{
		//
		// This method defines the default virtual columns supported by ExtCore.
		//
		
		[VirtualColumnDescriptor]
		public ExtCore_DescBool	Include
		{
			// Include is a universal default virtual column.
			get
			{
				// Created lazily on first access and cached, so every later access returns the
				// same descriptor object.
				if (_Include == null)
				{
					// The column name and id are derived from TableId, so a zero TableId would
					// produce colliding names across tables.
					if (TableId == 0)
					{
						throw new ExtCore_Exception("TableId must be set before creating Include column.");
					}

					// The table id is zero-padded to six digits; for example, TableId 42 gives
					// CL000042.
					string strColName = "CL" + TableId.ToString("000000");

					_Include = CreateDescBool(TableId, strColName, "Include", true);

					// The derivation is the constant (1), so every row counts as included unless
					// something else sets the value.
					_Include.Derivation = "(1)";
				}

				return _Include;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool01
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool01 == null)
				{
					// The id and column name come from per-table fields rather than from TableId,
					// so no TableId check is needed here.
					_UserVirtualBool01 = CreateDescBool(_ID_UserVirtualBool01, _CL_UserVirtualBool01, "UserVirtualBool01");

					// set the client virtual column derivation
					_UserVirtualBool01.Derivation = "(0)";

					// Allowing derivation updates lets the default (0) be replaced by the user;
					// the same pattern applies to the other user virtual columns.
					_UserVirtualBool01.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool01;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool02
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool02 == null)
				{
					_UserVirtualBool02 = CreateDescBool(_ID_UserVirtualBool02, _CL_UserVirtualBool02, "UserVirtualBool02");

					// set the client derivation
					_UserVirtualBool02.Derivation = "(0)";

					_UserVirtualBool02.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool02;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool03
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool03 == null)
				{
					_UserVirtualBool03 = CreateDescBool(_ID_UserVirtualBool03, _CL_UserVirtualBool03, "UserVirtualBool03");

					// set the client derivation
					_UserVirtualBool03.Derivation = "(0)";

					_UserVirtualBool03.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool03;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool04
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool04 == null)
				{
					_UserVirtualBool04 = CreateDescBool(_ID_UserVirtualBool04, _CL_UserVirtualBool04, "UserVirtualBool04");

					// set the client derivation
					_UserVirtualBool04.Derivation = "(0)";

					_UserVirtualBool04.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool04;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool05
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool05 == null)
				{
					_UserVirtualBool05 = CreateDescBool(_ID_UserVirtualBool05, _CL_UserVirtualBool05, "UserVirtualBool05");

					// set the client derivation
					_UserVirtualBool05.Derivation = "(0)";

					_UserVirtualBool05.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool05;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool06
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool06 == null)
				{
					_UserVirtualBool06 = CreateDescBool(_ID_UserVirtualBool06, _CL_UserVirtualBool06, "UserVirtualBool06");

					// set the client derivation
					_UserVirtualBool06.Derivation = "(0)";

					_UserVirtualBool06.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool06;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool07
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool07 == null)
				{
					_UserVirtualBool07 = CreateDescBool(_ID_UserVirtualBool07, _CL_UserVirtualBool07, "UserVirtualBool07");

					// set the client derivation
					_UserVirtualBool07.Derivation = "(0)";

					_UserVirtualBool07.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool07;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool08
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool08 == null)
				{
					_UserVirtualBool08 = CreateDescBool(_ID_UserVirtualBool08, _CL_UserVirtualBool08, "UserVirtualBool08");

					// set the client derivation
					_UserVirtualBool08.Derivation = "(0)";

					_UserVirtualBool08.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool08;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool09
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool09 == null)
				{
					_UserVirtualBool09 = CreateDescBool(_ID_UserVirtualBool09, _CL_UserVirtualBool09, "UserVirtualBool09");

					// set the client derivation
					_UserVirtualBool09.Derivation = "(0)";

					_UserVirtualBool09.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool09;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool10
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool10 == null)
				{
					_UserVirtualBool10 = CreateDescBool(_ID_UserVirtualBool10, _CL_UserVirtualBool10, "UserVirtualBool10");

					// set the client derivation
					_UserVirtualBool10.Derivation = "(0)";

					_UserVirtualBool10.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool10;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool11
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool11 == null)
				{
					_UserVirtualBool11 = CreateDescBool(_ID_UserVirtualBool11, _CL_UserVirtualBool11, "UserVirtualBool11");

					// set the client derivation
					_UserVirtualBool11.Derivation = "(0)";

					_UserVirtualBool11.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool11;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool12
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool12 == null)
				{
					_UserVirtualBool12 = CreateDescBool(_ID_UserVirtualBool12, _CL_UserVirtualBool12, "UserVirtualBool12");

					// set the client derivation
					_UserVirtualBool12.Derivation = "(0)";

					_UserVirtualBool12.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool12;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool13
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool13 == null)
				{
					_UserVirtualBool13 = CreateDescBool(_ID_UserVirtualBool13, _CL_UserVirtualBool13, "UserVirtualBool13");

					// set the client derivation
					_UserVirtualBool13.Derivation = "(0)";

					_UserVirtualBool13.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool13;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool14
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool14 == null)
				{
					_UserVirtualBool14 = CreateDescBool(_ID_UserVirtualBool14, _CL_UserVirtualBool14, "UserVirtualBool14");

					// set the client derivation
					_UserVirtualBool14.Derivation = "(0)";

					_UserVirtualBool14.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool14;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescBool	UserVirtualBool15
		{
			// A user virtual column of type bool
			get
			{
				if (_UserVirtualBool15 == null)
				{
					_UserVirtualBool15 = CreateDescBool(_ID_UserVirtualBool15, _CL_UserVirtualBool15, "UserVirtualBool15");

					// set the client derivation
					_UserVirtualBool15.Derivation = "(0)";

					_UserVirtualBool15.AllowDerivationUpdate = true;
				}

				return _UserVirtualBool15;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime	AuditFirstDate
		{
			// A system audit trail of time-of-creation information
			get
			{
				if (_AuditFirstDate == null)
				{
					if (TableId == 0)
					{
						throw new ExtCore_Exception("TableId must be set before creating AuditFirstDate column.");
					}

					// An offset of 700000 keeps these ids apart from the other audit columns; for
					// example, TableId 42 gives id 700042 and column CL700042. A TableId of
					// 1000000 or more would produce names longer than six digits.
					int intId = TableId + 700000;	// VIRTUAL_COLUMN_ID_FIRST_DATE
					string strColName = "CL" + intId.ToString("000000");

					// The derivation is supplied by a method rather than a fixed string, so it is
					// computed when it is needed.
					_AuditFirstDate = CreateDescDateTime(intId, strColName, "AuditFirstDate", GetDerivation_AuditFirstDate);
					// Access to the audit columns requires security clearance, unlike the user
					// virtual columns.
					_AuditFirstDate.SecurityRequired_Security = true;
				}

				return _AuditFirstDate;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime	AuditLastDate
		{
			// A system audit trail of time-of-last-modification information
			get
			{
				if (_AuditLastDate == null)
				{
					if (TableId == 0)
					{
						throw new ExtCore_Exception("TableId must be set before creating AuditLastDate column.");
					}

					// Offset 800000; for example, TableId 42 gives CL800042. The offsets for first
					// date, last date and count are 100000 apart, so tables with ids of 100000 or
					// more would overlap.
					int intId = TableId + 800000;	// VIRTUAL_COLUMN_ID_LAST_DATE
					string strColName = "CL" + intId.ToString("000000");

					_AuditLastDate = CreateDescDateTime(intId, strColName, "AuditLastDate", 
										GetDerivation_AuditLastDate);

					_AuditLastDate.SecurityRequired_Security = true;
				}

				return _AuditLastDate;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime	UserVirtualDateTime1
		{
			// A user virtual column of type DateTime
			get
			{
				if (_UserVirtualDateTime1 == null)
				{
					_UserVirtualDateTime1 = CreateDescDateTime(_ID_UserVirtualDateTime1, _CL_UserVirtualDateTime1,
																"UserVirtualDateTime1");

					// set the client virtual column derivation
					_UserVirtualDateTime1.Derivation = "(GETDATE ())";

					_UserVirtualDateTime1.AllowDerivationUpdate = true;
				}

				return _UserVirtualDateTime1;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime	UserVirtualDateTime2
		{
			// A user virtual column of type DateTime
			get
			{
				if (_UserVirtualDateTime2 == null)
				{
					_UserVirtualDateTime2 = CreateDescDateTime(_ID_UserVirtualDateTime2, _CL_UserVirtualDateTime2,
																"UserVirtualDateTime2");

					// set the client derivation
					_UserVirtualDateTime2.Derivation = "(GETDATE ())";

					_UserVirtualDateTime2.AllowDerivationUpdate = true;
				}

				return _UserVirtualDateTime2;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime	UserVirtualDateTime3
		{
			// A user virtual column of type DateTime
			get
			{
				if (_UserVirtualDateTime3 == null)
				{
					_UserVirtualDateTime3 = CreateDescDateTime(_ID_UserVirtualDateTime3, _CL_UserVirtualDateTime3,
																"UserVirtualDateTime3");

					// set the client derivation
					_UserVirtualDateTime3.Derivation = "(GETDATE ())";

					_UserVirtualDateTime3.AllowDerivationUpdate = true;
				}

				return _UserVirtualDateTime3;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDateTime	UserVirtualDateTime4
		{
			// A user virtual column of type DateTime
			get
			{
				if (_UserVirtualDateTime4 == null)
				{
					_UserVirtualDateTime4 = CreateDescDateTime(_ID_UserVirtualDateTime4, _CL_UserVirtualDateTime4,
																"UserVirtualDateTime4");

					// set the client derivation
					_UserVirtualDateTime4.Derivation = "(GETDATE ())";

					_UserVirtualDateTime4.AllowDerivationUpdate = true;
				}

				return _UserVirtualDateTime4;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	UserVirtualDecimal1
		{
			// A user virtual column of type Decimal
			get
			{
				if (_UserVirtualDecimal1 == null)
				{
					// The descriptor is created with 2 as its final argument. The display name
					// "UserVirtualDecimal" has no index, unlike the other three decimal columns.
					_UserVirtualDecimal1 = CreateDescDecimal(_ID_UserVirtualDecimal1, _CL_UserVirtualDecimal1,
																"UserVirtualDecimal", 2);

					// set the client derivation
					_UserVirtualDecimal1.Derivation = "(0.0)";

					_UserVirtualDecimal1.AllowDerivationUpdate = true;
				}

				return _UserVirtualDecimal1;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	UserVirtualDecimal2
		{
			// A user virtual column of type Decimal
			get
			{
				if (_UserVirtualDecimal2 == null)
				{
					_UserVirtualDecimal2 = CreateDescDecimal(_ID_UserVirtualDecimal2, _CL_UserVirtualDecimal2,
																"UserVirtualDecimal2", 2);

					// set the client derivation
					_UserVirtualDecimal2.Derivation = "(0.0)";

					_UserVirtualDecimal2.AllowDerivationUpdate = true;
				}

				return _UserVirtualDecimal2;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	UserVirtualDecimal3
		{
			// A user virtual column of type Decimal
			get
			{
				if (_UserVirtualDecimal3 == null)
				{
					_UserVirtualDecimal3 = CreateDescDecimal(_ID_UserVirtualDecimal3, _CL_UserVirtualDecimal3,
																"UserVirtualDecimal3", 2);

					// set the client derivation
					_UserVirtualDecimal3.Derivation = "(0.0)";

					_UserVirtualDecimal3.AllowDerivationUpdate = true;
				}

				return _UserVirtualDecimal3;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	UserVirtualDecimal4
		{
			// A user virtual column of type Decimal
			get
			{
				if (_UserVirtualDecimal4 == null)
				{
					_UserVirtualDecimal4 = CreateDescDecimal(_ID_UserVirtualDecimal4, _CL_UserVirtualDecimal4,
																"UserVirtualDecimal4", 2);

					// set the client derivation
					_UserVirtualDecimal4.Derivation = "(0.0)";

					_UserVirtualDecimal4.AllowDerivationUpdate = true;
				}

				return _UserVirtualDecimal4;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	AuditCount
		{
			// An audit count of child object addition and deletion
			get
			{
				if (_AuditCount == null)
				{
					if (TableId == 0)
					{
						// The message names UpdateCount, but the property being created is
						// AuditCount.
						throw new ExtCore_Exception("TableId must be set before creating UpdateCount column.");
					}

					// Offset 900000; for example, TableId 42 gives CL900042.
					int intId = TableId + 900000;	// VIRTUAL_COLUMN_ID_AUDIT_COUNT
					string strColName = "CL" + intId.ToString("000000");

					_AuditCount = CreateDescInteger(intId, strColName, "AuditCount", GetDerivation_AuditCount);

					_AuditCount.SecurityRequired_Security = true;
				}

				return _AuditCount;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger1
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger1 == null)
				{
					// The display name "UserVirtualInteger" has no index, unlike the other integer
					// columns.
					_UserVirtualInteger1 = CreateDescInteger(_ID_UserVirtualInteger1, _CL_UserVirtualInteger1,
																"UserVirtualInteger");

					// set the client derivation
					_UserVirtualInteger1.Derivation = "(0)";

					_UserVirtualInteger1.AllowDerivationUpdate = true;
					// Marked as summable, so the column can be totalled; none of the other user
					// virtual types set this flag.
					_UserVirtualInteger1.IsSummable = true;
				}

				return _UserVirtualInteger1;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger2
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger2 == null)
				{
					_UserVirtualInteger2 = CreateDescInteger(_ID_UserVirtualInteger2, _CL_UserVirtualInteger2,
																"UserVirtualInteger2");

					// set the client derivation
					_UserVirtualInteger2.Derivation = "(0)";

					_UserVirtualInteger2.AllowDerivationUpdate = true;
					_UserVirtualInteger2.IsSummable = true;
				}

				return _UserVirtualInteger2;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger3
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger3 == null)
				{
					_UserVirtualInteger3 = CreateDescInteger(_ID_UserVirtualInteger3, _CL_UserVirtualInteger3,
																"UserVirtualInteger3");

					// set the client derivation
					_UserVirtualInteger3.Derivation = "(0)";

					_UserVirtualInteger3.AllowDerivationUpdate = true;
					_UserVirtualInteger3.IsSummable = true;
				}

				return _UserVirtualInteger3;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger4
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger4 == null)
				{
					_UserVirtualInteger4 = CreateDescInteger(_ID_UserVirtualInteger4, _CL_UserVirtualInteger4,
																"UserVirtualInteger4");

					// set the client derivation
					_UserVirtualInteger4.Derivation = "(0)";

					_UserVirtualInteger4.AllowDerivationUpdate = true;
					_UserVirtualInteger4.IsSummable = true;
				}

				return _UserVirtualInteger4;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger5
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger5 == null)
				{
					_UserVirtualInteger5 = CreateDescInteger(_ID_UserVirtualInteger5, _CL_UserVirtualInteger5,
																"UserVirtualInteger5");

					// set the client derivation
					_UserVirtualInteger5.Derivation = "(0)";

					_UserVirtualInteger5.AllowDerivationUpdate = true;
					_UserVirtualInteger5.IsSummable = true;
				}

				return _UserVirtualInteger5;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger6
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger6 == null)
				{
					_UserVirtualInteger6 = CreateDescInteger(_ID_UserVirtualInteger6, _CL_UserVirtualInteger6,
																"UserVirtualInteger6");

					// set the client derivation
					_UserVirtualInteger6.Derivation = "(0)";

					_UserVirtualInteger6.AllowDerivationUpdate = true;
					_UserVirtualInteger6.IsSummable = true;
				}

				return _UserVirtualInteger6;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger7
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger7 == null)
				{
					_UserVirtualInteger7 = CreateDescInteger(_ID_UserVirtualInteger7, _CL_UserVirtualInteger7,
																"UserVirtualInteger7");

					// set the client derivation
					_UserVirtualInteger7.Derivation = "(0)";

					_UserVirtualInteger7.AllowDerivationUpdate = true;
					_UserVirtualInteger7.IsSummable = true;
				}

				return _UserVirtualInteger7;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger8
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger8 == null)
				{
					_UserVirtualInteger8 = CreateDescInteger(_ID_UserVirtualInteger8, _CL_UserVirtualInteger8,
																"UserVirtualInteger8");

					// set the client derivation
					_UserVirtualInteger8.Derivation = "(0)";

					_UserVirtualInteger8.AllowDerivationUpdate = true;
					_UserVirtualInteger8.IsSummable = true;
				}

				return _UserVirtualInteger8;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger9
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger9 == null)
				{
					_UserVirtualInteger9 = CreateDescInteger(_ID_UserVirtualInteger9, _CL_UserVirtualInteger9,
																"UserVirtualInteger9");

					// set the client derivation
					_UserVirtualInteger9.Derivation = "(0)";

					_UserVirtualInteger9.AllowDerivationUpdate = true;
					_UserVirtualInteger9.IsSummable = true;
				}

				return _UserVirtualInteger9;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger10
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger10 == null)
				{
					_UserVirtualInteger10 = CreateDescInteger(_ID_UserVirtualInteger10, _CL_UserVirtualInteger10,
																"UserVirtualInteger10");

					// set the client derivation
					_UserVirtualInteger10.Derivation = "(0)";

					_UserVirtualInteger10.AllowDerivationUpdate = true;
					_UserVirtualInteger10.IsSummable = true;
				}

				return _UserVirtualInteger10;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger11
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger11 == null)
				{
					_UserVirtualInteger11 = CreateDescInteger(_ID_UserVirtualInteger11, _CL_UserVirtualInteger11,
																"UserVirtualInteger11");

					// set the client derivation
					_UserVirtualInteger11.Derivation = "(0)";

					_UserVirtualInteger11.AllowDerivationUpdate = true;
					_UserVirtualInteger11.IsSummable = true;
				}

				return _UserVirtualInteger11;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	UserVirtualInteger12
		{
			// A user virtual column of type Integer
			get
			{
				if (_UserVirtualInteger12 == null)
				{
					_UserVirtualInteger12 = CreateDescInteger(_ID_UserVirtualInteger12, _CL_UserVirtualInteger12,
																"UserVirtualInteger12");

					// set the client derivation
					_UserVirtualInteger12.Derivation = "(0)";

					_UserVirtualInteger12.AllowDerivationUpdate = true;
					_UserVirtualInteger12.IsSummable = true;
				}

				return _UserVirtualInteger12;
			}
		}

		[VirtualColumnDescriptor]
		public virtual ExtCore_DescString LineCommand
		{
			get
			{
				if (_LineCommand == null)
				{
					// The string column is limited to 255, and its default derivation is the
					// literal 'Open'. It is the only virtual column here that is virtual, so a
					// derived table can replace it.
					_LineCommand = CreateDescString(_ID_LineCommand, _CL_LineCommand, "LineCommand", 255);

					// set the client derivation
					_LineCommand.Derivation = "'Open'";
				}

				return _LineCommand;
			}
		}
	}
}
