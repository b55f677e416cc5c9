using System;
using System.Data;
using System.Reflection;

namespace TrlCore
{
    /* logic */
    using ExtCore;

    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_LoanReceipt : TrlCore_SqlTable
    {
        /* descriptor field values -- these implement lazy evaluation */

        protected ExtCore_DescBool _Deposited;
        protected ExtCore_DescBool _Forgiven;
        protected ExtCore_DescBool _IncludeInDeposit;
        protected ExtCore_DescDateTime _Date;
        protected ExtCore_DescDateTime _DepositDate;
        protected ExtCore_DescDecimal _AmountInterest;
        protected ExtCore_DescDecimal _AmountPrincipal;
        protected ExtCore_DescDecimal _AmountTotal;
        protected ExtCore_DescInteger _CommitteeId;
        protected ExtCore_DescInteger _DepositAccountId;
        protected ExtCore_DescInteger _DepositId;
        protected ExtCore_DescInteger _DepositSequence;
        protected ExtCore_DescInteger _LoanOutId;
        protected ExtCore_DescInteger _LoanReceiptId;
        protected ExtCore_DescInteger _VoterId;
        protected ExtCore_DescString _CheckNumber;
        protected ExtCore_DescString _Description;

        /* static constants.  DO NOT EDIT! */

        public new const int
            _ID_AmountInterest                   = 45708,
            _ID_AmountPrincipal                  = 45709,
            _ID_AmountTotal                      = 45707,
            _ID_CheckNumber                      = 45710,
            _ID_CommitteeId                      = 45725,
            _ID_Date                             = 45711,
            _ID_DepositAccountId                 = 45715,
            _ID_DepositDate                      = 45732,
            _ID_Deposited                        = 45733,
            _ID_DepositId                        = 45734,
            _ID_DepositSequence                  = 47002,
            _ID_Description                      = 45712,
            _ID_Forgiven                         = 45721,
            _ID_IncludeInDeposit                 = 45730,
            _ID_LoanOutId                        = 45713,
            _ID_LoanReceiptId                    = 45714,
            _ID_VoterId                          = 45729;

        public new const string
            _CL_AmountInterest                   = "CL045708",
            _CL_AmountPrincipal                  = "CL045709",
            _CL_AmountTotal                      = "CL045707",
            _CL_CheckNumber                      = "CL045710",
            _CL_CommitteeId                      = "CL045725",
            _CL_Date                             = "CL045711",
            _CL_DepositAccountId                 = "CL045715",
            _CL_DepositDate                      = "CL045732",
            _CL_Deposited                        = "CL045733",
            _CL_DepositId                        = "CL045734",
            _CL_DepositSequence                  = "CL047002",
            _CL_Description                      = "CL045712",
            _CL_Forgiven                         = "CL045721",
            _CL_IncludeInDeposit                 = "CL045730",
            _CL_LoanOutId                        = "CL045713",
            _CL_LoanReceiptId                    = "CL045714",
            _CL_VoterId                          = "CL045729";

        /* properties */

        public new TrlCore_Context context
        {
            get { return base.context as TrlCore_Context; }
        }

        public TrlCore_SqlTable_Account sqlaccount;
        public TrlCore_SqlTable_Committee sqlcommittee;
        public TrlCore_SqlTable_Deposit sqldeposit;
        public TrlCore_SqlTable_LoanOut sqlloanout;
        public TrlCore_SqlTable_Voter sqlvoter;

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        /* column descriptors */

        [ColumnDescriptor]
        public ExtCore_DescBool Deposited
        {
            get
            {
                if (_Deposited == null) _Deposited = CreateDescBool(_ID_Deposited, _CL_Deposited, "Deposited" );
                return _Deposited;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool Forgiven
        {
            get
            {
                if (_Forgiven == null) _Forgiven = CreateDescBool(_ID_Forgiven, _CL_Forgiven, "Forgiven" );
                return _Forgiven;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescBool IncludeInDeposit
        {
            get
            {
                if (_IncludeInDeposit == null) { _IncludeInDeposit = CreateDescBool(_ID_IncludeInDeposit, _CL_IncludeInDeposit, "IncludeInDeposit" ); _IncludeInDeposit.Derivation = "(0)"; }
                return _IncludeInDeposit;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime Date
        {
            get
            {
                if (_Date == null) _Date = CreateDescDateTime(_ID_Date, _CL_Date, "Date" );
                return _Date;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DepositDate
        {
            get
            {
                if (_DepositDate == null) _DepositDate = CreateDescDateTime(_ID_DepositDate, _CL_DepositDate, "DepositDate" );
                return _DepositDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountInterest
        {
            get
            {
                if (_AmountInterest == null) _AmountInterest = CreateDescDecimal(_ID_AmountInterest, _CL_AmountInterest, "AmountInterest" );
                return _AmountInterest;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountPrincipal
        {
            get
            {
                if (_AmountPrincipal == null) _AmountPrincipal = CreateDescDecimal(_ID_AmountPrincipal, _CL_AmountPrincipal, "AmountPrincipal" );
                return _AmountPrincipal;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountTotal
        {
            get
            {
                if (_AmountTotal == null) { _AmountTotal = CreateDescDecimal(_ID_AmountTotal, _CL_AmountTotal, "AmountTotal" ); _AmountTotal.EntityName = "Amount"; }
                return _AmountTotal;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId
        {
            get
            {
                if (_CommitteeId == null) _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId" );
                return _CommitteeId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger DepositAccountId
        {
            get
            {
                if (_DepositAccountId == null) { _DepositAccountId = CreateDescInteger(_ID_DepositAccountId, _CL_DepositAccountId, "DepositAccountId" ); _DepositAccountId.NullAllowed = true; }
                return _DepositAccountId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger DepositId
        {
            get
            {
                if (_DepositId == null) { _DepositId = CreateDescInteger(_ID_DepositId, _CL_DepositId, "DepositId" ); _DepositId.NullAllowed = true; }
                return _DepositId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger DepositSequence
        {
            get
            {
                if (_DepositSequence == null) _DepositSequence = CreateDescInteger(_ID_DepositSequence, _CL_DepositSequence, "DepositSequence" );
                return _DepositSequence;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger LoanOutId
        {
            get
            {
                if (_LoanOutId == null) _LoanOutId = CreateDescInteger(_ID_LoanOutId, _CL_LoanOutId, "LoanOutId" );
                return _LoanOutId;
            }
        }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger LoanReceiptId
        {
            get
            {
                if (_LoanReceiptId == null) _LoanReceiptId = CreateDescInteger_Identity(_ID_LoanReceiptId, _CL_LoanReceiptId, "LoanReceiptId" );
                return _LoanReceiptId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
        {
            get
            {
                if (_VoterId == null) _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId" );
                return _VoterId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CheckNumber
        {
            get
            {
                if (_CheckNumber == null) _CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 7);
                return _CheckNumber;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null) _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 50);
                return _Description;
            }
        }

        /* constructors */

        public TrlCore_SqlTable_LoanReceipt(TrlCore_Context context)
            : base(context) { }

        public TrlCore_SqlTable_LoanReceipt(TrlCore_Context context, Boolean flgSelect)
            : base(context, flgSelect) { }

        public TrlCore_SqlTable_LoanReceipt(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase) { }

        public TrlCore_SqlTable_LoanReceipt(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
            : base(context, sqldatabase, flgSelect) { }

        /* methods */

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            this.DefineConstraint_Foreign(this.LoanOutId, "TB045688", "CL045701");
            this.DefineConstraint_Foreign(this.CommitteeId, "TB009974", "CL010006");
            this.DefineConstraint_Foreign(this.DepositAccountId, "TB011331", "CL01135 ");
            this.DefineConstraint_Foreign(this.VoterId, "TB005498", "CL005500");
            this.DefineConstraint_Foreign(this.DepositId, "TB011298", "CL011300");
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /* table joins: generated by CreateSqlProcedures */

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("DepositAccountId", "AccountId")]
        [JoinTableReference("sqlaccount")]
        public TrlCore_SqlTable_Account Join_Account()
        {
            if (this.sqlaccount != null) throw new ExtCore_Exception("redundant join request");
            this.sqlaccount = new TrlCore_SqlTable_Account(this.context);
            this.Join(this.sqlaccount, this.DepositAccountId, this.sqlaccount.AccountId);
            return this.sqlaccount;
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("LoanOutId", "LoanOutId")]
        [JoinTableReference("sqlloanout")]
        public TrlCore_SqlTable_LoanOut Join_LoanOut()
        {
            if (this.sqlloanout != null) throw new ExtCore_Exception("redundant join request");
            this.sqlloanout = new TrlCore_SqlTable_LoanOut(this.context);
            this.Join(this.sqlloanout, this.LoanOutId, this.sqlloanout.LoanOutId);
            return this.sqlloanout;
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        public TrlCore_SqlTable_Voter Join_Voter()
        {
            if (this.sqlvoter != null) throw new ExtCore_Exception("redundant join request");
            this.sqlvoter = new TrlCore_SqlTable_Voter(this.context);
            this.Join(this.sqlvoter, this.VoterId, this.sqlvoter.ContactId);
            return this.sqlvoter;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("CommitteeId", "CommitteeId")]
        [JoinTableReference("sqlcommittee")]
        [JoinIdentity("LoanReceipt_Committee")]
        public TrlCore_SqlTable_Committee JoinOuter_Committee()
        {
            if (this.sqlcommittee != null) throw new ExtCore_Exception("redundant join request");
            this.sqlcommittee = new TrlCore_SqlTable_Committee(this.context);
            this.JoinOuter(49782, this.sqlcommittee, this.CommitteeId, this.sqlcommittee.CommitteeId);
            return this.sqlcommittee;
        }

        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("DepositId", "DepositId")]
        [JoinTableReference("sqldeposit")]
        public TrlCore_SqlTable_Deposit JoinOuter_Deposit()
        {
            if (this.sqldeposit != null) throw new ExtCore_Exception("redundant join request");
            this.sqldeposit = new TrlCore_SqlTable_Deposit(this.context);
            this.JoinOuter(this.sqldeposit, this.DepositId, this.sqldeposit.DepositId);
            return this.sqldeposit;
        }

        /* SQL SELECT for subtable rows: generated by CreateSqlProcedures */

        public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmDepositId)
        {
            this.Where(this.DepositId, "=", sqlparmDepositId);
            this.SetSqlSelect();
            return this.strSql;
        }

        public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmCommitteeId, ExtCore_SqlParm sqlparmDepositId)
        {
            this.WhereNull(this.DepositId);
            this.WhereAnd(this.Deposited, "=", false);
            this.WhereAnd(this.Forgiven, "=", false);

            if (sqlparmCommitteeId.DataInteger == 1)
            { this.WhereAnd(this.CommitteeId, "<=", 1); }
            else
            { this.WhereAnd(this.CommitteeId, "=", sqlparmCommitteeId); }

            if (sqlparmDepositId.DataInteger != 0)
            {
                this.WhereOr(this.DepositId, "=", sqlparmDepositId);
            }

            this.SetSqlSelect();

            return this.strSql;
        }

        public string SelectRowsForDeposit_Zero(ExtCore_SqlParm sqlparmDepositId)
        {
            this.WhereNull(this.DepositId);
            this.WhereOr(this.DepositId, "=", sqlparmDepositId);
            this.WhereAnd(this.Forgiven, "=", false);

            this.SetSqlSelect();
            return this.strSql;
        }

        public override void SetTableInfo()
        {
            this.TableName = "TB045689";            /* from TableInfo */
            this.TableId = 45689;
            this.ViewName = "viewLoanReceipt";
            this.DisplayName = "Loan Receipt";
            this.SymbolicName = "LoanReceipt";
            this.TriggersSupplied = true;
            this.SqlInitialize();                   /* load SQL statements */
        }
    }
}
