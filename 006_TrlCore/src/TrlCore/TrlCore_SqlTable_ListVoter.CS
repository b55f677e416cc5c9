using ExtCore;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace TrlCore
    {
    #region TrlCore_SqlTable_ListVoter
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ListVoter : TrlCore_SqlTable
        {
        #region Columns
        public const int _ID_AddressId = 48979;
        public const int _ID_CanvassedBy = 51458;
        public const int _ID_DateCanvassed = 48989;
        public const int _ID_DateServerProcessed = 53836;
        public const int _ID_ListDispositionId = 53914;
        public const int _ID_ListHeaderId = 48933;
        public const int _ID_ListVoterId = 48932;
        public const int _ID_LogId_NeverUsed = 53814;
        public const int _ID_Sequence = 48968;
        public const int _ID_TransactionNumber = 53840;
        public const int _ID_VoterId = 48934;
        public const string _CL_AddressId = "CL048979";
        public const string _CL_CanvassedBy = "CL051458";
        public const string _CL_DateCanvassed = "CL048989";
        public const string _CL_DateServerProcessed = "CL053836";
        public const string _CL_ListDispositionId = "CL053914";
        public const string _CL_ListHeaderId = "CL048933";
        public const string _CL_ListVoterId = "CL048932";
        public const string _CL_LogId_NeverUsed = "CL053814";
        public const string _CL_Sequence = "CL048968";
        public const string _CL_TransactionNumber = "CL053840";
        public const string _CL_VoterId = "CL048934";

        protected ExtCore_DescDateTime _DateCanvassed;
        protected ExtCore_DescDateTime _DateServerProcessed;
        protected ExtCore_DescInteger _AddressId;
        protected ExtCore_DescInteger _CanvassedBy;
        protected ExtCore_DescInteger _ListDispositionId;
        protected ExtCore_DescInteger _ListHeaderId;
        protected ExtCore_DescInteger _ListVoterId;
        protected ExtCore_DescInteger _LogId_NeverUsed;
        protected ExtCore_DescInteger _Sequence;
        protected ExtCore_DescInteger _TransactionNumber;
        protected ExtCore_DescInteger _VoterId;

        public new TrlCore_Context context
            {
            get { return (TrlCore_Context)base.context; }
            }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCanvassed
            {
            get
                {
                if (_DateCanvassed == null)
                    {
                    _DateCanvassed = CreateDescDateTime( _ID_DateCanvassed, _CL_DateCanvassed, "DateCanvassed" );
                    _DateCanvassed.LargeDateTime = true;
                    }
                return _DateCanvassed;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateServerProcessed
            {
            get
                {
                if (_DateServerProcessed == null)
                    {
                    _DateServerProcessed = CreateDescDateTime( _ID_DateServerProcessed, _CL_DateServerProcessed, "DateServerProcessed" );
                    _DateServerProcessed.LargeDateTime = true;
                    }
                return _DateServerProcessed;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger AddressId
            {
            get
                {
                if (_AddressId == null)
                    {
                    _AddressId = CreateDescInteger( _ID_AddressId, _CL_AddressId, "AddressId" );
                    _AddressId.NullAllowed = true;
                    }
                return _AddressId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger CanvassedBy
            {
            get
                {
                if (_CanvassedBy == null)
                    {
                    _CanvassedBy = CreateDescInteger( _ID_CanvassedBy, _CL_CanvassedBy, "CanvassedBy" );
                    _CanvassedBy.NullAllowed = true;
                    _CanvassedBy.EntityName = "CanvassedByContactId";
                    }
                return _CanvassedBy;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger ListDispositionId
            {
            get
                {
                if (_ListDispositionId == null)
                    {
                    _ListDispositionId = CreateDescInteger( _ID_ListDispositionId, _CL_ListDispositionId, "ListDispositionId" );
                    _ListDispositionId.NullAllowed = true;
                    }
                return _ListDispositionId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger ListHeaderId
            {
            get
                {
                if (_ListHeaderId == null)
                    {
                    _ListHeaderId = CreateDescInteger( _ID_ListHeaderId, _CL_ListHeaderId, "ListHeaderId" );
                    }
                return _ListHeaderId;
                }
            }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ListVoterId
            {
            get
                {
                if (_ListVoterId == null)
                    {
                    _ListVoterId = CreateDescInteger_Identity( _ID_ListVoterId, _CL_ListVoterId, "ListVoterId" );
                    }
                return _ListVoterId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger LogId_NeverUsed
            {
            get
                {
                if (_LogId_NeverUsed == null)
                    {
                    _LogId_NeverUsed = CreateDescInteger( _ID_LogId_NeverUsed, _CL_LogId_NeverUsed, "LogId_NeverUsed" );
                    _LogId_NeverUsed.NullAllowed = true;
                    _LogId_NeverUsed.EntityName = "LogId";
                    }
                return _LogId_NeverUsed;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger Sequence
            {
            get
                {
                if (_Sequence == null)
                    {
                    _Sequence = CreateDescInteger( _ID_Sequence, _CL_Sequence, "Sequence" );
                    }
                return _Sequence;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger TransactionNumber
            {
            get
                {
                if (_TransactionNumber == null)
                    {
                    _TransactionNumber = CreateDescInteger( _ID_TransactionNumber, _CL_TransactionNumber, "TransactionNumber" );
                    }
                return _TransactionNumber;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
            {
            get
                {
                if (_VoterId == null)
                    {
                    _VoterId = CreateDescInteger( _ID_VoterId, _CL_VoterId, "VoterId" );
                    }
                return _VoterId;
                }
            }
        #endregion //Columns
        #region Joins
        public TrlCore_SqlTable_ListHeader sqllistheader;
        public TrlCore_SqlTable_ListAddress sqllistaddress;
        public TrlCore_SqlTable_ListDisposition sqllistdisposition;
        public TrlCore_SqlTable_Log sqllog;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvoterCanvasser;
        public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignmentNest;
        #endregion // Joins
        #region Constructors
        /// ************************************************************************
        /// <summary>
        /// Creates the sql table within the specified context.
        /// </summary>
        /// <param name="context">The context in which the table operates.</param>
        /// ************************************************************************
        public TrlCore_SqlTable_ListVoter( TrlCore_Context context ) : base( context )
            {
            }

        /// ************************************************************************
        /// <summary>
        /// Creates the sql table within the specified context.
        /// </summary>
        /// <param name="context">The context in which the table operates.</param>
        /// <param name="flgSelect">Selection option passed to the base table.</param>
        /// ************************************************************************
        public TrlCore_SqlTable_ListVoter( TrlCore_Context context, bool flgSelect ) : base( context, flgSelect )
            {
            }

        /// ************************************************************************
        /// <summary>
        /// Creates the sql table within the specified context and database.
        /// </summary>
        /// <param name="context">The context in which the table operates.</param>
        /// <param name="sqldatabase">The database holding the table.</param>
        /// ************************************************************************
        public TrlCore_SqlTable_ListVoter( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base( context, sqldatabase )
            {
            }

        /// ************************************************************************
        /// <summary>
        /// Creates the sql table within the specified context and database.
        /// </summary>
        /// <param name="context">The context in which the table operates.</param>
        /// <param name="sqldatabase">The database holding the table.</param>
        /// <param name="flgSelect">Selection option passed to the base table.</param>
        /// ************************************************************************
        public TrlCore_SqlTable_ListVoter( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base( context, sqldatabase, flgSelect )
            {
            }
        #endregion // Constructors
        /// ************************************************************************
        /// <summary>
        /// Create static DataSet-related objects.
        /// </summary>
        /// ************************************************************************
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// ************************************************************************
        /// <summary>
        /// Return static DataSet-related object.
        /// </summary>
        /// ************************************************************************
        public override ExtCore_SqlTableStaticData StaticData
            {
            get { return _StaticData; }
            }

        /// ************************************************************************
        /// <summary>
        /// Perform corrections required to standardize the database.
        /// </summary>
        /// <param name="sqlconn">Connection to be used for data access.</param>
        /// ************************************************************************
        public override void Correct(ExtCore_SqlConn sqlconn)
            {
            }

        /// ************************************************************************
        /// <summary>
        /// Creates descriptors used to describe columns within the table.
        /// </summary>
        /// ************************************************************************
        public override void CreateDescriptors()
            {
            }

        /// ************************************************************************
        /// <summary>
        /// Create the table extension, if one has not already been created.
        /// </summary>
        /// ************************************************************************
        public override void CreateTableExtension()
            {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_ListVoter( this );
            }

        /// ************************************************************************
        /// <summary>
        /// Define SqlTable and SqlTable_Assignment for table attribute support.
        /// </summary>
        /// ************************************************************************
        public override void DefineAttributeTable()
            {
            sqltableAttribute = sqldatabase.sqlvoterattribute.GetReference();
            sqltableAttributeAssignment = new TrlCore_SqlTable_VoterAttributeAssignment( context );
            sqltableAttributeProfile = sqldatabase.sqlvoterattributeprofile.GetReference();
            }

        /// ************************************************************************
        /// <summary>
        /// Defines constraints related to this table.
        /// </summary>
        /// ************************************************************************
        public override void DefineConstraints()
            {
            DefineConstraint_Foreign( ListDispositionId, "TB053910", "CL053912" );
            DefineConstraint_Foreign( ListHeaderId, "TB048927", "CL048929" );
            DefineConstraint_Foreign( CanvassedBy, "TB005498", "CL005500" );
            DefineConstraint_Foreign( VoterId, "TB005498", "CL005500" );
            DefineConstraint_Foreign( AddressId, "TB044697", "CL044699" );
            DefineConstraint_Foreign( LogId_NeverUsed, "TB010616", "CL010625" );
            DefinePassiveConstraint_Foreign( ListHeaderId, AddressId, "TB048973", "CL048970", "CL048972" );
            DefineConstraint_Unique( ListHeaderId, VoterId );
            }

        /// ************************************************************************
        /// <summary>
        /// Defines indexes related to the table.
        /// </summary>
        /// ************************************************************************
        public override void DefineIndexes()
            {
            DefineIndex( VoterId, ListHeaderId );
            DefineIndex( ListHeaderId, Sequence );
            DefineIndex( AddressId );
            DefineIndex( ListHeaderId, AddressId );
            DefineIndex_FilteredOnNonNull( CanvassedBy );
            string strWhere = StringFromRelation( context, TransactionNumber, "<>", 0 );
            DefineIndex_Filtered( strWhere, ListHeaderId, CanvassedBy, TransactionNumber );
            }

        /// ************************************************************************
        /// <summary>
        /// Delete all rows containing data for the specified voter.
        /// </summary>
        /// <param name="sqlconn">Connection on which to perform operations.</param>
        /// <param name="intVoterId">Identifier of voter to be deleted.</param>
        /// ************************************************************************
        public void DeleteRowsForVoter( ExtCore_SqlConn sqlconn, int intVoterId )
            {
            AltWhere( VoterId, "=", intVoterId );
            SqlDelete( sqlconn );
            }

        /// ************************************************************************
        /// <summary>
        /// Generates the statement deleting all rows containing data for the specified voter.
        /// </summary>
        /// <param name="sqlparmVoterId">Identifier of voter to be deleted.</param>
        /// ************************************************************************
        public string DeleteRowsForVoter_Batch( ExtCore_SqlParm sqlparmVoterId )
            {
            Where( VoterId, "=", sqlparmVoterId );
            return SqlDelete_Batch();
            }

        /// ************************************************************************
        /// <summary>
        /// Finds the first row in the table that is relevant to the voter.
        /// </summary>
        /// <param name="intVoterId">The identifier matching the voter of interest.</param>
        /// ************************************************************************
        public void FindRowForVoter( int intVoterId )
            {
            for (int intRowIndex = 0; intRowIndex < RowCountGeneric; intRowIndex++)
                {
                SetCurrentRecordGeneric( intRowIndex );
                if (datarecordCurrent.RecordState != 53469)
                    {
                    if (VoterId.Data == intVoterId)
                        return;
                    }
                }
            datarecordCurrent = null;
            }

        /// ************************************************************************
        /// <summary>
        /// Returns the number of voters processed in the list table.
        /// </summary>
        /// <returns>Count of voters processed in list.</returns>
        /// ************************************************************************
        public int GetProcessedCount()
            {
            int intRows = 0;
            for (int intIndex = 0; intIndex < RowCountGeneric; intIndex++)
                {
                bool flgNull;
                ExtCore_DataRecord datarecord = GetDataRecordGeneric( intIndex );
                if (datarecord.RecordState != 53469)
                    {
                    DateCanvassed.GetGenericData( datarecord, out flgNull );
                    if (! flgNull)
                        intRows += 1;
                    }
                }
            return intRows;
            }

        /// ************************************************************************
        /// <summary>
        /// Gets information relevant to utilizing reflection on this object.
        /// </summary>
        /// <returns>A tuple containing the appropriate reflection information.</returns>
        /// ************************************************************************
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[] ) GetReflectionInfo()
            {
            return ( GetType().GetProperties(), GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public ) );
            }
        #region Member functions
        /// ************************************************************************
        /// <summary>
        /// Creates a bunch of list-address records to allow the door walk to be built.
        /// </summary>
        /// <param name="intListHeaderId">The identifier of the list header of interest.</param>
        /// <param name="sqllistaddress">The collection of list-address records (utilized for continued operations).</param>
        /// <param name="flgOddEvenOrder">True to order by odd, then even numbered residences.</param>
        /// <param name="flgBreakOnPrecinct">True to break door walks at precinct boundaries.</param>
        /// ************************************************************************
        public void CreateAddressRecords(
            int intListHeaderId, TrlCore_SqlTable_ListAddress sqllistaddress, bool flgOddEvenOrder, bool flgBreakOnPrecinct )
            {
            #region Make sure that the as-was list-address collection has all associated voters
            EnsureDataPresentOpen();
            EnsureSelected( sqlvoter.ContactId );
            EnsureSelected( sqlvoter.LastName );
            EnsureSelected( sqlvoter.FirstName );
            EnsureSelected( sqlvoter.MiddleName );
            EnsureSelected( sqlvoter.Sequence );
            EnsureSelected( sqlvoter.sqladdressHome.AddressId );
            EnsureSelected( sqlvoter.sqladdressHome.City );
            EnsureSelected( sqlvoter.sqladdressHome.PrecinctCode );
            EnsureSelected( sqlvoter.sqladdressHome.StreetName );
            EnsureSelected( sqlvoter.sqladdressHome.StreetNumber );
            EnsureSelected( sqlvoter.sqladdressHome.StreetFraction );
            EnsureSelected( sqlvoter.sqladdressHome.Street );
            EnsureSelected( sqlvoter.sqladdressHome.Street2 );
            EnsureSelected( sqlvoter.sqladdressHome.County );
            EnsureDataPresentClose();
            if (EnsureDataPresentCancelled)
                return;
            #endregion // Make sure that the as-was list-address collection has all associated voters
            #region Read voters in list with side of street sequencing
            TrlCore_SqlTable_Voter sqlvoterWithAddressSide = new TrlCore_SqlTable_Voter( context );
            sqlvoterWithAddressSide.JoinOuter_HomeAddress();
            sqlvoterWithAddressSide.ProvideTagInDataRow = true;
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.ContactId );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.LastName );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.FirstName );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.MiddleName );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.Sequence );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.AddressId );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.City );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.PrecinctCode );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.StreetName );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.StreetNumber );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.StreetFraction );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.Street );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.Street2 );
            sqlvoterWithAddressSide.SelectColumn( sqlvoterWithAddressSide.sqladdressHome.County );
            for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
                {
                if (GetData( intRow ) == 0)
                    {
                    sqlvoterWithAddressSide.SqlInitialize();
                    sqlvoterWithAddressSide.ContactId.Data = sqlvoter.ContactId.Data;
                    sqlvoterWithAddressSide.LastName.Text = sqlvoter.LastName.Text;
                    sqlvoterWithAddressSide.FirstName.Text = sqlvoter.FirstName.Text;
                    sqlvoterWithAddressSide.MiddleName.Text = sqlvoter.MiddleName.Text;
                    sqlvoterWithAddressSide.sqladdressHome.AddressId.Data = sqlvoter.sqladdressHome.AddressId.Data;
                    sqlvoterWithAddressSide.sqladdressHome.City.Text = sqlvoter.sqladdressHome.City.Text;
                    sqlvoterWithAddressSide.sqladdressHome.PrecinctCode.Text = sqlvoter.sqladdressHome.PrecinctCode.Text;
                    sqlvoterWithAddressSide.sqladdressHome.StreetName.Text = sqlvoter.sqladdressHome.StreetName.Text;
                    sqlvoterWithAddressSide.sqladdressHome.StreetNumber.Text = sqlvoter.sqladdressHome.StreetNumber.Text;
                    sqlvoterWithAddressSide.sqladdressHome.StreetFraction.Text = sqlvoter.sqladdressHome.StreetFraction.Text;
                    sqlvoterWithAddressSide.sqladdressHome.Street.Text = sqlvoter.sqladdressHome.Street.Text;
                    sqlvoterWithAddressSide.sqladdressHome.Street2.Text = sqlvoter.sqladdressHome.Street2.Text;
                    sqlvoterWithAddressSide.sqladdressHome.County.Text = sqlvoter.sqladdressHome.County.Text;
                    sqlvoterWithAddressSide.CreateDataRow();
                    sqlvoterWithAddressSide.SetDataRowTag( drow );
                    }
                }

            ExtCore_ArrayList arraylist = sqlvoterWithAddressSide.GetVoterListInWalkListOrder(
                flgOddEvenOrder, flgBreakOnPrecinct, out ExtCore_ArrayList arraylistBlankVoter );
            #endregion // Read voters in list with side of street sequencing
            #region Put voters in list in the order associated with list-address records
            int intSequence = 0;
            int intListAddressSequence = 0;
            ExtCore_SqlConn sqlconn = null;
            bool flgUpdate = false;
            BeginAuditTran( ref sqlconn, TableId, 0, GetDescription() + " : Create list-address records" );
            #region Clear sequence numbers on existing list-address records
            for (int intRow = 0; intRow < sqllistaddress.dtable.Rows.Count; intRow++)
                {
                if (sqllistaddress.GetData( intRow ) == 0)
                    {
                    flgUpdate = false;
                    sqllistaddress.Sequence.AssignIfDifferent( 0, ref flgUpdate );
                    if (flgUpdate)
                        {
                        sqllistaddress.SqlUpdate( sqlconn, sqllistaddress.ListAddressId.Data );
                        }
                    }
                }
            #endregion // Clear sequence numbers on existing list-address records
            for (int intRow = 0; intRow < arraylist.Count; intRow++)
                {
                DataRow datarow = (DataRow)arraylist[intRow];
                sqlvoterWithAddressSide.GetData( datarow );
                GetData( (DataRow)sqlvoterWithAddressSide.GetDataRowTag() );
                flgUpdate = false;
                intSequence += 1;
                Sequence.AssignIfDifferent( intSequence, ref flgUpdate );
                AddressId.AssignIfDifferent( sqlvoterWithAddressSide.sqladdressHome.AddressId.Data, ref flgUpdate );
                if (flgUpdate)
                    SqlUpdate( sqlconn, ListVoterId.Data );
                sqllistaddress.AltWhere( sqllistaddress.ListHeaderId, "=", intListHeaderId );
                sqllistaddress.AltWhereAnd( sqllistaddress.AddressId, "=", AddressId.Data );
                if (sqllistaddress.SqlReadConditional( sqlconn ) == 0)
                    {
                    if (sqllistaddress.Sequence.Data == 0)
                        {
                        intListAddressSequence += 1;
                        sqllistaddress.Sequence.Data = intListAddressSequence;
                        sqllistaddress.SqlUpdate( sqlconn, sqllistaddress.ListAddressId.Data );
                        }
                    }
                else
                    {
                    sqllistaddress.SqlInitialize();
                    sqllistaddress.ListHeaderId.Data = intListHeaderId;
                    sqllistaddress.AddressId.Data = AddressId.Data;
                    intListAddressSequence += 1;
                    sqllistaddress.Sequence.Data = intListAddressSequence;
                    sqllistaddress.SqlInsert( sqlconn );
                    }
                }
            CommitAuditTran( ref sqlconn );
            #endregion // Put voters in list in the order associated with list-address records
            }

        #region Sql join
        #region Join_ListHeader
        /// ************************************************************************
        /// <summary>
        /// Creates the ListHeader join.
        /// </summary>
        /// <returns>The joined SqlTable.</returns>
        /// ************************************************************************
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage( "ListHeaderId", "ListHeaderId" )]
        [JoinTableReference( "sqllistheader" )]
        [JoinIdentity( "ListVoter_ListHeader" )]
        public TrlCore_SqlTable_ListHeader Join_ListHeader()
            {
            if (sqllistheader != null)
                throw new ExtCore_Exception( "redundant join request" );
            sqllistheader = new TrlCore_SqlTable_ListHeader( context );
            Join( 48940, sqllistheader, ListHeaderId, sqllistheader.ListHeaderId );
            return sqllistheader;
            }
        #endregion

        #region JoinOuter_ListHeader
        /// ************************************************************************
        /// <summary>
        /// Creates the ListHeader join.
        /// </summary>
        /// <returns>The joined SqlTable.</returns>
        /// ************************************************************************
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage( "ListHeaderId", "ListHeaderId" )]
        [JoinTableReference( "sqllistheader" )]
        [JoinIdentity( "ListVoter_ListHeader" )]
        public TrlCore_SqlTable_ListHeader JoinOuter_ListHeader()
            {
            if (sqllistheader != null)
                throw new ExtCore_Exception( "redundant join request" );
            sqllistheader = new TrlCore_SqlTable_ListHeader( context );
            JoinOuter( 48940, sqllistheader, ListHeaderId, sqllistheader.ListHeaderId );
            return sqllistheader;
            }
        #endregion

        #region Join_Voter
        /// ************************************************************************
        /// <summary>
        /// Creates the Voter join as Voter_Canvassee.
        /// </summary>
        /// <returns>The joined SqlTable.</returns>
        /// ************************************************************************
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage( "VoterId", "ContactId" )]
        [JoinTableReference( "sqlvoter" )]
        [JoinIdentity( "ListVoter_Voter" )]
        [JoinTableNameAs( "Voter_Canvassee" )]
        public TrlCore_SqlTable_Voter Join_Voter()
            {
            if (sqlvoter != null)
                throw new ExtCore_Exception( "redundant join request" );
            sqlvoter = new TrlCore_SqlTable_Voter( context );
            sqlvoter.TableNameAs = "TB051469";
            Join( 48941, sqlvoter, VoterId, sqlvoter.ContactId );
            return sqlvoter;
            }
        #endregion

        #region JoinOuter_ListAddress
        /// ************************************************************************
        /// <summary>
        /// Joins the ListAddress table.
        /// </summary>
        /// <returns>The joined SqlTable.</returns>
        /// ************************************************************************
        public TrlCore_SqlTable_ListAddress JoinOuter_ListAddress()
            {
            if (sqllistaddress != null)
                throw new ExtCore_Exception( "redundant join request" );
            sqllistaddress = new TrlCore_SqlTable_ListAddress( context );
            string strWhere = StringFromRelation( context,
                sqllistaddress.ListHeaderId, "=", ListHeaderId );
            strWhere = StringFromRelationAnd( context, strWhere,
                sqllistaddress.AddressId, "=", AddressId );
            JoinOuter( 53842, sqllistaddress, strWhere );
            return sqllistaddress;
            }
        #endregion

        #region JoinOuter_ListDisposition
        /// ************************************************************************
        /// <summary>
        /// Creates the ListDisposition join.
        /// </summary>
        /// <returns>The joined SqlTable.</returns>
        /// ************************************************************************
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage( "ListDispositionId", "ListDispositionId" )]
        [JoinTableReference( "sqllistdisposition" )]
        [JoinIdentity( "ListVoter_ListDisposition" )]
        public TrlCore_SqlTable_ListDisposition JoinOuter_ListDisposition()
            {
            if (sqllistdisposition != null)
                throw new ExtCore_Exception( "redundant join request" );
            sqllistdisposition = new TrlCore_SqlTable_ListDisposition( context );
            JoinOuter( 53915, sqllistdisposition, ListDispositionId, sqllistdisposition.ListDispositionId );
            return sqllistdisposition;
            }
        #endregion

        #region JoinOuter_Log
        /// ************************************************************************
        /// <summary>
        /// Joins the Log table.
        /// </summary>
        /// <returns>The joined SqlTable.</returns>
        /// ************************************************************************
        public TrlCore_SqlTable_Log JoinOuter_Log()
            {
            if (sqllog != null)
                throw new ExtCore_Exception( "redundant join request" );
            sqllog = new TrlCore_SqlTable_Log( context );
            string strWhere = StringFromNotNull( context, sqllog.ListContactId );
            strWhere = StringFromRelationAnd( context, strWhere,
                ListVoterId, "=", sqllog.ListContactId );
            JoinOuter( 53815, sqllog, strWhere );
            return sqllog;
            }
        #endregion

        #region JoinOuter_Voter_Canvasser
        /// ************************************************************************
        /// <summary>
        /// Creates the Voter join using the alias Voter_Canvasser.
        /// </summary>
        /// <returns>The joined SqlTable.</returns>
        /// ************************************************************************
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage( "CanvassedBy", "ContactId" )]
        [JoinTableReference( "sqlvoterCanvasser" )]
        [JoinIdentity( "ListVoter_Voter_Canvasser" )]
        [JoinTableNameAs( "Voter_CanvassedBy" )]
        public TrlCore_SqlTable_Voter JoinOuter_Voter_Canvasser()
            {
            if (sqlvoterCanvasser != null)
                throw new ExtCore_Exception( "redundant join request" );
            sqlvoterCanvasser = new TrlCore_SqlTable_Voter( context );
            sqlvoterCanvasser.TableNameAs = "TB051460";
            JoinOuter( 51459, sqlvoterCanvasser, CanvassedBy, sqlvoterCanvasser.ContactId );
            return sqlvoterCanvasser;
            }
        #endregion

        #region JoinSearchTables
        /// ************************************************************************
        /// <summary>
        /// Join all tables that could provide a search component.
        /// </summary>
        /// ************************************************************************
        public override void JoinSearchTables()
            {
            Join_ListHeader();
            Join_Voter();
            #region Also join all of its parents.
            sqllistheader.JoinSearchTables();
            sqlvoter.JoinSearchTables();
            #endregion // Also join all of its parents.
            }
        #endregion // JoinSearchTables

        #region JoinTableGroup
        /// ************************************************************************
        /// <summary>
        /// Joins a set of tables.
        /// </summary>
        /// <param name="intJoinTableGroup">Identifier of table group to be joined.</param>
        /// ************************************************************************
        public override void JoinTableGroup( int intJoinTableGroup )
            {
            switch (intJoinTableGroup)
                {
                case 131912: // ListHeader_Voter
                    JoinTableGroup_1();
                    break;
                case 133884: // ListHeader_Voter_ListAddress_Log
                    JoinTableGroup_2();
                    break;
                case 134125: // Voter_Log
                    JoinTableGroup_3();
                    break;
                default:
                    throw new ExtCore_Exception();
                }
            }
        #endregion // JoinTableGroup

        #region JoinTableGroup_1
        /// ************************************************************************
        /// <summary>
        /// Defines the sql join for the ListHeader_Voter table group.
        /// </summary>
        /// ************************************************************************
        public void JoinTableGroup_1()
            {
            Join_ListHeader();
            Join_Voter();
            TableGroupJoined = 131912;
            }
        #endregion // JoinTableGroup_1

        #region JoinTableGroup_2
        /// ************************************************************************
        /// <summary>
        /// Defines the sql join for the ListHeader_Voter_ListAddress_Log table group.
        /// </summary>
        /// ************************************************************************
        public void JoinTableGroup_2()
            {
            Join_ListHeader();
            Join_Voter();
            JoinOuter_ListAddress();
            JoinOuter_Log();
            TableGroupJoined = 133884;
            }
        #endregion // JoinTableGroup_2

        #region JoinTableGroup_3
        /// ************************************************************************
        /// <summary>
        /// Defines the sql join for the Voter_Log table group.
        /// </summary>
        /// ************************************************************************
        public void JoinTableGroup_3()
            {
            Join_Voter();
            JoinOuter_Log();
            TableGroupJoined = 134125;
            }
        #endregion // JoinTableGroup_3
        #region Nest_ContactAttributeAssignment
        public TrlCore_SqlTable_VoterAttributeAssignment Nest_ContactAttributeAssignment()
            {
            if (sqlvoterattributeassignmentNest != null)
                throw new ExtCore_Exception();
            sqlvoterattributeassignmentNest = new TrlCore_SqlTable_VoterAttributeAssignment( context );
            Nest( sqlvoterattributeassignmentNest );
            return sqlvoterattributeassignmentNest;
            }
        #endregion
        #endregion //  Sql join

        #region Sql select
        #region SelectColumnGroup

        /// ************************************************************************
        /// <summary>
        /// Defines a group of column selections.
        /// </summary>
        /// <param name="intSelectColumnGroup">Identifier of group to be selected.</param>
        /// ************************************************************************
        public override void SelectColumnGroup( int intSelectColumnGroup )
            {
            switch (intSelectColumnGroup)
                {
                case 131914: // _SELECT_ListHeader_Voter
                    SelectColumnGroup_1();
                    break;
                case 133727: // _SELECT_ListHeader_Voter_Voter
                    SelectColumnGroup_2();
                    break;
                case 133883: // _SELECT_ListHeader_Voter_Voter_Log
                    SelectColumnGroup_3();
                    break;
                case 134013: // _SELECT_ListVoter_Voter_Log
                    SelectColumnGroup_4();
                    break;
                case 134180: // _SELECT_ListVoter_NoLog
                    SelectColumnGroup_5();
                    break;
                case 134185: // _SELECT_ListHeader_Voter_Voter_ListAddress_Log
                    SelectColumnGroup_6();
                    break;
                case 134478: // _SELECT_ListVoter_Voter_Log_NoSequence
                    SelectColumnGroup_7();
                    break;
                case 134479: // _SELECT_ListHeader_Voter_Voter_ListAddress_Log_NoSequence
                    SelectColumnGroup_8();
                    break;
                case 9: // NoJoin
                    SelectColumnGroup_9();
                    break;
                default:
                    throw new ExtCore_Exception();
                }
            }
        #endregion // SelectColumnGroup

        #region SelectColumnGroup_1
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListHeader_Voter detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_1()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( DateCanvassed );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from ListHeader
            SelectColumn( sqllistheader.ListHeaderId );
            SelectColumn( sqllistheader.Description );
            SelectColumn( sqllistheader.ScriptAttributeId );
            #endregion // Columns from ListHeader
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            #endregion // Columns from Voter
            ColumnGroupSelected = 131914;
            }
        #endregion // SelectColumnGroup_1

        #region SelectColumnGroup_2
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListHeader_Voter_Voter detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_2()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( DateCanvassed );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from ListHeader
            SelectColumn( sqllistheader.ListHeaderId );
            SelectColumn( sqllistheader.Description );
            SelectColumn( sqllistheader.ScriptAttributeId );
            #endregion // Columns from ListHeader
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            SelectColumn( sqlvoter.PhoneAlt );
            SelectColumn( sqlvoter.PhoneAlt2 );
            SelectColumn( sqlvoter.PhoneBus );
            SelectColumn( sqlvoter.PhoneBusDirect );
            SelectColumn( sqlvoter.PhoneCell );
            SelectColumn( sqlvoter.PhoneHome );
            SelectColumn( sqlvoter.BirthDate );
            SelectColumn( sqlvoter.Sex );
            SelectColumn( sqlvoter.Party );
            #endregion // Columns from Voter
            ColumnGroupSelected = 133727;
            }
        #endregion // SelectColumnGroup_2

        #region SelectColumnGroup_3
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListHeader_Voter_Voter_Log detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_3()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( DateCanvassed );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from ListHeader
            SelectColumn( sqllistheader.ListHeaderId );
            SelectColumn( sqllistheader.Description );
            SelectColumn( sqllistheader.ScriptAttributeId );
            #endregion // Columns from ListHeader
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            SelectColumn( sqlvoter.PhoneAlt );
            SelectColumn( sqlvoter.PhoneAlt2 );
            SelectColumn( sqlvoter.PhoneBus );
            SelectColumn( sqlvoter.PhoneBusDirect );
            SelectColumn( sqlvoter.PhoneCell );
            SelectColumn( sqlvoter.PhoneHome );
            SelectColumn( sqlvoter.BirthDate );
            SelectColumn( sqlvoter.Sex );
            SelectColumn( sqlvoter.Party );
            #endregion // Columns from Voter
            #region Columns from Log
            SelectColumn( sqllog.LogId );
            SelectColumn( sqllog.Content );
            #endregion // Columns from Log
            ColumnGroupSelected = 133883;
            }
        #endregion // SelectColumnGroup_3

        #region SelectColumnGroup_4
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListVoter_Voter_Log detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_4()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( AddressId );
            SelectColumn( DateCanvassed );
            SelectColumn( DateServerProcessed );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            SelectColumn( sqlvoter.PhoneAlt );
            SelectColumn( sqlvoter.PhoneAlt2 );
            SelectColumn( sqlvoter.PhoneBus );
            SelectColumn( sqlvoter.PhoneBusDirect );
            SelectColumn( sqlvoter.PhoneCell );
            SelectColumn( sqlvoter.PhoneHome );
            SelectColumn( sqlvoter.BirthDate );
            SelectColumn( sqlvoter.Sex );
            SelectColumn( sqlvoter.Party );
            #endregion // Columns from Voter
            #region Columns from Log
            SelectColumn( sqllog.LogId );
            SelectColumn( sqllog.Content );
            #endregion // Columns from Log
            ColumnGroupSelected = 134013;
            }
        #endregion // SelectColumnGroup_4

        #region SelectColumnGroup_5
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListVoter without log data detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_5()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId);
            SelectColumn( DateCanvassed );
            SelectColumn( TransactionNumber );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            ColumnGroupSelected = 134180;
            }
        #endregion // SelectColumnGroup_5

        #region SelectColumnGroup_6
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListHeader_Voter_Voter_ListAddress_Log detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_6()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( AddressId );
            SelectColumn( DateCanvassed );
            SelectColumn( DateServerProcessed );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from ListHeader
            SelectColumn( sqllistheader.ListHeaderId );
            SelectColumn( sqllistheader.Description );
            SelectColumn( sqllistheader.ScriptAttributeId );
            #endregion // Columns from ListHeader
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            SelectColumn( sqlvoter.PhoneAlt );
            SelectColumn( sqlvoter.PhoneAlt2 );
            SelectColumn( sqlvoter.PhoneBus );
            SelectColumn( sqlvoter.PhoneBusDirect );
            SelectColumn( sqlvoter.PhoneCell );
            SelectColumn( sqlvoter.PhoneHome );
            SelectColumn( sqlvoter.BirthDate );
            SelectColumn( sqlvoter.Sex );
            SelectColumn( sqlvoter.Party );
            #endregion // Columns from Voter
            #region Columns from ListAddress
            SelectColumn( sqllistaddress.ListAddressId );
            SelectColumn( sqllistaddress.CanvassedCount );
            SelectColumn( sqllistaddress.CanvassedById );
            SelectColumn( sqllistaddress.DateCanvassed );
            #endregion // Columns from ListAddress
            #region Columns from Log
            SelectColumn( sqllog.LogId );
            SelectColumn( sqllog.Content );
            #endregion // Columns from Log
            ColumnGroupSelected = 134185;
            }
        #endregion // SelectColumnGroup_6

        #region SelectColumnGroup_7
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListVoter_Voter_Log_NoSequence column group.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_7()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( AddressId );
            SelectColumn( DateCanvassed );
            SelectColumn( DateServerProcessed );
            SelectColumn( ListDispositionId );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            SelectColumn( sqlvoter.PhoneAlt );
            SelectColumn( sqlvoter.PhoneAlt2 );
            SelectColumn( sqlvoter.PhoneBus );
            SelectColumn( sqlvoter.PhoneBusDirect );
            SelectColumn( sqlvoter.PhoneCell );
            SelectColumn( sqlvoter.PhoneHome );
            SelectColumn( sqlvoter.BirthDate );
            SelectColumn( sqlvoter.Sex );
            SelectColumn( sqlvoter.Party );
            #endregion // Columns from Voter
            #region Columns from Log
            SelectColumn( sqllog.LogId );
            SelectColumn( sqllog.Content );
            #endregion // Columns from Log
            ColumnGroupSelected = 134478;
            }
        #endregion // SelectColumnGroup_7

        #region SelectColumnGroup_8
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the ListHeader_Voter_Voter_ListAddress_Log_NoSequence detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_8()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( AddressId );
            SelectColumn( DateCanvassed );
            SelectColumn( DateServerProcessed );
            SelectColumn( ListDispositionId );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from ListHeader
            SelectColumn( sqllistheader.ListHeaderId );
            SelectColumn( sqllistheader.Description );
            SelectColumn( sqllistheader.ScriptAttributeId );
            #endregion // Columns from ListHeader
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            SelectColumn( sqlvoter.PhoneAlt );
            SelectColumn( sqlvoter.PhoneAlt2 );
            SelectColumn( sqlvoter.PhoneBus );
            SelectColumn( sqlvoter.PhoneBusDirect );
            SelectColumn( sqlvoter.PhoneCell );
            SelectColumn( sqlvoter.PhoneHome );
            SelectColumn( sqlvoter.BirthDate );
            SelectColumn( sqlvoter.Sex );
            SelectColumn( sqlvoter.Party );
            #endregion // Columns from Voter
            #region Columns from ListAddress
            SelectColumn( sqllistaddress.ListAddressId );
            SelectColumn( sqllistaddress.CanvassedCount );
            SelectColumn( sqllistaddress.CanvassedById );
            SelectColumn( sqllistaddress.DateCanvassed );
            #endregion // Columns from ListAddress
            #region Columns from Log
            SelectColumn( sqllog.LogId );
            SelectColumn( sqllog.Content );
            #endregion // Columns from Log
            ColumnGroupSelected = 134479;
            }
        #endregion // SelectColumnGroup_8

        #region SelectColumnGroup_9
        /// ************************************************************************
        /// <summary>
        /// Defines the select list for the NoJoin detail table.
        /// </summary>
        /// ************************************************************************
        public void SelectColumnGroup_9()
            {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected( ExtCore_Debug.GetSourceLoc() );
            #region Columns from ListVoter
            SelectColumn( ListVoterId );
            SelectColumn( VoterId );
            SelectColumn( AddressId );
            SelectColumn( DateCanvassed );
            SelectColumn( DateServerProcessed );
            SelectColumn( ListDispositionId );
            SelectColumn( Sequence );
            SelectColumn( CanvassedBy );
            #endregion // Columns from ListVoter
            #region Columns from ListHeader
            SelectColumn( sqllistheader.ListHeaderId );
            SelectColumn( sqllistheader.Description );
            SelectColumn( sqllistheader.ScriptAttributeId );
            #endregion // Columns from ListHeader
            #region Columns from Voter
            SelectColumn( sqlvoter.ContactId );
            SelectColumn( sqlvoter.FirstName );
            SelectColumn( sqlvoter.MiddleName );
            SelectColumn( sqlvoter.LastName );
            SelectColumn( sqlvoter.Suffix );
            SelectColumn( sqlvoter.NickName );
            SelectColumn( sqlvoter.PhoneAlt );
            SelectColumn( sqlvoter.PhoneAlt2 );
            SelectColumn( sqlvoter.PhoneBus );
            SelectColumn( sqlvoter.PhoneBusDirect );
            SelectColumn( sqlvoter.PhoneCell );
            SelectColumn( sqlvoter.PhoneHome );
            SelectColumn( sqlvoter.BirthDate );
            SelectColumn( sqlvoter.Sex );
            SelectColumn( sqlvoter.Party );
            #endregion // Columns from Voter
            #region Columns from ListAddress
            SelectColumn( sqllistaddress.ListAddressId );
            SelectColumn( sqllistaddress.AddressId );
            SelectColumn( sqllistaddress.CanvassedCount );
            SelectColumn( sqllistaddress.CanvassedById );
            SelectColumn( sqllistaddress.DateCanvassed );
            #endregion // Columns from ListAddress
            #region Columns from Log
            SelectColumn( sqllog.LogId );
            SelectColumn( sqllog.Content );
            #endregion // Columns from Log
            ColumnGroupSelected = 9;
            }
        #endregion // SelectColumnGroup_9

        #region SelectRowsForAddress
        /// ************************************************************************
        /// <summary>
        /// Generates the query pertaining to the specified address
        /// </summary>
        /// <param name="sqlparmAddressId">The parameter accessing the identifier of the address.</param>
        /// <returns>The sql data manipulation statement.</returns>
        /// ************************************************************************
        public string SelectRowsForAddress( ExtCore_SqlParm sqlparmAddressId )
            {
            Where( AddressId, "=", sqlparmAddressId );
            SetSqlSelect();
            return strSql;
            }

        /// ************************************************************************
        /// <summary>
        /// Selects rows for the canvasser associated with the list-voter.
        /// </summary>
        /// <param name="sqlparmVoterId">The parameter accessing the identifier.</param>
        /// <returns>The sql data manipulation statement.</returns>
        /// ************************************************************************
        public string SelectRowsForCanvassedBy( ExtCore_SqlParm sqlparmVoterId )
            {
            Where( CanvassedBy, "=", sqlparmVoterId );
            SetSqlSelect();
            return strSql;
            }

        /// ************************************************************************
        /// <summary>
        /// Selects rows for the canvasser associated with the list-voter.
        /// </summary>
        /// <param name="intVoterId">The identifier of the voter record.</param>
        /// <returns>The sql data manipulation statement.</returns>
        /// ************************************************************************
        public string SelectRowsForCanvassedBy( int intVoterId )
            {
            AltWhere( CanvassedBy, "=", intVoterId );
            SetSqlSelect();
            return strSql;
            }

        /// ************************************************************************
        /// <summary>
        /// Generates the query pertaining to the specified voter.
        /// </summary>
        /// <param name="sqlparmVoterId">The parameter accessing the identifier.</param>
        /// <returns>The sql data manipulation statement.</returns>
        /// ************************************************************************
        public string SelectRowsForVoter( ExtCore_SqlParm sqlparmVoterId )
            {
            Where( VoterId, "=", sqlparmVoterId );
            SetSqlSelect();
            return strSql;
            }

        /// ************************************************************************
        /// <summary>
        /// Generates the query pertaining to the specified voter.
        /// </summary>
        /// <param name="intVoterId">Identifier of the voter.</param>
        /// <returns>The sql data manipulation statement.</returns>
        /// ************************************************************************
        public string SelectRowsForVoter( int intVoterId )
            {
            AltWhere( VoterId, "=", intVoterId );
            SetSqlSelect();
            return strSql;
            }
        #endregion // SelectRowsForAddress
        #endregion // Sql select

        #region SetTableInfo
        /// ************************************************************************
        /// <summary>
        /// Sets the static information related to the sql table.
        /// </summary>
        /// ************************************************************************
        public override void SetTableInfo()
            {
            TableName = "TB048928";
            TableId = 48928;
            ViewName = "viewListDetail";
            DisplayName = "List Voter";
            SymbolicName = "ListVoter";
            EntityClassName = "ListContactEntity";
            TriggersSupplied = true;
            SqlInitialize(); // Important - do not put functional code above this line!
            }
        #endregion // SetTableInfo

        #region Where
        /// ************************************************************************
        /// <summary>
        /// Setup a row filter selecting list-household by list and address
        /// </summary>
        /// <param name="intListHeaderID">The identifier of the list header.</param>
        /// <param name="intAddressId">The identifier of the address.</param>
        /// ************************************************************************
        public void Where_RowsForListAddress( int intListHeaderID, int intAddressId )
            {
            AltWhere( ListHeaderId, "=", intListHeaderID );
            AltWhereAnd( AddressId, "=", intAddressId );
            }

        /// ************************************************************************
        /// <summary>
        /// Setup a row filter selecting list-voter by list
        /// </summary>
        /// <param name="intListHeaderID">The identifier of the list header.</param>
        /// ************************************************************************
        public void Where_RowsForListHeader( int intListHeaderID )
            {
            AltWhere( ListHeaderId, "=", intListHeaderID );
            }

        /// ************************************************************************
        /// <summary>
        /// Setup a row filter selecting list-household by list and voter
        /// </summary>
        /// <param name="intListHeaderID">The identifier of the list header.</param>
        /// <param name="intVoterId">The identifier of the voter.</param>
        /// ************************************************************************
        public void Where_RowsForListHeaderAndVoter( int intListHeaderID, int intVoterId )
            {
            AltWhere( ListHeaderId, "=", intListHeaderID );
            AltWhereAnd( VoterId, "=", intVoterId );
            }
        #endregion //Where
        #endregion // Member functions
        }
    #endregion // TrlCore_SqlTable_ListVoter
    }
