/*
 * Abstract base for document reference tables, whose rows are folders or documents placed under a
 * parent reference and may be tied to an owner. Subclasses supply the concrete column descriptors
 * through the abstract properties. This class builds on them: indexes that depend on whether an
 * owner column exists, a child-count subquery, owner-scoped select and delete statements, and a
 * seeded root folder. Document details come from a joined document table held in sqldocument,
 * which Join_Document, JoinOuter_Document or JoinTableGroup must set before a column group is
 * selected. Each instance accepts one join and one column group.
 */
using ExtCore;
using System;

namespace TrlCore
{
    // TrlCore_SqlTable_DocumentReference requires AutoUpdate

    [AutoUpdateAttribute]
    public abstract class TrlCore_SqlTable_DocumentReference : TrlCore_SqlTable
    {
        #region Constants

        public const string _CL_NameWithoutExtension = "CL053511"; // 53511 NameWithoutExtension

        public const int _ID_NameWithoutExtension = 53511;

        #endregion Constants

        #region Variables

        /// <summary>
        /// Set by the join methods, which also check it to refuse a second join; SelectColumnGroup
        /// throws while it is still null.
        /// </summary>
        public TrlCore_SqlTable_Document sqldocument;

        #endregion

        #region Constructors

        public TrlCore_SqlTable_DocumentReference(TrlCore_Context context) : base(context)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference

