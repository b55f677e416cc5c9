/*
 * Defines a database lookup table of voting methods, each row holding an identity id, a short code
 * and a description. Column descriptors are created lazily on first property access and are then
 * reused as the current-row buffer: GetData loads a row into them, and SqlInitialize plus
 * SqlInsert write a row from them. Load seeds five fixed rows with explicit ids while identity
 * insert is on. The two lookup methods scan the loaded rows, match on code without regard to case,
 * and return the row's id.
 */
namespace TrlCore
{
    #region depend

    using System;
    using System.Reflection;

    #endregion depend

    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_VotedType : TrlCore_SqlTable
    {
        // colname constants
        public const int _ID_Code = 43137;

        public const int _ID_Description = 9809;

        /// <summary>
        /// Each CL name is "CL" plus its matching ID constant padded to six digits, so the
        /// constants must change in pairs.
        /// </summary>
        public const int _ID_VotedTypeId = 9810;

        public const string _CL_Code = "CL043137";

        public const string _CL_Description = "CL009809";

        public const string _CL_VotedTypeId = "CL009810";
        /// <summary>
        /// Static, so one instance is shared by every VotedType table object and returned through
        /// StaticData.
        /// </summary>
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        protected ExtCore.ExtCore_DescString _Code;
        protected ExtCore.ExtCore_DescString _Description;
        protected ExtCore.ExtCore_DescInteger _VotedTypeId;

        /// <summary>
        /// The cast holds for objects built by this class's constructors, since all of them accept
        /// only a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore.ExtCore_SqlTableStaticData StaticData => _StaticData;

        [ExtCore.IdentityKey]
        [ExtCore.ColumnDescriptor]
#pragma warning disable 108
        public ExtCore.ExtCore_DescInteger VotedTypeId
#pragma warning restore 108
        {
            get
            {
                if (_VotedTypeId == null)
                {
                    // Made through the identity factory, which is why Load must switch identity
                    // insert on before giving this column explicit values.
                    _VotedTypeId = CreateDescInteger_Identity(_ID_VotedTypeId, _CL_VotedTypeId, "VotedTypeId");
                    _VotedTypeId.RegisterLink();
                }
                return _VotedTypeId;
            }
        }

        [ExtCore.ColumnDescriptor]
#pragma warning disable 108
        public ExtCore.ExtCore_DescString Code
#pragma warning restore 108
        {
            get
            {
                if (_Code == null)
                {
                    // Unlike the other two columns, Code is not passed to RegisterLink after it is
                    // created.
                    _Code = CreateDescString(_ID_Code, _CL_Code, "Code", 255);
                }
                return _Code;
            }
        }

        [ExtCore.ColumnDescriptor]
#pragma warning disable 108
        public ExtCore.ExtCore_DescString Description
#pragma warning restore 108
        {
            get
            {
                if (_Description == null)
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                    _Description.RegisterLink();
                }
                return _Description;
            }
        }

        public TrlCore_SqlTable_VotedType(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_VotedType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_VotedType(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_VotedType(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void Correct(ExtCore.ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                // Runs only while _TableExtension is still null, so repeated calls do not fetch
                // the extension again.
                this.context.global.TableExtensions.GetInstance_VotedType(this);
            }
        }

        [ExtCore.AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Instance fields are included whether public or not, so the protected backing fields
            // such as _Code are returned too.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public int GetTypeId_ByString(string strType)
        {
            for (int i = 0; i < this.dtable.Rows.Count; i++)
            {
                // GetData moves row i into the descriptors, so after the loop the table is left on
                // the last row read.
                this.GetData(i);
                // Only the stored code is trimmed, so " p" matches a stored "P " but "p " does
                // not. A null strType throws here once there is at least one row.
                if (this.Code.Text.Trim().ToUpper() == strType.ToUpper())
                {
                    return this.VotedTypeId.Data;
                }
            }
            // Load gives code U the id 0, so a miss and a match on "U" both return 0; the method
            // below returns -1 on a miss.
            return 0;
        }

        public int GetTypeId_ByString_ReturnNegativeOneIfNotFound(string strType)
        {
            for (int i = 0; i < this.dtable.Rows.Count; i++)
            {
                this.GetData(i);
                if (this.Code.Text.Trim().ToUpper() == strType.ToUpper())
                {
                    return this.VotedTypeId.Data;
                }
            }
            return -1;
        }

        public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
        {
            //// Set IDENTITY INSERT on for the Voted Type table so the row are created 

            this.SetIdentityInsert(sqlconn, true);

            // Finally turns identity insert off again even if one of the inserts throws.
            try
            {
                this.Load_Detail(sqlconn, 0, "Voted unknown method", "U");
                this.Load_Detail(sqlconn, 1, "Voted in person", "P");
                this.Load_Detail(sqlconn, 2, "Voted absentee", "A");
                this.Load_Detail(sqlconn, 3, "Voted by mail", "M");
                this.Load_Detail(sqlconn, 4, "N voted type", "N");
            }
            finally
            {
                this.SetIdentityInsert(sqlconn, false);
            }

        }

        public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, int intVotedTypeId, string strName, string strCode)
        {
            // Runs before the columns are set, so each inserted row is built from a freshly
            // initialized record.
            this.SqlInitialize();

            //// Specify the vote type id rather than let it assigned by the system 
            this.VotedTypeId.Data = intVotedTypeId;
            this.Description.Text = strName;
            this.Code.Text = strCode;

            // Called outside Load, this insert needs identity insert already switched on, because
            // an explicit id is supplied.
            this.SqlInsert(sqlconn);
        }

        [ExtCore.AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // Table name and TableId carry the same number, 43136, one below the Code column's id.
            this.TableName = "TB043136";
            this.TableId = 43136;
            this.ViewName = "viewVotedType";
            this.DisplayName = "Voted Type";
            this.SymbolicName = "VotedType";
            this.TriggersSupplied = true;
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);
            this.SqlInitialize();
        }
    }
}
