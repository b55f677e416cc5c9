using System;
using System.Data.SqlTypes;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    #region SqlTable
    /// <summary>
    /// SqlTable for TB044821 Product. 
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_Product : TrlCore_SqlTable
    {

#pragma warning disable IDE0060 // Remove unused parameter
        /// <summary>
        /// Reflection info for this SqlTable.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) 
            GetReflectionInfo()
        {
            // Properties come back public only, since GetProperties defaults to public members.
            // Fields include non-public instance fields, so the protected descriptor fields such
            // as _Code are part of the result.
            return 
                (GetType().GetProperties(),
                 GetType().GetFields( BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic ));
        }
#pragma warning restore IDE0060 // Remove unused parameter

        /// <summary>
        /// StaticData for this SqlTable.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = 
            new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Relation to parent context info.
        /// </summary>
        public new TrlCore_Context context => base.context as TrlCore_Context;

        /// <summary>
        /// StaticData for this SqlTable.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Context reference.</param>
        public TrlCore_SqlTable_Product(TrlCore_Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Context reference.</param>
        /// <param name="flgSelect">true = This table to be included in the select clause.</param>
        public TrlCore_SqlTable_Product(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Context reference.</param>
        /// <param name="sqldatabase">SQLDatabase reference.</param>
        public TrlCore_SqlTable_Product(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">Context reference.</param>
        /// <param name="sqldatabase">SQLDatabase reference.</param>
        /// <param name="flgSelect">true = This table to be included in the select clause.</param>
        public TrlCore_SqlTable_Product(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Corrects table for changes.
        /// </summary>
        /// <param name="sqlconn">SQLConn reference.</param>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>
        /// Create all descriptors.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Creates table extension object.
        /// </summary>
        public override void CreateTableExtension()
        {
            // Skipped when an extension is already present, so the lookup runs only while
            // _TableExtension is null.
            if ( _TableExtension == null )
            {
                context.global.TableExtensions.GetInstance_Product(this);
            }
        }

        /// <summary>
        /// Defines constraints for this table.
        /// </summary>
        public override void DefineConstraints()
        {
            // Each nullable id column here is tied to the key of its own table; this same column
            // pairing is used by the matching JoinOuter method below.
            DefineConstraint_Foreign(DurationUnitId, "TB052515", "CL052517");
            DefineConstraint_Foreign(ProductTypeId, "TB049184", "CL049185");
            DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
            DefineConstraint_Foreign(VenuePriceLevelId, "TB052241", "CL052242");
            // The chart and price level pair must exist together in one row of TB052241, so a
            // product cannot pair a price level with a chart it does not belong to. Both columns
            // allow NULL.
            DefineConstraint_Foreign(VenueChartId, VenuePriceLevelId, "TB052241", "CL052246", "CL052242");
        }

        /// <summary>
        /// Defines key indexes for this table.
        /// </summary>
        public override void DefineIndexes()
        {
            // Both indexes lead with EventId, so lookups filtered by event can use either one. The
            // second adds VenuePriceLevelId ahead of Description for lookups by event and price
            // level.
            DefineIndex(EventId, Description);
            DefineIndex(EventId, VenuePriceLevelId, Description);
        }
        #region Descriptors

        /// <summary>
        /// Table descriptor for CL044817 Code.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Code
        {
            get
            {
                if ( _Code == null )
                {
                    // Every descriptor below is built on first access and then cached in its
                    // field, so all callers on one instance share the same descriptor object.
                    _Code = CreateDescString(_ID_Code, _CL_Code, "Code", 50);
                }
                return _Code;
            }
        }
        /// <summary>
        /// Table descriptor for CL044817 Code.
        /// </summary>
        protected ExtCore_DescString _Code;
        /// <summary>
        /// Library number for CL044817 Code.
        /// </summary>
        public const int _ID_Code = 44817;
        /// <summary>
        /// Column name for CL044817 Code.
        /// </summary>
        public const string _CL_Code = "CL044817";

        /// <summary>
        /// Table descriptor for CL049660 ConsiderCompleteWhenOrdered.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ConsiderCompleteWhenOrdered
        {
            get
            {
                if ( _ConsiderCompleteWhenOrdered == null )
                {
                    _ConsiderCompleteWhenOrdered = CreateDescBool(_ID_ConsiderCompleteWhenOrdered, _CL_ConsiderCompleteWhenOrdered, "ConsiderCompleteWhenOrdered");
                }
                return _ConsiderCompleteWhenOrdered;
            }
        }
        /// <summary>
        /// Table descriptor for CL049660 ConsiderCompleteWhenOrdered.
        /// </summary>
        protected ExtCore_DescBool _ConsiderCompleteWhenOrdered;
        /// <summary>
        /// Library number for CL049660 ConsiderCompleteWhenOrdered.
        /// </summary>
        public const int _ID_ConsiderCompleteWhenOrdered = 49660;
        /// <summary>
        /// Column name for CL049660 ConsiderCompleteWhenOrdered.
        /// </summary>
        public const string _CL_ConsiderCompleteWhenOrdered = "CL049660";

        /// <summary>
        /// Table descriptor for CL046069 IsSalesTaxExempt.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IsSalesTaxExempt
        {
            get
            {
                if ( _IsSalesTaxExempt == null )
                {
                    _IsSalesTaxExempt = CreateDescBool(_ID_IsSalesTaxExempt, _CL_IsSalesTaxExempt, "IsSalesTaxExempt");
                }
                return _IsSalesTaxExempt;
            }
        }
        /// <summary>
        /// Table descriptor for CL046069 IsSalesTaxExempt.
        /// </summary>
        protected ExtCore_DescBool _IsSalesTaxExempt;
        /// <summary>
        /// Library number for CL046069 IsSalesTaxExempt.
        /// </summary>
        public const int _ID_IsSalesTaxExempt = 46069;
        /// <summary>
        /// Column name for CL046069 IsSalesTaxExempt.
        /// </summary>
        public const string _CL_IsSalesTaxExempt = "CL046069";

        /// <summary>
        /// Table descriptor for CL009077 ItemHasFreeShipping.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool ItemHasFreeShipping
        {
            get
            {
                if ( _ItemHasFreeShipping == null )
                {
                    _ItemHasFreeShipping = CreateDescBool(_ID_ItemHasFreeShipping, _CL_ItemHasFreeShipping, "ItemHasFreeShipping");
                }
                return _ItemHasFreeShipping;
            }
        }
        /// <summary>
        /// Table descriptor for CL009077 ItemHasFreeShipping.
        /// </summary>
        protected ExtCore_DescBool _ItemHasFreeShipping;
        /// <summary>
        /// Library number for CL009077 ItemHasFreeShipping.
        /// </summary>
        public const int _ID_ItemHasFreeShipping = 9077;
        /// <summary>
        /// Column name for CL009077 ItemHasFreeShipping.
        /// </summary>
        public const string _CL_ItemHasFreeShipping = "CL009077";

        /// <summary>
        /// Table descriptor for CL044819 Description.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if ( _Description == null )
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 850, true, false);
                }
                return _Description;
            }
        }
        /// <summary>
        /// Table descriptor for CL044819 Description.
        /// </summary>
        protected ExtCore_DescString _Description;
        /// <summary>
        /// Library number for CL044819 Description.
        /// </summary>
        public const int _ID_Description = 44819;
        /// <summary>
        /// Column name for CL044819 Description.
        /// </summary>
        public const string _CL_Description = "CL044819";

        /// <summary>
        /// Table descriptor for CL056429 DescriptionWithEventSuffix.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString DescriptionWithEventSuffix
        {
            get
            {
                if ( _DescriptionWithEventSuffix == null )
                {
                    // Virtual column. Its SQL is assembled from Description and, when joined, the
                    // event name; it is not stored in the table.
                    _DescriptionWithEventSuffix = CreateDescString(_ID_DescriptionWithEventSuffix, _CL_DescriptionWithEventSuffix, "DescriptionWithEventSuffix", 255, new ExtCore_Delegate_GetDerivation( delegate () {

                        // Column derivation supplied by the user.
                        var strSql = "(";

                        strSql += Description.GetQualifiedSqlColName();
                        // The event name is appended only when JoinOuter_Event has run before this
                        // derivation is requested. The check runs when the SQL is built, not when
                        // the descriptor is created. Without the join the column is the plain
                        // description.
                        if (sqlevent != null )
                        {
                            strSql += " + ' (' + ";
                            strSql += sqlevent.EventName.GetQualifiedSqlColName();
                            strSql += " + ')'";
                        }
                        strSql += ")";
                        // Description allows 850 characters but this descriptor is 255. The result
                        // is cut to 255 so it fits. "Lawn Sign" with event "Rally" gives "Lawn
                        // Sign (Rally)".
                        strSql = $@"LEFT({strSql},255)";
                        return strSql;
                    }));
                }
                return _DescriptionWithEventSuffix;
            }
        }
        /// <summary>
        /// Table descriptor for CL056429 DescriptionWithEventSuffix.
        /// </summary>
        protected ExtCore_DescString _DescriptionWithEventSuffix;
        /// <summary>
        /// Library number for CL056429 DescriptionWithEventSuffix.
        /// </summary>
        public const int _ID_DescriptionWithEventSuffix = 56429;
        /// <summary>
        /// Column name for CL056429 DescriptionWithEventSuffix.
        /// </summary>
        public const string _CL_DescriptionWithEventSuffix = "CL056429";

        /// <summary>
        /// Table descriptor for CL044818 Image_Will_Retire_this_PRH.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescImage Image_Will_Retire_this_PRH
        {
            get
            {
                if ( _Image_Will_Retire_this_PRH == null )
                {
                    _Image_Will_Retire_this_PRH = CreateDescImage(_ID_Image_Will_Retire_this_PRH, _CL_Image_Will_Retire_this_PRH, "Image_Will_Retire_this_PRH");
                    // This image column is left out when an SQL builder is created from the
                    // table's descriptors.
                    _Image_Will_Retire_this_PRH.SkipWhenCreatingSqlBuilder = true;
                }
                return _Image_Will_Retire_this_PRH;
            }
        }
        /// <summary>
        /// Table descriptor for CL044818 Image_Will_Retire_this_PRH.
        /// </summary>
        protected ExtCore_DescImage _Image_Will_Retire_this_PRH;
        /// <summary>
        /// Library number for CL044818 Image_Will_Retire_this_PRH.
        /// </summary>
        public const int _ID_Image_Will_Retire_this_PRH = 44818;
        /// <summary>
        /// Column name for CL044818 Image_Will_Retire_this_PRH.
        /// </summary>
        public const string _CL_Image_Will_Retire_this_PRH = "CL044818";

        /// <summary>
        /// Table descriptor for CL049181 Capacity.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger Capacity
        {
            get
            {
                if ( _Capacity == null )
                {
                    _Capacity = CreateDescInteger(_ID_Capacity, _CL_Capacity, "Capacity");
                    // Capacity and the quantity columns are marked summable.
                    _Capacity.IsSummable = true;
                }
                return _Capacity;
            }
        }
        /// <summary>
        /// Table descriptor for CL049181 Capacity.
        /// </summary>
        protected ExtCore_DescInteger _Capacity;
        /// <summary>
        /// Library number for CL049181 Capacity.
        /// </summary>
        public const int _ID_Capacity = 49181;
        /// <summary>
        /// Column name for CL049181 Capacity.
        /// </summary>
        public const string _CL_Capacity = "CL049181";

        /// <summary>
        /// Table descriptor for CL052514 DurationQuantity.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DurationQuantity
        {
            get
            {
                if ( _DurationQuantity == null )
                {
                    _DurationQuantity = CreateDescInteger(_ID_DurationQuantity, _CL_DurationQuantity, "DurationQuantity");
                }
                return _DurationQuantity;
            }
        }
        /// <summary>
        /// Table descriptor for CL052514 DurationQuantity.
        /// </summary>
        protected ExtCore_DescInteger _DurationQuantity;
        /// <summary>
        /// Library number for CL052514 DurationQuantity.
        /// </summary>
        public const int _ID_DurationQuantity = 52514;
        /// <summary>
        /// Column name for CL052514 DurationQuantity.
        /// </summary>
        public const string _CL_DurationQuantity = "CL052514";

        /// <summary>
        /// Table descriptor for CL052513 DurationUnitId.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger DurationUnitId
        {
            get
            {
                if ( _DurationUnitId == null )
                {
                    _DurationUnitId = CreateDescInteger(_ID_DurationUnitId, _CL_DurationUnitId, "DurationUnitId");
                    // DurationUnitId allows NULL. GetMembershipDateRange throws for any unit id
                    // outside its four cases.
                    _DurationUnitId.NullAllowed = true;
                }
                return _DurationUnitId;
            }
        }
        /// <summary>
        /// Table descriptor for CL052513 DurationUnitId.
        /// </summary>
        protected ExtCore_DescInteger _DurationUnitId;
        /// <summary>
        /// Library number for CL052513 DurationUnitId.
        /// </summary>
        public const int _ID_DurationUnitId = 52513;
        /// <summary>
        /// Column name for CL052513 DurationUnitId.
        /// </summary>
        public const string _CL_DurationUnitId = "CL052513";

        /// <summary>
        /// Table descriptor for CL049180 EventId.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger EventId
        {
            get
            {
                if ( _EventId == null )
                {
                    _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
                    // EventId allows NULL, so the Event join is outer and products without an
                    // event are still returned.
                    _EventId.NullAllowed = true;
                }
                return _EventId;
            }
        }
        /// <summary>
        /// Table descriptor for CL049180 EventId.
        /// </summary>
        protected ExtCore_DescInteger _EventId;
        /// <summary>
        /// Library number for CL049180 EventId.
        /// </summary>
        public const int _ID_EventId = 49180;
        /// <summary>
        /// Column name for CL049180 EventId.
        /// </summary>
        public const string _CL_EventId = "CL049180";

        /// <summary>
        /// Table descriptor for CL049182 MaxOrderQuantity.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger MaxOrderQuantity
        {
            get
            {
                if ( _MaxOrderQuantity == null )
                {
                    _MaxOrderQuantity = CreateDescInteger(_ID_MaxOrderQuantity, _CL_MaxOrderQuantity, "MaxOrderQuantity");
                    _MaxOrderQuantity.IsSummable = true;
                }
                return _MaxOrderQuantity;
            }
        }
        /// <summary>
        /// Table descriptor for CL049182 MaxOrderQuantity.
        /// </summary>
        protected ExtCore_DescInteger _MaxOrderQuantity;
        /// <summary>
        /// Library number for CL049182 MaxOrderQuantity.
        /// </summary>
        public const int _ID_MaxOrderQuantity = 49182;
        /// <summary>
        /// Column name for CL049182 MaxOrderQuantity.
        /// </summary>
        public const string _CL_MaxOrderQuantity = "CL049182";

        /// <summary>
        /// Table descriptor for CL049183 MembershipBackDateGracePeriod.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger MembershipBackDateGracePeriod
        {
            get
            {
                if ( _MembershipBackDateGracePeriod == null )
                {
                    _MembershipBackDateGracePeriod = CreateDescInteger(_ID_MembershipBackDateGracePeriod, _CL_MembershipBackDateGracePeriod, "MembershipBackDateGracePeriod");
                }
                return _MembershipBackDateGracePeriod;
            }
        }
        /// <summary>
        /// Table descriptor for CL049183 MembershipBackDateGracePeriod.
        /// </summary>
        protected ExtCore_DescInteger _MembershipBackDateGracePeriod;
        /// <summary>
        /// Library number for CL049183 MembershipBackDateGracePeriod.
        /// </summary>
        public const int _ID_MembershipBackDateGracePeriod = 49183;
        /// <summary>
        /// Column name for CL049183 MembershipBackDateGracePeriod.
        /// </summary>
        public const string _CL_MembershipBackDateGracePeriod = "CL049183";

        /// <summary>
        /// Table descriptor for CL052552 MembershipOnBehalfOfOrganization.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool MembershipOnBehalfOfOrganization
        {
            get
            {
                if ( _MembershipOnBehalfOfOrganization == null )
                {
                    _MembershipOnBehalfOfOrganization = CreateDescBool(_ID_MembershipOnBehalfOfOrganization, _CL_MembershipOnBehalfOfOrganization, "MembershipOnBehalfOfOrganization");
                }
                return _MembershipOnBehalfOfOrganization;
            }
        }
        /// <summary>
        /// Table descriptor for CL052552 MembershipOnBehalfOfOrganization.
        /// </summary>
        protected ExtCore_DescBool _MembershipOnBehalfOfOrganization;
        /// <summary>
        /// Library number for CL052552 MembershipOnBehalfOfOrganization.
        /// </summary>
        public const int _ID_MembershipOnBehalfOfOrganization = 52552;
        /// <summary>
        /// Column name for CL052552 MembershipOnBehalfOfOrganization.
        /// </summary>
        public const string _CL_MembershipOnBehalfOfOrganization = "CL052552";

        /// <summary>
        /// Table descriptor for CL052525 MembershipPortalAccess.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool MembershipPortalAccess
        {
            get
            {
                if ( _MembershipPortalAccess == null )
                {
                    _MembershipPortalAccess = CreateDescBool(_ID_MembershipPortalAccess, _CL_MembershipPortalAccess, "MembershipPortalAccess");
                }
                return _MembershipPortalAccess;
            }
        }
        /// <summary>
        /// Table descriptor for CL052525 MembershipPortalAccess.
        /// </summary>
        protected ExtCore_DescBool _MembershipPortalAccess;
        /// <summary>
        /// Library number for CL052525 MembershipPortalAccess.
        /// </summary>
        public const int _ID_MembershipPortalAccess = 52525;
        /// <summary>
        /// Column name for CL052525 MembershipPortalAccess.
        /// </summary>
        public const string _CL_MembershipPortalAccess = "CL052525";

        /// <summary>
        /// Table descriptor for CL052471 PrivateDoNotShowOnWeb.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool PrivateDoNotShowOnWeb
        {
            get
            {
                if ( _PrivateDoNotShowOnWeb == null )
                {
                    _PrivateDoNotShowOnWeb = CreateDescBool(_ID_PrivateDoNotShowOnWeb, _CL_PrivateDoNotShowOnWeb, "PrivateDoNotShowOnWeb");
                }
                return _PrivateDoNotShowOnWeb;
            }
        }
        /// <summary>
        /// Table descriptor for CL052471 PrivateDoNotShowOnWeb.
        /// </summary>
        protected ExtCore_DescBool _PrivateDoNotShowOnWeb;
        /// <summary>
        /// Library number for CL052471 PrivateDoNotShowOnWeb.
        /// </summary>
        public const int _ID_PrivateDoNotShowOnWeb = 52471;
        /// <summary>
        /// Column name for CL052471 PrivateDoNotShowOnWeb.
        /// </summary>
        public const string _CL_PrivateDoNotShowOnWeb = "CL052471";

        /// <summary>
        /// Table descriptor for CL044820 ProductId.
        /// </summary>
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger ProductId
        {
            get
            {
                if ( _ProductId == null )
                {
                    // ProductId is the identity key. The database assigns it on insert, so
                    // Load_Detail never sets it.
                    _ProductId = CreateDescInteger_Identity(_ID_ProductId, _CL_ProductId, "ProductId");
                }
                return _ProductId;
            }
        }
        /// <summary>
        /// Table descriptor for CL044820 ProductId.
        /// </summary>
        protected ExtCore_DescInteger _ProductId;
        /// <summary>
        /// Library number for CL044820 ProductId.
        /// </summary>
        public const int _ID_ProductId = 44820;
        /// <summary>
        /// Column name for CL044820 ProductId.
        /// </summary>
        public const string _CL_ProductId = "CL044820";

        /// <summary>
        /// Table descriptor for CL049202 ProductTypeId.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ProductTypeId
        {
            get
            {
                if ( _ProductTypeId == null )
                {
                    _ProductTypeId = CreateDescInteger(_ID_ProductTypeId, _CL_ProductTypeId, "ProductTypeId");
                    _ProductTypeId.NullAllowed = true;
                }
                return _ProductTypeId;
            }
        }
        /// <summary>
        /// Table descriptor for CL049202 ProductTypeId.
        /// </summary>
        protected ExtCore_DescInteger _ProductTypeId;
        /// <summary>
        /// Library number for CL049202 ProductTypeId.
        /// </summary>
        public const int _ID_ProductTypeId = 49202;
        /// <summary>
        /// Column name for CL049202 ProductTypeId.
        /// </summary>
        public const string _CL_ProductTypeId = "CL049202";

        /// <summary>
        /// Table descriptor for CL049211 QuantityAvailable.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal QuantityAvailable
        {
            get
            {
                if ( _QuantityAvailable == null )
                {
                    // Two decimal places. The value comes from GetDerivation_QuantityAvailable,
                    // which embeds the purchased subquery.
                    _QuantityAvailable = CreateDescDecimal(_ID_QuantityAvailable, _CL_QuantityAvailable, "QuantityAvailable", 2, new ExtCore_Delegate_GetDerivation( GetDerivation_QuantityAvailable ));
                }
                return _QuantityAvailable;
            }
        }
        /// <summary>
        /// Table descriptor for CL049211 QuantityAvailable.
        /// </summary>
        protected ExtCore_DescDecimal _QuantityAvailable;
        /// <summary>
        /// Library number for CL049211 QuantityAvailable.
        /// </summary>
        public const int _ID_QuantityAvailable = 49211;
        /// <summary>
        /// Column name for CL049211 QuantityAvailable.
        /// </summary>
        public const string _CL_QuantityAvailable = "CL049211";

        /// <summary>
        /// Table descriptor for CL009008 QuantityOnHand.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger QuantityOnHand
        {
            get
            {
                if ( _QuantityOnHand == null )
                {
                    _QuantityOnHand = CreateDescInteger(_ID_QuantityOnHand, _CL_QuantityOnHand, "QuantityOnHand");
                    _QuantityOnHand.IsSummable = true;
                }
                return _QuantityOnHand;
            }
        }
        /// <summary>
        /// Table descriptor for CL009008 QuantityOnHand.
        /// </summary>
        protected ExtCore_DescInteger _QuantityOnHand;
        /// <summary>
        /// Library number for CL009008 QuantityOnHand.
        /// </summary>
        public const int _ID_QuantityOnHand = 9008;
        /// <summary>
        /// Column name for CL009008 QuantityOnHand.
        /// </summary>
        public const string _CL_QuantityOnHand = "CL009008";

        /// <summary>
        /// Table descriptor for CL049210 QuantityPurchased.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal QuantityPurchased
        {
            get
            {
                if ( _QuantityPurchased == null )
                {
                    // Two decimal places. The value comes from the order line subquery in
                    // GetDerivation_QuantityPurchased.
                    _QuantityPurchased = CreateDescDecimal(_ID_QuantityPurchased, _CL_QuantityPurchased, "QuantityPurchased", 2, new ExtCore_Delegate_GetDerivation( GetDerivation_QuantityPurchased ));
                }
                return _QuantityPurchased;
            }
        }
        /// <summary>
        /// Table descriptor for CL049210 QuantityPurchased.
        /// </summary>
        protected ExtCore_DescDecimal _QuantityPurchased;
        /// <summary>
        /// Library number for CL049210 QuantityPurchased.
        /// </summary>
        public const int _ID_QuantityPurchased = 49210;
        /// <summary>
        /// Column name for CL049210 QuantityPurchased.
        /// </summary>
        public const string _CL_QuantityPurchased = "CL049210";

        /// <summary>
        /// Table descriptor for CL008391 UnitCost.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal UnitCost
        {
            get
            {
                if ( _UnitCost == null )
                {
                    _UnitCost = CreateDescDecimal(_ID_UnitCost, _CL_UnitCost, "UnitCost", 2);
                    // Unit amounts are marked not summable, unlike the capacity and quantity
                    // columns.
                    _UnitCost.IsSummable = false;
                }
                return _UnitCost;
            }
        }
        /// <summary>
        /// Table descriptor for CL008391 UnitCost.
        /// </summary>
        protected ExtCore_DescDecimal _UnitCost;
        /// <summary>
        /// Library number for CL008391 UnitCost.
        /// </summary>
        public const int _ID_UnitCost = 8391;
        /// <summary>
        /// Column name for CL008391 UnitCost.
        /// </summary>
        public const string _CL_UnitCost = "CL008391";

        /// <summary>
        /// Table descriptor for CL009006 UnitHandlingFee.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal UnitHandlingFee
        {
            get
            {
                if ( _UnitHandlingFee == null )
                {
                    _UnitHandlingFee = CreateDescDecimal(_ID_UnitHandlingFee, _CL_UnitHandlingFee, "UnitHandlingFee", 2);
                    _UnitHandlingFee.IsSummable = false;
                }
                return _UnitHandlingFee;
            }
        }
        /// <summary>
        /// Table descriptor for CL009006 UnitHandlingFee.
        /// </summary>
        protected ExtCore_DescDecimal _UnitHandlingFee;
        /// <summary>
        /// Library number for CL009006 UnitHandlingFee.
        /// </summary>
        public const int _ID_UnitHandlingFee = 9006;
        /// <summary>
        /// Column name for CL009006 UnitHandlingFee.
        /// </summary>
        public const string _CL_UnitHandlingFee = "CL009006";

        /// <summary>
        /// Table descriptor for CL008437 UnitPrice.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal UnitPrice
        {
            get
            {
                if ( _UnitPrice == null )
                {
                    _UnitPrice = CreateDescDecimal(_ID_UnitPrice, _CL_UnitPrice, "UnitPrice", 2);
                    _UnitPrice.IsSummable = false;
                }
                return _UnitPrice;
            }
        }
        /// <summary>
        /// Table descriptor for CL008437 UnitPrice.
        /// </summary>
        protected ExtCore_DescDecimal _UnitPrice;
        /// <summary>
        /// Library number for CL008437 UnitPrice.
        /// </summary>
        public const int _ID_UnitPrice = 8437;
        /// <summary>
        /// Column name for CL008437 UnitPrice.
        /// </summary>
        public const string _CL_UnitPrice = "CL008437";

        /// <summary>
        /// Table descriptor for CL052251 VenueChartId.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger VenueChartId
        {
            get
            {
                if ( _VenueChartId == null )
                {
                    _VenueChartId = CreateDescInteger(_ID_VenueChartId, _CL_VenueChartId, "VenueChartId");
                    _VenueChartId.NullAllowed = true;
                }
                return _VenueChartId;
            }
        }
        /// <summary>
        /// Table descriptor for CL052251 VenueChartId.
        /// </summary>
        protected ExtCore_DescInteger _VenueChartId;
        /// <summary>
        /// Library number for CL052251 VenueChartId.
        /// </summary>
        public const int _ID_VenueChartId = 52251;
        /// <summary>
        /// Column name for CL052251 VenueChartId.
        /// </summary>
        public const string _CL_VenueChartId = "CL052251";

        /// <summary>
        /// Table descriptor for CL052244 VenuePriceLevelId.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger VenuePriceLevelId
        {
            get
            {
                if ( _VenuePriceLevelId == null )
                {
                    _VenuePriceLevelId = CreateDescInteger(_ID_VenuePriceLevelId, _CL_VenuePriceLevelId, "VenuePriceLevelId");
                    _VenuePriceLevelId.NullAllowed = true;
                }
                return _VenuePriceLevelId;
            }
        }
        /// <summary>
        /// Table descriptor for CL052244 VenuePriceLevelId.
        /// </summary>
        protected ExtCore_DescInteger _VenuePriceLevelId;
        /// <summary>
        /// Library number for CL052244 VenuePriceLevelId.
        /// </summary>
        public const int _ID_VenuePriceLevelId = 52244;
        /// <summary>
        /// Column name for CL052244 VenuePriceLevelId.
        /// </summary>
        public const string _CL_VenuePriceLevelId = "CL052244";


        #endregion Descriptors
        #region get_DescriptorDerivedValue Functions

        /// <summary>
        /// Computes derived value for CL049211 QuantityAvailable.
        /// </summary>
        public string GetDerivation_QuantityAvailable()
        {
            // Available is capacity minus the summed ordered quantity. SUM over no order lines is
            // NULL, which is why ISNULL turns it into 0. Capacity 100 with order lines of 3 and 5
            // gives 92; with no order lines it gives 100.
            var strSql = $@"(SELECT ({Capacity.SqlColName} - ISNULL({GetDerivation_QuantityPurchased()},0)))";

            //
            // Useful for debugging purposes.
            //
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strSql, ExtCore_Debug.GetSourceLoc() );

            //
            // Subquery derivations are permitted, as shown below:
            //
            // SELECT ([FirstColumn] - ( SELECT SUM([...]) FROM [...] WHERE (...) ) ) FROM ...;
            //

            return strSql;
        }

        /// <summary>
        /// Computes derived value for CL049210 QuantityPurchased.
        /// </summary>
        public string GetDerivation_QuantityPurchased()
        {
            //
            // Using subquerys for derivation sql is permitted. 
            // 

            //
            // Build SQL.
            //
            TrlCore_SqlTable_OrderLine sqlorderline = new TrlCore_SqlTable_OrderLine(context);
            // The subquery's order line table gets its own name here. Its columns in the relation
            // and SUM below are written against that name, not against the outer query.
            sqlorderline.TableNameAs = "TB049214";
            // Ties each order line's ProductId to this row's ProductId, so the subquery sums per
            // product rather than over the whole order line table.
            var strOrderLines = StringFromRelation( context, sqlorderline.ProductId, "=", ProductId );
            // The whole SELECT is wrapped in parentheses so it can be embedded as a scalar
            // subquery inside another derivation, as QuantityAvailable does.
            var strSql = $@"(SELECT SUM ({sqlorderline.QuantityOrdered.SqlColName}) {sqlorderline.GetSql_FromClause()} WHERE {strOrderLines})";

            //
            // Useful for debugging purposes.
            //
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly( context, strSql, ExtCore_Debug.GetSourceLoc() );

            //
            // Subquery derivations are permitted, as shown below:
            //
            // SELECT ([FirstColumn] - ( SELECT SUM([...]) FROM [...] WHERE (...) ) ) FROM ...;
            //

            return strSql;
        }

        #endregion get_DescriptorDerivedValue Functions
        /// <summary>
        /// Gets the description of this product with its id.
        /// </summary>
        public override string GetDescription()
        {
            // Appends the id in brackets, so a product "Lawn Sign" with id 12 shows as "Lawn Sign
            // [12]". This keeps products with the same description apart.
            return $@"{Description.Text} [{ProductId.Data}]";
        }

        /// <summary>
        /// Sets start and end date for given product and voter. If the Membership Expiration Date is
        /// within the grace period, then the Start Date of the new membership will be that which
        /// occurs the day AFTER the expiration date. If not within the grace period or if no
        /// expiration date is defined, then todays date will be the start date.
        /// </summary>
        /// <param name="sqlconn">Database connection object.</param> 
        /// <param name="intVoterId">The given voter id.</param> 
        /// <param name="dateStartOfRange">(out) Start date of the range.</param> 
        /// <param name="dateEndOfRange">(out) End date of the range.</param> 
        /// <param name="strDuration">(out) The string representation of the product length.</param> 
        public void GetMembershipDateRange( 
            ExtCore_SqlConn sqlconn,
            int intVoterId,
            out DateTime dateStartOfRange,
            out DateTime dateEndOfRange,
            out string strDuration )
        {
            // Find starting date range
            DateTime dateToday = DateTime.Now;
            var dateTodayMid = dateToday.Date;

            // Only the expiration column is selected for this read, so no other voter column is
            // loaded on this instance.
            TrlCore_SqlTable_Voter Voter = new TrlCore_SqlTable_Voter(context);
            Voter.SelectColumn(Voter.MembershipExpirationDate);
            Voter.SqlRead(sqlconn, intVoterId);

            // A voter with no expiration date starts from today at midnight.
            if ( Voter.MembershipExpirationDate.NullValue )
            {
                dateStartOfRange = dateTodayMid;
            }
            else
            {
                // From here dateToday holds the voter's expiration date, not today; dateTodayMid
                // is the only value that still means today at midnight.
                dateToday = Voter.MembershipExpirationDate.Data;
                dateToday = dateToday.Date;
                // The new range begins the day after the stored expiration, with the time of day
                // dropped, so it never overlaps the current membership.
                dateStartOfRange = dateToday.AddDays(1);
            }

            var intQuantity = DurationQuantity.Data;
            // The text starts with the quantity and a space; the unit word and any plural are
            // appended below.
            strDuration = $@"{intQuantity.ToString()} ";

            Console.WriteLine($@"before dateStartOfRange=" + dateStartOfRange.ToString());
            // Now carries the time of day while the start is at midnight, so the span includes
            // today's hours, and Days truncates toward zero. With an expiration 10 days ago the
            // start is 9 days ago and Days is 9. With an expiration 5 days ahead the start is 6
            // days ahead, the span is about -5.3 days, and Days is -5.
            TimeSpan timespan = DateTime.Now - dateStartOfRange;
            Console.WriteLine($@"timespan.days=" + timespan.Days.ToString());
            // Compares Days + 1 against the grace period in days. With a grace period of 30, an
            // expiration 10 days ago gives 10 > 30 false, so the backdated start is kept; an
            // expiration 40 days ago gives 40 > 30, so the start moves to today. A future
            // expiration gives a negative left side, so the start stays the day after that
            // expiration for any grace period of zero or more. When there is no expiration the
            // start is already today and Days is 0, so either branch leaves it at today.
            if ( timespan.Days + 1 > MembershipBackDateGracePeriod.Data )
            {
                // outside of backdate range, so start the membership today
                dateStartOfRange = dateTodayMid;
            }
            Console.WriteLine($@"after dateStartOfRange=" + dateStartOfRange.ToString());

            // The unit id picks how DurationQuantity is added to the start; any id not listed
            // throws. The end is then pulled back one day after the switch so it is the last day
            // inside the range. A start of 1 March with 1 month gives 1 April, then 31 March.
            // AddMonths clamps to the month's last day, so 31 January plus 1 month is the last day
            // of February, which then becomes the day before it.
            var intUnitId = DurationUnitId.Data;
            switch (intUnitId)
            {
                case 52520:
                    // Days are added directly. A start of 1 March with 10 days gives 11 March,
                    // then 10 March.
                    dateEndOfRange = dateStartOfRange.AddDays(DurationQuantity.Data);
                    strDuration += $@"day";
                    break;
                case 52521:
                    // Weeks are added as whole days, seven per unit. A start of 1 March with 2
                    // weeks gives 15 March, then 14 March.
                    dateEndOfRange = dateStartOfRange.AddDays(DurationQuantity.Data * 7);
                    strDuration += $@"week";
                    break;
                case 52518:
                    dateEndOfRange = dateStartOfRange.AddMonths(DurationQuantity.Data);
                    strDuration += $@"month";
                    break;
                case 52519:
                    // AddYears from 29 February lands on 28 February in a non-leap year before the
                    // one-day pullback.
                    dateEndOfRange = dateStartOfRange.AddYears(DurationQuantity.Data);
                    strDuration += $@"year";
                    break;
                default:
                    // Reached for any unit id other than the four above; no end date or duration
                    // text is produced.
                    throw new ExtCore_Exception();
            }

            // Any quantity other than exactly 1 gets the plural, so 1 gives "1 month", 3 gives "3
            // months" and 0 gives "0 months".
            if ( DurationQuantity.Data != 1 )
            {
                strDuration += $@"s";
            }

            // convert end of range to be within the range
            dateEndOfRange = dateEndOfRange.AddDays(-1);

            return;
        }

        /// <summary>
        /// Gets a reference to this instance of sqltable.
        /// </summary> 
        public TrlCore_SqlTable_Product GetReference()
        {
            // Returns this same instance, not a copy, and counts the extra holder. Every caller
            // then shares the same row data and joins.
            ReferenceCount += 1;
            return this;
        }

        /// <summary>
        /// Joins DurationUnit with Product.
        /// </summary> 
        public TrlCore_SqlTable_DurationUnit JoinOuter_DurationUnit()
        {
            // Each join may be made only once per instance; a second call throws instead of adding
            // a duplicate join. The joined table stays reachable through the public field
            // afterwards.
            if ( sqldurationunit != null )
            {
                throw new ExtCore_Exception( "redundant join request" );
            }

            // Joins on CL052517, the same column the DurationUnitId foreign key points at.
            var strRelation = StringFromRelation(context, "CL052517", "=", DurationUnitId);
            sqldurationunit = new TrlCore_SqlTable_DurationUnit(context);
            JoinOuter( 52524, sqldurationunit, strRelation );
            return sqldurationunit;
        }
        /// <summary>
        /// Joins Event with Product.
        /// </summary> 
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("EventId", "EventId")]
        [JoinTableReference( "sqlevent" )]
        public TrlCore_SqlTable_Event JoinOuter_Event()
        {
            // A second call throws. Once this join is set, DescriptionWithEventSuffix builds its
            // SQL with the event name.
            if ( sqlevent != null )
            {
                throw new ExtCore_Exception( "redundant join request" );
            }

            sqlevent = new TrlCore_SqlTable_Event(context);
            JoinOuter( sqlevent, EventId, sqlevent.EventId );
            return sqlevent;
        }

        /// <summary>
        /// Joins ProductType with Product.
        /// </summary> 
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("ProductTypeId", "ProductTypeId")]
        [JoinTableReference( "sqlproducttype" )]
        public TrlCore_SqlTable_ProductType JoinOuter_ProductType()
        {
            // A second call throws; the join links ProductTypeId on both sides by column name.
            if ( sqlproducttype != null )
            {
                throw new ExtCore_Exception( "redundant join request" );
            }

            sqlproducttype = new TrlCore_SqlTable_ProductType(context);
            JoinOuter( sqlproducttype, ProductTypeId.SqlColName, sqlproducttype.ProductTypeId.SqlColName );
            return sqlproducttype;
        }

        /// <summary>
        /// Joins VenuePriceLevel with Product.
        /// </summary> 
        public TrlCore_SqlTable_VenuePriceLevel JoinOuter_VenuePriceLevel()
        {
            // A second call throws rather than joining the price level table twice.
            if ( sqlvenuepricelevel != null )
            {
                throw new ExtCore_Exception( "redundant join request" );
            }

            // Joins on CL052242, the same column the VenuePriceLevelId foreign key points at.
            var strRelation = StringFromRelation( context, "CL052242", "=", VenuePriceLevelId.SqlColName, false );
            sqlvenuepricelevel = new TrlCore_SqlTable_VenuePriceLevel(context);
            JoinOuter( 52375, sqlvenuepricelevel, strRelation );
            return sqlvenuepricelevel;
        }

        /// <summary>
        /// Load membership test data
        /// </summary> 
        public override void Load( ExtCore_SqlConn sqlconn )
        {
            // Inserts five sample products with fixed names and codes. Running it twice inserts
            // them again, since nothing here checks for existing rows.
            Load_Detail(sqlconn, "Lawn Sign", "Sign");
            Load_Detail(sqlconn, "Bumper Sticker", "Bumper");
            Load_Detail(sqlconn, "Static Cling", "Cling");
            Load_Detail(sqlconn, "Lapel Sticker", "Lapel");
            Load_Detail(sqlconn, "Welcome Package", "Welcome");
        }

        /// <summary>
        /// Load membership product detail for testing
        /// </summary> 
        public void Load_Detail( ExtCore_SqlConn sqlconn, string strName, string strTemp )
        {
            // Each sample row starts from SqlInitialize, so only Description and Code are set
            // here. Every other column takes whatever SqlInitialize leaves, and values from the
            // previous insert are not carried over.
            SqlInitialize();
            Description.Text = strName;
            Code.Text = strTemp;
            SqlInsert(sqlconn);
        }

        /// <summary>
        /// Sets default order for read procs.
        /// </summary>
        public override void SetDefaultOrder()
        {
            // ProductId follows Description so that products sharing a description still come back
            // in a fixed order.
            SetOrder(Description, ProductId);
        }

        /// <summary>
        /// Sets table and view names.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB044821";
            TableId = 44821;
            ViewName = "viewProduct";
            DisplayName = "Product";
            SymbolicName = "Product";
            // TriggersSupplied marks this table as having triggers.
            TriggersSupplied = true;
            // Initialization runs after the table and view names are set.
            SqlInitialize();
        }

        /// <summary>
        /// Joined table reference for DurationUnit.
        /// </summary>
        public TrlCore_SqlTable_DurationUnit sqldurationunit;
        /// <summary>
        /// Joined table reference for Event.
        /// </summary>
        public TrlCore_SqlTable_Event sqlevent;
        /// <summary>
        /// Joined table reference for ProductType.
        /// </summary>
        public TrlCore_SqlTable_ProductType sqlproducttype;
        /// <summary>
        /// Joined table reference for VenuePriceLevel.
        /// </summary>
        public TrlCore_SqlTable_VenuePriceLevel sqlvenuepricelevel;

    }
    #endregion

}
