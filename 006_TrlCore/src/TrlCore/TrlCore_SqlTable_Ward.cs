/*
 * Maps a ward row (city id, ward name and two flags) and adds virtual integer columns whose values
 * come from SQL fragments that count voters in the ward. Each derivation builds a voter query
 * outer-joined to the home address, filters it by the joined city's nation, state and city and by
 * this ward's code, drops voters with a DeleteDate, usually adds a correlated EXISTS test, and
 * returns the count SQL from GetDerivation_Count. The derivations, CityWardName and
 * SetDefaultOrder all dereference sqlcity and its state and nation, so Join_City and the state and
 * nation joins must be in place before they run. LoadWards collects the distinct in-use ward codes
 * from a city's addresses and inserts one ward row per code inside a single audit transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// TrlCore_SqlTable_Ward - keeps track of wards
    /// </summary>
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_Ward : TrlCore_SqlTable
    {
        /// <summary>
        /// Each descriptor field pairs a numeric id with a column-name constant built from that id;
        /// the fields stay null until their property getter first creates them.
        /// </summary>
        protected ExtCore_DescBool _ElectionAnalysisEnabled; public const int _ID_ElectionAnalysisEnabled = 57708; public const string _CL_ElectionAnalysisEnabled = "CL057708";
        protected ExtCore_DescBool _PollWatchingEnabled; public const int _ID_PollWatchingEnabled = 57709; public const string _CL_PollWatchingEnabled = "CL057709";
        protected ExtCore_DescInteger _CanvassingCompleted; public const int _ID_CanvassingCompleted = 57620; public const string _CL_CanvassingCompleted = "CL057620";
        protected ExtCore_DescInteger _WardId; public const int _ID_WardId = 57619; public const string _CL_WardId = "CL057619";
        protected ExtCore_DescInteger _ContactCount; public const int _ID_ContactCount = 57621; public const string _CL_ContactCount = "CL057621";
        protected ExtCore_DescInteger _FavorablesIdentified; public const int _ID_FavorablesIdentified = 57622; public const string _CL_FavorablesIdentified = "CL057622";
        protected ExtCore_DescInteger _LawnSignsInstalled; public const int _ID_LawnSignsInstalled = 57623; public const string _CL_LawnSignsInstalled = "CL057623";
        protected ExtCore_DescInteger _CityId; public const int _ID_CityId = 57618; public const string _CL_CityId = "CL057618";
        protected ExtCore_DescInteger _PetitionsSigned; public const int _ID_PetitionsSigned = 57628; public const string _CL_PetitionsSigned = "CL057628";
        protected ExtCore_DescInteger _TargetContactCount; public const int _ID_TargetContactCount = 57624; public const string _CL_TargetContactCount = "CL057624";
        protected ExtCore_DescInteger _VotedCount; public const int _ID_VotedCount = 57698; public const string _CL_VotedCount = "CL057698";
        protected ExtCore_DescString _Ward; public const int _ID_Ward = 57617; public const string _CL_Ward = "CL057617";

        // public properties

        public new TrlCore_Context context { get { return base.context; } }
        /// <summary>
        /// The static data object is static, so every instance of this table class shares one copy.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [ColumnDescriptor]
        public ExtCore_DescBool ElectionAnalysisEnabled
        {
            get
            {
                // Lazy creation: the first read of the property builds the descriptor and later
                // reads return the same object.
                if (_ElectionAnalysisEnabled == null) { _ElectionAnalysisEnabled = CreateDescBool(_ID_ElectionAnalysisEnabled, _CL_ElectionAnalysisEnabled, "ElectionAnalysisEnabled"); }
                return _ElectionAnalysisEnabled;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool PollWatchingEnabled
        {
            get
            {
                if (_PollWatchingEnabled == null) { _PollWatchingEnabled = CreateDescBool(_ID_PollWatchingEnabled, _CL_PollWatchingEnabled, "PollWatchingEnabled"); }
                return _PollWatchingEnabled;
            }
        }

        /// <summary>
        /// Unlike the plain column descriptors, this one is created with a derivation method that
        /// supplies the SQL for its value.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger CanvassingCompleted
        {
            get
            {
                if (_CanvassingCompleted == null) { _CanvassingCompleted = CreateDescInteger(_ID_CanvassingCompleted, _CL_CanvassingCompleted, "CanvassingCompleted", GetDerivation_CanvassingCompleted); }
                return _CanvassingCompleted;
            }
        }

        /// <summary>
        /// The key column is created through the identity variant of the integer factory, matching
        /// its IdentityKey attribute.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger WardId
        {
            get
            {
                if (_WardId == null) { _WardId = CreateDescInteger_Identity(_ID_WardId, _CL_WardId, "WardId"); }
                return _WardId;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger ContactCount
        {
            get
            {
                if (_ContactCount == null) { _ContactCount = CreateDescInteger(_ID_ContactCount, _CL_ContactCount, "ContactCount", GetDerivation_ContactCount); }
                return _ContactCount;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger FavorablesIdentified
        {
            get
            {
                if (_FavorablesIdentified == null) { _FavorablesIdentified = CreateDescInteger(_ID_FavorablesIdentified, _CL_FavorablesIdentified, "FavorablesIdentified", GetDerivation_FavorablesIdentified); }
                return _FavorablesIdentified;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger LawnSignsInstalled
        {
            get
            {
                if (_LawnSignsInstalled == null) { _LawnSignsInstalled = CreateDescInteger(_ID_LawnSignsInstalled, _CL_LawnSignsInstalled, "LawnSignsInstalled", GetDerivation_LawnSignsInstalled); }
                return _LawnSignsInstalled;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger CityId
        {
            get
            {
                if (_CityId == null) { _CityId = CreateDescInteger(_ID_CityId, _CL_CityId, "CityId"); }
                return _CityId;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger PetitionsSigned
        {
            get
            {
                if (_PetitionsSigned == null) { _PetitionsSigned = CreateDescInteger(_ID_PetitionsSigned, _CL_PetitionsSigned, "PetitionsSigned", GetDerivation_PetitionsSigned); }
                return _PetitionsSigned;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger TargetContactCount
        {
            get
            {
                if (_TargetContactCount == null) { _TargetContactCount = CreateDescInteger(_ID_TargetContactCount, _CL_TargetContactCount, "TargetContactCount", GetDerivation_TargetContactCount); }
                return _TargetContactCount;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VotedCount
        {
            get
            {
                if (_VotedCount == null) { _VotedCount = CreateDescInteger(_ID_VotedCount, _CL_VotedCount, "VotedCount", GetDerivation_VotedCount); }
                return _VotedCount;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Ward
        {
            get
            {
                // The ward name descriptor is created with a length of 255.
                if (_Ward == null) { _Ward = CreateDescString(_ID_Ward, _CL_Ward, "Ward", 255); }
                return _Ward;
            }
        }



        /// <summary>
        /// Stays null until Join_City assigns it, and anything that reads through it fails before
        /// then.
        /// </summary>
        public TrlCore_SqlTable_City sqlcity { get; set; }

        public string CityWardName
        {
            get
            {
                // For example, city text "Springfield" and ward text "3" give "Springfield - Ward
                // 3".
                return sqlcity.City.Text + " - Ward " + Ward.Text;
            }
        }

        /// <summary>
        /// The four constructors only forward the context and the optional database and select flag
        /// to the base table.
        /// </summary>
        public TrlCore_SqlTable_Ward(TrlCore_Context context)
            : base(context)
        { }

        public TrlCore_SqlTable_Ward(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        { }

        public TrlCore_SqlTable_Ward(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        { }

        public TrlCore_SqlTable_Ward(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        { }

        public override void CreateTableExtension()
        {
            // A table extension is requested only while none exists yet, so repeated calls do not
            // ask the global registry again.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Ward(this);
            }
        }

        public override void DefineConstraints()
        {
            // CityId must refer to an existing row of table TB057606 through its column CL057614.
            DefineConstraint_Foreign(CityId, "TB057606", "CL057614");
            // The CityId and Ward pair is unique, so one city cannot hold the same ward name
            // twice; LoadWards depends on its collected list being free of duplicates.
            DefineConstraint_Unique(CityId, Ward);
        }

        public override void DefineIndexes()
        {
            // The CityId index serves lookups such as SelectRowsForCity, which filters on that
            // column alone.
            DefineIndex(CityId);
        }

        /// <summary>
        /// Counts non-deleted ward voters that have a row in TB048928 whose VoterId matches the
        /// outer voter's ContactId and whose ListDispositionId equals 1.
        /// </summary>
        public string GetDerivation_CanvassingCompleted()
        {
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

            TrlCore_SqlTable_ListVoter sqllistvoter = new TrlCore_SqlTable_ListVoter(context);
            // Using the outer voter's column name here correlates the EXISTS subquery with each
            // voter row of the outer query.
            string strRelation = ExtCore_SqlTable.StringFromRelation(context, sqllistvoter.VoterId, "=", sqlvoter.ContactId.SqlColName);
            strRelation = ExtCore_SqlTable.StringFromRelationAnd(context, strRelation, sqllistvoter.ListDispositionId, "=", 1);
            string strExists = ExtCore_SqlTable.StringFromExists(context, "TB048928", strRelation);


            // This filter block is repeated in every derivation: nation, state and city come from
            // the joined sqlcity chain, and the ward code comes from this row's Ward descriptor.
            sqlvoter.Where(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode);
            sqlvoter.WhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode);
            sqlvoter.WhereAnd(sqladdress.City, "=", sqlcity.City);
            sqlvoter.WhereAnd(sqladdress.VoterWardCode, "=", Ward);
            // Voters whose DeleteDate is set are left out of every count.
            sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
            sqlvoter.WhereAnd(strExists);

            return sqlvoter.GetDerivation_Count();
        }

        public string GetDerivation_FavorablesIdentified()
        {
            List<int> AttributeId = context.global.GetAttributeList_Favorables();
            // With no favorable attributes configured, the literal SQL "(0)" is returned in place
            // of the count query, which also avoids building an empty IN list.
            if (AttributeId.Count == 0) { return "(0)"; }

            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

            TrlCore_SqlTable_VoterAttributeAssignment sqlvaa = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            // Correlates the attribute-assignment rows with the outer voter through ContactId, and
            // the IN test then accepts any of the configured attribute ids.
            sqlvaa.Where(sqlvaa.ContactId, "=", sqlvoter.ContactId);
            sqlvaa.WhereInAnd(sqlvaa.AttributeId, AttributeId);
            // The EXISTS text is assembled from the subtable's own select target and its
            // accumulated where clause.
            string strExists = ExtCore_SqlTable.StringFromExists(context, sqlvaa.SetSqlSelect_Table(), sqlvaa.strWhere);


            sqlvoter.Where(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode);
            sqlvoter.WhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode);
            sqlvoter.WhereAnd(sqladdress.City, "=", sqlcity.City);
            sqlvoter.WhereAnd(sqladdress.VoterWardCode, "=", Ward);
            sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
            sqlvoter.WhereAnd(strExists);

            return sqlvoter.GetDerivation_Count();
        }

        /// <summary>
        /// Counts ward voters that have a row in TB009955 for their ContactId with Status equal to
        /// 2.
        /// </summary>
        public string GetDerivation_LawnSignsInstalled()
        {
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

            TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context);

            string strRelation = ExtCore_SqlTable.StringFromRelation(context, sqlvoterlawnsign.VoterId, "=", sqlvoter.ContactId.SqlColName);
            strRelation = ExtCore_SqlTable.StringFromRelationAnd(context, strRelation, sqlvoterlawnsign.Status, "=", 2);
            string strExists = ExtCore_SqlTable.StringFromExists(context, "TB009955", strRelation);

            sqlvoter.Where(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode);
            sqlvoter.WhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode);
            sqlvoter.WhereAnd(sqladdress.City, "=", sqlcity.City);
            sqlvoter.WhereAnd(sqladdress.VoterWardCode, "=", Ward);
            sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
            sqlvoter.WhereAnd(strExists);

            return sqlvoter.GetDerivation_Count();
        }

        /// <summary>
        /// Same pattern as FavorablesIdentified, but with the petition attribute list, and it also
        /// returns "(0)" when that list is empty.
        /// </summary>
        public string GetDerivation_PetitionsSigned()
        {
            List<int> AttributeId = context.global.GetAttributeList_PetitionsSigned();
            if (AttributeId.Count == 0) { return "(0)"; }


            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

            TrlCore_SqlTable_VoterAttributeAssignment sqlvaa = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlvaa.Where(sqlvaa.ContactId, "=", sqlvoter.ContactId);
            sqlvaa.WhereInAnd(sqlvaa.AttributeId, AttributeId);
            string strExists = ExtCore_SqlTable.StringFromExists(context, sqlvaa.SetSqlSelect_Table(), sqlvaa.strWhere);

            sqlvoter.Where(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode);
            sqlvoter.WhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode);
            sqlvoter.WhereAnd(sqladdress.City, "=", sqlcity.City);
            sqlvoter.WhereAnd(sqladdress.VoterWardCode, "=", Ward);
            sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
            sqlvoter.WhereAnd(strExists);


            return sqlvoter.GetDerivation_Count();
        }

        /// <summary>
        /// The broadest count: every non-deleted voter whose home address lies in this ward, with
        /// no EXISTS condition.
        /// </summary>
        public string GetDerivation_ContactCount()
        {
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

            sqlvoter.Where(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode);
            sqlvoter.WhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode);
            sqlvoter.WhereAnd(sqladdress.City, "=", sqlcity.City);
            sqlvoter.WhereAnd(sqladdress.VoterWardCode, "=", Ward);
            sqlvoter.WhereAndNull(sqlvoter.DeleteDate);

            return sqlvoter.GetDerivation_Count();
        }

        public string GetDerivation_TargetContactCount()
        {
            // The targeted attribute list decides membership; an empty list short-circuits to
            // "(0)" like the other attribute-based counts.
            List<int> AttributeId = context.global.GetAttributeList_Targeted();
            if (AttributeId.Count == 0) { return "(0)"; }

            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

            TrlCore_SqlTable_VoterAttributeAssignment sqlvaa = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlvaa.Where(sqlvaa.ContactId, "=", sqlvoter.ContactId);
            sqlvaa.WhereInAnd(sqlvaa.AttributeId, AttributeId);
            string strExists = ExtCore_SqlTable.StringFromExists(context, sqlvaa.SetSqlSelect_Table(), sqlvaa.strWhere);

            sqlvoter.Where(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode);
            sqlvoter.WhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode);
            sqlvoter.WhereAnd(sqladdress.City, "=", sqlcity.City);
            sqlvoter.WhereAnd(sqladdress.VoterWardCode, "=", Ward);
            sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
            sqlvoter.WhereAnd(strExists);

            return sqlvoter.GetDerivation_Count();
        }


        public string GetDerivation_VotedCount()
        {
            // the count of how many (are confirmed) to have already voted
            if (context.global.sqlcommitteeLogon.ElectionId.Data == 0)
            {
                // This returns the string "0", not the "(0)" used by the attribute-list
                // derivations, when the logged-on committee has no election.
                return "0";
            }

            TrlCore_SqlTable_Election sqlelection = new TrlCore_SqlTable_Election(context);
            sqlelection.SelectColumn(sqlelection.PollWatchActive);
            sqlelection.SelectColumn(sqlelection.PollWatchVotedAttributeId);
            // Only PollWatchActive and PollWatchVotedAttributeId are read from the election row
            // identified by the committee's ElectionId.
            sqlelection.SqlRead(null, context.global.sqlcommitteeLogon.ElectionId.Data);

            if (!sqlelection.PollWatchActive.Data)
            {
                // When poll watching is off for the election, the count is the constant "0" and no
                // voter query is built.
                return "0";
            }

            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

            TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

            TrlCore_SqlTable_VoterAttributeAssignment sqlvaa = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlvaa.Where(sqlvaa.ContactId, "=", sqlvoter.ContactId);
            // Unlike the list-based derivations, this matches a single attribute id: the
            // election's configured voted attribute.
            sqlvaa.WhereAnd(sqlvaa.AttributeId, "=", sqlelection.PollWatchVotedAttributeId.Data);
            string strExists = ExtCore_SqlTable.StringFromExists(context, sqlvaa.SetSqlSelect_Table(), sqlvaa.strWhere);

            sqlvoter.Where(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode);
            sqlvoter.WhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode);
            sqlvoter.WhereAnd(sqladdress.City, "=", sqlcity.City);
            sqlvoter.WhereAnd(sqladdress.VoterWardCode, "=", Ward);
            sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
            sqlvoter.WhereAnd(strExists);

            return sqlvoter.GetDerivation_Count();
        }

        [AutoUpdateAttribute]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // Returns the runtime type's public properties and its public and non-public instance
            // fields, so a subclass is reflected as its own type.
            return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
        }

        public override void JoinSearchTables()
        {
            // The order matters: each join runs on the object the previous step created, so the
            // state join needs sqlcity and the nation join needs sqlstate.
            Join_City();

            sqlcity.Join_State();
            sqlcity.sqlstate.Join_Nation();
        }

        public TrlCore_SqlTable_City Join_City()
        {
            // A second call throws instead of replacing an existing city join, so callers join the
            // city only once per table object.
            if (sqlcity != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlcity = new TrlCore_SqlTable_City(context);
            // Links this table's CityId to the city table's CityId.
            base.Join(sqlcity, CityId, sqlcity.CityId);
            return sqlcity;
        }

        /// <summary>
        /// The parameter named sqlcity hides the property of the same name, so the whole method
        /// works with the city passed in, not with any joined city.
        /// </summary>
        public void LoadWards(TrlCore_SqlTable_City sqlcity)
        {
            List<string> Wards = new List<string>();

            TrlCore_SqlTable_Address sqladdress = new TrlCore_SqlTable_Address(context);
            sqladdress.SelectColumn(sqladdress.City);
            sqladdress.SelectColumn(sqladdress.VoterWardCode);
            sqladdress.SelectColumn(sqladdress.UseCount);
            // Loads every address row that matches the city's nation code, state code and city
            // text, reading only the city, ward code and use count.
            sqladdress.AltWhere(sqladdress.NationCode, "=", sqlcity.sqlstate.sqlnation.NationCode.Text);
            sqladdress.AltWhereAnd(sqladdress.State, "=", sqlcity.sqlstate.StateCode.Text);
            sqladdress.AltWhereAnd(sqladdress.City, "=", sqlcity.City.Text);
            sqladdress.SqlLoad();

            for(int i = 0; i < sqladdress.dtable.Rows.Count; i++)
            {
                sqladdress.GetData(i);
                // Addresses with a UseCount of 0 add no ward.
                if (sqladdress.UseCount.Data == 0) { continue; }
                // Ward codes are de-duplicated with a linear, case-sensitive IndexOf; for example
                // rows ("1", use 3), ("1", use 5) and ("2", use 0) give the list ["1"].
                if (Wards.IndexOf(sqladdress.VoterWardCode.Text) != -1) { continue; }

                Wards.Add(sqladdress.VoterWardCode.Text);
            }

            // With no wards found, the method returns before any audit transaction is opened.
            if (Wards.Count == 0) { return; }

            ExtCore_SqlConn sqlconn = null;
            // A single audit transaction, recorded against the city's table id and city id, wraps
            // all the inserts, and it is committed only after the loop finishes.
            BeginAuditTran(ref sqlconn, sqlcity.TableId, sqlcity.CityId.Data, "Load wards for \"" + sqlcity.City.Text + "\"");
            for(int i = 0; i < Wards.Count; i++)
            {
                string strWard = Wards[i];
                LoadWard(sqlconn, sqlcity.CityId.Data, strWard);
            }
            CommitAuditTran(ref sqlconn);
        }

        /// <summary>
        /// Each call builds a fresh ward table object, so the insert does not touch the state of
        /// the instance it was called on.
        /// </summary>
        public void LoadWard(ExtCore_SqlConn sqlconn, int intCityId, string strWard)
        {
            TrlCore_SqlTable_Ward sqlward = new TrlCore_SqlTable_Ward(context);
            sqlward.SelectColumn(sqlward.CityId);
            // Only CityId and Ward are selected and set before SqlInsert, which runs on the
            // connection passed in; LoadWards passes the connection opened by BeginAuditTran.
            sqlward.SelectColumn(sqlward.Ward);

            sqlward.CityId.Data = intCityId;
            sqlward.Ward.Text = strWard;
            sqlward.SqlInsert(sqlconn);
        }

        [AutoUpdateAttribute]
        public override void RegisterTableReferences()
        {
        }


        /// <summary>
        /// Adds the CityId filter, orders by ward name, builds the select on this object and
        /// returns the generated SQL text; the filter and order stay on the object afterwards.
        /// </summary>
        public string SelectRowsForCity(ExtCore_SqlParm sqlparmCityId)
        {
            // The city id is passed as a SQL parameter object rather than as a literal value.
            Where(CityId, "=", sqlparmCityId);
            SetOrder(Ward);
            SetSqlSelect();
            return strSql;
        }

        public override void SetDefaultOrder()
        {
            // Sorts by nation code, state code, city and then ward, so the city, state and nation
            // joins must be in place or this throws.
            SetOrder(sqlcity.sqlstate.sqlnation.NationCode, sqlcity.sqlstate.StateCode, sqlcity.City, Ward);
        }

        public override void SetTableInfo()
        {
            // The table name, numeric table id and view name set here identify the table for SQL
            // generation.
            TableName = "TB057625";
            TableId = 57625;
            ViewName = "viewWard";
            DisplayName = "Ward";
            SymbolicName = "Ward";

            TriggersSupplied = true;

            // SqlInitialize is called last, after every name and flag above has been assigned.
            SqlInitialize();
        }



    }
}
