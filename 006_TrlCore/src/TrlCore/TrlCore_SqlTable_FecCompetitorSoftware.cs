/*
 * Maps a table of competitor software titles held in the License database, with an identity key, a
 * title, a creation date and two estimated use counts. Each column descriptor is built lazily the
 * first time its property is read, keyed by a numeric id and a matching column code. Reads filter
 * on the title through AltWhere and SqlReadConditional, and the static helper uses that read to
 * find a title's id or insert a new row. The Load_Detail overloads reset the object with
 * SqlInitialize before filling fields and inserting.
 */
using System;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_FecCompetitorSoftware : ExtCore_SqlTable
    {
    
        /// <summary>
        /// Static, so every instance of this table class shares one StaticData object through the
        /// override below.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        /// <summary>
        /// Hides the base context with a typed view; all four constructors take a TrlCore_Context,
        /// which is what this cast expects.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)(base.context); }
        }

        public TrlCore_SqlTable_FecCompetitorSoftware(TrlCore_Context context) : base(context)
            {}

        public TrlCore_SqlTable_FecCompetitorSoftware(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
            {}

        public TrlCore_SqlTable_FecCompetitorSoftware(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
            base(context, sqldatabase)
            {}	

        public TrlCore_SqlTable_FecCompetitorSoftware(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
            base(context, sqldatabase, flgSelect)
            {}	


        protected ExtCore_DescDateTime _DateCreate;
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreate
        {
            get
            {
                // Lazy creation: the descriptor is built once per instance from its id, column
                // code and name, then reused on later reads.
                if (_DateCreate == null)
                    _DateCreate = CreateDescDateTime(_ID_DateCreate, _CL_DateCreate, "DateCreate");
                return _DateCreate;
            }
        }
        public const int _ID_DateCreate = 42696;
        public const string _CL_DateCreate = "CL042696";

        protected ExtCore_DescInteger _EstUseCount;
        [ColumnDescriptor]
        public ExtCore_DescInteger EstUseCount
        {
            get
            {
                if (_EstUseCount == null)
                    _EstUseCount = CreateDescInteger(_ID_EstUseCount, _CL_EstUseCount, "EstUseCount");
                return _EstUseCount;
            }
        }
        public const int _ID_EstUseCount = 42694;
        public const string _CL_EstUseCount = "CL042694";

        protected ExtCore_DescInteger _EstUseCount2;
        [ColumnDescriptor]
        public ExtCore_DescInteger EstUseCount2
        {
            get
            {
                if (_EstUseCount2 == null)
                    _EstUseCount2 = CreateDescInteger(_ID_EstUseCount2, _CL_EstUseCount2, "EstUseCount2");
                return _EstUseCount2;
            }
        }
        public const int _ID_EstUseCount2 = 42836;
        public const string _CL_EstUseCount2 = "CL042836";

        protected ExtCore_DescInteger _SoftwareId;
        [ColumnDescriptor, IdentityKey]
        public ExtCore_DescInteger SoftwareId
        {
            get
            {
                // Uses the identity variant, matching the IdentityKey attribute; this is the value
                // GetSoftwareID_CreateIfNotFound returns.
                if (_SoftwareId == null)
                    _SoftwareId = CreateDescInteger_Identity(_ID_SoftwareId, _CL_SoftwareId, "SoftwareId");
                return _SoftwareId;
            }
        }
        public const int _ID_SoftwareId = 42724;
        public const string _CL_SoftwareId = "CL042724";

        protected ExtCore_DescString _SoftwareTitle;
        [ColumnDescriptor]
        public ExtCore_DescString SoftwareTitle
        {
            get
            {
                // The trailing 255 is passed as the string column's length.
                if (_SoftwareTitle == null)
                    _SoftwareTitle = CreateDescString(_ID_SoftwareTitle, _CL_SoftwareTitle, "SoftwareTitle", 255);
                return _SoftwareTitle;
            }
        }
        public const int _ID_SoftwareTitle = 42711;
        public const string _CL_SoftwareTitle = "CL042711";


    // -----------------------------  Created by Coder ----------------------

        public override void CreateDescriptors()
        {
        }


        public override void DefineConstraints()
        {
            // Titles are declared unique, so a title should map to at most one row; the
            // lookup-then-insert helper below depends on that.
            DefineConstraint_Unique(SoftwareTitle);
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns all public properties plus public and non-public instance fields, so the
            // protected descriptor backing fields are included.
            return(this.GetType().GetProperties(),
                   this.GetType().GetFields(System.Reflection.BindingFlags.Instance |
                                            System.Reflection.BindingFlags.NonPublic |
                                            System.Reflection.BindingFlags.Public));
        }

        /// <summary>
        /// Returns the SoftwareId for strSoftware, inserting a row when the title read does not
        /// return zero.
        /// </summary>
        public static int GetSoftwareID_CreateIfNotFound(TrlCore_Context context, ExtCore_SqlConn sqlconn,
            string strSoftware
            )
        {
            TrlCore_SqlTable_FecCompetitorSoftware sw = new TrlCore_SqlTable_FecCompetitorSoftware(context);

            // Only id, title and date are selected; EstUseCount and EstUseCount2 are neither read
            // nor set on this path.
            sw.SelectColumn(sw.SoftwareId);
            sw.SelectColumn(sw.SoftwareTitle);
            sw.SelectColumn(sw.DateCreate);

            // A nonzero code from the read leads to an insert of the title with the current time;
            // the id is then taken from the same object either way.
            if (sw.Read_BySoftwareTitle(sqlconn, strSoftware) != 0)
            {
                sw.SoftwareTitle.Text = strSoftware;
                sw.DateCreate.Data = DateTime.Now;
                sw.SqlInsert(sqlconn);
            }

            return sw.SoftwareId.Data;
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, string strName)
        {
            // Clears earlier state on this object before the fields are set, so a reused instance
            // does not carry old values into the insert.
            this.SqlInitialize();

            this.EstUseCount.Data = 1;
            this.EstUseCount2.Data = 1;
            this.DateCreate.Data = DateTime.Now;
            this.SoftwareTitle.Text = strName;

            this.SqlInsert(sqlconn);
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, string strName, bool flgValue)
        {
            this.SqlInitialize();

            // flgValue only chooses EstUseCount: true gives 1, false gives 0; EstUseCount2 is set
            // to 1 in both cases.
            if (flgValue)
            {
                this.EstUseCount.Data = 1;
            }
            else
            {
                this.EstUseCount.Data = 0;
            }

            this.EstUseCount2.Data = 1;
            this.DateCreate.Data = DateTime.Now;
            this.SoftwareTitle.Text = strName;

            this.SqlInsert(sqlconn);
        }        

        public int Read_BySoftwareTitle(ExtCore_SqlConn sqlconn, string strName)
        {
            // Turns off debug output for this read.
            this.DebugOpt = false;

            // Adds an equality filter on the title, so the read matches only rows whose title
            // equals strName.
            this.AltWhere(this.SoftwareTitle, "=", strName);

            return this.SqlReadConditional(sqlconn);
        }

        public int Read_BySoftwareTitle(ExtCore_SqlConn sqlconn)
        {
            this.DebugOpt = false;

            // Same read as the overload above, but the title is fixed to the literal "Paper".
            this.AltWhere(this.SoftwareTitle, "=", "Paper");

            return this.SqlReadConditional(sqlconn);
        }



        [AutoUpdate] 
        public override void RegisterTableReferences()
        {
        }
        

         
        public override void SetTableInfo()
        {

            // Binds the table to the global license database, cast to ExtCore_SqlDatabase.
            this.sqldatabase = (ExtCore_SqlDatabase)this.context.global.sqldatabaseLicense;

            this.TableName = "TB042691";
            this.TableId = 42691;
            this.DisplayName = "Competitor Software";
            this.SymbolicName = "CompetitorSoftware";

            this.TriggersSupplied = true;


            // Limits the table to registered databases, with "License" registered on the next
            // line.
            this.RegisteredDatabasesOnly = true;
            this.RegisterDatabase("License");

            // Initialize table properties
            SqlInitialize();
        }

    }
}
