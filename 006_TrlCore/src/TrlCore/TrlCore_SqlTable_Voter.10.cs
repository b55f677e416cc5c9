/*
 * Builds the voter table's decimal and integer column descriptors marked VirtualColumnDescriptor,
 * each one on the first read of its property. Every getter follows the same path. If its backing
 * field is null, it calls CreateDescDecimal (CreateDescInteger for AddressCount) with the column's
 * _ID_ field, its _CL_ field, its name as a string literal and a derivation method. It stores the
 * result, sets that column's flags, and returns the object. Later reads return that same cached
 * instance. The backing, _ID_ and _CL_ fields are members of this partial class, and nothing here
 * resets a backing field once it is set.
 */
using System.Xml.Serialization;
using ExtCore;

// ===============================================================================

namespace TrlCore
{
    // ===========================================================================
    public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
    {
        // ContributionTotalUser12
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalUser12
        {
            // Built on first read and cached in _ContributionTotalUser12, with
            // GetDerivation_ContributionTotalUser12 as its derivation. The call ends with a
            // trailing true, which only some of the columns in this file pass.
            get
            {
                // This null check is the only guard. The first get creates the descriptor, and
                // every later get skips to the return. Two reads of ContributionTotalUser12
                // therefore give the same object by reference.
                if (_ContributionTotalUser12 == null)
                {
                    _ContributionTotalUser12 = CreateDescDecimal(_ID_ContributionTotalUser12,
                                                                    _CL_ContributionTotalUser12,
                                                                    "ContributionTotalUser12", 2,
                                                                    GetDerivation_ContributionTotalUser12, true);
                    // This assignment sits inside the null branch, so it runs once, before any
                    // caller gets the descriptor. After the if it would run on every read. Before
                    // the creation call it would dereference a null field on the first read.
                    _ContributionTotalUser12.SecurityRequired_Contribution = true;
                }
                // Returns the cached reference, so a flag a caller changes on this object stays
                // changed for every later reader of this table instance.
                return _ContributionTotalUser12;
            }
        }

        // ContributionTotalUserCashCheckCredit
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalUserCashCheckCredit
        {
            // The derivation method for this column is
            // GetDerivation_ContributionTotalUserCashCheckCC, which is shorter than the property
            // name, so a search for the full property name will not find it. Like
            // ContributionTotalUser12, it passes the trailing true and is marked
            // SecurityRequired_Contribution.
            get
            {
                if (_ContributionTotalUserCashCheckCredit == null)
                {
                    _ContributionTotalUserCashCheckCredit = CreateDescDecimal(_ID_ContributionTotalUserCashCheckCredit,
                                                                        _CL_ContributionTotalUserCashCheckCredit,
                                                                        "ContributionTotalUserCashCheckCredit", 2,
                                                                        GetDerivation_ContributionTotalUserCashCheckCC, true);
                    _ContributionTotalUserCashCheckCredit.SecurityRequired_Contribution = true;
                }
                return _ContributionTotalUserCashCheckCredit;
            }
        }

        // ContributionTotalYearThruPeriodEnd
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalYearThruPeriodEnd
        {
            // Unlike the two columns above, this one calls CreateDescDecimal without the trailing
            // true. It is still marked SecurityRequired_Contribution, so that flag does not depend
            // on the extra argument.
            get
            {
                if (_ContributionTotalYearThruPeriodEnd == null)
                {
                    _ContributionTotalYearThruPeriodEnd = CreateDescDecimal(_ID_ContributionTotalYearThruPeriodEnd,
                                                                    _CL_ContributionTotalYearThruPeriodEnd,
                                                                    "ContributionTotalYearThruPeriodEnd", 2,
                                                                    GetDerivation_ContributionTotalYearThruPeriodEnd);
                    _ContributionTotalYearThruPeriodEnd.SecurityRequired_Contribution = true;
                }
                return _ContributionTotalYearThruPeriodEnd;
            }
        }

        // ContributionTotalYTD
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotalYTD
        {
            // ContributionTotalYTD is the only contribution total in this file that gets no
            // SecurityRequired_Contribution flag. The one flag it sets is IsSummable.
            get
            {
                if (_ContributionTotalYTD == null)
                {
                    _ContributionTotalYTD = CreateDescDecimal(_ID_ContributionTotalYTD,
                                                                    _CL_ContributionTotalYTD,
                                                                    "ContributionTotalYTD", 2,
                                                                    GetDerivation_ContributionTotalYTD);
                    // IsSummable is set to false here, while AddressCount at the end of the file
                    // sets it to true. Each column states its own value instead of sharing one.
                    _ContributionTotalYTD.IsSummable = false;
                }
                return _ContributionTotalYTD;
            }
        }


        // EmailOpenRate
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal EmailOpenRate
        {
            // EmailOpenRate sets no flags at all. Neither SecurityRequired_Contribution nor
            // IsSummable is touched, so the descriptor keeps whatever CreateDescDecimal gave it.
            get
            {
                if (_EmailOpenRate == null)
                {
                    // The call has the usual shape: the id field, the CL field, the literal name,
                    // the argument 2 that every decimal column here passes, and the derivation
                    // method, with no trailing true.
                    _EmailOpenRate = CreateDescDecimal(_ID_EmailOpenRate,
                                                                    _CL_EmailOpenRate,
                                                                    "EmailOpenRate", 2,
                                                                    GetDerivation_EmailOpenRate);
                }
                return _EmailOpenRate;
            }
        }

        // EventContributionTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal EventContributionTotal
        {
            // Passes the trailing true and sets SecurityRequired_Contribution, the same pairing as
            // ContributionTotalUser12 and the household totals below.
            get
            {
                if (_EventContributionTotal == null)
                {
                    _EventContributionTotal = CreateDescDecimal(_ID_EventContributionTotal,
                                                                    _CL_EventContributionTotal,
                                                                    "EventContributionTotal", 2,
                                                                    GetDerivation_EventContributionTotal, true);
                    _EventContributionTotal.SecurityRequired_Contribution = true;
                }
                return _EventContributionTotal;
            }
        }

        // FriendContributionTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FriendContributionTotal
        {
            // Marked SecurityRequired_Contribution but created without the trailing true. In how
            // it is built, it matches GuaranteeTotal rather than EventContributionTotal.
            get
            {
                if (_FriendContributionTotal == null)
                {
                    _FriendContributionTotal = CreateDescDecimal(_ID_FriendContributionTotal,
                                                                    _CL_FriendContributionTotal,
                                                                    "FriendContributionTotal", 2,
                                                                    GetDerivation_FriendContributionTotal);
                    _FriendContributionTotal.SecurityRequired_Contribution = true;
                }
                return _FriendContributionTotal;
            }
        }

        // GuaranteeTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal GuaranteeTotal
        {
            // The five Guarantee columns share one shape: no trailing true,
            // SecurityRequired_Contribution set once on creation, and a GetDerivation_ method
            // whose name matches the property.
            get
            {
                if (_GuaranteeTotal == null)
                {
                    _GuaranteeTotal = CreateDescDecimal(_ID_GuaranteeTotal,
                                                                    _CL_GuaranteeTotal,
                                                                    "GuaranteeTotal", 2,
                                                                    GetDerivation_GuaranteeTotal);
                    _GuaranteeTotal.SecurityRequired_Contribution = true;
                }
                return _GuaranteeTotal;
            }
        }

        // GuaranteeTotalBeforePeriod
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal GuaranteeTotalBeforePeriod
        {
            // The getter only hands GetDerivation_GuaranteeTotalBeforePeriod to the descriptor and
            // computes nothing itself. The column's value depends entirely on that method.
            get
            {
                if (_GuaranteeTotalBeforePeriod == null)
                {
                    _GuaranteeTotalBeforePeriod = CreateDescDecimal(_ID_GuaranteeTotalBeforePeriod,
                                                                    _CL_GuaranteeTotalBeforePeriod,
                                                                    "GuaranteeTotalBeforePeriod", 2,
                                                                    GetDerivation_GuaranteeTotalBeforePeriod);
                    _GuaranteeTotalBeforePeriod.SecurityRequired_Contribution = true;
                }
                return _GuaranteeTotalBeforePeriod;
            }
        }

        // GuaranteeTotalThisPeriod
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal GuaranteeTotalThisPeriod
        {
            // Same lazy build for the this-period guarantee column. The descriptor is stored in
            // _GuaranteeTotalThisPeriod and reused on every later read.
            get
            {
                if (_GuaranteeTotalThisPeriod == null)
                {
                    _GuaranteeTotalThisPeriod = CreateDescDecimal(_ID_GuaranteeTotalThisPeriod,
                                                                    _CL_GuaranteeTotalThisPeriod,
                                                                    "GuaranteeTotalThisPeriod", 2,
                                                                    GetDerivation_GuaranteeTotalThisPeriod);
                    _GuaranteeTotalThisPeriod.SecurityRequired_Contribution = true;
                }
                return _GuaranteeTotalThisPeriod;
            }
        }

        // GuaranteeTotalThruPeriodEnd
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal GuaranteeTotalThruPeriodEnd
        {
            // The _ID_ field, _CL_ field, name string and derivation method must all carry the
            // same ThruPeriodEnd suffix. If one were copied from a neighbouring column, it would
            // still compile and would pair one column's id with another column's derivation.
            get
            {
                if (_GuaranteeTotalThruPeriodEnd == null)
                {
                    _GuaranteeTotalThruPeriodEnd = CreateDescDecimal(_ID_GuaranteeTotalThruPeriodEnd,
                                                        _CL_GuaranteeTotalThruPeriodEnd,
                                                        "GuaranteeTotalThruPeriodEnd", 2,
                                                        GetDerivation_GuaranteeTotalThruPeriodEnd);
                    _GuaranteeTotalThruPeriodEnd.SecurityRequired_Contribution = true;
                }
                return _GuaranteeTotalThruPeriodEnd;
            }
        }

        // GuaranteeTotalYearThruPeriodEnd
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal GuaranteeTotalYearThruPeriodEnd
        {
            // As in every getter here, the name passed in is a string literal. Renaming the
            // property does not rename the column name given to CreateDescDecimal.
            get
            {
                if (_GuaranteeTotalYearThruPeriodEnd == null)
                {
                    _GuaranteeTotalYearThruPeriodEnd = CreateDescDecimal(_ID_GuaranteeTotalYearThruPeriodEnd,
                                                                    _CL_GuaranteeTotalYearThruPeriodEnd,
                                                                    "GuaranteeTotalYearThruPeriodEnd", 2,
                                                                    GetDerivation_GuaranteeTotalYearThruPeriodEnd);
                    _GuaranteeTotalYearThruPeriodEnd.SecurityRequired_Contribution = true;
                }
                return _GuaranteeTotalYearThruPeriodEnd;
            }
        }

        // HouseholdContributionTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal HouseholdContributionTotal
        {
            // Passes the trailing true together with SecurityRequired_Contribution, as
            // OtherHouseholdContributionTotal further down also does.
            get
            {
                if (_HouseholdContributionTotal == null)
                {
                    _HouseholdContributionTotal = CreateDescDecimal(_ID_HouseholdContributionTotal,
                                                                    _CL_HouseholdContributionTotal,
                                                                    "HouseholdContributionTotal", 2,
                                                                    GetDerivation_HouseholdContributionTotal, true);
                    _HouseholdContributionTotal.SecurityRequired_Contribution = true;
                }
                return _HouseholdContributionTotal;
            }
        }

        // Legacy_ContributionTotalSoftCredit
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal Legacy_ContributionTotalSoftCredit
        {
            // The property, id field, CL field and name string all carry the Legacy_ prefix, but
            // the derivation is GetDerivation_ContributionTotalSoftCredit, whose name has no such
            // prefix.
            get
            {
                if (_Legacy_ContributionTotalSoftCredit == null)
                {
                    _Legacy_ContributionTotalSoftCredit = CreateDescDecimal(_ID_Legacy_ContributionTotalSoftCredit,
                                                                    _CL_Legacy_ContributionTotalSoftCredit,
                                                                    "Legacy_ContributionTotalSoftCredit", 2,
                                                                    GetDerivation_ContributionTotalSoftCredit);
                    _Legacy_ContributionTotalSoftCredit.SecurityRequired_Contribution = true;
                }
                return _Legacy_ContributionTotalSoftCredit;
            }
        }

        // MonContributions
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributions
        {
            // The Mon columns take their derivations from GetDer_ methods spelled out as
            // MonetaryContributions, not from GetDerivation_ methods, so their derivation code is
            // found under that spelling.
            get
            {
                if (_MonContributions == null)
                {
                    // Created without the trailing true. None of the Mon or NonMon columns pass
                    // it.
                    _MonContributions = CreateDescDecimal(_ID_MonContributions,
                                                                    _CL_MonContributions,
                                                                    "MonContributions", 2,
                                                                    GetDer_MonetaryContributions);
                    _MonContributions.SecurityRequired_Contribution = true;
                }
                return _MonContributions;

            }
        }

        // MonContributions_Max
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributions_Max
        {
            // The _Max suffix is carried through the id field, CL field, name string and
            // GetDer_MonetaryContributions_Max alike.
            get
            {
                if (_MonContributions_Max == null)
                {
                    _MonContributions_Max = CreateDescDecimal(_ID_MonContributions_Max,
                                                                    _CL_MonContributions_Max,
                                                                    "MonContributions_Max", 2,
                                                                    GetDer_MonetaryContributions_Max);
                    _MonContributions_Max.SecurityRequired_Contribution = true;
                }
                return _MonContributions_Max;
            }
        }

        // MonContributionsBeforePeriod
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributionsBeforePeriod
        {
            // Before-period monetary column, built once and marked SecurityRequired_Contribution
            // like the rest of the Mon group.
            get
            {
                if (_MonContributionsBeforePeriod == null)
                {
                    _MonContributionsBeforePeriod = CreateDescDecimal(_ID_MonContributionsBeforePeriod,
                                                                    _CL_MonContributionsBeforePeriod,
                                                                    "MonContributionsBeforePeriod", 2,
                                                                    GetDer_MonetaryContributionsBeforePeriod);
                    _MonContributionsBeforePeriod.SecurityRequired_Contribution = true;
                }
                return _MonContributionsBeforePeriod;
            }
        }

        // MonContributionsDateRange
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributionsDateRange
        {
            // Date-range monetary column. Any range it covers is handled inside
            // GetDer_MonetaryContributionsDateRange, since the getter passes no range of its own.
            get
            {
                if (_MonContributionsDateRange == null)
                {
                    _MonContributionsDateRange = CreateDescDecimal(_ID_MonContributionsDateRange,
                                                                    _CL_MonContributionsDateRange,
                                                                    "MonContributionsDateRange", 2,
                                                                    GetDer_MonetaryContributionsDateRange);
                    _MonContributionsDateRange.SecurityRequired_Contribution = true;
                }
                return _MonContributionsDateRange;
            }
        }

        // MonContributionsFirstAmount
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributionsFirstAmount
        {
            // First-amount monetary column. It has no NonMon counterpart in this file.
            get
            {
                if (_MonContributionsFirstAmount == null)
                {
                    _MonContributionsFirstAmount = CreateDescDecimal(_ID_MonContributionsFirstAmount,
                                                                    _CL_MonContributionsFirstAmount,
                                                                    "MonContributionsFirstAmount", 2,
                                                                    GetDer_MonetaryContributionsFirstAmount);
                    _MonContributionsFirstAmount.SecurityRequired_Contribution = true;
                }
                return _MonContributionsFirstAmount;
            }
        }

        // MonContributionsLastAmount
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributionsLastAmount
        {
            // Last-amount monetary column, built with the same call shape and flag as
            // MonContributionsFirstAmount.
            get
            {
                if (_MonContributionsLastAmount == null)
                {
                    _MonContributionsLastAmount = CreateDescDecimal(_ID_MonContributionsLastAmount,
                                                                    _CL_MonContributionsLastAmount,
                                                                    "MonContributionsLastAmount", 2,
                                                                    GetDer_MonetaryContributionsLastAmount);
                    _MonContributionsLastAmount.SecurityRequired_Contribution = true;
                }
                return _MonContributionsLastAmount;
            }
        }

        // MonContributionsThisPeriod
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributionsThisPeriod
        {
            // This-period monetary column, cached in _MonContributionsThisPeriod after the first
            // read.
            get
            {
                if (_MonContributionsThisPeriod == null)
                {
                    _MonContributionsThisPeriod = CreateDescDecimal(_ID_MonContributionsThisPeriod,
                                                                    _CL_MonContributionsThisPeriod,
                                                                    "MonContributionsThisPeriod", 2,
                                                                    GetDer_MonetaryContributionsThisPeriod);
                    _MonContributionsThisPeriod.SecurityRequired_Contribution = true;
                }
                return _MonContributionsThisPeriod;
            }
        }

        // MonContributionsThruPeriodEnd
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributionsThruPeriodEnd
        {
            // Through-period-end monetary column, wired to
            // GetDer_MonetaryContributionsThruPeriodEnd.
            get
            {
                if (_MonContributionsThruPeriodEnd == null)
                {
                    _MonContributionsThruPeriodEnd = CreateDescDecimal(_ID_MonContributionsThruPeriodEnd,
                                                                    _CL_MonContributionsThruPeriodEnd,
                                                                    "MonContributionsThruPeriodEnd", 2,
                                                                    GetDer_MonetaryContributionsThruPeriodEnd);
                    _MonContributionsThruPeriodEnd.SecurityRequired_Contribution = true;
                }
                return _MonContributionsThruPeriodEnd;
            }
        }

        // MonContributionsYearThruPeriodEnd
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal MonContributionsYearThruPeriodEnd
        {
            // Year-through-period-end monetary column. It is the last of the Mon group and is
            // built and flagged the same way.
            get
            {
                if (_MonContributionsYearThruPeriodEnd == null)
                {
                    _MonContributionsYearThruPeriodEnd = CreateDescDecimal(_ID_MonContributionsYearThruPeriodEnd,
                                                                    _CL_MonContributionsYearThruPeriodEnd,
                                                                    "MonContributionsYearThruPeriodEnd", 2,
                                                                    GetDer_MonetaryContributionsYearThruPeriodEnd);
                    _MonContributionsYearThruPeriodEnd.SecurityRequired_Contribution = true;
                }
                return _MonContributionsYearThruPeriodEnd;
            }
        }

        // NonMonContributions
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMonContributions
        {
            // The NonMon group mirrors the Mon group with GetDer_NonMonetary methods. It has no
            // _Max, FirstAmount or LastAmount column here.
            get
            {
                if (_NonMonContributions == null)
                {
                    _NonMonContributions = CreateDescDecimal(_ID_NonMonContributions,
                                                                    _CL_NonMonContributions,
                                                                    "NonMonContributions", 2,
                                                                    GetDer_NonMonetaryContributions);
                    _NonMonContributions.SecurityRequired_Contribution = true;
                }
                return _NonMonContributions;

            }
        }

        // NonMonContributionsBeforePeriod
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMonContributionsBeforePeriod
        {
            get
            {
                if (_NonMonContributionsBeforePeriod == null)
                {
                    // Like every NonMon call, this passes no trailing true, so the security flag
                    // below is the only thing set after creation.
                    _NonMonContributionsBeforePeriod = CreateDescDecimal(_ID_NonMonContributionsBeforePeriod,
                                                                    _CL_NonMonContributionsBeforePeriod,
                                                                    "NonMonContributionsBeforePeriod", 2,
                                                                    GetDer_NonMonetaryContributionsBeforePeriod);
                    _NonMonContributionsBeforePeriod.SecurityRequired_Contribution = true;
                }
                return _NonMonContributionsBeforePeriod;
            }
        }

        // NonMonContributionsDateRange
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMonContributionsDateRange
        {
            // Date-range non-monetary column, built the same way as its monetary twin
            // MonContributionsDateRange.
            get
            {
                if (_NonMonContributionsDateRange == null)
                {
                    _NonMonContributionsDateRange = CreateDescDecimal(_ID_NonMonContributionsDateRange,
                                                                    _CL_NonMonContributionsDateRange,
                                                                    "NonMonContributionsDateRange", 2,
                                                                    GetDer_NonMonetaryContributionsDateRange);
                    _NonMonContributionsDateRange.SecurityRequired_Contribution = true;
                }
                return _NonMonContributionsDateRange;
            }
        }

        // NonMonContributionsThisPeriod
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMonContributionsThisPeriod
        {
            // This-period non-monetary column, cached after its first read.
            get
            {
                if (_NonMonContributionsThisPeriod == null)
                {
                    _NonMonContributionsThisPeriod = CreateDescDecimal(_ID_NonMonContributionsThisPeriod,
                                                                    _CL_NonMonContributionsThisPeriod,
                                                                    "NonMonContributionsThisPeriod", 2,
                                                                    GetDer_NonMonetaryContributionsThisPeriod);
                    _NonMonContributionsThisPeriod.SecurityRequired_Contribution = true;
                }
                return _NonMonContributionsThisPeriod;
            }
        }

        // NonMonContributionsThruPeriodEnd
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMonContributionsThruPeriodEnd
        {
            // Through-period-end non-monetary column, wired to
            // GetDer_NonMonetaryContributionsThruPeriodEnd.
            get
            {
                if (_NonMonContributionsThruPeriodEnd == null)
                {
                    _NonMonContributionsThruPeriodEnd = CreateDescDecimal(_ID_NonMonContributionsThruPeriodEnd,
                                                                    _CL_NonMonContributionsThruPeriodEnd,
                                                                    "NonMonContributionsThruPeriodEnd", 2,
                                                                    GetDer_NonMonetaryContributionsThruPeriodEnd);
                    _NonMonContributionsThruPeriodEnd.SecurityRequired_Contribution = true;
                }
                return _NonMonContributionsThruPeriodEnd;
            }
        }

        // NonMonContributionsYearThruPeriodEnd
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal NonMonContributionsYearThruPeriodEnd
        {
            // Year-through-period-end non-monetary column, the last of the NonMon group.
            get
            {
                if (_NonMonContributionsYearThruPeriodEnd == null)
                {
                    _NonMonContributionsYearThruPeriodEnd = CreateDescDecimal(_ID_NonMonContributionsYearThruPeriodEnd,
                                                                    _CL_NonMonContributionsYearThruPeriodEnd,
                                                                    "NonMonContributionsYearThruPeriodEnd", 2,
                                                                    GetDer_NonMonetaryContributionsYearThruPeriodEnd);
                    _NonMonContributionsYearThruPeriodEnd.SecurityRequired_Contribution = true;
                }
                return _NonMonContributionsYearThruPeriodEnd;
            }
        }

        // OrderTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OrderTotal
        {
            // The three Order columns are set up for filtering rather than contribution security.
            // User filtering is turned on, committee and election filtering are turned off, and
            // SecurityRequired_Contribution is never set.
            get
            {
                if (_OrderTotal == null)
                {
                    _OrderTotal = CreateDescDecimal(_ID_OrderTotal,
                                                                    _CL_OrderTotal,
                                                                    "OrderTotal", 2,
                                                                    GetDerivation_OrderTotal);
                    // All three filter flags are set together in the null branch. Because the same
                    // object is returned afterwards, they hold for every later read unless a
                    // caller changes them on the returned instance.
                    _OrderTotal.SupportsUserFilter = true;
                    _OrderTotal.FilteringByCommitteeSupported = false;
                    _OrderTotal.FilteringByElectionSupported = false;
                }
                return _OrderTotal;
            }
        }

        // OrderTotalPaid
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OrderTotalPaid
        {
            // Paid-order column, configured with exactly the same three filter flags as
            // OrderTotal.
            get
            {
                if (_OrderTotalPaid == null)
                {
                    _OrderTotalPaid = CreateDescDecimal(_ID_OrderTotalPaid,
                                                                    _CL_OrderTotalPaid,
                                                                    "OrderTotalPaid", 2,
                                                                    GetDerivation_OrderTotalPaid);
                    _OrderTotalPaid.SupportsUserFilter = true;
                    _OrderTotalPaid.FilteringByCommitteeSupported = false;
                    _OrderTotalPaid.FilteringByElectionSupported = false;
                }
                return _OrderTotalPaid;
            }
        }

        // OrderTotalUnpaid
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OrderTotalUnpaid
        {
            // Unpaid-order column, again with user filtering on and committee and election
            // filtering off.
            get
            {
                if (_OrderTotalUnpaid == null)
                {
                    _OrderTotalUnpaid = CreateDescDecimal(_ID_OrderTotalUnpaid,
                                                                    _CL_OrderTotalUnpaid,
                                                                    "OrderTotalUnpaid", 2,
                                                                    GetDerivation_OrderTotalUnpaid);
                    _OrderTotalUnpaid.SupportsUserFilter = true;
                    _OrderTotalUnpaid.FilteringByCommitteeSupported = false;
                    _OrderTotalUnpaid.FilteringByElectionSupported = false;
                }
                return _OrderTotalUnpaid;
            }
        }

        // OtherHouseholdContributionTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OtherHouseholdContributionTotal
        {
            // Passes the trailing true and sets SecurityRequired_Contribution, the same as
            // HouseholdContributionTotal.
            get
            {
                if (_OtherHouseholdContributionTotal == null)
                {
                    _OtherHouseholdContributionTotal = CreateDescDecimal(_ID_OtherHouseholdContributionTotal,
                                                                    _CL_OtherHouseholdContributionTotal,
                                                                    "OtherHouseholdContributionTotal", 2,
                                                                    GetDerivation_OtherHouseholdContributionTotal, true);
                    _OtherHouseholdContributionTotal.SecurityRequired_Contribution = true;
                }
                return _OtherHouseholdContributionTotal;
            }
        }

        // PledgeLastPaymentAmount
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PledgeLastPaymentAmount
        {
            // PledgeLastPaymentAmount sets no flags, like EmailOpenRate. It is the only Pledge
            // column here without SecurityRequired_Contribution.
            get
            {
                if (_PledgeLastPaymentAmount == null)
                {
                    _PledgeLastPaymentAmount = CreateDescDecimal(_ID_PledgeLastPaymentAmount,
                                                                    _CL_PledgeLastPaymentAmount,
                                                                    "PledgeLastPaymentAmount", 2,
                                                                    GetDerivation_PledgeLastPaymentAmount);
                }
                return _PledgeLastPaymentAmount;
            }
        }

        // PledgeOpenTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PledgeOpenTotal
        {
            // The derivation is named GetDerivation_OpenPledgeTotal, with the words in a different
            // order from the property name PledgeOpenTotal.
            get
            {
                if (_PledgeOpenTotal == null)
                {
                    _PledgeOpenTotal = CreateDescDecimal(_ID_PledgeOpenTotal,
                                                                    _CL_PledgeOpenTotal,
                                                                    "PledgeOpenTotal", 2,
                                                                    GetDerivation_OpenPledgeTotal);
                    _PledgeOpenTotal.SecurityRequired_Contribution = true;
                }
                return _PledgeOpenTotal;
            }
        }

        // PledgeTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PledgeTotal
        {
            // Pledge total column, built without the trailing true and marked
            // SecurityRequired_Contribution.
            get
            {
                if (_PledgeTotal == null)
                {
                    _PledgeTotal = CreateDescDecimal(_ID_PledgeTotal,
                                                                    _CL_PledgeTotal,
                                                                    "PledgeTotal", 2,
                                                                    GetDerivation_PledgeTotal);
                    _PledgeTotal.SecurityRequired_Contribution = true;
                }
                return _PledgeTotal;
            }
        }

        // PledgeTotalForEvent
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PledgeTotalForEvent
        {
            // This is the only column in the file created without a derivation method.
            // CreateDescDecimal gets just four arguments, and the Derivation property is set
            // afterwards.
            get
            {
                if (_PledgeTotalForEvent == null)
                {
                    _PledgeTotalForEvent = CreateDescDecimal(_ID_PledgeTotalForEvent,
                                                                    _CL_PledgeTotalForEvent,
                                                                    "PledgeTotalForEvent", 2);
                    // The Derivation is the fixed literal "0.00" instead of a method result.
                    // Because it is assigned only when the descriptor is first built, a change
                    // here affects every read from then on.
                    _PledgeTotalForEvent.Derivation = "0.00";
                    _PledgeTotalForEvent.SecurityRequired_Contribution = true;
                }
                return _PledgeTotalForEvent;
            }
        }

        // PledgeTotalWrittenOff
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PledgeTotalWrittenOff
        {
            // Written-off pledge column, using GetDerivation_PledgeTotalWrittenOff and the usual
            // security flag.
            get
            {
                if (_PledgeTotalWrittenOff == null)
                {
                    _PledgeTotalWrittenOff = CreateDescDecimal(_ID_PledgeTotalWrittenOff,
                                                                    _CL_PledgeTotalWrittenOff,
                                                                    "PledgeTotalWrittenOff", 2,
                                                                    GetDerivation_PledgeTotalWrittenOff);
                    _PledgeTotalWrittenOff.SecurityRequired_Contribution = true;
                }
                return _PledgeTotalWrittenOff;
            }
        }

        // SoftCreditTotal
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal SoftCreditTotal
        {
            // Built with the trailing true and SecurityRequired_Contribution. Unlike the columns
            // above, this property also has a setter.
            get
            {
                if (_SoftCreditTotal == null)
                {
                    _SoftCreditTotal = CreateDescDecimal(_ID_SoftCreditTotal,
                                                                    _CL_SoftCreditTotal,
                                                                    "SoftCreditTotal", 2,
                                                                    GetDerivation_SoftCreditTotal, true);
                    _SoftCreditTotal.SecurityRequired_Contribution = true;
                }
                return _SoftCreditTotal;
            }

            // An assignment such as voter.SoftCreditTotal = other compiles and returns normally,
            // but _SoftCreditTotal is left as it was. The next get still returns the cached
            // descriptor, or builds one if none exists yet.
            set
            {
                // won't do anything
            }

        }

        // SoftCreditTotalUser01
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal SoftCreditTotalUser01
        {
            // First of the four numbered soft-credit columns. Each one passes the trailing true,
            // sets the security flag, and has an empty setter.
            get
            {
                if (_SoftCreditTotalUser01 == null)
                {
                    _SoftCreditTotalUser01 = CreateDescDecimal(_ID_SoftCreditTotalUser01,
                                                                    _CL_SoftCreditTotalUser01,
                                                                    "SoftCreditTotalUser01", 2,
                                                                    GetDerivation_SoftCreditTotalUser01, true);
                    _SoftCreditTotalUser01.SecurityRequired_Contribution = true;
                }
                return _SoftCreditTotalUser01;
            }

            // Same empty setter as SoftCreditTotal. The property can be written to, but the
            // backing field is never touched.
            set
            {
                // won't do anything
            }

        }

        // SoftCreditTotalUser02
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal SoftCreditTotalUser02
        {
            // Second numbered soft-credit column, wired to GetDerivation_SoftCreditTotalUser02.
            get
            {
                if (_SoftCreditTotalUser02 == null)
                {
                    _SoftCreditTotalUser02 = CreateDescDecimal(_ID_SoftCreditTotalUser02,
                                                                    _CL_SoftCreditTotalUser02,
                                                                    "SoftCreditTotalUser02", 2,
                                                                    GetDerivation_SoftCreditTotalUser02, true);
                    _SoftCreditTotalUser02.SecurityRequired_Contribution = true;
                }
                return _SoftCreditTotalUser02;
            }

            // Ignored assignment. The getter above stays the only way _SoftCreditTotalUser02 is
            // ever set.
            set
            {
                // won't do anything
            }

        }

        // SoftCreditTotalUser03
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal SoftCreditTotalUser03
        {
            // Third numbered soft-credit column, identical in shape to User01 and User02 apart
            // from its suffix.
            get
            {
                if (_SoftCreditTotalUser03 == null)
                {
                    _SoftCreditTotalUser03 = CreateDescDecimal(_ID_SoftCreditTotalUser03,
                                                                    _CL_SoftCreditTotalUser03,
                                                                    "SoftCreditTotalUser03", 2,
                                                                    GetDerivation_SoftCreditTotalUser03, true);
                    _SoftCreditTotalUser03.SecurityRequired_Contribution = true;
                }
                return _SoftCreditTotalUser03;
            }

            // Ignored assignment, as for the other soft-credit columns.
            set
            {
                // won't do anything
            }

        }

        // SoftCreditTotalUser04
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal SoftCreditTotalUser04
        {
            // Fourth numbered soft-credit column, wired to GetDerivation_SoftCreditTotalUser04.
            get
            {
                if (_SoftCreditTotalUser04 == null)
                {
                    _SoftCreditTotalUser04 = CreateDescDecimal(_ID_SoftCreditTotalUser04,
                                                                    _CL_SoftCreditTotalUser04,
                                                                    "SoftCreditTotalUser04", 2,
                                                                    GetDerivation_SoftCreditTotalUser04, true);
                    _SoftCreditTotalUser04.SecurityRequired_Contribution = true;
                }
                return _SoftCreditTotalUser04;
            }

            // Ignored assignment. Replacing a soft-credit descriptor would need a change to its
            // backing field, not to this setter.
            set
            {
                // won't do anything
            }

        }

        // AddressCount
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger AddressCount
        {
            // AddressCount is the only integer column. It calls CreateDescInteger, which takes no
            // argument 2, and sets IsSummable to true, the opposite of ContributionTotalYTD.
            get
            {
                if (_AddressCount == null)
                {
                    _AddressCount = CreateDescInteger(_ID_AddressCount,
                                                                    _CL_AddressCount,
                                                                    "AddressCount",
                                                                    GetDerivation_AddressCount);
                    // Set once inside the null branch, so later reads return the descriptor with
                    // IsSummable already true.
                    _AddressCount.IsSummable = true;
                }
                return _AddressCount;
            }

        }

    }
}
