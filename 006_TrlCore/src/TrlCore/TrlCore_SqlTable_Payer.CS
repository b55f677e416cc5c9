using ExtCore;
using System;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    [SqlTableStoredColumnsAttribute]
    [SqlTableVirtualColumnsAttribute]
    public class TrlCore_SqlTable_Payer : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _CorporationTypeId;
        protected ExtCore_DescInteger _EntityType;
        protected ExtCore_DescInteger _IfCAandCommitteeWhoIsTreasurer_VtrId;
        protected ExtCore_DescInteger _PayerId;
        protected ExtCore_DescInteger _RelatedCommitteeId;
        protected ExtCore_DescInteger _StateRelationId;
        protected ExtCore_DescString _City;
        protected ExtCore_DescString _CompanyName;
        protected ExtCore_DescString _EthicsRecordNumber;
        protected ExtCore_DescString _FirstName;
        protected ExtCore_DescString _LastName;
        protected ExtCore_DescString _NationCode;
        protected ExtCore_DescString _Phone;
        protected ExtCore_DescString _Reuse_Plus4;
        protected ExtCore_DescString _State;
        protected ExtCore_DescString _Street;
        protected ExtCore_DescString _Street2;
        protected ExtCore_DescString _ZipCode;
        public const int _ID_City = 43481;
        public const int _ID_CompanyName = 11500;
        public const int _ID_CorporationTypeId = 52679;
        public const int _ID_EntityType = 45773;
        public const int _ID_EthicsRecordNumber = 45774;
        public const int _ID_FirstName = 11501;
        public const int _ID_IfCAandCommitteeWhoIsTreasurer_VtrId = 45775;
        public const int _ID_LastName = 11502;
        public const int _ID_NationCode = 50602;
        public const int _ID_PayerId = 11503;
        public const int _ID_Phone = 11504;
        public const int _ID_RelatedCommitteeId = 52754;
        public const int _ID_Reuse_Plus4 = 11505;
        public const int _ID_State = 43482;
        public const int _ID_StateRelationId = 52735;
        public const int _ID_Street = 11506;
        public const int _ID_Street2 = 11507;
        public const int _ID_ZipCode = 11508;
        public const string _CL_City = "CL043481";
        public const string _CL_CompanyName = "CL011500";
        public const string _CL_CorporationTypeId = "CL052679";
        public const string _CL_EntityType = "CL045773";
        public const string _CL_EthicsRecordNumber = "CL045774";
        public const string _CL_FirstName = "CL011501";
        public const string _CL_IfCAandCommitteeWhoIsTreasurer_VtrId = "CL045775";
        public const string _CL_LastName = "CL011502";
        public const string _CL_NationCode = "CL050602";
        public const string _CL_PayerId = "CL011503";
        public const string _CL_Phone = "CL011504";
        public const string _CL_RelatedCommitteeId = "CL052754";
        public const string _CL_Reuse_Plus4 = "CL011505";
        public const string _CL_State = "CL043482";
        public const string _CL_StateRelationId = "CL052735";
        public const string _CL_Street = "CL011506";
        public const string _CL_Street2 = "CL011507";
        public const string _CL_ZipCode = "CL011508";
        protected ExtCore_DescDecimal _Receipts;
        protected ExtCore_DescDecimal _ReceiptsBeforePeriod;
        protected ExtCore_DescDecimal _ReceiptsThisPeriod;
        protected ExtCore_DescDecimal _ReceiptsThruPeriodEnd;
        public const int _ID_Receipts = 45782;
        public const int _ID_ReceiptsBeforePeriod = 45779;
        public const int _ID_ReceiptsThisPeriod = 45780;
        public const int _ID_ReceiptsThruPeriodEnd = 45781;
        public const string _CL_Receipts = "CL045782";
        public const string _CL_ReceiptsBeforePeriod = "CL045779";
        public const string _CL_ReceiptsThisPeriod = "CL045780";
        public const string _CL_ReceiptsThruPeriodEnd = "CL045781";
        public TrlCore_SqlTable_ZipCode sqlzipcode;
        public new TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return (_StaticData);
            }
        }
        public TrlCore_SqlTable_Payer(TrlCore_Context context) : 
                base(context)
        {
        }
        public TrlCore_SqlTable_Payer(TrlCore_Context context, bool flgSelect) : 
                base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_Payer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
                base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_Payer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
                base(context, sqldatabase, flgSelect)
        {
        }
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            if ((_TableExtension == null))
            {
                context.global.TableExtensions.GetInstance_Payer(this);
            }
        }
        public override void DefineConstraints()
        {
            this.DefinePassiveConstraint_Foreign(IfCAandCommitteeWhoIsTreasurer_VtrId, "TB005498", "CL005500");
        }
        public void FindPayer(int intPayerId)
        {
            int i;
            for (i = 0; (i < dtable.Rows.Count); i++)
            {
                GetData(i);
                if ((PayerId.Data == intPayerId))
                {
                    return;
                }
            }
        }
        public string GetPayerName()
        {
            if ((CompanyName.Text != ""))
            {
                return CompanyName.Text;
            }
            return ((LastName.Text + (", " + FirstName.Text)));
        }
        [AutoUpdateAttribute()]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            var t = base.GetType();
            return (t.GetProperties(), t.GetFields((System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))));
        }
        [AutoUpdateAttribute()]
        [JoinOuterAttribute()]
        [JoinLinkageAttribute("ZipCode", "ZipCode")]
        [JoinTableReferenceAttribute("sqlzipcode")]
        public TrlCore_SqlTable_ZipCode JoinOuter_ZipCode()
        {
            if ((sqlzipcode != null))
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            this.JoinOuter(sqlzipcode, ZipCode.SqlColName, sqlzipcode.ZipCode.SqlColName);
            return sqlzipcode;
        }
        public override void JoinSearchTables()
        {
            JoinOuter_ZipCode();
        }
        public override void SetDefaultOrder()
        {
            SetOrder(CompanyName, PayerId);
        }
        public override void SetTableInfo()
        {
            TableName = "TB011499";
            TableId = 11499;
            ViewName = "viewPayer";
            DisplayName = "Payer";
            SymbolicName = "Payer";
            TriggersSupplied = true;
            SqlInitialize();
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger CorporationTypeId
        {
            get
            {
                if ((_CorporationTypeId == null))
                {
                    _CorporationTypeId = CreateDescInteger(_ID_CorporationTypeId, _CL_CorporationTypeId, "CorporationTypeId");
                    _CorporationTypeId.NullAllowed = true;
                }
                return _CorporationTypeId;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger EntityType
        {
            get
            {
                if ((_EntityType == null))
                {
                    _EntityType = CreateDescInteger(_ID_EntityType, _CL_EntityType, "EntityType");
                }
                return _EntityType;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger IfCAandCommitteeWhoIsTreasurer_VtrId
        {
            get
            {
                if ((_IfCAandCommitteeWhoIsTreasurer_VtrId == null))
                {
                    _IfCAandCommitteeWhoIsTreasurer_VtrId = CreateDescInteger(_ID_IfCAandCommitteeWhoIsTreasurer_VtrId, _CL_IfCAandCommitteeWhoIsTreasurer_VtrId, "IfCAandCommitteeWhoIsTreasurer_VtrId");
                    _IfCAandCommitteeWhoIsTreasurer_VtrId.SkipWhenCreatingSqlBuilder = true;
                }
                return _IfCAandCommitteeWhoIsTreasurer_VtrId;
            }
        }
        [IdentityKeyAttribute()]
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger PayerId
        {
            get
            {
                if ((_PayerId == null))
                {
                    _PayerId = CreateDescInteger_Identity(_ID_PayerId, _CL_PayerId, "PayerId");
                }
                return _PayerId;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger RelatedCommitteeId
        {
            get
            {
                if ((_RelatedCommitteeId == null))
                {
                    _RelatedCommitteeId = CreateDescInteger(_ID_RelatedCommitteeId, _CL_RelatedCommitteeId, "RelatedCommitteeId");
                    _RelatedCommitteeId.NullAllowed = true;
                }
                return _RelatedCommitteeId;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger StateRelationId
        {
            get
            {
                if ((_StateRelationId == null))
                {
                    _StateRelationId = CreateDescInteger(_ID_StateRelationId, _CL_StateRelationId, "StateRelationId");
                    _StateRelationId.NullAllowed = true;
                }
                return _StateRelationId;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString City
        {
            get
            {
                if ((_City == null))
                {
                    _City = CreateDescString(_ID_City, _CL_City, "City", 30);
                }
                return _City;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString CompanyName
        {
            get
            {
                if ((_CompanyName == null))
                {
                    _CompanyName = CreateDescString(_ID_CompanyName, _CL_CompanyName, "CompanyName", 200);
                }
                return _CompanyName;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString EthicsRecordNumber
        {
            get
            {
                if ((_EthicsRecordNumber == null))
                {
                    _EthicsRecordNumber = CreateDescString(_ID_EthicsRecordNumber, _CL_EthicsRecordNumber, "EthicsRecordNumber", 12);
                }
                return _EthicsRecordNumber;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString FirstName
        {
            get
            {
                if ((_FirstName == null))
                {
                    _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 30);
                }
                return _FirstName;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString LastName
        {
            get
            {
                if ((_LastName == null))
                {
                    _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 30);
                }
                return _LastName;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString NationCode
        {
            get
            {
                if ((_NationCode == null))
                {
                    _NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, "NationCode", 255, true);
                }
                return _NationCode;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Phone
        {
            get
            {
                if ((_Phone == null))
                {
                    _Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 15, 43644);
                }
                return _Phone;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Reuse_Plus4
        {
            get
            {
                if ((_Reuse_Plus4 == null))
                {
                    _Reuse_Plus4 = CreateDescString(_ID_Reuse_Plus4, _CL_Reuse_Plus4, "Reuse_Plus4", 4);
                    _Reuse_Plus4.SkipWhenCreatingSqlBuilder = true;
                }
                return _Reuse_Plus4;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString State
        {
            get
            {
                if ((_State == null))
                {
                    _State = CreateDescString(_ID_State, _CL_State, "State", 2);
                }
                return _State;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Street
        {
            get
            {
                if ((_Street == null))
                {
                    _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 34);
                }
                return _Street;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Street2
        {
            get
            {
                if ((_Street2 == null))
                {
                    _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34);
                }
                return _Street2;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString ZipCode
        {
            get
            {
                if ((_ZipCode == null))
                {
                    _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 10);
                }
                return _ZipCode;
            }
        }
        [VirtualColumnDescriptorAttribute()]
        public ExtCore_DescDecimal Receipts
        {
            get
            {
                if ((_Receipts == null))
                {
                    _Receipts = CreateDescDecimal(_ID_Receipts, _CL_Receipts, "Receipts", 2, GetDerivation_Receipts);
                }
                return _Receipts;
            }
        }
        [VirtualColumnDescriptorAttribute()]
        public ExtCore_DescDecimal ReceiptsBeforePeriod
        {
            get
            {
                if ((_ReceiptsBeforePeriod == null))
                {
                    _ReceiptsBeforePeriod = CreateDescDecimal(_ID_ReceiptsBeforePeriod, _CL_ReceiptsBeforePeriod, "ReceiptsBeforePeriod", 2, GetDerivation_ReceiptsBeforePeriod);
                }
                return _ReceiptsBeforePeriod;
            }
        }
        [VirtualColumnDescriptorAttribute()]
        public ExtCore_DescDecimal ReceiptsThisPeriod
        {
            get
            {
                if ((_ReceiptsThisPeriod == null))
                {
                    _ReceiptsThisPeriod = CreateDescDecimal(_ID_ReceiptsThisPeriod, _CL_ReceiptsThisPeriod, "ReceiptsThisPeriod", 2, GetDerivation_ReceiptsThisPeriod);
                }
                return _ReceiptsThisPeriod;
            }
        }
        [VirtualColumnDescriptorAttribute()]
        public ExtCore_DescDecimal ReceiptsThruPeriodEnd
        {
            get
            {
                if ((_ReceiptsThruPeriodEnd == null))
                {
                    _ReceiptsThruPeriodEnd = CreateDescDecimal(_ID_ReceiptsThruPeriodEnd, _CL_ReceiptsThruPeriodEnd, "ReceiptsThruPeriodEnd", 2, GetDerivation_ReceiptsThruPeriodEnd);
                }
                return _ReceiptsThruPeriodEnd;
            }
        }
        public string GetDerivation_Receipts()
        {
            return (GetSql_Sum("TB011509", "CL011510", "CL011520"));
        }
        public string GetDerivation_ReceiptsBeforePeriod()
        {
            var location = TrlCore_SqlTable.StringFromRelation(context, "CL011520", "=", PayerId.SqlColName, false);
            location = TrlCore_SqlTable.StringFromAnd(context, location, TrlCore_SqlTable.StringFromDateTo(context, "CL011512", datetimePeriodStart.AddDays((double)(-1))));
            return ("(SELECT SUM (CL011510) FROM TB011509 WHERE " + (location + ")"));
        }
        public string GetDerivation_ReceiptsThisPeriod()
        {
            var location = TrlCore_SqlTable.StringFromRelation(context, "CL011520", "=", PayerId.SqlColName, false);
            location = TrlCore_SqlTable.StringFromAnd(context, location, TrlCore_SqlTable.StringFromDateRange(context, this, "CL011512", datetimePeriodStart, datetimePeriodEnd));
            return ("(SELECT SUM (CL011510) FROM TB011509 WHERE " + (location + ")"));
        }
        public string GetDerivation_ReceiptsThruPeriodEnd()
        {
            var location = TrlCore_SqlTable.StringFromRelation(context, "CL011520", "=", PayerId.SqlColName, false);
            location = TrlCore_SqlTable.StringFromAnd(context, location, TrlCore_SqlTable.StringFromDateTo(context, "CL011512", datetimePeriodEnd));
            return ("(SELECT SUM (CL011510) FROM TB011509 WHERE " + (location + ")"));
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    }
}
