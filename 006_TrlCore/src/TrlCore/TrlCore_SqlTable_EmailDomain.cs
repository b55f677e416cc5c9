#region Using directives

using ExtCore;
using TrlCore;

using System;
using System.ComponentModel;

using System.Reflection; // Required for ReflectionInfo

using System.Data.SqlClient;

using System.Data;

#endregion

namespace TrlCore
{
    /// <summary>
    /// Class TrlCore_SqlTable_EmailDomain. This class cannot be inherited.
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_EmailDomain : TrlCore_SqlTable
    {
        /// <summary>
        /// The _stratic data
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        #region Public Constants
        
        /// <summary>
        /// The _ I d_ abuse count
        /// </summary>
        public const Int32 _ID_AbuseCount = 51093;
        /// <summary>
        /// The _ I d_ bounced count
        /// </summary>
        public const Int32 _ID_BouncedCount = 51094;
        /// <summary>
        /// The _ I d_ click count
        /// </summary>
        public const Int32 _ID_ClickCount = 51095;
        /// <summary>
        /// The _ I d_ confirmations received
        /// </summary>
        public const Int32 _ID_ConfirmationsReceived = 51097;
        /// <summary>
        /// The _ I d_ confirmations requested
        /// </summary>
        public const Int32 _ID_ConfirmationsRequested = 51096;
        /// <summary>
        /// The _ I d_ date created
        /// </summary>
        public const Int32 _ID_DateCreated = 51103;
        /// <summary>
        /// The _ I d_ domain
        /// </summary>
        public const Int32 _ID_Domain = 51091;
        /// <summary>
        /// The _ I d_ email domain identifier
        /// </summary>
        public const Int32 _ID_EmailDomainId = 51090;
        /// <summary>
        /// The _ I d_ high volume domain
        /// </summary>
        public const Int32 _ID_HighVolumeDomain = 51107;
        /// <summary>
        /// The _ I d_ open count
        /// </summary>
        public const Int32 _ID_OpenCount = 51098;
        /// <summary>
        /// The _ I d_ open rate
        /// </summary>
        public const Int32 _ID_OpenRate = 51102;
        /// <summary>
        /// The _ I d_ queued count
        /// </summary>
        public const Int32 _ID_QueuedCount = 51099;
        /// <summary>
        /// The _ I d_ recipient count
        /// </summary>
        public const Int32 _ID_RecipientCount = 51100;
        /// <summary>
        /// The _ I d_ suppressed count
        /// </summary>
        public const Int32 _ID_SuppressedCount = 51111;
        /// <summary>
        /// The _ I d_ unsubscribed count
        /// </summary>
        public const Int32 _ID_UnsubscribedCount = 51101;

        /// <summary>
        /// The _ C l_ abuse count
        /// </summary>
        public const String _CL_AbuseCount = "CL051093";
        /// <summary>
        /// The _ C l_ bounced count
        /// </summary>
        public const String _CL_BouncedCount = "CL051094";
        /// <summary>
        /// The _ C l_ click count
        /// </summary>
        public const String _CL_ClickCount = "CL051095";
        /// <summary>
        /// The _ C l_ confirmations received
        /// </summary>
        public const String _CL_ConfirmationsReceived = "CL051097";
        /// <summary>
        /// The _ C l_ confirmations requested
        /// </summary>
        public const String _CL_ConfirmationsRequested = "CL051096";
        /// <summary>
        /// The _ C l_ date created
        /// </summary>
        public const String _CL_DateCreated = "CL051103";
        /// <summary>
        /// The _ C l_ domain
        /// </summary>
        public const String _CL_Domain = "CL051091";
        /// <summary>
        /// The _ C l_ email domain identifier
        /// </summary>
        public const String _CL_EmailDomainId = "CL051090";
        /// <summary>
        /// The _ C l_ high volume domain
        /// </summary>
        public const String _CL_HighVolumeDomain = "CL051107";
        /// <summary>
        /// The _ C l_ open count
        /// </summary>
        public const String _CL_OpenCount = "CL051098";
        /// <summary>
        /// The _ C l_ open rate
        /// </summary>
        public const String _CL_OpenRate = "CL051102";
        /// <summary>
        /// The _ C l_ queued count
        /// </summary>
        public const String _CL_QueuedCount = "CL051099";
        /// <summary>
        /// The _ C l_ recipient count
        /// </summary>
        public const String _CL_RecipientCount = "CL051100";
        /// <summary>
        /// The _ C l_ suppressed count
        /// </summary>
        public const String _CL_SuppressedCount = "CL051111";
        /// <summary>
        /// The _ C l_ unsubscribed count
        /// </summary>
        public const String _CL_UnsubscribedCount = "CL051101";

        #endregion

        #region Private data for Columns

        /// <summary>
        /// The _ abuse count
        /// </summary>
        protected ExtCore_DescInteger _AbuseCount;
        /// <summary>
        /// The _ bounced count
        /// </summary>
        protected ExtCore_DescInteger _BouncedCount;
        /// <summary>
        /// The _ click count
        /// </summary>
        protected ExtCore_DescInteger _ClickCount;
        /// <summary>
        /// The _ confirmations received
        /// </summary>
        protected ExtCore_DescInteger _ConfirmationsReceived;
        /// <summary>
        /// The _ confirmations requested
        /// </summary>
        protected ExtCore_DescInteger _ConfirmationsRequested;
        /// <summary>
        /// The _ date created
        /// </summary>
        protected ExtCore_DescDateTime _DateCreated;
        /// <summary>
        /// The _domain
        /// </summary>
        protected ExtCore_DescString _Domain;
        /// <summary>
        /// The _ email domain identifier
        /// </summary>
        protected ExtCore_DescInteger _EmailDomainId;
        /// <summary>
        /// The _ high volume domain
        /// </summary>
        protected ExtCore_DescBool _HighVolumeDomain;
        /// <summary>
        /// The _ open count
        /// </summary>
        protected ExtCore_DescInteger _OpenCount;
        /// <summary>
        /// The _ open rate
        /// </summary>
        protected ExtCore_DescDecimal _OpenRate;
        /// <summary>
        /// The _ queued count
        /// </summary>
        protected ExtCore_DescInteger _QueuedCount;
        /// <summary>
        /// The _ recipient count
        /// </summary>
        protected ExtCore_DescInteger _RecipientCount;
        /// <summary>
        /// The _ suppressed count
        /// </summary>
        protected ExtCore_DescInteger _SuppressedCount;
        /// <summary>
        /// The _ unsubscribed count
        /// </summary>
        protected ExtCore_DescInteger _UnsubscribedCount;
        
        #endregion

        #region Columns

        /// <summary>
        /// Column descriptor for [HighVolumeDomain] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool HighVolumeDomain
        {
            get
            {
                if ((Object)_HighVolumeDomain == null)
                {
                    // Like the other column getters, this builds the descriptor on first access
                    // and caches it in the backing field.
                    _HighVolumeDomain = CreateDescBool(_ID_HighVolumeDomain, _CL_HighVolumeDomain, "HighVolumeDomain", true);
                }
                return _HighVolumeDomain;
            }
        }

        /// <summary>
        /// Column descriptor for [DateCreated] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated
        {
            get
            {
                if ((Object)_DateCreated == null)
                {
                    _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
                }
                return _DateCreated;
            }
        }

        /// <summary>
        /// Column descriptor for [OpenRate] 
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OpenRate
        {
            get
            {
                if ((Object)_OpenRate == null)
                {
                    _OpenRate = CreateDescDecimal(_ID_OpenRate, _CL_OpenRate, "OpenRate", 2);
                    // The SQL derivation is a constant 0.0, and the real value is filled in per
                    // row by CalculateOpenRate. Registering QueuedCount and OpenCount pulls those
                    // columns into the selection, because that calculation reads them.
                    _OpenRate.Derivation = "(0.0)";
                    _OpenRate.RegisterSelectionDependency(QueuedCount);
                    _OpenRate.RegisterSelectionDependency(OpenCount);
                    // A rate must not be totalled across rows: two domains at 50 each would sum to
                    // a meaningless 100.
                    _OpenRate.IsSummable = false;
                }
                return _OpenRate;
            }
        }

        /// <summary>
        /// Column descriptor for [AbuseCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger AbuseCount
        {
            get
            {
                if ((Object)_AbuseCount == null)
                {
                    // A virtual count computed by the correlated subquery from
                    // GetDerivation_AbuseCount. It is summable because row counts add up correctly
                    // across domains.
                    _AbuseCount = CreateDescInteger(_ID_AbuseCount, _CL_AbuseCount, "AbuseCount", GetDerivation_AbuseCount, true);
                    // Summable totals up recordsets on the client.
                    _AbuseCount.IsSummable = true;
                }
                return _AbuseCount;
            }
        }

        /// <summary>
        /// Column descriptor for [BouncedCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger BouncedCount
        {
            get
            {
                if ((Object)_BouncedCount == null)
                {
                    _BouncedCount = CreateDescInteger(_ID_BouncedCount, _CL_BouncedCount, "BouncedCount", GetDerivation_BouncedCount, true);
                    // Summable totals up recordsets on the client.
                    _BouncedCount.IsSummable = true;
                }
                return _BouncedCount;
            }
        }

        /// <summary>
        /// Column descriptor for [ClickCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger ClickCount
        {
            get
            {
                if ((Object)_ClickCount == null)
                {
                    _ClickCount = CreateDescInteger(_ID_ClickCount, _CL_ClickCount, "ClickCount", GetDerivation_ClickCount, true);
                    // Summable totals up recordsets on the client.
                    _ClickCount.IsSummable = true;
                }
                return _ClickCount;
            }
        }

        /// <summary>
        /// Column descriptor for [ConfirmationsReceived] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger ConfirmationsReceived
        {
            get
            {
                if ((Object)_ConfirmationsReceived == null)
                {
                    _ConfirmationsReceived = CreateDescInteger(_ID_ConfirmationsReceived, _CL_ConfirmationsReceived, "ConfirmationsReceived", GetDerivation_ConfirmationsReceived, true);
                    // Summable totals up recordsets on the client.
                    _ConfirmationsReceived.IsSummable = true;
                }
                return _ConfirmationsReceived;
            }
        }

        /// <summary>
        /// Column descriptor for [ConfirmationsRequested] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger ConfirmationsRequested
        {
            get
            {
                if ((Object)_ConfirmationsRequested == null)
                {
                    _ConfirmationsRequested = CreateDescInteger(_ID_ConfirmationsRequested, _CL_ConfirmationsRequested, "ConfirmationsRequested", GetDerivation_ConfirmationsRequested, true);
                    // Summable totals up recordsets on the client.
                    _ConfirmationsRequested.IsSummable = true;
                }
                return _ConfirmationsRequested;
            }
        }

        /// <summary>
        /// Column descriptor for [EmailDomainId] 
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger EmailDomainId
        {
            get
            {
                if ((Object)_EmailDomainId == null)
                {
                    _EmailDomainId = CreateDescInteger_Identity(_ID_EmailDomainId, _CL_EmailDomainId, "EmailDomainId");
                }
                return _EmailDomainId;
            }
        }

        /// <summary>
        /// Column descriptor for [OpenCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger OpenCount
        {
            get
            {
                if ((Object)_OpenCount == null)
                {
                    _OpenCount = CreateDescInteger(_ID_OpenCount, _CL_OpenCount, "OpenCount", GetDerivation_OpenCount, true);
                    // Summable totals up recordsets on the client.
                    _OpenCount.IsSummable = true;
                }
                return _OpenCount;
            }
        }

        /// <summary>
        /// Column descriptor for [QueuedCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger QueuedCount
        {
            get
            {
                if ((Object)_QueuedCount == null)
                {
                    _QueuedCount = CreateDescInteger(_ID_QueuedCount, _CL_QueuedCount, "QueuedCount", GetDerivation_QueuedCount, true);
                    // Summable totals up recordsets on the client.
                    _QueuedCount.IsSummable = true;
                }
                return _QueuedCount;
            }
        }

        /// <summary>
        /// Column descriptor for [RecipientCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecipientCount
        {
            get
            {
                if ((Object)_RecipientCount == null)
                {
                    _RecipientCount = CreateDescInteger(_ID_RecipientCount, _CL_RecipientCount, "RecipientCount", GetDerivation_RecipientCount, true);
                    // Summable totals up recordsets on the client.
                    _RecipientCount.IsSummable = true;
                }
                return _RecipientCount;
            }
        }

        /// <summary>
        /// Column descriptor for [SuppressedCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger SuppressedCount
        {
            get
            {
                if ((Object)_SuppressedCount == null)
                {
                    _SuppressedCount = CreateDescInteger(_ID_SuppressedCount, _CL_SuppressedCount, "SuppressedCount", GetDerivation_SuppressedCount, true);
                    // Summable totals up recordsets on the client.
                    _SuppressedCount.IsSummable = true;
                }
                return _SuppressedCount;
            }
        }

        /// <summary>
        /// Column descriptor for [UnsubscribedCount] - Virtual / Calculated
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger UnsubscribedCount
        {
            get
            {
                if ((Object)_UnsubscribedCount == null)
                {
                    _UnsubscribedCount = CreateDescInteger(_ID_UnsubscribedCount, _CL_UnsubscribedCount, "UnsubscribedCount", GetDerivation_UnsubscribedCount, true);
                    // Summable totals up recordsets on the client.
                    _UnsubscribedCount.IsSummable = true;
                }
                return _UnsubscribedCount;
            }
        }


        /// <summary>
        /// Column descriptor for [Domain] 
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Domain
        {
            get
            {
                if ((Object)_Domain == null)
                {
                    _Domain = CreateDescString(_ID_Domain, _CL_Domain, "Domain", 255);
                }
                return _Domain;
            }
        }
        
        #endregion

        #region Code implementing the SQL Table, its columns, etc.

        #region Constructors

        /// <summary>
        /// EmailDomain constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        public TrlCore_SqlTable_EmailDomain(TrlCore_Context context)
           : base(context)
        {
        }
        #endregion

        /// <summary>
        /// Returns a reference to the context in which this class was instatiated.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                // The cast throws InvalidCastException if the base context is not a
                // TrlCore_Context.
                return (TrlCore_Context)base.context;
            }
        }

        /// <summary>
        /// Returns a reference to a static data object for this class.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                // This is one static object shared by every instance of this table class.
                return _StaticData;
            }
        }
        
        /// <summary>
        /// Create the Descriptors needed for this class using factory methods.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        #region Code implementing the SQL Table, its columns, and links

        #region Constructors

        /// <summary>
        /// EmailDomain constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="flgSelect">if set to <c>true</c> [FLG select].</param>
        public TrlCore_SqlTable_EmailDomain(TrlCore_Context context, Boolean flgSelect)
           : base(context, flgSelect)
        {
        }

        /// <summary>
        /// EmailDomain constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="sqldatabase">The database.</param>
        public TrlCore_SqlTable_EmailDomain(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        /// <summary>
        /// EmailDomain constructor.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="sqldatabase">The database.</param>
        /// <param name="flgSelect">if set to <c>true</c> [FLG select].</param>
        public TrlCore_SqlTable_EmailDomain(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion

        /// <summary>
        /// Sets the protected fields for the descriptors in this class.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB051089";
            TableId = 51089;
            ViewName = "viewEmailDomain";
            DisplayName = "Email Domain";
            SymbolicName = "EmailDomain";
            TriggersSupplied = true;
            // SqlInitialize runs after the names and ids above are assigned. TableName and TableId
            // carry the same number, TB051089 and 51089.
            SqlInitialize();
        }

        /// <summary>
        /// Defines the constraints.
        /// </summary>
        public override void DefineConstraints()
        {
            // Domain must be unique, so a second row with the same domain is rejected by the
            // database.
            DefineConstraint_Unique(Domain);
        }

        /// <summary>
        /// Defines the indexes.
        /// </summary>
        public override void DefineIndexes()
        {
            DefineIndex_FilteredOnFlagNotSet(HighVolumeDomain);
        }

        /// <summary>
        /// Instantiates and attatches the TableExtension.
        /// </summary>
        public override void CreateTableExtension()
        {
            if ((Object)_TableExtension == null)
            {
                // As in the other table classes, the returned value is discarded, so the null
                // check depends on this call attaching the extension.
                context.global.TableExtensions.GetInstance_EmailDomain(this); 
            }
        }

        /// <summary>
        /// The following code is used to initialize the 
        /// static metadata for the fields and tables.
        /// Do not remove.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        /// <summary>
        /// Gets the derivation_ abuse count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_AbuseCount()
        {
            String sqlAbuseCount;
            // Each derivation builds its own message table object and sets the alias before the
            // filter and FROM clause are generated from it. This way the conditions and the FROM
            // clause both come from the same aliased instance.
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            sqlAbuseCount = GetDerivation_FilteredMessage(sqlemailmessage, AbuseCount);
            // On top of the shared domain, campaign and date filter, this adds a message flag
            // column equal to 1. The queued, bounced, opened, confirmation-requested and
            // suppressed counts follow the same shape with their own columns.
            sqlAbuseCount = StringFromRelationAnd(context, sqlAbuseCount, "CL011167", "=", 1);
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlAbuseCount + ")";
        }

        /// <summary>
        /// Gets the derivation_ bounced count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_BouncedCount()
        {
            String sqlBouncedCount;
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            sqlBouncedCount = GetDerivation_FilteredMessage(sqlemailmessage, BouncedCount);
            sqlBouncedCount = StringFromRelationAnd(context, sqlBouncedCount, "CL041966", "=", 1);
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlBouncedCount + ")";
        }

        /// <summary>
        /// Gets the derivation_ click count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_ClickCount()
        {
            // Always 0, so summing it across rows also gives 0.
            return "(0)";
        }

        /// <summary>
        /// Gets the derivation_ confirmations received.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_ConfirmationsReceived()
        {
            String sqlConfirmationsReceived;
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            sqlConfirmationsReceived = GetDerivation_FilteredMessage(sqlemailmessage, ConfirmationsReceived);
            // Unlike the other counts, this one tests that a message column is not null rather
            // than equal to 1.
            sqlConfirmationsReceived = StringFromNotNullAnd(context, sqlConfirmationsReceived, "CL046888");
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlConfirmationsReceived + ")";
        }

        /// <summary>
        /// Gets the derivation_ confirmations requested.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_ConfirmationsRequested()
        {
            String sqlConfirmationsRequested;
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            sqlConfirmationsRequested = GetDerivation_FilteredMessage(sqlemailmessage, ConfirmationsRequested);
            sqlConfirmationsRequested = StringFromRelationAnd(context, sqlConfirmationsRequested, "CL046889", "=", 1);
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlConfirmationsRequested + ")";
        }

        /// <summary>
        /// Gets the derivation_ filtered message.
        /// </summary>
        /// <param name="sqlemailmessage">The sqlemailmessage.</param>
        /// <param name="descobj">The descobj.</param>
        /// <returns>System.String.</returns>
        public String GetDerivation_FilteredMessage(TrlCore_SqlTable_EmailMessage sqlemailmessage, ExtCore_DescObj descobj)
        {
            String sql = "";

            // This condition ties the message subquery to the outer domain row. Every count
            // derivation starts from it, so each count covers one domain only.
            sql = StringFromRelation(context, sqlemailmessage.ToDomainId, "=", EmailDomainId);

            // A campaign id of 0 means no campaign filter: messages from all campaigns are
            // counted.
            if (descobj.WhereEmailCampaignID != 0)
            {
                sql = StringFromRelationAnd(context, sql, sqlemailmessage.CampaignId, "=", descobj.WhereEmailCampaignID);
            }

            //Date 
            //Custom will have From and To set.

            if (descobj.WhereDateFixed)
            {
                // The From and To bounds are applied independently. A missing bound leaves that
                // side open, and missing both leaves dates unfiltered.
                if (!descobj.WhereDateFromNullValue)
                {
                    // Only the date part of the bound is passed, so any time of day on
                    // WhereDateFrom or WhereDateTo is dropped.
                    sql = StringFromDateFromAnd(context, sql, sqlemailmessage.DateSubmittedToHurricane,
                        descobj.WhereDateFrom.Date);
                }
                if (!descobj.WhereDateToNullValue)
                {
                    sql = StringFromDateToAnd(context, sql, sqlemailmessage.DateSubmittedToHurricane,
                        descobj.WhereDateTo.Date);
                }
            }
            else
            {
                switch (descobj.WhereDateSelection)
                {
                    // No selection (0) and Custom use the explicit From and To values, exactly
                    // as the fixed-date branch does.
                    case 0:
                    case (int)ExtCore_Enum_DateFilter.Custom:
                        if (!descobj.WhereDateFromNullValue)
                        {
                            sql = StringFromDateFromAnd(context, sql, sqlemailmessage.DateSubmittedToHurricane,
                                descobj.WhereDateFrom.Date);
                        }
                        if (!descobj.WhereDateToNullValue)
                        {
                            sql = StringFromDateToAnd(context, sql, sqlemailmessage.DateSubmittedToHurricane,
                                descobj.WhereDateTo.Date);
                        }
                        break;
                    default:
                        // Every other selection builds its range in SQL from the date-range
                        // helper. The variables in that SQL are replaced before it is ANDed in.
                        String sqlDate = ExtCore_DateRange.GetSql_Selection(context,
                            sqlemailmessage.DateSubmittedToHurricane.SqlColName, descobj.WhereDateSelection);
                        sqlDate = ExtCore_DateRange.GetSql_ReplaceVariables(context, sqlDate);
                        sql = StringFromAnd(context, sql, sqlDate);
                        break;
                }
            }

            // This runs before descobj.Where is appended, so the text passed here holds the
            // domain, campaign and date conditions only.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, sql, ExtCore_Debug.GetSourceLoc());

            // Where
            if (descobj.Where != null)
            {
                // An extra Where clause on the descriptor is ANDed in last. A null Where adds
                // nothing.
                sql = StringFromAnd(context, sql, descobj.Where);
            }

            return sql;
        }

        /// <summary>
        /// Gets the derivation_ open count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_OpenCount()
        {
            String sqlOpenCount;
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            sqlOpenCount = GetDerivation_FilteredMessage(sqlemailmessage, OpenCount);
            sqlOpenCount = StringFromRelationAnd(context, sqlOpenCount, "CL044624", "=", 1);
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlOpenCount + ")";
        }

        /// <summary>
        /// Gets the derivation_ queued count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_QueuedCount()
        {
            String sqlQueuedCount;
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            sqlQueuedCount = GetDerivation_FilteredMessage(sqlemailmessage, QueuedCount);
            sqlQueuedCount = StringFromRelationAnd(context, sqlQueuedCount, "CL011165", "=", 1);
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlQueuedCount + ")";
        }

        /// <summary>
        /// Gets the derivation_ recipient count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_RecipientCount()
        {
            String sqlRecipientCount;
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            // No extra condition is added, so this counts every message that passes the shared
            // filter.
            sqlRecipientCount = GetDerivation_FilteredMessage(sqlemailmessage, RecipientCount);
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlRecipientCount + ")";
        }

        /// <summary>
        /// Gets the derivation_ suppressed count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_SuppressedCount()
        {
            String sqlSuppressedCount;
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.TableNameAs = "TB051104";
            sqlSuppressedCount = GetDerivation_FilteredMessage(sqlemailmessage, SuppressedCount);
            sqlSuppressedCount = StringFromRelationAnd(context, sqlSuppressedCount, "CL051108", "=", 1);
            
            return "(SELECT COUNT (*) " + sqlemailmessage.GetSql_FromClause() + " WHERE " + sqlSuppressedCount + ")";
        }

        /// <summary>
        /// Gets the derivation_ unsubscribed count.
        /// </summary>
        /// <returns>System.String.</returns>
        public String GetDerivation_UnsubscribedCount()
        {
            // Always 0, like ClickCount.
            return "(0)";
        }

        /// <summary>
        /// Used to prepopulate order by information.
        /// </summary>
        public void SetDefaultOrder()
        {
            // Rows sort by Domain, with EmailDomainId as the secondary key.
            SetOrder(Domain, EmailDomainId);
        }

        /// <summary>
        /// Calculates the open rate.
        /// </summary>
        public void CalculateOpenRate()
        {
            // Walks every row in dtable. The OpenCount and QueuedCount Data values read below
            // belong to the row just loaded by GetData(i).
            for (Int32 i = 0; i < dtable.Rows.Count; i++)
            {
                // Rows for which GetData does not return 0 are skipped and keep whatever OpenRate
                // they already hold.
                if (GetData(i) == 0)
                {
                    Boolean flgChanged = false;
                    // With zero queued the rate is set to 0 rather than dividing. Decimal division
                    // by zero would throw DivideByZeroException.
                    if (QueuedCount.Data == 0)
                    {
                        OpenRate.AssignIfDifferent(0, ref flgChanged);
                    }
                    else
                    {
                        // OpenRate is a percentage rounded to 2 places. For example, 37 opens of
                        // 120 queued gives 3700 / 120 = 30.8333, stored as 30.83. Decimal.Round
                        // uses banker's rounding, so 12.345 becomes 12.34.
                        OpenRate.AssignIfDifferent(Decimal.Round((Decimal)OpenCount.Data * (Decimal)100 / (Decimal)QueuedCount.Data, 2), ref flgChanged);
                    }
                    // SetData writes the row back only when AssignIfDifferent reported a change,
                    // so rows with unchanged rates are not rewritten.
                    if (flgChanged)
                    {
                        SetData();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the virtual columns.
        /// </summary>
        public override void UpdateVirtualColumns()
        {
            // The open rate is recomputed only when the column is selected. Otherwise no pass over
            // the rows is made.
            if (OpenRate.Selected)
            {
                CalculateOpenRate();
            }
        }

        /// <summary>
        /// Sets the high volume domain.
        /// </summary>
        public void SetHighVolumeDomain()
        {
            // Matching is case-insensitive through ToLower, which uses the current culture.
            // Matching is also exact, so a subdomain of a listed domain does not match. Only a
            // match changes the flag: this method never sets it to false, so any other domain
            // keeps its previous value.
            switch (Domain.Text.ToLower())
            {
                case "aol.com":
                case "att.net":
                case "cox.net":
                case "mac.com":
                case "msn.com":
                case "bellsouth.net":
                case "earthlink.net":
                case "sbcglobal.net":
                case "charter.net":
                case "comcast.net":
                case "hotmail.com":
                case "verizon.net":
                case "embarqmail.com":
                case "mindspring.com":
                case "windstream.net":
                case "gmail.com":
                case "yahoo.com":
                case "juno.com":
                case "live.com":
                case "me.com":
                    HighVolumeDomain.Data = true;
                    break;
            }
        }

        /// <summary>
        /// Get our reflection info. Do not remove.
        /// </summary>
        /// <returns></returns>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // The field lookup takes public and non-public instance fields, including the
            // protected descriptor backing fields. It skips static members such as _StaticData and
            // the constants.
            return (GetType().GetProperties(), GetType().GetFields(
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }
        #endregion

        #endregion
    }
}
