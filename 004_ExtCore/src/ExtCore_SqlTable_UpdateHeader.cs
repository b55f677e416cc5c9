/*
 * Describes header rows that group column changes. Each row names a source table (SqlTableName)
 * and a row (RowKey), carries an Operation code, and points to its parent transaction through
 * UpdateTransactionKey. Descriptors are created lazily in their getters. DefineConstraints and
 * DefineIndexes declare the transaction foreign key and a composite index on table name, row key
 * and header key. Join_UpdateTransaction links one transaction table, JoinSearchTables extends
 * that to session and user, and SetDefaultOrder relies on the join. CompleteTable fills the
 * virtual TableTitle for each row, and TranslateOperation turns operation codes into words.
 */
namespace ExtCore
{

using System.Collections.Generic;





[AutoUpdate]
[Copyright("Copyright (c) Northwind Example Ltd.  All rights reserved.")]
[SqlTable]
public class
ExtCore_SqlTable_UpdateHeader
:
ExtCore_SqlTable
{
    /// <summary>
    /// Static data shared by every instance of this class.
    /// </summary>
    static readonly
    ExtCore_SqlTableStaticData
    _StaticData
       =
       new
    ExtCore_SqlTableStaticData();



    static readonly
    List<ExtCore_SqlTableReference>
    __TableReferenceList
       =
       new List<ExtCore_SqlTableReference>();




 //------------------------------------------------------------------------
 //  COLUMN NAME DEFINITIONS
 //
    public const int    _ID_Operation = 43173;
    public const int    _ID_RowKey = 43172;
    public const int    _ID_SqlTableName = 43171;
    public const int    _ID_TableTitle = 43260;
    public const int    _ID_UpdateHeaderKey = 43169;
    public const int    _ID_UpdateTransactionKey = 43170;

    /// <summary>
    /// Labels paired with the _ID_ numbers above in each descriptor getter.
    /// </summary>
    public const string _CL_Operation = "CL043173";
    public const string _CL_RowKey = "CL043172";
    public const string _CL_SqlTableName = "CL043171";
    public const string _CL_TableTitle = "CL043260";
    public const string _CL_UpdateHeaderKey = "CL043169";
    public const string _CL_UpdateTransactionKey = "CL043170";
 //------------------------------------------------------------------------



    public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction;



    public new ExtCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return ( _StaticData ); } }




 //------------------------------------------------------------------------
 //  COLUMN DESCRIPTORS
 //
    [ColumnDescriptor]
    public
    ExtCore_DescInteger
    Operation
    {
        get
        {
            // Each getter below creates its descriptor on first use and returns the same object
            // after that.
            if  ( _Operation  ==  null )
            {
                _Operation = CreateDescInteger ( _ID_Operation , _CL_Operation , "Operation" );
            }
            return ( _Operation   );
        }
    }


    protected
    ExtCore_DescInteger
    _Operation;






    [ColumnDescriptor]
    public
    ExtCore_DescInteger
    RowKey
    {
        get
        {
            if  ( _RowKey  ==  null )
            {
                // Integer key of the source row; the detail table's LoadRowsForColumn filters on
                // it.
                _RowKey = CreateDescInteger ( _ID_RowKey , _CL_RowKey , "RowKey" );
            }
            return ( _RowKey   );
        }
    }


    protected
    ExtCore_DescInteger
    _RowKey;






    [IdentityKey]
    [ColumnDescriptor]
    public
    ExtCore_DescLong
    UpdateHeaderKey
    {
        get
        {
            if  ( _UpdateHeaderKey  ==  null )
            {
                // Identity key of the header; the detail table's UpdateHeaderKey refers to it.
                _UpdateHeaderKey = CreateDescLong_Identity ( _ID_UpdateHeaderKey , _CL_UpdateHeaderKey , "UpdateHeaderKey" );
            }
            return ( _UpdateHeaderKey   );
        }
    }


    protected
    ExtCore_DescLong
    _UpdateHeaderKey;






    [ColumnDescriptor]
    public
    ExtCore_DescLong
    UpdateTransactionKey
    {
        get
        {
            if  ( _UpdateTransactionKey  ==  null )
            {
                // Plain long that points at the transaction; Join_UpdateTransaction joins on it.
                _UpdateTransactionKey = CreateDescLong ( _ID_UpdateTransactionKey , _CL_UpdateTransactionKey , "UpdateTransactionKey" );
            }
            return ( _UpdateTransactionKey   );
        }
    }


    protected
    ExtCore_DescLong
    _UpdateTransactionKey;






    [ColumnDescriptor]
    public
    ExtCore_DescString
    SqlTableName
    {
        get
        {
            if  ( _SqlTableName  ==  null )
            {
                // The descriptor is named SqlTableName, but SetEntityName gives it the entity name
                // TableName.
                _SqlTableName = CreateDescString ( _ID_SqlTableName , _CL_SqlTableName , "SqlTableName" , 255 ).SetEntityName ( "TableName" );
            }
            return ( _SqlTableName   );
        }
    }


    protected
    ExtCore_DescString
    _SqlTableName;






    [VirtualColumnDescriptor]
    public
    ExtCore_DescString
    TableTitle
    {
        get
        {
            if  ( _TableTitle  ==  null )
            {
                // Virtual column with a placeholder derivation; CompleteTable sets the real title
                // for each row.
                _TableTitle = CreateDescString ( _ID_TableTitle , _CL_TableTitle , "TableTitle" , 255 );
                _TableTitle.Derivation = "''";
            }
            return ( _TableTitle   );
        }
    }


    protected
    ExtCore_DescString
    _TableTitle;
 //------------------------------------------------------------------------










 //------------------------------------------------------------------------
 //  COLUMN DESCRIPTOR CONSTANTS
 //
 public const int    _ID_Operation_Create = 43166;
 public const int    _ID_Operation_Delete = 43175;
 public const int    _ID_Operation_Modify = 43174;
 //------------------------------------------------------------------------










 //------------------------------------------------------------------------
 protected  override
        List<ExtCore_SqlTableReference>
        _TableReferenceList
        {
            // Returns the list shared by all instances.
            get
            {
                return ( __TableReferenceList );
            }
        }
 //------------------------------------------------------------------------







    public
    ExtCore_SqlTable_UpdateHeader ( ExtCore_Context context )
    :
    base ( context )
    {

    }




    /// <summary>
    /// Like the other constructors, this one only forwards its arguments to the base class.
    /// </summary>
    public
    ExtCore_SqlTable_UpdateHeader ( ExtCore_Context context
                                , bool flgSelect
                                )
    :
    base ( context, flgSelect )
    {

    }




    public
    ExtCore_SqlTable_UpdateHeader ( ExtCore_Context context
                                , ExtCore_SqlDatabase sqldatabase
                                )
    :
    base ( context
         , sqldatabase
         )
    {

    }




    public
    ExtCore_SqlTable_UpdateHeader ( ExtCore_Context context
                                , ExtCore_SqlDatabase sqldatabase
                                , bool flgSelect
                                )
    :
    base ( context
         , sqldatabase
         , flgSelect
         )
    {

    }




 //  ***  UPDATE START  ***  ExtCore_SqlTable_UpdateHeader.CompleteTable()
 //------------------------------------------------------------------------
 public void CompleteTable ( )
 {
  //  Instantiate view records
  {
   // For each loaded row, GetData reads the row into the descriptors, TableTitle is set to the
   // global title for the row's SqlTableName, and SetData writes the row back; the title is never
   // stored in the database column itself.
   for ( int index  =  0;  index  <  dtable.Rows.Count;  index++ )
   {
    GetData ( index );

    //-------------------------------------
     TableTitle.Text
     =
     context.global.GetTableTitle
     (
         SqlTableName.Text
     );
    //-------------------------------------

    SetData ( );
   }
  }
 }
 //------------------------------------------------------------------------
 //  ***  UPDATE END  ***  ExtCore_SqlTable_UpdateHeader.CompleteTable()








    #region GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_EXTERNAL_TO_THE_CLASS


    #region INSTANTIATION_PROTOCOL





    public override void CreateDescriptors ( )
    {
    }




    /// <summary>
    /// Asks the global factory for the header extension only while _TableExtension is null, passing
    /// this table.
    /// </summary>
    public override void CreateTableExtension ( )
    {
        if  ( _TableExtension  ==  null )
        {
            context.global.TableExtensions.GetInstance_UpdateHeader ( this );
        }
    }





    public override void DefineConstraints ( )
    {

        // Foreign key from UpdateTransactionKey to the transaction table; the target column is
        // given here as a literal label.
        DefineConstraint_Foreign ( UpdateTransactionKey , ExtCore_TableNames.UpdateTransaction , "CL043154" );

    }




    public override void DefineIndexes ( )
    {

	// Index on UpdateTransactionKey, the column that LoadRowsForTransaction and
	// SelectRowsForTransaction filter on.
	DefineIndex ( UpdateTransactionKey );
	// Composite index in the order table name, row key, header key, which covers the detail
	// table's filter on table name and row key.
	DefineIndex ( SqlTableName , RowKey , UpdateHeaderKey );

    }

    #endregion INSTANTIATION_PROTOCOL





 //  ***  UPDATE START  ***  ExtCore_SqlTable_UpdateHeader.GetDescription()
 //-----------------------------------------------------------------------
 public override string GetDescription ( )
 {
  // Key 7, for example, gives "Update Header: [7]".
  return(  "Update Header: [" + UpdateHeaderKey.Data.ToString() + "]"  );
 }
 //-----------------------------------------------------------------------
 //  ***  UPDATE END  ***  ExtCore_SqlTable_UpdateHeader.GetDescription()







 //-----------------------------------------------------------------------
 [AutoUpdate]
 protected
 override
 ( System.Reflection.PropertyInfo [] , System.Reflection.FieldInfo[] )
 GetReflectionInfo ( )
 {
     // Public properties and all public and non-public instance fields of the runtime type; static
     // fields are excluded because the Static flag is absent.
     System.Type
     t  =  GetType();
     return
     (
         t.GetProperties()  ,
         t.GetFields
         (
             System.Reflection.BindingFlags.Public
             |
             System.Reflection.BindingFlags.NonPublic
             |
             System.Reflection.BindingFlags.Instance
         )
     );
 }
 //-----------------------------------------------------------------------




        #region JOIN_OPERATING_METHODS


        [JoinInner]
        [JoinLinkage(
        "UpdateTransactionKey", "UpdateTransactionKey"
                    )]
        [JoinTableReference(
        "sqlupdatetransaction"
                           )]
        public
        ExtCore_SqlTable_UpdateTransaction
        Join_UpdateTransaction ( )
        {
            // When InstantiatedByXmdCmdL is set, nothing is joined and null is returned, so
            // callers in that mode cannot use the result or sqlupdatetransaction.
            if  ( context.global.InstantiatedByXmdCmdL )
            {
                return ( null );
            }

            // A second join on the same instance throws.
            if ( sqlupdatetransaction  !=  null )
            {
                throw new ExtCore_Exception ( "redundant join request" );
            }

            sqlupdatetransaction = new ExtCore_SqlTable_UpdateTransaction ( context , sqldatabase );

            // Equality join on UpdateTransactionKey on both sides, matching the attributes above.
            this.Join ( sqlupdatetransaction
                      , UpdateTransactionKey
                      , sqlupdatetransaction.UpdateTransactionKey
                      );

            return ( sqlupdatetransaction );
        }


        #endregion JOIN_OPERATING_METHODS





        public override void JoinSearchTables ( )
        {
            // Same flag check as in Join_UpdateTransaction; without it, the calls below would
            // reach through the null table that the join leaves in that mode.
            if  ( context.global.InstantiatedByXmdCmdL )
            {
                return;
            }

            // Chain: transaction first, then session on the transaction, then an outer join to
            // user on the session; each step needs the one before it.
            this.Join_UpdateTransaction ( );
            sqlupdatetransaction.Join_Session ( );
            sqlupdatetransaction.sqlSession.JoinOuter_User ( );
            return;
        }





        /// <summary>
        /// Loads every header of one transaction, filtered on UpdateTransactionKey and ordered by
        /// UpdateHeaderKey.
        /// </summary>
        public void
        LoadRowsForTransaction ( ExtCore_SqlConn sqlconn
                               , long intlargeId
                               )
        {
            //----------------------------------
            AltWhere
            (
                UpdateTransactionKey
                , "="
                , intlargeId
            );
            //----------------------------------
            SetOrder ( UpdateHeaderKey );  //--> The sort!

            SqlLoad ( sqlconn );
        }






        [AutoUpdate]
        public
        override
        void
        RegisterRelatedTables ( )
        {

        }





        [AutoUpdate]
        public
        override
        void
        RegisterTableReferences ( )
        {

        }





        [AutoUpdate]
        public
        override
        void
        RegisterViewModels ( )
        {

        }





        /// <summary>
        /// Builds the select for one transaction's headers against a SQL parameter and returns the
        /// SQL text without running it.
        /// </summary>
        public string SelectRowsForTransaction ( ExtCore_SqlParm sqlparmTranId )
        {
            Where
            (
                UpdateTransactionKey
                , "="
                , sqlparmTranId
            );

            SetSqlSelect ( );

            return ( strSql );
        }





        public
        override
        void
        SetDefaultOrder ( )
        {
            // Orders by the transaction's UpdateTime, then by UpdateHeaderKey; needs
            // sqlupdatetransaction to be joined first.
            SetOrder
            (
                sqlupdatetransaction.UpdateTime,
                UpdateHeaderKey
            );
        }





        public
        override
        void
        SetTableInfo ( )
        {
            // Table name, numeric id, view, symbolic and display names and SkipExport are set
            // before SqlInitialize is called.
            this.TableName = ExtCore_TableNames.UpdateHeader;
            this.TableId = 43167;
            this.ViewName = "viewUpdateHeader";
            this.SymbolicName = "UpdateHeader";
            this.DisplayName = "Update Header";
            this.SkipExport = true;

            SqlInitialize( );
        }






        #region TABLE_TYPE_SPECIFIC_PROTOCOL


        /// <summary>
        /// Maps 1, 2 and 3 to Create, Update and Delete; any other value, such as 9, comes back as
        /// its decimal text "9".
        /// </summary>
        public
        string
        TranslateOperation ( int intValue )
        {
            string
            strOperation;
            switch ( intValue )
            {
                case 1: strOperation  =  "Create";   break;
                case 2: strOperation  =  "Update";   break;
                case 3: strOperation  =  "Delete";   break;
                default: strOperation  =  intValue.ToString();   break;
            }  //  End of switch

            return ( strOperation );
        }

        #endregion TABLE_TYPE_SPECIFIC_PROTOCOL
        #endregion GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_EXTERNAL_TO_THE_CLASS





        #region GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_INTERNAL_TO_THE_CLASS


        #region TABLE_TYPE_SPECIFIC_PROTOCOL


        #region Xmr


        #region Xmr-CalcRow



        #endregion Xmr-CalcRow



        #region Xmr-CrossFill



        #endregion Xmr-CrossFill



        #region Xmr-FieldValidationEdit



        #endregion Xmr-FieldValidationEdit


        #region Xmr-LoadComboItems



        #endregion Xmr-LoadComboItems


        #region Xmr-Other



        #endregion Xmr-Other




        #region Xmr-StatusMessage



        #endregion Xmr-StatusMessage



        #endregion Xmr




        #region XmrInternal


        #region XmrInternal-CrossFill



        #endregion XmrInternal-CrossFill



        #region XmrInternal-LoadComboItems



        #endregion XmrInternal-LoadComboItems


        #endregion XmrInternal


        #endregion TABLE_TYPE_SPECIFIC_PROTOCOL




        #region TABLE_PROTOCOL


        #region Cor


        #region Cor-CrossFill



        #endregion Cor-CrossFill




        #region Cor-DependencyChainBackward



        #endregion Cor-DependencyChainBackward




        #region Cor-DependencyChainForward



        #endregion Cor-DependencyChainForward




        #region Cor-LoadComboItems



        #endregion Cor-LoadComboItems




        #region Cor-Other



        #endregion Cor-Other




        #region Cor-OptionRules



        #endregion Cor-OptionRules




        #region Cor-RecordStatusChange



        #endregion Cor-RecordStatusChange




        #region Cor-ValidationErrorCheck



        #endregion Cor-ValidationErrorCheck

        #endregion Cor




        #region Dimension



        #endregion Dimension




        #region Join



        #endregion Join




        #region JoinInner



        #endregion JoinInner




        #region JoinInnerOpt



        #endregion JoinInnerOpt




        #region JoinOuter



        #endregion JoinOuter




        #region JoinOuterOpt



        #endregion JoinOuterOpt




        #region Sql


        #region SqlCreateTable



        #endregion SqlCreateTable




        #region SqlCRUD


        #region SqlCreate



        #endregion SqlCreate




        #region SqlLoad



        #endregion SqlLoad

        #endregion SqlCRUD

        #endregion Sql


        #endregion TABLE_PROTOCOL

        #endregion GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_INTERNAL_TO_THE_CLASS
    }
}
