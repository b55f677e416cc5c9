/*
 * Describes a table whose stored decimal columns hold figures reported in a filing, and whose
 * virtual decimal columns are filled by SQL subqueries that sum amounts from other tables over the
 * row's BeginDate to EndDate range. Each column descriptor is built the first time its property is
 * read and then cached in a protected field. Virtual columns receive their Derivation string from
 * the matching GetDerivation_ method at that same moment. The two Total virtual columns derive to
 * a constant zero in SQL. They are filled in memory by CalculateVirtualColumns instead, which
 * needs the component virtual columns to hold loaded values first.
 */
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Table class for TB045370, as set in SetTableInfo. Properties marked ColumnDescriptor are
    /// columns stored in that table. Properties marked VirtualColumnDescriptor get a Derivation, an
    /// SQL subquery over other tables, in place of stored data.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_AriFiling : TrlCore_SqlTable
    {
        /// <summary>
        /// Narrows the base context with an as-cast, so it yields null rather than throwing when
        /// the base holds a context of another type. The derivation builders and
        /// CreateTableExtension both read this narrowed property.
        /// </summary>
        public TrlCore_Context context => base.context as TrlCore_Context;

        /// <summary>
        /// Static, so a single instance is shared by every object of this class; StaticData hands
        /// that one instance to the base class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// Numeric column ids. Each pairs with the _CL_ constant of the same suffix, whose text is
        /// CL followed by the id padded to six digits; for example, 45379 pairs with "CL045379".
        /// Adding or changing a column means keeping both constants in step.
        /// </summary>
        public const int _ID_BeginCashReported = 45379;
        public const int _ID_BeginDate = 45373;
        public const int _ID_ContributionRefundsReported = 45381;
        public const int _ID_ContributionRefundsTrailblazer = 45389;
        public const int _ID_ContributionsActualAristotle = 45418;
        public const int _ID_ContributionsActualTrailblazer = 45420;
        public const int _ID_ContributionsAristotle = 45377;
        public const int _ID_ContributionsMemoAristotle = 45417;
        public const int _ID_ContributionsMemoTrailblazer = 45419;
        public const int _ID_ContributionsReported = 45376;
        public const int _ID_ContributionsTrailblazer = 45390;
        public const int _ID_DebtOwedByCommitteeReported = 45384;
        public const int _ID_DebtOwedToCommitteeReported = 45385;
        public const int _ID_Description = 45372;
        public const int _ID_EndCashReported = 45380;
        public const int _ID_EndDate = 45374;
        public const int _ID_ExpenditureOffsetsReported = 45382;
        public const int _ID_ExpenditureRefundsTrailBlazer = 45393;
        public const int _ID_ExpendituresActualAristotle = 45378;
        public const int _ID_ExpendituresActualTrailBlazer = 45395;
        public const int _ID_ExpendituresAristotle = 45401;
        public const int _ID_ExpendituresMemoAristotle = 45400;
        public const int _ID_ExpendituresMemoTrailBlazer = 45396;
        public const int _ID_ExpendituresReported = 45375;
        public const int _ID_ExpendituresTrailBlazer = 45394;
        public const int _ID_FilingId = 45371;
        public const int _ID_OtherDisbursementsReported = 45383;
        public const int _ID_OtherReceiptsReported = 45386;
        public const int _ID_ReceiptsTrailBlazer = 45391;
        public const int _ID_TotalDisbursementsReported = 45388;
        public const int _ID_TotalReceiptsReported = 45387;
        public const int _ID_TotalTrailBlazerExpenditures = 45397;
        public const int _ID_TotalTrailblazerReceipts = 45398;
        public const int _ID_TransfersInTrailBlazer = 45392;
        public const int _ID_TransfersOutTrailBlazer = 45399;

        /// <summary>
        /// Physical column names, used both when descriptors are created and inside derivation SQL.
        /// _CL_BeginDate and _CL_EndDate are embedded in every date-range filter below, so changing
        /// either one changes every subquery.
        /// </summary>
        public const string _CL_BeginCashReported = "CL045379";
        public const string _CL_BeginDate = "CL045373";
        public const string _CL_ContributionRefundsReported = "CL045381";
        public const string _CL_ContributionRefundsTrailblazer = "CL045389";
        public const string _CL_ContributionsActualAristotle = "CL045418";
        public const string _CL_ContributionsActualTrailblazer = "CL045420";
        public const string _CL_ContributionsAristotle = "CL045377";
        public const string _CL_ContributionsMemoAristotle = "CL045417";
        public const string _CL_ContributionsMemoTrailblazer = "CL045419";
        public const string _CL_ContributionsReported = "CL045376";
        public const string _CL_ContributionsTrailblazer = "CL045390";
        public const string _CL_DebtOwedByCommitteeReported = "CL045384";
        public const string _CL_DebtOwedToCommitteeReported = "CL045385";
        public const string _CL_Description = "CL045372";
        public const string _CL_EndCashReported = "CL045380";
        public const string _CL_EndDate = "CL045374";
        public const string _CL_ExpenditureOffsetsReported = "CL045382";
        public const string _CL_ExpenditureRefundsTrailBlazer = "CL045393";
        public const string _CL_ExpendituresActualAristotle = "CL045378";
        public const string _CL_ExpendituresActualTrailBlazer = "CL045395";
        public const string _CL_ExpendituresAristotle = "CL045401";
        public const string _CL_ExpendituresMemoAristotle = "CL045400";
        public const string _CL_ExpendituresMemoTrailBlazer = "CL045396";
        public const string _CL_ExpendituresReported = "CL045375";
        public const string _CL_ExpendituresTrailBlazer = "CL045394";
        public const string _CL_FilingId = "CL045371";
        public const string _CL_OtherDisbursementsReported = "CL045383";
        public const string _CL_OtherReceiptsReported = "CL045386";
        public const string _CL_ReceiptsTrailBlazer = "CL045391";
        public const string _CL_TotalDisbursementsReported = "CL045388";
        public const string _CL_TotalReceiptsReported = "CL045387";
        public const string _CL_TotalTrailBlazerExpenditures = "CL045397";
        public const string _CL_TotalTrailblazerReceipts = "CL045398";
        public const string _CL_TransfersInTrailBlazer = "CL045392";
        public const string _CL_TransfersOutTrailBlazer = "CL045399";


        /// <summary>
        /// Opening date of the range that every derivation filter compares against. It is one of
        /// the two nullable columns here.
        /// </summary>
        protected ExtCore_DescDateTime _BeginDate;
        [ColumnDescriptor]
        public ExtCore_DescDateTime BeginDate
        {
            get
            {
                if (_BeginDate is null)
                {
                    _BeginDate = CreateDescDateTime(_ID_BeginDate, _CL_BeginDate, nameof(BeginDate));
                    // NullAllowed is set only once, right after creation, and the cached
                    // descriptor keeps it for every later read.
                    _BeginDate.NullAllowed = true;
                }
                return _BeginDate;
            }
        }

        /// <summary>
        /// Closing date of the range used by every derivation filter; like BeginDate it allows
        /// null.
        /// </summary>
        protected ExtCore_DescDateTime _EndDate;
        [ColumnDescriptor]
        public ExtCore_DescDateTime EndDate
        {
            get
            {
                if (_EndDate is null)
                {
                    _EndDate = CreateDescDateTime(_ID_EndDate, _CL_EndDate, nameof(EndDate));
                    _EndDate.NullAllowed = true;
                }
                return _EndDate;
            }
        }

        /// <summary>
        /// Stored decimal column. Like every other ...Reported column, it is created lazily with no
        /// Derivation, so its value comes from the table row itself. Every decimal descriptor in
        /// this class passes 2 as the last creation argument.
        /// </summary>
        protected ExtCore_DescDecimal _BeginCashReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal BeginCashReported
        {
            get
            {
                if (_BeginCashReported is null)
                    _BeginCashReported = CreateDescDecimal(_ID_BeginCashReported, _CL_BeginCashReported, nameof(BeginCashReported), 2);
                return _BeginCashReported;
            }
        }

        protected ExtCore_DescDecimal _ContributionRefundsReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal ContributionRefundsReported
        {
            get
            {
                if (_ContributionRefundsReported is null)
                    _ContributionRefundsReported = CreateDescDecimal(_ID_ContributionRefundsReported, _CL_ContributionRefundsReported, nameof(ContributionRefundsReported), 2);
                return _ContributionRefundsReported;
            }
        }

        /// <summary>
        /// Virtual column summing CL010598 of TB010612 over the filing's date range.
        /// CalculateVirtualColumns adds it into TotalTrailBlazerExpenditures.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionRefundsTrailblazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionRefundsTrailblazer
        {
            get
            {
                if (_ContributionRefundsTrailblazer is null)
                {
                    _ContributionRefundsTrailblazer = CreateDescDecimal(_ID_ContributionRefundsTrailblazer, _CL_ContributionRefundsTrailblazer, nameof(ContributionRefundsTrailblazer), 2);
                    // The derivation string is computed once per table object, on first access,
                    // and is reused by every later read of this property.
                    _ContributionRefundsTrailblazer.Derivation = GetDerivation_ContributionRefundsTrailblazer();
                }
                return _ContributionRefundsTrailblazer;
            }
        }

        /// <summary>
        /// Sum from TB008732 over the date range, leaving out rows whose CL008748 equals Memo. It
        /// is the counterpart of ContributionsMemoAristotle.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionsActualAristotle;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionsActualAristotle
        {
            get
            {
                if (_ContributionsActualAristotle is null)
                {
                    _ContributionsActualAristotle = CreateDescDecimal(_ID_ContributionsActualAristotle, _CL_ContributionsActualAristotle, nameof(ContributionsActualAristotle), 2);
                    _ContributionsActualAristotle.Derivation = GetDerivation_ContributionsActualAristotle();
                }
                return _ContributionsActualAristotle;
            }
        }

        /// <summary>
        /// Sum from TB010611 over the date range for rows whose CL011198 is zero.
        /// CalculateVirtualColumns adds it into TotalTrailblazerReceipts.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionsActualTrailblazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionsActualTrailblazer
        {
            get
            {
                if (_ContributionsActualTrailblazer is null)
                {
                    _ContributionsActualTrailblazer = CreateDescDecimal(_ID_ContributionsActualTrailblazer, _CL_ContributionsActualTrailblazer, nameof(ContributionsActualTrailblazer), 2);
                    _ContributionsActualTrailblazer.Derivation = GetDerivation_ContributionsActualTrailblazer();
                }
                return _ContributionsActualTrailblazer;
            }
        }

        /// <summary>
        /// Same source and date range as ContributionsActualAristotle and
        /// ContributionsMemoAristotle, but with no filter on CL008748.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionsAristotle;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionsAristotle
        {
            get
            {
                if (_ContributionsAristotle is null)
                {
                    _ContributionsAristotle = CreateDescDecimal(_ID_ContributionsAristotle, _CL_ContributionsAristotle, nameof(ContributionsAristotle), 2);
                    _ContributionsAristotle.Derivation = GetDerivation_ContributionsAristotle();
                }
                return _ContributionsAristotle;
            }
        }

        /// <summary>
        /// Sum from TB008732 over the date range for rows whose CL008748 equals Memo only.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionsMemoAristotle;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionsMemoAristotle
        {
            get
            {
                if (_ContributionsMemoAristotle is null)
                {
                    _ContributionsMemoAristotle = CreateDescDecimal(_ID_ContributionsMemoAristotle, _CL_ContributionsMemoAristotle, nameof(ContributionsMemoAristotle), 2);
                    _ContributionsMemoAristotle.Derivation = GetDerivation_ContributionsMemoAristotle();
                }
                return _ContributionsMemoAristotle;
            }
        }

        /// <summary>
        /// Sum from TB010611 over the date range for rows whose CL011198 is nonzero. It is not part
        /// of either Total column.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionsMemoTrailblazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionsMemoTrailblazer
        {
            get
            {
                if (_ContributionsMemoTrailblazer is null)
                {
                    _ContributionsMemoTrailblazer = CreateDescDecimal(_ID_ContributionsMemoTrailblazer, _CL_ContributionsMemoTrailblazer, nameof(ContributionsMemoTrailblazer), 2);
                    _ContributionsMemoTrailblazer.Derivation = GetDerivation_ContributionsMemoTrailblazer();
                }
                return _ContributionsMemoTrailblazer;
            }
        }

        /// <summary>
        /// Stored reported figure with no derivation.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionsReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal ContributionsReported
        {
            get
            {
                if (_ContributionsReported is null)
                    _ContributionsReported = CreateDescDecimal(_ID_ContributionsReported, _CL_ContributionsReported, nameof(ContributionsReported), 2);
                return _ContributionsReported;
            }
        }

        /// <summary>
        /// Unfiltered sum from TB010611 over the date range. It covers the rows of both the Actual
        /// and the Memo Trailblazer contribution columns.
        /// </summary>
        protected ExtCore_DescDecimal _ContributionsTrailblazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionsTrailblazer
        {
            get
            {
                if (_ContributionsTrailblazer is null)
                {
                    _ContributionsTrailblazer = CreateDescDecimal(_ID_ContributionsTrailblazer, _CL_ContributionsTrailblazer, nameof(ContributionsTrailblazer), 2);
                    _ContributionsTrailblazer.Derivation = GetDerivation_ContributionsTrailblazer();
                }
                return _ContributionsTrailblazer;
            }
        }

        protected ExtCore_DescDecimal _DebtOwedByCommitteeReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal DebtOwedByCommitteeReported
        {
            get
            {
                if (_DebtOwedByCommitteeReported is null)
                    _DebtOwedByCommitteeReported = CreateDescDecimal(_ID_DebtOwedByCommitteeReported, _CL_DebtOwedByCommitteeReported, nameof(DebtOwedByCommitteeReported), 2);
                return _DebtOwedByCommitteeReported;
            }
        }

        protected ExtCore_DescDecimal _DebtOwedToCommitteeReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal DebtOwedToCommitteeReported
        {
            get
            {
                if (_DebtOwedToCommitteeReported is null)
                    _DebtOwedToCommitteeReported = CreateDescDecimal(_ID_DebtOwedToCommitteeReported, _CL_DebtOwedToCommitteeReported, nameof(DebtOwedToCommitteeReported), 2);
                return _DebtOwedToCommitteeReported;
            }
        }

        protected ExtCore_DescString _Description;
        /// <summary>
        /// CreateDescStringIfNeeded takes the field by ref, so the helper does the null check and
        /// caching itself. It receives 255 as its length argument and the FilingId descriptor as
        /// link_openexisting, so reading Description also builds FilingId.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Description => CreateDescStringIfNeeded(ref _Description, _ID_Description, _CL_Description, 255, link_openexisting: FilingId);

        protected ExtCore_DescDecimal _EndCashReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal EndCashReported
        {
            get
            {
                if (_EndCashReported is null)
                    _EndCashReported = CreateDescDecimal(_ID_EndCashReported, _CL_EndCashReported, nameof(EndCashReported), 2);
                return _EndCashReported;
            }
        }

        protected ExtCore_DescDecimal _ExpenditureOffsetsReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureOffsetsReported
        {
            get
            {
                if (_ExpenditureOffsetsReported is null)
                    _ExpenditureOffsetsReported = CreateDescDecimal(_ID_ExpenditureOffsetsReported, _CL_ExpenditureOffsetsReported, nameof(ExpenditureOffsetsReported), 2);
                return _ExpenditureOffsetsReported;
            }
        }

        /// <summary>
        /// Sum from TB011643 over the date range. Although its name says expenditure,
        /// CalculateVirtualColumns counts it on the receipts side.
        /// </summary>
        protected ExtCore_DescDecimal _ExpenditureRefundsTrailBlazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureRefundsTrailBlazer
        {
            get
            {
                if (_ExpenditureRefundsTrailBlazer is null)
                {
                    _ExpenditureRefundsTrailBlazer = CreateDescDecimal(_ID_ExpenditureRefundsTrailBlazer, _CL_ExpenditureRefundsTrailBlazer, nameof(ExpenditureRefundsTrailBlazer), 2);
                    _ExpenditureRefundsTrailBlazer.Derivation = GetDerivation_ExpenditureRefundsTrailBlazer();
                }
                return _ExpenditureRefundsTrailBlazer;
            }
        }

        /// <summary>
        /// Sum from TB008733 over the date range, leaving out rows whose CL008701 equals Memo.
        /// </summary>
        protected ExtCore_DescDecimal _ExpendituresActualAristotle;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresActualAristotle
        {
            get
            {
                if (_ExpendituresActualAristotle is null)
                {
                    _ExpendituresActualAristotle = CreateDescDecimal(_ID_ExpendituresActualAristotle, _CL_ExpendituresActualAristotle, nameof(ExpendituresActualAristotle), 2);
                    _ExpendituresActualAristotle.Derivation = GetDerivation_ExpendituresActualAristotle();
                }
                return _ExpendituresActualAristotle;
            }
        }

        /// <summary>
        /// Sum from TB011007 over the date range for rows where both flag columns are zero. It
        /// feeds TotalTrailBlazerExpenditures.
        /// </summary>
        protected ExtCore_DescDecimal _ExpendituresActualTrailBlazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresActualTrailBlazer
        {
            get
            {
                if (_ExpendituresActualTrailBlazer is null)
                {
                    _ExpendituresActualTrailBlazer = CreateDescDecimal(_ID_ExpendituresActualTrailBlazer, _CL_ExpendituresActualTrailBlazer, nameof(ExpendituresActualTrailBlazer), 2);
                    _ExpendituresActualTrailBlazer.Derivation = GetDerivation_ExpendituresActualTrailBlazer();
                }
                return _ExpendituresActualTrailBlazer;
            }
        }

        /// <summary>
        /// Unfiltered sum from TB008733 over the date range, with no test on CL008701.
        /// </summary>
        protected ExtCore_DescDecimal _ExpendituresAristotle;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresAristotle
        {
            get
            {
                if (_ExpendituresAristotle is null)
                {
                    _ExpendituresAristotle = CreateDescDecimal(_ID_ExpendituresAristotle, _CL_ExpendituresAristotle, nameof(ExpendituresAristotle), 2);
                    _ExpendituresAristotle.Derivation = GetDerivation_ExpendituresAristotle();
                }
                return _ExpendituresAristotle;
            }
        }

        /// <summary>
        /// Sum from TB008733 over the date range for rows whose CL008701 equals Memo.
        /// </summary>
        protected ExtCore_DescDecimal _ExpendituresMemoAristotle;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresMemoAristotle
        {
            get
            {
                if (_ExpendituresMemoAristotle is null)
                {
                    _ExpendituresMemoAristotle = CreateDescDecimal(_ID_ExpendituresMemoAristotle, _CL_ExpendituresMemoAristotle, nameof(ExpendituresMemoAristotle), 2);
                    _ExpendituresMemoAristotle.Derivation = GetDerivation_ExpendituresMemoAristotle();
                }
                return _ExpendituresMemoAristotle;
            }
        }

        /// <summary>
        /// Sum from TB011007 over the date range for rows where either flag column equals 1.
        /// </summary>
        protected ExtCore_DescDecimal _ExpendituresMemoTrailBlazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresMemoTrailBlazer
        {
            get
            {
                if (_ExpendituresMemoTrailBlazer is null)
                {
                    _ExpendituresMemoTrailBlazer = CreateDescDecimal(_ID_ExpendituresMemoTrailBlazer, _CL_ExpendituresMemoTrailBlazer, nameof(ExpendituresMemoTrailBlazer), 2);
                    _ExpendituresMemoTrailBlazer.Derivation = GetDerivation_ExpendituresMemoTrailBlazer();
                }
                return _ExpendituresMemoTrailBlazer;
            }
        }

        protected ExtCore_DescDecimal _ExpendituresReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresReported
        {
            get
            {
                if (_ExpendituresReported is null)
                    _ExpendituresReported = CreateDescDecimal(_ID_ExpendituresReported, _CL_ExpendituresReported, nameof(ExpendituresReported), 2);
                return _ExpendituresReported;
            }
        }

        /// <summary>
        /// Unfiltered sum from TB011007 over the date range, with no flag tests.
        /// </summary>
        protected ExtCore_DescDecimal _ExpendituresTrailBlazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpendituresTrailBlazer
        {
            get
            {
                if (_ExpendituresTrailBlazer is null)
                {
                    _ExpendituresTrailBlazer = CreateDescDecimal(_ID_ExpendituresTrailBlazer, _CL_ExpendituresTrailBlazer, nameof(ExpendituresTrailBlazer), 2);
                    _ExpendituresTrailBlazer.Derivation = GetDerivation_ExpendituresTrailBlazer();
                }
                return _ExpendituresTrailBlazer;
            }
        }

        protected ExtCore_DescInteger _FilingId;
        /// <summary>
        /// Identity key of the table. Like Description, it is cached through a ref-taking helper
        /// rather than an explicit null check.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger FilingId => CreateDescIntegerIdentityIfNeeded(ref _FilingId, _ID_FilingId, _CL_FilingId);

        protected ExtCore_DescDecimal _OtherDisbursementsReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal OtherDisbursementsReported
        {
            get
            {
                if (_OtherDisbursementsReported is null)
                    _OtherDisbursementsReported = CreateDescDecimal(_ID_OtherDisbursementsReported, _CL_OtherDisbursementsReported, nameof(OtherDisbursementsReported), 2);
                return _OtherDisbursementsReported;
            }
        }

        protected ExtCore_DescDecimal _OtherReceiptsReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal OtherReceiptsReported
        {
            get
            {
                if (_OtherReceiptsReported is null)
                    _OtherReceiptsReported = CreateDescDecimal(_ID_OtherReceiptsReported, _CL_OtherReceiptsReported, nameof(OtherReceiptsReported), 2);
                return _OtherReceiptsReported;
            }
        }

        /// <summary>
        /// Sum from TB011509 over the date range; it is one of the four parts of
        /// TotalTrailblazerReceipts.
        /// </summary>
        protected ExtCore_DescDecimal _ReceiptsTrailBlazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ReceiptsTrailBlazer
        {
            get
            {
                if (_ReceiptsTrailBlazer is null)
                {
                    _ReceiptsTrailBlazer = CreateDescDecimal(_ID_ReceiptsTrailBlazer, _CL_ReceiptsTrailBlazer, nameof(ReceiptsTrailBlazer), 2);
                    _ReceiptsTrailBlazer.Derivation = GetDerivation_ReceiptsTrailBlazer();
                }
                return _ReceiptsTrailBlazer;
            }
        }

        protected ExtCore_DescDecimal _TotalDisbursementsReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal TotalDisbursementsReported
        {
            get
            {
                if (_TotalDisbursementsReported is null)
                    _TotalDisbursementsReported = CreateDescDecimal(_ID_TotalDisbursementsReported, _CL_TotalDisbursementsReported, nameof(TotalDisbursementsReported), 2);
                return _TotalDisbursementsReported;
            }
        }

        protected ExtCore_DescDecimal _TotalReceiptsReported;
        [ColumnDescriptor]
        public ExtCore_DescDecimal TotalReceiptsReported
        {
            get
            {
                if (_TotalReceiptsReported is null)
                    _TotalReceiptsReported = CreateDescDecimal(_ID_TotalReceiptsReported, _CL_TotalReceiptsReported, nameof(TotalReceiptsReported), 2);
                return _TotalReceiptsReported;
            }
        }

        /// <summary>
        /// Virtual column whose SQL derivation is a constant zero. Its real value is assigned by
        /// CalculateVirtualColumns.
        /// </summary>
        protected ExtCore_DescDecimal _TotalTrailBlazerExpenditures;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal TotalTrailBlazerExpenditures
        {
            get
            {
                if (_TotalTrailBlazerExpenditures is null)
                {
                    _TotalTrailBlazerExpenditures = CreateDescDecimal(_ID_TotalTrailBlazerExpenditures, _CL_TotalTrailBlazerExpenditures, nameof(TotalTrailBlazerExpenditures), 2);
                    _TotalTrailBlazerExpenditures.Derivation = GetDerivation_TotalTrailBlazerExpenditures();
                }
                return _TotalTrailBlazerExpenditures;
            }
        }

        /// <summary>
        /// Virtual column whose SQL derivation is a constant zero. Its real value is assigned by
        /// CalculateVirtualColumns.
        /// </summary>
        protected ExtCore_DescDecimal _TotalTrailblazerReceipts;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal TotalTrailblazerReceipts
        {
            get
            {
                if (_TotalTrailblazerReceipts is null)
                {
                    _TotalTrailblazerReceipts = CreateDescDecimal(_ID_TotalTrailblazerReceipts, _CL_TotalTrailblazerReceipts, nameof(TotalTrailblazerReceipts), 2);
                    _TotalTrailblazerReceipts.Derivation = GetDerivation_TotalTrailblazerReceipts();
                }
                return _TotalTrailblazerReceipts;
            }
        }

        /// <summary>
        /// Sum from TB011547 over the date range; it is part of TotalTrailblazerReceipts.
        /// </summary>
        protected ExtCore_DescDecimal _TransfersInTrailBlazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal TransfersInTrailBlazer
        {
            get
            {
                if (_TransfersInTrailBlazer is null)
                {
                    _TransfersInTrailBlazer = CreateDescDecimal(_ID_TransfersInTrailBlazer, _CL_TransfersInTrailBlazer, nameof(TransfersInTrailBlazer), 2);
                    _TransfersInTrailBlazer.Derivation = GetDerivation_TransfersInTrailBlazer();
                }
                return _TransfersInTrailBlazer;
            }
        }

        /// <summary>
        /// Sum from TB011570 over the date range; it is part of TotalTrailBlazerExpenditures.
        /// </summary>
        protected ExtCore_DescDecimal _TransfersOutTrailBlazer;
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal TransfersOutTrailBlazer
        {
            get
            {
                if (_TransfersOutTrailBlazer is null)
                {
                    _TransfersOutTrailBlazer = CreateDescDecimal(_ID_TransfersOutTrailBlazer, _CL_TransfersOutTrailBlazer, nameof(TransfersOutTrailBlazer), 2);
                    _TransfersOutTrailBlazer.Derivation = GetDerivation_TransfersOutTrailBlazer();
                }
                return _TransfersOutTrailBlazer;
            }
        }

        /// <summary>
        /// The four constructors only forward to the base. The optional database and flgSelect
        /// arguments pass through unchanged, and no descriptor is created at this point.
        /// </summary>
        public TrlCore_SqlTable_AriFiling(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_AriFiling(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_AriFiling(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,
            sqldatabase) { }
        public TrlCore_SqlTable_AriFiling(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,
            sqldatabase, flgSelect) { }

        /// <summary>
        /// Fills the two Total columns in memory from other virtual columns already on this object.
        /// Run it after those columns hold loaded values; before that, it would add whatever values
        /// they hold at the time.
        /// </summary>
        public void CalculateVirtualColumns()
        {
            // The receipts total adds four parts. For example, contributions 1000.00, expenditure
            // refunds 50.00, transfers in 200.00 and receipts 25.00 give 1275.00. The memo
            // contributions are not included.
            TotalTrailblazerReceipts.Data = ContributionsActualTrailblazer.Data +
                ExpenditureRefundsTrailBlazer.Data +
                TransfersInTrailBlazer.Data +
                ReceiptsTrailBlazer.Data;

            // The expenditures total adds three parts. For example, expenditures 800.00,
            // contribution refunds 30.00 and transfers out 100.00 give 930.00. Memo expenditures
            // are not included.
            TotalTrailBlazerExpenditures.Data = ExpendituresActualTrailBlazer.Data +
                ContributionRefundsTrailblazer.Data +
                TransfersOutTrailBlazer.Data;
        }

        /// <summary>
        /// Left empty because each property builds its own descriptor on first access.
        /// </summary>
        public override void CreateDescriptors() { }

        /// <summary>
        /// Asks the global extension registry for this table's extension. The guard skips that
        /// request when _TableExtension is already set, so repeated calls do no further work.
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension is null)
            {
                context.global.TableExtensions.GetInstance_AriFiling(this);
            }
        }

        /// <summary>
        /// No constraints are defined for this table.
        /// </summary>
        public override void DefineConstraints() { }

        /// <summary>
        /// Every derivation follows the same pattern. It starts from an empty condition and ANDs in
        /// a date-range test that compares a source-table column with this row's BeginDate and
        /// EndDate columns, so the subquery is correlated to the outer filing row.
        /// </summary>
        public string GetDerivation_ContributionRefundsTrailblazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL010602", _CL_BeginDate, _CL_EndDate));

            // The result is wrapped in parentheses so it can stand as a column expression. The
            // source table and column names are literals rather than constants. In SQL, SUM over
            // no matching rows yields NULL, not zero.
            return "(SELECT SUM (CL010598) FROM TB010612 WHERE " + str + ")";
        }

        /// <summary>
        /// This method and ContributionsMemoAristotle share the same source and date filter and
        /// differ only in the test on CL008748.
        /// </summary>
        public string GetDerivation_ContributionsActualAristotle()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL008744", _CL_BeginDate, _CL_EndDate));

            // Keeps only rows whose CL008748 is not Memo, so this column and
            // ContributionsMemoAristotle split the date-ranged rows between them. If this renders
            // as a plain SQL comparison, a row with NULL in CL008748 matches neither test.
            str = StringFromRelationAnd(context, str, "CL008748", "<>", "Memo");

            return "(SELECT SUM (CL008659) FROM TB008732 WHERE " + str + ")";
        }

        /// <summary>
        /// Pairs with GetDerivation_ContributionsMemoTrailblazer; both read the same TB010611 rows.
        /// </summary>
        public string GetDerivation_ContributionsActualTrailblazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL010568", _CL_BeginDate, _CL_EndDate));

            // The integer 0 selects rows whose CL011198 is zero. The memo variant uses "<>" with
            // the same value.
            str = StringFromRelationAnd(context, str, "CL011198", "=", 0);

            return "(SELECT SUM (CL010557) FROM TB010611 WHERE " + str + ")";
        }

        /// <summary>
        /// No second condition is added, so this sum covers the rows of both the Actual and Memo
        /// variants.
        /// </summary>
        public string GetDerivation_ContributionsAristotle()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL008744", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL008659) FROM TB008732 WHERE " + str + ")";
        }

        public string GetDerivation_ContributionsMemoAristotle()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL008744", _CL_BeginDate, _CL_EndDate));

            // The "=" test against Memo is the exact opposite of the "<>" test used for the Actual
            // column.
            str = StringFromRelationAnd(context, str, "CL008748", "=", "Memo");

            return "(SELECT SUM (CL008659) FROM TB008732 WHERE " + str + ")";
        }

        public string GetDerivation_ContributionsMemoTrailblazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL010568", _CL_BeginDate, _CL_EndDate));

            // Nonzero CL011198 marks a row as memo here. For example, a row holding 3 counts as
            // memo, and a row holding 0 counts toward the Actual column.
            str = StringFromRelationAnd(context, str, "CL011198", "<>", 0);

            return "(SELECT SUM (CL010557) FROM TB010611 WHERE " + str + ")";
        }

        /// <summary>
        /// Unfiltered by CL011198, so it covers the rows of both the Actual and the Memo
        /// Trailblazer contribution columns.
        /// </summary>
        public string GetDerivation_ContributionsTrailblazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL010568", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL010557) FROM TB010611 WHERE " + str + ")";
        }

        /// <summary>
        /// The source is TB011643, and the date test uses CL011646.
        /// </summary>
        public string GetDerivation_ExpenditureRefundsTrailBlazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL011646", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL011644) FROM TB011643 WHERE " + str + ")";
        }

        /// <summary>
        /// This method and ExpendituresMemoAristotle share the same source and date filter and
        /// differ only in the test on CL008701.
        /// </summary>
        public string GetDerivation_ExpendituresActualAristotle()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL008700", _CL_BeginDate, _CL_EndDate));

            // Leaves out rows whose CL008701 equals Memo; the memo variant keeps only those rows.
            str = StringFromRelationAnd(context, str, "CL008701", "<>", "Memo");

            return "(SELECT SUM (CL008784) FROM TB008733 WHERE " + str + ")";
        }

        public string GetDerivation_ExpendituresActualTrailBlazer()
        {
            // The date-range test is taken directly as the starting condition instead of being
            // ANDed onto an empty string.
            string str = StringFromDateRange(context, "CL011011", _CL_BeginDate, _CL_EndDate);

            // A row counts as actual only when both CL007848 and CL016246 are zero. The two tests
            // are assembled in temp first.
            string temp = StringFromRelation(context, "CL007848", "=", 0);

            temp = StringFromRelationAnd(context, temp, "CL016246", "=", 0);

            // The flag tests are joined to the date range as a single operand, so the date range
            // always constrains the row together with both flags.
            str = StringFromAnd(context, str, temp);

            return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + str + ")";
        }

        /// <summary>
        /// Unfiltered by CL008701, so it covers the rows of both the Actual and Memo Aristotle
        /// expenditure columns.
        /// </summary>
        public string GetDerivation_ExpendituresAristotle()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL008700", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL008784) FROM TB008733 WHERE " + str + ")";
        }

        public string GetDerivation_ExpendituresMemoAristotle()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL008700", _CL_BeginDate, _CL_EndDate));

            // Selects only rows whose CL008701 equals Memo, the exact opposite of the Actual test.
            str = StringFromRelationAnd(context, str, "CL008701", "=", "Memo");

            return "(SELECT SUM (CL008784) FROM TB008733 WHERE " + str + ")";
        }

        /// <summary>
        /// Same source and date range as the Actual variant, but with the flag test reversed.
        /// </summary>
        public string GetDerivation_ExpendituresMemoTrailBlazer()
        {
            string str = StringFromDateRange(context, "CL011011", _CL_BeginDate, _CL_EndDate);

            // A row counts as memo when either flag equals 1. A row with a flag at another value,
            // for example CL007848 = 2 and CL016246 = 0, fails both this test and the Actual test.
            string temp = StringFromRelation(context, "CL007848", "=", 1);

            // The OR pair is built in temp before it meets the date range. If StringFromAnd keeps
            // each operand grouped, the date range then applies to both alternatives and not only
            // to the second flag.
            temp = StringFromRelationOr(context, temp, "CL016246", "=", 1);

            str = StringFromAnd(context, str, temp);

            return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + str + ")";
        }

        /// <summary>
        /// Unfiltered by the flags, so it covers the rows of both the Actual and Memo TrailBlazer
        /// expenditure columns.
        /// </summary>
        public string GetDerivation_ExpendituresTrailBlazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL011011", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL011008) FROM TB011007 WHERE " + str + ")";
        }

        /// <summary>
        /// The source is TB011509, and the date test uses CL011512.
        /// </summary>
        public string GetDerivation_ReceiptsTrailBlazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL011512", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL011510) FROM TB011509 WHERE " + str + ")";
        }

        /// <summary>
        /// A constant zero in SQL. The loaded value is then replaced in memory by
        /// CalculateVirtualColumns.
        /// </summary>
        public string GetDerivation_TotalTrailBlazerExpenditures()
        {
            return "(0.0)";
        }

        /// <summary>
        /// A constant zero in SQL. The loaded value is then replaced in memory by
        /// CalculateVirtualColumns.
        /// </summary>
        public string GetDerivation_TotalTrailblazerReceipts()
        {
            return "(0.0)";
        }

        /// <summary>
        /// The source is TB011547, and the date test uses CL011550.
        /// </summary>
        public string GetDerivation_TransfersInTrailBlazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL011550", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL011548) FROM TB011547 WHERE " + str + ")";
        }

        /// <summary>
        /// The source is TB011570, and the date test uses CL011573.
        /// </summary>
        public string GetDerivation_TransfersOutTrailBlazer()
        {
            string str = "";

            str = StringFromAnd(context, str,
                StringFromDateRange(context, "CL011573", _CL_BeginDate, _CL_EndDate));

            return "(SELECT SUM (CL011571) FROM TB011570 WHERE " + str + ")";
        }

        /// <summary>
        /// Returns the type's public properties together with its instance fields, both public and
        /// non-public. That captures the protected descriptor fields, while static members such as
        /// _StaticData and the constants are left out because Instance is the only scope flag
        /// requested.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
        }

        /// <summary>
        /// No references to other tables are registered.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {

        }

        /// <summary>
        /// TableName and TableId carry the same number, 45370, matching the naming pattern of the
        /// column constants. SqlInitialize is called last, after every table property has been
        /// assigned.
        /// </summary>
        public override void SetTableInfo()
        {
            SkipExport = true;
            TableName = "TB045370";
            TableId = 45370;
            ViewName = "viewAriFiling";
            DisplayName = "Aristotle FEC Filing";
            SymbolicName = "AriFiling";
            TriggersSupplied = true;
            SqlInitialize();
        }
    }
}
