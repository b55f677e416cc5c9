/*
 * Tracks the check state of a set of trees in memory, one record per tree id, indexed by
 * Index_TreeId. Load copies the identity of each row of a given tree table into a new record here
 * and indexes it. GetRecord_ByTreeId fetches a record and throws when the id is missing.
 * GetTreeIdList walks all rows and collects the ids whose TreeIsChecked is true. SetTableInfo must
 * run before Load or any lookup, because it creates the index they use.
 */
namespace ExtCore
{
    using System.Collections.Generic;
    using System.Text;

    [AutoUpdate]
    [Copyright("Copyright (c) Northwind Example Ltd.  All rights reserved.")]
    [SqlTable]
    public class
    ExtCore_SqlTable_TreeState
    :
    ExtCore_SqlTable
    {
        /// <summary>
        /// Class-wide static data returned by StaticData and shared by every instance.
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



        /// <summary>
        /// Column labels handed to the descriptor factories in CreateDescriptors; the _ID_
        /// constants below carry the same numbers as integers.
        /// </summary>
        public const string _CL_TreeAssignmentId = "CL053465";
        public const string _CL_TreeDescendantsChecked = "CL053406";
        public const string _CL_TreeId = "CL053405";
        public const string _CL_TreeImmediateDescendantsCheckd = "CL053407";
        public const string _CL_TreeIsChecked = "CL053408";

        public const int    _ID_TreeAssignmentId = 53465;
        public const int    _ID_TreeDescendantsChecked = 53406;
        public const int    _ID_TreeId = 53405;
        public const int    _ID_TreeImmediateDescendantsCheckd = 53407;
        public const int    _ID_TreeIsChecked = 53408;



        /// <summary>
        /// Descriptors assigned in CreateDescriptors. In the code here, TreeId is the only one
        /// written, in Load, and GetTreeIdList reads TreeIsChecked and TreeId for each row.
        /// </summary>
        public ExtCore_DescBool TreeIsChecked;
        public ExtCore_DescInteger TreeAssignmentId;
        public ExtCore_DescInteger TreeId;
        public ExtCore_DescInteger TreeDescendantsChecked;
        public ExtCore_DescInteger TreeImmediateDescendantsChecked;

        public ExtCore_SqlTable TreeTable;

        /// <summary>
        /// Map from tree id to record, created empty by CreateIndex_TreeId and filled by
        /// DeployRecord_UpdateIndexes.
        /// </summary>
        public Dictionary<int,ExtCore_DataRecord> Index_TreeId;



        public new ExtCore_Context context { get { return base.context; } }


        public override ExtCore_SqlTableStaticData StaticData { get { return ( _StaticData ); } }





        protected override List<ExtCore_SqlTableReference> _TableReferenceList
        {
            get { return ( __TableReferenceList ); }
        }


        /// <summary>
        /// The four constructors only forward their arguments to the base class.
        /// </summary>
        public ExtCore_SqlTable_TreeState ( ExtCore_Context context )
        : base ( context )
        {

        }




        public
        ExtCore_SqlTable_TreeState ( ExtCore_Context context
                                         , bool flgSelect
                                         )
        :
        base ( context, flgSelect )
        {

        }




        public
        ExtCore_SqlTable_TreeState ( ExtCore_Context context
                                         , ExtCore_SqlDatabase sqldatabase
                                         )
        :
        base ( context
             , sqldatabase
             )
        {

        }




        public
        ExtCore_SqlTable_TreeState ( ExtCore_Context context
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
        /// Builds the five descriptors by label, passing null as the second argument to each.
        /// </summary>
        public override void CreateDescriptors ( )
        {
            TreeId = CreateDescInteger ( _CL_TreeId , null );
            TreeAssignmentId = CreateDescInteger ( _CL_TreeAssignmentId , null );
            TreeDescendantsChecked = CreateDescInteger ( _CL_TreeDescendantsChecked , null );
            TreeImmediateDescendantsChecked = CreateDescInteger ( _CL_TreeImmediateDescendantsCheckd , null );
            TreeIsChecked = CreateDescBool ( _CL_TreeIsChecked , null );
        }




        public void CreateIndex_TreeId ( )
        {
            Index_TreeId
            =
            new Dictionary<int,ExtCore_DataRecord>();
        }





        /// <summary>
        /// Indexes the current record by its TreeId; Load calls this right after each
        /// XmrDeployRecord, and Dictionary.Add throws if two rows carry the same tree id.
        /// </summary>
        public void DeployRecord_UpdateIndexes ( )
        {
            //  Index: TreeId
            Index_TreeId.Add ( TreeId.Data , datarecordCurrent );
        }

        #endregion INSTANTIATION_PROTOCOL




        #region TABLE_TYPE_SPECIFIC_PROTOCOL

        /// <summary>
        /// Strict lookup: returns the indexed record, or throws an ExtCore_Exception when no record
        /// has this tree id, so callers never receive null.
        /// </summary>
        public ExtCore_DataRecord GetRecord_ByTreeId ( int intTreeId )
        {
            ExtCore_DataRecord
            datarecord;

            Index_TreeId.TryGetValue ( intTreeId
                                     , out datarecord
                                     );

            if ( datarecord == null )
            {
                throw new ExtCore_Exception ( null    //--> Exception Type
                                            );
            }

            return ( datarecord );
        }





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
        /// Scans every row in order and returns the checked tree ids in two forms: a
        /// comma-separated string and a list, both in row order. For rows with ids 5, 8 and 9 where
        /// only 5 and 9 are checked, the result is ("5,9", [5, 9]). With no checked rows, both the
        /// string and the list are empty.
        /// </summary>
        public
        ( string
        , List<int>
        )
        GetTreeIdList ( )
        {
            // 4000 is only the starting capacity; the builder grows past it as needed.
            StringBuilder
            stringbuilder  =  new StringBuilder ( 4000 );

            List<int>
            treeIdList  =  new List<int>();

            for ( int i = 0 ; i < this.RowCountGeneric ; i++ )
            {
                // Reads each row through the generic accessors instead of changing the table's
                // current record; this local shadows the inherited datarecordCurrent member inside
                // the loop.
                ExtCore_DataRecord
                datarecordCurrent  =  GetDataRecordGeneric ( i );

                if ( TreeIsChecked.GetGenericData ( datarecordCurrent ) )
                {
                    // A comma is written only before the second and later ids, so the string has
                    // no leading or trailing separator.
                    if ( stringbuilder.Length > 0 )
                    {
                        stringbuilder.Append ( ',' );
                    }

                    int
                    intTreeId
                    =
                    TreeId.GetGenericData ( datarecordCurrent );

                    stringbuilder.Append ( intTreeId.ToString() );

                    treeIdList.Add ( intTreeId );
                }
            }

            return ( stringbuilder.ToString() , treeIdList );
        }




        /// <summary>
        /// Adds one record per row of sqltableTree, copying that row's descintegerIdentity value
        /// into TreeId and indexing the record. Each row is first made current in sqltableTree so
        /// that descintegerIdentity.Data reads that row. Loading the same tree table twice without
        /// resetting the index, or a tree table with a repeated identity, makes the index Add throw
        /// on the repeated tree id.
        /// </summary>
        public
        void
        Load ( ExtCore_SqlTable
               sqltableTree
             )
        {
            int
            intRows  =  sqltableTree.RowCountGeneric;

            for ( int i = 0;  i < intRows;  i++ )
            {
                sqltableTree.SetCurrentRecordGeneric ( i );
                this.XmrCreateRecord();
                this.TreeId.Data  =  sqltableTree.descintegerIdentity.Data;
                this.XmrDeployRecord();

                // The index is updated here, after the record is deployed and while TreeId still
                // holds this row's id.
                this.DeployRecord_UpdateIndexes();
            }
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





        /// <summary>
        /// Names the table, marks it external and creates the empty index that Load,
        /// GetRecord_ByTreeId and DeployRecord_UpdateIndexes depend on.
        /// </summary>
        public
        override
        void
        SetTableInfo ( )
        {
            TableName                          =  "TB053404";
            ExternalTable                      =  true;

            CreateIndex_TreeId ( );
        }
        #endregion GENERAL_PURPOSE_METHODS_THAT_ARE_CALLED_EXTERNAL_TO_THE_CLASS
    }
}
