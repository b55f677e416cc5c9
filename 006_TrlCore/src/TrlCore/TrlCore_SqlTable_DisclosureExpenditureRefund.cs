/*
 * Describes one SQL table of disclosure expenditure refunds for the ExtCore table framework: fixed
 * numeric column IDs and column codes, a descriptor property per column, two inner joins, one
 * foreign-key constraint and the table's names. Each column descriptor is built the first time its
 * property is read and then reused by that instance, so no descriptor work happens until a column
 * is touched. The join methods create the related table objects, store them in public fields and
 * register the link, and each may run only once per instance. SetTableInfo assigns the table's
 * names, ID and application modes before calling SqlInitialize. CreateExportTable produces a fresh
 * instance with both joins already applied.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// The AutoUpdate and SqlTable attributes mark the class for the framework; the same AutoUpdate
    /// marker also sits on the reflection method and both join methods below.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_DisclosureExpenditureRefund : TrlCore_SqlTable
    {
        /// <summary>
        /// Backing fields for the column properties; each stays null until its property is first
        /// read, which then creates and stores the descriptor.
        /// </summary>
        protected ExtCore_DescBool          _IsOrganization;
        protected ExtCore_DescBool          _Itemized;
        protected ExtCore_DescBool          _Submitted;

        /// <summary>
        /// Date columns, created through CreateDescDateTime.
        /// </summary>
        protected ExtCore_DescDateTime      _Date;
        protected ExtCore_DescDateTime      _DepositDate;

        /// <summary>
        /// Decimal columns; only the two aggregates are created with an extra argument of 2.
        /// </summary>
        protected ExtCore_DescDecimal       _Amount;
        protected ExtCore_DescDecimal       _CycleAggregate;
        protected ExtCore_DescDecimal       _PeriodAggregate;

        /// <summary>
        /// Integer columns; three of them (InvoiceId, PayeeRelatedCommitteeId,
        /// PayeeStateRelationId) are marked as allowing null when created.
        /// </summary>
        protected ExtCore_DescInteger       _DepositAccountId;
        protected ExtCore_DescInteger       _DisclosureExpenditureRefundId;
        protected ExtCore_DescInteger       _DisclosureReportId;
        protected ExtCore_DescInteger       _ExpenditureRefundId;
        protected ExtCore_DescInteger       _InvoiceId;
        protected ExtCore_DescInteger       _PayeeCorporationTypeId;
        protected ExtCore_DescInteger       _PayeeId;
        protected ExtCore_DescInteger       _PayeeRelatedCommitteeId;
        protected ExtCore_DescInteger       _PayeeStateRelationId;

        /// <summary>
        /// String columns, each created with a length argument (for example 75 for Description, 2
        /// for NationCode, 20 for Phone) and some with an extra true argument.
        /// </summary>
        protected ExtCore_DescString        _CheckNumber;
        protected ExtCore_DescString        _City;
        protected ExtCore_DescString        _CompanyName;
        protected ExtCore_DescString        _DepositBankName;
        protected ExtCore_DescString        _Description;
        protected ExtCore_DescString        _DisbursementType;
        protected ExtCore_DescString        _Email;
        protected ExtCore_DescString        _FirstName;
        protected ExtCore_DescString        _LastName;
        protected ExtCore_DescString        _NationCode;
        protected ExtCore_DescString        _PayeeCreditorTypeCode;
        protected ExtCore_DescString        _PayeeEntityTypeCode;
        protected ExtCore_DescString        _PayeeType;
        protected ExtCore_DescString        _PaymentType;
        protected ExtCore_DescString        _Phone;
        protected ExtCore_DescString        _State;
        protected ExtCore_DescString        _Street;
        protected ExtCore_DescString        _Street2;
        protected ExtCore_DescString        _ZipCode;

        /// <summary>
        /// A single static instance, so every instance of this class hands out the same object
        /// through StaticData.
        /// </summary>
        private static readonly             ExtCore_SqlTableStaticData  _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Public numeric column IDs, passed to the descriptor factories and, for the joins and
        /// constraint, usable without an instance.
        /// </summary>
        public const                int     _ID_Amount                              = 47487;
        public const                int     _ID_CheckNumber                         = 47488;
        public const                int     _ID_City                                = 47574;
        public const                int     _ID_CompanyName                         = 47575;
        public const                int     _ID_CycleAggregate                      = 47496;
        public const                int     _ID_Date                                = 47489;
        public const                int     _ID_DepositAccountId                    = 47490;
        public const                int     _ID_DepositBankName                     = 52507;
        public const                int     _ID_DepositDate                         = 47491;
        public const                int     _ID_Description                         = 47495;
        public const                int     _ID_DisbursementType                    = 47497;
        public const                int     _ID_DisclosureExpenditureRefundId       = 47511;
        public const                int     _ID_DisclosureReportId                  = 47546;
        public const                int     _ID_Email                               = 52504;
        public const                int     _ID_ExpenditureRefundId                 = 47514;
        public const                int     _ID_FirstName                           = 47576;
        public const                int     _ID_InvoiceId                           = 47507;
        public const                int     _ID_IsOrganization                      = 47499;
        public const                int     _ID_Itemized                            = 47498;
        public const                int     _ID_LastName                            = 47577;
        public const                int     _ID_NationCode                          = 52496;
        public const                int     _ID_PayeeCorporationTypeId              = 52690;
        public const                int     _ID_PayeeCreditorTypeCode               = 52699;
        public const                int     _ID_PayeeEntityTypeCode                 = 52505;
        public const                int     _ID_PayeeId                             = 47510;
        public const                int     _ID_PayeeRelatedCommitteeId             = 52751;
        public const                int     _ID_PayeeStateRelationId                = 52740;
        public const                int     _ID_PayeeType                           = 47500;
        public const                int     _ID_PaymentType                         = 47501;
        public const                int     _ID_PeriodAggregate                     = 47502;
        public const                int     _ID_Phone                               = 52503;
        public const                int     _ID_State                               = 47578;
        public const                int     _ID_Street                              = 47579;
        public const                int     _ID_Street2                             = 47580;
        public const                int     _ID_Submitted                           = 47503;
        public const                int     _ID_ZipCode                             = 47581;

        /// <summary>
        /// Each column code is "CL" followed by the matching ID padded to six digits, for example
        /// 47487 gives "CL047487"; a code and its ID must be changed together.
        /// </summary>
        public const                string  _CL_Amount                              = "CL047487";
        public const                string  _CL_CheckNumber                         = "CL047488";
        public const                string  _CL_City                                = "CL047574";
        public const                string  _CL_CompanyName                         = "CL047575";
        public const                string  _CL_CycleAggregate                      = "CL047496";
        public const                string  _CL_Date                                = "CL047489";
        public const                string  _CL_DepositAccountId                    = "CL047490";
        public const                string  _CL_DepositBankName                     = "CL052507";
        public const                string  _CL_DepositDate                         = "CL047491";
        public const                string  _CL_Description                         = "CL047495";
        public const                string  _CL_DisbursementType                    = "CL047497";
        public const                string  _CL_DisclosureExpenditureRefundId       = "CL047511";
        public const                string  _CL_DisclosureReportId                  = "CL047546";
        public const                string  _CL_Email                               = "CL052504";
        public const                string  _CL_ExpenditureRefundId                 = "CL047514";
        public const                string  _CL_FirstName                           = "CL047576";
        public const                string  _CL_InvoiceId                           = "CL047507";
        public const                string  _CL_IsOrganization                      = "CL047499";
        public const                string  _CL_Itemized                            = "CL047498";
        public const                string  _CL_LastName                            = "CL047577";
        public const                string  _CL_NationCode                          = "CL052496";
        public const                string  _CL_PayeeCorporationTypeId              = "CL052690";
        public const                string  _CL_PayeeCreditorTypeCode               = "CL052699";
        public const                string  _CL_PayeeEntityTypeCode                 = "CL052505";
        public const                string  _CL_PayeeId                             = "CL047510";
        public const                string  _CL_PayeeRelatedCommitteeId             = "CL052751";
        public const                string  _CL_PayeeStateRelationId                = "CL052740";
        public const                string  _CL_PayeeType                           = "CL047500";
        public const                string  _CL_PaymentType                         = "CL047501";
        public const                string  _CL_PeriodAggregate                     = "CL047502";
        public const                string  _CL_Phone                               = "CL052503";
        public const                string  _CL_State                               = "CL047578";
        public const                string  _CL_Street                              = "CL047579";
        public const                string  _CL_Street2                             = "CL047580";
        public const                string  _CL_Submitted                           = "CL047503";
        public const                string  _CL_ZipCode                             = "CL047581";

        /// <summary>
        /// Related table objects; each is null until its join method runs, and that null check is
        /// what stops a second join of the same table.
        /// </summary>
        public                      TrlCore_SqlTable_ExpenditureRefund  sqlexpenditurerefund;
        public                      TrlCore_SqlTable_Payee              sqlpayee;
        /// <summary>
        /// Re-exposes the base context under the same name with the TrlCore_Context type, so the
        /// joins can pass it to the related tables' constructors.
        /// </summary>
        public new  TrlCore_Context    context                 => base.context;

        /// <summary>
        /// Returns the shared static object rather than a per-instance one.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// On first read, CreateDescBool builds the descriptor from the column ID, column code and
        /// property name and stores it in _IsOrganization; later reads return that same object, and
        /// the other single-expression column properties follow this pattern.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool     IsOrganization          => _IsOrganization ?? (_IsOrganization = CreateDescBool(_ID_IsOrganization, _CL_IsOrganization, nameof(IsOrganization)));

        [ColumnDescriptor]
        public ExtCore_DescBool     Itemized                => _Itemized ?? (_Itemized = CreateDescBool(_ID_Itemized, _CL_Itemized, nameof(Itemized)));

        [ColumnDescriptor]
        public ExtCore_DescBool     Submitted               => _Submitted ?? (_Submitted = CreateDescBool(_ID_Submitted, _CL_Submitted, nameof(Submitted)));

        [ColumnDescriptor]
        public ExtCore_DescDateTime Date                    => _Date ?? (_Date = CreateDescDateTime(_ID_Date, _CL_Date, nameof(Date)));

        [ColumnDescriptor]
        public ExtCore_DescDateTime DepositDate             => _DepositDate ?? (_DepositDate = CreateDescDateTime(_ID_DepositDate, _CL_DepositDate, nameof(DepositDate)));

        [ColumnDescriptor]
        public ExtCore_DescDecimal  Amount                  => _Amount ?? (_Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, nameof(Amount)));

        /// <summary>
        /// Same lazy pattern, with the extra argument 2 that Amount does not receive;
        /// PeriodAggregate below gets it too.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal  CycleAggregate          => _CycleAggregate ?? (_CycleAggregate = CreateDescDecimal(_ID_CycleAggregate, _CL_CycleAggregate, nameof(CycleAggregate), 2));

        [ColumnDescriptor]
        public ExtCore_DescDecimal  PeriodAggregate         => _PeriodAggregate ?? (_PeriodAggregate = CreateDescDecimal(_ID_PeriodAggregate, _CL_PeriodAggregate, nameof(PeriodAggregate), 2));

        [ColumnDescriptor]
        public ExtCore_DescInteger  DepositAccountId        => _DepositAccountId ?? (_DepositAccountId = CreateDescInteger(_ID_DepositAccountId, _CL_DepositAccountId, nameof(DepositAccountId)));

        /// <summary>
        /// The only column marked IdentityKey, and the only one built through
        /// CreateDescInteger_Identity instead of CreateDescInteger.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger  DisclosureExpenditureRefundId
                                                            => _DisclosureExpenditureRefundId ?? (_DisclosureExpenditureRefundId = CreateDescInteger_Identity(_ID_DisclosureExpenditureRefundId, _CL_DisclosureExpenditureRefundId, nameof(DisclosureExpenditureRefundId)));

        [ColumnDescriptor]
        public ExtCore_DescInteger  DisclosureReportId      => _DisclosureReportId ?? (_DisclosureReportId = CreateDescInteger(_ID_DisclosureReportId, _CL_DisclosureReportId, nameof(DisclosureReportId)));

        [ColumnDescriptor]
        public ExtCore_DescInteger  ExpenditureRefundId     => _ExpenditureRefundId ?? (_ExpenditureRefundId = CreateDescInteger(_ID_ExpenditureRefundId, _CL_ExpenditureRefundId, nameof(ExpenditureRefundId)));

        /// <summary>
        /// Uses a full getter instead of the single-expression form, because after creating the
        /// descriptor it must also set NullAllowed.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger  InvoiceId
        {
            get
            {
                // The null test keeps creation and the NullAllowed assignment to the first read
                // only; later reads skip straight to the return.
                if (_InvoiceId is null)
                {
                    _InvoiceId = CreateDescInteger(_ID_InvoiceId, _CL_InvoiceId, nameof(InvoiceId));
                    // Set right after creation, so every caller, including the first, receives a
                    // descriptor that already allows null.
                    _InvoiceId.NullAllowed = true;
                }

                return _InvoiceId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger  PayeeCorporationTypeId  => _PayeeCorporationTypeId ?? (_PayeeCorporationTypeId = CreateDescInteger(_ID_PayeeCorporationTypeId, _CL_PayeeCorporationTypeId, nameof(PayeeCorporationTypeId)));

        [ColumnDescriptor]
        public ExtCore_DescInteger  PayeeId                 => _PayeeId ?? (_PayeeId = CreateDescInteger(_ID_PayeeId, _CL_PayeeId, nameof(PayeeId)));

        /// <summary>
        /// Same shape as InvoiceId: created once and marked NullAllowed before being returned.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger  PayeeRelatedCommitteeId
        {
            get
            {
                if (_PayeeRelatedCommitteeId is null)
                {
                    _PayeeRelatedCommitteeId = CreateDescInteger(_ID_PayeeRelatedCommitteeId, _CL_PayeeRelatedCommitteeId, nameof(PayeeRelatedCommitteeId));
                    _PayeeRelatedCommitteeId.NullAllowed = true;
                }

                return _PayeeRelatedCommitteeId;
            }
        }

        /// <summary>
        /// Same shape as InvoiceId and PayeeRelatedCommitteeId; these three are the only integer
        /// columns set to allow null here.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger  PayeeStateRelationId
        {
            get
            {
                if (_PayeeStateRelationId is null)
                {
                    _PayeeStateRelationId = CreateDescInteger(_ID_PayeeStateRelationId, _CL_PayeeStateRelationId, nameof(PayeeStateRelationId));
                    _PayeeStateRelationId.NullAllowed = true;
                }

                return _PayeeStateRelationId;
            }
        }

        /// <summary>
        /// Passes a length of 255 and a trailing true; the strings without the trailing argument
        /// (City, CompanyName and others) call the shorter overload.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString   CheckNumber             => _CheckNumber ?? (_CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, nameof(CheckNumber), 255, true));

        [ColumnDescriptor]
        public ExtCore_DescString   City                    => _City ?? (_City = CreateDescString(_ID_City, _CL_City, nameof(City), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   CompanyName             => _CompanyName ?? (_CompanyName = CreateDescString(_ID_CompanyName, _CL_CompanyName, nameof(CompanyName), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   DepositBankName         => _DepositBankName ?? (_DepositBankName = CreateDescString(_ID_DepositBankName, _CL_DepositBankName, nameof(DepositBankName), 255, true));

        /// <summary>
        /// Description is the only 255-free string here, created with a length of 75.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString   Description             => _Description ?? (_Description = CreateDescString(_ID_Description, _CL_Description, nameof(Description), 75));

        [ColumnDescriptor]
        public ExtCore_DescString   DisbursementType        => _DisbursementType ?? (_DisbursementType = CreateDescString(_ID_DisbursementType, _CL_DisbursementType, nameof(DisbursementType), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   Email                   => _Email ?? (_Email = CreateDescString(_ID_Email, _CL_Email, nameof(Email), 255, true));

        [ColumnDescriptor]
        public ExtCore_DescString   FirstName               => _FirstName ?? (_FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, nameof(FirstName), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   LastName                => _LastName ?? (_LastName = CreateDescString(_ID_LastName, _CL_LastName, nameof(LastName), 255));

        /// <summary>
        /// Created with a length of 2 and the trailing true argument.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString   NationCode              => _NationCode ?? (_NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, nameof(NationCode), 2, true));

        [ColumnDescriptor]
        public ExtCore_DescString   PayeeCreditorTypeCode   => _PayeeCreditorTypeCode ?? (_PayeeCreditorTypeCode = CreateDescString(_ID_PayeeCreditorTypeCode, _CL_PayeeCreditorTypeCode, nameof(PayeeCreditorTypeCode), 255, true));

        [ColumnDescriptor]
        public ExtCore_DescString   PayeeEntityTypeCode     => _PayeeEntityTypeCode ?? (_PayeeEntityTypeCode = CreateDescString(_ID_PayeeEntityTypeCode, _CL_PayeeEntityTypeCode, nameof(PayeeEntityTypeCode), 255, true));

        [ColumnDescriptor]
        public ExtCore_DescString   PayeeType               => _PayeeType ?? (_PayeeType = CreateDescString(_ID_PayeeType, _CL_PayeeType, nameof(PayeeType), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   PaymentType             => _PaymentType ?? (_PaymentType = CreateDescString(_ID_PaymentType, _CL_PaymentType, nameof(PaymentType), 255));

        /// <summary>
        /// Created with a length of 20 and the trailing true argument.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString   Phone                   => _Phone ?? (_Phone = CreateDescString(_ID_Phone, _CL_Phone, nameof(Phone), 20, true));

        [ColumnDescriptor]
        public ExtCore_DescString   State                   => _State ?? (_State = CreateDescString(_ID_State, _CL_State, nameof(State), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   Street                  => _Street ?? (_Street = CreateDescString(_ID_Street, _CL_Street, nameof(Street), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   Street2                 => _Street2 ?? (_Street2 = CreateDescString(_ID_Street2, _CL_Street2, nameof(Street2), 255));

        [ColumnDescriptor]
        public ExtCore_DescString   ZipCode                 => _ZipCode ?? (_ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, nameof(ZipCode), 255));

        /// <summary>
        /// The four constructors only forward their arguments unchanged to the matching base
        /// constructor; this class adds no setup of its own, since descriptors and joins are
        /// created on demand.
        /// </summary>
        public TrlCore_SqlTable_DisclosureExpenditureRefund(TrlCore_Context context) : base(context)
        {
        }

        /// <summary>
        /// Forwards flgSelect to the base constructor along with the context.
        /// </summary>
        public TrlCore_SqlTable_DisclosureExpenditureRefund(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        /// <summary>
        /// Forwards the given database object to the base constructor.
        /// </summary>
        public TrlCore_SqlTable_DisclosureExpenditureRefund(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        /// <summary>
        /// Combines both options, passing the database object and flgSelect to the base.
        /// </summary>
        public TrlCore_SqlTable_DisclosureExpenditureRefund(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Overrides the base hook with no action for this table.
        /// </summary>
        public override void
        Correct(                        ExtCore_SqlConn     sqlconn)
        {
        }

        /// <summary>
        /// Left empty; this table's descriptors come into being lazily through the column
        /// properties rather than here.
        /// </summary>
        public override void
        CreateDescriptors()
        {
        }

        /// <summary>
        /// Builds the table shape used for export: a new instance on the same context with the
        /// expenditure refund and payee tables joined.
        /// </summary>
        public override ExtCore_SqlTable
        CreateExportTable()
        {
            TrlCore_SqlTable_DisclosureExpenditureRefund    dest;

            // A fresh instance is required because the joins throw if their related table is
            // already set; reusing this instance after a join would fail.
            dest = new TrlCore_SqlTable_DisclosureExpenditureRefund(context);

            // Each join is called once on the new object, so neither guard is triggered.
            dest.Join_ExpenditureRefund();
            dest.Join_Payee();

            return dest;
        }

        /// <summary>
        /// Registers the single foreign-key constraint of this table.
        /// </summary>
        public override void DefineConstraints()
        {
            // Links DisclosureReportId to the table and column named by these codes.
            base.DefineConstraint_Foreign( DisclosureReportId, "TB047249", "CL047242");
        }

        /// <summary>
        /// Supplies the reflection data the base class works from; GetType() returns the runtime
        /// type, so properties and fields of any subclass are included as well.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[])
        GetReflectionInfo()
        {
            // Taken from the instance, not from typeof, so the result matches the actual object.
            Type    thistype = GetType();

            // GetProperties() returns public properties only, while the field query takes public
            // and non-public instance fields; static members such as _StaticData and the constants
            // are left out of the field list.
            return (thistype.GetProperties(), thistype.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// The attributes describe the same inner join declaratively: local ExpenditureRefundId to
        /// RefundId of the table stored in sqlexpenditurerefund.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(              "ExpenditureRefundId",     "RefundId")]
        [JoinTableReference(       "sqlexpenditurerefund")]
        [JoinIdentity(             "DiscExpenditureRefund_ExpenditureRefund")]
        public TrlCore_SqlTable_ExpenditureRefund
        Join_ExpenditureRefund()
        {
            // A non-null field means this join was already made on this instance; throwing here
            // keeps the same table from being joined twice.
            if (sqlexpenditurerefund != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DisclosureExpenditureRefund.CS", nameof(Join_ExpenditureRefund), 642);
            }

            // The related table shares this table's context.
            sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context);

            // Registers the join under its numeric ID, linking this table's ExpenditureRefundId to
            // the related table's RefundId; the field is set beforehand so the guard above works
            // on any later call.
            Join(47516, sqlexpenditurerefund, ExpenditureRefundId,  sqlexpenditurerefund.RefundId);

            return sqlexpenditurerefund;
        }

        /// <summary>
        /// Declares the inner join on PayeeId in both tables, with the related table kept in
        /// sqlpayee.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(              "PayeeId",     "PayeeId")]
        [JoinTableReference(       "sqlpayee")]
        [JoinIdentity(             "DiscExpenditureRefund_Payee")]
        public TrlCore_SqlTable_Payee
        Join_Payee()
        {
            // Same once-only guard as Join_ExpenditureRefund, here keyed on sqlpayee.
            if (sqlpayee != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DisclosureExpenditureRefund.CS", nameof(Join_Payee), 659);
            }

            sqlpayee = new TrlCore_SqlTable_Payee(context);

            // Registers the join under its own numeric ID, matching PayeeId on both sides.
            Join(47515, sqlpayee, PayeeId,  sqlpayee.PayeeId);

            return sqlpayee;
        }

        /// <summary>
        /// Sets the table's identity and names, then initializes SQL support with them.
        /// </summary>
        public override void
        SetTableInfo()
        {
            // The physical table name is "TB" followed by the six-digit padded TableId, matching
            // the scheme of the column codes.
            TableName               = "TB047485";
            TableId                 = 47485;
            ViewName                = "viewDisclosureExpenditureRefund";
            DisplayName             = "Disclosure Expenditure Refund";
            SymbolicName            = "DisclosureExpenditureRefund";
            TriggersSupplied        = true;

            // Adds the two application mode IDs through AddIfNeeded rather than a plain add.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);

            // Called last, after the names, ID, trigger flag and modes are all assigned.
            SqlInitialize();
        }
    }
}
