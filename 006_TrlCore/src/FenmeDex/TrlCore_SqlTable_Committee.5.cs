using ExtCore;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace TrlCore
{
#region SQL Connectivity Class

    ///	<summary>
    ///	See <seealso cref="FenmeDex_SqlTable"/>.
    ///	</summary>
    public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
    {
        /// <summary>
        /// The trailing true argument to CreateDescDecimal appears only on properties that carry
        /// LicenseDatabaseOnly. When a new column is added, keep the attribute and the argument
        /// together.
        /// </summary>
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotal_NonProfitManager
        {
            get
            {
                // The descriptor is built on first access and cached in the backing field, so
                // later reads return the same instance. The 2 is the decimal places used for this
                // column.
                if (_ContributionTotal_NonProfitManager == null) { _ContributionTotal_NonProfitManager = CreateDescDecimal(_ID_ContributionTotal_NonProfitManager, _CL_ContributionTotal_NonProfitManager, "ContributionTotal_NonProfitManager", 2, GetDer_ContributionTotal_NonProfitManager, true); }
                return _ContributionTotal_NonProfitManager;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotal_Other
        {
            get
            {
                if (_ContributionTotal_Other == null) { _ContributionTotal_Other = CreateDescDecimal(_ID_ContributionTotal_Other, _CL_ContributionTotal_Other, "ContributionTotal_Other", 2, GetDer_ContributionTotal_Other, true); }
                return _ContributionTotal_Other;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotal_PacManager
        {
            get
            {
                if (_ContributionTotal_PacManager == null) { _ContributionTotal_PacManager = CreateDescDecimal(_ID_ContributionTotal_PacManager, _CL_ContributionTotal_PacManager, "ContributionTotal_PacManager", 2, GetDer_ContributionTotal_PacManager, true); }
                return _ContributionTotal_PacManager;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotal_Reconcile
        {
            get
            {
                if (_ContributionTotal_Reconcile == null) { _ContributionTotal_Reconcile = CreateDescDecimal(_ID_ContributionTotal_Reconcile, _CL_ContributionTotal_Reconcile, "ContributionTotal_Reconcile", 2, GetDer_ContributionTotal_Reconcile, true); }
                return _ContributionTotal_Reconcile;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalUser01
        {
            get
            {
                // These User columns combine three flags. SecurityRequired_Contribution ties them
                // to contribution access. SupportsUserFilter allows per-user filtering. Depricate
                // marks the column as deprecated. All three are set inside the creation block, so
                // they are applied once, before the cached instance is first returned.
                if (_ContributionTotalUser01 == null) { _ContributionTotalUser01 = CreateDescDecimal(_ID_ContributionTotalUser01, _CL_ContributionTotalUser01, "ContributionTotalUser01", 2, GetDer_ContributionTotalUser01); _ContributionTotalUser01.SecurityRequired_Contribution = true; _ContributionTotalUser01.SupportsUserFilter = true; _ContributionTotalUser01.Depricate = true; }
                return _ContributionTotalUser01;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalUser02
        {
            get
            {
                if (_ContributionTotalUser02 == null) { _ContributionTotalUser02 = CreateDescDecimal(_ID_ContributionTotalUser02, _CL_ContributionTotalUser02, "ContributionTotalUser02", 2, GetDer_ContributionTotalUser02); _ContributionTotalUser02.SecurityRequired_Contribution = true; _ContributionTotalUser02.SupportsUserFilter = true; _ContributionTotalUser02.Depricate = true; }
                return _ContributionTotalUser02;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalUser03
        {
            get
            {
                if (_ContributionTotalUser03 == null) { _ContributionTotalUser03 = CreateDescDecimal(_ID_ContributionTotalUser03, _CL_ContributionTotalUser03, "ContributionTotalUser03", 2, GetDer_ContributionTotalUser03); _ContributionTotalUser03.SecurityRequired_Contribution = true; _ContributionTotalUser03.SupportsUserFilter = true; _ContributionTotalUser03.Depricate = true; }
                return _ContributionTotalUser03;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalUser04
        {
            get
            {
                if (_ContributionTotalUser04 == null) { _ContributionTotalUser04 = CreateDescDecimal(_ID_ContributionTotalUser04, _CL_ContributionTotalUser04, "ContributionTotalUser04", 2, GetDer_ContributionTotalUser04); _ContributionTotalUser04.SecurityRequired_Contribution = true; _ContributionTotalUser04.SupportsUserFilter = true; _ContributionTotalUser04.Depricate = true; }
                return _ContributionTotalUser04;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal DemoConversionRate
        {
            get
            {
                // Rates are marked not summable because adding per-row rates gives a meaningless
                // total. For example, 3 of 10 demos and 5 of 10 demos are 30% and 50%; the sum is
                // 80%, but the pooled rate is 8 of 20, or 40%.
                if (_DemoConversionRate == null) { _DemoConversionRate = CreateDescDecimal(_ID_DemoConversionRate, _CL_DemoConversionRate, "DemoConversionRate", 2, GetDer_DemoConversionRate, true); _DemoConversionRate.IsSummable = false; }
                return _DemoConversionRate;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal DemoConversionRate_CampaignManager
        {
            get
            {
                // This rate is limited to the campaign manager group and, like the overall rate,
                // is marked not summable.
                if (_DemoConversionRate_CampaignManager == null) { _DemoConversionRate_CampaignManager = CreateDescDecimal(_ID_DemoConversionRate_CampaignManager, _CL_DemoConversionRate_CampaignManager, "DemoConversionRate_CampaignManager", 2, GetDer_DemoConversionRate_CampaignManager, true); _DemoConversionRate_CampaignManager.IsSummable = false; }
                return _DemoConversionRate_CampaignManager;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal DemoConversionRate_NonProfitManager
        {
            get
            {
                // This is the non-profit manager rate. The _Cpt, _Oth and _SA variants below are
                // further subsets of this group, and each has its own getter.
                if (_DemoConversionRate_NonProfitManager == null) { _DemoConversionRate_NonProfitManager = CreateDescDecimal(_ID_DemoConversionRate_NonProfitManager, _CL_DemoConversionRate_NonProfitManager, "DemoConversionRate_NonProfitManager", 2, GetDer_DemoConversionRate_NonProfitManager, true); _DemoConversionRate_NonProfitManager.IsSummable = false; }
                return _DemoConversionRate_NonProfitManager;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal DemoConversionRate_NonProfitMgr_Cpt
        {
            get
            {
                // The property name is abbreviated (_Mgr_Cpt), but the getter passed here has the
                // longer _Manager_Capt name. Searches by name must allow for both forms.
                if (_DemoConversionRate_NonProfitMgr_Cpt == null) { _DemoConversionRate_NonProfitMgr_Cpt = CreateDescDecimal(_ID_DemoConversionRate_NonProfitMgr_Cpt, _CL_DemoConversionRate_NonProfitMgr_Cpt, "DemoConversionRate_NonProfitMgr_Cpt", 2, GetDer_DemoConversionRate_NonProfitManager_Capt, true); _DemoConversionRate_NonProfitMgr_Cpt.IsSummable = false; }
                return _DemoConversionRate_NonProfitMgr_Cpt;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal DemoConversionRate_NonProfitMgr_Oth
        {
            get
            {
                // This property is bound to the getter passed on this line. A change to how it
                // derives its value must be made in that getter.
                if (_DemoConversionRate_NonProfitMgr_Oth == null) { _DemoConversionRate_NonProfitMgr_Oth = CreateDescDecimal(_ID_DemoConversionRate_NonProfitMgr_Oth, _CL_DemoConversionRate_NonProfitMgr_Oth, "DemoConversionRate_NonProfitMgr_Oth", 2, GetDer_DemoConversionRate_NonProfitManager_Capt, true); _DemoConversionRate_NonProfitMgr_Oth.IsSummable = false; }
                return _DemoConversionRate_NonProfitMgr_Oth;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal DemoConversionRate_NonProfitMgr_SA
        {
            get
            {
                // This rate for the _SA subset uses its own getter,
                // GetDer_DemoConversionRate_NonProfitManager_SA.
                if (_DemoConversionRate_NonProfitMgr_SA == null) { _DemoConversionRate_NonProfitMgr_SA = CreateDescDecimal(_ID_DemoConversionRate_NonProfitMgr_SA, _CL_DemoConversionRate_NonProfitMgr_SA, "DemoConversionRate_NonProfitMgr_SA", 2, GetDer_DemoConversionRate_NonProfitManager_SA, true); _DemoConversionRate_NonProfitMgr_SA.IsSummable = false; }
                return _DemoConversionRate_NonProfitMgr_SA;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal DemoConversionRate_PacManager
        {
            get
            {
                if (_DemoConversionRate_PacManager == null) { _DemoConversionRate_PacManager = CreateDescDecimal(_ID_DemoConversionRate_PacManager, _CL_DemoConversionRate_PacManager, "DemoConversionRate_PacManager", 2, GetDer_DemoConversionRate_PacManager, true); _DemoConversionRate_PacManager.IsSummable = false; }
                return _DemoConversionRate_PacManager;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureTotal
        {
            get
            {
                // ExpenditureTotal allows user filtering but has no contribution security flag.
                // Only the contribution-based columns in this class set
                // SecurityRequired_Contribution.
                if (_ExpenditureTotal == null) { _ExpenditureTotal = CreateDescDecimal(_ID_ExpenditureTotal, _CL_ExpenditureTotal, "ExpenditureTotal", 2, GetDer_ExpenditureTotal); _ExpenditureTotal.SupportsUserFilter = true; }
                return _ExpenditureTotal;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureTotalUser01
        {
            get
            {
                // The expenditure User columns are deprecated and filterable like the contribution
                // User columns. Unlike those, they do not require contribution security.
                if (_ExpenditureTotalUser01 == null) { _ExpenditureTotalUser01 = CreateDescDecimal(_ID_ExpenditureTotalUser01, _CL_ExpenditureTotalUser01, "ExpenditureTotalUser01", 2, GetDer_ExpenditureTotalUser01); _ExpenditureTotalUser01.SupportsUserFilter = true; _ExpenditureTotalUser01.Depricate = true; }
                return _ExpenditureTotalUser01;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureTotalUser02
        {
            get
            {
                if (_ExpenditureTotalUser02 == null) { _ExpenditureTotalUser02 = CreateDescDecimal(_ID_ExpenditureTotalUser02, _CL_ExpenditureTotalUser02, "ExpenditureTotalUser02", 2, GetDer_ExpenditureTotalUser02); _ExpenditureTotalUser02.SupportsUserFilter = true; _ExpenditureTotalUser02.Depricate = true; }
                return _ExpenditureTotalUser02;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureTotalUser03
        {
            get
            {
                if (_ExpenditureTotalUser03 == null) { _ExpenditureTotalUser03 = CreateDescDecimal(_ID_ExpenditureTotalUser03, _CL_ExpenditureTotalUser03, "ExpenditureTotalUser03", 2, GetDer_ExpenditureTotalUser03); _ExpenditureTotalUser03.SupportsUserFilter = true; _ExpenditureTotalUser03.Depricate = true; }
                return _ExpenditureTotalUser03;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ExpenditureTotalUser04
        {
            get
            {
                if (_ExpenditureTotalUser04 == null) { _ExpenditureTotalUser04 = CreateDescDecimal(_ID_ExpenditureTotalUser04, _CL_ExpenditureTotalUser04, "ExpenditureTotalUser04", 2, GetDer_ExpenditureTotalUser04); _ExpenditureTotalUser04.SupportsUserFilter = true; _ExpenditureTotalUser04.Depricate = true; }
                return _ExpenditureTotalUser04;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal NewContributionTotal
        {
            get
            {
                // The new-contribution totals are licence-restricted amounts with 2 decimal
                // places. They pass the licence flag to CreateDescDecimal but set no extra
                // properties.
                if (_NewContributionTotal == null) { _NewContributionTotal = CreateDescDecimal(_ID_NewContributionTotal, _CL_NewContributionTotal, "NewContributionTotal", 2, GetDer_NewContributionTotal, true); }
                return _NewContributionTotal;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal NewContributionTotal_CampaignMgr
        {
            get
            {
                // The property suffix _CampaignMgr maps to the getter named _CampaignManager.
                // Property names are shortened forms, while getter names are spelled out in full.
                if (_NewContributionTotal_CampaignMgr == null) { _NewContributionTotal_CampaignMgr = CreateDescDecimal(_ID_NewContributionTotal_CampaignMgr, _CL_NewContributionTotal_CampaignMgr, "NewContributionTotal_CampaignMgr", 2, GetDer_NewContributionTotal_CampaignManager, true); }
                return _NewContributionTotal_CampaignMgr;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal NewContributionTotal_NonProfitMgr
        {
            get
            {
                if (_NewContributionTotal_NonProfitMgr == null) { _NewContributionTotal_NonProfitMgr = CreateDescDecimal(_ID_NewContributionTotal_NonProfitMgr, _CL_NewContributionTotal_NonProfitMgr, "NewContributionTotal_NonProfitMgr", 2, GetDer_NewContributionTotal_NonProfitManager, true); }
                return _NewContributionTotal_NonProfitMgr;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal NewContributionTotal_Other
        {
            get
            {
                if (_NewContributionTotal_Other == null) { _NewContributionTotal_Other = CreateDescDecimal(_ID_NewContributionTotal_Other, _CL_NewContributionTotal_Other, "NewContributionTotal_Other", 2, GetDer_NewContributionTotal_Other, true); }
                return _NewContributionTotal_Other;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal NewContributionTotal_PacMgr
        {
            get
            {
                if (_NewContributionTotal_PacMgr == null) { _NewContributionTotal_PacMgr = CreateDescDecimal(_ID_NewContributionTotal_PacMgr, _CL_NewContributionTotal_PacMgr, "NewContributionTotal_PacMgr", 2, GetDer_NewContributionTotal_PacManager, true); }
                return _NewContributionTotal_PacMgr;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PledgesDue
        {
            get
            {
                // PledgesDue sets IsSummable to true explicitly. It also requires contribution
                // security and supports user filtering.
                if (_PledgesDue == null) { _PledgesDue = CreateDescDecimal(_ID_PledgesDue, _CL_PledgesDue, "PledgesDue", 2, GetDer_PledgesDue); _PledgesDue.SecurityRequired_Contribution = true; _PledgesDue.SupportsUserFilter = true; _PledgesDue.IsSummable = true; }
                return _PledgesDue;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal RenewContributionTotal
        {
            get
            {
                // The renewal totals follow the same pattern as the new-contribution totals: each
                // one has the licence flag, 2 decimal places, and its own getter.
                if (_RenewContributionTotal == null) { _RenewContributionTotal = CreateDescDecimal(_ID_RenewContributionTotal, _CL_RenewContributionTotal, "RenewContributionTotal", 2, GetDer_RenewContributionTotal, true); }
                return _RenewContributionTotal;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal RenewContributionTotal_CampaignMgr
        {
            get
            {
                if (_RenewContributionTotal_CampaignMgr == null) { _RenewContributionTotal_CampaignMgr = CreateDescDecimal(_ID_RenewContributionTotal_CampaignMgr, _CL_RenewContributionTotal_CampaignMgr, "RenewContributionTotal_CampaignMgr", 2, GetDer_RenewContributionTotal_CampaignManager, true); }
                return _RenewContributionTotal_CampaignMgr;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal RenewContributionTotal_NonProfitMgr
        {
            get
            {
                if (_RenewContributionTotal_NonProfitMgr == null) { _RenewContributionTotal_NonProfitMgr = CreateDescDecimal(_ID_RenewContributionTotal_NonProfitMgr, _CL_RenewContributionTotal_NonProfitMgr, "RenewContributionTotal_NonProfitMgr", 2, GetDer_RenewContributionTotal_NonProfitManager, true); }
                return _RenewContributionTotal_NonProfitMgr;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal RenewContributionTotal_Other
        {
            get
            {
                if (_RenewContributionTotal_Other == null) { _RenewContributionTotal_Other = CreateDescDecimal(_ID_RenewContributionTotal_Other, _CL_RenewContributionTotal_Other, "RenewContributionTotal_Other", 2, GetDer_RenewContributionTotal_Other, true); }
                return _RenewContributionTotal_Other;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescDecimal RenewContributionTotal_PacMgr
        {
            get
            {
                if (_RenewContributionTotal_PacMgr == null) { _RenewContributionTotal_PacMgr = CreateDescDecimal(_ID_RenewContributionTotal_PacMgr, _CL_RenewContributionTotal_PacMgr, "RenewContributionTotal_PacMgr", 2, GetDer_RenewContributionTotal_PacManager, true); }
                return _RenewContributionTotal_PacMgr;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ServiceBalance
        {
            get
            {
                // The service amounts carry no licence, security or filter flags. They are created
                // with defaults apart from the 2 decimal places.
                if (_ServiceBalance == null) { _ServiceBalance = CreateDescDecimal(_ID_ServiceBalance, _CL_ServiceBalance, "ServiceBalance", 2, GetDer_ServiceBalance); }
                return _ServiceBalance;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ServiceInvoiceTotal
        {
            get
            {
                if (_ServiceInvoiceTotal == null) { _ServiceInvoiceTotal = CreateDescDecimal(_ID_ServiceInvoiceTotal, _CL_ServiceInvoiceTotal, "ServiceInvoiceTotal", 2, GetDer_ServiceInvoiceTotal); }
                return _ServiceInvoiceTotal;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ServicePaymentTotal
        {
            get
            {
                if (_ServicePaymentTotal == null) { _ServicePaymentTotal = CreateDescDecimal(_ID_ServicePaymentTotal, _CL_ServicePaymentTotal, "ServicePaymentTotal", 2, GetDer_ServicePaymentTotal); }
                return _ServicePaymentTotal;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger CanvassingCompleted
        {
            get
            {
                // Integer descriptors take no decimal places argument. This count is summable, so
                // totals can be added across rows.
                if (_CanvassingCompleted == null) { _CanvassingCompleted = CreateDescInteger(_ID_CanvassingCompleted, _CL_CanvassingCompleted, "CanvassingCompleted", GetDer_CanvassingCompleted); _CanvassingCompleted.IsSummable = true; }
                return _CanvassingCompleted;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger ContributionCount
        {
            get
            {
                // Both contribution counts require contribution security, support user filtering
                // and are summable.
                if (_ContributionCount == null) { _ContributionCount = CreateDescInteger(_ID_ContributionCount, _CL_ContributionCount, "ContributionCount", GetDer_ContributionCount); _ContributionCount.SecurityRequired_Contribution = true; _ContributionCount.SupportsUserFilter = true; _ContributionCount.IsSummable = true; }
                return _ContributionCount;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger ContributorCount
        {
            get
            {
                if (_ContributorCount == null) { _ContributorCount = CreateDescInteger(_ID_ContributorCount, _CL_ContributorCount, "ContributorCount", GetDer_ContributorCount); _ContributorCount.SecurityRequired_Contribution = true; _ContributorCount.SupportsUserFilter = true; _ContributorCount.IsSummable = true; }
                return _ContributorCount;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescInteger DemosCompleted
        {
            get
            {
                // Demo counts are summable, unlike the rates above. Because they are raw counts,
                // their sums stay meaningful across rows.
                if (_DemosCompleted == null) { _DemosCompleted = CreateDescInteger(_ID_DemosCompleted, _CL_DemosCompleted, "DemosCompleted", GetDer_DemosCompleted, true); _DemosCompleted.IsSummable = true; }
                return _DemosCompleted;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescInteger DemosCompleted_CampaignManager
        {
            get
            {
                // This count covers the campaign manager group only and is licence-restricted, as
                // shown by the true argument.
                if (_DemosCompleted_CampaignManager == null) { _DemosCompleted_CampaignManager = CreateDescInteger(_ID_DemosCompleted_CampaignManager, _CL_DemosCompleted_CampaignManager, "DemosCompleted_CampaignManager", GetDer_DemosCompleted_CampaignManager, true); _DemosCompleted_CampaignManager.IsSummable = true; }
                return _DemosCompleted_CampaignManager;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescInteger DemosCompleted_NonProfitManager
        {
            get
            {
                // This is the non-profit manager demo count. The _Cpt and _Oth counts below are
                // subsets of it.
                if (_DemosCompleted_NonProfitManager == null) { _DemosCompleted_NonProfitManager = CreateDescInteger(_ID_DemosCompleted_NonProfitManager, _CL_DemosCompleted_NonProfitManager, "DemosCompleted_NonProfitManager", GetDer_DemosCompleted_NonProfitManager, true); _DemosCompleted_NonProfitManager.IsSummable = true; }
                return _DemosCompleted_NonProfitManager;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescInteger DemosCompleted_NonProfitManager_Cpt
        {
            get
            {
                // The property suffix _Cpt maps to a getter with a longer suffix. Match on the
                // getter name when tracing how the value is derived.
                if (_DemosCompleted_NonProfitManager_Cpt == null) { _DemosCompleted_NonProfitManager_Cpt = CreateDescInteger(_ID_DemosCompleted_NonProfitManager_Cpt, _CL_DemosCompleted_NonProfitManager_Cpt, "DemosCompleted_NonProfitManager_Cpt", GetDer_DemosCompleted_NonProfitManager_Capterra, true); _DemosCompleted_NonProfitManager_Cpt.IsSummable = true; }
                return _DemosCompleted_NonProfitManager_Cpt;
            }
        }
        [LicenseDatabaseOnly, VirtualColumnDescriptor]
        public ExtCore_DescInteger DemosCompleted_NonProfitManager_Oth
        {
            get
            {
                // The property suffix _Oth maps to the getter ending in _Other.
                if (_DemosCompleted_NonProfitManager_Oth == null) { _DemosCompleted_NonProfitManager_Oth = CreateDescInteger(_ID_DemosCompleted_NonProfitManager_Oth, _CL_DemosCompleted_NonProfitManager_Oth, "DemosCompleted_NonProfitManager_Oth", GetDer_DemosCompleted_NonProfitManager_Other, true); _DemosCompleted_NonProfitManager_Oth.IsSummable = true; }
                return _DemosCompleted_NonProfitManager_Oth;
            }
        }
    }
#endregion
} // FenmeDex
