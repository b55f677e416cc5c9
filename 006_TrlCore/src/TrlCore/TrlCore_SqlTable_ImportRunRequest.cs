/*
 * Maps a small import-run request lookup table onto the ExtCore SQL table base. SetTableInfo names
 * the table and its view, and two lazily built column descriptors cover an identity key and a
 * request string. Load seeds three fixed rows by calling Load_Detail once per row. Each call fills
 * the same two descriptors on this instance and inserts, so the rows are written one after another
 * through shared instance state.
 */
using System;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable()]
    public class TrlCore_SqlTable_ImportRunRequest : TrlCore_SqlTable
    {
        // Constructor...
        public TrlCore_SqlTable_ImportRunRequest(TrlCore_Context context) : base(context) {}

        public TrlCore_SqlTable_ImportRunRequest(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) {}

        public TrlCore_SqlTable_ImportRunRequest(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}

        public TrlCore_SqlTable_ImportRunRequest(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) {}

        #region // Table Definition

        public override void SetTableInfo()
        {
            // TableName and TableId carry the same number. SqlInitialize runs only after every
            // metadata property has been assigned.
            TableName      = "TB055302";
            TableId        = 55302;
            ViewName       = "viewImportRunRequest";
            DisplayName    = "Import Run Request";
            SymbolicName   = "ImportRunRequest";
            TriggersSupplied = true;

            SqlInitialize();
        }

        #endregion

        #region // Static Data (Enumerated Values)

        /// <summary>
        /// Because this is static, every instance of this class shares one static-data object, and
        /// the StaticData override returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion

        #region // Fields

        /// <summary>
        /// Hides the base context behind a typed view. The cast throws InvalidCastException if
        /// base.context holds a context of another type.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context) base.context;

        protected ExtCore_DescInteger _ImportRunRequestId;
        public const int    _ID_ImportRunRequestId = 55303;
        public const String _CL_ImportRunRequestId = "CL055303";
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportRunRequestId
        {
            get
            {
                // The descriptor is built on first read and cached in the field, so every later
                // read returns the same object. The identity variant is used because this column
                // is the key.
                if (_ImportRunRequestId is null)
                {
                    _ImportRunRequestId = CreateDescInteger_Identity(_ID_ImportRunRequestId, _CL_ImportRunRequestId, "ImportRunRequestId");
                }
                return _ImportRunRequestId;
            }
        }

        protected ExtCore_DescString _Request;
        public const int    _ID_Request = 55304;
        public const String _CL_Request = "CL055304";
        [ColumnDescriptor]
        public ExtCore_DescString Request
        {
            get
            {
                if (_Request is null)
                {
                    // Created on first read with a maximum length of 255, and the cached object is
                    // reused after that.
                    _Request = CreateDescString(_ID_Request, _CL_Request, "Request", 255);
                }

                return _Request;
            }
        }

        #endregion

        // Methods ... 

        public override void CreateTableExtension()
        {
            // Asks the global table-extension registry for an instance only while _TableExtension
            // is still null. Once it is set, this guard skips the call.
            if (_TableExtension is null)
            {
                context.global.TableExtensions.GetInstance_ImportRunRequest(this);
            }
        }

        public override void DefineConstraints()
        {
        }

        /// <summary>
        /// Returns all public properties and every instance field, public or not, so the protected
        /// descriptor backing fields are reported alongside the public descriptor properties.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // The rows below give explicit values for the identity column, so identity insert is
            // switched on first. The finally block switches it off again even when an insert
            // throws.
            SetIdentityInsert(sqlconn, true);

            try // to run SetIdentityInsert(sqlconn, false);
            {
                // Ids 1 to 3 are passed explicitly, so each row keeps its key whatever order these
                // calls run in.
                Load_Detail(sqlconn,1,"Cancel");
                Load_Detail(sqlconn,2,"Pause");
                Load_Detail(sqlconn,3,"Resume");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intImportRunRequestId, String strRequest)
        {
            // Runs before each row, so every insert starts from a fresh initialisation. The two
            // descriptors are then set and the row is inserted on the given connection.
            SqlInitialize();
            ImportRunRequestId.Data = intImportRunRequestId;
            Request.Text            = strRequest;
            SqlInsert(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
    }
}
