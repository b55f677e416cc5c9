/*
 * Keeps per-tree display preferences in memory, one data record per tree id, reached through the
 * Index_TreeId dictionary. SetTableInfo names the table, marks it external and creates the empty
 * index, so it has to run before any lookup. CreateDescriptors builds the integer and boolean
 * descriptors that record values are written through. The first GetPreferenceRecord overload
 * returns the indexed record for a tree or creates, fills and deploys a new one. The
 * single-argument overload only looks up. The static data and table reference list are shared by
 * every instance of the class.
 */
namespace ExtCore
{
    using System.Collections.Generic;

    [AutoUpdate]
    [Copyright("Copyright (c) Northwind Example Ltd.  All rights reserved.")]
    [SqlTable]
    public class
    ExtCore_SqlTable_TreePreference
    :
    ExtCore_SqlTable
    {
        /// <summary>
        /// One static-data object for the whole class, returned by the StaticData override, so
        /// every instance of this table sees the same one.
        /// </summary>
        static readonly
        ExtCore_SqlTableStaticData
        _StaticData
        =
        new
        ExtCore_SqlTableStaticData();



        /// <summary>
        /// Class-wide list returned by the _TableReferenceList override and shared by all
        /// instances.
        /// </summary>
        static readonly
        List<ExtCore_SqlTableReference>
        __TableReferenceList
        =
        new List<ExtCore_SqlTableReference>();



        /// <summary>
        /// Column labels passed to CreateDescInteger and CreateDescBool in CreateDescriptors; each
        /// label carries the same number as the _ID_ constant of the same column below.
        /// </summary>
        public const string _CL_OpenStatus = "CL053397";
        public const string _CL_OpenStatusEmbedded = "CL053401";
        public const string _CL_RootTreeId = "CL053398";
        public const string _CL_ShowCheckedOnly_Card = "CL053868";
        public const string _CL_ShowCheckedOnly_Search = "CL053869";
        public const string _CL_ShowHidden_Card = "CL053867";
        public const string _CL_ShowHidden_Search = "CL053866";
        public const string _CL_TreeId = "CL053395";
        public const string _CL_TreePreferenceId = "CL053396";
        public const string _CL_UserId = "CL053399";

        public const int    _ID_OpenStatus = 53397;
        public const int    _ID_OpenStatusEmbedded = 53401;
        public const int    _ID_RootTreeId = 53398;
        public const int    _ID_ShowCheckedOnly_Card = 53868;
        public const int    _ID_ShowCheckedOnly_Search = 53869;
        public const int    _ID_ShowHidden_Card = 53867;
        public const int    _ID_ShowHidden_Search = 53866;
        public const int    _ID_TreeId = 53395;
        public const int    _ID_TreePreferenceId = 53396;
        public const int    _ID_UserId = 53399;



        /// <summary>
        /// Column descriptors, null until CreateDescriptors assigns them; assigning .Data sets that
        /// column on the current record, as GetPreferenceRecord does when it fills a new record.
        /// </summary>
        public ExtCore_DescBool ShowCheckedOnly_Card;
        public ExtCore_DescBool ShowCheckedOnly_Search;
        public ExtCore_DescBool ShowHidden_Card;
        public ExtCore_DescBool ShowHidden_Search;
        public ExtCore_DescInteger TreePreferenceId;
        public ExtCore_DescInteger RootTreeId;
        public ExtCore_DescInteger TreeId;
        public ExtCore_DescInteger OpenStatus;
        public ExtCore_DescInteger OpenStatusEmbedded;
        public ExtCore_DescInteger UserId;

        /// <summary>
        /// Tree id to record map, created empty by CreateIndex_TreeId from SetTableInfo and filled
        /// by DeployRecord_UpdateIndexes; a tree id can appear only once, because Dictionary.Add
        /// throws on a repeated key.
        /// </summary>
        public Dictionary<int,ExtCore_DataRecord> Index_TreeId;



        /// <summary>
        /// Hides the inherited member with a read-only pass-through to base.context.
        /// </summary>
        public new ExtCore_Context context { get { return base.context; } }


        public override ExtCore_SqlTableStaticData StaticData { get { return ( _StaticData ); } }





        protected override List<ExtCore_SqlTableReference> _TableReferenceList
        {
            get { return ( __TableReferenceList ); }
        }


        /// <summary>
        /// All four constructors pass their arguments straight to the base class and do nothing
        /// else.
        /// </summary>
        public ExtCore_SqlTable_TreePreference ( ExtCore_Context context )
        : base ( context )
        {

        }




        public
        ExtCore_SqlTable_TreePreference ( ExtCore_Context context
                                         , bool flgSelect
                                         )
        :
        base ( context, flgSelect )
        {

        }




        public
        ExtCore_SqlTable_TreePreference ( ExtCore_Context context
                                         , ExtCore_SqlDatabase sqldatabase
                                         )
        :
        base ( context
             , sqldatabase
             )
        {

        }




        public
        ExtCore_SqlTable_TreePreference ( ExtCore_Context context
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



        #region GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_EXTERNAL_TO_THE_CLASS

        #region INSTANTIATION_PROTOCOL

        /// <summary>
        /// Creates all ten descriptors by label, passing null as the second argument to each.
        /// </summary>
        public override void CreateDescriptors ( )
        {
            TreeId = CreateDescInteger ( _CL_TreeId , null );
            TreePreferenceId = CreateDescInteger ( _CL_TreePreferenceId , null );
            OpenStatus = CreateDescInteger ( _CL_OpenStatus , null );
            OpenStatusEmbedded = CreateDescInteger ( _CL_OpenStatusEmbedded , null );
            RootTreeId = CreateDescInteger ( _CL_RootTreeId , null );
            UserId = CreateDescInteger ( _CL_UserId , null );
            ShowCheckedOnly_Card = CreateDescBool ( _CL_ShowCheckedOnly_Card , null );
            ShowCheckedOnly_Search = CreateDescBool ( _CL_ShowCheckedOnly_Search , null );
            ShowHidden_Card = CreateDescBool ( _CL_ShowHidden_Card , null );
            ShowHidden_Search = CreateDescBool ( _CL_ShowHidden_Search , null );
        }




        /// <summary>
        /// Replaces the index with a new, empty dictionary, dropping any entries it held;
        /// SetTableInfo calls it.
        /// </summary>
        public void CreateIndex_TreeId ( )
        {
            Index_TreeId
            =
            new Dictionary<int,ExtCore_DataRecord>();
        }






        /// <summary>
        /// Adds the current record under its TreeId value, so TreeId.Data must already hold the
        /// tree id; a second record for the same tree makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public override void DeployRecord_UpdateIndexes ( )
        {
            //  Index: TreeId
            Index_TreeId.Add ( TreeId.Data , datarecordCurrent );
        }

        #endregion INSTANTIATION_PROTOCOL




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




        /// <summary>
        /// Supplies no detail text for this table.
        /// </summary>
        public string GetDetailText ( )
        {
            return ( "" );
        }





        #region REQUEST_PROCESSING

        /// <summary>
        /// Returns the preference record for a tree, creating one when none is indexed, and reports
        /// through flgNew which case happened. Only the three listed open states are accepted; any
        /// other intOpenStatus throws before the index is read. For example, when a tree id is
        /// already indexed, its stored record comes back with flgNew false, and that record's
        /// OpenStatus is left as it was even if intOpenStatus differs.
        /// </summary>
        public ExtCore_DataRecord
        GetPreferenceRecord
        ( int intTreeId
        , int intOpenStatus
        , int intOpenStatusEmbedded
        , out bool flgNew
        )
        {
            switch ( intOpenStatus )
            {
            case (int)ExtCore_Enum_TreeFolderOpenStatus.Closed:
            case (int)ExtCore_Enum_TreeFolderOpenStatus.ShowCheckedOnly:
            case (int)ExtCore_Enum_TreeFolderOpenStatus.ShowAll:
            {
                ExtCore_DataRecord
                datarecordPreference;
                // On a miss, TryGetValue leaves datarecordPreference null, which the test below
                // relies on.
                Index_TreeId.TryGetValue ( intTreeId
                                         , out datarecordPreference
                                         );

                if ( datarecordPreference != null )
                {
                    flgNew  =  false;
                    return ( datarecordPreference );
                }

                // Starts a new current record; the descriptor assignments that follow go into it,
                // so they must come after this call and before XmrDeployRecord.
                XmrCreateRecord ( );

                TreeId.Data                =  intTreeId;
                OpenStatus.Data            =  intOpenStatus;
                OpenStatusEmbedded.Data    =  intOpenStatusEmbedded;
                // A new preference starts with all four show flags off.
                ShowCheckedOnly_Card.Data  =  false;
                ShowCheckedOnly_Search.Data  =  false;
                ShowHidden_Card.Data       =  false;
                ShowHidden_Search.Data     =  false;

                // Commits the new record; the method then returns datarecordCurrent, the record
                // just filled in.
                XmrDeployRecord ( );
                flgNew  =  true;
                return ( datarecordCurrent );
            }
            // Any open status outside the three cases above ends here with an ExtCore_Exception.
            default:
            throw new ExtCore_Exception ( null   //--> type
                                        );
            }
        }





        /// <summary>
        /// Plain lookup: returns the indexed record for the tree id, or null when none exists; it
        /// never creates a record.
        /// </summary>
        public ExtCore_DataRecord
        GetPreferenceRecord
        ( int intTreeId
        )
        {
            ExtCore_DataRecord
            datarecord;

            Index_TreeId.TryGetValue ( intTreeId
                                     , out datarecord
                                     );

            return ( datarecord );
        }

        #endregion REQUEST_PROCESSING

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




        /// <summary>
        /// Returns the runtime type's public properties and its public and non-public instance
        /// fields; static fields such as _StaticData are not included because the Static flag is
        /// absent.
        /// </summary>
        [AutoUpdate]
        protected
        override
        ( System.Reflection.PropertyInfo [ ]
        , System.Reflection.FieldInfo [ ]
        )
        GetReflectionInfo ( )
        {
            System.Type
            t  =  GetType ( );

            return ( t.GetProperties()
                   , t.GetFields ( System.Reflection.BindingFlags.NonPublic
                                 | System.Reflection.BindingFlags.Instance
                                 | System.Reflection.BindingFlags.Public
                                 )
                   );
        }





        /// <summary>
        /// Registers no related tables for this class.
        /// </summary>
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




        /// <summary>
        /// Sets the table name and external flag, then creates the empty TreeId index; until this
        /// has run, Index_TreeId is null and the lookups in this class cannot work.
        /// </summary>
        public
        override
        void
        SetTableInfo ( )
        {
            TableName                          =  "TB053400";
            ExternalTable                      =  true;

            CreateIndex_TreeId ( );
        }
        #endregion GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_EXTERNAL_TO_THE_CLASS
    }
}
