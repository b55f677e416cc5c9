/*
 * Maps one SQL table of email templates onto column descriptor objects, so that rows can be read,
 * filtered, inserted and joined through the shared TrlCore_SqlTable machinery. Each column is a
 * property that builds its descriptor on first access from a paired numeric id and "CL" code, then
 * caches it in a protected field. The query helpers (Read, ReadConditional, SelectHtml,
 * SelectHtmlbyID) each add conditions to the base table's WHERE state before they run or render
 * SQL. A virtual UseCount column is computed in SQL by GetDerivation_UseCount, which adds up row
 * counts from a fixed list of referencing columns. Load seeds a single template row through
 * Load_Detail.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExtCore;

namespace TrlCore
    {
    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_EmailTemplate : TrlCore_SqlTable
        {
        public int intMessageTemplateId;

        //WARNING      _ID_...        values may be repeated in TrlCore_MetaTable.GetTableData

        public const int    _ID_AutoGenerateTextVersion                      = 11120;
        public const int    _ID_BodyHtml                                     = 11067;
        public const int    _ID_BodyHtmlLength                               = 11123;
        public const int    _ID_BodyText                                     = 43751;
        public const int    _ID_BodyTextLength                               = 11124;
        public const int    _ID_CreateVoterId                                = 11069;
        public const int    _ID_DateCreated                                  = 11068;
        public const int    _ID_EmailTemplateCopyId                          = 51148;
        public const int    _ID_EmailTemplateId                              = 11064;
        public const int    _ID_EventId                                      = 11122;
        public const int    _ID_FilterContent                                = 11118;
        public const int    _ID_MarginBottom                                 = 43427;
        public const int    _ID_MarginLeft                                   = 43424;
        public const int    _ID_MarginRight                                  = 43425;
        public const int    _ID_MarginTop                                    = 43426;
        public const int    _ID_MessageType                                  = 11121;
        public const int    _ID_MiscDate1                                    = 11113;
        public const int    _ID_MiscDate2                                    = 11114;
        public const int    _ID_MiscDate3                                    = 11115;
        public const int    _ID_MiscDate4                                    = 11116;
        public const int    _ID_MiscFlag1                                    = 11117;
        public const int    _ID_MiscString1                                  = 11125;
        public const int    _ID_MiscString2                                  = 11126;
        public const int    _ID_MiscString3                                  = 11127;
        public const int    _ID_MiscString4                                  = 11128;
        public const int    _ID_Name                                         = 11063;
        public const int    _ID_PublishForClientUse                          = 11119;
        public const int    _ID_Subject                                      = 11066;
        public const int    _ID_TableSection                                 = 11065;
        public const int    _ID_TestCount                                    = 53623;
        public const int    _ID_UseCount                                     = 48399;

        /// <summary>
        /// These column codes are passed, together with the _ID_ values, to the descriptor
        /// factories in the property getters.
        /// </summary>
        public const string _CL_AutoGenerateTextVersion                      = "CL011120";
        public const string _CL_BodyHtml                                     = "CL011067";
        public const string _CL_BodyHtmlLength                               = "CL011123";
        public const string _CL_BodyText                                     = "CL043751";
        public const string _CL_BodyTextLength                               = "CL011124";
        public const string _CL_CreateVoterId                                = "CL011069";
        public const string _CL_DateCreated                                  = "CL011068";
        public const string _CL_EmailTemplateCopyId                          = "CL051148";
        public const string _CL_EmailTemplateId                              = "CL011064";
        public const string _CL_EventId                                      = "CL011122";
        public const string _CL_FilterContent                                = "CL011118";
        public const string _CL_MarginBottom                                 = "CL043427";
        public const string _CL_MarginLeft                                   = "CL043424";
        public const string _CL_MarginRight                                  = "CL043425";
        public const string _CL_MarginTop                                    = "CL043426";
        public const string _CL_MessageType                                  = "CL011121";
        public const string _CL_MiscDate1                                    = "CL011113";
        public const string _CL_MiscDate2                                    = "CL011114";
        public const string _CL_MiscDate3                                    = "CL011115";
        public const string _CL_MiscDate4                                    = "CL011116";
        public const string _CL_MiscFlag1                                    = "CL011117";
        public const string _CL_MiscString1                                  = "CL011125";
        public const string _CL_MiscString2                                  = "CL011126";
        public const string _CL_MiscString3                                  = "CL011127";
        public const string _CL_MiscString4                                  = "CL011128";
        public const string _CL_Name                                         = "CL011063";
        public const string _CL_PublishForClientUse                          = "CL011119";
        public const string _CL_Subject                                      = "CL011066";
        public const string _CL_TableSection                                 = "CL011065";
        public const string _CL_TestCount                                    = "CL053623";
        public const string _CL_UseCount                                     = "CL048399";

        /// <summary>
        /// Static, so one instance holds the table-level data for every EmailTemplate object, and
        /// the StaticData override hands it to the base class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData  _StaticData      = new();

        /// <summary>
        /// Null until Join_Voter_Create runs, which stores the joined Voter table here; a second
        /// join request throws while this is set.
        /// </summary>
        public           TrlCore_SqlTable_Voter             sqlvoterCreate;

        public TrlCore_SqlTable_EmailTemplate(TrlCore_Context context): base(context)
            {
            }

        public TrlCore_SqlTable_EmailTemplate(TrlCore_Context context, bool flgSelect): base(context, flgSelect)
            {
            }

        public TrlCore_SqlTable_EmailTemplate(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
            {
            }

        public TrlCore_SqlTable_EmailTemplate(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect)
            {
            }

        /// <summary>
        /// Hides the base context with a typed view. The cast only succeeds because every
        /// constructor passes a TrlCore_Context to the base.
        /// </summary>
        public new    TrlCore_Context       context
            {
            get
                { return (TrlCore_Context)base.context; }
            }

        public override    ExtCore_SqlTableStaticData    StaticData
            => _StaticData;

        /// <summary>
        /// Every column property follows the same pattern: the first read creates the descriptor
        /// and stores it in the protected field, and later reads return that same object, so
        /// settings made on it persist for the table's lifetime.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescBool                             AutoGenerateTextVersion
            {
            get
                {
                if (_AutoGenerateTextVersion == null)
                    { _AutoGenerateTextVersion = base.CreateDescBool(_ID_AutoGenerateTextVersion, _CL_AutoGenerateTextVersion, "AutoGenerateTextVersion"); }
                return _AutoGenerateTextVersion;
                }
            }
        protected ExtCore_DescBool                          _AutoGenerateTextVersion;

        /// <summary>
        /// Declared with a maximum size of 64000000, far larger than the 255 used for the other
        /// string columns, because the whole message body is stored here; Load puts an RTF document
        /// in it.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString                           BodyHtml
            {
            get
                {
                if (_BodyHtml == null)
                    { _BodyHtml = base.CreateDescString(_ID_BodyHtml, _CL_BodyHtml, "BodyHtml", 64000000); }
                return _BodyHtml;
                }
            }
        protected ExtCore_DescString                        _BodyHtml;

        [ColumnDescriptor()]
        public ExtCore_DescInteger                          BodyHtmlLength
            {
            get
                {
                if (_BodyHtmlLength == null)
                    { _BodyHtmlLength = base.CreateDescInteger(_ID_BodyHtmlLength, _CL_BodyHtmlLength, "BodyHtmlLength"); }
                return _BodyHtmlLength;
                }
            }
        protected ExtCore_DescInteger                       _BodyHtmlLength;

        /// <summary>
        /// BodyText uses the same large maximum size as BodyHtml.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString                           BodyText
            {
            get
                {
                if (_BodyText == null)
                    { _BodyText = base.CreateDescString(_ID_BodyText, _CL_BodyText, "BodyText", 64000000); }
                return _BodyText;
                }
            }
        protected ExtCore_DescString                        _BodyText;

        [ColumnDescriptor()]
        public ExtCore_DescInteger                          BodyTextLength
            {
            get
                {
                if (_BodyTextLength == null)
                    { _BodyTextLength = base.CreateDescInteger(_ID_BodyTextLength, _CL_BodyTextLength, "BodyTextLength"); }
                return _BodyTextLength;
                }
            }
        protected ExtCore_DescInteger                       _BodyTextLength;

        /// <summary>
        /// Extra settings on a descriptor sit inside the null check, so they are applied once, when
        /// the descriptor is created, and not on every read.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger                          CreateVoterId
            {
            get
                {
                if (_CreateVoterId == null)
                    {
                    _CreateVoterId = base.CreateDescInteger(_ID_CreateVoterId, _CL_CreateVoterId, "CreateVoterId"); // alt name for Voter0 "CreateContactId"
                    _CreateVoterId.EntityName = "CreateContactId";
                    }
                return _CreateVoterId;
                }
            }
        protected ExtCore_DescInteger                       _CreateVoterId;

        [ColumnDescriptor()]
        public ExtCore_DescDateTime                         DateCreated
            {
            get
                {
                if (_DateCreated == null)
                    { _DateCreated = base.CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated"); }
                return _DateCreated;
                }
            }
        protected ExtCore_DescDateTime                      _DateCreated;

        /// <summary>
        /// Marked NullAllowed, so a template does not have to point at another template it was
        /// copied from.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger                          EmailTemplateCopyId
            {
            get
                {
                if (_EmailTemplateCopyId == null)
                    {
                    _EmailTemplateCopyId = base.CreateDescInteger(_ID_EmailTemplateCopyId, _CL_EmailTemplateCopyId, "EmailTemplateCopyId");
                    _EmailTemplateCopyId.NullAllowed = true;
                    }
                return _EmailTemplateCopyId;
                }
            }
        protected ExtCore_DescInteger                       _EmailTemplateCopyId;

        /// <summary>
        /// The only column built with CreateDescInteger_Identity and tagged IdentityKey.
        /// FindTemplate, GetDescription, SelectHtmlbyID and the UseCount subqueries all identify a
        /// template by this column.
        /// </summary>
        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger                          EmailTemplateId
            {
            get
                {
                if (_EmailTemplateId == null)
                    { _EmailTemplateId = base.CreateDescInteger_Identity(_ID_EmailTemplateId, _CL_EmailTemplateId, "EmailTemplateId"); }
                return _EmailTemplateId;
                }
            }
        protected ExtCore_DescInteger                       _EmailTemplateId;

        [ColumnDescriptor()]
        public ExtCore_DescInteger                          EventId
            {
            get
                {
                if (_EventId == null)
                    { _EventId = base.CreateDescInteger(_ID_EventId, _CL_EventId, "EventId"); }
                return _EventId;
                }
            }
        protected ExtCore_DescInteger                       _EventId;

        [ColumnDescriptor()]
        public ExtCore_DescBool                             FilterContent
            {
            get
                {
                if (_FilterContent == null)
                    { _FilterContent = base.CreateDescBool(_ID_FilterContent, _CL_FilterContent, "FilterContent"); }
                return _FilterContent;
                }
            }
        protected ExtCore_DescBool                          _FilterContent;

        [ColumnDescriptor()]
        public ExtCore_DescInteger                          MarginBottom
            {
            get
                {
                if (_MarginBottom == null)
                    { _MarginBottom = base.CreateDescInteger(_ID_MarginBottom, _CL_MarginBottom, "MarginBottom"); }
                return _MarginBottom;
                }
            }
        protected ExtCore_DescInteger                       _MarginBottom;

        [ColumnDescriptor()]
        public ExtCore_DescInteger                          MarginLeft
            {
            get
                {
                if (_MarginLeft == null)
                    { _MarginLeft = base.CreateDescInteger(_ID_MarginLeft, _CL_MarginLeft, "MarginLeft"); }
                return _MarginLeft;
                }
            }
        protected ExtCore_DescInteger                       _MarginLeft;

        [ColumnDescriptor()]
        public ExtCore_DescInteger                          MarginRight
            {
            get
                {
                if (_MarginRight == null)
                    { _MarginRight = base.CreateDescInteger(_ID_MarginRight, _CL_MarginRight, "MarginRight"); }
                return _MarginRight;
                }
            }
        protected ExtCore_DescInteger                       _MarginRight;

        [ColumnDescriptor()]
        public ExtCore_DescInteger                          MarginTop
            {
            get
                {
                if (_MarginTop == null)
                    { _MarginTop = base.CreateDescInteger(_ID_MarginTop, _CL_MarginTop, "MarginTop"); }
                return _MarginTop;
                }
            }
        protected ExtCore_DescInteger                       _MarginTop;

        /// <summary>
        /// MessageType is the column the query helpers filter on. SelectHtml and SelectHtmlbyID
        /// match the value 2, ReadConditional also accepts 0 when asked for type 2, and Load stores
        /// 1.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger                          MessageType
            {
            get
                {
                if (_MessageType == null)
                    { _MessageType = base.CreateDescInteger(_ID_MessageType, _CL_MessageType, "MessageType"); }
                return _MessageType;
                }
            }
        protected ExtCore_DescInteger                       _MessageType;

        [ColumnDescriptor()]
        public ExtCore_DescDateTime                         MiscDate1
            {
            get
                {
                if (_MiscDate1 == null)
                    { _MiscDate1 = base.CreateDescDateTime(_ID_MiscDate1, _CL_MiscDate1, "MiscDate1"); }
                return _MiscDate1;
                }
            }
        protected ExtCore_DescDateTime                      _MiscDate1;

        [ColumnDescriptor()]
        public ExtCore_DescDateTime                         MiscDate2
            {
            get
                {
                if (_MiscDate2 == null)
                    { _MiscDate2 = base.CreateDescDateTime(_ID_MiscDate2, _CL_MiscDate2, "MiscDate2"); }
                return _MiscDate2;
                }
            }
        protected ExtCore_DescDateTime                      _MiscDate2;

        [ColumnDescriptor()]
        public ExtCore_DescDateTime                         MiscDate3
            {
            get
                {
                if (_MiscDate3 == null)
                    { _MiscDate3 = base.CreateDescDateTime(_ID_MiscDate3, _CL_MiscDate3, "MiscDate3"); }
                return _MiscDate3;
                }
            }
        protected ExtCore_DescDateTime                      _MiscDate3;

        [ColumnDescriptor()]
        public ExtCore_DescDateTime                         MiscDate4
            {
            get
                {
                if (_MiscDate4 == null)
                    { _MiscDate4 = base.CreateDescDateTime(_ID_MiscDate4, _CL_MiscDate4, "MiscDate4"); }
                return _MiscDate4;
                }
            }
        protected ExtCore_DescDateTime                      _MiscDate4;

        [ColumnDescriptor()]
        public ExtCore_DescBool                             MiscFlag1
            {
            get
                {
                if (_MiscFlag1 == null)
                    { _MiscFlag1 = base.CreateDescBool(_ID_MiscFlag1, _CL_MiscFlag1, "MiscFlag1"); }
                return _MiscFlag1;
                }
            }
        protected ExtCore_DescBool                          _MiscFlag1;

        [ColumnDescriptor()]
        public ExtCore_DescString                           MiscString1
            {
            get
                {
                if (_MiscString1 == null)
                    { _MiscString1 = base.CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 255); }
                return _MiscString1;
                }
            }
        protected ExtCore_DescString                        _MiscString1;

        [ColumnDescriptor()]
        public ExtCore_DescString                           MiscString2
            {
            get
                {
                if (_MiscString2 == null)
                    { _MiscString2 = base.CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 255); }
                return _MiscString2;
                }
            }
        protected ExtCore_DescString                        _MiscString2;

        [ColumnDescriptor()]
        public ExtCore_DescString                           MiscString3
            {
            get
                {
                if (_MiscString3 == null)
                    { _MiscString3 = base.CreateDescString(_ID_MiscString3, _CL_MiscString3, "MiscString3", 255); }
                return _MiscString3;
                }
            }
        protected ExtCore_DescString                        _MiscString3;

        [ColumnDescriptor()]
        public ExtCore_DescString                           MiscString4
            {
            get
                {
                if (_MiscString4 == null)
                    { _MiscString4 = base.CreateDescString(_ID_MiscString4, _CL_MiscString4, "MiscString4", 255); }
                return _MiscString4;
                }
            }
        protected ExtCore_DescString                        _MiscString4;

        /// <summary>
        /// Name and Subject pass two extra flags (true, false) to CreateDescString, which the other
        /// string columns here do not.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString                           Name
            {
            get
                {
                if (_Name == null)
                    { _Name = base.CreateDescString(_ID_Name, _CL_Name, "Name", 255, true, false); }
                return _Name;
                }
            }
        protected ExtCore_DescString                        _Name;

        [ColumnDescriptor()]
        public ExtCore_DescBool                             PublishForClientUse
            {
            get
                {
                if (_PublishForClientUse == null)
                    { _PublishForClientUse = base.CreateDescBool(_ID_PublishForClientUse, _CL_PublishForClientUse, "PublishForClientUse"); }
                return _PublishForClientUse;
                }
            }
        protected ExtCore_DescBool                          _PublishForClientUse;

        [ColumnDescriptor()]
        public ExtCore_DescString                           Subject
            {
            get
                {
                if (_Subject == null)
                    { _Subject = base.CreateDescString(_ID_Subject, _CL_Subject, "Subject", 255, true, false); }
                return _Subject;
                }
            }
        protected ExtCore_DescString                        _Subject;

        /// <summary>
        /// Tagged as a virtual column, so no stored field backs it. Its value comes from the SQL
        /// fragment returned by the GetDerivation_UseCount delegate. IsSummable is set on it, as on
        /// TestCount.
        /// </summary>
        [VirtualColumnDescriptor()]
        public ExtCore_DescInteger                          UseCount
            {
            get
                {
                if (_UseCount == null)
                    {
                    _UseCount = base.CreateDescInteger(_ID_UseCount, _CL_UseCount, "UseCount", new ExtCore_Delegate_GetDerivation(GetDerivation_UseCount));
                    _UseCount.IsSummable = true;
                    }
                return _UseCount;
                }
            }
        protected ExtCore_DescInteger                       _UseCount;

        /// <summary>
        /// TestCount is a stored column, unlike UseCount, but it is also flagged as summable.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger                          TestCount
            {
            get
                {
                if (_TestCount == null)
                    {
                    _TestCount = base.CreateDescInteger(_ID_TestCount, _CL_TestCount, "TestCount");
                    _TestCount.IsSummable = true;
                    }
                return _TestCount;
                }
            }
        protected ExtCore_DescInteger                       _TestCount;

        /// <summary>
        /// Size is overridden to 2 right after creation, inside the same one-time block.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger                          TableSection
            {
            get
                {
                if (_TableSection == null)
                    {
                    _TableSection               = base.CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection");
                    _TableSection.Size          = 2;
                    }
                return _TableSection;
                }
            }
        protected ExtCore_DescInteger                       _TableSection;

        /// <summary>
        /// Empty overrides: this table adds nothing to the base Correct or CreateDescriptors steps,
        /// because descriptors are created lazily by the properties.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
            {
            }

        public override void CreateDescriptors()
            {
            }

        /// <summary>
        /// The extension is only requested while _TableExtension is still null, so repeated calls
        /// do not request a new one. The table passes itself to the global TableExtensions factory.
        /// </summary>
        public override void CreateTableExtension()
            {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_EmailTemplate(this);
            }
            
        /// <summary>
        /// Adds a foreign-key constraint from CreateVoterId to another table, whose column name is
        /// resolved through ExtCore_SqlTable.GetName at run time.
        /// </summary>
        public override void DefineConstraints()
            {
            DefineConstraint_Foreign(this.CreateVoterId, "TB005498", ExtCore_SqlTable.GetName(context, "CL005500"));
            }

        /// <summary>
        /// Scans the rows already loaded in dtable one by one. GetData(s) makes row s current so
        /// that EmailTemplateId.Data can be compared. When found, it returns the id it was given;
        /// otherwise it returns -1, which is also the result for an empty table. The current row is
        /// left on the match, or on the last row scanned.
        /// </summary>
        public           int              FindTemplate(int intId)
            {
            int s;
            for (s = 0; s < dtable.Rows.Count; s++)
                {
                GetData(s);
                if (EmailTemplateId.Data == intId) { return EmailTemplateId.Data; }
                }
            return -1;
            }

        /// <summary>
        /// Builds the SQL expression behind UseCount: one COUNT(*) subquery per referencing column,
        /// each joined to EmailTemplateId, added together with "+" inside outer parentheses. Ten
        /// references are always listed, plus one more when the database is a license database.
        /// </summary>
        public           string           GetDerivation_UseCount()
            {
            int               s;
            string            strQuery;
            string            strJoin;
            ExtCore_ForeignReference    foreignref;
            List <ExtCore_ForeignReference>   lstforeignrefs = new();
            lstforeignrefs.Add(new (context, ExtCore_TableNames.User, "CL048398"));
            // This reference is only included for license databases, so UseCount counts 11 sources
            // there and 10 elsewhere.
            if (sqldatabase.IsLicense)
                lstforeignrefs.Add(new (context, "TB048375", "CL048380"));
            lstforeignrefs.Add(new (context, "TB043687", "CL044998"));
            lstforeignrefs.Add(new (context, "TB043687", "CL044923"));
            lstforeignrefs.Add(new (context, "TB043687", "CL044859"));
            lstforeignrefs.Add(new (context, "TB043687", "CL044996"));
            lstforeignrefs.Add(new (context, "TB043687", "CL046077"));
            lstforeignrefs.Add(new (context, "TB043687", "CL044997"));
            lstforeignrefs.Add(new (context, "TB043687", "CL048249"));
            lstforeignrefs.Add(new (context, "TB043687", "CL044860"));
            lstforeignrefs.Add(new (context, "TB011277", "CL052614"));
            strQuery = "(";
            for (s = 0; s < lstforeignrefs.Count; s++)
                {
                foreignref = lstforeignrefs[s];
                // "+" is placed before every term except the first. With two references the result
                // is "((SELECT COUNT (*) FROM A WHERE j1)+(SELECT COUNT (*) FROM B WHERE j2))";
                // with none it would be "()".
                if (s != 0) { strQuery += "+"; }
                strJoin = ExtCore_SqlTable.StringFromRelation(context, EmailTemplateId, "=", foreignref.ColumnName, false);
                strQuery += "(SELECT COUNT (*) FROM " + foreignref.TableName + " WHERE " + strJoin + ")";
                }
            strQuery += ")";
            return strQuery;
            }

        /// <summary>
        /// Shows the name followed by the identity in brackets; a template named "Welcome" with id
        /// 42 gives "Welcome [42]".
        /// </summary>
        public override string  GetDescription()
            {
            return Name.Text + " [" + EmailTemplateId.Data.ToString() + "]";
            }

        /// <summary>
        /// Returns all public properties and all instance fields, public and non-public, so the
        /// protected descriptor backing fields are included alongside the column properties.
        /// </summary>
        [AutoUpdate()]
        protected override  (PropertyInfo[], FieldInfo[])  GetReflectionInfo()
            {
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
            }

        /// <summary>
        /// The attributes describe an inner join linking CreateVoterId to the Voter table's
        /// ContactId, with the joined table held in sqlvoterCreate.
        /// </summary>
        [JoinInner()]
        [JoinLinkage("CreateVoterId", "ContactId")]
        [JoinTableReference("sqlvoterCreate")]
        [JoinIdentity("EmailTempl_Voter_Create")]
        [AutoUpdate()]                                                                         // replace entire, as change "Create" to "CreateVoter" in name to disambiguate
        public           TrlCore_SqlTable_Voter            Join_Voter_Create()
            {

            // A repeated join is refused outright rather than silently replacing the table already
            // joined.
            if (sqlvoterCreate != null)
                { throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailTemplate.CS", "Join_Voter_Create", 648); }

            // A fresh Voter table bound to the same context is joined through Join under the fixed
            // join number 48400. It is then returned, so the caller can read or filter the
            // creator's columns.
            sqlvoterCreate                  = new TrlCore_SqlTable_Voter(context);
            Join(48400, sqlvoterCreate, this.CreateVoterId, sqlvoterCreate.ContactId);
            return sqlvoterCreate;
            }

        /// <summary>
        /// Seeds one template named "Envelope #10" with subject "Envelope" and MessageType 1. Its
        /// body is an RTF document with placeholder address lines.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
            {
            string strText = @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Microsoft Sans Serif;}{\f1\fswiss\fprq2\fcharset0 Microsoft Sans Serif;}{\f2\fswiss\fprq2\fcharset0 Calibri;}}{\colortbl ;\red0\green0\blue0;}\viewkind4\uc1\pard\ltrpar\cf1\f0\fs23your name here\par your address here\par your city state zip here\par  \par  \par  \par  \par  \par  \par  \par  \pard\ltrpar\fi720\li5040\f1\fs23\'abHousehold Envelope Name\'bb\par  \pard\ltrpar\fi720\li5040\sl276\slmult1\'abMailing Address Block\'bb\cf0\f2\fs22\par  \pard\ltrpar\cf1\f0\fs23\par  \pard\ltrpar\fi720\li2880\sl276\slmult1\cf0\f2\fs22\par  \pard\ltrpar\f0\fs17\par  }";
            this.Load_Detail(sqlconn, "Envelope #10", "Envelope",   1, strText);
            }

        /// <summary>
        /// Inserts exactly one row per call. SqlInitialize runs first so values left over from an
        /// earlier row are reset before the new ones are set. Columns not assigned here keep
        /// whatever SqlInitialize leaves, and int1 becomes the MessageType.
        /// </summary>
        public           void             Load_Detail(ExtCore_SqlConn sqlconn, string strName, string strSubject, int int1, string strText)
            {
            base.SqlInitialize();
            this.Name.Text                      = strName;
            this.Subject.Text                   = strSubject;
            this.MessageType.Data               = int1;
            this.BodyHtml.Text                  = strText;
            this.CreateVoterId.Data      = 1;                   // 1 = Administrator
            base.SqlInsert(sqlconn);
            }

        /// <summary>
        /// Filters on Name equal to strName, then returns whatever SqlRead reports for that query.
        /// </summary>
        public           int            Read(ExtCore_SqlConn sqlconn, string strName)
            {
            base.AltWhere(Name, "=", strName);
            return base.SqlRead(sqlconn);
            }
                
        /// <summary>
        /// Requires Name to equal strName and MessageType to equal intType, passed as a SQL
        /// parameter. When intType is 2, rows with MessageType 0 also match: asking for 2 accepts 2
        /// or 0, while asking for 1 accepts only 1.
        /// </summary>
        public           int            ReadConditional(ExtCore_SqlConn sqlconn, int intType, string strName)
            {
            string               strRelation;
            ExtCore_SqlParm             sqlparm;

            // This empty value is always replaced by the parameter relation built a few lines
            // further down, before it is used.
            strRelation = "";

            base.AltWhere(Name, "=", strName);
            sqlparm     = base.AddParm_Integer(intType);
            strRelation = ExtCore_SqlTable.StringFromRelation(context, this.MessageType, "=", sqlparm);
            if (intType == 2)
                { strRelation = ExtCore_SqlTable.StringFromRelationOr(context, strRelation, this.MessageType, "=", 0); }
            // The MessageType relation, including the OR branch when present, is ANDed onto the
            // Name condition as one unit.
            base.WhereAnd(strRelation);
            return base.SqlReadConditional(sqlconn);
            }

        /// <summary>
        /// Selects every template with MessageType 2 and returns the generated SQL text from
        /// strSql. It does not run the query.
        /// </summary>
        public           string           SelectHtml()
            {
            base.Where(this.MessageType, "=", 2);
            base.SetSqlSelect();
            return strSql;
            }

        /// <summary>
        /// Same as SelectHtml, but also restricts EmailTemplateId to the caller's parameter.
        /// Building the parameter is left to the caller.
        /// </summary>
        public           string           SelectHtmlbyID(ExtCore_SqlParm sqlparmMessageTemplateId)
            {
            base.Where(this.MessageType, "=", 2);
            base.WhereAnd(this.EmailTemplateId, "=", sqlparmMessageTemplateId);
            base.SetSqlSelect();
            return strSql;
            }

        /// <summary>
        /// Sorts by Name, then by EmailTemplateId, so templates with the same name still come out
        /// in a stable order.
        /// </summary>
        public override    void             SetDefaultOrder()
            {
            SetOrder(this.Name, this.EmailTemplateId);
            }

        /// <summary>
        /// Sets the table name, the numeric table id (the same number that appears in the table
        /// name) and the view and display names. SqlInitialize is called last, after this table
        /// info is in place.
        /// </summary>
        public override void            SetTableInfo()
            {
            base.TableName          = "TB011062";
            base.TableId            = 11062;
            base.ViewName           = "viewEmailTemplate";
            base.DisplayName        = "Email Template";
            base.SymbolicName       = "EmailTemplate";

            base.TriggersSupplied   = true;
            SqlInitialize();
            }
        }
    }
