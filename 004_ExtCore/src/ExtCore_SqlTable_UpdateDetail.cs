/*
 * Describes rows that each record one column's old and new values, tied to a parent header row
 * through UpdateHeaderKey, which is also declared as a foreign key and indexed. Column descriptors
 * are created lazily, the first time their properties are read. Join_UpdateHeader links one header
 * table per instance. JoinSearchTables extends that chain to the transaction, session and user
 * tables. SetDefaultOrder and LoadRowsForColumn reach through sqlupdateheader, so they need the
 * join to exist first. CompleteTable fills the virtual ColumnDisplayName of every loaded row from
 * another table's display names.
 */
namespace ExtCore
{

using System.Collections.Generic;






[AutoUpdate]
[Copyright("Copyright (c) Northwind Example Ltd.  All rights reserved.")]
[SqlTable]
public class
ExtCore_SqlTable_UpdateDetail
:
ExtCore_SqlTable
{
    /// <summary>
    /// Static data shared by all instances of this class, returned by StaticData.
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
    public const int    _ID_ColumnDisplayName = 43261;
    public const int    _ID_ColumnName = 43157;
    public const int    _ID_NewValue = 43158;
    public const int    _ID_OldValue = 43160;
    public const int    _ID_UpdateDetailKey = 43268;
    public const int    _ID_UpdateHeaderKey = 43165;

    /// <summary>
    /// String labels passed, together with the matching _ID_ numbers, to the descriptor factories
    /// in the property getters below.
    /// </summary>
    public const string _CL_ColumnDisplayName = "CL043261";
    public const string _CL_ColumnName = "CL043157";
    public const string _CL_NewValue = "CL043158";
    public const string _CL_OldValue = "CL043160";
    public const string _CL_UpdateDetailKey = "CL043268";
    public const string _CL_UpdateHeaderKey = "CL043165";
 //------------------------------------------------------------------------



    public ExtCore_SqlTable_UpdateHeader sqlupdateheader;



    public new ExtCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return ( _StaticData ); } }




 //------------------------------------------------------------------------
 //  COLUMN DESCRIPTORS
 //
    [IdentityKey]
    [ColumnDescriptor]
    public
    ExtCore_DescLong
    UpdateDetailKey
    {
        // Creates the identity descriptor on first access and returns the same object afterward;
        // this key is the tie-breaker in SetDefaultOrder and the sort key in LoadRowsForColumn.
        get
        {
            if  ( _UpdateDetailKey  ==  null )
            {
                _UpdateDetailKey = CreateDescLong_Identity ( _ID_UpdateDetailKey , _CL_UpdateDetailKey , "UpdateDetailKey" );
            }
            return ( _UpdateDetailKey   );
        }
    }


    protected
    ExtCore_DescLong
    _UpdateDetailKey;






    [ColumnDescriptor]
    public
    ExtCore_DescLong
    UpdateHeaderKey
    {
        get
        {
            if  ( _UpdateHeaderKey  ==  null )
            {
                // UpdateHeaderKey is a plain long, not an identity; DefineConstraints ties it to
                // the header table's key, and DefineIndexes indexes it.
                _UpdateHeaderKey = CreateDescLong ( _ID_UpdateHeaderKey , _CL_UpdateHeaderKey , "UpdateHeaderKey" );
            }
            return ( _UpdateHeaderKey   );
        }
    }


    protected
    ExtCore_DescLong
    _UpdateHeaderKey;






    [VirtualColumnDescriptor]
    public
    ExtCore_DescString
    ColumnDisplayName
    {
        get
        {
            if  ( _ColumnDisplayName  ==  null )
            {
                // Virtual column: its derivation is a fixed placeholder, and CompleteTable writes
                // the real text for each row after loading.
                _ColumnDisplayName = CreateDescString ( _ID_ColumnDisplayName , _CL_ColumnDisplayName , "ColumnDisplayName" , 255 );
                _ColumnDisplayName.Derivation = "''";
            }
            return ( _ColumnDisplayName   );
        }
    }


    protected
    ExtCore_DescString
    _ColumnDisplayName;






    [ColumnDescriptor]
    public
    ExtCore_DescString
    ColumnName
    {
        get
        {
            if  ( _ColumnName  ==  null )
            {
                _ColumnName = CreateDescString ( _ID_ColumnName , _CL_ColumnName , "ColumnName" , 255 );
            }
            return ( _ColumnName   );
        }
    }


    protected
    ExtCore_DescString
    _ColumnName;






    [ColumnDescriptor]
    public
    ExtCore_DescString
    NewValue
    {
        get
        {
            if  ( _NewValue  ==  null )
            {
                // Old and new values have int.MaxValue as their length and may be null, unlike the
                // name columns, which are limited to 255.
                _NewValue = CreateDescString ( _ID_NewValue , _CL_NewValue , "NewValue" , int.MaxValue );
                _NewValue.NullAllowed = true;
            }
            return ( _NewValue   );
        }
    }


    protected
    ExtCore_DescString
    _NewValue;






    [ColumnDescriptor]
    public
    ExtCore_DescString
    OldValue
    {
        get
        {
            if  ( _OldValue  ==  null )
            {
                // Same length and null rules as NewValue.
                _OldValue = CreateDescString ( _ID_OldValue , _CL_OldValue , "OldValue" , int.MaxValue );
                _OldValue.NullAllowed = true;
            }
            return ( _OldValue   );
        }
    }


    protected
    ExtCore_DescString
    _OldValue;
 //------------------------------------------------------------------------










 //------------------------------------------------------------------------
 //  COLUMN DESCRIPTORS FOR CALLER CONVENIENCY
 //
 public const string _CL_NewValueBinary = "CL043253";
 public const string _CL_NewValueLarge = "CL043159";
 public const string _CL_OldValueBinary = "CL043254";
 public const string _CL_OldValueLarge = "CL043161";
 public const string _CL_UpdateDetailKeyObsolete = "CL043164";


 public const int    _ID_NewValueBinary = 43253;
 public const int    _ID_NewValueLarge = 43159;
 public const int    _ID_OldValueBinary = 43254;
 public const int    _ID_OldValueLarge = 43161;
 public const int    _ID_UpdateDetailKeyObsolete = 43164;


 /// <summary>
 /// Returns the class-wide reference list, which is the same list for every instance.
 /// </summary>
 protected  override
        List<ExtCore_SqlTableReference>
        _TableReferenceList
        {
            get
            {
                return ( __TableReferenceList );
            }
        }
 //------------------------------------------------------------------------







    public
    ExtCore_SqlTable_UpdateDetail ( ExtCore_Context context )
    :
    base ( context )
    {

    }




    /// <summary>
    /// Like the other constructors, this one only forwards its arguments to the base class.
    /// </summary>
    public
    ExtCore_SqlTable_UpdateDetail ( ExtCore_Context context
                                , bool flgSelect
                                )
    :
    base ( context, flgSelect )
    {

    }




    public
    ExtCore_SqlTable_UpdateDetail ( ExtCore_Context context
                                , ExtCore_SqlDatabase sqldatabase
                                )
    :
    base ( context
         , sqldatabase
         )
    {

    }




    public
    ExtCore_SqlTable_UpdateDetail ( ExtCore_Context context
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













 //  ***  UPDATE START  ***  ExtCore_SqlTable_UpdateDetail.CompleteTable()
 //------------------------------------------------------------------------
 public void CompleteTable ( ExtCore_SqlTable sqltable )
 {
  //  Instantiate view records
  {
   // Walks every row of the loaded dtable and asks sqltable for the display name of the row's
   // ColumnName. When that lookup returns null, the raw column name is used instead, and the
   // result is written back with SetData. For example, if sqltable has no display name for a
   // column called Amount, that row's ColumnDisplayName becomes Amount.
   int index = 0;
   //  .....................

   for (  ;  index  <  dtable.Rows.Count;  index++ )
   {
    // GetData loads row index into the descriptors, and SetData below writes them back to the same
    // row, so the edit must sit between the two calls.
    GetData ( index );

    string displayName = sqltable.GetDisplayName ( ColumnName.Text );

    // Null means sqltable has no display name for this column.
    if ( displayName == null )
    {
     displayName = ColumnName.Text;
    }

    ColumnDisplayName.Text = displayName;

    SetData ( );
   }
  }
 }
 //------------------------------------------------------------------------
 //  ***  UPDATE END  ***  ExtCore_SqlTable_UpdateDetail.CompleteTable()








    #region GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_EXTERNAL_TO_THE_CLASS


    #region INSTANTIATION_PROTOCOL





    public override void Correct ( ExtCore_SqlConn sqlconn )
    {

    }




    /// <summary>
    /// No descriptors are built here; each one is created lazily by its property getter.
    /// </summary>
    public override void CreateDescriptors ( )
    {

    }




    /// <summary>
    /// Requests the table extension from the global factory only while _TableExtension is null,
    /// passing this table.
    /// </summary>
    public override void CreateTableExtension ( )
    {
        if  ( _TableExtension  ==  null )
        {
            context.global.TableExtensions.GetInstance_UpdateDetail ( this );
        }
    }




    public override void DefineConstraints ( )
    {

	// Declares UpdateHeaderKey a foreign key to the header table's UpdateHeaderKey column, named
	// through the header class's label constant.
	DefineConstraint_Foreign ( UpdateHeaderKey , ExtCore_TableNames.UpdateHeader , ExtCore_SqlTable_UpdateHeader._CL_UpdateHeaderKey );

    }




    public override void DefineIndexes ( )
    {

	// Indexes UpdateHeaderKey, the column that LoadRowsForHeader and SelectRowsForHeader filter
	// on.
	DefineIndex ( UpdateHeaderKey );

    }

    #endregion INSTANTIATION_PROTOCOL





 //  ***  UPDATE START  ***  ExtCore_SqlTable_UpdateDetail.GetDescription()
 //-----------------------------------------------------------------------
 public override string GetDescription ( )
 {
  // Key 42, for example, gives "Update Detail: [42]".
  return(  "Update Detail: [" + UpdateDetailKey.Data.ToString() + "]"  );
 }
 //-----------------------------------------------------------------------
 //  ***  UPDATE END  ***  ExtCore_SqlTable_UpdateDetail.GetDescription()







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
        "UpdateHeaderKey", "UpdateHeaderKey"
                    )]
        [JoinTableReference(
        "sqlupdateheader"
                           )]
        public
        ExtCore_SqlTable_UpdateHeader
        Join_UpdateHeader ( )
        {
            // A second call on the same instance throws, so the header table is joined only once.
            if ( sqlupdateheader  !=  null )
            {
                throw new ExtCore_Exception ( "redundant join request" );
            }

            // The header table shares this table's context and database.
            sqlupdateheader = new ExtCore_SqlTable_UpdateHeader ( context , sqldatabase );

            // Joins where this table's UpdateHeaderKey equals the header's UpdateHeaderKey; the
            // attributes above declare the same link and name the field that holds the joined
            // table.
            this.Join ( sqlupdateheader
                      , UpdateHeaderKey
                      , sqlupdateheader.UpdateHeaderKey
                      );

            return ( sqlupdateheader );
        }


        #endregion JOIN_OPERATING_METHODS





        public override void JoinSearchTables ( )
        {
            // When the global InstantiatedByXmdCmdL flag is set, nothing is joined.
            if  ( context.global.InstantiatedByXmdCmdL )
            {
                return;
            }

            // Builds the chain from detail to header, transaction and session, then an outer join
            // to user; each step uses the table created by the step before it, so the order cannot
            // change.
            this.Join_UpdateHeader ( );
            sqlupdateheader.Join_UpdateTransaction ( );
            sqlupdateheader.sqlupdatetransaction.Join_Session ( );
            sqlupdateheader.sqlupdatetransaction.sqlSession.JoinOuter_User ( );
            return;
        }





        /// <summary>
        /// Loads the detail rows for one column of one source row: the header's table name must
        /// equal strTable, its row key must equal intRow, and ColumnName must equal strColumn, with
        /// results ordered by UpdateDetailKey. It reads sqlupdateheader, so the header join must
        /// already exist.
        /// </summary>
        public void
        LoadRowsForColumn ( ExtCore_SqlConn sqlconn
                          , string strTable
                          , int intRow
                          , string strColumn
                          )
        {
            //----------------------------------
            AltWhere
            (
                sqlupdateheader.SqlTableName //--> "TableName" column in UpdateHeader
                , "="
                , strTable
            );
            // AltWhere starts the condition and each AltWhereAnd appends to it, so AltWhere has to
            // come first.
            AltWhereAnd
            (
                sqlupdateheader.RowKey //--> "RowKey" column in UpdateHeader
                , "="
                , intRow
            );
            AltWhereAnd
            (
                ColumnName
                , "="
                , strColumn
            );
            //----------------------------------
            SetOrder ( UpdateDetailKey ); //--> Primary key

            // Runs the query with the filter and order set above.
            SqlLoad ( sqlconn );
        }




        /// <summary>
        /// Loads every detail row of one header, filtering on UpdateHeaderKey; the sort is set by
        /// assigning ColumnName's SQL column name directly to strOrder.
        /// </summary>
        public void
        LoadRowsForHeader ( ExtCore_SqlConn sqlconn
                          , long intlargeId
                          )
        {
            //----------------------------------
            AltWhere
            (
                UpdateHeaderKey
                , "="
                , intlargeId
            );
            //----------------------------------
            strOrder  =  ColumnName.SqlColName;  //--> The sort!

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
        /// Builds, but does not run, a select filtered on UpdateHeaderKey against a SQL parameter,
        /// and returns the generated text from strSql.
        /// </summary>
        public string SelectRowsForHeader ( ExtCore_SqlParm sqlparmUpdateHeaderId )
        {
            Where
            (
                UpdateHeaderKey
                , "="
                , sqlparmUpdateHeaderId
            );

            SetSqlSelect ( );

            return ( strSql );
        }





        public
        override
        void
        SetDefaultOrder ( )
        {
            // Sorts by the transaction's UpdateTime, then by UpdateDetailKey; because it reads
            // sqlupdateheader.sqlupdatetransaction, the join chain has to be built first.
            SetOrder
            (
                sqlupdateheader.sqlupdatetransaction.UpdateTime,
                UpdateDetailKey
            );
        }





        public
        override
        void
        SetTableInfo ( )
        {
            // Table name, numeric id, view, symbolic and display names and the export flag are all
            // assigned before SqlInitialize is called.
            this.TableName = ExtCore_TableNames.UpdateDetail;
            this.TableId = 43146;
            this.ViewName = "viewUpdateDetail";
            this.SymbolicName = "UpdateDetail";
            this.DisplayName = "Update Detail";
            this.SkipExport = true;

            SqlInitialize( );
        }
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
