/*
 * Maps a small table of email template attributes arranged as a tree, where each row is either a
 * folder or an entry and may point to a parent row through ParentId. Columns are exposed as lazily
 * created, cached descriptor properties, in the same way as the other SqlTable classes. Load seeds
 * one root folder and four entries under it with fixed ids, switching identity insert on only for
 * that load. Description is kept unique by a constraint.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ExtCore;

namespace TrlCore
    {
    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_EmailTemplateAttribute : TrlCore_SqlTable
        {

        //WARNING      _ID_...        values may be repeated in TrlCore_MetaTable*.GetTableData

        public const int    _ID_Description                      = 53611;
        /// <summary>
        /// The _CL_ codes below are "CL" plus these ids padded to six digits; change both together.
        /// </summary>
        public const int    _ID_EmailTemplateAttributeId         = 53610;
        public const int    _ID_IsFolder                         = 53621;
        public const int    _ID_ParentId                         = 53620;

        public const string _CL_Description                      = "CL053611";
        public const string _CL_EmailTemplateAttributeId         = "CL053610";
        public const string _CL_IsFolder                         = "CL053621";
        public const string _CL_ParentId                         = "CL053620";

        /// <summary>
        /// Shared by all instances and exposed through the StaticData override.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData  _StaticData      = new();

        public TrlCore_SqlTable_EmailTemplateAttribute(TrlCore_Context context): base(context)
            {
            }

        public TrlCore_SqlTable_EmailTemplateAttribute(TrlCore_Context context, bool flgSelect): base(context, flgSelect)
            {
            }

        public TrlCore_SqlTable_EmailTemplateAttribute(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
            {
            }

        public TrlCore_SqlTable_EmailTemplateAttribute(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect)
            {
            }

        /// <summary>
        /// Typed view of the base context; it relies on every constructor passing a
        /// TrlCore_Context.
        /// </summary>
        public new    TrlCore_Context       context
            {
            get
                { return (TrlCore_Context)base.context; }
            }

        public override    ExtCore_SqlTableStaticData    StaticData
            => _StaticData;

        [ColumnDescriptor()]
        public ExtCore_DescString                           Description
            {
            get
                {
                if (_Description == null)
                    { _Description = base.CreateDescString(_ID_Description, _CL_Description, "Description", 255); }
                return _Description;
                }
            }
        protected ExtCore_DescString                        _Description;

        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger                          EmailTemplateAttributeId
            {
            get
                {
                if (_EmailTemplateAttributeId == null)
                    { _EmailTemplateAttributeId = base.CreateDescInteger_Identity(_ID_EmailTemplateAttributeId, _CL_EmailTemplateAttributeId, "EmailTemplateAttributeId"); }
                return _EmailTemplateAttributeId;
                }
            }
        protected ExtCore_DescInteger                       _EmailTemplateAttributeId;

        [ColumnDescriptor()]
        public ExtCore_DescBool                             IsFolder
            {
            get
                {
                if (_IsFolder == null)
                    { _IsFolder = base.CreateDescBool(_ID_IsFolder, _CL_IsFolder, "IsFolder"); }
                return _IsFolder;
                }
            }
        protected ExtCore_DescBool                          _IsFolder;

        /// <summary>
        /// NullAllowed is set so that top-level rows can have no parent. Load_Detail leaves
        /// ParentId unassigned when it is given parent 0.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger                          ParentId
            {
            get
                {
                if (_ParentId == null)
                    {
                    _ParentId = base.CreateDescInteger(_ID_ParentId, _CL_ParentId, "ParentId", false);
                    _ParentId.NullAllowed = true;
                    }
                return _ParentId;
                }
            }
        protected ExtCore_DescInteger                       _ParentId;

        public override void CreateDescriptors()
            {}
            
        [AutoUpdate()]
        protected override  (PropertyInfo[], FieldInfo[])  GetReflectionInfo()
            {
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
            }

        /// <summary>
        /// Description must be unique, so loading the seed rows twice, or adding a second row with
        /// the same text, will be rejected.
        /// </summary>
        public override void DefineConstraints()
            {
            DefineConstraint_Unique(Description);
            }

        /// <summary>
        /// Identity insert is turned on so the seed rows get the fixed ids 1 to 5. The finally
        /// block turns it off again even if an insert throws. The folder with id 1 is inserted
        /// first because the other four rows name it as their parent.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
            {
            SetIdentityInsert(sqlconn, true);
            try
                {
                Load_Detail(sqlconn, true,  0,  1, "Attributes");
                Load_Detail(sqlconn, false, 1,  3, "List Contact");
                Load_Detail(sqlconn, false, 1,  4, "List Contribution");
                Load_Detail(sqlconn, false, 1,  2, "Photo Follow Up");
                Load_Detail(sqlconn, false, 1,  5, "Pledge Follow Up");
                }
            finally
                {
                SetIdentityInsert(sqlconn, false);
                }
            }

        /// <summary>
        /// Inserts one row after resetting the values with SqlInitialize. An intParentID of 0 means
        /// no parent, so ParentId is not assigned, as for the root "Attributes" folder. The id is
        /// written explicitly, which needs identity insert on, as Load arranges.
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, bool flgFolder, int intParentID, int intAttributeID, string strDescription)
            {
            base.SqlInitialize();
            this.IsFolder.Data                      = flgFolder;
            if (intParentID != 0) { this.ParentId.Data = intParentID; }
            this.EmailTemplateAttributeId.Data      = intAttributeID;
            this.Description.Text                   = strDescription;
            base.SqlInsert(sqlconn);
            }

        /// <summary>
        /// Empty override: no table references are registered for this table.
        /// </summary>
        [AutoUpdate()]
        public override    void                             RegisterTableReferences()
            {
            }

        /// <summary>
        /// Sets the table's names and id. SeedValue is 10000, well above the ids 1 to 5 that Load
        /// writes explicitly. SqlInitialize runs last, after this information is set.
        /// </summary>
        public override    void                             SetTableInfo()
            {
            base.TableName                                  = "TB053609";
            base.TableId                                    = 53609;
            base.ViewName                                   = "viewEmailTemplateAttribute";
            base.DisplayName                                = "Email Template Attribute";
            base.SymbolicName                               = "EmailTemplateAttribute";
            base.SeedValue                                  = 10000;
            base.TriggersSupplied                           = true;
            base.SqlInitialize();
            }
        }
    }