        public TrlCore_SqlTable_DocumentReference(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference

        public TrlCore_SqlTable_DocumentReference(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference

        public TrlCore_SqlTable_DocumentReference(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference

        #endregion Constructors

        #region Properties

        public TrlCore_Context context
        {
            // Narrows the base context to the TrlCore type for code working with this table.
            get { return((TrlCore_Context) base.context); }
        }

        protected ExtCore_DescString _NameWithoutExtension;
        [VirtualColumnDescriptorAttribute]
        public ExtCore_DescString NameWithoutExtension
        {
            get
            {
                if (_NameWithoutExtension == null)
                {
                    // A virtual column created once on the first read; its derivation is assigned
                    // only here, at creation, so later reads keep the same setting.
                    _NameWithoutExtension = CreateDescString(TrlCore_SqlTable_DocumentReference._ID_NameWithoutExtension, TrlCore_SqlTable_DocumentReference._CL_NameWithoutExtension, "NameWithoutExtension", 255);
                    _NameWithoutExtension.Derivation = "''";
                }

                return(_NameWithoutExtension);
            }
        }

        /// <summary>
        /// Abstract descriptors supplied by each subclass; DefineIndexes checks OwnerId for null
        /// and then treats the table as having no owner column.
        /// </summary>
        public abstract ExtCore_DescBool IsFolder { get; }
        public abstract ExtCore_DescInteger ChildCount { get; }
        public abstract ExtCore_DescInteger DocumentReferenceId { get; }
        public abstract ExtCore_DescInteger ParentDocumentReferenceId { get; }
        public abstract ExtCore_DescInteger OwnerId { get; }
        public abstract ExtCore_DescInteger DocumentId { get; }
        public abstract ExtCore_DescString Note { get; }
        public abstract ExtCore_DescString Name { get; }

        #endregion Properties


        #region Methods

        public override void Correct(ExtCore_SqlConn sqlconn)
        {
            // do not add any code here
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public override void DefineConstraints()
        {
            // Each non-null DocumentId must match a key in the referenced table.
            DefineConstraint_Foreign(DocumentId, "TB008605", "CL008607");
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public override void DefineIndexes()
        {
            String strFilter;

            // Without an owner column, uniqueness of a document is enforced per parent; with an
            // owner column, it is enforced per owner.
            if (OwnerId == null)
            {
                this.DefineIndex(DocumentId, ParentDocumentReferenceId);

                // The filtered unique index covers only rows that have a DocumentId, so rows
                // without one, such as the folder row Load inserts, never collide, while the same
                // document cannot appear twice under one parent.
                strFilter = StringFromNotNull(context, DocumentId);
                DefineIndex_Filtered(strFilter, ParentDocumentReferenceId, DocumentId).UniqueValues = true;

                // Index on parent and then name, for entries within one parent.
                this.DefineIndex(this.ParentDocumentReferenceId, this.Name);
            }
            else
            {
                this.DefineIndex(DocumentId, OwnerId);

                // The filter requires both OwnerId and DocumentId to be non-null, so a document is
                // referenced at most once per owner, whatever parent it sits under; rows with no
                // owner or no document are exempt.
                strFilter = ExtCore_SqlTable.StringFromNotNull(context, OwnerId);
                strFilter = StringFromNotNullAnd(context, strFilter, DocumentId);
                this.DefineIndex_Filtered(strFilter, OwnerId, DocumentId).UniqueValues = true;

                // The owner leads this index, so entries are grouped per owner, then per parent,
                // then by name.
                this.DefineIndex(OwnerId, ParentDocumentReferenceId, Name);
            }
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public String DeleteRowsForOwner_Batch(ExtCore_SqlParm sqlparmOwnerId)
        {
            // Restricts the delete to rows whose OwnerId equals the parameter; the returned string
            // is the batch delete statement that SqlDelete_Batch produces.
            Where(OwnerId, "=", sqlparmOwnerId);

            return(SqlDelete_Batch());
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public String GetDerivation_ChildCount()
        {
            String str;
            TrlCore_SqlTable_DocumentReference sqldocument;

            // named table instance
            sqldocument = (TrlCore_SqlTable_DocumentReference) GetInstance();
            // A second instance of this table, aliased "TB050152" so that the inner query's
            // columns are qualified differently from the outer table's, which would otherwise
            // share the same names.
            sqldocument.TableNameAs = "TB050152";

            // Compares the inner row's parent with the outer row's fully qualified
            // DocumentReferenceId, which is what correlates the subquery to each outer row.
            str = ExtCore_SqlTable.StringFromRelation(context, sqldocument.ParentDocumentReferenceId, "=", DocumentReferenceId.GetQualifiedSqlColName(), false);

            // Returns a correlated subquery: for an outer row with id 1, it counts the rows whose
            // ParentDocumentReferenceId is 1, giving the number of direct children of that folder.
            return("(SELECT COUNT (*) " + sqldocument.GetSql_FromClause() + " WHERE " + str + ")");
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public override String GetDescription()
        {
            // For the seeded root folder this gives "Gallery [1]".
            return Name.Text + " [" + DocumentReferenceId.Data.ToString() + "]";
        }

        public TrlCore_SqlTable_Document Join_Document()
        {
            // A second join request on the same instance throws rather than adding the document
            // table twice.
            if (sqldocument != null)
                throw new ExtCore_Exception("redundant join request");

            sqldocument = new TrlCore_SqlTable_Document(context);

            // Joins on DocumentId, so only references with a matching document row remain; 50126
            // is passed through as the join's id.
            Join(50126, sqldocument, DocumentId, sqldocument.DocumentId);

            return (sqldocument);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public TrlCore_SqlTable_Document JoinOuter_Document()
        {
            if (sqldocument != null)
                throw new ExtCore_Exception("redundant join request");

            sqldocument = new TrlCore_SqlTable_Document(context);

            // The outer join keeps references that have no matching document, such as folder rows,
            // with empty document columns.
            JoinOuter(50126, sqldocument, DocumentId, sqldocument.DocumentId);

            return (sqldocument);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public override void JoinTableGroup(int intJoinTableGroup)
        {
            // Only the DocumentReference group is recognised; any other value throws.
            switch (intJoinTableGroup)
            {
                case (int)TrlCore.TrlCore_JoinTableGroup.DocumentReference: JoinTableGroup_1(); break;

                default: throw new ExtCore_Exception();
            }
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public void JoinTableGroup_1()
        {
            // This group uses the outer join, so rows without a document stay in the result;
            // TableGroupJoined records which group was applied.
            JoinOuter_Document();

            TableGroupJoined = (int)TrlCore.TrlCore_JoinTableGroup.DocumentReference;
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert lets the root folder keep its explicit id 1; the finally block turns
            // it off even when the insert throws.
            SetIdentityInsert(sqlconn, true);

            try
            {
                // Parent 0 means no parent, so "Gallery" becomes a root folder with id 1.
                Load_Detail(sqlconn,    0 /* ParentID           */,     1 /* DocumentFolderId   */, "Gallery" /* Name                 */);
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intParentID, int intDocumentFolderID, string strName)
        {
            SqlInitialize();

            // The folder id argument becomes the key of the reference row.
            DocumentReferenceId.Data = intDocumentFolderID;

            // 0 leaves the parent unset, which makes the row a root.
            if (intParentID != 0)
                ParentDocumentReferenceId.Data = intParentID;

            Name.Text = strName;
            // Every row loaded this way is a folder, and DocumentId is never set here.
            IsFolder.Data = true;

            SqlInsert(sqlconn);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference

        public override void SelectColumnGroup(int intSelectColumnGroup)
        {
            // Both column groups select columns from sqldocument, so a join must have run before
            // this call.
            if (sqldocument == null)
                throw new ExtCore_Exception();

            switch (intSelectColumnGroup)
            {
                case (int) TrlCore_ColumnGroup.DocumentReference: SelectColumnGroup_1(); break;
                case (int) TrlCore_ColumnGroup.DocumentReference_Excerpt: SelectColumnGroup_2(); break;

                default: throw new ExtCore_Exception();
            }
        }

        public void SelectColumnGroup_1()
        {
            // Only one column group can be selected per instance; a second call reports an error.
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());

            SelectColumn(DocumentReferenceId);
            SelectColumn(DocumentId);
            SelectColumn(IsFolder);
            SelectColumn(Name);
            SelectColumn(NameWithoutExtension);
            SelectColumn(Note);
            SelectColumn(OwnerId);
            SelectColumn(ParentDocumentReferenceId);
            // ChildCount, DateCreatedUTC, Image32x32 and SmallPhoto are selected only in this
            // group.
            SelectColumn(ChildCount);
            SelectColumn(this.sqldocument.DocumentId);
            SelectColumn(this.sqldocument.DateCreatedUTC);
            SelectColumn(this.sqldocument.DateTaken);
            SelectColumn(this.sqldocument.TimeZoneOffset);
            SelectColumn(this.sqldocument.DocumentSize);
            SelectColumn(this.sqldocument.ImageWidth);
            SelectColumn(this.sqldocument.ImageHeight);
            SelectColumn(this.sqldocument.Image32x32);
            SelectColumn(this.sqldocument.SmallPhoto);
            SelectColumn(this.sqldocument.DocumentType);

            ColumnGroupSelected = (int) TrlCore_ColumnGroup.DocumentReference;
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference

        public void SelectColumnGroup_2()
        {
            if (ColumnGroupSelected != 0)
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());

            SelectColumn(DocumentReferenceId);
            SelectColumn(DocumentId);
            SelectColumn(IsFolder);
            SelectColumn(Name);
            SelectColumn(NameWithoutExtension);
            SelectColumn(Note);
            SelectColumn(OwnerId);
            SelectColumn(ParentDocumentReferenceId);
            SelectColumn(this.sqldocument.DocumentId);
            SelectColumn(this.sqldocument.DateTaken);
            SelectColumn(this.sqldocument.TimeZoneOffset);
            SelectColumn(this.sqldocument.DocumentSize);
            SelectColumn(this.sqldocument.ImageWidth);
            SelectColumn(this.sqldocument.ImageHeight);
            // The excerpt group selects the Document column itself, in place of the thumbnails,
            // creation date and child count of the full group.
            SelectColumn(this.sqldocument.Document);
            SelectColumn(this.sqldocument.DocumentType);

            ColumnGroupSelected = (int) TrlCore_ColumnGroup.DocumentReference_Excerpt;
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public String SelectRowsForOwner(ExtCore_SqlParm sqlparmOwnerId)
        {
            // Rows are ordered by key, so repeated calls list them in the same order.
            Where(OwnerId, "=", sqlparmOwnerId);

            SetOrder(DocumentReferenceId);
            SetSqlSelect();

            // strSql holds the statement that SetSqlSelect has just built.
            return (strSql);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        public String SelectRowsForOwnerAndCommon(ExtCore_SqlParm sqlparmOwnerId)
        {
            Where(OwnerId, "=", sqlparmOwnerId);
            // Per the method name, rows without an owner are to be returned alongside the owner's
            // rows; WhereOrNull on OwnerId is the step that adds them to the equality match.
            WhereOrNull(OwnerId);

            // Ordered by name, with the key breaking ties between equal names.
            SetOrder(Name, DocumentReferenceId);
            SetSqlSelect();

            return (strSql);
        }
        // ExtCore++ TrlCore_SqlTable_DocumentReference


        #endregion Methods
    }
}
