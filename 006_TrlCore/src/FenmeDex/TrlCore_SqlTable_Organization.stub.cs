using ExtCore;

namespace TrlCore {
    [AutoUpdate]
    [SqlTable]
    [SqlTableStoredColumns]
    [SqlTableVirtualColumns]
    [SqlTableRetiredColumns]
    public partial class TrlCore_SqlTable_Organization : TrlCore_SqlTable {
        public int intOrgId;
        /// <summary>
        /// Each joined table stays null until its Join or JoinOuter method sets it. Asking for the
        /// same join a second time throws.
        /// </summary>
        public TrlCore_SqlTable_FilingStatus sqlfilingstatus;
        public TrlCore_SqlTable_ContactFrequency sqlcontactfrequency;
        public TrlCore_SqlTable_Jurisdiction sqljurisdiction;
        public TrlCore_SqlTable_Log sqllog;
        public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
        public TrlCore_SqlTable_NextOperation sqlnextoperation;
        public TrlCore_SqlTable_OfficeType sqlofficetype;
        public TrlCore_SqlTable_OrganizationType sqlorganizationtype;
        public TrlCore_SqlTable_Voter sqlvoter;
    }
}
